/*
 * Operacja subtype whose sole member is a parameterless constructor.
 */
namespace com.qualelix.System7.LB
{
/*	********************
 *	** Okuwanie 
 *	********************
 */
	public class Okuwanie : Operacja
	{
		#region Constructor
		public Okuwanie() : base()
		{}
		#endregion
	}
}
