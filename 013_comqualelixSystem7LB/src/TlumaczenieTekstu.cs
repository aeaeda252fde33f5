/*
 * Holds one persistent translation of a text code into a Jezyk, with approval and source-text
 * flags. The four-argument constructor fills it in one step.
 */
using com.qualelix.System7.Obiekt;
using com.qualelix.System7.LB;


namespace com.qualelix.System7.LB
{
    /// <summary>
    /// Opis.
    /// </summary>
    public class TlumaczenieTekstu : ObiektTrwaly
    {
        #region pola

        private Jezyk _Jezyk;
        private string _KodTekstu;
        private string _Tekst;
        private bool _Zatwierdzony;
        /// <summary>
        /// Both flags start false, so a new translation is neither approved nor marked as source
        /// text.
        /// </summary>
        private bool _TekstZrodlowy;

        #endregion

        #region wlasnosci
        #endregion

        #region konstruktor
        public TlumaczenieTekstu()
        {
        }
        public TlumaczenieTekstu(long uid, string kodTekstu, string tekst, Jezyk jezyk)
        {
            // Writes the inherited _Uid field directly, so the object carries the caller's
            // identifier from the start.
            _Uid = uid;
            _KodTekstu = kodTekstu;
            _Tekst = tekst;
            _Jezyk = jezyk;
        }

        #endregion
       
        #region wlasnosci

        virtual public Jezyk Jezyk
        {
            get { return _Jezyk; }
            set { _Jezyk = value; }
        }

        public string KodTekstu
        {
            get { return _KodTekstu; }
            set { _KodTekstu = value; }
        }

        public string Tekst
        {
            get { return _Tekst; }
            set { _Tekst = value; }
        }

        public bool Zatwierdzony
        {
            get { return _Zatwierdzony; }
            set { _Zatwierdzony = value; }
        }
        
        public bool TekstZrodlowy
        {
            get { return _TekstZrodlowy; }
            set { _TekstZrodlowy = value; }
        }
        #endregion
    }
}
