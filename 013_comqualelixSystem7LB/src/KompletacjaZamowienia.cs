/*
 * Operacja subtype that adds only a parameterless base-chaining constructor.
 */
namespace com.qualelix.System7.LB
{
/*	**************
 *	** KompletacjaZamowienia 
 *	**************
 */
	public class KompletacjaZamowienia : Operacja
	{
		#region Constructor
		public KompletacjaZamowienia() : base()
		{}
		#endregion
	}
}
