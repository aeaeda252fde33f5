/*
 * A persistent product tree record for a ZamowienieWProdukcji. It holds the tree as text in
 * DaneXML or, for historical rows, as a byte array in Dane. It also stores three boolean markers,
 * a creation time, a SkierowaneDoProdukcji flag and the Uzytkownik. The constructors chain from
 * the five-argument form through the four-argument form to the empty one, so a longer form always
 * sets everything a shorter one does.
 */
using System;
using com.qualelix.System7.LB;

namespace com.qualelix.System7.LB
{
    public class UtrwaloneDrzewoProduktow : Obiekt.ObiektTrwaly
    {
                        #region Konstruktory

        public UtrwaloneDrzewoProduktow()
            :base()
            { }

        /// <summary>
        /// The adnotacjeNiestandartowe argument fills AdnotacjeProdukcyjne. All three flags are
        /// bool, so the compiler cannot catch callers swapping kolorySpecjalne,
        /// nietypowaGruboscPlyty and adnotacjeNiestandartowe.
        /// </summary>
        public UtrwaloneDrzewoProduktow(bool kolorySpecjalne, bool nietypowaGruboscPlyty, bool adnotacjeNiestandartowe, ZamowienieWProdukcji zamowienieWProdukcji)
            : this()
        {
            _KolorySpecjalne = kolorySpecjalne;
            _NietypowaGruboscPlyty = nietypowaGruboscPlyty;
            _AdnotacjeProdukcyjne = adnotacjeNiestandartowe;
            _ZamowienieWProdukcji = zamowienieWProdukcji;
        }


        /// <summary>
        /// Runs the four-argument constructor first, then sets Uzytkownik. The shorter forms leave
        /// Uzytkownik null.
        /// </summary>
        public UtrwaloneDrzewoProduktow(bool kolorySpecjalne, bool nietypowaGruboscPlyty, bool adnotacjeNiestandartowe, ZamowienieWProdukcji zamowienieWProdukcji, Uzytkownik uzytkownik)
            :this(kolorySpecjalne, nietypowaGruboscPlyty, adnotacjeNiestandartowe, zamowienieWProdukcji)
        {
            _Uzytkownik = uzytkownik;
        }
        #endregion Konstruktory

        #region Pola

        private byte[] _Dane;

        private string _DaneXML;

        /// <summary>
        /// Reads DateTime.Now, local time with the time of day, once per instance at construction.
        /// The setter can replace it afterwards.
        /// </summary>
        private DateTime _DataUtworzenia = DateTime.Now;

        private bool _NietypowaGruboscPlyty;

        private bool _KolorySpecjalne;

        private bool _AdnotacjeProdukcyjne;

        private ZamowienieWProdukcji _ZamowienieWProdukcji;

        /// <summary>
        /// Starts false for every constructor, since none of them takes it as an argument.
        /// </summary>
        private bool _SkierowaneDoProdukcji = false;

        private Uzytkownik _Uzytkownik;

        #endregion Pola

        #region Właściwości

        /// <summary>
        /// An Obsolete attribute with false produces a compile warning, not an error, wherever Dane
        /// is used. Its message limits Dane to reading historical rows and sends writes to DaneXML.
        /// </summary>
        [Obsolete("Tylko do odczytu dla historycznych rekordów. Zapis drzewa tylko poprzez DaneXML", false)]
        virtual public byte[] Dane
        {
            get { return _Dane; }
            set { _Dane = value; }
        }

        /// <summary>
        /// Unlike Dane, this property is not virtual and produces no warning.
        /// </summary>
        public string DaneXML
        {
            get { return _DaneXML; }
            set { _DaneXML = value; }
        }


        public bool NietypowaGruboscPlyty
        {
            get { return _NietypowaGruboscPlyty; }
            set { _NietypowaGruboscPlyty = value; }
        }

        public bool KolorySpecjalne
        {
            get { return _KolorySpecjalne; }
            set { _KolorySpecjalne = value; }
        }

        public bool AdnotacjeProdukcyjne
        {
            get { return _AdnotacjeProdukcyjne; }
            set { _AdnotacjeProdukcyjne = value; }
        }

        public ZamowienieWProdukcji ZamowienieWProdukcji
        {
            get { return _ZamowienieWProdukcji; }
            set { _ZamowienieWProdukcji = value; }
        }

        public DateTime DataUtworzenia
        {
            get { return _DataUtworzenia; }
            set { _DataUtworzenia = value; }
        }

        public bool SkierowaneDoProdukcji
        {
            get { return _SkierowaneDoProdukcji; }
            set { _SkierowaneDoProdukcji = value; }
        }

        public Uzytkownik Uzytkownik
        {
            get { return _Uzytkownik; }
            set { _Uzytkownik = value; }
        } 
        #endregion Właściwości
    }
}
