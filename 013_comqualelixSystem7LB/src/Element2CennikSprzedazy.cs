/*
 * Links one Element to one CennikSprzedazy and carries the item price and installation price for
 * that pairing. Both references are set through the public constructor and can be read or replaced
 * only from this class and its subclasses. The two prices can be set freely.
 */
using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB
{
    public class Element2CennikSprzedazy : ObiektTrwaly
    {
        Element _Element;
        CennikSprzedazy _CennikSprzedazy;
        decimal _Cena;
        decimal _CenaMontazu;

        protected virtual Element Element
        {
            get { return _Element; }
            set { _Element = value; }
        }

        protected virtual CennikSprzedazy CennikSprzedazy
        {
            get { return _CennikSprzedazy; }
            set { _CennikSprzedazy = value; }
        }

        public virtual decimal Cena
        {
            get { return _Cena; }
            set { _Cena = value; }
        }

        public virtual decimal CenaMontazu
        {
            get { return _CenaMontazu; }
            set { _CenaMontazu = value; }
        }

        /// <summary>
        /// The parameterless constructor is protected, so outside code must supply both ends of the
        /// link.
        /// </summary>
        protected Element2CennikSprzedazy() { }
        public Element2CennikSprzedazy(Element _El, CennikSprzedazy _Cen)
        {
            _Element = _El;
            _CennikSprzedazy = _Cen;
        }
    }
}
