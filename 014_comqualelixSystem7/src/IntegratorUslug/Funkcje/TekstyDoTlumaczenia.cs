/*
 * Marker attribute with no data, allowed at most once per class.
 */
namespace com.qualelix.System7.IntegratorUslug.Funkcje
{
    [System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = false)]
    public class TekstyDoTlumaczenia : System.Attribute
    {
        public TekstyDoTlumaczenia()
        {
        }
    } 
}
