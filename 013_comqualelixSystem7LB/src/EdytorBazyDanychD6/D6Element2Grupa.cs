namespace com.qualelix.System7.LB.EdytorBazyDanychD6
{
    /// <summary>
    /// Obiekt zbiorczy grup elementow
    /// </summary>
    public class D6Element2Grupa : com.qualelix.System7.Obiekt.ObiektTrwaly
    {
        #region Fields
        /// <summary>
        /// Element lub grupa obiektow z segmentu D6
        /// </summary>
        private D6Element _Element;
        /// <summary>
        /// Grupa obiektow z segmentu D6
        /// </summary>
        private D6Grupa _Grupa;
        /// <summary>
        /// Indeks katalogowy obiektu z grupy D6
        /// </summary>
        private string _Indeks;
        /// <summary>
        /// Kod grupy
        /// </summary>
        private string _KodGrupy;
        #endregion
       #region Property
        /// <summary>
        /// Element property for
        /// </summary>
        public virtual D6Element Element
        {
            get//Element
            {
                return _Element;
            }
            set//Element
            {
                // Setting the element also copies its index. A null element, as UsunElement sets,
                // keeps the copied index.
                _Element = value;
                // The index is a copy, so a later change to the element's Indeks does not update
                // it here.
                if (_Element != null) _Indeks = _Element.Indeks;
            }
        }
        /// <summary>
        /// Grupa property for
        /// </summary>
        public virtual D6Grupa Grupa
        {
            get//Grupa
            {
                return _Grupa;
            }
            set//Grupa
            {
                // Setting the group also copies its code. A null group keeps the copied code.
                _Grupa = value;
                if (_Grupa != null) _KodGrupy = _Grupa.Kod;
            }
        }
        /// <summary>
        /// Indeks property for
        /// </summary>
        public virtual string Indeks
        {
            get//Indeks
            {
                return _Indeks;
            }
            set//Indeks
            {
                _Indeks= value;
            }
        }
        /// <summary>
        /// KodGrupy property for
        /// </summary>
        public virtual string KodGrupy
        {
            get//KodGrupy
            {
                return _KodGrupy;
            }
            set//KodGrupy
            {
                _KodGrupy = value;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Constructor for non initial values
        /// </summary>
        protected D6Element2Grupa()
        {
        }

        /// <summary>
        /// Constructor for non initial values
        /// </summary>
        public D6Element2Grupa(D6Element element, D6Grupa grupa)
        {
            // Both go through the setters, so the copied index and group code are filled in.
            this.Grupa= grupa;
            this.Element = element;
        }
        #endregion
    }
}
