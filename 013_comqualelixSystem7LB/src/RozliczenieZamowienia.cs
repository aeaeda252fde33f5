using System;
using com.qualelix.System7.Obiekt;
using com.qualelix.System7.Interfejsy;

namespace com.qualelix.System7.LB
{
    /// <summary>
    /// Roziczenie zamówienia
    /// </summary>
    public class RozliczenieZamowienia : ObiektTrwaly
    {
        private TypRozliczeniaZamowienia _TypRozliczeniaZamowienia;
        private decimal _Wartosc;
        private Zamowienie _Zamowienie;

        /// <summary>
        /// The default is the moment the object is constructed, including time of day, unlike the
        /// date-only defaults on PozycjaZamowienia.
        /// </summary>
        private DateTime _Data = DateTime.Now;

        /// <summary>
        /// Typ rozliczenia zamówienia
        /// </summary>
        public virtual TypRozliczeniaZamowienia TypRozliczeniaZamowienia
        {
            get { return _TypRozliczeniaZamowienia; }
            set { _TypRozliczeniaZamowienia = value; }
        }
        /// <summary>
        /// Wartość rozliczenia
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
        /// Data rozliczenia
        /// </summary>
        public virtual DateTime Data
        {
            get { return _Data; }
            set { _Data = value; }
        }

        /// <summary>
        /// Konstruktor wymagany przez NHIbernate
        /// </summary>
        protected RozliczenieZamowienia()
        {

        }

        /// <summary>
        /// Konstruktor rozliczenia zamówienia
        /// </summary>
        /// <param name="_Z">Zamówienie</param>
        /// <param name="_T">Typ rozliczenia</param>
        public RozliczenieZamowienia(Zamowienie _Z, TypRozliczeniaZamowienia _T) :
            this()
        {
            // Both values are stored as given. Null is not rejected here.
            _Zamowienie = _Z;
            _TypRozliczeniaZamowienia = _T;
        }
    }
}
