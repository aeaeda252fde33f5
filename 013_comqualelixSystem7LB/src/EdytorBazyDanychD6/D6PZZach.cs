/*
 * Links an owning D6PZTyp to an optional second D6PZTyp. It also holds a side stored as one char,
 * an axis, an EnumTypMocowania kind, a proportional value, a margin and a parameter string.
 * BokAsChar and CharAsBok convert between the side enum and its letter. The typed constructor
 * registers the new object in the owner's Zachowania. WykonajKopie and OdtworzZKopii save and
 * later restore a snapshot of the codes, side and parameters.
 */
using com.qualelix.System7.Narzedzia;
using System;

namespace com.qualelix.System7.LB.EdytorBazyDanychD6 {


    public class D6PZZach : com.qualelix.System7.Obiekt.ObiektTrwaly, System.ICloneable
    {

        private string _Kod = string.Empty;

        private string _Kod2;

        /// <summary>
        /// Starts as 'L', the letter BokAsChar gives for Lewa.
        /// </summary>
        private char _Bok = D6PZZach.BokAsChar(EnumStronaMocowania.Lewa);

        private string _Params;

        private bool _ParamsSpecified;

        private D6PZTyp _Typ;

        private D6PZTyp _Typ2;

        private EnumAxis _Axis;

        private EnumTypMocowania _TypMocowania;

        private decimal _ProportionalValue;

        private decimal _Margin;

        private D6PZZach _Kopia;

        /// <summary>
        /// Each of the six sides maps to its own letter; Przednia uses 'F' because 'P' is already
        /// taken by Prawa. Any other enum value, such as an undefined integer cast to the enum,
        /// throws.
        /// </summary>
        public static char BokAsChar(EnumStronaMocowania str)
        {
            switch (str)
            {
                case EnumStronaMocowania.Lewa: return 'L';
                case EnumStronaMocowania.Prawa: return 'P';
                case EnumStronaMocowania.Dolna: return 'D';
                case EnumStronaMocowania.Gorna: return 'G';
                case EnumStronaMocowania.Tylna: return 'T';
                case EnumStronaMocowania.Przednia: return 'F';
                default:
                    throw new Exception("Niepoprawna wartosc parametru");
            }
        }

        /// <summary>
        /// Inverse of BokAsChar: for each of the six sides, CharAsBok(BokAsChar(s)) returns s.
        /// Matching is case-sensitive, so 'l' or a space throws.
        /// </summary>
        public static EnumStronaMocowania CharAsBok(char str)
        {
            switch (str)
            {
                case 'L': return EnumStronaMocowania.Lewa;
                case 'P': return EnumStronaMocowania.Prawa;
                case 'D': return EnumStronaMocowania.Dolna;
                case 'G': return EnumStronaMocowania.Gorna;
                case 'T': return EnumStronaMocowania.Tylna;
                case 'F': return EnumStronaMocowania.Przednia;
                default:
                    throw new Exception("Niepoprawna wartosc znaku opisująceo stronę mocowania elementu.\n" +
                                         "Dopuszczalna wartość znaku: L, P, D, G, T, P.\n" +
                                         "Wartość podana znaku: " + str);
            }
        }

        public virtual string Kod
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

        public virtual string Kod2
        {
            get
            {
                return _Kod2;
            }
            set
            {
                _Kod2 = value;
            }
        }

        public virtual char Bok
        {
            get
            {
                return _Bok;
            }
            set
            {
                _Bok = value;
            }
        }

        public virtual string Params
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

        public virtual bool ParamsSpecified
        {
            get
            {
                return _ParamsSpecified;
            }
            set
            {
                _ParamsSpecified = value;
            }
        }

        public D6PZTyp Typ
        {
            get
            {
                return _Typ;
            }
            set
            {
                _Typ = value;
            }
        }

        public D6PZTyp Typ2
        {
            get
            {
                return _Typ2;
            }
            set
            {
                _Typ2 = value;
            }
        }

        public EnumAxis Axis
        {
            get
            {
                return _Axis;
            }
            set
            {
                _Axis = value;
            }
        }

        public EnumTypMocowania TypMocowania
        {
            get
            {
                return _TypMocowania;
            }
            set
            {
                _TypMocowania = value;
            }
        }

        public decimal ProportionalValue
        {
            get
            {
                return _ProportionalValue;
            }
            set
            {
                _ProportionalValue = value;
            }
        }

        public decimal Margin
        {
            get
            {
                return _Margin;
            }
            set
            {
                _Margin = value;
            }
        }

        public D6PZZach()
        {

        }

        /// <summary>
        /// typ must not be null, because its Kod is read and this object is added to its
        /// Zachowania. Each call therefore adds one more entry, even for a pair already present.
        /// typ2 may be null; that leaves Kod2 null and makes ToString return the fixed bracketed
        /// label.
        /// </summary>
        public D6PZZach(D6PZTyp typ, D6PZTyp typ2)
        {
            _Typ = typ;

            _Kod = _Typ.Kod;

            _Typ2 = typ2;
            if (typ2 != null)
            {
                _Kod2 = _Typ2.Kod;
            }

            _Typ.Zachowania.Add(this);
        }

        public override String ToString()
        {
            if (Typ2 == null)
            {
                return "[Ściana pomieszczenia]";
            }
            else
            {
                return Typ2.NazwaTypu;
            }
        }

        /// <summary>
        /// Copies only Kod, Kod2, Bok and Params. Typ, Typ2, Axis, TypMocowania, ProportionalValue,
        /// Margin and ParamsSpecified are not part of the snapshot, and a restore leaves them as
        /// they are.
        /// </summary>
        private void Kopiuj(D6PZZach zrodlo, D6PZZach cel)
        {
            cel.Kod = zrodlo.Kod;
            cel.Kod2 = zrodlo.Kod2;
            cel.Bok = zrodlo.Bok;
            cel.Params = zrodlo.Params;
        }

        /// <summary>
        /// Replaces any earlier snapshot with a new object built by the parameterless constructor,
        /// so the snapshot is not added to any Zachowania.
        /// </summary>
        public virtual void WykonajKopie()
        {
            _Kopia = new D6PZZach();
            Kopiuj(this, _Kopia);
        }

        /// <summary>
        /// Needs a prior WykonajKopie call; otherwise _Kopia is null and Kopiuj throws
        /// NullReferenceException. The snapshot is kept afterwards, so calling this again restores
        /// the same values.
        /// </summary>
        public virtual void OdtworzZKopii()
        {
            Kopiuj(_Kopia, this);
        }

        /// <summary>
        /// The clone gets Uid 0 while the original keeps its own. Because the copy is shallow, it
        /// shares Typ, Typ2 and _Kopia with the original. No constructor runs, so the clone is not
        /// added to Typ.Zachowania.
        /// </summary>
        public object Clone()
        {
            long Uid = this.Uid;

            this.Uid = 0;

            object clone = base.MemberwiseClone();

            this.Uid = Uid;

            return clone;
        }
    }
}
