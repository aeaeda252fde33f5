/*
 * Carries a short summary of a production element: its uid, index, name, production type, unit
 * code and withdrawn flag. Unlike most neighbouring classes it does not derive from ObiektTrwaly.
 * Its only constructor takes all six values, so an instance cannot be created empty.
 */
namespace com.qualelix.System7.LB
{
    public class ElementKrotkiProdukcyjny
    {
        /// <summary>
        /// Every field is assigned from the arguments, so the empty-string initialisers of the text
        /// fields are always overwritten; passing null leaves null in place.
        /// </summary>
        public ElementKrotkiProdukcyjny(long uid,string indeks, string nazwa, TypProdukcyjnyWSystem7 typ, bool wycofany, string kodJM)
        {
            _Uid = uid;
            _Indeks = indeks;
            _Nazwa = nazwa;
            _TypProdukcyjny = typ;
            _Wycofany = wycofany;
            _KodJednostkiMiary = kodJM;
        }
        public long Uid
        {
            get
            {
                return _Uid;
            }
            set
            {
                _Uid = value;
            }
        }
        /// <summary>
        /// Indeks and Nazwa are virtual while the other properties are not, so only those two can
        /// be overridden in a subclass.
        /// </summary>
        public virtual string Indeks
        {
            get
            {
                return _Indeks;
            }
            set
            {
                _Indeks = value;
            }
        }
        public virtual string Nazwa
        {
            get
            {
                return _Nazwa;
            }
            set
            {
                _Nazwa = value;
            }
        }
        public TypProdukcyjnyWSystem7 TypProdukcyjny
        {
            get
            {
                return _TypProdukcyjny;
            }
            set
            {
                _TypProdukcyjny = value;
            }
        }
        public string KodJednostkiMiary
        {
            get
            {
                return _KodJednostkiMiary;
            }
            set
            {
                _KodJednostkiMiary = value;
            }
        }
        public bool Wycofany
        {
            get
            {
                return _Wycofany;
            }
            set
            {
                _Wycofany = value;
            }
        }
        private long _Uid;
        private TypProdukcyjnyWSystem7 _TypProdukcyjny;
        private bool _Wycofany;
        private string _Indeks = "";
        private string _Nazwa = "";
        private string _KodJednostkiMiary=string.Empty;
    }
}
