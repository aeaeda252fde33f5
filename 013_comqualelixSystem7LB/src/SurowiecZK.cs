/*
 * Holds an Indeks string and links to an Element, a Surowiec and a ZakladKompletacji, plus a
 * decimal PrzelicznikJM, an IndeksHandlowy flag and three short Transformacja settings. Properties
 * only store and return values; none are virtual, and no setter checks ranges, so zero or negative
 * factors pass through unchanged.
 */
using com.qualelix.System7.Obiekt;
using Newtonsoft.Json;

namespace com.qualelix.System7.LB
{
    public class SurowiecZK : ObiektTrwaly
    {
        #region Zmienne prywatne
        
        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        private string _Indeks = string.Empty;
        private Element _Element;
        private Surowiec _Surowiec;
        private ZakladKompletacji _ZakladKompletacji;
        /// <summary>
        /// Defaults to 1.0M; nothing here applies it or rejects zero.
        /// </summary>
        private decimal _PrzelicznikJM = 1.0M;
        /// <summary>
        /// False until set.
        /// </summary>
        private bool _IndeksHandlowy;
        /// <summary>
        /// Defaults are 1, 2 and 3 for TransformacjaSzer, TransformacjaWys and TransformacjaGleb
        /// respectively, and nothing here stops two of them being set equal.
        /// </summary>
        private short _TransformacjaSzer = 1;
        private short _TransformacjaWys = 2;
        private short _TransformacjaGleb = 3;

        #endregion


        #region Properties

        public string Indeks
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

        public Element Element
        {
            get
            {
                return _Element;
            }

            set
            {
                _Element = value;
            }
        }

        public Surowiec Surowiec
        {
            get
            {
                return _Surowiec;
            }

            set
            {
                _Surowiec = value;
            }
        }

        /// <summary>
        /// JsonIgnore makes Json.NET leave this link out when serializing and skip it when
        /// deserializing, so a JSON round trip returns null here.
        /// </summary>
        [JsonIgnore]
        public ZakladKompletacji ZakladKompletacji
        {
            get
            {
                return _ZakladKompletacji;
            }

            set
            {
                _ZakladKompletacji = value;
            }
        }

        public decimal PrzelicznikJM
        {
            get
            {
                return _PrzelicznikJM;
            }

            set
            {
                _PrzelicznikJM = value;
            }
        }

        public bool IndeksHandlowy
        {
            get
            {
                return _IndeksHandlowy;
            }

            set
            {
                _IndeksHandlowy = value;
            }
        }

        public short TransformacjaSzer
        {
            get
            {
                return _TransformacjaSzer;
            }

            set
            {
                _TransformacjaSzer = value;
            }
        }

        public short TransformacjaWys
        {
            get
            {
                return _TransformacjaWys;
            }

            set
            {
                _TransformacjaWys = value;
            }
        }

        public short TransformacjaGleb
        {
            get
            {
                return _TransformacjaGleb;
            }

            set
            {
                _TransformacjaGleb = value;
            }
        }

        #endregion
    }
}
