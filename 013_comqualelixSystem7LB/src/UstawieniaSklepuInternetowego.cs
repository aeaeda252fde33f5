/*
 * Holds an online-shop configuration record: a name, a description, an optional logo as raw bytes,
 * and the settings as a single string.
 */
using com.qualelix.System7.Interfejsy;
using com.qualelix.System7.Obiekt;
using com.qualelix.System7.Obiekt.Statusy;
using System.Xml.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Newtonsoft.Json;

namespace com.qualelix.System7.LB
{
    public class UstawieniaSklepuInternetowego : ObiektTrwaly
    {
        private string _Nazwa;
        /// <summary>
        /// NotNullValidator rejects only null, so an empty string passes. It applies only when
        /// Enterprise Library validation is invoked, not when the setter runs.
        /// </summary>
        [NotNullValidator(MessageTemplate="Pole 'Nazwa' nie może być puste")]
        public virtual string Nazwa { get { return _Nazwa; } set { _Nazwa = value; } }

        private string _Opis;
        [NotNullValidator(MessageTemplate = "Pole 'Opis' nie może być puste")]
        public virtual string Opis { get { return _Opis; } set { _Opis = value; } }

        private byte[] _Logo;
        /// <summary>
        /// Carries no validator, so a null logo is accepted.
        /// </summary>
        public virtual byte[] Logo { get { return _Logo; } set { _Logo = value; } }

        private string _UstawieniaSklepu;
        [NotNullValidator(MessageTemplate = "Pole 'UstawieniaSklepu' nie może być puste")]
        public virtual string UstawieniaSklepu { get { return _UstawieniaSklepu; } set { _UstawieniaSklepu = value; } }
    }
}
