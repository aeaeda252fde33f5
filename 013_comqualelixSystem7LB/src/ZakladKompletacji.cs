using System;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace com.qualelix.System7.LB
{
    /// <summary>
    /// Obiekt reprezentujący zakład kompletacji
    /// </summary>
    public class ZakladKompletacji : KontrahentAbst
    {
        /// <summary>
        /// A new plant starts inactive, because the field defaults to false.
        /// </summary>
        private bool _Aktywny;
        /// <summary>
        /// Jeżeli TRUE, oznacza, że kontrahent jest widoczny
        /// </summary>
        public virtual bool Aktywny
        {
            get { return _Aktywny; }
            set { _Aktywny = value; }
        }

        /// <summary>
        /// The setter accepts any length. The 4-character limit is checked only when validation is
        /// run.
        /// </summary>
        [StringLengthValidator(4, MessageTemplate = "Index cannot have more than 4 characters")]
        private string _NumerZakladuKompletacji;
        /// <summary>
        /// Numer zakładu kompletacji np. 7001
        /// Maks. 4 znaki
        /// </summary>
        public virtual string NumerZakladuKompletacji
        {
            get { return _NumerZakladuKompletacji; }
            set { _NumerZakladuKompletacji = value; }
        }

        /// <summary>
        /// Returns null if the number has never been set.
        /// </summary>
        public override string ToString()
        {
            return this._NumerZakladuKompletacji;
        }
    }
}
