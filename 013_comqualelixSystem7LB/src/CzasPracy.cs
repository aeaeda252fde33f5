/*
 * Plain record pairing a Uzytkownik with two DateTime stamps, CzasLogowania and CzasWylogowania,
 * on top of ObiektTrwaly; setters store values as given, so nothing checks that one time precedes
 * the other.
 */
using System;
using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB
{
    public class CzasPracy:ObiektTrwaly
    {
        public CzasPracy()
        {
        }

        #region propertiesy

        private Uzytkownik _Uzytkownik;
        public virtual Uzytkownik Uzytkownik
        {
            get { return _Uzytkownik; }
            set { _Uzytkownik = value; }
        }

        private DateTime _CzasLogowania;
        public virtual DateTime CzasLogowania
        {
            get { return _CzasLogowania; }
            set { _CzasLogowania = value; }
        }

        /// <summary>
        /// Stays DateTime.MinValue until assigned.
        /// </summary>
        private DateTime _CzasWylogowania;
        public virtual DateTime CzasWylogowania
        {
            get { return _CzasWylogowania; }
            set { _CzasWylogowania = value; }
        }


        #endregion

    }
}
