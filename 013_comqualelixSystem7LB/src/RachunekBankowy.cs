/*
 * Holds a bank account number and bank name for a contact, each limited to 50 characters through
 * Enterprise Library validation attributes. Clone returns a shallow copy whose Uid is 0, while the
 * source keeps its own Uid. WykonajKopie saves NRB and Bank into a private snapshot, and
 * OdtworzZKopii writes them back, so it must follow WykonajKopie. KopiujZ takes the same two
 * fields from another account.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace com.qualelix.System7.LB
{
    public class RachunekBankowy : NazwanaRelacjaDoKontaktu, ICloneable
    {
        #region Konstruktory
        /// <summary>
        /// Konstruktor bezparametryczny. Konstruktor ten winien być tylko wykorzystyawny przed system NHibernate i
        /// nie powinien być wykorzystywany bezpośrednio przez programistów.
        /// </summary>
        protected RachunekBankowy()
        { }

        /// <summary>
        /// Tworzy nowy obiekt.
        /// </summary>
        public RachunekBankowy(Kontakt _K)
        {
            _Kontakt = _K;
        }
        #endregion


        #region Clone
        public virtual object Clone()
        {
            // Uid is set to 0 before MemberwiseClone so the clone starts with 0, then restored on
            // this object. For example, with Uid 42, the clone has 0 and this keeps 42.
            long o_uid = this.Uid;
            this.Uid = 0;
            // MemberwiseClone copies fields, including inherited ones, so the clone shares the
            // same contact reference and any saved snapshot.
            RachunekBankowy klon = (RachunekBankowy)this.MemberwiseClone();
            this.Uid = o_uid;
            return klon;
        }
        #endregion
        #region Pola i właściwości
        #region NRB
        private string _NRB = "";
        [Microsoft.Practices.EnterpriseLibrary.Validation.Validators.StringLengthValidatorAttribute(50, MessageTemplate = "Bank account can not exceed 50 characters")]
        public virtual string NRB
        {
            get
            {
                return _NRB;
            }
            set
            {
                _NRB = value;
            }
        }
        #endregion

        #region Bank
        private string _Bank = "";
        [Microsoft.Practices.EnterpriseLibrary.Validation.Validators.StringLengthValidatorAttribute(50, MessageTemplate = "Bank name cannot have more than 50 characters")]
        public virtual string Bank
        {
            get
            {
                return _Bank;
            }
            set
            {
                _Bank = value;
            }
        }
        #endregion

        #endregion


        #region IKopiowalny

        private RachunekBankowy _Kopia;

        /// <summary>
        /// Dostarcza możliwość stworzenia kopii danego oiektu.
        /// </summary>        
        /// <param name="_obiekt"></param>
        public virtual void KopiujZ(com.qualelix.System7.Obiekt.ObiektTrwaly _obiekt)
        {
            // The argument must be a RachunekBankowy, because any other type makes the as-cast
            // return null.
            RachunekBankowy _o = _obiekt as RachunekBankowy;
            NRB = _o.NRB;
            Bank = _o.Bank;
        }


        private void Kopiuj(RachunekBankowy _zrodlo, RachunekBankowy _cel)
        {
            _cel.NRB = _zrodlo.NRB;
            _cel.Bank = _zrodlo.Bank;
        }

        /// <summary>
        /// Wykonuje kopę obiektu.
        /// </summary>
        public virtual void WykonajKopie()
        {
            // Each call replaces any earlier snapshot, and only NRB and Bank are carried into it.
            _Kopia = new RachunekBankowy();

            Kopiuj(this, _Kopia);
        }

        /// <summary>
        /// Odtwarza wcześniej wykonaną kopię obiektu.
        /// </summary>
        public virtual void OdtworzZKopii()
        {
            // If WykonajKopie has not run, _Kopia is null and this call throws.
            Kopiuj(_Kopia, this);
        }
        #endregion

    }
}
