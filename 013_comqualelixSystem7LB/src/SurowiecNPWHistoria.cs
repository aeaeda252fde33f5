using System;

namespace com.qualelix.System7.LB
{
    /// <summary>
    /// Historia surowca NPW
    /// </summary>
    public class SurowiecNPWHistoria : com.qualelix.System7.Obiekt.ObiektTrwaly
    {
        #region Fields
        /// <summary>
        /// Wymiar M1 surowca NPW
        /// </summary>
        private decimal _Wymiar1;
        /// <summary>
        /// Wymiar M2 surowca NPW
        /// </summary>
        private decimal _Wymiar2;
        /// <summary>
        /// Surowiec PW przypisany do materiału optymalizowanego.
        /// </summary>
        private SurowiecPW _SurowiecPW = null;
        /// <summary>
        /// Jednoznaczny kod surowca NPW
        /// </summary>
        private string _KodKreskowy;
        /// <summary>
        /// Opis operacji na surowcu
        /// </summary>
        private string _OpisOperacji;
        /// <summary>
        /// Data i czas wykonania operacji na surowie
        /// </summary>
        private DateTime _DataICzasOperacji;
        /// <summary>
        /// Uzytkownik wykonujacy operacje na surowcu
        /// </summary>
        private Uzytkownik _Uzytkownik;
        /// <summary>
        /// Status surowca
        /// </summary>
        private enStatus _Status = enStatus.Usuniety;
        #endregion
    
        #region Property

        /// <summary>
        /// Wymiar M1 surowca NPW
        /// </summary>
        public virtual decimal Wymiar1
        {
            get
            {
                return _Wymiar1;
            }
            set
            {
                 _Wymiar1 = value;
            }
        }
        /// <summary>
        /// Wymiar M2 surowca NPW
        /// </summary>
        public virtual decimal Wymiar2
        {
            get
            {
                return _Wymiar2;
            }
            set
            {
                 _Wymiar2 = value;
            }
        }
        /// <summary>
        /// Surowiec PW przypisany do materiału optymalizowanego.
        /// </summary>
        public virtual SurowiecPW SurowiecPW
        {
            get
            {
                return _SurowiecPW;
            }
            set
            {
                _SurowiecPW = value;
            }
        }
        /// <summary>
        /// Status surowca NPW
        /// </summary>
        public virtual SurowiecNPWHistoria.enStatus Status
        {
            get
            {
                return _Status;
            }
            set
            {
                _Status = value;
            }
        }
        /// <summary>
        /// Jednoznaczny kod surowca NPW
        /// </summary>
        public virtual string KodKreskowy
        {
            get
            {
                return _KodKreskowy;
            }
            set
            {
                _KodKreskowy = value;
            }
        }
        /// <summary>
        /// Opis operacji na surowcu
        /// </summary>
        public string OpisOperacji
        {
            get
            {
                return _OpisOperacji;
            }
            set
            {
                _OpisOperacji = value;
            }
        }
        /// <summary>
        /// Data i czas wykonania operacji na surowie
        /// </summary>
        public DateTime DataICzasOperacji
        {
            get
            {
                return _DataICzasOperacji;
            }
            set
            {
                _DataICzasOperacji = value;
            }
        }
        /// <summary>
        /// Uzytkownik wykonujacy operacje na surowcu
        /// </summary>
        public Uzytkownik Uzytkownik
        {
            get 
            {
                return _Uzytkownik;
            }
            set
            {
                _Uzytkownik = value;
            }
        }
    

        #endregion
        #region Methods
        /// <summary>
        /// Constructor for non initial values
        /// </summary>
        protected SurowiecNPWHistoria()
        { 
        }

        /// <summary>
        /// Constructor for non default values
        /// </summary>
        public SurowiecNPWHistoria(SurowiecPW _SPW)
        { 
            _SurowiecPW = _SPW;
        }

        #endregion
        #region Statusy
        /// <summary>
        /// Typ wyliczeniowy na potrzeby statusów surowców
        /// </summary>
        public enum enStatus : int
        {
            /// <summary>
            /// The numbers are set explicitly because they may be stored. Renumbering would change
            /// the meaning of records already saved.
            /// </summary>
            WykorzystanyDoCieciaBezOptymalizacji = 0,
            Usuniety = 1,
        }
        #endregion
    }
}
