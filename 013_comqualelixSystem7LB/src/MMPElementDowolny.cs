/*
 * Pairs an Element with a decimal quantity as a persistent record. The two-argument constructor
 * sets both at once, and the parameterless one leaves the element null and the quantity 0.
 */
namespace com.qualelix.System7.LB
{
#pragma warning disable 1591
    using System;
    using com.qualelix.System7.Obiekt;

    public class MMPElementDowolny : ObiektTrwaly
    {
        #region pola
        /// <summary>
        /// Typed as Element, not ElementKrotki as in the other records here.
        /// </summary>
        private Element _Element;
        private Decimal _Ilosc;

        #endregion

        #region wlasnosci
        #endregion

        #region konstruktor
        public MMPElementDowolny()
        {
        }
        public MMPElementDowolny(Element element, Decimal ilosc)
        {
            _Element = element;
            _Ilosc = ilosc ;
        }
        #endregion
       
        #region wlasnosci

        virtual public Element Element
		{
			get { return _Element; }
			set { _Element = value; }
		}


        public Decimal Ilosc
        {
            get { return _Ilosc; }
            set { _Ilosc = value; }
        }

        #endregion
    }
}
#pragma warning restore 1591
