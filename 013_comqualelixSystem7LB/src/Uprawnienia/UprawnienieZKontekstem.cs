/*
 * Extends Uprawnienie with its own Uid backing field, the name of the service controller meant to
 * judge it, and a Posiada flag, all stored without checks.
 */
using System;

namespace com.qualelix.System7.LB.Uprawnienia
{
    public class UprawnienieZKontekstem : Uprawnienie
    {
        #region zmienne prywatne

        /// <summary>
        /// Protected, so subclasses can set the Uid field directly, bypassing the virtual property.
        /// </summary>
        protected Int64 _Uid;
        /// <summary>
        /// Starts empty, not null.
        /// </summary>
        private string _NazwaKontroleraUslug = String.Empty;

        #endregion

        #region konstruktor

        public UprawnienieZKontekstem()
        {
        }

        #endregion

        #region gettery & settery

        public virtual Int64 Uid
        {
            get { return _Uid; }
            set { _Uid = value; }
        }

        /// <summary>
        /// Nazwa kontrolera usług jaki obsługuje predykat. Tylko tego kontrolera (oraz klasy dziedziczące!)
        /// powinien oceniać ten predykat.
        /// </summary>
        public virtual string NazwaKontroleraUslug
        {
            get { return _NazwaKontroleraUslug; }
            set { _NazwaKontroleraUslug = value; }
        }

        /// <summary>
        /// False until set.
        /// </summary>
        private bool _Posiada;
        public virtual bool Posiada
        {
            get { return _Posiada; }
            set { _Posiada = value; }
        }

        #endregion
    }
}
