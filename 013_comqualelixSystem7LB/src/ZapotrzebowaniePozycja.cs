/** \file
 *  Implementacja klasy ZapotrzebowaniePozycja
 */
using System.Xml;
using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB
{
    /** \brief Encja reprezentująca pozycję zapotrzebowania
     */
    public class ZapotrzebowaniePozycja : ObiektTrwaly
    {
        #region Deklaracje Prywatne
        /// <summary>
        /// The quantity starts at 1 and has no lower bound.
        /// </summary>
        private int _Licznosc = 1;
        private Zapotrzebowanie _Zapotrzebowanie;
        private Element _Element;
        private XmlDocument _Dane = new XmlDocument();
        #endregion //Deklaracje Prywatne

        #region Właściwości
        /** \brief Właściwość reprezentująca zapotrzebowanie, do którego należy pozycja
         */
        public Zapotrzebowanie Zapotrzebowanie { 
            get { return _Zapotrzebowanie; } 
            set {
                if (value != _Zapotrzebowanie)
                {
                    Zapotrzebowanie zapotrzebowaniePoprzednie = _Zapotrzebowanie;
                    // Cleared before removal so that the list's change handler setting null on
                    // this item finds nothing to change. Without it, the two sides would call each
                    // other.
                    _Zapotrzebowanie = null;
                    if (zapotrzebowaniePoprzednie != null)
                    {
                        zapotrzebowaniePoprzednie.Pozycje.Remove(this);
                    }
                    _Zapotrzebowanie = value;
                    // The Contains check stops the item being added twice when the owner's handler
                    // is the one that set it.
                    if (_Zapotrzebowanie != null && !_Zapotrzebowanie.Pozycje.Contains(this))
                    {
                        _Zapotrzebowanie.Pozycje.Add(this);
                    }
                }
            } 
        }
        /** \brief Właściwość reprezentująca mapowanie UID Zapotrzebowania, do którego należy pozycja, dla biblioteki odwzorowania relacyjnego NHibernate
         */
        protected virtual long UidZapotrzebowaniaHbm { 
            get { 
                // 0 stands for no owning demand. The setter is empty, so the link is set only
                // through Zapotrzebowanie.
                if (_Zapotrzebowanie != null)
                    return _Zapotrzebowanie.Uid;
                else
                    return 0;
            } 
            set {
            } 
        }

        /** \brief Właściwość reprezentująca element, którego dotyczy pozycja.
         */
        public Element Element { 
            get { return _Element; } 
            set { _Element = value; } 
        }

        /** \brief Właściwość reprezentująca dane elementu, dla którego tworzone jest zapotrzebowanie.
         */
        public XmlDocument Dane { get { return _Dane; } }
        /** \brief Właściwość udostępniająca mapowanie biblioteki odwzorowania relacyjnego NHibernate.
         */
        protected virtual string DaneHbm { 
            get { return _Dane.OuterXml; } 
            set { 
                // The document is emptied first so that a null or blank value leaves it empty.
                // Malformed XML makes LoadXml throw and leaves the document empty.
                _Dane.RemoveAll();
                if (!string.IsNullOrWhiteSpace(value))
                {
                    _Dane.LoadXml(value);
                }
            }
        }

        /** \brief Właściwość udostępniająca liczność pozycji
         */
        public virtual int Licznosc
        {
            get { return _Licznosc; }
            set { _Licznosc=value; }
        }
        #endregion //Właściwości
    }
}
