using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB
{
    /// <summary>
    /// Cennik sprzedaży, z którym łączy się element (Element2CennikSprzedazy).
    /// </summary>
    public class CennikSprzedazy : ObiektTrwaly
    {
    }
}
