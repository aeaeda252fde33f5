/*
 * Links one Uprawnienie to one Uzytkownik with a Parametry string and can produce a copy of itself
 * that has no Uid.
 */
using System;
using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB.Uprawnienia
{
    /// <summary>
    /// Przechowuje uprawnienia do poszczeglnych funkcji (np. dostęp do modułu Pracownicy)
    /// </summary>
    [Serializable]
    public class UprawnienieUzytkownika : ObiektTrwaly, ICloneable
    {
        #region constructors

        public UprawnienieUzytkownika()
        {
        }

        public UprawnienieUzytkownika(Uprawnienie uprawnienie, Uzytkownik uzytkownik, string parametry)
        {
            _Uprawnienie = uprawnienie;
            _Uzytkownik = uzytkownik;
            _Parametry = parametry;
        }

        #endregion

        #region ICloneable Members
        public object Clone()
        {
            Int64 kidz = this.Uid;
            this.Uid = 0;
            // Uid is zeroed on this object before the shallow copy and restored right after, so
            // the copy carries Uid 0 while the original keeps its id; the copy shares the same
            // Uprawnienie and Uzytkownik instances.
            UprawnienieUzytkownika kopia = (UprawnienieUzytkownika)base.MemberwiseClone();
            this.Uid = kidz;
            return kopia;
        }
        #endregion

        #region properties

        public virtual Uprawnienie Uprawnienie
        {
            get { return _Uprawnienie; }
            set { _Uprawnienie = value; }
        }

        public virtual Uzytkownik Uzytkownik
        {
            get { return _Uzytkownik; }
            set { _Uzytkownik = value; }
        }

        public virtual string Parametry
        {
            get { return _Parametry; }
            set { _Parametry = value; }
        }

        #endregion

        #region private properties

        /// <summary>
        /// Field initializers run for both constructors, so the parameterless one yields fresh
        /// objects and an empty string instead of nulls.
        /// </summary>
        private Uprawnienie _Uprawnienie = new Uprawnienie();
        private Uzytkownik _Uzytkownik = new Uzytkownik();
        private string _Parametry = "";

        #endregion
    }
}
