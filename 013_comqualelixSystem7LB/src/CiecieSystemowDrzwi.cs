/*
 * Operacja subtype whose only member is a public parameterless constructor chaining to the base.
 */
namespace com.qualelix.System7.LB
{
/*	*************************
 *	** CiecieSystemowDrzwi 
 *	*************************
 */
	public class CiecieSystemowDrzwi : Operacja
	{
		#region Constructor
		public CiecieSystemowDrzwi() : base()
		{}
		#endregion
	}
}
