using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB
{
    /// <summary>
    /// Drzewo produktów zamówienia w produkcji.
    /// </summary>
    public class DrzewoProduktow : ObiektTrwaly
    {
    }
}
