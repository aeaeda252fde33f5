/*
 * Holds the delivery address and contact data attached to one Zamowienie as a persistent object.
 * Street, postal code, city and phone carry Enterprise Library length validators of 50 characters,
 * which take effect only when a validator is run over the object; the two e-mail fields and
 * CzyFaktura carry none. Every string starts as an empty string, so a new address has no null
 * text.
 */
#region Using

using System;using System.Collections.Generic;using System.Linq;using System.Text;
using com.qualelix.System7.Obiekt;using com.qualelix.System7.Interfejsy;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

#endregion //Using 
namespace com.qualelix.System7.LB
{
    public class AdresDostawyZamowienia : ObiektTrwaly
    {
        [StringLengthValidator(50, MessageTemplate = "Street cannot have more than 50 characters")]
        public virtual string Ulica
        {
            get { return _Ulica; }
            set { _Ulica = value; }
        }

        [StringLengthValidator(50, MessageTemplate = "Postal code cannot have more than 50 characters")]
        public virtual string KodPocztowy
        {
            get { return _KodPocztowy; }
            set { _KodPocztowy = value; }
        }

        [StringLengthValidator(50, MessageTemplate = "City cannot have more than 50 characters")]
        public virtual string Miasto
        {
            get { return _Miasto; }
            set { _Miasto = value; }
        }

        [StringLengthValidator(50, MessageTemplate = "Telefon cannot have more than 50 characters")]
        public virtual string Telefon
        {
            get { return _Telefon; }
            set { _Telefon = value; }
        }

        public virtual string TrescEmaila
        {
            get { return _TrescEmaila; }
            set { _TrescEmaila = value; }
        }

        public virtual string EmailKlienta
        {
            get { return _EmailKlienta; }
            set { _EmailKlienta = value; }
        }

        public virtual int CzyFaktura
        {
            get { return _CzyFaktura; }
            set { _CzyFaktura = value; }
        }
    
        /// <summary>
        /// The setter is internal, so code outside this assembly can attach the order only through
        /// the public constructor.
        /// </summary>
        public virtual Zamowienie Zamowienie
        {
            get { return _Zamowienie; }
            internal set { _Zamowienie = value; }
        }
        private string _Ulica = "";
        private string _KodPocztowy = "";
        private string _Miasto = "";
        private string _Telefon = "";
        private string _TrescEmaila = "";
        private string _EmailKlienta = "";
        private int _CzyFaktura;
        private Zamowienie _Zamowienie;
        


        /// <summary>
        /// Leaves Zamowienie null and is reachable only from derived types; code creating an
        /// address should use the constructor taking the order.
        /// </summary>
        protected AdresDostawyZamowienia()
        { }

        public AdresDostawyZamowienia(Zamowienie _Z)
        { _Zamowienie = _Z; }
    }
}
