/*
 * Describes a manufacturer as a persistent ObiektTrwaly record with a code, name, phone, address,
 * e-mail and contact person, each a plain string property. Every field starts as an empty string,
 * so reads return "" rather than null until a setter stores null. The Enterprise Library
 * StringLengthValidator attributes do not block assignment. The limits of 50 for Kod and 255 for
 * the others apply only when a validator is run over the object.
 */
using com.qualelix.System7.Obiekt;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace com.qualelix.System7.LB
{
    /// <summary>
    /// Producent
    /// </summary>
    public class Producent : ObiektTrwaly
    {
        #region POLA PRYWATNE
		private string _Kod = "";
		private string _Nazwa = "";
		private string _Telefon = "";
		private string _Adres = "";
		private string _Email = "";
        private string _OsobaKontaktowa = "";
        #endregion

        /// <summary>
        /// Kod
        /// </summary>
        /// <returns></returns>
        [StringLengthValidator(50, MessageTemplate = "Property 'Kod' cannot have more than 50 characters")]
        public virtual string Kod
        {
			get { return _Kod; }
			// A longer code is still stored here; it is reported only when validation runs.
			set { _Kod=value;}
		}

        /// <summary>
        /// Nazwa
        /// </summary>
        /// <returns></returns>
        [StringLengthValidator(255, MessageTemplate = "Property 'Nazwa' cannot have more than 255 characters")]
        public virtual string Nazwa
        {
			get { return _Nazwa; }
			set { _Nazwa=value;}
		}

        /// <summary>
        /// Telefon
        /// </summary>
        /// <returns></returns>
        [StringLengthValidator(255, MessageTemplate = "Property 'Telefon' cannot have more than 255 characters")]
        public virtual string Telefon
        {
			// Stored as free text; no phone format is checked, only the length limit.
			get { return _Telefon; }
			set { _Telefon=value;}
		}

        /// <summary>
        /// Adres
        /// </summary>
        /// <returns></returns>
        [StringLengthValidator(255, MessageTemplate = "Property 'Adres' cannot have more than 255 characters")]
        public virtual string Adres
        {
			get { return _Adres; }
			set { _Adres=value;}
		}

        /// <summary>
        /// Email
        /// </summary>
        /// <returns></returns>
        [StringLengthValidator(255, MessageTemplate = "Property 'Email' cannot have more than 255 characters")]
        public virtual string Email
        {
			// No address format is checked; only the length is validated.
			get { return _Email; }
			set { _Email=value;}
		}

        /// <summary>
        /// Osoba kontaktowa
        /// </summary>
        /// <returns></returns>
        [StringLengthValidator(255, MessageTemplate = "Contact person cannot have more than 255 characters")]
        public virtual string OsobaKontaktowa
        {
			get { return _OsobaKontaktowa; }
			set { _OsobaKontaktowa=value;}
		}
    }
}
