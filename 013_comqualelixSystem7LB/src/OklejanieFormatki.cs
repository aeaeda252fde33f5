/*
 * Declares an Operacja subtype with no members of its own; construction only runs the base
 * constructor.
 */
using com.qualelix.System7.Narzedzia;

namespace com.qualelix.System7.LB
{
    public class OklejanieFormatki : Operacja
    {
        public OklejanieFormatki()
            : base()
        {
            
        }

        
    }
}
