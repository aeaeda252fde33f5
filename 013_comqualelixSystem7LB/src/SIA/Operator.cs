namespace com.qualelix.System7.LB.SIA
{   
    /// <summary>
    /// This adds an active flag and the completion plant to which the operator is assigned.
    /// </summary>
    public class Operator : KontrahentAbst
    {
        #region Fields

        /// <summary>
        /// Wskazuje czy dany uzytkownik lub pracownik jest aktywny.
        /// </summary>
        private bool _Aktywny ;

        /// <summary>
        /// Zaklad kompletacji do ktorego nalezy operator.
        /// </summary>
        private ZakladKompletacji _ZakladKompletacji ;

        #endregion

        #region Property

        /// <summary>
        /// Wskazuje czy dany uzytkownik lub pracownik jest aktywny.
        /// </summary>
        public virtual bool Aktywny
        {
            get
            {
                return _Aktywny;
            }
            set
            {
                _Aktywny=(value);
            }
        }

        /// <summary>
        /// Zaklad kompletacji do ktorego nalezy operator.
        /// </summary>
        public virtual ZakladKompletacji ZakladKompletacji
        {
            get
            {
                return _ZakladKompletacji;
            }
            set
            {
                _ZakladKompletacji=(value);
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// The plant reference is stored as given. Null is not rejected.
        /// </summary>
        public Operator(ZakladKompletacji _ZK)
        { 
            this._ZakladKompletacji = _ZK;
        }    
        public Operator()
        {
        }
        #endregion
    }
}
