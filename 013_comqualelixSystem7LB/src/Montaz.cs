/*
 * Operacja subtype declaring only a parameterless constructor.
 */
namespace com.qualelix.System7.LB
{
/*	********************
 *	** Montaz 
 *	********************
 */
	public class Montaz : Operacja
	{
		#region Constructor
		public Montaz() : base()
		{}
		#endregion
	}
}
