using System.Xml.Serialization;


namespace com.qualelix.System7.LB
{
	/// <summary>
	/// Obiekt Zaklad Kompletacji Krotki.
	/// </summary>
	public class ZakladKompletacjiKrotki : KontrahentAbst
	{
        #region Private fields

        /// <summary>
        /// Defaults to inactive, so a new plant receives no orders until Aktywny is set to true.
        /// </summary>
        private bool _Aktywny = false;

        #endregion

        #region Public properties

        /// <summary>
		/// Informacja czy zaklad kompletacji jest aktywny, czyli moze otrzymywac zlecenia
		/// </summary>
		public virtual bool Aktywny
        {
			get { return this._Aktywny; }
			set { this._Aktywny = value; }
		}

        /// <summary>
        /// Informacja o miejscu w systemie Enterprise,
        /// ktore identyfikuje zaklad kompletacji
        /// NumerBazy+Rok+NumerZakladuKompletacji
        /// </summary>
        public virtual string NumerZakladuKompletacji
        {
            get { return this._NumerZakladuKompletacji; }
            set { this._NumerZakladuKompletacji = value; }
        }
        private string _NumerZakladuKompletacji;

        #endregion
	}
}
