/*
 * Adds a question to a Komunikat: the kind of answer expected and the answer itself. Odpowiedz has
 * a public setter, so a handler that receives the object can store a reply, and the sender can
 * read it from the same instance after publishing.
 */
namespace com.qualelix.tools.Komunikaty
{
    public class KomunikatPytanie : Komunikat
    {
        #region Deklaracje

        public enum enWariantOdpowiedzi : int
        {
            TakNie = 0,
            YesNo = TakNie
        };

        public enum enOdpowiedz : int
        {
            /// <summary>
            /// Brak is 0 and so is the value of _Odpowiedz until a reply is set.
            /// </summary>
            Brak = 0,
            Tak = 1,
            Nie = 2,
            Yes = Tak,
            No = Nie
        };

        #endregion

        #region Zmienne

        protected enOdpowiedz _Odpowiedz;
        protected enWariantOdpowiedzi _WariantOdpowiedzi;

        #endregion

        #region Metody

        public enWariantOdpowiedzi WariantOdpowiedzi
        {
            get { return _WariantOdpowiedzi; }
            set { _WariantOdpowiedzi = value; }
        }

        public enOdpowiedz Odpowiedz
        {
            get { return _Odpowiedz; }
            set { _Odpowiedz = value; }
        }

        #endregion

        #region Kontruktory

        /// <summary>
        /// Questions are always created at Release level with no exception, so the default
        /// threshold does not filter them out.
        /// </summary>
        public KomunikatPytanie(string _pfK, enWariantOdpowiedzi _pfW) :
            base(_pfK, null, enPoziomKomunikatu.Release)
        {
            _WariantOdpowiedzi = _pfW;
        }

        #endregion
    }
}
