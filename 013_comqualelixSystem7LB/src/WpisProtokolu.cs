/*
 * Holds one text entry that belongs to a ProtokolObslugiBleduProdukcyjnego, with both values
 * settable after construction.
 */
using System.Xml.Serialization;



namespace com.qualelix.System7.LB
{
    /// <summary>
	/// Obiekt Log.
	/// </summary>
	public class WpisProtokolu : com.qualelix.System7.Obiekt.ObiektTrwaly
	{
        #region Private fields

        private ProtokolObslugiBleduProdukcyjnego _ProtokolObslugiBledu;
        private string _Tekst;

        #endregion

        #region Public properties

        /// <summary/>
        public ProtokolObslugiBleduProdukcyjnego ProtokolObslugiBledu
        {
            get { return this._ProtokolObslugiBledu; }
            set { this._ProtokolObslugiBledu = value; }
        }

        /// <summary/>
        public string Tekst
        {
            get { return this._Tekst; }
            set { this._Tekst = value; }
        }
        #endregion

        /// <summary>
        /// Sets both values at once; neither argument is checked for null.
        /// </summary>
        public WpisProtokolu(ProtokolObslugiBleduProdukcyjnego protokol, string tekst)
        {
            _ProtokolObslugiBledu = protokol;
            _Tekst = tekst;
        }

        #region ctor

        /// <summary>
        /// Leaves both the protocol reference and Tekst null until they are assigned.
        /// </summary>
        public WpisProtokolu()
        {
        }

        #endregion
    }
}
