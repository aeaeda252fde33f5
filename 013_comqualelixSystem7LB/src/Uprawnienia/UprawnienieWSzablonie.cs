/*
 * Assigns a Uprawnienie to a SzablonUprawnien with a free-form Parametry string, while
 * SzablonUprawnien itself only holds a role name and a role class.
 */
using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB.Uprawnienia
{
    public class UprawnienieWSzablonie : ObiektTrwaly
    {
        private Uprawnienie _Uprawnienie;
        public virtual Uprawnienie Uprawnienie { get { return _Uprawnienie; } set { _Uprawnienie = value; } }

        private SzablonUprawnien _SzablonUprawnien;
        public virtual SzablonUprawnien SzablonUprawnien { get { return _SzablonUprawnien; } set { _SzablonUprawnien = value; } }

        /// <summary>
        /// Defaults to an empty string, as do both SzablonUprawnien strings below, so reading them
        /// gives null only if null was assigned.
        /// </summary>
        private string _Parametry = "";
        public virtual string Parametry { get { return _Parametry; } set { _Parametry = value; } }
    }

    public class SzablonUprawnien : ObiektTrwaly
    {
        private string _NazwaRoli = "";
        public string NazwaRoli { get { return _NazwaRoli; } set { _NazwaRoli = value; } }

        private string _KlasaRoli = "";
        public string KlasaRoli { get { return _KlasaRoli; } set { _KlasaRoli = value; } }
    }
}
