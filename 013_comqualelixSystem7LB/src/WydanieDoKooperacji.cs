/*
 * Defines an Operacja subtype that adds nothing beyond a parameterless constructor.
 */
namespace com.qualelix.System7.LB
{
    public class WydanieDoKooperacji : Operacja
    {
        public WydanieDoKooperacji()
            : base()
        {
        }
    }
}
