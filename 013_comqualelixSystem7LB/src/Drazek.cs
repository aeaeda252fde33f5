/*
 * ProduktOperacji subtype adding only a parameterless constructor.
 */
namespace com.qualelix.System7.LB
{
	public class Drazek : ProduktOperacji
	{
		#region Constructor
		public Drazek() : base()
		{}
		#endregion
	}
}
