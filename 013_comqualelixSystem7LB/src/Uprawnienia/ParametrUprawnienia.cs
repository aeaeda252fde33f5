/*
 * Holds one permission parameter as an id, a name and a bool flag; Uprawnienie's XML methods build
 * and read these objects.
 */
using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB.Uprawnienia
{
    public class ParametrUprawnienia : ObiektTrwaly
    {
        #region properties

        public virtual int IdParametru
        {
            get { return _IdParametru; }
            set { _IdParametru = value; }
        }

        public virtual string NazwaParametru
        {
            get { return _NazwaParametru; }
            set { _NazwaParametru = value; }
        }

        public virtual bool UstawnioneUprawnienie
        {
            get { return _UstawnioneUprawnienie; }
            set { _UstawnioneUprawnienie = value; }
        }

        #endregion

        #region private properties

        /// <summary>
        /// With the parameterless constructor the object starts as id 0, an empty name and a false
        /// flag.
        /// </summary>
        private string _NazwaParametru = "";
        private int _IdParametru;
        private bool _UstawnioneUprawnienie;

        #endregion

        #region konstruktor
        public ParametrUprawnienia()
        {
        }

        /// <summary>
        /// Copies the arguments as given, so a null nazwa replaces the empty-string default used by
        /// the parameterless constructor.
        /// </summary>
        public ParametrUprawnienia(int id, string nazwa, bool ustawione)
        {
            _IdParametru = id;
            _NazwaParametru = nazwa;
            _UstawnioneUprawnienie = ustawione;
        }
        #endregion konstruktor
    }
}
