/*
 * Persistent object wrapping a single XML string, given to the constructor or set later. The
 * parameterless constructor leaves it null, and nothing here parses it.
 */
using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB
{
	public class SpecyfikacjaOkuwania : com.qualelix.System7.Obiekt.ObiektTrwaly
	{
		#region Pola

		private string     _XMLSkrzydla;

		#endregion
		#region Wlasciwosci

        public string XMLSkrzydla { get { return _XMLSkrzydla; } set { _XMLSkrzydla = value; } }

        #endregion
		#region Konstruktor

        public SpecyfikacjaOkuwania(string xml)
		{
            _XMLSkrzydla = xml;
		}
		public SpecyfikacjaOkuwania()
		{}
		#endregion
	}
}
