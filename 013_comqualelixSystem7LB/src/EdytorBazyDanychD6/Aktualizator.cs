/*
 * Holds a set of on/off switches and a list of per-language configurations as plain data, with one
 * guarded integer setter as the only rule. Aktualizator keeps thirty-six boolean flags, each a
 * private field behind a public get/set property, plus a list of KonfiguracjaWersjiJezykowej that
 * starts empty. Each KonfiguracjaWersjiJezykowej extends ObiektTrwaly and stores language and
 * currency codes, VAT rate names, price list codes, footer lines and two string-keyed
 * dictionaries. Its PZCenyUzywanePodczasProjektowania keeps only 0 or 1 and turns any other value
 * into -1, which is read as not set. No member calls another, so properties may be set in any
 * order.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB.EdytorBazyDanychD6
{
	/// <summary>
	/// Every flag is independent. Each setter stores the value as given, with no validation and no
	/// check against other flags, so any mix of true and false can be held.
	/// </summary>
	public class Aktualizator
	{
		#region "Własności"
        /// <summary>
        /// Created empty so callers can Add without a null check. The setter stores the list
        /// reference as given: assigning null makes later reads return null, and an assigned list
        /// is shared with whoever passed it.
        /// </summary>
        public List<KonfiguracjaWersjiJezykowej> KonfiguracjeWersjiJezykowych { get; set; } = new List<KonfiguracjaWersjiJezykowej>();

        /// <summary>
        /// None of these bool fields has an initializer, so they start false and a new Aktualizator
        /// has every switch off until a setter is called.
        /// </summary>
        private bool _DomyslneWymiaryElementow;
        private bool _KalkulatoryZuzyciaSurowcowDlaTypu;
        private bool _KalkulatoryZuzyciaSurowcowWSkladnikach;
        private bool _WspolczynnikiCenoweDlaTypu;
        private bool _WspolczynnikiCenoweWSkladnikach;
        private bool _StanowiskoProdukcyjneSkladnika;
        private bool _KalkulatoryWymiaroweElementow;
        private bool _MaterialWiodacy;
        private bool _AgregacjaIlosci;
        private bool _DomyslnaReceptura;
        private bool _WlasneRecepturyZK;
        private bool _DomyslnaRecepturaSkrzydlaDrzwi;
        private bool _RecepturaSkrzydlaDrzwiRamiakiPolaczeniaIKaty;
        private bool _RecepturaSkrzydlaDrzwiWypelnieniaWlasneZK;
        private bool _MinimalneWartosciElementow;
        private bool _WystawaniePozaMargines;
        private bool _MarginesyDlaMocowanychElementow;
        private bool _WariantyWlasneWRecepturach;
        private bool _WartosciWariantow;
        private bool _RecepturaSkrzydlaDrzwiWspCenoweTypu;
        private bool _Mocowania;
        private bool _TypPzRecep;
        private bool _AktywnoscWariantow;
        private bool _Element_LiniaProduktowa;
        private bool _Element_Wymiary;
        private bool _Element_CenaMontazu;
        private bool _Element_Rabat;
        private bool _Element_DomyslnyMaterialObramowania;
        private bool _Element_DomyslnyMaterialWypelnienia;
        private bool _Element_Wycofany;
        private bool _Element_Usuniety;
        private bool _Element_PzRecep;
        private bool _Bibloteka_Cennik;
        private bool _Biblioteka_GlebokoscElementowWnetrza;
        private bool _Biblioteka_WymiaryWneki;
        private bool _Tlumaczenia_TekstyBazyDanych;

		/// <summary>
		/// Each property from here on passes straight through to its matching field above. Reading
		/// right after writing returns the written value, and nothing else is notified of the
		/// change.
		/// </summary>
		public bool DomyslneWymiaryElementow {
			get { return _DomyslneWymiaryElementow; }
			set { _DomyslneWymiaryElementow = value; }
		}
		public bool KalkulatoryZuzyciaSurowcowDlaTypu {
			get { return _KalkulatoryZuzyciaSurowcowDlaTypu; }
			set { _KalkulatoryZuzyciaSurowcowDlaTypu = value; }
		}
		public bool KalkulatoryZuzyciaSurowcowWSkladnikach {
			get { return _KalkulatoryZuzyciaSurowcowWSkladnikach; }
			set { _KalkulatoryZuzyciaSurowcowWSkladnikach = value; }
		}
		public bool WspolczynnikiCenoweDlaTypu {
			get { return _WspolczynnikiCenoweDlaTypu; }
			set { _WspolczynnikiCenoweDlaTypu = value; }
		}
		public bool WspolczynnikiCenoweWSkladnikach {
			get { return _WspolczynnikiCenoweWSkladnikach; }
			set { _WspolczynnikiCenoweWSkladnikach = value; }
		}
		public bool StanowiskoProdukcyjneSkladnika {
			get { return _StanowiskoProdukcyjneSkladnika; }
			set { _StanowiskoProdukcyjneSkladnika = value; }
		}
		public bool KalkulatoryWymiaroweElementow {
			get { return _KalkulatoryWymiaroweElementow; }
			set { _KalkulatoryWymiaroweElementow = value; }
		}
		public bool MaterialWiodacy {
			get { return _MaterialWiodacy; }
			set { _MaterialWiodacy = value; }
		}
		public bool AgregacjaIlosci {
			get { return _AgregacjaIlosci; }
			set { _AgregacjaIlosci = value; }
		}
		public bool DomyslnaReceptura {
			get { return _DomyslnaReceptura; }
			set { _DomyslnaReceptura = value; }
		}
		public bool WlasneRecepturyZK {
			get { return _WlasneRecepturyZK; }
			set { _WlasneRecepturyZK = value; }
		}
		public bool DomyslnaRecepturaSkrzydlaDrzwi {
			get { return _DomyslnaRecepturaSkrzydlaDrzwi; }
			set { _DomyslnaRecepturaSkrzydlaDrzwi = value; }
		}
		public bool RecepturaSkrzydlaDrzwiRamiakiPolaczeniaIKaty {
			get { return _RecepturaSkrzydlaDrzwiRamiakiPolaczeniaIKaty; }
			set { _RecepturaSkrzydlaDrzwiRamiakiPolaczeniaIKaty = value; }
		}
		public bool RecepturaSkrzydlaDrzwiWypelnieniaWlasneZK {
			get { return _RecepturaSkrzydlaDrzwiWypelnieniaWlasneZK; }
			set { _RecepturaSkrzydlaDrzwiWypelnieniaWlasneZK = value; }
		}
		public bool MinimalneWartosciElementow {
			get { return _MinimalneWartosciElementow; }
			set { _MinimalneWartosciElementow = value; }
		}
		public bool WystawaniePozaMargines {
			get { return _WystawaniePozaMargines; }
			set { _WystawaniePozaMargines = value; }
		}
		public bool MarginesyDlaMocowanychElementow {
			get { return _MarginesyDlaMocowanychElementow; }
			set { _MarginesyDlaMocowanychElementow = value; }
		}
		public bool WariantyWlasneWRecepturach {
			get { return _WariantyWlasneWRecepturach; }
			set { _WariantyWlasneWRecepturach = value; }
		}
		public bool WartosciWariantow {
			get { return _WartosciWariantow; }
			set { _WartosciWariantow = value; }
		}
		public bool RecepturaSkrzydlaDrzwiWspCenoweTypu {
			get { return _RecepturaSkrzydlaDrzwiWspCenoweTypu; }
			set { _RecepturaSkrzydlaDrzwiWspCenoweTypu = value; }
		}
		public bool Mocowania {
			get { return _Mocowania; }
			set { _Mocowania = value; }
		}
		public bool TypPzRecep {
			get { return _TypPzRecep; }
			set { _TypPzRecep = value; }
		}
		public bool AktywnoscWariantow {
			get { return _AktywnoscWariantow; }
			set { _AktywnoscWariantow = value; }
		}
		public bool Element_LiniaProduktowa {
			get { return _Element_LiniaProduktowa; }
			set { _Element_LiniaProduktowa = value; }
		}
		public bool Element_Wymiary {
			get { return _Element_Wymiary; }
			set { _Element_Wymiary = value; }
		}
		public bool Element_CenaMontazu {
			get { return _Element_CenaMontazu; }
			set { _Element_CenaMontazu = value; }
		}
		public bool Element_Rabat {
			get { return _Element_Rabat; }
			set { _Element_Rabat = value; }
		}
		public bool Element_DomyslnyMaterialObramowania {
			get { return _Element_DomyslnyMaterialObramowania; }
			set { _Element_DomyslnyMaterialObramowania = value; }
		}
		public bool Element_DomyslnyMaterialWypelnienia {
			get { return _Element_DomyslnyMaterialWypelnienia; }
			set { _Element_DomyslnyMaterialWypelnienia = value; }
		}
		public bool Element_Wycofany {
			get { return _Element_Wycofany; }
			set { _Element_Wycofany = value; }
		}
		public bool Element_Usuniety {
			get { return _Element_Usuniety; }
			set { _Element_Usuniety = value; }
		}
		public bool Element_PzRecep {
			get { return _Element_PzRecep; }
			set { _Element_PzRecep = value; }
		}
		public bool Bibloteka_Cennik {
			get { return _Bibloteka_Cennik; }
			set { _Bibloteka_Cennik = value; }
		}
		public bool Biblioteka_GlebokoscElementowWnetrza {
			get { return _Biblioteka_GlebokoscElementowWnetrza; }
			set { _Biblioteka_GlebokoscElementowWnetrza = value; }
		}
		public bool Biblioteka_WymiaryWneki {
			get { return _Biblioteka_WymiaryWneki; }
			set { _Biblioteka_WymiaryWneki = value; }
		}

		public bool Tlumaczenia_TekstyBazyDanych
		{
			get { return _Tlumaczenia_TekstyBazyDanych; }
			set { _Tlumaczenia_TekstyBazyDanych = value; }
		}
        #endregion
    }

	/// <summary>
	/// Nothing in this class keeps KodJezyka unique, so a list may hold two configurations with the
	/// same code and both are kept.
	/// </summary>
	public class KonfiguracjaWersjiJezykowej: ObiektTrwaly
	{
		/// <summary>
		/// String fields start as string.Empty rather than null, so a new object reads as empty
		/// text everywhere. The setters still store whatever they receive, null included.
		/// </summary>
		private string _KodJezyka = string.Empty;
		private string _DomyslnaStawkaVAT = string.Empty;
		private string _DomyslnaStawkaVAT2 = string.Empty;
		/// <summary>
		/// UseVAT2 starts false. It is stored separately from DomyslnaStawkaVAT2, and this class
		/// does not tie the two together.
		/// </summary>
		private bool _UseVAT2 = false;
        public bool UseVAT2
        {
            get { return _UseVAT2; }
            set { _UseVAT2 = value; }
        }
		/// <summary>
		/// Both dictionaries start empty and use the default string comparer, which is ordinal and
		/// case-sensitive, so keys "A" and "a" are distinct. The setters swap the whole instance
		/// and accept null.
		/// </summary>
		private Dictionary<string, string> _CennikiWBibliotekach = new Dictionary<string, string>();
		/// <summary>
		/// Values are decimals with no range check here, and nothing in this class checks the
		/// DomyslnaStawkaVAT strings against these keys.
		/// </summary>
		private Dictionary<string, decimal> _DostepneStawkiVAT = new Dictionary<string, decimal>();
		private string _CennikUslugKod = string.Empty;
        private string _CennikMontazuKod = string.Empty;

        private string _KodWaluty = string.Empty;
        public string KodWaluty
        {
            get { return _KodWaluty; }
            set { _KodWaluty = value; }
        }
		private string _PunktSprzedazy = string.Empty;
		private string _InformacjeWStopceLinia1 = string.Empty;
		private string _InformacjeWStopceLinia2 = string.Empty;

		private string _ZmTekstUzytkownika = string.Empty;
		private string _ZmStawkaVATZamowieniaBezMontazu = string.Empty;
		private string _ZmStawkaVATZamowieniaZMontazem = string.Empty;
        private string _SpStawkaVATUzywanaPrzyImporcieZamowienia = string.Empty;

		/// <summary>
		/// -1 is the not-set sentinel. The field starts at it, so
		/// PZCenyUzywanePodczasProjektowania_Ustawione is false on a new object until 0 or 1 is
		/// assigned.
		/// </summary>
		private int _PZCenyUzywanePodczasProjektowania = -1;
		private string _PZCennikUslugKod = string.Empty;
		private string _PZDomyslnyMaterialElementowWnetrzaKod = string.Empty;
		private string _PZDomyslnyMaterialElementowZewnetrzaKod = string.Empty;

        #region "Własności"
        public string KodJezyka
        {
            get { return _KodJezyka; }
            set { _KodJezyka = value; }
        }

        /// <summary>
        /// Held as text, not a decimal, with no parsing or format check in this class.
        /// </summary>
        public string DomyslnaStawkaVAT
        {
            get { return _DomyslnaStawkaVAT; }
            set { _DomyslnaStawkaVAT = value; }
        }

		public string DomyslnaStawkaVAT2
		{
			get { return _DomyslnaStawkaVAT2; }
			set { _DomyslnaStawkaVAT2 = value; }
		}

        /// <summary>
        /// Returns the live dictionary, not a copy, so callers can add or remove entries directly
        /// and every later reader sees the change.
        /// </summary>
        public Dictionary<string, string> CennikiWBibliotekach
        {
            get { return _CennikiWBibliotekach; }
            set { _CennikiWBibliotekach = value; }
        }

        public Dictionary<string, decimal> DostepneStawkiVAT
        {
            get { return _DostepneStawkiVAT; }
            set { _DostepneStawkiVAT = value; }
        }

        public string CennikUslugKod
        {
            get { return _CennikUslugKod; }
            set { _CennikUslugKod = value; }
        }

		public string CennikMontazuKod
		{
			get { return _CennikMontazuKod; }
			set { _CennikMontazuKod = value; }
		}

        public string PunktSprzedazy
        {
            get { return _PunktSprzedazy; }
            set { _PunktSprzedazy = value; }
        }

        public string InformacjeWStopceLinia1
        {
            get { return _InformacjeWStopceLinia1; }
            set { _InformacjeWStopceLinia1 = value; }
        }

        public string InformacjeWStopceLinia2
        {
            get { return _InformacjeWStopceLinia2; }
            set { _InformacjeWStopceLinia2 = value; }
        }

        public string ZmTekstUzytkownika
        {
            get { return _ZmTekstUzytkownika; }
            set { _ZmTekstUzytkownika = value; }
        }

        /// <summary>
        /// These two order VAT strings are independent of each other. Nothing here makes either
        /// fall back to DomyslnaStawkaVAT when empty.
        /// </summary>
        public string ZmStawkaVATZamowieniaBezMontazu
        {
            get { return _ZmStawkaVATZamowieniaBezMontazu; }
            set { _ZmStawkaVATZamowieniaBezMontazu = value; }
        }

        public string ZmStawkaVATZamowieniaZMontazem
        {
            get { return _ZmStawkaVATZamowieniaZMontazem; }
            set { _ZmStawkaVATZamowieniaZMontazem = value; }
        }

		public string SpStawkaVATUzywanaPrzyImporcieZamowienia
		{
			get { return _SpStawkaVATUzywanaPrzyImporcieZamowienia; }
			set { _SpStawkaVATUzywanaPrzyImporcieZamowienia = value; }
		}

		/// <summary>
		/// The getter returns the raw field, so callers see -1 rather than an exception when the
		/// value was never set or was rejected.
		/// </summary>
		public int PZCenyUzywanePodczasProjektowania
		{
			get { return _PZCenyUzywanePodczasProjektowania; }
			set
			{
				// Only 0 and 1 are kept. Any other value, such as 2 or -5, is stored as -1, so an
				// out-of-range assignment silently clears an earlier setting instead of throwing:
				// set 1, then 2, and the getter returns -1.
				if (value >= 0 && value <= 1)
				{
					_PZCenyUzywanePodczasProjektowania = value;
				}
				else
				{
					_PZCenyUzywanePodczasProjektowania = -1;
				}
			}
		}

		public bool PZCenyUzywanePodczasProjektowania_Ustawione
		{
			// True exactly when the stored value is 0 or 1, since the setter lets nothing else
			// through but -1. After setting 0 this is true; after setting 7 it is false.
			get { return _PZCenyUzywanePodczasProjektowania != -1; }
		}

		public string PZCennikUslugKod
		{
			get { return _PZCennikUslugKod; }
			set { _PZCennikUslugKod = value; }
		}

		public string PZDomyslnyMaterialElementowWnetrzaKod
		{
			get { return _PZDomyslnyMaterialElementowWnetrzaKod; }
			set { _PZDomyslnyMaterialElementowWnetrzaKod = value; }
		}

		public string PZDomyslnyMaterialElementowZewnetrzaKod
		{
			get { return _PZDomyslnyMaterialElementowZewnetrzaKod; }
			set { _PZDomyslnyMaterialElementowZewnetrzaKod = value; }
		}
        #endregion
    }
}
