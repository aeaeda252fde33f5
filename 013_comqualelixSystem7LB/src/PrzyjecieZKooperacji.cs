/*
 * Operacja subclass that adds no members; its constructor only calls the base one.
 */
using com.qualelix.System7.Obiekt;
using com.qualelix.System7.Interfejsy;

namespace com.qualelix.System7.LB
{
	public class PrzyjecieZKooperacji : Operacja
	{
		public PrzyjecieZKooperacji():base()
		{

		}
	}
}
