namespace com.qualelix.System7.Interfejsy
{
    /// <summary>
    /// Obiekt zapisywany do XML i odczytywany z XML (WezelProduktu, OperacjaDoUtworzenia).
    /// </summary>
    public interface IXML2
    {
    }
}
