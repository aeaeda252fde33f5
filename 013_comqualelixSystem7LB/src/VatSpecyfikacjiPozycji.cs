/*
 * Stores one VAT amount under a VAT code for an order-line specification and keeps its cached
 * specification Uid in step with the linked specification.
 */
using System.Xml.Serialization;

namespace com.qualelix.System7.LB
{
	public class VatSpecyfikacjiPozycji : com.qualelix.System7.Obiekt.ObiektTrwaly
	{
		private long _UidSpecyfikacjiPozycji;
        public virtual long UidSpecyfikacjiPozycji
        {
			// When a specification is linked its current Uid is copied in on every read, so a Uid
			// assigned to the specification after linking is still reported; without a link the
			// stored value is returned.
			get 
            {
                if (_SpecyfikacjaPozycjiZamowienia != null)
                {
                    _UidSpecyfikacjiPozycji = _SpecyfikacjaPozycjiZamowienia.Uid;
                }
                return _UidSpecyfikacjiPozycji; 
            }
            internal set { _UidSpecyfikacjiPozycji = value; }
		}

        private string _KodVat = "";
        public virtual string KodVat
        {
            get { return _KodVat; }
            set { _KodVat = value; }
        }

        private decimal _Wartosc;
        public virtual decimal Wartosc
        {
            get { return _Wartosc; }
            set { _Wartosc = value; }
        }

		private SpecyfikacjaPozycjiZamowienia _SpecyfikacjaPozycjiZamowienia;
        public SpecyfikacjaPozycjiZamowienia SpecyfikacjaPozycjiZamowienia
        {
			get { return _SpecyfikacjaPozycjiZamowienia; }
			internal set 
            {
                _SpecyfikacjaPozycjiZamowienia = value; 
                if (_SpecyfikacjaPozycjiZamowienia != null)
                {
                    _UidSpecyfikacjiPozycji = _SpecyfikacjaPozycjiZamowienia.Uid;
                }
                else
                {
                    // Unlinking resets the cached Uid to 0.
                    _UidSpecyfikacjiPozycji = 0;
                }
            }
		}

        protected VatSpecyfikacjiPozycji() { }

        /// <summary>
        /// Only sets the link; the Uid is picked up lazily by the UidSpecyfikacjiPozycji getter.
        /// </summary>
        internal VatSpecyfikacjiPozycji(SpecyfikacjaPozycjiZamowienia _P)
		{
            _SpecyfikacjaPozycjiZamowienia = _P;
		}
	}
}
