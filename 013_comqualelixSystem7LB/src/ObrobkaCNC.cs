/*
 * Operacja subtype with no members beyond a parameterless constructor.
 */
namespace com.qualelix.System7.LB
{
/*	**************
 *	** ObrobkaCNC 
 *	**************
 */
	public class ObrobkaCNC : Operacja
	{
		#region Constructor
		public ObrobkaCNC() : base()
		{}
		#endregion
	}
}
