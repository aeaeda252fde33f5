/*
 * Bundles an SMO Server with the connection parameters it was built from.
 * SerwerHelper.UtworzKontekstSerwera creates it, and ZbudujConnectionString later reads those
 * parameters back.
 */
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;

namespace com.qualelix.tools.MSSqlHelper.Definicje
{
    public class KontekstSerwera
    {
        #region deklaracje
        private Server _Serwer = null;
        private ParametryPolaczenia _PP = null;
        #endregion
        #region propercje

        public Server Serwer { get { return _Serwer; } }
        public ParametryPolaczenia ParametryPolaczenia { get { return _PP; } }

        #endregion

        public KontekstSerwera(Server _S, ParametryPolaczenia _P)
        {
            _Serwer = _S;
            _PP = _P;
        }
    }
}
