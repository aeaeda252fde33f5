/*
 * Persistent record holding two identifier-and-version pairs, one commercial and one production,
 * with no logic.
 */
using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB
{
	public class MapowanieReceptury : ObiektTrwaly
	{
		public string DidCommercial { get; set; }
		public long VersionCommercial { get; set; }

		public string DidProduction { get; set; }
		public long VersionProduction { get; set; }






	}
}
