/*
 * Operacja subtype whose sole member is a parameterless constructor.
 */
namespace com.qualelix.System7.LB
{
	public class KontrolaKompletacjiAkcesoriow : Operacja
	{
		#region Constructori
		public KontrolaKompletacjiAkcesoriow() : base()
		{}
		#endregion
	}
}
