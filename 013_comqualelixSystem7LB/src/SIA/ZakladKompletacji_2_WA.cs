/*
 * Pairs a NumerWA string with a NumerZK string as one persisted record. The two-argument
 * constructor stores both as given, and the parameterless one leaves both null.
 */
using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB.SIA
{
    public class ZakladKompletacji_2_WA : ObiektTrwaly
    {
        public string NumerWA
        {
            get { return _NumerWA; }
            set { _NumerWA = value; }
        }

        public string NumerZK
        {
            get { return _NumerZK; }
            set { _NumerZK = value; }
        }

        public ZakladKompletacji_2_WA(string numerWA, string numerZK)
        {
            _NumerWA = numerWA;
            _NumerZK = numerZK;
        }
        public ZakladKompletacji_2_WA()
        {
        }

        private string _NumerWA;
        private string _NumerZK;
    }
}
