using System;
using System.Linq;
using com.qualelix.System7.Obiekt;
using com.qualelix.System7.Interfejsy;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace com.qualelix.System7.LB
{ 
    /// <summary>
    /// Plik rabatu pozycji zamówienia
    /// </summary>
    public class RabatPozycjiZamowienia : ObiektTrwaly, IKopiowalny
    {
        private TypRabatuPozycjiZamowienia _TypRabatu;
        private decimal _Wartosc;
        private PozycjaZamowienia _PozycjaZamowienia;
        private Boolean _DotyczyMontazu;

        /// <summary>
        /// Snapshot of this discount, used by WykonajKopie and OdtworzZKopii.
        /// </summary>
        private RabatPozycjiZamowienia _Kopia;

        /// <summary>
        /// Typ rabatu pozycji zamówienia
        /// </summary>
        public virtual TypRabatuPozycjiZamowienia TypRabatu
        {
            get { return _TypRabatu; }
            set { _TypRabatu = value; }
        }

        /// <summary>
        /// Wartość rabatu w procentach 0-100%
        /// </summary>
        [RangeValidator(typeof(decimal), "0", RangeBoundaryType.Inclusive, "100", RangeBoundaryType.Inclusive, MessageTemplate = "Discount must be within the range from 0 to 100.")]
        public virtual decimal Wartosc
        {
            get { return _Wartosc; }
            set { _Wartosc = value; }
        }

        /// <summary>
        /// Pozycja zamówienia
        /// </summary>
        public virtual PozycjaZamowienia PozycjaZamowienia
        {
            get { return _PozycjaZamowienia; }
            // The setter is internal so the item's add and remove methods can keep the
            // back-reference in step with the item's discount set.
            internal set
            { _PozycjaZamowienia = value; }
        }

        /// <summary>
        /// Czy rabat dotyczy montażu
        /// </summary>
        public virtual Boolean DotyczyMontazu
        {
            get { return _DotyczyMontazu; }
            set { _DotyczyMontazu = value; }
        }

        /// <summary>
        /// Konstruktor wymagany przez NHIbernate
        /// </summary>
        protected RabatPozycjiZamowienia()
        {
        }

        /// <summary>
        /// Konstruktor rabatu pozycji zamówienia
        /// </summary>
        /// <param name="_P">Pozycjia zamówienia</param>
        /// <param name="_T">Typ rabatu</param>
        public RabatPozycjiZamowienia(PozycjaZamowienia _P, TypRabatuPozycjiZamowienia _T) :
            this()
        {
            _PozycjaZamowienia = _P;
            _TypRabatu = _T;
        }

        #region IKopiowalny Members

        /// <summary>
        /// Odtworzenie wartości z kopii
        /// </summary>
        public virtual void OdtworzZKopii()
        {
            // Only Wartosc is restored. The type, item link and DotyczyMontazu keep their current
            // values.
            Kopiuj(_Kopia, this);
        }

        public virtual void WykonajKopie()
        {
            // The snapshot is built with the parameterless constructor, so it has no item or type
            // attached and only holds the copied Wartosc.
            _Kopia = new RabatPozycjiZamowienia();
            Kopiuj(this, _Kopia);
        }

        private void Kopiuj(RabatPozycjiZamowienia _zrodlo, RabatPozycjiZamowienia _cel)
        {
            _cel.Wartosc = _zrodlo.Wartosc;
        }
        #endregion
    }
    /// <summary>
    /// Rabat zamówienia
    /// </summary>
    [Serializable]
    public class RabatZamowienia : ObiektTrwaly
    {
        private Zamowienie _Zamowienie;
        private TypRabatuZamowienia _TypRabatuZamowienia;
        private decimal _Wartosc;
        private Boolean _DotyczyMontazu;

        /// <summary>
        /// Typ rabatu zamówienia
        /// </summary>
        public virtual TypRabatuZamowienia TypRabatuZamowienia
        {
            get { return _TypRabatuZamowienia; }
            set { _TypRabatuZamowienia = value; }
        }

        /// <summary>
        /// Wartość rabatu w procentach 0-100%
        /// </summary>
        public virtual decimal Wartosc
        {
            get { return _Wartosc; }
            set { _Wartosc = value; }
        }

        /// <summary>
        /// Zamówienie
        /// </summary>
        public virtual Zamowienie Zamowienie
        {
            get { return _Zamowienie; }
            // The setter is internal, so the order link cannot be changed from outside this
            // assembly.
            internal set
            { _Zamowienie = value; }
        }

        /// <summary>
        /// Czy rabat dotyczy montażu
        /// </summary>
        public virtual Boolean DotyczyMontazu
        {
            get { return _DotyczyMontazu; }
            set { _DotyczyMontazu = value; }
        }

        /// <summary>
        /// Konstruktor wymagany przez NHIbernate
        /// </summary>
        protected RabatZamowienia()
        {
        }

        /// <summary>
        /// Konstruktor rabatu zamówienia
        /// </summary>
        /// <param name="_Z">Zamówienie</param>
        /// <param name="_T">Typ rabatu</param>
        public RabatZamowienia(Zamowienie _Z, TypRabatuZamowienia _T) :
            this()
        {
            _Zamowienie = _Z;
            _TypRabatuZamowienia = _T;
        }

        /// <summary>
        /// Odepnij rabat od typu
        /// </summary>
        public void OdepnijTypRabatu()
        {
            // Only the link to the type is cleared. Wartosc and DotyczyMontazu stay as they are.
            _TypRabatuZamowienia = null;
        }
    }
}
