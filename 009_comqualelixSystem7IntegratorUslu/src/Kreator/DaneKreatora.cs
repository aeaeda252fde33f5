using System.Collections.Generic;

namespace com.qualelix.System7.IntegratorUslug.Kreator
{
    /// <summary>
    /// Dane kreatora. Traktowane jak Hashtable.
    /// </summary>
    public class DaneKreatora
    {
        private Dictionary<string, object> _Parametry = new Dictionary<string, object>();

        /// <summary>
        /// Metoda dostępu do parametrów Kreatora.
        /// </summary>
        public object this[string _nazwa]
        {
            get
            {
                // A missing key gives null, which cannot be told apart from a stored null. The
                // setter adds a new key or overwrites an existing one.
                if (!_Parametry.ContainsKey(_nazwa))
                {
                    return null;
                }
                return _Parametry[_nazwa];
            }
            set
            {
                _Parametry[_nazwa] = value;
            }
        }

        /// <summary>
        /// Usuwa parametr
        /// </summary>
        public void Usun(string _nazwa)
        {
            // Removing a missing key does nothing.
            _Parametry.Remove(_nazwa);
        }

        /// <summary>
        /// Czyszczenie cache
        /// </summary>
        public void Wyczysc()
        {
            _Parametry.Clear();
        }

    }
}
