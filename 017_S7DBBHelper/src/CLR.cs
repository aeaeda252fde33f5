using com.qualelix.tools.Komunikaty;
using com.qualelix.tools.MSSqlHelper.Definicje;
using System.Data.SqlClient;




namespace S7DBBHelper
{
    /// <summary>
    /// Obiekt w formie do wykorzystania w kolekcji obiektów implementujących jakość konfiguracji 
    /// serwera
    /// </summary>
    public class CLR: ParametrKonfiguracyjnySerwera
    {
        #region Konstruktory
        public CLR(KontekstSerwera _pfK) : base(_pfK) { }
        #endregion

        #region ParametrKonfiguracyjnySerwera Members

        /// <summary>
        /// Procedura do włączania wykonywania clr w bazie
        /// </summary>
        protected override bool WlaczImpl()
        {
            // This only stages the configured value in the SMO object. The server sees it once
            // Alter is called.
            _KontekstSerwera.Serwer.Configuration.IsSqlClrEnabled.ConfigValue = 1;
            // Writes the pending configuration change to the server. Without it the value lives
            // only in the SMO object.
            _KontekstSerwera.Serwer.Configuration.Alter();
            return true;
        }

        /// <summary>
        /// Procedura testujaca czy wlaczono obsluge clr
        /// </summary>
        protected override bool TestujImpl()
        {
            // Reads ConfigValue, the configured value. Anything other than 1 counts as disabled.
            int _Wartosc = _KontekstSerwera.Serwer.Configuration.IsSqlClrEnabled.ConfigValue;
            if (_Wartosc != 1)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Procedura do wyłączania obsługi Clr
        /// </summary>
        protected override bool WylaczImpl()
        {
            _KontekstSerwera.Serwer.Configuration.IsSqlClrEnabled.ConfigValue = 0;
            _KontekstSerwera.Serwer.Configuration.Alter();
            return true;
        }
       
        #endregion
    }
}
