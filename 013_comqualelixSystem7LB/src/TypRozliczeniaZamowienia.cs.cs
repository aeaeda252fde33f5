/*
 * Describes an order settlement type as a persistent object with a code, a name, an algorithm text
 * and an integer Aktywny value. Unlike the two discount types, its Kod may hold up to 50
 * characters instead of 10.
 */
using com.qualelix.krk;
using com.qualelix.System7.Obiekt;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace com.qualelix.System7.LB
{
    public class TypRozliczeniaZamowienia : ObiektTrwaly
    {
        private int _Aktywny;
        private string _Kod = "";
        [StringLengthValidator(50, MessageTemplate = @"Code cannot have more than 50 characters")]
        public virtual string Kod
        {
            get { return _Kod; }
            set { _Kod = value; }
        }

        private string _Nazwa = "";
        [StringLengthValidator(50, MessageTemplate = @"Name cannot have more than 50 characters")]
        public virtual string Nazwa
        {
            get { return _Nazwa; }
            set { _Nazwa = value; }
        }

        private string _Algorytm = "";
        /// <summary>
        /// No length validator is attached here, so validation accepts Algorytm text of any length.
        /// </summary>
        public virtual string Algorytm
        {
            get { return _Algorytm; }
            set { _Algorytm = value; }
        }

        public virtual int Aktywny
        {
            get { return _Aktywny; }
            set { _Aktywny = value; }
        }
        public TypRozliczeniaZamowienia(){}
    }
}
