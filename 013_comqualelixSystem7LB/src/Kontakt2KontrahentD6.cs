/*
 * Maps a contact uid to an integer id in a D6 database identified by a prefix, persisted through
 * ObiektTrwaly.
 */
using System;

namespace com.qualelix.System7.LB
{
    public class Kontakt2KontrahentD6 : Obiekt.ObiektTrwaly
    {
        public Kontakt2KontrahentD6()
            : base()
        {
        }

        /// <summary>
        /// The prefix argument replaces the field default, so the "D6" prefix survives only when
        /// the parameterless constructor is used and the value is never set.
        /// </summary>
        public Kontakt2KontrahentD6(int idD6, string prefixBazyD6, long uidKontaktu)
            : base()
        {
            _IdD6 = idD6;
            _PrefixBazyD6 = prefixBazyD6;
            _UidKontaktu = uidKontaktu;
        }

        public int IdD6
        {
            get { return _IdD6; }
            set { _IdD6 = value; }
        }

        public string PrefixBazyD6
        {
            get { return _PrefixBazyD6; }
            set { _PrefixBazyD6 = value; }
        }

        public long UidKontaktu
        {
            get { return _UidKontaktu; }
            set { _UidKontaktu = value; }
        }


        private Int32 _IdD6;
        private long _UidKontaktu;
        private string _PrefixBazyD6 = "D6";
    }
}
