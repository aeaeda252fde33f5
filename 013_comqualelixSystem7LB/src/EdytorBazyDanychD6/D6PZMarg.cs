/*
 * Holds a persistent margin entry: a number, a type code, an integer margin, two side characters
 * that default to a space, and a removal flag. A nested class groups a side name, its paired side,
 * a one-char shortcut, a variant and a value as strings. Its ToString shows only the side name, so
 * it can be listed by side. Clone gives a shallow copy with Uid 0 and leaves the original's Uid
 * unchanged.
 */
using com.qualelix.System7.Narzedzia;
using System;

namespace com.qualelix.System7.LB.EdytorBazyDanychD6 {
    
    public class D6PZMarg : com.qualelix.System7.Obiekt.ObiektTrwaly, System.ICloneable {

        private int _Numer = 0;

        private string _KodTypu = string.Empty;

        private int _Margines;

        /// <summary>
        /// Both side characters default to a space rather than '\0', so an unset side reads as
        /// blank text.
        /// </summary>
        private char _Strona = ' ';

        private char _StronaSasiednia = ' ';

        private bool _DoUsuniecia;

        public virtual string KodTypu {

            get {
                return _KodTypu;
            }
            set {
                _KodTypu = value;
            }
        }

        public virtual int Numer {

            get {
                return _Numer;
            }
            set {
                _Numer = value;
            }
        }

        public virtual char Strona {
            get {
                return _Strona;
            }
            set {
                _Strona = value;
            }
        }

        public virtual char StronaSasiednia {
            get {
                return _StronaSasiednia;
            }
            set {
                _StronaSasiednia = value;
            }
        }

        public virtual int Margines {

            get {
                return _Margines;
            }
            set {
                _Margines = value;
            }
        }

        public bool DoUsuniecia {

            get {
                return _DoUsuniecia;
            }
            set {
                _DoUsuniecia = value;
            }
        }

        /// <summary>
        /// Has no link back to a D6PZMarg. Its only constructor takes all five values, so every
        /// field initializer is overwritten as soon as an instance is built.
        /// </summary>
        public class WystawaniePozaMargines {

            private string _Strona = string.Empty;

            private string _StronaSparowana = string.Empty;

            private char _Skrot = ' ';

            private string _Wariant = string.Empty;

            private string _Wartosc = string.Empty;

            /// <summary>
            /// The argument order differs from the field and property order: skrot comes second and
            /// stronaSparowana last, so positional calls must follow this list exactly.
            /// </summary>
            public WystawaniePozaMargines(string strona, 
                                          char skrot, 
                                            string wariant, 
                                            string wartosc,
                                            string stronaSparowana) {
                
                _Strona = strona;

                _Wariant = wariant;

                _Wartosc = wartosc;

                _Skrot = skrot;

                _StronaSparowana = stronaSparowana;
            }

            /// <summary>
            /// Returns Strona alone, so anything that calls ToString, such as a bound list or
            /// string concatenation, shows only the side name.
            /// </summary>
            public override string ToString() {
                return _Strona;
            }

            public string Strona {
                get {
                    return _Strona;
                }
                set {
                    _Strona = value;
                }
            }

            public string StronaSparowana {
                get {
                    return _StronaSparowana;
                }
                set {
                    _StronaSparowana = value;
                }
            }

            public char Skrot {
                get {
                    return _Skrot;
                }
                set {
                    _Skrot = value;
                }
            }

            public string Wariant {
                get {
                    return _Wariant;
                }
                set {
                    _Wariant = value;
                }
            }

            public string Wartosc {
                get {
                    return _Wartosc;
                }
                set {
                    _Wartosc = value;
                }
            }
        }

        /// <summary>
        /// Saves Uid, sets it to 0 while MemberwiseClone runs, then restores it, so only the copy
        /// carries 0. The chars, ints and bool are copied by value and the strings are shared.
        /// </summary>
        public object Clone() {
            long Uid = this.Uid;

            this.Uid = 0;

            object clone = base.MemberwiseClone();

            this.Uid = Uid;

            return clone;
        }
    }
}
