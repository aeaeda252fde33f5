/*
 * Describes a persistent, serializable language record: a code, a name, a translation progress
 * value, an administering Kontakt and an active flag. Its text form is the code alone.
 */
namespace com.qualelix.System7.LB
{
    using System;
    using com.qualelix.System7.Obiekt;
    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
    /// <summary>
    /// Opis.
    /// </summary>
    [Serializable]
    public class Jezyk : ObiektTrwaly
    {
        #region pola

        private string _Kod = "";
        private string _Nazwa = "";
        /// <summary>
        /// A double that starts at 0; nothing here limits its range.
        /// </summary>
        private double _PostepTlumaczenia;
        private Kontakt _AdministratorJezyka;
        /// <summary>
        /// Starts false, so a new language is inactive until this is set.
        /// </summary>
        private bool _Aktywny;

        #endregion

        #region wlasnosci

        [StringLengthValidator(20, MessageTemplate = "Field cannot have more than 20 characters")]
        virtual public string Kod
        {
            get { return _Kod; }
            set { _Kod = value; }
        }

        [StringLengthValidator(100, MessageTemplate = "Field cannot have more than 100 characters")]
        virtual public string Nazwa
        {
            get { return _Nazwa; }
            set { _Nazwa = value; }
        }

        public double PostepTlumaczenia
        {
            get { return _PostepTlumaczenia; }
            set { _PostepTlumaczenia = value; }
        }

        public Kontakt AdministratorJezyka
        {
            get { return _AdministratorJezyka; }
            set { _AdministratorJezyka = value; }
        }

        virtual public bool Aktywny
        {
            get { return _Aktywny; }
            set { _Aktywny = value; }
        }
        #endregion

        #region konstruktor

        public Jezyk()
        {
        }
        #endregion

        /// <summary>
        /// Returns the code as is. For a new instance this is the empty string, since _Kod starts
        /// empty rather than null.
        /// </summary>
        public override string ToString()
        {
            return _Kod;
        }
    }
}
