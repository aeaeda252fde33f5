/*
 * Another ProduktOperacji subtype whose only member is a parameterless constructor.
 */
namespace com.qualelix.System7.LB
{
	public class ElementSystemuKolumnowego : ProduktOperacji
	{
		#region Constructor
		public ElementSystemuKolumnowego() : base()
		{}
		#endregion
	}
}
