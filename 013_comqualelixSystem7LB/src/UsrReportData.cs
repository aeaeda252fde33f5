/*
 * Collects results for one usr file: the PlikUsrWezla passed to the constructor, a separate node
 * version and two error texts, which stay null or 0 until set.
 */
using com.qualelix.krk;

namespace com.qualelix.System7.LB
{
    public class UsrReportData : Obiekt.ObiektTrwaly
    {
        public PlikUsrWezla _PlikUsr
        {
            get; set;
        }
        public long _WersjaWezla
        {
            get; set;
        }
        public string _BladWczytania
        {
            get; set;
        }
        public string _BladPrzeliczenia
        {
            get; set;
        }

        public UsrReportData(PlikUsrWezla puw)
        {
            _PlikUsr = puw;
        }
    }
}
