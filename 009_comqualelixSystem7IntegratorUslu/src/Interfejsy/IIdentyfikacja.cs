namespace com.qualelix.System7.Interfejsy
{
    /// <summary>
    /// Wspólny typ obiektów identyfikowanych nazwą (Akcja).
    /// </summary>
    public interface IIdentyfikacja
    {
    }
}
