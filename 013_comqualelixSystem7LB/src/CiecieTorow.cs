/*
 * Another Operacja subtype that adds no state or behaviour, only a parameterless constructor.
 */
namespace com.qualelix.System7.LB
{
/*	*************************
 *	** CiecieTorow 
 *	*************************
 */
	public class CiecieTorow : Operacja
	{
		#region Constructor
		public CiecieTorow() : base()
		{}
		#endregion
	}
}
