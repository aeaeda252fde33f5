using System;
using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB
{
    /// <summary>
    /// One raw material order placed by a user. It points one way to the consolidated consumption
    /// record.
    /// </summary>
    public class ZamowienieSurowcow : ObiektTrwaly
    {
        /// <summary>
        /// This defaults to the moment the object is built, not to when the order was actually
        /// placed.
        /// </summary>
        private DateTime _DataZamowienia = DateTime.Now;
        /// <summary>
        /// Data złożenia zamówienia surowców
        /// </summary>
        public virtual DateTime DataZamowienia
        {
            get { return _DataZamowienia; }
            set { _DataZamowienia = value; }
        }

        private Uzytkownik _Uzytkownik;
        /// <summary>
        /// Odwołanie do obiektu klasy Uzytkownik. W polu przechowywane
        /// jest odwołanie do osoby składającej zamówienie
        /// </summary>
        public virtual Uzytkownik Uzytkownik
        {
            get { return _Uzytkownik; }
            set { _Uzytkownik = value; }
        }

        /// <summary>
        /// The value starts at 0, and neither the getter nor the setter checks its sign or range.
        /// </summary>
        private decimal _IloscZamowiona;
        /// <summary>
        /// Ilość surowca zamówiona. Ilość 
        /// jest jednostką podstawową surowca.
        /// </summary>
        public virtual decimal IloscZamowiona
        {
            get { return _IloscZamowiona; }
            set { _IloscZamowiona = value; }
        }

        private ZuzycieSurowcaSkonsolidowane _ZuzycieSurowcaSkonsolidowane;
        /// <summary>
        /// Odwołanie do obiektu zużycia surowca skonsolidowanego
        /// </summary>
        public virtual ZuzycieSurowcaSkonsolidowane ZuzycieSurowcaSkonsolidowane
        {
            get { return _ZuzycieSurowcaSkonsolidowane; }
            set { _ZuzycieSurowcaSkonsolidowane = value; }
        }
    }
}
