using System.Xml.Serialization;

namespace com.qualelix.System7.LB
{
	/// <summary>
	/// Obiekt Artykul D6
	/// </summary>
	public class D6MapowanieIndeksu : com.qualelix.System7.Obiekt.ObiektTrwaly
	{
		#region Obiekt Properties

        private string _Nazwa = "";
        private string _Indeks = "";
        private Element _Element;
        
        /// <summary>
        /// W systemie D6
        /// </summary>
        public string Nazwa
        {
            get
            {
                return _Nazwa;
            }
            set { _Nazwa = value; }
        }
        /// <summary>
        /// W systemie D6
        /// </summary>
        public string Indeks
        {
            get
            {
                return _Indeks;
            }
            set { _Indeks = value; }
        }

        /// <summary>
        /// W systemie D6
        /// </summary>
        public Element Element
        {
            get { return this._Element; }
            set { this._Element = value; }
        }
		#endregion

	}
}
