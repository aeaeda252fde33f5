using System;
using System.Collections.Generic;
using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB
{
    /// <summary>
    /// A transfer document between two stores that are named only by strings in Zrodlo and Cel. Its
    /// lines live in PozycjeDokumentuPrzesuniecia.
    /// </summary>
    public class DokumentPrzesuniecia : ObiektTrwaly
    {
        /// <summary>
        /// There is no initializer, so a new document holds the default value of
        /// StatusyPrzesuniecia until Status is assigned.
        /// </summary>
        private StatusyPrzesuniecia _Status;
        /// <summary>
        /// Przechowuje status zapotrzebowania.
        /// </summary>
        public virtual StatusyPrzesuniecia Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        /// <summary>
        /// Zrodlo and Cel start as empty strings, not null, so they can be compared before they are
        /// set.
        /// </summary>
        private string _Zrodlo = string.Empty;
        /// <summary>
        /// Zrodlo w którym magazynie produkcji znajduje się to zapotrzebowanie
        /// </summary>
        public virtual string Zrodlo
        {
            get { return _Zrodlo; }
            set { _Zrodlo = value; }
        }

        private string _Cel = string.Empty;
        /// <summary>
        /// Magazyn docelowy, do którego ma być wysłane zapotrzebowanie, lub magazyn z którego zostało wydane
        /// </summary>
        public virtual string Cel
        {
            get { return _Cel; }
            set { _Cel = value; }
        }

        /// <summary>
        /// All four dates default to DateTime.Now in local time when the object is built. A new
        /// document therefore already shows delivery and pickup dates, and those values cannot tell
        /// whether either event happened.
        /// </summary>
        private DateTime _DataZapotrzebowania = DateTime.Now;
        public virtual DateTime DataZapotrzebowania
        {
            get { return _DataZapotrzebowania; }
            set { _DataZapotrzebowania = value; }
        }

        private DateTime _DataUtworzenia = DateTime.Now;
        /// <summary>
        /// Data utworzenia zapotrzebowania
        /// </summary>
        public virtual DateTime DataUtworzenia
        {
            get { return _DataUtworzenia; }
            set { _DataUtworzenia = value; }
        }

        private DateTime _DataDostawy = DateTime.Now;
        /// <summary>
        /// Data wydania surowca
        /// </summary>
        public virtual DateTime DataDostawy
        {
            get { return _DataDostawy; }
            set { _DataDostawy = value; }
        }

        private DateTime _DataOdbioru = DateTime.Now;
        /// <summary>
        /// Data odbioru surowca
        /// </summary>
        public virtual DateTime DataOdbioru
        {
            get { return _DataOdbioru; }
            set { _DataOdbioru = value; }
        }

        /// <summary>
        /// Tworca, Dostawca and Odbiorca stay null until they are assigned.
        /// </summary>
        private Uzytkownik _Tworca;
        /// <summary>
        /// Odwołanie do obiektu stanowiącego twórcę zapotrzebowania
        /// </summary>
        public virtual Uzytkownik Tworca
        {
            get { return _Tworca; }
            set { _Tworca = value; }
        }

        private Uzytkownik _Dostawca;
        /// <summary>
        /// Odwołanie do obiektu stanowiącego wykonawcę dostawy
        /// </summary>
        public virtual Uzytkownik Dostawca
        {
            get { return _Dostawca; }
            set { _Dostawca = value; }
        }

        private Uzytkownik _Odbiorca;
        /// <summary>
        /// Odwołanie do obiektu stanowiącego odbiorce dostawy, czyli docelowy zakład, do ktorego wysylany 
        /// jest surowiec
        /// </summary>
        public virtual Uzytkownik Odbiorca
        {
            get { return _Odbiorca; }
            set { _Odbiorca = value; }
        }

        /// <summary>
        /// Numer zamówienia do dostawcy - informacja dodawana po wyeksportowaniu do AX
        /// </summary>
        private string _NumerZamowieniaDoDostawcy = string.Empty;
        /// <summary>
        /// Numer zamówienia do dostawcy - informacja dodawana po wyeksportowaniu do AX
        /// </summary>
        public virtual string NumerZamowieniaDoDostawcy
        {
            get { return _NumerZamowieniaDoDostawcy; }
            set { _NumerZamowieniaDoDostawcy = value; }
        }



        /// <summary>
        /// The set is created up front so that Add works on a new document. The setter replaces the
        /// whole instance, so a reference taken earlier keeps pointing at the old set.
        /// </summary>
        private ISet<PozycjaDokumentuPrzesuniecia> _PozycjeDokumentuPrzesuniecia = new HashSet<PozycjaDokumentuPrzesuniecia>();
        /// <summary>
        /// Pozycje dokumentu przesunięcia
        /// </summary>
        public virtual ISet<PozycjaDokumentuPrzesuniecia> PozycjeDokumentuPrzesuniecia
        {
            get { return _PozycjeDokumentuPrzesuniecia; }
            set { _PozycjeDokumentuPrzesuniecia = value; }
        }
    }
}
