/*
 * Describes one NPW raw-material item: two dimensions, a barcode, a material index, a piece count,
 * an internal number, the integers Kategoria, Rezerwacja, NumerKolejnyPozycji, Priorytet and
 * JakoscPlyty, and a string array Dane. The class is serializable, but Dane is excluded. After
 * binary serialization and deserialization Dane comes back null, while every other field keeps its
 * value.
 */
using System;
using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB
{
    [Serializable()]
    public class SurowiecNPWHPO : ObiektTrwaly
    {
        public virtual decimal Wymiar1
        {
            get { return _Wymiar1; }
            set { _Wymiar1 = value; }
        }	        

        public virtual decimal Wymiar2
        {
            get { return _Wymiar2; }
            set { _Wymiar2 = value; }
        }	        


        public virtual string KodKreskowy
        {
            get { return _KodKreskowy; }
            set { _KodKreskowy = value; }
        }

        public virtual string IndeksMaterialu
        {
            get { return _IndeksMaterialu; }
            set { _IndeksMaterialu = value; }
        }

        public int LiczbaSztuk
        {
            get { return _LiczbaSztuk; }
            set { _LiczbaSztuk = value; }
        }

        public int NumerWewnetrznySurowca
        {
            get { return _NumerWewnetrznySurowca; }
            set { _NumerWewnetrznySurowca = value; }
        }

        /// <summary>
        /// dane kod QR
        /// </summary>
        [NonSerialized()]
        private string[] _Dane;

        /// <summary>
        /// The getter returns the stored array itself, so a caller changing its elements changes
        /// this object's data.
        /// </summary>
        public string[] Dane
        {
            get { return _Dane; }
            set { _Dane = value; }
        }				

        public int Kategoria
        {
            get { return _Kategoria; }
            set { _Kategoria = value; }
        }

        public int Rezerwacja
        {
            get { return _Rezerwacja; }
            set { _Rezerwacja = value; }
        }

        public int NumerKolejnyPozycji
        {
            get { return _NumerKolejnyPozycji; }
            set { _NumerKolejnyPozycji = value; }
        }

        public int Priorytet
        {
            get { return _Priorytet; }
            set { _Priorytet = value; }
        }

        public int JakoscPlyty
        {
            get { return _JakoscPlyty; }
            set { _JakoscPlyty = value; }
        }

        #region ATRYBUTY PRYWATNE
        
        /// <summary>
        /// Szerokosc materiału
        /// </summary>
        private decimal _Wymiar1;

        /// <summary>
        /// Dlugosc materiału
        /// </summary>
        private decimal _Wymiar2;

        private string _KodKreskowy;

        private string _IndeksMaterialu;

        private Int32 _LiczbaSztuk;

        private int _NumerWewnetrznySurowca;

        private Int32 _Kategoria;

        private Int32 _Rezerwacja;

        private Int32 _NumerKolejnyPozycji;

        /// <summary>
        /// Priorytet and JakoscPlyty start at 9, unlike the other integers, which start at 0, so a
        /// fresh instance already carries these values.
        /// </summary>
        private Int32 _Priorytet = 9;

        private Int32 _JakoscPlyty = 9;

        #endregion

    }
}
