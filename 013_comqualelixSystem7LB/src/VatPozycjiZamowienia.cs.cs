/*
 * Records one VAT entry, made of a KodVat code and a decimal Wartosc, owned by a
 * PozycjaZamowienia. Its shape and construction rules match VatMontazuPozycjiZamowienia, but it is
 * a separate type.
 */
using com.qualelix.krk;
using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB
{
    public class VatPozycjiZamowienia : ObiektTrwaly
    {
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

        private PozycjaZamowienia _PozycjaZamowienia;
        public virtual PozycjaZamowienia PozycjaZamowienia
        {
            get { return _PozycjaZamowienia; }
            internal set { _PozycjaZamowienia = value; }
        }
        protected VatPozycjiZamowienia() { }
        public VatPozycjiZamowienia(PozycjaZamowienia _P)
        {
            this._PozycjaZamowienia = _P;
        }
    }
}
