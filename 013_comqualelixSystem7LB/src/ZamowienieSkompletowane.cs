/*
 * ProduktOperacji subtype that declares only a parameterless constructor and inherits everything
 * else.
 */
namespace com.qualelix.System7.LB
{
/*	****************
 *	**								**
 *	** ZamowienieSkompletowane 
 *	**								**
 *	****************
 */
	public class ZamowienieSkompletowane : ProduktOperacji
	{
		#region Constructor
		public ZamowienieSkompletowane() : base()
		{}
		#endregion
	}
}
