/*
 * Read-only holder for a server instance name, a SQL login and its password, set once through the
 * constructor.
 */
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;

namespace com.qualelix.tools.MSSqlHelper.Definicje
{
    public class ParametryPolaczenia
    {
        private string _Nazwa;
        private string _Uzytkownik;
        private string _Haslo;

        public string Nazwa { get { return _Nazwa; }}
        public string Uzytkownik { get { return _Uzytkownik; } }
        public string Haslo { get { return _Haslo; } }

        /// <summary>
        /// Arguments are name, login and password in that order; SerwerHelper passes them to
        /// ServerInstance, Login and Password with LoginSecure false.
        /// </summary>
        public ParametryPolaczenia(string _pfn, string _pfu, string _pfh)
        {
            _Nazwa = _pfn;
            _Uzytkownik = _pfu;
            _Haslo = _pfh;
        }
    }
}
