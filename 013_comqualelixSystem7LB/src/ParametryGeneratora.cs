using System;

namespace com.qualelix.System7.LB
{
    /// <summary>
    /// Klasa z danymi o produkcie używanymi przez generatory
    /// </summary>
    public class ParametryGeneratora
    {
        //
        // Nazwy parametrów używane w skryptach
        //
        public const string INDEKS = "INDEKS";
        /// <summary>
        /// These names are the keys generator scripts use to look up values, so renaming a string
        /// value breaks scripts that read it even though the C# constant name stays the same.
        /// </summary>
        public const string NAZWA = "NAZWA";
        public const string ILOSC = "ILOSC";
        public const string JEDNOSTKA_MIARY = "JEDNOSTKA_MIARY";
        public const string ILOSC_SZTUK = "ILOSC_SZTUK";
        public const string ILOSC_ODPADU = "ILOSC_ODPADU";
        public const string WYMIAR_1 = "WYMIAR_1";
        public const string WYMIAR_2 = "WYMIAR_2";
        public const string WYMIAR_3 = "WYMIAR_3";
        public const string WYMIAR_1_PRZYGOTOWKI = "WYMIAR_1_PRZYGOTOWKI";
        public const string WYMIAR_2_PRZYGOTOWKI = "WYMIAR_2_PRZYGOTOWKI";
        public const string WYMIAR_3_PRZYGOTOWKI = "WYMIAR_3_PRZYGOTOWKI";
        public const string KAT_CIECIA_1 = "KAT_CIECIA_1";
        public const string KAT_CIECIA_2 = "KAT_CIECIA_2";
        public const string KSZTALT = "KSZTALT";
        public const string OPIS = "OPIS";
        public const string ORIENTACJA = "ORIENTACJA";
        public const string DANE = "DANE";
        public const string DLUGOSC_OKLEINY_PROSTOLINIOWEJ = "DLUGOSC_OKLEINY_PROSTOLINIOWEJ";
        public const string DLUGOSC_OKLEINY_KRZYWOLINIOWEJ = "DLUGOSC_OKLEINY_KRZYWOLINIOWEJ";
        public const string ILOSC_OKLEJEN_PROSTOLINIOWYCH = "ILOSC_OKLEJEN_PROSTOLINIOWYCH";
        public const string ILOSC_OKLEJEN_KRZYWOLINIOWYCH = "ILOSC_OKLEJEN_KRZYWOLINIOWYCH";
        /// <summary>
        /// The key strings for P1, P2 and R1 to R6 have no underscore even though the constant
        /// names do, so the script sees "P1", not "P_1".
        /// </summary>
        public const string P_1 = "P1";
        public const string P_2 = "P2";
        public const string R_1 = "R1";
        public const string R_2 = "R2";
        public const string R_3 = "R3";
        public const string R_4 = "R4";
        public const string R_5 = "R5";
        public const string R_6 = "R6";
        public const string TYP_KSZTALTU = "TYP_KSZTALTU";
        public const string MPR = "MPR";
        public const string TYP_PRODUKTU = "TYP_PRODUKTU";
        public const string ZNACZNIKI = "ZNACZNIKI";
        public const string PARAMETRY_PRODUKCYJNE = "PARAMETRY_PRODUKCYJNE";
        /// <summary>
        /// The constant name is spelled ANDOTACJE while its value is ADNOTACJE; scripts match on
        /// the value.
        /// </summary>
        public const string ANDOTACJE_PRODUKCYJNE = "ADNOTACJE_PRODUKCYJNE";
        public const string ANDOTACJE_MONTAZOWE = "ADNOTACJE_MONTAZOWE";
        public const string RAFIXL_D6 = "RAFIXL_D6";
        public const string RAFIXR_D6 = "RAFIXR_D6";
        public const string A_WYKID_D6 = "A_WYKID_D6";
        public const string B_WYKID_D6 = "B_WYKID_D6";
        public const string C_WYKID_D6 = "C_WYKID_D6";
        public const string D_WYKID_D6 = "D_WYKID_D6";
        public const string A_D6 = "A_D6";
        public const string B_D6 = "B_D6";
        public const string C_D6 = "C_D6";
        public const string D_D6 = "D_D6";
        public const string ALFA_D6 = "ALFA_D6";
        public const string BETA_D6 = "BETA_D6";
        /// <summary>
        /// Unlike the other D6 keys, this value has no _D6 suffix, so scripts look it up as plain
        /// "PARAMS".
        /// </summary>
        public const string PARAMS_D6 = "PARAMS";
        public const string OPIS_Z_RECEPTURY_D6 = "OPIS_Z_RECEPTURY_D6";

               #region POLA PRYWATNE
        private string _Indeks = string.Empty;
        private decimal _Ilosc = 0;
        private string _JednostkaMiary = string.Empty;
        /// <summary>
        /// The piece count starts at 1, not 0, so an object that is never set still counts as one
        /// piece.
        /// </summary>
        private int _IloscSztuk = 1;
        private decimal _IloscOdpadu = 0;
        private decimal _Wymiar1 = 0;
        private decimal _Wymiar2 = 0;
        private decimal _Wymiar3 = 0;
        private decimal _Wymiar1Przygotowki = 0;
        private decimal _Wymiar2Przygotowki = 0;
        private decimal _Wymiar3Przygotowki = 0;
        /// <summary>
        /// Both cutting angles start at 90, which is taken to be inside the range
        /// WezelProduktu.SprawdzZakresKataCiecia accepts, because the setters would reject anything
        /// else.
        /// </summary>
        private int _KatCiecia1 = 90;
        private int _KatCiecia2 = 90;
        private string _Ksztalt = string.Empty;
        private string _Opis = string.Empty;
        private short _Orientacja = 0;
        /// <summary>
        /// This is the only string field left null by default, so readers of Dane must handle null
        /// where other strings give an empty value.
        /// </summary>
        private string _Dane;
        private decimal _DlugoscOkleinyProstoliniowej = 0;
        private decimal _DlugoscOkleinyKrzywoliniowej = 0;
        private int _IloscOklejenProstoliniowych = 0;
        private int _IloscOklejenKrzywoliniowych = 0;
        private int _P1 = 0;
        private int _P2 = 0;
        private int _R1 = 0;
        private int _R2 = 0;
        private int _R3 = 0;
        private int _R4 = 0;
        private int _R5 = 0;
        private int _R6 = 0;
        /// <summary>
        /// The two type fields keep their default enum values until set.
        /// </summary>
        private TypKsztaltu _TypKsztaltu;
        private TypProdukcyjnyWSystem7 _TypProdukcyjny;
        /// <summary>
        /// Zero here means no element uid has been assigned yet.
        /// </summary>
        private long _UidElementu = 0;
        private string _NazwaElementu = string.Empty;
        private int _RafixL_D6 = 0;
        private int _RafixR_D6 = 0;
        private string _A_WykId_D6 = string.Empty;
        private string _B_WykId_D6 = string.Empty;
        private string _C_WykId_D6 = string.Empty;
        private string _D_WykId_D6 = string.Empty;
        private int _Ai_D6 = 0;
        private int _Bi_D6 = 0;
        private int _Ci_D6 = 0;
        private int _Di_D6 = 0;
        private int _Alfa_D6 = 0;
        private int _Beta_D6 = 0;
        private string _Params_d6 = string.Empty;
        private string _OpisZRecepturyD6 = string.Empty;
        private string _Mpr = string.Empty;
        private string _AdnotacjeProdukcyjne = string.Empty;
        private string _AdnotacjeMontazowe = string.Empty;
	      #endregion

        /// <summary>
        /// Indeks (z ERP possible)
        /// </summary>
        public string Indeks { get { return _Indeks; } set { _Indeks = value; } }

        /// <summary>
        /// Ilość elementów
        /// </summary>
        public decimal Ilosc { get { return _Ilosc; } set { _Ilosc = value; } }

        /// <summary>
        /// Jednostka miary (z ERP possible)
        /// </summary>
        public string JednostkaMiary { get { return _JednostkaMiary; } set { _JednostkaMiary = value; } }

        /// <summary>
        /// Ilość sztuk (używane tylko w progamie grupującym)
        /// </summary>
        public int IloscSztuk { get { return _IloscSztuk; } set { _IloscSztuk = value; } }
        
        /// <summary>
        /// Wartość odpadu (używane tylko w programie optymalizującym program cięcia)
        /// </summary>
        public decimal IloscOdpadu { get { return _IloscOdpadu; } set { _IloscOdpadu = value; } }

        /// <summary>
        /// Wymiar 1 (używane tylko w progamie grupującym)
        /// </summary>
        public decimal Wymiar1 { get { return _Wymiar1; } set { _Wymiar1 = value; } }

        /// <summary>
        /// Wymiar 2 (używane tylko w progamie grupującym)
        /// </summary>
        public decimal Wymiar2 { get { return _Wymiar2; } set { _Wymiar2 = value; } }

        /// <summary>
        /// Wymiar 3 (używane tylko w progamie grupującym)
        /// </summary>
        public decimal Wymiar3{ get { return _Wymiar3; } set { _Wymiar3 = value; } }

        /// <summary>
        /// Wymiar 1 przygotówki (używane tylko w progamie grupującym)
        /// </summary>
        public decimal Wymiar1Przygotowki { get { return _Wymiar1Przygotowki; } set { _Wymiar1Przygotowki = value; } }

        /// <summary>
        /// Wymiar 2 przygotówki (używane tylko w progamie grupującym)
        /// </summary>
        public decimal Wymiar2Przygotowki { get { return _Wymiar2Przygotowki; } set { _Wymiar2Przygotowki = value; } }

        /// <summary>
        /// Wymiar 3 przygotówki (używane tylko w progamie grupującym)
        /// </summary>
        public decimal Wymiar3Przygotowki { get { return _Wymiar3Przygotowki; } set { _Wymiar3Przygotowki = value; } }

        /// <summary>
        /// Kąt cięcia 1 (używane tylko w progamie grupującym)
        /// </summary>
        public int KatCiecia1 
        { 
            get
            {
                return _KatCiecia1;
            } 
            set 
            { 
                // An out-of-range angle throws and leaves the old value in place, so a failed
                // assignment never stores a bad angle.
                if (WezelProduktu.SprawdzZakresKataCiecia(value))
                    _KatCiecia1 = value; 
                else
                    throw new System.ArgumentOutOfRangeException();
            } 
        }

        /// <summary>
        /// Kąt cięcia 2 (używane tylko w progamie grupującym)
        /// </summary>
        public int KatCiecia2 
        { 
            get
            {
                return _KatCiecia2;
            } 
            set 
            {
                // Same range rule as KatCiecia1: the value is stored only if WezelProduktu accepts
                // it, otherwise it throws and nothing changes.
                if (WezelProduktu.SprawdzZakresKataCiecia(value))
                    _KatCiecia2 = value;
                else
                    throw new System.ArgumentOutOfRangeException();
            } 
        }

        /// <summary>
        /// Kształt elementu (używane tylko w progamie grupującym)
        /// </summary>
        public string Ksztalt { get { return _Ksztalt; } set { _Ksztalt = value; } }
        
        /// <summary>
        /// Opis (używane tylko w progamie grupującym)
        /// </summary>
        public string Opis { get { return _Opis; } set { _Opis = value; } }
        
        /// <summary>
        /// Orientacja is passed on as a raw short with no range check.
        /// </summary>
        public short Orientacja { get { return _Orientacja; } set { _Orientacja = value; } }
        
        /// <summary>
        /// Dane returns null until it is assigned.
        /// </summary>
        public string Dane { get { return _Dane; } set { _Dane = value; } }

        /// <summary>
        /// Długość oklein prostoliniowych
        /// </summary>
        public decimal DlugoscOkleinyProstoliniowej { get { return _DlugoscOkleinyProstoliniowej; } set { _DlugoscOkleinyProstoliniowej = value; } }
        
        /// <summary>
        /// Długość oklein krzywoliniowych
        /// </summary>
        public decimal DlugoscOkleinyKrzywoliniowej { get { return _DlugoscOkleinyKrzywoliniowej; } set { _DlugoscOkleinyKrzywoliniowej = value; } }
        
        /// <summary>
        /// Ilość oklejen prostoliniowych
        /// </summary>
        public int IloscOklejenProstoliniowych { get { return _IloscOklejenProstoliniowych; } set { _IloscOklejenProstoliniowych = value; } }
        
        /// <summary>
        /// Ilość oklejen krzywoliniowych
        /// </summary>
        public int IloscOklejenKrzywoliniowych { get { return _IloscOklejenKrzywoliniowych; } set { _IloscOklejenKrzywoliniowych = value; } }

        #region P1-2, R1-6
        /// <summary>
        /// Parametr P1
        /// </summary>
        public int P1 { get { return _P1; } set { _P1 = value; } }

        /// <summary>
        /// Parametr P2
        /// </summary>
        public int P2 { get { return _P2; } set { _P2 = value; } }

        /// <summary>
        /// Parametr R1
        /// </summary>
        public int R1 { get { return _R1; } set { _R1 = value; } }

        /// <summary>
        /// Parametr R2
        /// </summary>
        public int R2 { get { return _R2; } set { _R2 = value; } }

        /// <summary>
        /// Parametr R3
        /// </summary>
        public int R3 { get { return _R3; } set { _R3 = value; } }

        /// <summary>
        /// Parametr R4
        /// </summary>
        public int R4 { get { return _R4; } set { _R4 = value; } }

        /// <summary>
        /// Parametr R5
        /// </summary>
        public int R5 { get { return _R5; } set { _R5 = value; } }

        /// <summary>
        /// Parametr R6
        /// </summary>
        public int R6 { get { return _R6; } set { _R6 = value; } }
        #endregion
        
        /// <summary>
        /// Typ kształtu
        /// </summary>
        public TypKsztaltu TypKsztaltu { get { return _TypKsztaltu; } set { _TypKsztaltu = value; } }
        
        /// <summary>
        /// Typ produkcyjny
        /// </summary>
        public TypProdukcyjnyWSystem7 TypProdukcyjny { get { return _TypProdukcyjny; } set { _TypProdukcyjny = value; } }
        
        /// <summary>
        /// Uid elementu (używane tylko w progamie grupującym)
        /// </summary>
        public long UidElementu { get { return _UidElementu; } set { _UidElementu = value; } }

        /// <summary>
        /// Nazwa elementu (używane tylko w grupowaniu)
        /// </summary>
        public string NazwaElementu { get { return _NazwaElementu; } set { _NazwaElementu = value; } }

        #region Pola używane w systemach Vitron
        /// <summary>
        /// Flaga RafixL używana w systemie Vitron
        /// </summary>
        public int RafixL_D6 { get { return _RafixL_D6; } set { _RafixL_D6 = value; } }

        /// <summary>
        /// Flaga RafixR używana w systemie Vitron
        /// </summary>
        public int RafixR_D6 { get { return _RafixR_D6; } set { _RafixR_D6 = value; } }

        /// <summary>
        /// Nazwa wiercenia x w punkcie (0;0;0) używana w systemie Vitron
        /// </summary>
        public string A_WykId_D6 { get { return _A_WykId_D6; } set { _A_WykId_D6 = value; } }
        
        /// <summary>
        /// Nazwa wiercenia y w punkcie (0;0;0) używana w systemie Vitron
        /// </summary>
        public string B_WykId_D6 { get { return _B_WykId_D6; } set { _B_WykId_D6 = value; } }
        
        /// <summary>
        /// Nazwa wiercenia x w punkcie (Xmax;Ymax;0) używana w systemie Vitron
        /// </summary>
        public string C_WykId_D6 { get { return _C_WykId_D6; } set { _C_WykId_D6 = value; } }
        
        /// <summary>
        /// Nazwa wiercenia y w punkcie (Xmax;Ymax;0) używana w systemie Vitron
        /// </summary>
        public string D_WykId_D6 { get { return _D_WykId_D6; } set { _D_WykId_D6 = value; } }
        
        /// <summary>
        /// x wiercenia w (0;0;0) używana w systemie Vitron
        /// </summary>
        public int Ai_D6 { get { return _Ai_D6; } set { _Ai_D6 = value; } }
        
        /// <summary>
        /// y wiercenia w (0;0;0) używana w systemie Vitron
        /// </summary>
        public int Bi_D6 { get { return _Bi_D6; } set { _Bi_D6 = value; } }
        
        /// <summary>
        /// x wiercenia w (Xmax;Ymax;0) używana w systemie Vitron
        /// </summary>
        public int Ci_D6 { get { return _Ci_D6; } set { _Ci_D6 = value; } }
        
        /// <summary>
        /// y wiercenia w (Xmax;Ymax;0) używana w systemie Vitron
        /// </summary>
        public int Di_D6 { get { return _Di_D6; } set { _Di_D6 = value; } }
        
        /// <summary>
        /// Kąt obrotu wiercenia w (0;0;0) używana w systemie Vitron
        /// </summary>
        public int Alfa_D6 { get { return _Alfa_D6; } set { _Alfa_D6 = value; } }
        
        /// <summary>
        /// Kąt obrotu wiercenia w (Xmax;Ymax;0) używana w systemie Vitron
        /// </summary>
        public int Beta_D6 { get { return _Beta_D6; } set { _Beta_D6 = value; } }
        
        /// <summary>
        /// Parametry używane w systemie Vitron
        /// </summary>
        public string Params_d6 { get { return _Params_d6; } set { _Params_d6 = value; } }
        
        /// <summary>
        /// Opis z receptury używana w systemie Vitron
        /// </summary>
        public string OpisZRecepturyD6 { get { return _OpisZRecepturyD6; } set { _OpisZRecepturyD6 = value; } }

        /// <summary>
        /// Plik matryca MPR (używane w systemach vitron)
        /// </summary>
        public string Mpr { get { return _Mpr; } set { _Mpr = value; } }
        #endregion

        #region Pola używane w produkcji
        /// <summary>
        /// Adnotacje do wygenerowania podczas produkcji
        /// </summary>
        public string AdnotacjeProdukcyjne { get { return _AdnotacjeProdukcyjne; } set { _AdnotacjeProdukcyjne = value; } }

        /// <summary>
        /// Adnotacje do wyświetlenia podczas montażu mebla
        /// </summary>
        public string AdnotacjeMontazowe { get { return _AdnotacjeMontazowe; } set { _AdnotacjeMontazowe = value; } }
        #endregion
    }
}
