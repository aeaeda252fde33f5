/*
 * Persistent record storing a user id, 0 until set, and a DaneXML string that starts null.
 */
using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB
{
	public class UstawieniaWydrukowProdukcyjnych : ObiektTrwaly
	{

		long _UidUzytkownika = 0;
		string _DaneXML;

		public long UidUzytkownika { get { return _UidUzytkownika; } set { _UidUzytkownika = value; } }
		public string DaneXML { get {return _DaneXML; } set { _DaneXML = value; } }


	}
}
