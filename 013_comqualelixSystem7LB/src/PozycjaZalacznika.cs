/*
 * Defines a persisted entry linked to a ZalacznikZamowienia, and a subclass that adds a free-text
 * Dane payload which starts as an empty string rather than null.
 */
using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB
{
	public class PozycjaZalacznika : ObiektTrwaly
	{
		private ZalacznikZamowienia _ZalacznikZamowienia;
		public virtual ZalacznikZamowienia ZalacznikZamowienia
		{
			get { return _ZalacznikZamowienia; }
			set { _ZalacznikZamowienia = value; }
		}

        public PozycjaZalacznika() : base() { }
	}
    public class PozycjaDrzewoProduktow : PozycjaZalacznika
    {
        private string _Dane = "";
        public string Dane
        {
            get { return _Dane; }
            set { _Dane = value; }
        }

        public PozycjaDrzewoProduktow() : base() { }
    }
}
