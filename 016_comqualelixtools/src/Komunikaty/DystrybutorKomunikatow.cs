/*
 * Keeps one lazily created, process-wide instance that forwards Komunikat objects to the handlers
 * subscribed to OnNowyKomunikat. A message reaches them only if its level is at or above
 * PoziomGraniczny. Exceptions are turned into messages, innermost cause first. The threshold and
 * the subscriber list are shared by every caller that goes through Instancja.
 */
using System;

namespace com.qualelix.tools.Komunikaty
{
    public class DystrybutorKomunikatow
    {
        #region Deklaracje

        public delegate void KomunikatHandler(Komunikat _pfK);

        #endregion

        #region Zmienne

        private static DystrybutorKomunikatow _Instancja;

        private Komunikat.enPoziomKomunikatu _PoziomGraniczny = Komunikat.enPoziomKomunikatu.Release;

        #endregion

        #region Metody

        public static DystrybutorKomunikatow Instancja
        {
            get
            {
                if (_Instancja == null)
                    _Instancja = new DystrybutorKomunikatow();

                return _Instancja;
            }
        }

        public Komunikat.enPoziomKomunikatu PoziomGraniczny
        {
            get { return _PoziomGraniczny; }
            set { _PoziomGraniczny = value; }
        }

        public void PublikujKomunikat(Komunikat _pfia)
        {
            // The comparison uses the enum's numbers (Debug 0, Release 1). With the default
            // threshold of Release, Debug messages such as the one from ZglosBledneWejscie are
            // dropped, and nothing is sent while there are no subscribers.
            if (OnNowyKomunikat != null && _pfia.PoziomKomunikatu >= _PoziomGraniczny)
                OnNowyKomunikat(_pfia);
        }

        public void PublikujKomunikat(Exception ex)
        {
            // Recursion goes down the whole chain before anything is published, so an exception A
            // wrapping B wrapping C publishes C, then B, then A, each at Release level.
            if (ex.InnerException != null)
                PublikujKomunikat(ex.InnerException);

            PublikujKomunikat(new Komunikat(ex.Message, ex));
        }

        public void ZglosBledneWejscie()
        {
            // Sent at Debug level, so subscribers see it only after PoziomGraniczny is lowered to
            // Debug.
            PublikujKomunikat(new Komunikat("Invalid parameters", null, Komunikat.enPoziomKomunikatu.Debug));
        }

        #endregion

        #region Zdarzenia

        public event KomunikatHandler OnNowyKomunikat;

        #endregion

        #region Kontruktory

        // explicit static constructor to tell C# compiler
        // not to mark type as beforefieldinit
        static DystrybutorKomunikatow()
        {
        }

        #endregion
    }
}
