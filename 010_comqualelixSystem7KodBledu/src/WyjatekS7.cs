using System;

namespace com.qualelix.System7.KodBledu
{
    /// <summary>
    /// Wyjatek systemu S7 niosący kod błędu
    /// </summary>
    public class WyjatekS7 : Exception
    {
        /// <summary>
        /// Set only in the constructors, so it never changes after construction.
        /// </summary>
        private string _KodBledu;
        private string _OpisKoduBledu;

        /// <summary>
        /// Wyświetli opis wyjątku na podstawie kodu sytemu S7
        /// </summary>
        /// <param name="kodBledu">Kod sytemu S7</param>
        public WyjatekS7(string kodBledu)
            : base(KodyBledow.PobierzPLOpisKoduZKodem(kodBledu))
        {
            _KodBledu = kodBledu;
        }

        /// <summary>
        /// Wyświetli przekazany opis wyjątku
        /// </summary>
        /// <param name="kodBledu">Kod sytemu S7</param>
        public WyjatekS7(string kodBledu, string wiadomoscKrotka)
            : base(wiadomoscKrotka)
        {
            _KodBledu = kodBledu;
        }

        public string KodBledu
        {
            get
            {
                return _KodBledu;
            }
        }

        /// <summary>
        /// Looked up on first read and cached; a null lookup result is not cached, so the lookup
        /// runs again on each read.
        /// </summary>
        public string OpisKoduBledu
        {
            get
            {
                if (_OpisKoduBledu == null)
                {
                    _OpisKoduBledu = KodyBledow.PobierzPLOpisKoduZKodem(_KodBledu);
                }
                return _OpisKoduBledu;
            }
        }
    }
}
