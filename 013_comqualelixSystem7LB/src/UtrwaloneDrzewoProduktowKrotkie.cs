/*
 * Stores a short summary of a product tree: three flags, UidZamowienieWProdukcji, a creation time
 * and the SkierowaneDoProdukcji flag, persisted through ObiektTrwaly.
 */
using System;

namespace com.qualelix.System7.LB
{
    public class UtrwaloneDrzewoProduktowKrotkie : Obiekt.ObiektTrwaly
    {
        public UtrwaloneDrzewoProduktowKrotkie() : base()
        {
        }

        /// <summary>
        /// The adnotacjeNiestandartowe argument fills AdnotacjeProdukcyjne. The argument order
        /// differs from the property order, so the first two booleans are KolorySpecjalne and then
        /// NietypowaGruboscPlyty.
        /// </summary>
        public UtrwaloneDrzewoProduktowKrotkie(bool kolorySpecjalne, bool nietypowaGruboscPlyty, bool adnotacjeNiestandartowe, long uidZamowienieWProdukcji)
            : base()
        {
            _KolorySpecjalne = kolorySpecjalne;
            _NietypowaGruboscPlyty = nietypowaGruboscPlyty;
            _AdnotacjeProdukcyjne = adnotacjeNiestandartowe;
            _UidZamowienieWProdukcji = uidZamowienieWProdukcji;
        }

        public bool NietypowaGruboscPlyty
        {
            get
            {
                return _NietypowaGruboscPlyty;
            }
            set
            {
                _NietypowaGruboscPlyty = value;
            }
        }

        public bool KolorySpecjalne
        {
            get
            {
                return _KolorySpecjalne;
            }
            set
            {
                _KolorySpecjalne = value;
            }
        }

        public bool AdnotacjeProdukcyjne
        {
            get
            {
                return _AdnotacjeProdukcyjne;
            }
            set
            {
                _AdnotacjeProdukcyjne = value;
            }
        }

        public long UidZamowienieWProdukcji
        {
            get
            {
                return _UidZamowienieWProdukcji;
            }
            set
            {
                _UidZamowienieWProdukcji = value;
            }
        }

        public DateTime DataUtworzenia
        {
            get
            {
                return _DataUtworzenia;
            }
            set
            {
                _DataUtworzenia = value;
            }
        }

        public bool SkierowaneDoProdukcji
        {
            get
            {
                return _SkierowaneDoProdukcji;
            }
            set
            {
                _SkierowaneDoProdukcji = value;
            }
        }

        private bool _NietypowaGruboscPlyty;
        private bool _KolorySpecjalne;
        private bool _AdnotacjeProdukcyjne;
        private long _UidZamowienieWProdukcji;
        /// <summary>
        /// DateTime.Now is taken in local time when the object is built by either constructor; a
        /// value assigned later through the property replaces it.
        /// </summary>
        private DateTime _DataUtworzenia = DateTime.Now;
        /// <summary>
        /// A new summary starts as not yet sent, whichever constructor is used.
        /// </summary>
        private bool _SkierowaneDoProdukcji = false;
    }
}
