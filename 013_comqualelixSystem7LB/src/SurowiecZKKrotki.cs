/*
 * A persistent record that links an Indeks text, an ElementKrotki and a Surowiec. It also holds a
 * PrzelicznikJM factor, an IndeksHandlowy flag and three short Transformacja values.
 */
using com.qualelix.System7.LB;

namespace com.qualelix.System7.LB
{
    public class SurowiecZKKrotki : Obiekt.ObiektTrwaly
    {
                        #region Pola


        private string _Indeks = string.Empty;

        private ElementKrotki _Element;

        private Surowiec _Surowiec;

        /// <summary>
        /// Starts at 1.0 rather than 0. The setter accepts any decimal, including zero.
        /// </summary>
        private decimal _PrzelicznikJM = 1.0m;

        /// <summary>
        /// Starts false until set.
        /// </summary>
        private bool _IndeksHandlowy;

        /// <summary>
        /// TransformacjaSzer, TransformacjaWys and TransformacjaGleb default to 1, 2 and 3, one
        /// distinct value each. The setters accept any short, so repeated values or values outside
        /// 1 to 3 are not rejected here.
        /// </summary>
        private short _TransformacjaSzer = 1;

        private short _TransformacjaWys = 2;

        private short _TransformacjaGleb = 3;
                        
                        #endregion

                        #region Właściwości

        public string Indeks
        {
            get { return _Indeks; }
            set { _Indeks = value; }
        }

        public ElementKrotki Element
        {
            get { return _Element; }
            set { _Element = value; }
        }

        public Surowiec Surowiec
        {
            get { return _Surowiec; }
            set { _Surowiec = value; }
        }

        public decimal PrzelicznikJM
        {
            get { return _PrzelicznikJM; }
            set { _PrzelicznikJM = value; }
        }
        
        public bool IndeksHandlowy
        {
            get { return _IndeksHandlowy; }
            set { _IndeksHandlowy = value; }
        }

        public short TransformacjaSzer
        {
            get { return _TransformacjaSzer; }
            set { _TransformacjaSzer = value; }
        }

        public short TransformacjaWys
        {
            get { return _TransformacjaWys; }
            set { _TransformacjaWys = value; }
        }

        public short TransformacjaGleb
        {
            get { return _TransformacjaGleb; }
            set { _TransformacjaGleb = value; }
        }

        #endregion
    }
}
