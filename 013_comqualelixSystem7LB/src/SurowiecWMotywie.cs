/*
 * Links a Motyw, a SurowiecWPliku and a TypSurowca, plus an optional index string, into one
 * SurowiecWMotywie. The three links are set by the constructors or by code in the same assembly,
 * and UstawSurowiecWPliku is the public way to replace the SurowiecWPliku link afterwards.
 */
using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB
{
    public class SurowiecWMotywie : ObiektTrwaly
    {
        protected SurowiecWPliku _SurowiecWPliku;
        public virtual SurowiecWPliku SurowiecWPliku
        {
            get { return _SurowiecWPliku; }
            internal set { _SurowiecWPliku = value; }
        }

        protected Motyw _Motyw;
        public virtual Motyw Motyw
        {
            get { return _Motyw; }
            internal set { _Motyw = value; }
        }

        protected TypSurowca _Typ;
        public virtual TypSurowca Typ
        {
            get { return _Typ; }
            internal set { _Typ = value; }
        }

        private string _Indeks = string.Empty;
        public string Indeks
        {
            get { return _Indeks; }
            set { _Indeks = value; }
        }


        protected SurowiecWMotywie()
        {
        }

        public SurowiecWMotywie(Motyw _M, SurowiecWPliku _S, TypSurowca _T)
        {
            _Motyw = _M;
            _SurowiecWPliku = _S;
            _Typ = _T;
        }

         public SurowiecWMotywie(Motyw _M, SurowiecWPliku _S, TypSurowca _T, string indeks)
        {
            _Motyw = _M;
            _SurowiecWPliku = _S;
            _Typ = _T;
            _Indeks = indeks;
        }

        /// <summary>
        /// The as cast yields null for any object that is not a SurowiecWMotywie, so such input
        /// throws NullReferenceException on the next line; the copy also takes over Uid and goes
        /// through the virtual setters.
        /// </summary>
        protected void _KopiujZ(ObiektTrwaly _obiekt)
        {
            SurowiecWMotywie swm = _obiekt as SurowiecWMotywie;
            Motyw = swm.Motyw;
            SurowiecWPliku = swm.SurowiecWPliku;
            Uid = swm.Uid;
            Typ = swm.Typ;
            Indeks = swm.Indeks;
        }

        /// <summary>
        /// Writes the field directly, skipping the virtual SurowiecWPliku setter that derived
        /// classes may override.
        /// </summary>
        public void UstawSurowiecWPliku(SurowiecWPliku sr)
        {
            _SurowiecWPliku = sr;
        }
    }
}
