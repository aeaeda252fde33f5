namespace com.qualelix.System7.LB
{
    /// <summary>
    /// Obiekt, który umie zapamiętać swoją kopię i odtworzyć się z niej.
    /// </summary>
    public interface IKopiowalny
    {
    }
}
