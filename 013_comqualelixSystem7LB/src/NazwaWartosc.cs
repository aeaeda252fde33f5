namespace com.qualelix.System7.LB
{
    /// <summary>
    /// Para nazwa - wartość.
    /// </summary>
    public class NazwaWartosc
    {
        public string Nazwa { get; set; }
        public string Wartosc { get; set; }
    }
}
