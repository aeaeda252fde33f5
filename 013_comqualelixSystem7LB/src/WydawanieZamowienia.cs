/*
 * Operacja subtype with no members beyond a parameterless constructor.
 */
namespace com.qualelix.System7.LB
{
/*	**************
 *	** WydawanieZamowienia 
 *	**************
 */
	public class WydawanieZamowienia : Operacja
	{
		#region Constructor
		public WydawanieZamowienia() : base()
		{}
		#endregion
	}
}
