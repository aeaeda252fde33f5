/*
 * ProduktOperacji subclass that adds no members; its empty constructor only runs the base
 * constructor.
 */
using com.qualelix.System7.Obiekt;
using com.qualelix.System7.Narzedzia;
using com.qualelix.System7.Interfejsy;

namespace com.qualelix.System7.LB
{
	public class ElementWKooperacji : ProduktOperacji
	{
		public ElementWKooperacji()
		{

		}
	}
}
