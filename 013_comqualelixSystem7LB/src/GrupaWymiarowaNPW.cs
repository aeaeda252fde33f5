/*
 * Describes a dimension range: a name, a minimum and a maximum for each of two dimensions, and a
 * TypMaterialuNPW, persisted through ObiektTrwaly; GrupaNPW points to it. The bounds are stored as
 * given, and nothing here checks that a minimum does not exceed its maximum.
 */
using com.qualelix.System7.Obiekt;

using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace com.qualelix.System7.LB
{
    public class GrupaWymiarowaNPW : ObiektTrwaly
    {
        /// <summary>
        /// The Enterprise Library validator limits Nazwa to 200 characters only when a validation
        /// run checks the object; the setter itself accepts any length.
        /// </summary>
        [StringLengthValidator(200, MessageTemplate = "Field cannot have more than 200 characters")]
        public virtual string Nazwa
        {
            get { return _Nazwa; }
            set { _Nazwa = value; }
        }
        public decimal Wymiar1Min
        {
            get { return _Wymiar1Min; }
            set { _Wymiar1Min = value; }
        }
        public decimal Wymiar1Maks
        {
            get { return _Wymiar1Maks; }
            set { _Wymiar1Maks = value; }
        }

        public decimal Wymiar2Min
        {
            get { return _Wymiar2Min; }
            set { _Wymiar2Min = value; }
        }
        public decimal Wymiar2Maks
        {
            get { return _Wymiar2Maks; }
            set { _Wymiar2Maks = value; }
        }

        public TypMaterialuNPW TypMaterialuNPW
        {
            get { return _TypMaterialuNPW; }
            set { _TypMaterialuNPW = value; }
        }


        private string _Nazwa = "";
        private decimal _Wymiar1Min;
        private decimal _Wymiar1Maks;
        private decimal _Wymiar2Min;
        private decimal _Wymiar2Maks;
        private TypMaterialuNPW _TypMaterialuNPW;

        public override string ToString()
        {
            return _Nazwa;
        }
    }
}
