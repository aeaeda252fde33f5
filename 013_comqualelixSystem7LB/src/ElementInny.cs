/*
 * ProduktOperacji subtype that declares nothing but a parameterless constructor.
 */
namespace com.qualelix.System7.LB
{
/*	*************
 *	**							**
 *	** ElementInny 
 *	**							**
 *	*************
 */
	public class ElementInny : ProduktOperacji
	{
		#region Constructor
		public ElementInny() : base()
		{}
		#endregion
	}
}
