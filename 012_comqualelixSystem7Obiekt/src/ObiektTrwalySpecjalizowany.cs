using System;
using com.qualelix.System7.Obiekt.Statusy;
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace com.qualelix.System7.Obiekt
{
    /// <summary>
    ///     <para>
    ///         Specjalizowana dla JSON i binaryserialize, aby nie zapisywać materiału, na którym nie pracujemy
    ///     </para>
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class ObiektTrwalySpecjalizowany : IObiektTrwaly
    {
        #region Metody
        /// <summary>
        ///     <para>
        ///         Metoda sprawdza poprawność pobranych danych
        ///     </para>
        /// </summary>
        public virtual bool Waliduj()
        {
            // Always returns true here. Derived types override this to add their own checks.
            return true;
        }
        #endregion

        #region Pola
        /// <summary>
        ///     <para>
        ///         Pełny identyfikator obiektu, pomijany przy serializacji
        ///     </para>
        /// </summary>
        [NonSerialized]
        protected IdentyfikatorObiektu _ID = new IdentyfikatorObiektu();
        /// <summary>
        ///     <para>
        ///         Unikalny Identyfikator - Uid
        ///     </para>
        /// </summary>
        protected long _Uid;

        #endregion

        #region Właściwości
        /// <summary>
        ///     <para>
        ///         Unikalny Identyfikator - Uid
        ///     </para>
        /// </summary>
        public virtual long Uid
        {
            get
            {
                return this._Uid;
            }
            set
            {
                this._Uid = value;
            }
        }

        /// <summary>
        ///     <para>
        ///         Status edycji jest czy nie
        ///     </para>
        /// </summary>
        [JsonIgnore]
        public virtual StatusyEdycjiEnum StatusEdycji
        {
            get
            {
                return this._ID.StatusEdycji;
            }
            set
            {
                this._ID.StatusEdycji = value;
            }
        }

        /// <summary>
        ///     <para>
        ///         Status lokalizacji - nowy - wysłany
        ///     </para>
        /// </summary>
        [JsonIgnore]
        public virtual StatusyLokalizacjiEnum StatusLokalizacji
        {
            get
            {
                return this._ID.StatusLokalizacji;
            }
            set
            {
                this._ID.StatusLokalizacji = value;
            }
        }

        /// <summary>
        ///     <para>
        ///         Status synchronizacji - wysłany, odebrany
        ///     </para>
        /// </summary>
        [JsonIgnore]
        public virtual StatusySynchronizacjiEnum StatusSynchronizacji
        {
            get
            {
                return this._ID.StatusSynchronizacji;
            }
            set
            {
                this._ID.StatusSynchronizacji = value;
            }
        }

        /// <summary>
        ///     <para>
        ///         Pełna kolekcja identyfikatora obiektu
        ///     </para>
        /// </summary>
        [JsonIgnore]
        public virtual IdentyfikatorObiektu ID
        {
            get
            {
                return this._ID;
            }
            // Replacing ID also replaces all three statuses at once, and assigning null makes the
            // status properties throw.
            set
            {
                this._ID = value;
            }
        }
        #endregion

        public ObiektTrwalySpecjalizowany()
        {
        }

        [OnDeserialized]
        private void PoDeserializacji(StreamingContext kontekst)
        {
            if (this._ID == null)
            {
                this._ID = new IdentyfikatorObiektu();
            }
        }
    }
}
