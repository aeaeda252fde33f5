/*
 * Holds one supply-status record as a persistent object: an element, its unit of measure, a
 * SurowiecNPW reference and four decimal quantities (needed, in preparation, sent, received). It
 * has no logic; every property only reads or writes its backing field, and the quantities start at
 * zero.
 */
using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB
{
    public class StanZaopatrzenia : ObiektTrwaly
    {
        private Element _Element;
        public virtual Element Element
        {
            get { return _Element; }
            set { _Element = value; }
        }

        private JednostkaMiary _JednostkaMiary;
        public virtual JednostkaMiary JednostkaMiary
        {
            get { return _JednostkaMiary; }
            set { _JednostkaMiary = value; }
        }

        private SurowiecNPW _SurowiecNPW;
        public virtual SurowiecNPW SurowiecNPW
        {
            get { return _SurowiecNPW; }
            set { _SurowiecNPW = value; }
        }

        private decimal _IloscPotrzebna;
        public virtual decimal IloscPotrzebna
        {
            get { return _IloscPotrzebna; }
            set { _IloscPotrzebna = value; }
        }

        /// <summary>
        /// Of the four quantities, this is the only one with no matching field on
        /// PozycjaDokumentuPrzesuniecia, which otherwise carries the same element, unit and needed,
        /// sent and received amounts.
        /// </summary>
        private decimal _IloscWPrzygotowaniu;
        public virtual decimal IloscWPrzygotowaniu
        {
            get { return _IloscWPrzygotowaniu; }
            set { _IloscWPrzygotowaniu = value; }
        }

        private decimal _IloscWyslana;
        public virtual decimal IloscWyslana
        {
            get { return _IloscWyslana; }
            set { _IloscWyslana = value; }
        }

        private decimal _IloscOdebrana;
        public virtual decimal IloscOdebrana
        {
            get { return _IloscOdebrana; }
            set { _IloscOdebrana = value; }
        }
    }
}
