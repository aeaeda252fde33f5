/*
 * Switches the server's ad hoc distributed queries option on or off through SMO and reports
 * whether it is set. The base class methods Wlacz, Testuj and Wylacz call these overrides only
 * when the server context and its Serwer are present.
 */
using com.qualelix.tools.Komunikaty;
using com.qualelix.tools.MSSqlHelper.Definicje;
using System.Data.SqlClient;




namespace S7DBBHelper
{
    /// <summary>
    /// Implementacja instancji kształtująca obsługe AdHocQueries w bazie..
    /// 
    /// 
    /// </summary>
    public class AdHocQueries : ParametrKonfiguracyjnySerwera
    {
        #region Konstruktory
        public AdHocQueries(KontekstSerwera _pfK) : base(_pfK) { }
        #endregion
        #region ParametrKonfiguracyjnySerwera Members

        /// <summary>
        /// Procedura do włączania
        /// </summary>
        protected override bool WlaczImpl()
        {
            _KontekstSerwera.Serwer.Configuration.AdHocDistributedQueriesEnabled.ConfigValue = 1;
            // Setting ConfigValue only stages the change in SMO, and Alter sends it to the server.
            // Without Alter the option would stay as it was.
            _KontekstSerwera.Serwer.Configuration.Alter();
            return true;
        }

        /// <summary>
        /// Procedura sprawdzaj
        /// </summary>
        protected override bool TestujImpl()
        {
            int _Wartosc = _KontekstSerwera.Serwer.Configuration.AdHocDistributedQueriesEnabled.ConfigValue;
            // Any configured value other than 1, including 0, counts as off.
            if (_Wartosc != 1)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Procedura do wylaczania
        /// </summary>
        protected override bool WylaczImpl()
        {
            _KontekstSerwera.Serwer.Configuration.AdHocDistributedQueriesEnabled.ConfigValue = 0;
            _KontekstSerwera.Serwer.Configuration.Alter();
            return true;
        }

        #endregion
    }
}
