/*
 * Stores a pair of uids, UidGniazda and UidGniazdaBazowego, as plain long values rather than
 * object references, persisted through ObiektTrwaly. Both start at 0, and nothing here checks that
 * they match existing records.
 */
namespace com.qualelix.System7.LB
{
    public class Gniazdo2GniazdoBazowe : Obiekt.ObiektTrwaly
    {
        public long UidGniazda
        {
            get
            {
                return _UidGniazda;
            }
            set
            {
                _UidGniazda = value;
            }
        }

        public long UidGniazdaBazowego
        {
            get
            {
                return _UidGniazdaBazowego;
            }
            set
            {
                _UidGniazdaBazowego = value;
            }
        }

        private long _UidGniazda;
        private long _UidGniazdaBazowego;
    }
}
