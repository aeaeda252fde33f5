/*
 * ProduktOperacji subtype declaring only a parameterless constructor.
 */
namespace com.qualelix.System7.LB
{
	public class OpakowanieAkcesoriow : ProduktOperacji
	{
		#region Constructor
		public OpakowanieAkcesoriow() : base()
		{}
		#endregion
	}
}
