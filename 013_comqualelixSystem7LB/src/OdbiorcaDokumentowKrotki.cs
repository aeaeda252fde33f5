/*
 * Recipient entry with a 64-bit Uid, a Nazwa limited to 50 characters by a validator, and a
 * back-reference to its owning KlientKrotki.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace com.qualelix.System7.LB
{
    public class OdbiorcaDokumentowKrotki
    {
        private Int64 _Uid;
        public virtual Int64 Uid
        {
            get { return _Uid; }
            set { _Uid = value; }
        }

        /// <summary>
        /// Starts empty, not null.
        /// </summary>
        private string _Nazwa = "";
        [StringLengthValidator(50, MessageTemplate = "Name cannot have more than 50 characters")]
        public virtual string Nazwa
        {
            get { return _Nazwa; }
            set { _Nazwa = value; }
        }

        private KlientKrotki _Klient;
        public virtual KlientKrotki Klient
        {
            get { return _Klient; }
            set { _Klient = value; }
        }

        /// <summary>
        /// Protected, so outside code must supply the owner; KlientKrotki.DodajOdbiorceDokumentow
        /// is the shown caller.
        /// </summary>
        protected OdbiorcaDokumentowKrotki()
        {
        }

        public OdbiorcaDokumentowKrotki(KlientKrotki _K)
        {
            _Klient = _K;
        }
    }
}
