/** \file
 *  Definicja klasy Element2Biblioteka
 */
#region Using
using com.qualelix.System7.Obiekt;
#endregion //Using

namespace com.qualelix.System7.LB
{
    /** \brief Encja reprezentująca przynależność elementu do biblioteki.
    */
    public class Element2Biblioteka : ObiektTrwaly
    {
        #region Deklaracje Prywatne
        private ElementKrotki _Element;
        private Biblioteka _Biblioteka;
        #endregion //Deklaracje Prywatne

        #region Właściwości
        /** \brief Właściwość reprezentująca element.
        */
        public virtual ElementKrotki Element { 
            get { return _Element; } 
            set { _Element = value; } 
        }
        /** \brief Właściwość reprezentująca biblioteke.
        */
        public virtual Biblioteka Biblioteka { 
            get { return _Biblioteka; } 
            set { _Biblioteka = value; } 
        }
        #endregion //Właściwości

        #region Konstruktory
        /// <summary>
        /// Protected so the persistence layer can create instances. Other code must supply both
        /// ends, and neither is checked for null.
        /// </summary>
        protected Element2Biblioteka() : base() { }
        /** \brief Konstruktor obiektu reprezentującego przynależność elementu do biblioteki.
        *  \param element Element, którego przynależność będzie reprezentowana
        *  \param biblioteka Biblioteka, do której należy element
        */
        public Element2Biblioteka(ElementKrotki element, Biblioteka biblioteka) : base()
        {
            _Biblioteka = biblioteka;
            _Element = element;
        }
        #endregion //Konstruktory
    }
}
