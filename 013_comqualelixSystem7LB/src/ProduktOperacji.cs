using System.Collections.Generic;
using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB
{
    /// <summary>
    /// Produkt powstający lub zużywany w operacji produkcyjnej (formatka, drążek, akcesorium...).
    /// </summary>
    public class ProduktOperacji : ObiektTrwaly
    {
        private int _IdTypu;
        /// <summary>
        /// Identyfikator typu produktu ustawiany przez klasy pochodne (np. 14 - produkt do optymalizacji, 15 - obrzeże).
        /// </summary>
        public virtual int IdTypu
        {
            get { return _IdTypu; }
            set { _IdTypu = value; }
        }

        private string _Indeks = "";
        public virtual string Indeks
        {
            get { return _Indeks; }
            set { _Indeks = value; }
        }

        private string _Nazwa = "";
        public virtual string Nazwa
        {
            get { return _Nazwa; }
            set { _Nazwa = value; }
        }

        private decimal _Wymiar1;
        public virtual decimal Wymiar1
        {
            get { return _Wymiar1; }
            set { _Wymiar1 = value; }
        }

        private decimal _Wymiar2;
        public virtual decimal Wymiar2
        {
            get { return _Wymiar2; }
            set { _Wymiar2 = value; }
        }

        private decimal _Wymiar3;
        public virtual decimal Wymiar3
        {
            get { return _Wymiar3; }
            set { _Wymiar3 = value; }
        }

        private decimal _Ilosc;
        public virtual decimal Ilosc
        {
            get { return _Ilosc; }
            set { _Ilosc = value; }
        }

        private ZamowienieWProdukcji _ZamowienieWProdukcji;
        public virtual ZamowienieWProdukcji ZamowienieWProdukcji
        {
            get { return _ZamowienieWProdukcji; }
            set { _ZamowienieWProdukcji = value; }
        }

        private string _SzablonKoduKreskowego;
        public virtual string SzablonKoduKreskowego
        {
            get { return _SzablonKoduKreskowego; }
            set { _SzablonKoduKreskowego = value; }
        }

        private bool _OrientacjaWymagana;
        public virtual bool OrientacjaWymagana
        {
            get { return _OrientacjaWymagana; }
            set { _OrientacjaWymagana = value; }
        }

        private short _OrientacjaUstalona;
        public virtual short OrientacjaUstalona
        {
            get { return _OrientacjaUstalona; }
            set { _OrientacjaUstalona = value; }
        }

        private JednostkaMiary _JednostkaMiary;
        public virtual JednostkaMiary JednostkaMiary
        {
            get { return _JednostkaMiary; }
            set { _JednostkaMiary = value; }
        }

        /// <summary>
        /// Opis produktu: indeks i nazwa, np. "P-01 Bok".
        /// </summary>
        public virtual string Opis
        {
            get { return Indeks + " " + Nazwa; }
        }

        public ProduktOperacji()
        {
        }

        /// <summary>
        /// Kształt produktu; produkt ogólny nie ma kształtu (null), formatki zwracają swój.
        /// </summary>
        public virtual Ksztalt DajKsztalt()
        {
            return null;
        }

        /// <summary>
        /// Zwraca nową listę produktów powiązanych z tym produktem; produkt ogólny nie ma powiązanych,
        /// klasy pochodne dopisują swoje (np. folie szkła).
        /// </summary>
        public virtual List<ProduktOperacji> DajProduktyPowiazane()
        {
            return new List<ProduktOperacji>();
        }
    }
}
