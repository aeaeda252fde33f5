/*
 * Persistent ObiektTrwaly record that only carries KodTypu, DidPlikuSurowcow and a
 * SurowiecZKKrotki reference, with no logic.
 */
using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB
{
	public class DomyslnySurowiecZK : ObiektTrwaly
	{
		public string KodTypu { get; set; }
		public string DidPlikuSurowcow { get; set; }
		public SurowiecZKKrotki SurowiecZK { get; set; }

	}
}
