namespace com.qualelix.System7.LB
{
    /// <summary>
    /// Akcesorium (np. folia szkła) jako produkt operacji.
    /// </summary>
    public class Akcesorium : ProduktOperacji
    {
    }
}
