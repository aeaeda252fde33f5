/*
 * Holds a location type as a pair of an IdTypu value of type TypLokalizacjiProdukcyjnej and a
 * Nazwa, with no logic beyond get and set.
 */
using System.Xml.Serialization;


namespace com.qualelix.System7.LB
{
    /// <summary>
	/// Obiekt Typ Lokalizacji.
	/// </summary>
	public class TypLokalizacji : com.qualelix.System7.Obiekt.ObiektTrwaly
	{
        #region Private fields

        private TypLokalizacjiProdukcyjnej _idTypu;

        /// <summary/>
        public TypLokalizacjiProdukcyjnej IdTypu
        {
            get { return this._idTypu; }
            set { this._idTypu = value; }
        }
        /// <summary/>
        public string Nazwa
        {
            get { return this._Nazwa; }
            set { this._Nazwa = value; }
        }
        /// <summary>
        /// Starts as an empty string, so Nazwa is never null on a new object.
        /// </summary>
        private string _Nazwa = string.Empty;

        #endregion

        #region ctor

        public TypLokalizacji()
        {
        }

        #endregion
    }
}
