/*
 * Ties a DefinicjaLicencji to a Uzytkownik for one database, identified by a number and a database
 * type string, with an active flag, persisted through ObiektTrwaly. Two further flags,
 * TworzenieBazyDanych and AktualizacjaBazyDanych, sit beside the persisted values.
 */
namespace com.qualelix.System7.LB.SIA
{
    public class Licencja : Obiekt.ObiektTrwaly
    {
        public virtual DefinicjaLicencji DefinicjaLicencji
        {
            get { return _DefinicjaLicencji; }
            set { _DefinicjaLicencji = value; }
        }

        public virtual Uzytkownik Uzytkownik
        {
            get { return _Uzytkownik; }
            set { _Uzytkownik = value; }
        }

        public virtual string NumerBazy
        {
            get { return _NumerBazy; }   
            set { _NumerBazy = value; }
        }

        public virtual string TypBazyDanych
        {
            get { return _TypBazyDanych; }
            set { _TypBazyDanych = value; }
        }

        /// <summary>
        /// NIE BĘDZIE ZAPISYWANE DO BAZY
        /// </summary>
        public virtual bool TworzenieBazyDanych
        {
            get { return _TworzenieBazyDanych; }
            set { _TworzenieBazyDanych = value; }
        }

        /// <summary>
        /// NIE BĘDZIE ZAPISYWANE DO BAZY
        /// </summary>
        public virtual bool AktualizacjaBazyDanych
        {
            get { return _AktualizacjaBazyDanych; }
            set { _AktualizacjaBazyDanych = value; }
        }

        public virtual bool Aktywna
        {
            get { return _Aktywna; }
            set { _Aktywna = value; }
        }
        private DefinicjaLicencji _DefinicjaLicencji;
        private Uzytkownik _Uzytkownik;
        private string _NumerBazy;
        private string _TypBazyDanych;
        /// <summary>
        /// Both database flags start true and Aktywna starts false, so a new instance has both
        /// flags set and stays inactive until a caller changes them.
        /// </summary>
        private bool _TworzenieBazyDanych = true;
        private bool _AktualizacjaBazyDanych = true;
        private bool _Aktywna = false;

    }
}
