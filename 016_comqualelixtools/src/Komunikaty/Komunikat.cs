/*
 * Holds the text of a message, an optional exception and a level. The level decides whether
 * DystrybutorKomunikatow passes the message on. All three values are set only by the constructors,
 * and there are no setters.
 */
using System;

namespace com.qualelix.tools.Komunikaty
{
    public class Komunikat
    {
        #region Deklaracje

        public enum enPoziomKomunikatu : int
        {
            Debug = 0,
            Release = 1,
            /// <summary>
            /// An alias with the same value, 1, as Release. Filtering relies on Debug being lower
            /// than Release.
            /// </summary>
            NIE_UDALO_SIE = Release
        };

        #endregion

        #region Zmienne

        private enPoziomKomunikatu _PoziomKomunikatu = enPoziomKomunikatu.Release;
        protected string _Wiadomosc = "";
        protected Exception _Wyjatek;

        #endregion

        #region Metody

        public enPoziomKomunikatu PoziomKomunikatu
        {
            get { return _PoziomKomunikatu; }
        }

        public string Wiadomosc
        {
            get { return _Wiadomosc; }
        }

        public Exception Wyjatek
        {
            get { return _Wyjatek; }
        }

        #endregion

        #region Kontruktory

        /// <summary>
        /// Both the two-argument and the one-argument constructors use Release, so these messages
        /// pass the default threshold. The one-argument form also stores a null exception.
        /// </summary>
        public Komunikat(string _pfK, Exception _pfE) : this(_pfK, _pfE, enPoziomKomunikatu.Release)
        {
        }

        public Komunikat(string _pfK) : this(_pfK, null)
        {
        }

        public Komunikat(string _pfK, Exception _pfE, enPoziomKomunikatu _pfPK)
        {
            _Wiadomosc = _pfK;
            _Wyjatek = _pfE;
            _PoziomKomunikatu = _pfPK;
        }

        #endregion
    }
}
