using System;
using com.qualelix.System7.Obiekt;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace com.qualelix.System7.LB
{
    /// <summary>
    /// Reprezentuje adres email przypisany jednoznacznie do dokładnie jednego kontaktu.
    /// </summary>
    [Serializable]
    public class AdresEmail : NazwanaRelacjaDoKontaktu, ICloneable
    {
        /// <summary>
        /// Used as a flag, with 0 for no and 1 for yes, as enforced by the range validator.
        /// </summary>
        private int _Edi = 0;
        /// <summary>
        /// Czy adres do kontaktów elektronicznych EDI.
        /// </summary>
        [RangeValidator(0,RangeBoundaryType.Inclusive,1,RangeBoundaryType.Inclusive,MessageTemplate="Invalid field value")] 
        public virtual int Edi
        {
            get { return _Edi; }
            set { _Edi = value; }
        }

        private string _Email = "";
        /// <summary>
        /// Adres email.
        /// </summary>
        [StringLengthValidator(50, MessageTemplate = "Email cannot have more than 50 characters")]
        public virtual string Email
        {
            get { return _Email; }
            set { _Email = value; }
        }

        /// <summary>
        /// Utrwalany konstruktor używany przez NHibernate.
        /// </summary>
        protected AdresEmail() { }
        
        /// <summary>
        /// Domyślny konstruktor.
        /// </summary>
        /// <param name="_K">
        /// Kontakt dla którego adres jest wprowadzany.
        /// </param>
        public AdresEmail(Kontakt _K)
        {
            this._Kontakt = _K;
        }

        /// <summary>
        /// Klonuje obiekt adresu.
        /// </summary>
        /// <returns>
        /// Nowy obiekt będący klonem obiektu bieżącego.
        /// </returns>
        public virtual object Clone()
        {
            // The key is zeroed before copying so the clone is persisted as a new record; the
            // original keeps its key.
            long kluczTmp=Uid; // musimy wyzerować UID. Służy on do NHIbernate
            this.Uid=0;
            AdresEmail kopia = (AdresEmail)this.MemberwiseClone();  // klonowanie proste za pomocą MemberwiseClone
            this.Uid = kluczTmp;
            return kopia;
        }

        /// <summary>
        /// Copies only Email; Edi and Nazwa stay. A source of another type yields null and throws.
        /// </summary>
        public virtual void KopiujZ(ObiektTrwaly _obiekt)
        {
            AdresEmail _Src = _obiekt as AdresEmail;
            this.Email = _Src.Email;
        }

        /// <summary>
        /// The snapshot covers Email alone, so restoring it does not undo changes to Edi or Nazwa.
        /// </summary>
        private void Kopiuj(AdresEmail _zrodlo, AdresEmail _cel)
        {
            _cel.Email = _zrodlo.Email;
        }

        /// <summary>
        /// Wykonuje nową kopię wartości pól obiektu. Wszelakie wcześniej utworzone
        /// kopie zostają zastąpione nową.
        /// </summary>
        public virtual void WykonajKopie()
        {
            _Kopia = new AdresEmail();
            this.Kopiuj(this, _Kopia);
        }

        /// <summary>
        /// Odtwarza wartości pól obiektu z ostatnio wykonanej kopii.
        /// </summary>
        public virtual void OdtworzZKopii()
        {
            // Requires an earlier WykonajKopie; otherwise the source is null and this throws.
            this.Kopiuj(_Kopia, this);
        }

        private AdresEmail _Kopia;
    }

    /// <summary>
    /// Reprezentuje adres WWW przypisany jednoznacznie do dokładnie jednego kontaktu.
    /// </summary>
    [Serializable]
    public class AdresWWW : NazwanaRelacjaDoKontaktu, ICloneable
    {
        private string _Url = "";
        /// <summary>
        /// Adres URL.
        /// </summary>
        [StringLengthValidator(50, MessageTemplate = "URL cannot have more than 50 characters")]
        public virtual string Url
        {
            get { return _Url; }
            set { _Url = value; }
        }

        /// <summary>
        /// Utrwalany konstruktor używany przez NHibernate.
        /// </summary>
        protected AdresWWW() { }
        
        /// <summary>
        /// Domyślny konstruktor.
        /// </summary>
        /// <param name="_K">
        /// Kontakt dla którego adres jest wprowadzany.
        /// </param>
        public AdresWWW(Kontakt _K)
        {
            this._Kontakt = _K;
        }

        /// <summary>
        /// Klonuje obiekt adresu.
        /// </summary>
        /// <returns>
        /// Nowy obiekt będący klonem obiektu bieżącego.
        /// </returns>
        public virtual object Clone()
        {
            // The key is zeroed around the shallow copy so the clone gets key 0 and the original
            // keeps its own.
            long kluczTmp=Uid; // musimy wyzerować UID. Służy on do NHIbernate
            this.Uid=0;
            AdresWWW kopia = (AdresWWW)this.MemberwiseClone();  // klonowanie proste za pomocą MemberwiseClone
            this.Uid = kluczTmp;
            return kopia;
        }

        /// <summary>
        /// A source that is not an AdresWWW becomes null and the assignment throws.
        /// </summary>
        public virtual void KopiujZ(ObiektTrwaly _obiekt)
        {
            AdresWWW _Src = _obiekt as AdresWWW;
            this.Url = _Src.Url;
        }

        private void Kopiuj(AdresWWW _zrodlo, AdresWWW _cel)
        {
            _cel.Url = _zrodlo.Url;
        }

        /// <summary>
        /// Wykonuje nową kopię wartości pól obiektu. Wszelakie wcześniej utworzone
        /// kopie zostają zastąpione nową.
        /// </summary>
        public virtual void WykonajKopie()
        {
            _Kopia = new AdresWWW();
            this.Kopiuj(this, _Kopia);
        }

        /// <summary>
        /// Odtwarza wartości pól obiektu z ostatnio wykonanej kopii.
        /// </summary>
        public virtual void OdtworzZKopii()
        {
            // Requires an earlier WykonajKopie; otherwise the source is null and this throws.
            this.Kopiuj(_Kopia, this);
        }

        private AdresWWW _Kopia;
    }
}
