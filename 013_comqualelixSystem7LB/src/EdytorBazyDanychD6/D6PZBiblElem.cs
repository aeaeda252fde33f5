namespace com.qualelix.System7.LB.EdytorBazyDanychD6
{
    /// <summary>
    /// Links one element to one library and keeps both object references and their codes, so the
    /// link can be identified by code alone.
    /// </summary>
    public class D6PZBiblElem : Obiekt.ObiektTrwaly
    {
        #region Fields (4)

        private D6Element _Element;
        private D6PZBibl _Biblioteka;
        /// <summary>
        /// Filled from the element's Indeks, not from a field named Kod.
        /// </summary>
        private string _ElementKod;
        private string _BibliotekaKod;

        #endregion Fields

        #region Properties (4)

        /// <summary>
        /// Element.
        /// </summary>
        /// <value>The element.</value>
        public virtual D6Element Element
        {
            get { return _Element; }
            set { _Element = value; }
        }
        /// <summary>
        /// Biblioteka.
        /// </summary>
        /// <value>The biblioteka.</value>
        public virtual D6PZBibl Biblioteka
        {
            get { return _Biblioteka; }
            set { _Biblioteka = value; }
        }
        /// <summary>
        /// Kod elementu.
        /// </summary>
        /// <value>The element kod.</value>
        public virtual string ElementKod
        {
            get
            {
                return _ElementKod;
            }
            set
            {
                _ElementKod = value;
            }
        }
        /// <summary>
        /// Kod biblioteki.
        /// </summary>
        /// <value>The biblioteka kod.</value>
        public virtual string BibliotekaKod
        {
            get
            {
                return _BibliotekaKod;
            }
            set
            {
                _BibliotekaKod = value;
            }
        }
        #endregion Properties

        #region Constructors (2)

        /// <summary>
        /// Initializes a new instance of the <see cref="D6PZBiblElem" /> class.
        /// </summary>
        protected D6PZBiblElem()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="D6PZBiblElem"/> class.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="biblioteka">The biblioteka.</param>
        public D6PZBiblElem(D6Element element, D6PZBibl biblioteka)
        {
            // The codes are captured once here. Assigning Element or Biblioteka later does not
            // refresh ElementKod or BibliotekaKod.
            _Biblioteka = biblioteka;
            _Element = element;
            // A null library or element leaves its code null.
            if (_Biblioteka != null) _BibliotekaKod = _Biblioteka.Kod;
            if (_Element != null) _ElementKod = _Element.Indeks;
        }

        #endregion Constructors
    }
}
