/*
 * States a function reports through IFunkcja.Stan: running or finished.
 */
namespace com.qualelix.System7.IntegratorUslug.Interfejsy
{
    public enum StanFunkcji
    {
        Wykonywana,
        Zakonczona
    }
}
