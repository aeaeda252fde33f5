/*
 * Holds a StanowiskoProdukcyjne with a name and a short code, and can be copied through Clone.
 */
using com.qualelix.System7.Obiekt;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System;

namespace com.qualelix.System7.LB
{
    [Serializable()]
    public class StanowiskoProdukcyjne : ObiektTrwaly, ICloneable
    {
        #region pola
        private string _Nazwa = "";
        /// <summary>
        /// Length must be 1 to 100 when validated, so the empty default fails validation until a
        /// name is set.
        /// </summary>
        [StringLengthValidator(1, 100, MessageTemplate = "string length (1,100)")]
        public virtual string Nazwa
        {
            get { return _Nazwa; }
            set { _Nazwa = value; }
        }

        private string _Skrot = "";
        [StringLengthValidator(10, MessageTemplate = "Cannot have more than 10 characters")]
        public virtual string Skrot
        {
            get { return _Skrot; }
            set { _Skrot = value; }
        }
        #endregion

        public StanowiskoProdukcyjne()
        {
        }

        public object Clone()
        {
            // MemberwiseClone makes a shallow copy of every field, including those inherited from
            // ObiektTrwaly, so reference-typed fields end up shared by both objects.
            StanowiskoProdukcyjne stanowiskoProdukcyjne = (StanowiskoProdukcyjne)this.MemberwiseClone();
            return stanowiskoProdukcyjne;
        }
    }
}
