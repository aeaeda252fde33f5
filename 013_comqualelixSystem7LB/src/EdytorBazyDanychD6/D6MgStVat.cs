/*
 * Holds a code and a VAT rate as a persistent object, formats the rate for display and copies both
 * values from another instance.
 */
using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB.EdytorBazyDanychD6 {

    public class D6MgStVat : ObiektTrwaly {

        private string _Kod = "";

        private decimal _Vat;

        public virtual string Kod {

            get {
                return _Kod;
            }
            set {
                _Kod = value;
            }
        }

        public decimal Vat {

            get {
                return _Vat;
            }
            set {
                _Vat = value;
            }
        }

        /// <summary>
        /// The "0.##" format drops trailing zeros and uses the current culture's decimal separator,
        /// so 23.00m shows as "23" and 8.50m as "8.5".
        /// </summary>
        public override string ToString() {
            return string.Format("{0:0.##}", _Vat);
        }

        public void KopiujZ(D6MgStVat ob) {
            this.Kod = ob.Kod;

            this.Vat = ob.Vat;
        }
    }
}
