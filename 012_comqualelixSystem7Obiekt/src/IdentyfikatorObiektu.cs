namespace com.qualelix.System7.Obiekt
{
    /// <summary>
    ///     <para>
    ///         Podstawowe właściwości wszystkich obiektów trwałych IO
    ///         z wszelakimi metodami
    ///     </para>
    /// </summary>
    public class IdentyfikatorObiektu : IObiektTrwaly
    {
        #region Pola
        /// <summary>
        ///     <para>
        ///         Identyfikator Unikalny -  dla wszystkich obiektów związanych
        ///         z jeden obiektem pracowniczym
        ///     </para>
        /// </summary>
        private long _Uid;
        /// <summary>
        ///     <para>
        ///         Podstawowy identyfikator unikalny obiektu
        ///         
        ///         
        ///         DID.OID.LID
        ///         
        ///     </para>
        /// </summary>
        private DID _Did = new DID();
        /// <summary>
        ///     <para>
        ///         Wersja obiektu
        ///     </para>
        /// </summary>
        private int _Wersja;
        /// <summary>
        ///     <para>
        ///         Status edycji obiektu, jest on czy nie
        ///     </para>
        /// </summary>
        protected Statusy.StatusyEdycjiEnum _StatusEdycji;
        /// <summary>
        ///     <para>
        ///         Status synchronizacji obiektu - wysłany odebrany do powiadomienia
        ///     </para>
        /// </summary>
        protected Statusy.StatusySynchronizacjiEnum _StatusSynchronizacji = Statusy.StatusySynchronizacjiEnum.enSSPusty;
        /// <summary>
        ///     <para>
        ///         Status lokalizacji obiektu, nowy odebrany wysłany
        ///     </para>
        /// </summary>
        protected Statusy.StatusyLokalizacjiEnum _StatusLokalizacji;
        #endregion

        #region Właściwości

        /// <summary>
        /// Only code in the same assembly or in derived classes can set this, so outside callers
        /// cannot change it.
        /// </summary>
        public virtual long Uid
        {
            get
            {
                return this._Uid;
            }
            internal set
            {
                this._Uid = value;
            }
        }
        /// <summary>
        ///     <para>
        ///         OID - obiekt pracowniczy
        ///         
        ///     </para>
        /// </summary>
        public virtual long Oid
        {
            get
            {
                // Did has a public setter that can be given null, so the getters fall back to 0
                // rather than throwing.
                if (this._Did == null)
                {
                    return 0;
                }
                return this._Did.Oid;
            }
            // A null Did is replaced with a fresh DID before the owner is set, so setting Oid or
            // Lid never throws. Unlike the DID constructor, this does not reset Lid when Oid is 0.
            protected set
            {
                if (this._Did == null)
                {
                    this._Did = new DID();
                }
                this._Did.Oid = value;
            }
        }
        /// <summary>
        ///     <para>
        ///         LID - lokalizator obiektu
        ///     </para>
        /// </summary>
        public virtual long Lid
        {
            get
            {
                if (this._Did == null)
                {
                    return 0;
                }
                return this._Did.Lid;
            }
            set
            {
                if (this._Did == null)
                {
                    this._Did = new DID();
                }
                this._Did.Lid = value;
            }
        }

        /// <summary>
        ///     <para>
        ///         Końcówka identyfikatora obiektu zawiera kombinację OID,LID
        ///     </para>
        /// </summary>
        public virtual DID Did
        {
            get
            {
                return this._Did;
            }
            // Assigning a DID shares that instance, so changes made through it later show up in
            // Oid and Lid here.
            set 
            {
                this._Did = value;
            }
        }

        /// <summary>
        ///     <para>
        ///         Wersja obiektu, dostaje wartość z metod wewnętrznych
        ///     </para>
        /// </summary>
        public virtual int Wersja
        {
            get
            {
                return this._Wersja;
            }
            protected set
            {
                this._Wersja = value;
            }
        }

        /// <summary>
        ///     <para>
        ///         Status edycji obiektu, czy jest on czy nie
        ///     </para>
        /// </summary>
        public virtual Statusy.StatusyEdycjiEnum StatusEdycji
        {
            get
            {
                return this._StatusEdycji;
            }
            set
            {
                this._StatusEdycji = value;
            }
        }

        /// <summary>
        ///     <para>
        ///         Status synchronizacji obiektu - wysłany odebrany do powiadomienia
        ///     </para>
        /// </summary>
        public virtual Statusy.StatusySynchronizacjiEnum StatusSynchronizacji
        {
            get
            {
                return this._StatusSynchronizacji;
            }
            set
            {
                this._StatusSynchronizacji = value;
            }
        }


        /// <summary>
        ///     <para>
        ///         Status lokalizacji obiektu, nowy odebrany wysłany
        ///     </para>
        /// </summary>
        public virtual Statusy.StatusyLokalizacjiEnum StatusLokalizacji
        {
            get
            {
                return this._StatusLokalizacji;
            }
            set
            {
                this._StatusLokalizacji = value;
            }
        }
        #endregion

        public IdentyfikatorObiektu()
        {
        }
    }
}
