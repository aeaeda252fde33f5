/*
 * Holds a large set of configuration values as plain properties: most are a private field paired
 * with a public accessor that reads and writes it without checks, so any value is kept as given,
 * including null strings, negative numbers or empty text. Field initializers supply defaults when
 * an instance is constructed, and the values change only through their setters afterwards. One
 * read-only flag, UzywajSystemuAX, is computed from SystemMagazynowoHandlowy rather than stored.
 * Two static methods convert a list of dates to an XML string and back, and read a null or empty
 * string as an empty list.
 */
using System;

namespace com.qualelix.System7.LB
{
	/// <summary>
	/// Derives from com.qualelix.System7.Obiekt.ObiektTrwaly. Apart from UzywajSystemuAX, no member
	/// reads another member's field, so setting one property never alters the value another
	/// property returns.
	/// </summary>
	public class ParametryBazy : com.qualelix.System7.Obiekt.ObiektTrwaly
	{
		#region Definicje parameters

		/// <summary>
		/// Auto-property with a compiler-generated backing field; it is null until assigned, like
		/// every string property here that has no initializer.
		/// </summary>
		public string KodSerweraCR{ get; set; }


		/// <summary>
		/// Starts as "PL", so a fresh instance reports that value until the setter replaces it; the
		/// setter accepts null or empty text unchanged.
		/// </summary>
		private string _Kraj = "PL";
		public string Kraj  
		{
			get { return _Kraj; }
			set { _Kraj = value; }
		}
		#endregion

		#region Definicje parameters

		private long _IdentyfikatorBazy;
		/// <summary>
		/// Declared virtual, as are several other accessors below, so a derived type can override
		/// both get and set; the field itself starts at 0.
		/// </summary>
		public virtual long IdentyfikatorBazy 
		{
			get { return this._IdentyfikatorBazy; }
			set { this._IdentyfikatorBazy = value; }
		}
		#endregion

		#region Definicje parameters

		private string _IdentyfikatorDomenowy;
		public virtual string IdentyfikatorDomenowy 
		{
			get { return this._IdentyfikatorDomenowy; }
			set { this._IdentyfikatorDomenowy = value; }
		}
		#endregion

		#region Definicje parameters

		/// <summary>
		/// Holds a JednostkaMiary reference that starts as null. It is kept apart from
		/// JednostkaWagiKod: assigning one leaves the other as it was, so code that changes the
		/// unit must set both if they are meant to match.
		/// </summary>
		private JednostkaMiary _JednostkaWagi;
		public JednostkaMiary JednostkaWagi 
		{
			get { return _JednostkaWagi; }
			set {  _JednostkaWagi = value; }
		}
		#endregion

		#region Definicje parameters

		/// <summary>
		/// Starts as string.Empty rather than null, so string calls on a new instance do not throw
		/// until someone assigns null.
		/// </summary>
		private string _JednostkaWagiKod = string.Empty;
		public virtual string JednostkaWagiKod 
		{
			get { return _JednostkaWagiKod; }
			set {  _JednostkaWagiKod = value; }
		}
		#endregion

		#region Definicje parameters

		private string _SerwerD6;
		public virtual string SerwerD6 
		{
			get { return _SerwerD6; }
			set {  _SerwerD6 = value; }
		}
		#endregion

		#region Definicje parameters

		private string _SerwerCutRite;
		public virtual string SerwerCutRite 
		{
			get { return _SerwerCutRite; }
			set {  _SerwerCutRite = value; }
		}
		#endregion

		#region Definicje parameters

		/// <summary>
		/// Connection text is stored verbatim and is null by default; nothing here parses or
		/// validates it.
		/// </summary>
		private string _CutRiteParametryPolaczeniaOLE;
		public string CutRiteParametryPolaczeniaOLE 
		{
			get {  return _CutRiteParametryPolaczeniaOLE; }
			set {  _CutRiteParametryPolaczeniaOLE = value; }
		}
		#endregion

		#region Definicje parameters

		private string _KatalogEksportuDoOptymalizatoraZewnetrznego;
		public virtual string KatalogEksportuDoOptymalizatoraZewnetrznego 
		{
			get { return _KatalogEksportuDoOptymalizatoraZewnetrznego; }
			set {  _KatalogEksportuDoOptymalizatoraZewnetrznego = value; }
		}
		#endregion

		#region Definicje parameters

		/// <summary>
		/// Like CutRiteParametryPolaczeniaOLE, this is an unparsed string that starts as null;
		/// D6ParametryPolaczeniaHandlDodatkowa further down is a separate value with its own field.
		/// </summary>
		private string _D6ParametryPolaczeniaHandl;
		public string D6ParametryPolaczeniaHandl 
		{
			get { return _D6ParametryPolaczeniaHandl; }
			set {  _D6ParametryPolaczeniaHandl = value; }
		}
		#endregion

		#region Definicje parameters

		/// <summary>
		/// The D6 identifiers start at 0 because they have no initializer, except
		/// D6IdJednostkiMiarySztuka, which starts at 1. The three *BazaDodatkowa counterparts
		/// further down are plain int fields that also start at 0.
		/// </summary>
		private int _D6IdTypuDokumentuMMP;
		public int D6IdTypuDokumentuMMP 
		{
			get { return _D6IdTypuDokumentuMMP; }
			set {  _D6IdTypuDokumentuMMP = value; }
		}
		#endregion

		#region Definicje parameters

		/// <summary>
		/// Stored as long, while the matching D6IdMagazynuHurtowegoBazaDodatkowa is an int; copying
		/// this value into that one needs an explicit cast and can overflow for values above
		/// int.MaxValue.
		/// </summary>
		private long _D6IdMagazynuHurtowego;
		public long D6IdMagazynuHurtowego 
		{
			get { return _D6IdMagazynuHurtowego; }
			set {  _D6IdMagazynuHurtowego = value; }
		}
		#endregion

		#region Definicje parameters

		private long _D6IdMagazynuProdukcyjnego;
		public long D6IdMagazynuProdukcyjnego 
		{
			get { return _D6IdMagazynuProdukcyjnego; }
			set {  _D6IdMagazynuProdukcyjnego = value; }
		}
		#endregion

		#region Definicje parameters

		/// <summary>
		/// The only D6 identifier with a non-zero default, 1; every other D6 id starts at 0.
		/// </summary>
		private int _D6IdJednostkiMiarySztuka = 1;
		public int D6IdJednostkiMiarySztuka 
		{
			get { return _D6IdJednostkiMiarySztuka; }
			set {  _D6IdJednostkiMiarySztuka = value; }
		}
		#endregion

		#region Definicje parameters

		/// <summary>
		/// First of seven PodgladWydruku* flags. All are plain bools that start false and do not
		/// depend on one another.
		/// </summary>
		private bool _PodgladWydrukuEtykietyProduktuOperacji;
		public bool PodgladWydrukuEtykietyProduktuOperacji 
		{
			get { return _PodgladWydrukuEtykietyProduktuOperacji; }
			set {  _PodgladWydrukuEtykietyProduktuOperacji = value; }
		}
		#endregion

		#region Definicje parameters

		private bool _PodgladWydrukuEtykietyUzytkownika;
		public bool PodgladWydrukuEtykietyUzytkownika 
		{
			get { return _PodgladWydrukuEtykietyUzytkownika; }
			set {  _PodgladWydrukuEtykietyUzytkownika = value; }
		}
		#endregion

		#region Definicje parameters

		private bool _PodgladWydrukuEtykietyLokalizacjiProdukcyjnej;
		public bool PodgladWydrukuEtykietyLokalizacjiProdukcyjnej 
		{
			get { return _PodgladWydrukuEtykietyLokalizacjiProdukcyjnej; }
			set {  _PodgladWydrukuEtykietyLokalizacjiProdukcyjnej = value; }
		}
		#endregion

		#region Definicje parameters

		private bool _PodgladWydrukuPrzegladuPlyt;
		public bool PodgladWydrukuPrzegladuPlyt 
		{
			get { return _PodgladWydrukuPrzegladuPlyt; }
			set {  _PodgladWydrukuPrzegladuPlyt = value; }
		}
		#endregion

		#region Definicje parameters

		private bool _PodgladWydrukuArkuszyOptymalizacji;
		public bool PodgladWydrukuArkuszyOptymalizacji 
		{
			get { return _PodgladWydrukuArkuszyOptymalizacji; }
			set {  _PodgladWydrukuArkuszyOptymalizacji = value; }
		}
		#endregion

		#region Definicje parameters

		private bool _PodgladWydrukuSpecyfikacjiWydania;
		public bool PodgladWydrukuSpecyfikacjiWydania 
		{
			get { return _PodgladWydrukuSpecyfikacjiWydania; }
			set {  _PodgladWydrukuSpecyfikacjiWydania = value; }
		}
		#endregion

		#region Definicje parameters

		private bool _PodgladWydrukuDokumentuProdukcyjnego;
		public bool PodgladWydrukuDokumentuProdukcyjnego 
		{
			get { return _PodgladWydrukuDokumentuProdukcyjnego; }
			set {  _PodgladWydrukuDokumentuProdukcyjnego = value; }
		}
		#endregion

		#region Definicje parameters

		/// <summary>
		/// PrecyzjaWartosciDokumentow, PrecyzjaWartosciProdukcyjnych and PrecyzjaRozchoduSurowcow
		/// each default to 2, while PrecyzjaWymiarow further down defaults to 1. No range is
		/// enforced, so 0 or a negative number is stored as given.
		/// </summary>
		private int _PrecyzjaWartosciDokumentow = 2;
		public int PrecyzjaWartosciDokumentow 
		{
			get { return _PrecyzjaWartosciDokumentow; }
			set {  _PrecyzjaWartosciDokumentow = value; }
		}
		#endregion

		#region Definicje parameters

		private int _PrecyzjaWartosciProdukcyjnych = 2;
		public int PrecyzjaWartosciProdukcyjnych 
		{
			get { return _PrecyzjaWartosciProdukcyjnych; }
			set {  _PrecyzjaWartosciProdukcyjnych = value; }
		}
		#endregion

		#region Definicje parameters

		private int _PrecyzjaRozchoduSurowcow = 2;
		public int PrecyzjaRozchoduSurowcow 
		{
			get { return _PrecyzjaRozchoduSurowcow; }
			set {  _PrecyzjaRozchoduSurowcow = value; }
		}
		#endregion

		#region Definicje parameters

		/// <summary>
		/// Defaults to 14. PrzyblizonyTerminRealizacjiZamowienia,
		/// MaksymalnyTerminRealizacjiZamowienia and MinimalnyCzasRealizacjiZamowienia are separate
		/// auto-properties that start at 0 and are not tied to this value.
		/// </summary>
		private int _CzasRealizacjiZamowienia = 14;
		public int CzasRealizacjiZamowienia 	
		{
			get { return _CzasRealizacjiZamowienia; }
			set {  _CzasRealizacjiZamowienia = value; }
		}
		#endregion

		#region Definicje parameters

		private bool _BlokadaUzyciaSurowcowNPWCutRite;
		public bool BlokadaUzyciaSurowcowNPWCutRite 
		{
			get { return _BlokadaUzyciaSurowcowNPWCutRite; }
			set {  _BlokadaUzyciaSurowcowNPWCutRite = value; }
		}
		#endregion

		#region Definicje parameters

		/// <summary>
		/// Both this and KodZaliczkiZamowienia are free text that starts as null.
		/// </summary>
		private string _NazwaPozycjiFakturyZaliczkowej;
		public string NazwaPozycjiFakturyZaliczkowej 
		{
			get {  return _NazwaPozycjiFakturyZaliczkowej; }
			set {  _NazwaPozycjiFakturyZaliczkowej = value; }
		}
		#endregion

		#region Definicje parameters

		private string _KodZaliczkiZamowienia;
		public string KodZaliczkiZamowienia 
		{
			get {  return _KodZaliczkiZamowienia; }
			set {  _KodZaliczkiZamowienia = value; }
		}
		#endregion

		#region Definicje parameters

		/// <summary>
		/// The eight virtual Numer* strings from here to NumerMontera all start as null and are not
		/// checked against each other, so duplicates are stored as given.
		/// </summary>
		private string _NumerWykonawcy;
		public virtual string NumerWykonawcy 
		{
			get {  return _NumerWykonawcy; }
			set {  _NumerWykonawcy = value; }
		}
		#endregion

		#region Definicje parameters

		private string _NumerWlascicielaBibliotek;
		public virtual string NumerWlascicielaBibliotek 
		{
			get {  return _NumerWlascicielaBibliotek; }
			set {  _NumerWlascicielaBibliotek = value; }
		}
		#endregion

		#region Definicje parameters

		private string _NumerPrzedstawicielaHandlowego;
		public virtual string NumerPrzedstawicielaHandlowego 
		{
			get { return this._NumerPrzedstawicielaHandlowego; }
			set { this._NumerPrzedstawicielaHandlowego = value; }
		}
		#endregion

		#region Definicje parameters

		private string _NumerTworcyBibliotek;
		public virtual string NumerTworcyBibliotek 
		{
			get {  return _NumerTworcyBibliotek; }
			set {  _NumerTworcyBibliotek = value; }
		}
		#endregion

		#region Definicje parameters

		private string _NumerZakladuKompletacji;
		public virtual string NumerZakladuKompletacji 
		{
			get { return _NumerZakladuKompletacji; }
			set {  _NumerZakladuKompletacji = value; }
		}
		#endregion

		#region Definicje parameters

		private string _NumerProjektanta;
		public virtual string NumerProjektanta 
		{
			get { return _NumerProjektanta; }
			set {  _NumerProjektanta = value; }
		}
		#endregion

		#region Definicje parameters

		private string _NumerEkspozycji;
		public virtual string NumerEkspozycji 
		{
			get {  return _NumerEkspozycji; }
			set {  _NumerEkspozycji = value; }
		}
		#endregion

		#region Definicje parameters

		private string _NumerMontera;
		public virtual string NumerMontera 
		{
			get {  return _NumerMontera; }
			set {  _NumerMontera = value; }
		}
		#endregion

		#region Definicje parameters

		/// <summary>
		/// The AX settings from FirmaAX through SerwerAplikacjiAX, and the Magazyn*AX and
		/// GrupyPodatkuAX strings below, are independent strings that start as null; none of them
		/// is read by UzywajSystemuAX.
		/// </summary>
		private string _FirmaAX;
		public string FirmaAX 
		{
			get {  return _FirmaAX; }
			set {  _FirmaAX = value; }
		}
		#endregion

		#region Definicje parameters

		private string _JezykAX;
		public string JezykAX 
		{
			get {  return _JezykAX; }
			set {  _JezykAX = value; }
		}
		#endregion

		#region Definicje parameters

		private string _SerwerAplikacjiAX;
		public string SerwerAplikacjiAX 
		{
			get {  return _SerwerAplikacjiAX; }
			set {  _SerwerAplikacjiAX = value; }
		}
		#endregion

		#region Definicje parameters

		/// <summary>
		/// Wybrana konfiguracja systemów powiązanych z firmą DynamicsAx
		/// slXXXXXX , BMXXXXXX, itp.
		/// </summary>
		private string _KonfiguracjaAX;
		public string KonfiguracjaAX 
		{
			get {  return _KonfiguracjaAX; }
			set {  _KonfiguracjaAX = value; }
		}
		#endregion

		/// <summary>
		/// Domyślna definicja VAT dla wszystkich zamówień importowanych z WEBa.
		/// </summary>
		private DefinicjaVat _DomyslnyVatZamowienia;
		/// <summary>
		/// A DefinicjaVat reference that starts as null. It is not synchronised with
		/// DomyslnyVatZamowieniaKod, so the object and its code can differ unless both are assigned
		/// together.
		/// </summary>
		public DefinicjaVat DomyslnyVatZamowienia 
		{
			get {  return _DomyslnyVatZamowienia; }
			set {  _DomyslnyVatZamowienia = value; }
		}

		/// <summary>
		/// Domyślna definicja VAT dla wszystkich zamówień importowanych z WEBa.
		/// Kod z ax używany do podstawowej kompensaty.
		/// </summary>
		private string _DomyslnyVatZamowieniaKod;
		/// <summary>
		/// Virtual string that starts as null; assigning it does not look up or replace
		/// DomyslnyVatZamowienia.
		/// </summary>
		public virtual string DomyslnyVatZamowieniaKod 
		{
			get {  return _DomyslnyVatZamowieniaKod; }
			set {  _DomyslnyVatZamowieniaKod = value; }
		}

		/// <summary>
		/// Używany system magazynowo handlowy dla celów eksportu/importu 
		/// danych ze sklepu www
		/// </summary>
		public bool UzywajSystemuAX
		{
			get
			{
				// Computed on every read from SystemMagazynowoHandlowy, with no field of its own:
				// after SystemMagazynowoHandlowy is set to SystemMagazynowoHandlowyEnum.AX this
				// returns true, and after any other value it returns false. It has no setter, so
				// it can only be changed through SystemMagazynowoHandlowy.
				return this.SystemMagazynowoHandlowy == SystemMagazynowoHandlowyEnum.AX;
			}
		}

		#region Definicje parameters

		private string _MagazynProdukcyjnyAX;
		public string MagazynProdukcyjnyAX 
		{
			get {  return _MagazynProdukcyjnyAX; }
			set {  _MagazynProdukcyjnyAX = value; }
		}
		#endregion

		#region Definicje parameters

		private string _MagazynReklamowyAX;
		public string MagazynReklamowyAX 
		{
			get {  return _MagazynReklamowyAX; }
			set { _MagazynReklamowyAX =value; }
		}
		#endregion

		#region Definicje parameters

		private string _MagazynWyrobowGotowychAX;
		public string MagazynWyrobowGotowychAX 
		{
			get {  return _MagazynWyrobowGotowychAX; }
			set {  _MagazynWyrobowGotowychAX = value; }
		}
		#endregion

		#region Definicje parameters

		private string _MagazynSurowcowAX;
		public string MagazynSurowcowAX 
		{
			get {  return _MagazynSurowcowAX; }
			set {  _MagazynSurowcowAX = value; }
		}
		#endregion

		#region Definicje parameters

		/// <summary>
		/// Int with no initializer, so it starts at 0.
		/// </summary>
		private int _LiczbaDniDlaMMPPrognoza;
		public int LiczbaDniDlaMMPPrognoza 
		{
			get { return _LiczbaDniDlaMMPPrognoza; }
			set {  _LiczbaDniDlaMMPPrognoza = value; }
		}
		#endregion

		#region Definicje parameters

		/// <summary>
		/// Starts as "szt."; like the currency and VAT defaults below, it is plain text, so
		/// comparisons against it are ordinal or culture string comparisons rather than numeric
		/// ones.
		/// </summary>
		private string _DomyslnaJednostkaMiary = "szt.";
		public string DomyslnaJednostkaMiary  
		{
			get { return _DomyslnaJednostkaMiary; }
			set { _DomyslnaJednostkaMiary =value; }
		}
		#endregion

		#region Definicje parameters

		private string _DomyslnaWaluta = "PLN";
		public string DomyslnaWaluta  
		{
			get { return _DomyslnaWaluta; }
			set { _DomyslnaWaluta =value; }
		}
		#endregion

		#region Definicje parameters

		/// <summary>
		/// The default "22" is kept as a string. A caller needing a number must parse it, and text
		/// such as "22.0" would not equal it in a string comparison.
		/// </summary>
		private string _DomyslnaDefinicjaVAT="22";
		public string DomyslnaDefinicjaVAT  
		{
			get { return _DomyslnaDefinicjaVAT; }
			set { _DomyslnaDefinicjaVAT =value; }
		}
		#endregion


		/// <summary>
		/// No initializer, so the enum starts at default(WycofanieElementow), the value whose
		/// underlying number is 0.
		/// </summary>
		private WycofanieElementow _UwzgledniajElementyWycofane;
		public WycofanieElementow UwzgledniajElementyWycofane 
		{
			get { return _UwzgledniajElementyWycofane; }
			set {  _UwzgledniajElementyWycofane = value; }
		}

		#region Definicje parameters

		private bool _WezelUwzgledniajElementyUsunieteZK;
		public bool WezelUwzgledniajElementyUsunieteZK 
		{
			get { return _WezelUwzgledniajElementyUsunieteZK; }
			set {  _WezelUwzgledniajElementyUsunieteZK = value; }
		}
		#endregion

		#region Definicje parameters

		private string _Jezyk;
		public string Jezyk 
		{
			get { return _Jezyk; }
			set {  _Jezyk = value; }
		}
		#endregion

		#region Definicje parameters

		private string _GrupyPodatkuAX;
		public string GrupyPodatkuAX 
		{
			get {  return _GrupyPodatkuAX; }
			set {  _GrupyPodatkuAX = value; }
		}
		#endregion

		#region Definicje parameters

		/// <summary>
		/// Starts as string.Empty, not null; AutomatycznyZapisCNC below is a separate flag and does
		/// not check that this path is set.
		/// </summary>
		private string _KatalogCNC = string.Empty;
		public virtual string KatalogCNC 
		{
			get { return _KatalogCNC; }
			set {  _KatalogCNC = value; }
		}
		#endregion

		#region Definicje parameters

		private bool _AutomatycznyZapisCNC;
		public virtual bool AutomatycznyZapisCNC 
		{
			get { return _AutomatycznyZapisCNC; }
			set {  _AutomatycznyZapisCNC = value; }
		}
		#endregion

		#region Definicje parameters

		/// <summary>
		/// Plain flag that starts false; nothing in this class sets it.
		/// </summary>
		private bool _BazaZainicjowana;
		public bool BazaZainicjowana
		{
			get { return _BazaZainicjowana; }
			set {  _BazaZainicjowana = value; }
		}
		#endregion

		#region Definicje parameters


		private int _MaksymalnaLiczbaSztukSurowcowNPWWMagazynie;
		public int MaksymalnaLiczbaSztukSurowcowNPWWMagazynie 
		{
			get { return _MaksymalnaLiczbaSztukSurowcowNPWWMagazynie; }
			set {  _MaksymalnaLiczbaSztukSurowcowNPWWMagazynie = value; }
		}
		#endregion

		#region Definicje parameters
		/// <summary>
		/// Starts at 0 and is not advanced by DataOstatniejSynchronizacji; the two values are set
		/// independently.
		/// </summary>
		private long _NumerSynchronizacji;
		public long NumerSynchronizacji 
		{
			get {  return _NumerSynchronizacji; }
			set {  _NumerSynchronizacji = value; }
		}
		#endregion

		#region Definicje parameters
		/// <summary>
		/// DateTime.Today is read when the instance is constructed, so the default is the local
		/// date at midnight on that day (Kind Local). An instance built just before midnight and
		/// read the next day still reports the earlier date.
		/// </summary>
		private DateTime _DataOstatniejSynchronizacji = DateTime.Today;
		public DateTime DataOstatniejSynchronizacji 
		{
			get {  return _DataOstatniejSynchronizacji; }
			set {  _DataOstatniejSynchronizacji = value; }
		}
		#endregion

		#region Definicje parameters
		/// <summary>
		/// Defaults to 1000000; the value is stored as given and is not compared with
		/// DataOstatniejSynchronizacji anywhere in this class.
		/// </summary>
		private int _DopuszczalnaLiczbaDniPracyWTrybieOffline = 1000000;
		public int DopuszczalnaLiczbaDniPracyWTrybieOffline 
		{
			get { return _DopuszczalnaLiczbaDniPracyWTrybieOffline; }
			set {  _DopuszczalnaLiczbaDniPracyWTrybieOffline = value; }
		}
		#endregion

		#region Definicje parameters
		private bool _ZapisujHistorieMagazynuNPW;
		public bool ZapisujHistorieMagazynuNPW 
		{
			get { return _ZapisujHistorieMagazynuNPW; }
			set { _ZapisujHistorieMagazynuNPW =value; }
		}
		#endregion

		#region Definicje parameters
		private string _DomyslnyPrefixZamowieniaS7;
		public virtual string DomyslnyPrefixZamowieniaS7 
		{
			get { return _DomyslnyPrefixZamowieniaS7; }
			set {  _DomyslnyPrefixZamowieniaS7 = value; }
		}
		#endregion

		#region Definicje parameters
		/// <summary>
		/// SVNAdres, SVNLogin and SVNHaslo start as string.Empty, so they are non-null until a
		/// caller assigns null.
		/// </summary>
		private string _SVNAdres = string.Empty;
		public string SVNAdres 
		{
			get {  return _SVNAdres; }
			set {  _SVNAdres = value; }
		}
		#endregion

		#region Definicje parameters
		/// <summary>
		/// The initializer builds the same path as the getter below when the object is constructed,
		/// using the ApplicationData special folder of the current user.
		/// </summary>
		private string _SVNLokalnyKatalog = string.Format(@"{0}\{1}\{2}\{3}", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "QUALELIX", "SYSTEM7", @"SharpSVNRepos");
		public string SVNLokalnyKatalog 
		{
			get
			{
				// The path is rebuilt on each read from the current user's ApplicationData folder.
				// With that folder at C:\Data\Roaming, the result is
				// C:\Data\Roaming\QUALELIX\SYSTEM7\SharpSVNRepos. The separators are literal
				// backslashes rather than Path.Combine.
				return string.Format(@"{0}\{1}\{2}\{3}", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "QUALELIX", "SYSTEM7", @"SharpSVNRepos");
			}
			set
			{
				_SVNLokalnyKatalog = value;
			}
		}
		#endregion

		#region Definicje parameters
		private string _SVNLogin = string.Empty;
		public string SVNLogin 
		{
			get {  return _SVNLogin; }
			set {  _SVNLogin = value; }
		}
		#endregion

		#region Definicje parameters
		private string _SVNHaslo = string.Empty;
		public string SVNHaslo 
		{
			get {  return _SVNHaslo; }
			set {  _SVNHaslo = value; }
		}
		#endregion

		#region Definicje parameters
		/// <summary>
		/// Defaults to true, unlike most bool settings here, which start false.
		/// </summary>
		private bool _SVNSprawdzajHaslo = true;
		public bool SVNSprawdzajHaslo 
		{
			get {  return _SVNSprawdzajHaslo; }
			set {  _SVNSprawdzajHaslo = value; }
		}
		#endregion
		#region Definicje parameters
		/// <summary>
		/// String path that starts as null; nothing here checks that it exists.
		/// </summary>
		private string _KatalogBazyDanychHPO;
		public string KatalogBazyDanychHPO 
		{
			get {  return _KatalogBazyDanychHPO; }
			set {  _KatalogBazyDanychHPO = value; }
		}
		#endregion
		#region Definicje parameters
		private bool _ZapisujHistorieZuzyciaSurowcowOptymalizowanych;
		public bool ZapisujHistorieZuzyciaSurowcowOptymalizowanych 
		{
			get {  return _ZapisujHistorieZuzyciaSurowcowOptymalizowanych; }
			set { _ZapisujHistorieZuzyciaSurowcowOptymalizowanych =value; }
		}
		#endregion

		#region Definicje parameters
		/// <summary>
		/// Nullable, so "no value" (HasValue false) is distinct from 0. It starts as null and is
		/// not derived from DomyslnyCennikZamowienia.
		/// </summary>
		private long? _DomyslnyCennikZamowieniaUid = null;
		public virtual long? DomyslnyCennikZamowieniaUid 
		{
			get {  return _DomyslnyCennikZamowieniaUid; }
			set {  _DomyslnyCennikZamowieniaUid = value; }
		}
		/// <summary>
		/// A CennikKrotki reference that starts as null; setting it does not fill
		/// DomyslnyCennikZamowieniaUid, and setting the id does not load this object.
		/// </summary>
		private Cenniki.CennikKrotki _DomyslnyCennikZamowienia;
		public Cenniki.CennikKrotki DomyslnyCennikZamowienia 
		{
			get {  return _DomyslnyCennikZamowienia; }
			set {  _DomyslnyCennikZamowienia = value; }
		}
		#endregion

		#region Definicje parameters
		/// <summary>
		/// Starts false.
		/// </summary>
		private bool _KontrolaStanowisk;
		//Chodzi o to że hipotetycznie w procesie produkcyjnym gdzie występuje szelfowacie mogą pojawić się sytuacje 
		//kiedy stanowiska są wypełnia planistycznie ale jeszcze nie materialnie
		public bool KontrolaStanowisk 
		{
			get { return _KontrolaStanowisk; }
			set { _KontrolaStanowisk = value; }
		}
		#endregion

		#region Definicje parameters
		/// <summary>
		/// Long that starts at 0; DataWersjiProduktu further down is a separate nullable date and
		/// is not updated with it.
		/// </summary>
		private long _RewizjaProduktu;
		public long RewizjaProduktu 
		{
			get { return _RewizjaProduktu; }
			set { _RewizjaProduktu = value; }
		}
		#endregion

		#region Definicje parameters
		private bool _GrupujZamowieniaNaPojedynczymDokumencieMMPAK;
		public bool GrupujZamowieniaNaPojedynczymDokumencieMMPAK 
		{
			get { return _GrupujZamowieniaNaPojedynczymDokumencieMMPAK; }
			set { _GrupujZamowieniaNaPojedynczymDokumencieMMPAK = value; }
		}
		#endregion

		#region Definicje parameters
		private bool _UwzgledniajStanMagazynuProdukcyjnegoPrzyWystawianiuMMP;
		public bool UwzgledniajStanMagazynuProdukcyjnegoPrzyWystawianiuMMP 
		{
			get { return _UwzgledniajStanMagazynuProdukcyjnegoPrzyWystawianiuMMP; }
			set { _UwzgledniajStanMagazynuProdukcyjnegoPrzyWystawianiuMMP =  value; }
		}
		#endregion

		#region Definicje parameters
		private bool _OptymalizacjaEkspresow;
		public bool OptymalizacjaEkspresow 
		{
			get {  return _OptymalizacjaEkspresow; }
			set {  _OptymalizacjaEkspresow = value; }
		}
		#endregion

		#region Definicje parameters
		/// <summary>
		/// Kept apart from D6ParametryPolaczeniaHandl; WystawiajMMPWDodatkowejBazieHandlowejD6
		/// below is a flag that does not check whether this string is filled.
		/// </summary>
		private string _D6ParametryPolaczeniaHandlDodatkowa;
		public string D6ParametryPolaczeniaHandlDodatkowa 
		{
			get {  return _D6ParametryPolaczeniaHandlDodatkowa; }
			set {  _D6ParametryPolaczeniaHandlDodatkowa = value; }
		}
		#endregion

		#region Definicje parameters
		private bool _WystawiajMMPWDodatkowejBazieHandlowejD6;
		public bool WystawiajMMPWDodatkowejBazieHandlowejD6 
		{
			get { return _WystawiajMMPWDodatkowejBazieHandlowejD6; }
			set { _WystawiajMMPWDodatkowejBazieHandlowejD6 = value; }
		}
		#endregion

		#region Definicje parameters
		private bool _DrukujDaneKontaktuZamowieniaNaEtykiecieProdukcyjnej;
		public bool DrukujDaneKontaktuZamowieniaNaEtykiecieProdukcyjnej 
		{
			get {  return _DrukujDaneKontaktuZamowieniaNaEtykiecieProdukcyjnej; }
			set {  _DrukujDaneKontaktuZamowieniaNaEtykiecieProdukcyjnej = value; }
		}
		#endregion

		#region Definicje parameters
		private bool _DrukujDaneKlientaZamowieniaNaEtykiecieProdukcyjnej;
		public bool DrukujDaneKlientaZamowieniaNaEtykiecieProdukcyjnej 
		{
			get {  return _DrukujDaneKlientaZamowieniaNaEtykiecieProdukcyjnej; }
			set {  _DrukujDaneKlientaZamowieniaNaEtykiecieProdukcyjnej = value; }
		}
		#endregion
		#region Definicje parameters
		/// <summary>
		/// Defaults to true, the only display flag in this group that starts enabled.
		/// </summary>
		private bool _WyswietlajNumeryZamowienNaWidokuCieciaArkuszaOptymalizacji = true;
		public bool WyswietlajNumeryZamowienNaWidokuCieciaArkuszaOptymalizacji 
		{
			get { return _WyswietlajNumeryZamowienNaWidokuCieciaArkuszaOptymalizacji; }
			set { _WyswietlajNumeryZamowienNaWidokuCieciaArkuszaOptymalizacji =value; }
		}
		#endregion
		/// <summary>
		/// Both enum properties start at the member with underlying value 0, because their fields
		/// have no initializer.
		/// </summary>
		private EnumSposobWyliczaniaWartosciFaktury _SposobWyliczaniaWartosciFaktury;
		public  EnumSposobWyliczaniaWartosciFaktury SposobWyliczaniaWartosciFaktury 
		{
			get {  return _SposobWyliczaniaWartosciFaktury; }
			set { _SposobWyliczaniaWartosciFaktury = value; }
		}
		private OptymalizatorZewnetrznyEnum _OptymalizatorZewnetrzny;
		public OptymalizatorZewnetrznyEnum OptymalizatorZewnetrzny 
		{
			get { return _OptymalizatorZewnetrzny; }
			set { _OptymalizatorZewnetrzny =value; }
		}
		/// <summary>
		/// Auto-property that starts false; TworzDodatkowyPlikFormatekDlaOptymalizatoraArdis below
		/// is also an independent auto-property that starts false.
		/// </summary>
		public bool UstawOptymalizatorZewnetrznyNaTworzeniuPlanuRozkrojowego { get; set; }
		public bool TworzDodatkowyPlikFormatekDlaOptymalizatoraArdis { get; set; }

		/// <summary>
		/// Starts as string.Empty rather than null.
		/// </summary>
		private string _TypDoplatyZaEkspressZamowienia = string.Empty;
		public string TypDoplatyZaEkspressZamowienia 
		{
			get {  return _TypDoplatyZaEkspressZamowienia; }
			set {  _TypDoplatyZaEkspressZamowienia = value; }
		}
		#region Definicje parameters
		private bool _KolejnaWersjaDrzewa;
		public bool KolejnaWersjaDrzewa 
		{
			get {  return _KolejnaWersjaDrzewa; }
			set {  _KolejnaWersjaDrzewa = value; }
		}
		#endregion

		#region Definicje parameters
		/// <summary>
		/// Decimal that starts at 0m; no lower bound is enforced, so a negative value is stored as
		/// given.
		/// </summary>
		private decimal _MinimalnaWartoscMontazu;
		public decimal MinimalnaWartoscMontazu 
		{
			get { return _MinimalnaWartoscMontazu; }
			set { _MinimalnaWartoscMontazu = value; }
		}

		/// <summary>
		/// This flag and WymagajSynchronizacjiPrzedProdukcjaZamowienia are independent and both
		/// start false, so either can be set without the other.
		/// </summary>
		private bool _WymagajSynchronizacjiPrzedEdycjaZamowienia;
		public bool WymagajSynchronizacjiPrzedEdycjaZamowienia
		{
			get { return _WymagajSynchronizacjiPrzedEdycjaZamowienia; }
			set { _WymagajSynchronizacjiPrzedEdycjaZamowienia = value; }
		}

		private bool _WymagajSynchronizacjiPrzedProdukcjaZamowienia;
		public bool WymagajSynchronizacjiPrzedProdukcjaZamowienia
		{
			get { return _WymagajSynchronizacjiPrzedProdukcjaZamowienia; }
			set { _WymagajSynchronizacjiPrzedProdukcjaZamowienia = value; }
		}

		/// <summary>
		/// KonfiguracjaMail and BlokadaPobieraniaZamowien are auto-properties with defaults of null
		/// and false.
		/// </summary>
		public string KonfiguracjaMail { get; set; }

		public bool BlokadaPobieraniaZamowien { get; set; }
		#endregion
		#region Definicje parameters
		private bool _SortujPoNazwiePozycjeDokumentuRozchoduSurowcow;
		public bool SortujPoNazwiePozycjeDokumentuRozchoduSurowcow 
		{
			get { return _SortujPoNazwiePozycjeDokumentuRozchoduSurowcow; }
			set { _SortujPoNazwiePozycjeDokumentuRozchoduSurowcow = value; }
		}
		#endregion
		#region D6

		#region Definicje parameters
		/// <summary>
		/// The three *BazaDodatkowa identifiers are ints that start at 0, whereas the main D6
		/// warehouse identifiers above are longs.
		/// </summary>
		private int _D6IdTypuDokumentuMMPBazaDodatkowa;
		public int D6IdTypuDokumentuMMPBazaDodatkowa 
		{
			get { return _D6IdTypuDokumentuMMPBazaDodatkowa; }
			set { _D6IdTypuDokumentuMMPBazaDodatkowa = value; }
		}
		#endregion
		#region Definicje parameters
		private int _D6IdMagazynuProdukcyjnegoBazaDodatkowa;
		public int D6IdMagazynuProdukcyjnegoBazaDodatkowa 
		{
			get { return _D6IdMagazynuProdukcyjnegoBazaDodatkowa; }
			set { _D6IdMagazynuProdukcyjnegoBazaDodatkowa = value; }
		}
		#endregion
		#region Definicje parameters
		private int _D6IdMagazynuHurtowegoBazaDodatkowa;
		public int D6IdMagazynuHurtowegoBazaDodatkowa 
		{
			get { return _D6IdMagazynuHurtowegoBazaDodatkowa; }
			set { _D6IdMagazynuHurtowegoBazaDodatkowa = value; }
		}
		#endregion

		#region Definicje parameters
		private bool _TrybPracyTB;
		/// <summary>
		/// The setter is protected, so only this class or a derived type can change the value;
		/// other code can only read it, and it starts false.
		/// </summary>
		public bool TrybPracyTB
		{
			get { return _TrybPracyTB; }
			protected set { _TrybPracyTB = value; }
		}
		#endregion

		#region Definicje parameters

		/// <summary>
		/// The six TabelaFakturowaniaStawkaVAT* values are strings, one basic and one reduced entry
		/// for each of the D6, AX and S7 variants. Their defaults are text and are never parsed or
		/// cross-checked in this class.
		/// </summary>
		private string _TabelaFakturowaniaStawkaVATPodstawowaD6 ="23";
		public string TabelaFakturowaniaStawkaVATPodstawowaD6  
		{
			get { return _TabelaFakturowaniaStawkaVATPodstawowaD6; }
			set { _TabelaFakturowaniaStawkaVATPodstawowaD6 =value; }
		}
		#endregion

		#region Definicje parameters

		private string _TabelaFakturowaniaStawkaVATPodstawowaAX ="23";
		public string TabelaFakturowaniaStawkaVATPodstawowaAX  
		{
			get { return _TabelaFakturowaniaStawkaVATPodstawowaAX; }
			set { _TabelaFakturowaniaStawkaVATPodstawowaAX =value; }
		}
		#endregion

		#region Definicje parameters

		/// <summary>
		/// The S7 defaults are not the same text as the D6 and AX defaults above, so code that
		/// treats the three variants as interchangeable must map them explicitly.
		/// </summary>
		private string _TabelaFakturowaniaStawkaVATPodstawowaS7="12";
		public string TabelaFakturowaniaStawkaVATPodstawowaS7  
		{
			get { return _TabelaFakturowaniaStawkaVATPodstawowaS7; }
			set { _TabelaFakturowaniaStawkaVATPodstawowaS7 =value; }
		}
		#endregion
		#region Definicje parameters

		private string _TabelaFakturowaniaStawkaVATObnizonaD6 ="8";
		public string TabelaFakturowaniaStawkaVATObnizonaD6  
		{
			get { return _TabelaFakturowaniaStawkaVATObnizonaD6; }
			set { _TabelaFakturowaniaStawkaVATObnizonaD6 =value; }
		}
		#endregion

		#region Definicje parameters

		private string _TabelaFakturowaniaStawkaVATObnizonaAX ="8";
		public string TabelaFakturowaniaStawkaVATObnizonaAX  
		{
			get { return _TabelaFakturowaniaStawkaVATObnizonaAX; }
			set { _TabelaFakturowaniaStawkaVATObnizonaAX =value; }
		}
		#endregion

		#region Definicje parameters

		private string _TabelaFakturowaniaStawkaVATObnizonaS7="11";
		public string TabelaFakturowaniaStawkaVATObnizonaS7  
		{
			get { return _TabelaFakturowaniaStawkaVATObnizonaS7; }
			set { _TabelaFakturowaniaStawkaVATObnizonaS7 =value; }
		}
		#endregion
		//Definicje parameters

		/// <summary>
		/// Parametr używany m.in utwarzania dokumentu MMP z poziomu edycji zamówienia AX.
		/// </summary>
		public SystemMagazynowoHandlowyEnum SystemMagazynowoHandlowy { get; set; }

		/// <summary>
		/// Defaults to 1, unlike the other Precyzja* settings, which default to 2.
		/// </summary>
		private int _PrecyzjaWymiarow=1;
		public int PrecyzjaWymiarow
		{
			get { return _PrecyzjaWymiarow; }
			set { _PrecyzjaWymiarow= value; }
		}
		/// <summary>
		/// These three auto-properties start at 0, 0 and false. No ordering between the approximate
		/// and maximum terms is enforced.
		/// </summary>
		public int PrzyblizonyTerminRealizacjiZamowienia { get; set; }
		public int MaksymalnyTerminRealizacjiZamowienia { get; set; }
		public bool BlokadaWysylaniaDoZKZamowienZNieaktualnymiRecepturami { get; set; }

		//Definicje parameters
		private bool _D6AutomatyczniePrzenosZamowieniaDoWykonane;
		/// <summary>
		/// Plain flag that starts false.
		/// </summary>
		public bool D6AutomatyczniePrzenosZamowieniaDoWykonane 
		{
			get { return _D6AutomatyczniePrzenosZamowieniaDoWykonane; }
			set { _D6AutomatyczniePrzenosZamowieniaDoWykonane = value; }
		}
	#endregion

		//Definicje parameters
		private string _CennikMebliGotowych ;
		/// <summary>
		/// Virtual string that starts as null; PozwalajNaZmianeCennika below is a separate flag
		/// that defaults to true.
		/// </summary>
		public virtual string CennikMebliGotowych
		{
			get { return _CennikMebliGotowych; }
			set { _CennikMebliGotowych = value; }
		}
		private bool _PozwalajNaZmianeCennika=true;
		public bool PozwalajNaZmianeCennika 
		{
			get { return _PozwalajNaZmianeCennika; }
			set { _PozwalajNaZmianeCennika = value; }
		}

		//Definicje parameters
		private string _ParametryProdukcyjne = string.Empty;
		/// <summary>
		/// Starts as string.Empty; its content is kept as opaque text and is not parsed here.
		/// </summary>
		public string ParametryProdukcyjne 
		{
			get { return _ParametryProdukcyjne; }
			set { _ParametryProdukcyjne = value; }
		}

		//Definicje parameters
		private bool _BlokadaPonownegoImportuZWeb = true;
		/// <summary>
		/// Defaults to true, so a new instance has this block enabled until the setter clears it.
		/// </summary>
		public bool BlokadaPonownegoImportuZWeb 
		{
			get { return _BlokadaPonownegoImportuZWeb; }
			set { _BlokadaPonownegoImportuZWeb = value; }
		}

		#region CR
		/// <summary>
		/// Starts at the enum member with underlying value 0; WartoscWarunkuTransformacjiCNC holds
		/// the threshold paired with it, but nothing here reads the two together.
		/// </summary>
		private WarunekTransformacjiCNCEnum _WarunekTransformacjiCNC;
		public WarunekTransformacjiCNCEnum WarunekTransformacjiCNC 
		{
			get { return _WarunekTransformacjiCNC; }
			set { _WarunekTransformacjiCNC = value; }
		}

		/// <summary>
		/// new decimal(1000) uses the int constructor and equals 1000m, with scale 0.
		/// </summary>
		private decimal _WartoscWarunkuTransformacjiCNC = new decimal( 1000);
		public decimal WartoscWarunkuTransformacjiCNC 
		{
			get { return _WartoscWarunkuTransformacjiCNC; }
			set { _WartoscWarunkuTransformacjiCNC = value; }
		}


		//Definicje parameters
		private int _KatObrotuWarstwy1DXF;
		/// <summary>
		/// Both layer angles are plain ints that start at 0. Any int is accepted, including
		/// negative or out-of-range values.
		/// </summary>
		public int KatObrotuWarstwy1DXF 
		{
			get { return _KatObrotuWarstwy1DXF; }
			set { _KatObrotuWarstwy1DXF = value; }
		}
		//Definicje parameters
		private int _KatObrotuWarstwy2DXF;
		public int KatObrotuWarstwy2DXF 
		{
			get { return _KatObrotuWarstwy2DXF; }
			set { _KatObrotuWarstwy2DXF = value; }
		}
		//Definicje parameters
		private OdbicieLustrzaneWarstwyDXFEnum _OdbicieLustrzaneWarstwy1DXF;
		/// <summary>
		/// Both mirroring settings start at the OdbicieLustrzaneWarstwyDXFEnum member with
		/// underlying value 0 and are independent of the angle values.
		/// </summary>
		public OdbicieLustrzaneWarstwyDXFEnum OdbicieLustrzaneWarstwy1DXF 
		{
			get { return _OdbicieLustrzaneWarstwy1DXF; }
			set { _OdbicieLustrzaneWarstwy1DXF = value; }
		}
		//Definicje parameters
		private OdbicieLustrzaneWarstwyDXFEnum _OdbicieLustrzaneWarstwy2DXF;
		public OdbicieLustrzaneWarstwyDXFEnum OdbicieLustrzaneWarstwy2DXF 
		{
			get { return _OdbicieLustrzaneWarstwy2DXF; }
			set { _OdbicieLustrzaneWarstwy2DXF = value; }
		}
		#endregion
		/// <summary>
		/// Pole dodatkowe parametryzujące wydruk zamówień.
		/// </summary>
		public string InformacjeDodatkoweNaWydrukuZamowienia { get; set; }
		/// <summary>
		/// With no initializer this starts at default(PaperKind), which is PaperKind.Custom (value
		/// 0).
		/// </summary>
		public System.Drawing.Printing.PaperKind DomyslnyRozmiarWydruku { get; set; }
		/// <summary>
		/// Nullable, so it starts as null rather than DateTime.MinValue; callers must check
		/// HasValue before reading Value.
		/// </summary>
		public DateTime? DataWersjiProduktu { get; set; }

		/// <summary>
		/// Defaults to "mm" and is plain text, with no check against a list of units.
		/// </summary>
		private string _DomyslnaJednostkaWymiarowa ="mm";
		public string DomyslnaJednostkaWymiarowa 
		{
			get { return _DomyslnaJednostkaWymiarowa; }
			set { _DomyslnaJednostkaWymiarowa = value; }
		}
		/// <summary>
		/// Auto-property flag that starts false.
		/// </summary>
		public bool WyswietlajKontrolneWartosciNettoNaWydrukuZamowienia { get; set; }

		/// <summary>
		/// Jeżeli true i zamowienie ma okres realizacji krótszy niż wynika to z kalendarza , 
		/// to zamówienie zostanie zamrożone do czasu ręcznego odmrożenia.
		/// </summary>
		public bool BlokujWysylanieZamowienZeWzgleduNaZbytKrotkiCzasNaRealizacje { get; set; }

		/// <summary>
		/// Minimalna liczna dni na realizację zamówienia.
		/// </summary>
		public int MinimalnyCzasRealizacjiZamowienia { get; set; }


		/// <summary>
		/// The four Zaokraglaj* flags from here down are separate auto-properties that start false
		/// and do not depend on one another.
		/// </summary>
		public bool ZaokraglajDoWartosciCalkowitejIloscWMagazynieGlownymNaWydruku { get; set; }

		public bool ZaokraglajDoWartosciCalkowitejIloscUDostawcyNaWydruku { get; set; }

		/// <summary>
		/// Jeżeli true i jakiś surowiec zostanie zamówiony do MG od Dostawcy w ilości, dla której zostanie wyliczony okres realizacji 
		/// dłuższy niż przekazany dla MMzD do Sklepu, zwiększana jest ilość odpowiednio, aby przy okresie realizacji MMzD został zakwalifikowany 
		/// do grupowania&realizacji na najbliższym terminie.
		/// </summary>
		public bool ZaokraglajDoWartCalkIloscWMGWZamDoMG { get; set; }

		/// <summary>
		/// Jeżeli true i jakiś surowiec zostanie zamówiony od Dostawcy w ilości, dla której zostanie wyliczony okres realizacji 
		/// dłuższy niż przekazany dla ZamDost przesyłanego do Dostawcy, zwiększana jest ilość odpowiednio, aby przy okresie realizacji nowego ZamDost 
		/// został zakwalifikowany do grupowania na najbliższym terminie.
		/// </summary>
		public bool ZaokraglajDoWartCalkIloscUDostWZamDoDost { get; set; }

		/// <summary>
		/// Do kalkulacji kosztu godzin pracy technologa. 
		/// </summary>
		public decimal CenaNettoMinutyPracyTechnologa { get; set; }

		/// <summary>
		/// SprawdzanieZamowienPrzezTechnologa, KalendarzPracyZK and PozwalajNaRealizacjeEkspresowa
		/// are auto-properties with defaults of false, null and false.
		/// </summary>
		public bool SprawdzanieZamowienPrzezTechnologa { get; set; }

		public string KalendarzPracyZK { get; set; }

		public bool PozwalajNaRealizacjeEkspresowa { get; set; }

		/// <summary>
		/// Turns a list of dates into XML text with XmlSerializer, and that text can be read back
		/// by DeserializujKalendarzPracyZK. Because the target is a StringWriter, the XML
		/// declaration names utf-16 encoding. Each call builds a new serializer for
		/// List&lt;DateTime&gt;, and the method keeps no state between calls.
		/// </summary>
		public static string SerializujKalendarzPracyZK(System.Collections.Generic.List<DateTime> kalendarzPracyZK)
		{
			System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(System.Collections.Generic.List<System.DateTime>));
			using (System.IO.StringWriter textWriter = new System.IO.StringWriter())
			{
				// Writes the whole list as one XML document; each DateTime becomes an element in
				// the standard xsd dateTime text form, so the Kind of each date affects the
				// written offset.
				serializer.Serialize(textWriter, kalendarzPracyZK);
				// ToString is read inside the using block, before the writer is disposed, so the
				// full document is returned.
				var result = textWriter.ToString();
				return result;
			}
		}

		/// <summary>
		/// Reverses SerializujKalendarzPracyZK. A null or empty argument skips parsing and returns
		/// a new empty list, so callers always receive a list they can enumerate. A string made
		/// only of whitespace is not treated as empty and goes to the parser.
		/// </summary>
		public static System.Collections.Generic.List<System.DateTime> DeserializujKalendarzPracyZK(string kalendarzPracyZKJakoString)
		{
			if (!string.IsNullOrEmpty(kalendarzPracyZKJakoString))
			{
				System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(System.Collections.Generic.List<System.DateTime>));
				// The reader settings reject any DTD in the input with an XmlException, and the
				// null XmlResolver stops the reader from loading external resources while parsing.
				using (System.IO.StringReader textReader = new System.IO.StringReader(kalendarzPracyZKJakoString))
				using (System.Xml.XmlReader xmlReader = System.Xml.XmlReader.Create(textReader, new System.Xml.XmlReaderSettings { DtdProcessing = System.Xml.DtdProcessing.Prohibit, XmlResolver = null }))
				{
					// XmlSerializer.Deserialize reports malformed XML, or XML of another shape, as
					// an InvalidOperationException. The cast matches the type the serializer was
					// built for.
					var result = (System.Collections.Generic.List<System.DateTime>)serializer.Deserialize(xmlReader);
					return result;
				}
			}
			else
			{
				// A new list is returned on every call, so callers can add dates to it without
				// affecting other results.
				return new System.Collections.Generic.List<DateTime>();
			}
		}
	}
}
