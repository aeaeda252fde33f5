using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB
{
    /// <summary>
    /// Arkusz optymalizacji rozkroju, do którego należą surowce i zużycia.
    /// </summary>
    public class ArkuszOptymalizacji : ObiektTrwaly
    {
    }
}
