/*
 * Describes one serializable recipe component. It records a code, a type code, an element id and a
 * component name, plus a required flag and a door-leaf flag. It also has six side flags, six
 * optional per-side corrections and a free-text parameter string. KopiujZ copies the recipe data
 * from another instance into this one, and Clone makes a shallow duplicate whose Uid is 0.
 * ToString shows the component type name, which stays empty until NazwaTypuSkladnika is assigned.
 */
using com.qualelix.System7.Narzedzia;
using System;

namespace com.qualelix.System7.LB.EdytorBazyDanychD6 {


    [Serializable()]
    public class D6PZRecep : com.qualelix.System7.Obiekt.ObiektTrwaly, System.ICloneable
    {
        private string _Kod;

        private string _KodTypu;

        private string _Id_Elem;

        private string _Skladnik;

        private bool _Wymagany;

        private bool _Skrzydlo_Drzwi;

        private bool _Str_Lewa;

        private bool _Str_Prawa;

        private bool _Str_Dolna;

        private bool _Str_Gorna;

        private bool _Str_Przednia;

        private bool _Str_Tylna;

        /// <summary>
        /// The corrections are int? so a side can have no correction at all (null), which differs
        /// from a correction of 0. Each correction is stored independently of the matching Str_
        /// flag.
        /// </summary>
        private int? _Korekta_Lewa;

        private int? _Korekta_Prawa;

        private int? _Korekta_Dolna;

        private int? _Korekta_Gorna;

        private int? _Korekta_Przednia;

        private int? _Korekta_Tylna;

        /// <summary>
        /// Params is kept as an unparsed string; nothing in this class reads or checks its content.
        /// </summary>
        private string _Params;

        public string Kod
        {

            get
            {
                return _Kod;
            }
            set
            {
                _Kod = value;
            }
        }

        public string KodTypu
        {

            get
            {
                return _KodTypu;
            }
            set
            {
                _KodTypu = value;
            }
        }

        public string Id_Elem
        {

            get
            {
                return _Id_Elem;
            }
            set
            {
                _Id_Elem = value;
            }
        }

        public string Skladnik
        {

            get
            {
                return _Skladnik;
            }
            set
            {
                _Skladnik = value;
            }
        }

        public bool Wymagany
        {

            get
            {
                return _Wymagany;
            }
            set
            {
                _Wymagany = value;
            }
        }

        public bool Skrzydlo_Drzwi
        {

            get
            {
                return _Skrzydlo_Drzwi;
            }
            set
            {
                _Skrzydlo_Drzwi = value;
            }
        }

        public bool Str_Lewa
        {

            get
            {
                return _Str_Lewa;
            }
            set
            {
                _Str_Lewa = value;
            }
        }

        public bool Str_Prawa
        {

            get
            {
                return _Str_Prawa;
            }
            set
            {
                _Str_Prawa = value;
            }
        }

        public bool Str_Dolna
        {

            get
            {
                return _Str_Dolna;
            }
            set
            {
                _Str_Dolna = value;
            }
        }

        public bool Str_Gorna
        {

            get
            {
                return _Str_Gorna;
            }
            set
            {
                _Str_Gorna = value;
            }
        }

        public bool Str_Przednia
        {

            get
            {
                return _Str_Przednia;
            }
            set
            {
                _Str_Przednia = value;
            }
        }

        public bool Str_Tylna
        {

            get
            {
                return _Str_Tylna;
            }
            set
            {
                _Str_Tylna = value;
            }
        }

        public int? Korekta_Lewa
        {

            get
            {
                return _Korekta_Lewa;
            }
            set
            {
                _Korekta_Lewa = value;
            }
        }

        public int? Korekta_Prawa
        {

            get
            {
                return _Korekta_Prawa;
            }
            set
            {
                _Korekta_Prawa = value;
            }
        }

        public int? Korekta_Dolna
        {

            get
            {
                return _Korekta_Dolna;
            }
            set
            {
                _Korekta_Dolna = value;
            }
        }

        public int? Korekta_Gorna
        {

            get
            {
                return _Korekta_Gorna;
            }
            set
            {
                _Korekta_Gorna = value;
            }
        }

        public int? Korekta_Przednia
        {

            get
            {
                return _Korekta_Przednia;
            }
            set
            {
                _Korekta_Przednia = value;
            }
        }

        public int? Korekta_Tylna
        {

            get
            {
                return _Korekta_Tylna;
            }
            set
            {
                _Korekta_Tylna = value;
            }
        }

        public string Params
        {

            get
            {
                return _Params;
            }
            set
            {
                _Params = value;
            }
        }

        /// <summary>
        /// New instances start with 57. KopiujZ overwrites it with the source's value, and Clone
        /// carries it over unchanged.
        /// </summary>
        private int _Trans_Wym = 57;

        public int Trans_Wym
        {

            get
            {
                return _Trans_Wym;
            }
            set
            {
                _Trans_Wym = value;
            }
        }

        /// <summary>
        /// Defaults to an empty string, so ToString returns "" rather than null unless null is
        /// assigned through the setter.
        /// </summary>
        private string _NazwaTypuSkladnika = "";

        public override string ToString()
        {
            return _NazwaTypuSkladnika;
        }

        public string NazwaTypuSkladnika
        {
            get { return _NazwaTypuSkladnika; }
            set { _NazwaTypuSkladnika = value; }
        }

        /// <summary>
        /// Saves the original's Uid, sets 0 for the duration of MemberwiseClone and then restores
        /// it, so only the copy ends up with 0. Nullable ints and bools are copied by value. The
        /// strings are shared, which cannot affect either object because strings are immutable.
        /// </summary>
        public object Clone()
        {
            long Uid = this.Uid;

            this.Uid = 0;

            object clone = base.MemberwiseClone();

            this.Uid = Uid;

            return clone;
        }

        /// <summary>
        /// Copies every recipe field from ob except Kod and NazwaTypuSkladnika, and never touches
        /// Uid, so this object keeps its identity and display name. Some lines write the backing
        /// fields and others go through setters; the setters only store the value, so the result is
        /// the same. A null ob throws NullReferenceException on the first assignment.
        /// </summary>
        public void KopiujZ(D6PZRecep ob)
        {
            this._Id_Elem = ob._Id_Elem;

            this._KodTypu = ob._KodTypu;

            this._Korekta_Dolna = ob.Korekta_Dolna;

            this.Korekta_Gorna = ob.Korekta_Gorna;

            this.Korekta_Lewa = ob.Korekta_Lewa;

            this.Korekta_Prawa = ob.Korekta_Prawa;

            this.Korekta_Przednia = ob.Korekta_Przednia;

            this.Korekta_Tylna = ob.Korekta_Tylna;

            this.Params = ob.Params;

            this.Skladnik = ob.Skladnik;

            this.Skrzydlo_Drzwi = ob.Skrzydlo_Drzwi;

            this.Str_Dolna = ob.Str_Dolna;

            this.Str_Gorna = ob.Str_Gorna;

            this.Str_Lewa = ob.Str_Lewa;

            this.Str_Prawa = ob.Str_Prawa;

            this.Str_Przednia = ob.Str_Przednia;

            this.Str_Tylna = ob.Str_Tylna;

            this.Trans_Wym = ob.Trans_Wym;

            this.Wymagany = ob.Wymagany;
        }
    }
}
