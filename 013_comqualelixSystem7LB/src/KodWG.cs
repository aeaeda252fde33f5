/*
 * Pairs a code string with a PrefixNumeruZamowienia reference, persisted through ObiektTrwaly;
 * both start as null and are set through their virtual properties.
 */
using com.qualelix.System7.Obiekt;


namespace com.qualelix.System7.LB
{
    public class KodWG : ObiektTrwaly
    {
        #region ATRYBUTY
        public virtual string Kod
        {
            get { return _Kod; }
            set { _Kod = value; }
        }
        public virtual PrefixNumeruZamowienia Prefix
        {
            get { return _Prefix; }
            set { _Prefix = value; }
        }
        #endregion ATRYBUTY

        #region ATRYBUTY PRYWATNE

        private string _Kod; 
        private PrefixNumeruZamowienia _Prefix;

        #endregion ATRYBUTY PRYWATNE
    }
}
