namespace S7DBBHelper
{
    /// <summary>
    /// Instancja odpowiedzialna za przechowywanie informacji o ilośći kroków
    /// wykonywanych przez instalator
    /// </summary>
    internal class S7DBBAktualizacjaInfo
    {
    }
}
