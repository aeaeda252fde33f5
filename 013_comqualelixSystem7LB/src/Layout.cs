/*
 * Persistent object holding a name and an XML string. Both start as empty strings, so a new
 * instance reads as empty rather than null, and the virtual setters accept any value.
 */
using System.Xml;
using System.Xml.Serialization;

namespace com.qualelix.System7.LB
{
    public class Layout : com.qualelix.System7.Obiekt.ObiektTrwaly
    {
		#region Pola

        private string _Nazwa = "";
        private string _Xml = "";

		#endregion Pola

		#region Wlasciwosci

        public virtual string Nazwa { get { return _Nazwa; } set { _Nazwa = value; } }
        public virtual string Xml { get { return _Xml; } set { _Xml = value; } }

		#endregion Wlasciwosci

		#region Konstruktory

		public Layout() : base()
		{
		}

		#endregion Konstruktory
    }
}
