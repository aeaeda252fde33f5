/*
 * Operacja subtype with nothing of its own but a parameterless constructor.
 */
namespace com.qualelix.System7.LB
{
/*	********************
 *	** KompletacjaSystemowDrzwi 
 *	********************
 */
	public class KompletacjaSystemowDrzwi : Operacja
	{
		#region Constructor
		public KompletacjaSystemowDrzwi() : base()
		{}
		#endregion
	}
}
