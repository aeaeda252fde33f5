/*
 * Adds no members or behaviour to ObiektTrwaly beyond a constructor.
 */
using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB
{
    public class Semafory:ObiektTrwaly
    {
        public Semafory()
        {
        }
    }
}
