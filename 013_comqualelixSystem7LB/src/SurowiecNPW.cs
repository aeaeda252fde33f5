/*
 * Describes one SurowiecNPW piece: its two dimensions, creation date, priority, barcode,
 * description and status. It also links to the ArkuszOptymalizacji it came from, the
 * OptymalizacjaRozkroju that reserves it and an owning SurowiecPW. The SurowiecPW link is fixed by
 * the public constructor and otherwise can be changed only from inside the assembly, while every
 * other property is freely settable.
 */
using com.qualelix.System7.Obiekt;
using System;

namespace com.qualelix.System7.LB
{
    public class SurowiecNPW : ObiektTrwaly
    {

        private ArkuszOptymalizacji _ArkuszWytworzenia;
        public virtual ArkuszOptymalizacji ArkuszWytworzenia
        {
            get { return _ArkuszWytworzenia; }
            set { _ArkuszWytworzenia = value; }
        }

        private Decimal _Wymiar1;
        public virtual Decimal Wymiar1
        {
            get { return _Wymiar1; }
            set { _Wymiar1 = value; }
        }

        private Decimal _Wymiar2;
        public virtual Decimal Wymiar2
        {
            get { return _Wymiar2; }
            set { _Wymiar2 = value; }
        }

        /// <summary>
        /// Captured when the object is constructed, as today's local date with a midnight time,
        /// unless the caller overwrites it.
        /// </summary>
        private DateTime _DataUtworzenia = DateTime.Today;
        public virtual DateTime DataUtworzenia
        {
            get { return _DataUtworzenia; }
            set { _DataUtworzenia = value; }
        }

        private Int32 _Priorytet;
        public virtual Int32 Priorytet
        {
            get { return _Priorytet; }
            set { _Priorytet = value; }
        }

        private SurowiecPW _SurowiecPW;
        public virtual SurowiecPW SurowiecPW
        {
            get { return _SurowiecPW; }
            internal set { _SurowiecPW = value; }
        }

        private Boolean _PW;
        public virtual Boolean PW
        {
            get { return _PW; }
            set { _PW = value; }
        }

        /// <summary>
        /// Value 1 is not defined, and the field default 0 means a new object starts as
        /// DoWykorzystania; a cast integer such as 1 still yields an enStatus value that matches no
        /// member.
        /// </summary>
        public enum enStatus : int
        {
            DoWykorzystania = 0,
            WOptymalizacji = 2,
            Wykorzystany = 3,
            WykorzystanyDoCieciaBezOptymalizacji = 4,
            Usuniety = 5,
        }

        private enStatus _Status;
        public virtual enStatus Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        private String _KodKreskowy;
        public virtual String KodKreskowy
        {
            get { return _KodKreskowy; }
            set { _KodKreskowy = value; }
        }

        private Int32 _UidXml;
        public virtual Int32 UidXml
        {
            get { return _UidXml; }
            set { _UidXml = value; }
        }

        private OptymalizacjaRozkroju _OperacjaRezerwujaca;
        public virtual OptymalizacjaRozkroju OperacjaRezerwujaca
        {
            get { return _OperacjaRezerwujaca; }
            set { _OperacjaRezerwujaca = value; }
        }

        private String _Opis;
        public virtual String Opis
        {
            get { return _Opis; }
            set { _Opis = value; }
        }



        /// <summary>
        /// Leaves SurowiecPW null; only code deriving from this class can call it.
        /// </summary>
        protected SurowiecNPW()
        {

        }

        public SurowiecNPW(SurowiecPW _SPW)
        {
            _SurowiecPW = _SPW;
        }
    }
}
