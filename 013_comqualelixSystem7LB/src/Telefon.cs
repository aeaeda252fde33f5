using System;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using com.qualelix.System7.Interfejsy;



namespace com.qualelix.System7.LB
{
    [Serializable]
    public class Telefon : NazwanaRelacjaDoKontaktu, IKopiowalny, ICloneable
    {
        #region Konstruktory

        /// <summary>
        /// Konstruktor bezparametryczny. Konstruktor ten winien być tylko wykorzystyawny przed system NHibernate i
        /// nie powinien być wykorzystywany bezpośrednio przez programistów.
        /// </summary>
        protected Telefon()
        { }

        /// <summary>
        /// Tworzy nowy telefon powiązany ze wskazanym kontaktem.
        /// </summary>
        public Telefon(Kontakt _K)
        { _Kontakt = _K; }
        #endregion


        #region Właściwości i pola
        #region Numer
        private string _Numer = "";
        [Microsoft.Practices.EnterpriseLibrary.Validation.Validators.StringLengthValidatorAttribute(50, MessageTemplate = "Telephone number cannot have more than 50 characters")]
        public virtual string Numer
        {
            get
            {
                return _Numer;
            }
            set
            {
                _Numer = value;
            }
        }
        #endregion

        #endregion


        #region IKopiowalny

        private Telefon _Kopia;

        /// <summary>
        /// Kopiuje wszelkie informacje z obiektu źródłowego do obiektu docelowego.
        /// </summary>
        private void Kopiuj(Telefon _zrodlo, Telefon _cel)
        {
            _cel.Numer = _zrodlo.Numer;
        }

        /// <summary>
        /// Wykonuje kopę obiektu.
        /// </summary>
        public virtual void WykonajKopie()
        {
            // The snapshot holds only Numer, so restoring it brings back nothing else.
            _Kopia = new Telefon();

            Kopiuj(this, _Kopia);
        }

        /// <summary>
        /// Odtwarza wcześniej wykonaną kopię obiektu.
        /// </summary>
        public virtual void OdtworzZKopii()
        {
            // WykonajKopie must have been called first, or _Kopia is null and this throws.
            Kopiuj(_Kopia, this);
        } 
        #endregion


        #region Clone
        public virtual object Clone()
        {
            // The clone must not share this phone's database identity, so Uid is zeroed only while
            // copying and restored right after; the caller assigns the clone's owning contact.
            long o_uid = this.Uid;
            this.Uid = 0;
            Telefon klon = (Telefon)this.MemberwiseClone();
            this.Uid = o_uid;
            return klon;
        }
        #endregion
    }
}
