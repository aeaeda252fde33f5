using System.Collections.Generic;
using com.qualelix.tools.MSSqlHelper.Definicje;

namespace S7DBBHelper
{
    /// <summary>
    /// Obsługa klasy zrealizowana na wzorcu Singleton, obiekt głownie budowany na bazie
    /// obiektów implementujących IParametrKonfiguracyjny
    /// </summary>
    public class KonfiguracjaSerwera
    {
        #region Pola prywatne i modyfikatory
        /// <summary>
        /// Lista obiektów implementujących IParametrKonfiguracyjny, które będą używane do 
        /// konfigurowania serwera
        /// </summary>
        private List<IParametrKonfiguracyjny> _lista;
        /// <summary>
        /// Instancja obiektu
        /// </summary>
        static protected KonfiguracjaSerwera _Instancja;
        #endregion

        #region Pola publiczne i modyfikatory
        /// <summary>
        /// Lista opcji konfiguracyjnych do przetworzenia w trakcie konfigurowania
        /// </summary>
        public List<IParametrKonfiguracyjny> Lista
        {
            get { return _lista; }
            set { _lista = value; }
        }
        /// <summary>
        /// Instancja
        /// </summary>
        public static KonfiguracjaSerwera Instancja
        {
            get
            {
                // Created lazily on first access. Lista starts null, so Konfiguruj returns false
                // until a list is assigned.
                if (_Instancja == null)
                {
                    _Instancja = new KonfiguracjaSerwera();
                }
                return KonfiguracjaSerwera._Instancja;
            }
        }

        #endregion
        #region Konstruktory
        /// <summary>
        /// Obowiązkowy konstruktor, chroniony
        /// </summary>
        protected KonfiguracjaSerwera()
        {

        }
        #endregion

        #region Metody publiczne
        /// <summary>
        /// Główna procedura odpowiedzialna za konfigurację .
        /// Jeżeli parametr nie jest uruchomiony to zostanie uruchomiony w tej metodzie
        /// </summary>
        public bool Konfiguruj(KontekstSerwera _pfSK)
        {
            // A null list configures nothing and yields false. An empty list yields true.
            if (_lista == null)
            {
                return false;
            }
            // Parameters are applied in list order. An exception from one stops the loop and skips
            // the rest.
            foreach (IParametrKonfiguracyjny _IParamKofig in this._lista)
            {
                if (!_IParamKofig.Testuj())
                {
                    // Only settings that test as off are switched on. The result of Wlacz is not
                    // collected, so true below means the list was walked, not that every setting
                    // is on.
                    _IParamKofig.Wlacz();
                }
            }
            return true;
        }
        #endregion
    }
}
