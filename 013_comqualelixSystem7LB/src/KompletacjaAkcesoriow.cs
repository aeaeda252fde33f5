/*
 * Operacja subtype declaring only a parameterless constructor.
 */
namespace com.qualelix.System7.LB
{
	public class KompletacjaAkcesoriow : Operacja
	{
		#region Constructor
		public KompletacjaAkcesoriow() : base()
		{}
		#endregion
	}
}
