namespace com.qualelix.System7.LB.SIA
{   
    /// <summary>
    /// This is a persistent file, held as a name, a version string, the raw bytes and a completion
    /// plant.
    /// </summary>
    public class Plik : com.qualelix.System7.Obiekt.ObiektTrwaly
    {
        #region Fields

        /// <summary>
        /// Nazwa pliku.
        /// </summary>
        private string _Nazwa ;

        /// <summary>
        /// Wersja pliku w zależności od zakładu przemysłowego, gdzie plik nie jest wersjonowany (=0).
        /// </summary>
        private string _Wersja ;

        /// <summary>
        /// Przechowuje dane pliku.
        /// </summary>
        protected byte[] _Dane ;

        private ZakladKompletacji _ZakladKompletacji;
        #endregion

        #region Property

        /// <summary>
        /// Nazwa pliku.
        /// </summary>
        public virtual string Nazwa
        {
            get
            {
                return _Nazwa;
            }
            set
            {
                _Nazwa = value;
            }
        }

        /// <summary>
        /// Wersja pliku w zależności od zakładu przemysłowego, gdzie plik nie jest wersjonowany (=0).
        /// </summary>
        public virtual string Wersja
        {
            get
            {
                return _Wersja;
            }
            set
            {
                _Wersja=(value);
            }
        }

        /// <summary>
        /// Przechowuje dane pliku.
        /// </summary>
        public virtual byte[] Dane
        {
            get
            {
                return _Dane;
            }
            // The array is kept by reference, so changes the caller makes to it afterwards also
            // change this file's data.
            set
            {
                _Dane = value;
            }
        }

        /// <summary>
        /// Zaklad kompletacji
        /// </summary>
        public virtual ZakladKompletacji ZakladKompletacji
        {
            get
            {
                return _ZakladKompletacji;
            }
            set
            {
                _ZakladKompletacji = value;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// The plant reference is stored as given. Null is not rejected.
        /// </summary>
        public Plik(ZakladKompletacji _ZK)
        { 
            this._ZakladKompletacji = _ZK;
        }       
        public Plik()
        {
        }
        #endregion
    }
}
