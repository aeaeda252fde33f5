/*
 * Holds a server context together with one SMO Database. Both are set once by the constructor and
 * can only be read afterwards, so the pairing never changes.
 */
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;

namespace com.qualelix.tools.MSSqlHelper.Definicje
{
    public class KontekstBazy
    {
        private KontekstSerwera _SK = null;
        private Database _DB = null;

        public KontekstSerwera SK { get { return _SK; } }
        public Database DB { get { return _DB; } }

        public KontekstBazy(KontekstSerwera _S, Database _D)
        {
            _SK = _S;
            _DB = _D;
        }
    }
}
