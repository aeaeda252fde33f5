using System.Xml.Serialization;

namespace com.qualelix.System7.LB
{
	/// <summary>
	/// Obiekt Mpowanie Jednostki miary z D6 na S7
	/// </summary>
	public class D6MapowanieJednostkiMiary : com.qualelix.System7.Obiekt.ObiektTrwaly
	{

		#region Obiekt Properties

        private string _NazwaJednostrkiMiaryD6 = "";

        /// <summary>
		/// W systemie D6
		/// </summary>
		public int IdJednostkiMiaryD6
        {
			get { return this._IdJednostkiMiaryD6; }
			set { this._IdJednostkiMiaryD6 = value; }
		}
        private int _IdJednostkiMiaryD6;
        
        /// <summary>
		/// W systemie D6
		/// </summary>
		public string NazwaJednostrkiMiaryD6
        {
			get { return this._NazwaJednostrkiMiaryD6; }
			set { this._NazwaJednostrkiMiaryD6 = value; }
		}
        
        /// <summary>
		/// W systemie S7
		/// </summary>
		public JednostkaMiary JednostkaMiaryS7
        {
			get { return this._JednostkaMiaryS7; }
			set { this._JednostkaMiaryS7 = value; }
		}
        private JednostkaMiary _JednostkaMiaryS7;

        /// <summary>
        /// -1 means that no trading database unit is mapped. Zero is not used as that marker.
        /// </summary>
        private int _IdJednostkiMiaryD6BazaHandlowa = -1;
        private string _NazwaJednostkiMiaryD6BazaHandlowa = "";
        /// <summary>
        /// W systemie D6
        /// </summary>
        public int IdJednostkiMiaryD6BazaHandlowa
        {
            get { return this._IdJednostkiMiaryD6BazaHandlowa; }
            set { this._IdJednostkiMiaryD6BazaHandlowa = value; }
        }
        /// <summary>
        /// W systemie D6
        /// </summary>
        public string NazwaJednostkiMiaryD6BazaHandlowa
        {
            get { return this._NazwaJednostkiMiaryD6BazaHandlowa; }
            set { this._NazwaJednostkiMiaryD6BazaHandlowa = value; }
        }

        #endregion
	}
}
