/*
 * Describes an action by name, description, title and availability, and runs it by raising
 * OnWykonaj, so subscribers do the actual work. Every property setter calls WyslijZmiany to raise
 * OnZmianaParametrow so listeners can refresh. Dostepna notifies only when its value really
 * changes, while Nazwa, Opis and Tytul notify on every assignment, even of an equal value.
 */
using System;
using com.qualelix.System7.IntegratorUslug.Interfejsy;
using com.qualelix.System7.Interfejsy;


namespace com.qualelix.System7.IntegratorUslug.Funkcje
{
    public class Akcja : IAkcja, IIdentyfikacja
    {
        public event EventHandler OnWykonaj;
        public event EventHandler OnZmianaParametrow;

        /// <summary>
        /// New actions start as available.
        /// </summary>
        private bool _Dostepna = true;
        public bool Dostepna
        {
            get
            {
                return _Dostepna;
            }
            set
            {
                if(_Dostepna != value)
                {
                    _Dostepna = value;
                    WyslijZmiany();
                }
            }
        }

        private string _Nazwa = "Akcja";
        public string Nazwa
        {
            get
            {
                return _Nazwa;
            }
            set
            {
                _Nazwa = value;
                WyslijZmiany();
            }
        }

        private string _Opis = "";
        public string Opis
        {
            get
            {
                return _Opis;
            }
            set
            {
                _Opis = value;
                WyslijZmiany();
            }
        }

        private string _Tytul = "@XXX@Akcja@";
        public string Tytul
        {
            get
            {
                return _Tytul;
            }
            set
            {
                _Tytul = value;
                WyslijZmiany();
            }
        }

        /// <summary>
        /// With no subscribers, executing does nothing.
        /// </summary>
        public void Wykonaj()
        {
            if (OnWykonaj != null)
                OnWykonaj(this, new EventArgs());
        }

        private bool _CzyDostepna()
        {
            return true;
        }
        private string _DajNazwe()
        {
            return _Nazwa;
        }
        private string _DajOpis()
        {
            return _Opis;
        }
        private string _DajTytul()
        {
            return _Tytul;
        }

        /// <summary>
        /// Protected so derived actions can announce their own changes; with no listeners it does
        /// nothing.
        /// </summary>
        protected void WyslijZmiany()
        {
            if (OnZmianaParametrow != null)
                OnZmianaParametrow(this, new EventArgs());
        }
    }
}
