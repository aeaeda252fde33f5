using Microsoft.SqlServer.Management.Smo;
using com.qualelix.tools.Komunikaty;
using com.qualelix.tools.MSSqlHelper.Definicje;




namespace S7DBBHelper
{
    /// <summary>
    /// Reprezentuje konfigurację parametru SQLServera. Wszystkie SQL konkretnych 
    /// parametrów muszą wejść w tą klasę jako jej implementacje.
    /// 
    /// </summary>
    public abstract class ParametrKonfiguracyjnySerwera :IParametrKonfiguracyjny{
        #region Deklaracje

        
        /// <summary>
        /// Shared by all three public operations. When it is null, every one of them returns false
        /// without calling the subclass.
        /// </summary>
        protected KontekstSerwera _KontekstSerwera;

        #endregion
        #region Metody 

        /// <summary>
        /// Metoda uruchamiająca parametr w SQLze, to znaczy jeśli parametr to xp_cmdshell
        /// to zostanie wykonane wywołanie odpowiednich procedur w SQLu.
        /// </summary>
        /// <returns>True gdy się powiodło</returns>
        protected abstract bool WlaczImpl();
        
        /// <summary>
        /// Procedura wyłączająca dany parametr w SQLzie. Tutaj też zostaną wywołane procedury 
        /// SQlowe do wyłączania parametrów
        /// </summary>
        /// <returns>True gdy wszytko poszło dobrze</returns>
        protected abstract bool WylaczImpl();
        /// <summary>
        /// Procedura do testowania czy dany parametr jest uruchomiony.
        /// </summary>
        /// <returns>Gdy uruchomoine</returns>
        protected abstract bool TestujImpl();

        
        #endregion

        #region Konstruktory
        /// <summary>
        /// The context is stored as given. Nothing is checked until Wlacz, Testuj or Wylacz is
        /// called.
        /// </summary>
        public ParametrKonfiguracyjnySerwera(KontekstSerwera _pfS)
        {
            _KontekstSerwera = _pfS;
        }
        #endregion
        #region IParametrKonfiguracyjny Members

        /// <summary>
        /// Metoda uruchamiająca wywołanie procedury w bazie
        /// </summary>
        public bool Wlacz()
        {
            // This guard lets WlaczImpl use Serwer without its own null checks.
            if (_KontekstSerwera == null || _KontekstSerwera.Serwer == null)
            {
                return false;
            }
            return WlaczImpl();
        }

        /// <summary>
        /// Metoda do testowania aktualnego stanu włączenia lub wyłączenia funkcjonalności
        /// </summary>
        /// <returns>
        /// Prawda gdy uruchomione.
        /// </returns>
        public bool Testuj()
        {
            // A missing server reads as not enabled, so a caller cannot tell it apart from a
            // setting that is off.
            if (_KontekstSerwera == null || _KontekstSerwera.Serwer == null)
            {
                return false;
            }
            return TestujImpl();

        }

        /// <summary>
        /// Metoda do wyłączania danego parametru
        /// </summary>
        public bool Wylacz()
        {
            if (_KontekstSerwera == null || _KontekstSerwera.Serwer == null)
            {
                return false;
            }
            return WylaczImpl();
        }

        #endregion
    }
}
