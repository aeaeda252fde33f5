namespace com.qualelix.System7.IntegratorUslug.Interfejsy
{
    /// <summary>
    /// Interfejs, w którym funkcja wyświetla swoje dane; null czyści widok.
    /// </summary>
    public interface IKontekstUI
    {
        void Wyswietl(object obiekt);
    }
}
