/*
 * Operacja subtype with no members beyond a parameterless constructor.
 */
namespace com.qualelix.System7.LB
{
	public class KontrolaJakosciOklejania : Operacja
	{
		#region Constructor
		public KontrolaJakosciOklejania() : base()
		{}
		#endregion
	}
}
