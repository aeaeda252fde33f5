namespace com.qualelix.System7.IntegratorUslug.Interfejsy
{
    /// <summary>
    /// Funkcja z własnym interfejsem; niezależna dostaje od kontrolera UI osobny interfejs.
    /// </summary>
    public interface IFunkcjaWizualna : IFunkcja
    {
        bool CzyNiezalezna();
    }
}
