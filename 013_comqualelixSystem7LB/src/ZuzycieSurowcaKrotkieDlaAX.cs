/*
 * Records one short raw-material consumption entry: which ElementKrotki was used, how much,
 * whether the consumption is counted, and an AX production warehouse code. It is a plain holder
 * that does not derive from ObiektTrwaly.
 */
#region Using


using com.qualelix.System7.Obiekt;
using com.qualelix.System7.Interfejsy;




#endregion //Using

namespace com.qualelix.System7.LB
{
    public class ZuzycieSurowcaKrotkieDlaAX
    {
        #region Deklaracje Prywatne
        private ElementKrotki _Element;
        private decimal _Ilosc;        
        private bool _Zliczany;
        /// <summary>
        /// Neither constructor sets it, so it stays null until assigned through its property.
        /// </summary>
        private string _MagazynProdukcyjnyAX;
        #endregion //Deklaracje Prywatne

        #region Właściwości
        /** \brief Właściwość informująca o elemencie, którego dotyczy zużycie surowca  
         */
        public ElementKrotki Element
        {
            get { return _Element; }
            set { _Element = value; }
        }

        /** \brief Właściwość informująca o ilości ZUŻYTEJ
         */
        public decimal Ilosc
        {
            get { return _Ilosc; }
            set { _Ilosc = value; }
        }

        /// <summary>
        /// Informuje, czy zużycie jest zliczane
        /// </summary>
        public bool Zliczany
        {
            get { return _Zliczany; }
            set { _Zliczany = value; }
        }

        public string MagazynProdukcyjnyAX
        {
            get { return _MagazynProdukcyjnyAX; }
            set { _MagazynProdukcyjnyAX = value; }
        }

        #endregion //Właściwości

        #region Konstruktory
        public ZuzycieSurowcaKrotkieDlaAX()
        {

        }
        /// <summary>
        /// Fills the element, the quantity and the counted flag; the element may be null, and the
        /// quantity is not checked for sign.
        /// </summary>
        public ZuzycieSurowcaKrotkieDlaAX(ElementKrotki elemen, decimal ilosc, bool zliczany)
        {
            _Element = elemen;
            _Ilosc = ilosc;
            _Zliczany = zliczany;
        }
        #endregion //Konstruktory
    }
}
