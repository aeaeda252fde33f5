/*
 * Matches the order-item discount type but applies to a whole order. It has the same Kod, Nazwa,
 * Algorytm and Aktywny members and the same caps of 10, 50 and 200 characters. The strings start
 * as empty rather than null, and the caps are checked only when validation runs, not in the
 * setters.
 */
using com.qualelix.krk;
using com.qualelix.System7.Obiekt;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace com.qualelix.System7.LB
{
    public class TypRabatuZamowienia : ObiektTrwaly
    {
        private int _Aktywny;
        private string _Kod = "";
        [StringLengthValidator(10, MessageTemplate = @"Code cannot have more than 10 characters")]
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
        [StringLengthValidator(200, MessageTemplate = @"Algorithm cannot have more than 200 characters")]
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
        /// <summary>
        /// Leaves every field at its default, which means empty strings and an Aktywny value of 0.
        /// </summary>
        public TypRabatuZamowienia() {}
    }
}
