/*
 * Keeps a fax number attached to a contact and offers three copying paths. Clone makes a
 * memberwise copy, and KopiujZ takes the number from another object. WykonajKopie and
 * OdtworzZKopii snapshot the number and restore it.
 */
namespace com.qualelix.System7.LB
{
    using System;
    using com.qualelix.System7.Obiekt;

    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

    [Serializable]
    public class Fax : NazwanaRelacjaDoKontaktu, ICloneable
    {
        string _Numer = "";
        [StringLengthValidator(50, MessageTemplate = "Numer cannot have more than 50 characters")]
        public virtual string Numer { get { return _Numer; } set { _Numer = value; } }

        Fax _Kopia;
        protected Fax() { }
        public Fax(Kontakt _K)
        {
            _Kontakt = _K;
        }

        public object Clone()
        {
            // Uid is zeroed only for the copy: MemberwiseClone picks up 0, then the original gets
            // its value back, so the clone carries Uid 0. The copy is shallow, so references such
            // as the contact are shared.
            long u = this.Uid;
            this.Uid = 0;

            Fax kl = (Fax)base.MemberwiseClone();

            this.Uid = u;
            return kl;
        }

        public virtual void KopiujZ(ObiektTrwaly _obiekt)
        {
            // Expects a Fax. For any other type the as-cast gives null and reading Numer throws.
            Fax _F = _obiekt as Fax;
            this.Numer = _F.Numer;
        }

        private void Kopiuj(Fax _zrodlo, Fax _cel)
        {
            _cel.Numer = _zrodlo.Numer;
        }

        public virtual void WykonajKopie()
        {
            _Kopia = new Fax();
            Kopiuj(this, _Kopia);
        }

        public virtual void OdtworzZKopii()
        {
            // Requires an earlier WykonajKopie; before that _Kopia is null.
            Kopiuj(this._Kopia, this);
        }
    }
}
