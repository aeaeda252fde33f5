using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB
{
    /// <summary>
    /// Harmonogram realizacji zamówienia w produkcji.
    /// </summary>
    public class HarmonogramRealizacji : ObiektTrwaly
    {
    }
}
