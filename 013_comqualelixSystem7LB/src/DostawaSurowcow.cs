using System;
using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB
{
    /// <summary>
    /// One recorded delivery of a raw material. The reference to ZuzycieSurowcaSkonsolidowane
    /// points only one way, from the delivery to the consolidated record.
    /// </summary>
    public class DostawaSurowcow : ObiektTrwaly
    {
        /// <summary>
        /// This defaults to the moment the object is built. A delivery recorded after the fact
        /// needs DataDostawy set explicitly.
        /// </summary>
        private DateTime _DataDostawy = DateTime.Now;
        /// <summary>
        /// Data dostawy surowca
        /// </summary>
        public virtual DateTime DataDostawy
        {
            get { return _DataDostawy; }
            set { _DataDostawy = value; }
        }
        private Uzytkownik _Uzytkownik;
        /// <summary>
        /// Odwołanie do obiektu klasy Uzytkownik. W polu przechowywane
        /// jest odwołanie do osoby przyjmującej dostawę
        /// </summary>
        public virtual Uzytkownik Uzytkownik
        {
            get { return _Uzytkownik; }
            set { _Uzytkownik = value; }
        }
        /// <summary>
        /// The value starts at 0, and neither the getter nor the setter checks its sign or range.
        /// </summary>
        private decimal _IloscDostarczona;
        /// <summary>
        /// Ilość surowca/obiektu (INNE) dostarczona. Ilość 
        /// jest jednostką podstawową surowca.
        /// </summary>
        public virtual decimal IloscDostarczona
        {
            get { return _IloscDostarczona; }
            set { _IloscDostarczona = value; }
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
