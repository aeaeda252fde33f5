/*
 * Defines an editor contract with a name string and a boolean validation check.
 */
namespace com.qualelix.KUpdate.Plugin
{
    public interface IEdytor
    {
        string Nazwa();
        bool Waliduj();
    }
}
