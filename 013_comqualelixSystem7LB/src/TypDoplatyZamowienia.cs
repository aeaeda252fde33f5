using com.qualelix.System7.Obiekt;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace com.qualelix.System7.LB
{
    /// <summary>
    /// Obiekt modelujący dopłatę
    /// </summary>
    public class TypDoplatyPozycjiZamowienia : ObiektTrwaly
    {
        /// <summary>
        /// Starts empty rather than null, so a new type already meets the 10-character length rule.
        /// </summary>
        private string _Kod = "";
        /// <summary>
        /// Kod dodatku
        /// </summary>
        [StringLengthValidator(10, MessageTemplate = "Code cannot have more than 10 characters")]
        public virtual string Kod
        {
            get { return _Kod; }
            set { _Kod = value; }
        }

        private string _Nazwa = "";
        /// <summary>
        /// Nazwa dodatku
        /// </summary>
        [StringLengthValidator(50, MessageTemplate = "Name cannot have more than 50 characters")]
        public virtual string Nazwa
        {
            get { return _Nazwa; }
            set { _Nazwa = value; }
        }

        private string _Algorytm = "";
        /// <summary>
        /// Nazwa DLL ApplicationFunctionFactory z metodą wirtualną wyznaczającą wartość procentową doplaty
        /// </summary>
        [StringLengthValidator(200, MessageTemplate = "Field cannot have more than 200 characters")]
        public virtual string Algorytm
        {
            get { return _Algorytm; }
            set { _Algorytm = value; }
        }

        /// <summary>
        /// An int flag that defaults to 0.
        /// </summary>
        private int _Aktywny;
        /// <summary>
        /// Flaga uzywania w aplikacjach
        /// </summary>
        public virtual int Aktywny
        {
            get { return _Aktywny; }
            set { _Aktywny = value; }
        }

        public TypDoplatyPozycjiZamowienia()
        {
        }
    }
    /// <summary>
    /// Obiekt modelujący dopłatę
    /// </summary>
    public class TypDoplatyZamowienia : ObiektTrwaly
    {
        private string _Kod = "";
        /// <summary>
        /// Kod dodatku
        /// </summary>
        [StringLengthValidator(50, MessageTemplate = "Code cannot have more than 10 characters")]
        public virtual string Kod
        {
            get { return _Kod; }
            set { _Kod = value; }
        }

        private string _Nazwa = "";
        /// <summary>
        /// Nazwa dodatku
        /// </summary>
        [StringLengthValidator(50, MessageTemplate = "Name cannot have more than 50 characters")]
        public virtual string Nazwa
        {
            get { return _Nazwa; }
            set { _Nazwa = value; }
        }

        private string _Algorytm = "";
        /// <summary>
        /// Nazwa DLL ApplicationFunctionFactory z metodą wirtualną  wyznaczającą wartość procentową doplaty
        /// </summary>
        [StringLengthValidator(200, MessageTemplate = "Algorithm cannot have more than 200 characters")]
        public virtual string Algorytm
        {
            get { return _Algorytm; }
            set { _Algorytm = value; }
        }

        private int _Aktywny;
        /// <summary>
        /// Flaga uzywania w aplikacjach
        /// </summary>
        public virtual int Aktywny
        {
            get { return _Aktywny; }
            set { _Aktywny = value; }
        }

        /// <summary>
        /// Unlike the other string fields this one starts as null, not empty.
        /// </summary>
        private string _Parametry;
        /// <summary>
        /// Parametry
        /// </summary>
        public virtual string Parametry
        {
            get { return _Parametry; }
            set { _Parametry = value; }
        }

        public TypDoplatyZamowienia()
        {
        }
        public override string ToString()
        {
            // Returns Kod as it stands, so the result is empty for a new type and null if Kod has
            // been set to null.
            return Kod;
        }
    }
}
