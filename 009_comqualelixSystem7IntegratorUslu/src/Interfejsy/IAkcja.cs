namespace com.qualelix.System7.IntegratorUslug.Interfejsy
{
    /// <summary>
    /// Wspólny typ akcji udostępnianych interfejsowi użytkownika (Akcja).
    /// </summary>
    public interface IAkcja
    {
    }
}
