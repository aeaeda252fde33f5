/*
 * Operacja subtype declaring only a parameterless constructor.
 */
namespace com.qualelix.System7.LB
{
	public class KontrolaJakosciFormatki : Operacja
	{
		#region Constructor
		public KontrolaJakosciFormatki() : base()
		{}
		#endregion
	}
}
