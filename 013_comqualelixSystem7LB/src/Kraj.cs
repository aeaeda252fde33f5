/*
 * Holds a persistent, serializable pair of code and name, with length limits checked by validation
 * and the code used as its text form.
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
    public class Kraj : ObiektTrwaly
    {
        #region pola

        /// <summary>
        /// Both strings start empty rather than null, so ToString returns "" for a new instance
        /// instead of null.
        /// </summary>
        private string _Kod = "";
        private string _Nazwa = "";


        #endregion

        #region wlasnosci

        /// <summary>
        /// The limits of 20 and 100 characters apply only when validation runs; the setters accept
        /// any length.
        /// </summary>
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

        #endregion

        #region konstruktor

        public Kraj()
        {
        }
        #endregion

        public override string ToString()
        {
            return _Kod;
        }
    }
}
