using System;
using System.Xml;
using com.qualelix.System7.Obiekt;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace com.qualelix.System7.LB
{
    /// <summary>
    /// Ustawienia użytkownika
    /// </summary>
    [Serializable]
    public class UstawieniaUzytkownika : ObiektTrwaly
    {
        #region Zmiennie prywatne

        private Uzytkownik _Uzytkownik;
        /// <summary>
        /// Default logout time is 300; the validator below accepts 0 up to but not including 10000.
        /// </summary>
        private int _CzasWylogowania = 300;
        private XmlDocument _UstawieniaProjektu = new XmlDocument();
        private XmlDocument _UstawieniaWidok = new XmlDocument();
        private XmlDocument _Zasoby = new XmlDocument();

        #endregion

        #region Konstruktory

        /// <summary>
        /// Ties the settings to a user; the parameterless constructor leaves Uzytkownik null.
        /// </summary>
        public UstawieniaUzytkownika(Uzytkownik uzytkownik)
        {
            _Uzytkownik = uzytkownik;
        }

        public UstawieniaUzytkownika()
        {
        }

        #endregion

        #region Properties

        public virtual Uzytkownik Uzytkownik
        {
            get { return _Uzytkownik; }
            set { _Uzytkownik = value; }
        }

        [RangeValidator(0, RangeBoundaryType.Inclusive, 10000, RangeBoundaryType.Exclusive,
            MessageTemplate="Logout time must be within the range <0-10000) %")]
        public virtual int CzasWylogowania
        {
            get { return _CzasWylogowania; }
            set { _CzasWylogowania = value; }
        }

        /// <summary>
        /// Ustawienia projektu
        /// </summary>
        public virtual XmlDocument UstawieniaProjektu
        {
            get { return _UstawieniaProjektu; }
            set { _UstawieniaProjektu = value; }
        }

        /// <summary>
        /// Ustawienia projektu, do  obsługi przez NHibernate. Zwracany jest zwykły string,
        /// bo sam XmlDocument nie podlega serializacji.
        /// </summary>
        public virtual string UstawieniaProjektuHbm
        {
            // Mapped string form of the project settings. The setter clears the document before
            // loading, so null or empty yields an empty document; malformed XML throws
            // XmlException after the old content is already gone.
            get { return _UstawieniaProjektu.OuterXml; }
            set
            {
                _UstawieniaProjektu.RemoveAll();
                _UstawieniaProjektu.XmlResolver = null;
                if (!String.IsNullOrEmpty(value))
                    _UstawieniaProjektu.LoadXml(value);
            }
        }

        public virtual XmlDocument UstawieniaWidok
        {
            get { return _UstawieniaWidok; }
            set { _UstawieniaWidok = value; }
        }

        public virtual string UstawieniaWidokHbm
        {
            // Same clear-then-load contract as UstawieniaProjektuHbm, with outside resolution off.
            get { return _UstawieniaWidok.OuterXml; }
            set
            {
                _UstawieniaWidok.RemoveAll();
                _UstawieniaWidok.XmlResolver = null;
                if (!String.IsNullOrEmpty(value))
                    _UstawieniaWidok.LoadXml(value);
            }
        }

        /// <summary>
        /// Właściwość przechowuje stan zasobów użytkownika (np  brokery SignalR, zasoby puli obiektów [pool obiektowy]).
        /// Klucz zasobu powrino mieć nazwę zasobu. Jako value powinno stosować się Pair-a, gdzie Item1 przechowuje 
        /// numer identyfikacyjny zasobu, natomiast Item2 to numer identyfikacyjny aplikacji zajmującej ten zasób
        /// </summary>
        public virtual XmlDocument Zasoby
        {
            get { return _Zasoby; }
            set { _Zasoby = value; }
        }

        /// <summary>
        /// Właściwość przechowuje stan zasobów użytkownika (np  brokery SignalR, zasoby puli obiektów [pool obiektowy]).
        /// Klucz zasobu powrino mieć nazwę zasobu. Jako value powinno stosować się Pair-a, gdzie Item1 przechowuje 
        /// numer identyfikacyjny zasobu, natomiast Item2 to numer identyfikacyjny aplikacji zajmującej ten zasób
        /// Wartość ta służą do deserializacji z bazy
        /// </summary>
        public virtual string ZasobyHbm
        {
            // Same clear-then-load contract as the other Hbm properties; this is the form read
            // back from the database.
            get { return _Zasoby.OuterXml; }
            set
            {
                _Zasoby.RemoveAll();
                _Zasoby.XmlResolver = null;
                if (!String.IsNullOrEmpty(value))
                    _Zasoby.LoadXml(value);
            }
        }

        #endregion
    }
}
