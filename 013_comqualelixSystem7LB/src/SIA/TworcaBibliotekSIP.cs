namespace com.qualelix.System7.LB.SIA
{
    /// <summary>
    /// The only data added to KontrahentAbst is the active flag.
    /// </summary>
    public class TworcaBibliotekSIP : KontrahentAbst
    {
        #region Fields

        /// <summary>
        /// Wskazuje czy dany uzytkownik lub pracownik jest aktywny.
        /// </summary>
        private bool _Aktywny;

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
                _Aktywny = value;
            }
        }

        #endregion

        #region Methods
        public TworcaBibliotekSIP()
        {
        }
        #endregion
    }
}
