using System;
using com.qualelix.System7.Obiekt;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace com.qualelix.System7.LB
{
    /// <summary>
    /// Nazwany obiekt powiązany z dokładnie jednym kontaktem.
    /// </summary>
    [Serializable]
    public class NazwanaRelacjaDoKontaktu : ObiektTrwaly
    {
        /// <summary>
        /// Protected so that derived address classes can bind the contact in their constructors,
        /// since the setter is internal.
        /// </summary>
        protected Kontakt _Kontakt;
        /// <summary>
        /// Kontakt, do którego obiekt należy.
        /// </summary>
        [NotNullValidator(MessageTemplate = "Zerwana relacja z Kontaktem")]
        public virtual Kontakt Kontakt
        {
            get { return _Kontakt; }
            internal set { _Kontakt = value; }
        }

        protected string _Nazwa = "";
        /// <summary>
        /// Nazwa.
        /// </summary>
        [StringLengthValidator(200, MessageTemplate = "Field cannot have more than 200 characters")]
        public virtual string Nazwa
        {
            get { return _Nazwa; }
            set { _Nazwa = value; }
        }

        public NazwanaRelacjaDoKontaktu() { }
    }

    /// <summary>
    /// Reprezentuje adres fizycznej lub prawnej instytucji.
    /// </summary>
    [Serializable]
    public class Adres : NazwanaRelacjaDoKontaktu, ICloneable
    {
        private string _Ulica = "";
        /// <summary>
        /// Ulica.
        /// </summary>
        [StringLengthValidator(50, MessageTemplate = "Street cannot have more than 50 characters")]
        public virtual string Ulica
        {
            get { return _Ulica; }
            set { _Ulica = value; }
        }

        private string _KodPocztowy = "";
        /// <summary>
        /// Kod pocztowy.
        /// </summary>
        [StringLengthValidator(50, MessageTemplate = "Postal code cannot have more than 50 characters")]
        public virtual string KodPocztowy
        {
            get { return _KodPocztowy; }
            set { _KodPocztowy = value; }
        }

        private string _Miasto = "";
        /// <summary>
        /// Miasto.
        /// </summary>
        [StringLengthValidator(50, MessageTemplate = "City cannot have more than 50 characters")]
        public virtual string Miasto
        {
            get { return _Miasto; }
            set { _Miasto = value; }
        }

        private string _Kraj = "";
        /// <summary>
        /// Kraj.
        /// </summary>
        [StringLengthValidator(50, MessageTemplate = "Country cannot have more than 50 characters")]
        public virtual string Kraj
        {
            get { return _Kraj; }
            set { _Kraj = value; }
        }

        private string _Region = "";
        /// <summary>
        /// Nazwa regionu (stanu, województwa, etc.).
        /// </summary>
        [StringLengthValidator(50, MessageTemplate = "Region cannot have more than 50 characters")]
        public virtual string Region
        {
            get { return _Region; }
            set { _Region = value; }
        }

        private string _Poczta = "";
        /// <summary>
        /// Urząd pocztowy obsługujący.
        /// </summary>
        [StringLengthValidator(50, MessageTemplate = "Post cannot have more than 50 characters")]
        public virtual string Poczta
        {
            get { return _Poczta; }
            set { _Poczta = value; }
        }

        private decimal? _SzerokoscGeograficzna;
        /// <summary>
        /// Szerokość geograficzna lokalizacji.
        /// </summary>
        public virtual decimal? SzerokoscGeograficzna
        {
            get { return _SzerokoscGeograficzna; }
            set { _SzerokoscGeograficzna = value; }
        }

        private decimal? _DlugoscGeograficzna;
        /// <summary>
        /// Długość geograficzna lokalizacji.
        /// </summary>
        public virtual decimal? DlugoscGeograficzna
        {
            get { return _DlugoscGeograficzna; }
            set { _DlugoscGeograficzna = value; }
        }

        /// <summary>
        /// Utrwalany konstruktor używany przez NHibernate.
        /// </summary>
        protected Adres() { }
        
        /// <summary>
        /// Domyślny konstruktor.
        /// </summary>
        /// <param name="_K">
        /// Kontakt dla którego adres jest wprowadzany.
        /// </param>
        public Adres(Kontakt _K)
        {
            this._Kontakt = _K;
        }

        /// <summary>
        /// Copies only the postal fields; the name, contact and coordinates are left unchanged. A
        /// source that is not an Adres causes a NullReferenceException.
        /// </summary>
        public virtual void KopiujZ(ObiektTrwaly _obiekt)
        {
            Adres _Src = _obiekt as Adres;
            this.Ulica = _Src.Ulica;
            this.KodPocztowy = _Src.KodPocztowy;
            this.Miasto = _Src.Miasto;
            this.Kraj = _Src.Kraj;
            this.Region = _Src.Region;
            this.Poczta = _Src.Poczta;
        }
        /// <summary>
        /// Klonuje obiekt adresu.
        /// </summary>
        /// <returns>
        /// Nowy obiekt będący klonem obiektu bieżącego.
        /// </returns>
        public virtual object Clone()
        {
            // The key is zeroed before the shallow copy so the clone carries Uid 0 and is treated
            // as a new record, then restored on this object.
            long kluczTmp=Uid; // musimy wyzerować UID. Służy on do NHIbernate
            this.Uid=0;
            // Shallow copy: the clone shares the same Kontakt and the same _Kopia reference as the
            // original.
            Adres kopia = (Adres)this.MemberwiseClone();  // klonowanie proste za pomocą MemberwiseClone
            this.Uid = kluczTmp;
            return kopia;
        }

        /// <summary>
        /// Coordinates and Nazwa are not part of the snapshot, so OdtworzZKopii leaves them as they
        /// are.
        /// </summary>
        private void Kopiuj(Adres _zrodlo, Adres _cel)
        {
            _cel.Ulica = _zrodlo.Ulica;
            _cel.KodPocztowy = _zrodlo.KodPocztowy;
            _cel.Miasto = _zrodlo.Miasto;
            _cel.Kraj = _zrodlo.Kraj;
            _cel.Region = _zrodlo.Region;
            _cel.Poczta = _zrodlo.Poczta;
        }

        /// <summary>
        /// Wykonuje nową kopię wartości pól obiektu. Wszelakie wcześniej utworzone
        /// kopie zostają zastąpione nową.
        /// </summary>
        public virtual void WykonajKopie()
        {
            // Each call replaces the earlier snapshot; only the latest one can be restored.
            _Kopia = new Adres();
            this.Kopiuj(this, _Kopia);
        }

        /// <summary>
        /// Odtwarza wartości pól obiektu z ostatnio wykonanej kopii.
        /// </summary>
        public virtual void OdtworzZKopii()
        {
            // Calling this before WykonajKopie passes a null source and throws.
            this.Kopiuj(_Kopia, this);
        }

        private Adres _Kopia;
    }
}
