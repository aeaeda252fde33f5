/*
 * Turns the server's xp_cmdshell option on or off through SMO and reads back whether it is set.
 * KonfiguracjaSerwera.Konfiguruj uses it like its other parameters: it calls Testuj and, only on
 * false, calls Wlacz.
 */
using com.qualelix.tools.Komunikaty;
using com.qualelix.tools.MSSqlHelper.Definicje;
using System.Data.SqlClient;




namespace S7DBBHelper
{
    /// <summary>
    /// Instancja odpowiedzialna za ustawienia odpaoiednie dla bsięgi xcmdShell.
    /// 
    /// 
    /// </summary>
    public class XcmdShell : ParametrKonfiguracyjnySerwera
    {
        #region Konstruktory
        public XcmdShell(KontekstSerwera _pfK) : base(_pfK) { }
        #endregion
        #region ParametrKonfiguracyjnySerwera Members

        /// <summary>
        /// Włączanie obsługi xcmd shell
        /// </summary>
        protected override bool WlaczImpl()
        {
            _KontekstSerwera.Serwer.Configuration.XPCmdShellEnabled.ConfigValue = 1;
            // Alter commits the staged ConfigValue to the server. Any failure reaches the caller
            // as an exception, not as a false result.
            _KontekstSerwera.Serwer.Configuration.Alter();
            return true;
        }

        /// <summary>
        /// Sprawdzanie
        /// </summary>
        protected override bool TestujImpl()
        {
            int _Wartosc = _KontekstSerwera.Serwer.Configuration.XPCmdShellEnabled.ConfigValue;
            // Compares the configured value, not the running value, with 1.
            if (_Wartosc != 1)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Procedura wyłączająca
        /// </summary>
        protected override bool WylaczImpl()
        {
            _KontekstSerwera.Serwer.Configuration.XPCmdShellEnabled.ConfigValue = 0;
            _KontekstSerwera.Serwer.Configuration.Alter();
            return true;
        }

        #endregion
    }
}
