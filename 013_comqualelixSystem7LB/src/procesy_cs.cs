/*
 * Holds the data types for production orders, their edge-banding specifications, limits and
 * metrics, invoice and warehouse document records with their line lists, and a document-access
 * model in the Dms namespace. Nearly all members are plain fields or get/set pairs. The few
 * members with logic trim an order number, copy or clone objects, and turn an edge-banding
 * specification into a list of edges. The types link by reference rather than by id: an edge and a
 * metric point to a ZamowienieWProdukcji, a specification points to its ProduktOperacji, and a
 * permission joins a Dokument to a Grupa. Types deriving from Obiekt.ObiektTrwaly share that base,
 * while the D6 classes stand alone with public fields.
 */
using System;
using System.Collections.Generic;

namespace com.qualelix.System7.LB
{
	/// <summary>
	/// Invoice record held as public fields. Only Pozycje and TabelkaVat are created with the
	/// object, so a new instance has an empty line list and a table object. Every other reference
	/// field, such as Params or Waluta, starts null, and numbers start at zero.
	/// </summary>
	public class D6FakturaVAT
	{
		public int DokTyp, OddzialNr, DokNr, Rok, Roboczy, DokNrKorekta, RokKorekta, PozycjaEd;
		public string DokNrStrKorekta;
		public bool Korekta;
		public int KorektaTypu;
		public bool WydrukUproszczony;
		public int SposobWyliczania, DokumentEksportowy, DokumentTaxFree;
		public bool WydrukParagonu;
		public string SzablonNumeracji;
		public string NazwaTypuDokumentu;
		public int KontrahentId;
		public string SposobPlatnosci;
		public int TerminPlatnosci;
		public int CennikTowarowId, CennikUslugId;
		public string MiejsceOdbioru;
		public double WartoscDokumentu;
		public double WartoscNettoDokumentu;
		public int ZamMagWewnetrzneId, NumerDokumentuRoboczego, RokDokumentuRoboczego;
		public DateTime DataWyst, DataSprze;
		public double Zaliczka;
		public string WarunkiDostawy;
		public string TytulKorekty;
		public string Waluta;
		public int WalutaId, DostawcaId;
		public bool IndeksKontrahenta;
		public int MagazynId, IndeksKontrahentaId;
		public int DoubleVat;
		public double Kurs, KursSAD;
		public int OdbiorcaId;
		public double WagaNetto, WagaBrutto;
		public int IloscOpakowan;
		public int Proforma;
		public int ZamImport;
		public string Params;
		public int ZnakWartosciDokumentu;
		public double CalkowitaWartoscSprzedazy;
		public string DoZamowienia;
		/// <summary>
		/// Created here so callers can Add lines straight away without a null check.
		/// </summary>
		public List<D6PozycjaFakturyVAT> Pozycje = new List<D6PozycjaFakturyVAT>();
		public D6SpDokVat TabelkaVat = new D6SpDokVat();
	}

	/// <summary>
	/// Edge material item. Every constructor with arguments sets IdTypu to 15, while the
	/// parameterless one leaves IdTypu as the base class sets it, which matters when an instance is
	/// built that way and filled in later.
	/// </summary>
	public class Obrzeze : ProduktOperacji
	{
		public Obrzeze() { }

		public Obrzeze(string indeks, string nazwa)
		{
			this.Indeks = indeks;
			this.Nazwa = nazwa;
			this.IdTypu = 15;
		}

		/// <summary>
		/// Thickness goes into Wymiar3; the other dimensions stay at their base-class values.
		/// </summary>
		public Obrzeze(string indeks, string nazwa, decimal grubosc)
		{
			this.Indeks = indeks;
			this.Nazwa = nazwa;
			this.IdTypu = 15;
			this.Wymiar3 = grubosc;
		}

		public Obrzeze(string indeks, string nazwa, decimal grubosc, decimal ilosc)
		{
			this.Indeks = indeks;
			this.Nazwa = nazwa;
			this.IdTypu = 15;
			this.Wymiar3 = grubosc;
			this.Ilosc = ilosc;
		}

		/// <summary>
		/// Links the edge to its production order by reference, so the edge sees later changes made
		/// to that order object.
		/// </summary>
		public Obrzeze(string indeks, string nazwa, decimal grubosc, decimal ilosc, ZamowienieWProdukcji zamowienie)
		{
			this.Indeks = indeks;
			this.Nazwa = nazwa;
			this.IdTypu = 15;
			this.Wymiar3 = grubosc;
			this.Ilosc = ilosc;
			this.ZamowienieWProdukcji = zamowienie;
		}
	}

	public class KlejenieFormatekWarstwowych : Operacja
	{
		public KlejenieFormatekWarstwowych() { }
	}

	/// <summary>
	/// Base edge-banding specification. Callers go through DajObrzeza, which here returns null, so
	/// code taking the base type must handle null as well as the list a subclass returns.
	/// </summary>
	public class SpecyfikacjaOklejania : Obiekt.ObiektTrwaly
	{
		private long _UidProduktuOperacji = 0;
		private ProduktOperacji _ProduktOperacji;

		public SpecyfikacjaOklejania() { }

		public virtual List<Obrzeze> DajObrzeza()
		{
			return null;
		}

		/// <summary>
		/// Protected, so only this class and its subclasses read or write the stored uid. It starts
		/// at 0, and nothing shown keeps it in step with ProduktOperacji.
		/// </summary>
		protected virtual long UidProduktuOperacji
		{
			get { return _UidProduktuOperacji; }
			set { _UidProduktuOperacji = value; }
		}

		/// <summary>
		/// The setter is internal, so code outside this assembly can read the linked product but
		/// cannot reassign it.
		/// </summary>
		public virtual ProduktOperacji ProduktOperacji
		{
			get { return _ProduktOperacji; }
			internal set { _ProduktOperacji = value; }
		}
	}

	/// <summary>
	/// Specification holding at most one edge, which DajObrzeza hands out as a list.
	/// </summary>
	[Serializable()]
	public class SpecyfikacjaOklejaniaS7 : SpecyfikacjaOklejania
	{
		private Obrzeze _Obrzeze;

		public Obrzeze Obrzeze
		{
			get { return _Obrzeze; }
			set { _Obrzeze = value; }
		}

		/// <summary>
		/// Builds a new list on each call: empty when no edge is set, otherwise one element. A
		/// caller that changes the returned list does not change the specification, though the
		/// Obrzeze inside it is the same object.
		/// </summary>
		public override List<Obrzeze> DajObrzeza()
		{
			var obrzezaList = new List<Obrzeze>();

			if (_Obrzeze != null)
				obrzezaList.Add(_Obrzeze);

			return obrzezaList;
		}

		public SpecyfikacjaOklejaniaS7() { }

		public SpecyfikacjaOklejaniaS7(Obrzeze obrzeze)
		{
			this._Obrzeze = obrzeze;
		}
	}

	/// <summary>
	/// Warehouse document line. Quantity and prices are float, so values with many digits keep less
	/// precision than the double and decimal fields elsewhere in this file.
	/// </summary>
	[Serializable()]
	public class D6PozycjaDokumentuMagazynowego
	{
		public int IdDok;
		public int Numer;
		public int IdMag;
		public int Rok;
		public int Oddzial;
		public int Roboczy;
		public int NrPoz;
		public string Indeks;
		public int IdElem;
		public string Nazwa;
		public string Hash;
		public int Mat1, Mat2, Mat3, Mat4, Mat5;
		public float Ilosc;
		public int IdMiary;
		public float CenaSp, CenaZak, WartoscSp;
		public string StVat;
		public string IndeksS7;
	}
	/// <summary>
	/// Warehouse document header. IdKontrah and IdMagPrz start at -1 while the other int fields
	/// start at 0, and DokZwStr starts empty rather than null, so a test for an unset value has to
	/// compare against those starting values.
	/// </summary>
	[Serializable()]
	public class D6DokumentMagazynowy
	{
		public int IdDok;
		public int Numer;
		public int Rok;
		public int Oddzial;
		public int IdMagWst;
		public int IdKontrah = -1;
		public int Roboczy;
		public int IdMagPrz = -1;
		public int Druk;
		public float Wartosc;
		public string DokZwStr = "";
		public List<D6PozycjaDokumentuMagazynowego> Pozycje = new List<D6PozycjaDokumentuMagazynowego>();
	}
	public class D6MapowaniePlytyZOdwroconaOrientacja : Obiekt.ObiektTrwaly
	{
		private string _IndeksPlytyZOdwroconaOrientacja = "";
		private Element _Element;

		/// <summary>
		/// The attribute only declares the 50-character limit; the setter accepts longer text. The
		/// limit is checked only when Enterprise Library validation is run on the object, which
		/// then reports the message given here.
		/// </summary>
		[Microsoft.Practices.EnterpriseLibrary.Validation.Validators.StringLengthValidator(50, MessageTemplate = @"Index cannot have more than 50 characters")]
		public virtual string IndeksPlytyZOdwroconaOrientacja
		{
			get { return _IndeksPlytyZOdwroconaOrientacja; }
			set { _IndeksPlytyZOdwroconaOrientacja = value; }
		}

		public Element Element
		{
			get { return _Element; }
			set { _Element = value; }
		}
	}

	/// <summary>
	/// Production order. Both dates default to DateTime.Today taken when the object is built, which
	/// is midnight of that day, and the type defaults to ZABUDOWA_BEZ_MONTAZU. The string fields
	/// start empty except _Braki, which starts null, so readers of Braki must allow null.
	/// </summary>
	public class ZamowienieWProdukcji : Obiekt.ObiektTrwaly
	{
		private string _NumerZamowienia = string.Empty;
		private StatusZamowieniaWProdukcji _Status;
		private TypZamowieniaWProdukcji _TypZamowieniaWProdukcji = TypZamowieniaWProdukcji.ZABUDOWA_BEZ_MONTAZU;
		private DateTime _DataRealizacji = DateTime.Today;
		private DateTime _DataProdukcji = DateTime.Today;
		private HarmonogramRealizacji _HarmonogramRealizacji;
		private int _Priorytet;
		private Kontakt _KontaktFakturowany;
		private string _OdbiorcaKoncowy = string.Empty;
		private string _OdbiorcaZamowienia = string.Empty;
		private bool _WZ;
		private bool _FakturaVAT;
		private bool _Montaz;
		private Produkcja _Produkcja;
		private string _Nadawca = "";
		private string _NumerZamowieniaUNadawcy = "";
		private string _Braki;
		private DrzewoProduktow _DrzewoProduktow;
		private string _KodWG = string.Empty;
		private bool _UzywajOptymalizatora;
		private string _KodArkuszaMagazynowegoAX = "";



		public virtual string NumerZamowienia
		{
			get { return _NumerZamowienia; }
			set { _NumerZamowienia = value; }
		}

		/// <summary>
		/// Recomputed on every read from the current NumerZamowienia, so it follows later changes
		/// to the number.
		/// </summary>
		public string NumerZamowieniaBezNumeruBazy
		{
			get { return DajNumerZamowieniaBezNumeruBazy(); }
		}


		/// <summary>
		/// Counts slashes as the number of Split parts minus one. Only when there are exactly three
		/// does it drop the last slash and everything after it: "A/B/C/D" gives "A/B/C". With two
		/// or four slashes, for example "A/B/C", the number is returned unchanged. An empty number
		/// gives one part and zero slashes, so it comes back empty; a null number set through the
		/// setter makes Split throw.
		/// </summary>
		private string DajNumerZamowieniaBezNumeruBazy()
		{
			int iloscWystapienSlash = _NumerZamowienia.Split('/').Length - 1;
			if (iloscWystapienSlash == 3)
				return _NumerZamowienia.Substring(0, _NumerZamowienia.LastIndexOf('/'));

			return _NumerZamowienia;
		}

		public virtual StatusZamowieniaWProdukcji Status
		{
			get { return _Status; }
			set { _Status = value; }
		}

		public TypZamowieniaWProdukcji TypZamowieniaWProdukcji
		{
			get { return _TypZamowieniaWProdukcji; }
			set { _TypZamowieniaWProdukcji = value; }
		}

		public virtual DateTime DataRealizacji
		{
			get { return _DataRealizacji; }
			set { _DataRealizacji = value; }
		}

		public virtual DateTime DataProdukcji
		{
			get { return _DataProdukcji; }
			set { _DataProdukcji = value; }
		}

		public HarmonogramRealizacji HarmonogramRealizacji
		{
			get { return _HarmonogramRealizacji; }
			set { _HarmonogramRealizacji = value; }
		}

		public int Priorytet
		{
			get { return _Priorytet; }
			set { _Priorytet = value; }
		}

		public Kontakt KontaktFakturowany
		{
			get { return _KontaktFakturowany; }
			set { _KontaktFakturowany = value; }
		}

		public virtual string OdbiorcaKoncowy
		{
			get { return _OdbiorcaKoncowy; }
			set { _OdbiorcaKoncowy = value; }
		}

		public virtual string OdbiorcaZamowienia
		{
			get { return _OdbiorcaZamowienia; }
			set { _OdbiorcaZamowienia = value; }
		}

		public bool WZ
		{
			set { _WZ = value; }
			get { return _WZ; }
		}

		public bool FakturaVAT
		{
			get { return _FakturaVAT; }
			set { _FakturaVAT = value; }
		}

		public bool Montaz
		{
			get { return _Montaz; }
			set { _Montaz = value; }
		}

		public virtual Produkcja Produkcja
		{
			get { return _Produkcja; }
			set { _Produkcja = value; }
		}

		public string Nadawca
		{
			get { return _Nadawca; }
			set { _Nadawca = value; }
		}

		public string NumerZamowieniaUNadawcy
		{
			get { return _NumerZamowieniaUNadawcy; }
			set { _NumerZamowieniaUNadawcy = value; }
		}

		public string Braki
		{
			get { return _Braki; }
			set { _Braki = value; }
		}

		public DrzewoProduktow DrzewoProduktow
		{
			get { return _DrzewoProduktow; }
			set { _DrzewoProduktow = value; }
		}

		public virtual string KodWG
		{
			get { return _KodWG; }
			set { _KodWG = value; }
		}

		public ZamowienieWProdukcji() { }

		/// <summary>
		/// Returns the raw number, including any final segment that NumerZamowieniaBezNumeruBazy
		/// would drop.
		/// </summary>
		public override string ToString()
		{
			return _NumerZamowienia;
		}
		public bool UzywajOptymalizatora
		{
			get { return _UzywajOptymalizatora; }
			set { _UzywajOptymalizatora = value; }
		}

		public string KodArkuszaMagazynowegoAX
		{
			get { return _KodArkuszaMagazynowegoAX; }
			set { _KodArkuszaMagazynowegoAX = value; }
		}

		/// <summary>
		/// The auto-properties from here on start at 0, null or their enum's zero value, since the
		/// constructor sets none of them.
		/// </summary>
		public decimal CenaJednostkowaNettoDoFaktury
		{
			get;
			set;
		}
		public decimal RabatKwotowyDoFaktury
		{
			get;
			set;
		}
		public TypOpisuDoFaktury TypOpisuDoFaktury
		{
			get;
			set;
		}
		public string KodStawkiVatDoFaktury
		{
			get;
			set;
		}
		public TypWykonawcy TypWykonawcy
		{
			get;
			set;
		}
		public decimal WartoscDoplatNettoDoFaktury
		{
			get;
			set;
		}
		public string OpisDoplatDoFaktury
		{
			get;
			set;
		}


	}

	/// <summary>
	/// Order variant that also carries a Zamowienie reference; UidZamowieniaS7 starts at -1 rather
	/// than 0.
	/// </summary>
	public class S7ZamowienieWProdukcji : ZamowienieWProdukcji
	{
		private Zamowienie _Zamowienie;

		private long uidZamowieniaS7 = -1;
		public long UidZamowieniaS7
		{
			get { return uidZamowieniaS7; }
			set { uidZamowieniaS7 = value; }
		}

		public S7ZamowienieWProdukcji()		
		{
		}

		public Zamowienie Zamowienie
		{
			get { return _Zamowienie; }
			set { _Zamowienie = value; }
		}
	}

	/// <summary>
	/// Per-date production limits. Data defaults to DateTime.Today at construction and every
	/// counter starts at zero. MetrykaZamowieniaWProdukcji holds the same ten measures for a single
	/// order.
	/// </summary>
	public class LimitProdukcyjny : Obiekt.ObiektTrwaly
	{
		private DateTime _Data = DateTime.Today;
		private double _PowierzchniaPlyty;
		private double _ObrzezeProstoliniowe;
		private double _ObrzezeKrzywoliniowe;
		private int _IloscFormatek;
		private int _IloscKrawedziOklejonych;
		private int _IloscSkrzydelDrzwi;
		private double _PowierzchniaSzkla;
		private int _IloscFormatekSzkla;
		private int _IloscFormatekKrzywolin;
		private int _IloscPolekRafix;

		public virtual DateTime Data
		{
			get { return _Data; }
			set { _Data = value; }
		}

		public virtual double PowierzchniaPlyty
		{
			get { return _PowierzchniaPlyty; }
			set { _PowierzchniaPlyty = value; }
		}

		public virtual double ObrzezeProstoliniowe
		{
			get { return _ObrzezeProstoliniowe; }
			set { _ObrzezeProstoliniowe = value; }
		}

		public virtual double ObrzezeKrzywoliniowe
		{
			get { return _ObrzezeKrzywoliniowe; }
			set { _ObrzezeKrzywoliniowe = value; }
		}

		public virtual int IloscFormatek
		{
			get { return _IloscFormatek; }
			set { _IloscFormatek = value; }
		}

		public virtual int IloscKrawedziOklejonych
		{
			get { return _IloscKrawedziOklejonych; }
			set { _IloscKrawedziOklejonych = value; }
		}

		public virtual int IloscSkrzydelDrzwi
		{
			get { return _IloscSkrzydelDrzwi; }
			set { _IloscSkrzydelDrzwi = value; }
		}

		public virtual double PowierzchniaSzkla
		{
			get { return _PowierzchniaSzkla; }
			set { _PowierzchniaSzkla = value; }
		}

		public virtual int IloscFormatekSzkla
		{
			get { return _IloscFormatekSzkla; }
			set { _IloscFormatekSzkla = value; }
		}

		public virtual int IloscFormatekKrzywolin
		{
			get { return _IloscFormatekKrzywolin; }
			set { _IloscFormatekKrzywolin = value; }
		}

		public virtual int IloscPolekRafix
		{
			get { return _IloscPolekRafix; }
			set { _IloscPolekRafix = value; }
		}

	}

	public class MapowanieFormatki : Obiekt.ObiektTrwaly
	{
		public virtual string Nazwa
		{
			get { return _Nazwa; }
			set { _Nazwa = value; }
		}

		protected string _Nazwa = "";
		protected long _WersjaWezla;
		protected Element _Element;
		protected ZakladKompletacji _ZakladKompletacji;
		protected int _KolejnoscPrezentacji;

		/// <summary>
		/// Typed as object, and left out by KopiujZ, so a copy made with Klonuj has Receptura null.
		/// </summary>
		object _Receptura;
		public object Receptura
		{
			set { _Receptura = value; }
			get { return _Receptura; }
		}

		public virtual long WersjaWezla
		{
			get { return _WersjaWezla; }
			set { _WersjaWezla = value; }
		}

		public virtual Element Element
		{
			get { return _Element; }
			set { _Element = value; }
		}

		public virtual ZakladKompletacji ZakladKompletacji
		{
			get { return _ZakladKompletacji; }
			set { _ZakladKompletacji = value; }
		}

		public virtual int KolejnoscPrezentacji
		{
			get { return _KolejnoscPrezentacji; }
			set { _KolejnoscPrezentacji = value; }
		}

		public MapowanieFormatki()
		{
			_Element = null;
			_ZakladKompletacji = null;
		}

		/// <summary>
		/// Always builds a plain MapowanieFormatki, so cloning a subclass instance loses the
		/// subclass type and its own fields. The copy gets the same Element and ZakladKompletacji
		/// objects, not copies of them.
		/// </summary>
		public MapowanieFormatki Klonuj()
		{
			MapowanieFormatki _m = new MapowanieFormatki();
			_m.KopiujZ(this);
			return _m;
		}

		/// <summary>
		/// Copies name, element, plant, presentation order and node version from _m into this
		/// object and returns true; given null, it changes nothing and returns false. Element,
		/// ZakladKompletacji, KolejnoscPrezentacji and WersjaWezla are read through virtual
		/// properties, so an override in _m's class decides what is copied, while _Nazwa is read
		/// straight from the field.
		/// </summary>
		public bool KopiujZ(MapowanieFormatki _m)
		{
			if (null != _m)
			{
				_Nazwa = _m._Nazwa;
				_Element = _m.Element;
				_ZakladKompletacji = _m.ZakladKompletacji;
				_KolejnoscPrezentacji = _m.KolejnoscPrezentacji;
				_WersjaWezla = _m.WersjaWezla;
				return true;
			}

			return false;
		}

		/// <summary>
		/// Returns Nazwa, which starts as "", so a new mapping shows as an empty string, or as null
		/// if Nazwa was set to null.
		/// </summary>
		public override string ToString()
		{
			return Nazwa;
		}
	}

	/// <summary>
	/// Links a product type to an operation type, with an order, an operation kind and a set of
	/// extra conditions. It is Serializable and cloneable.
	/// </summary>
	[Serializable()]
	public class TypProduktu2TypOperacji : Obiekt.ObiektTrwaly, ICloneable
	{
		private TypProduktu _TypProduktu;
		private TypOperacji _TypOperacji;

		public virtual TypProduktu TypProduktu
		{
			get { return _TypProduktu; }
			set { _TypProduktu = value; }
		}

		public virtual TypOperacji TypOperacji
		{
			get { return _TypOperacji; }
			set { _TypOperacji = value; }
		}

		/// <summary>
		/// The range spans every int value with both ends inclusive, so within RuleSetA this
		/// validator accepts any Kolejnosc. It runs only when Enterprise Library validation with
		/// that rule set is invoked.
		/// </summary>
		[Microsoft.Practices.EnterpriseLibrary.Validation.Validators.RangeValidator(Int32.MinValue, Microsoft.Practices.EnterpriseLibrary.Validation.Validators.RangeBoundaryType.Inclusive, Int32.MaxValue, Microsoft.Practices.EnterpriseLibrary.Validation.Validators.RangeBoundaryType.Inclusive,
			Ruleset = @"RuleSetA", MessageTemplate = @"Invalid field value.")]
		public virtual int Kolejnosc
		{
			get { return _Kolejnosc; }
			set { _Kolejnosc = value; }
		}

		public virtual ZwolnienieMiedzystanowiskowe.RodzajOperacji RodzajOperacji
		{
			get { return _RodzajOperacji; }
			set { _RodzajOperacji = value; }
		}

		public bool TypPowiazania
		{
			get { return _TypPowiazania; }
			set { _TypPowiazania = value; }
		}

		public System.Collections.Generic.ISet<KrokPostProcesowy> WarunkiDodatkowe
		{
			get { return _WarunkiDodatkowe; }
			set { _WarunkiDodatkowe = value; }
		}

		private int _Kolejnosc;

		/// <summary>
		/// New links default to the Obrobka kind.
		/// </summary>
		private ZwolnienieMiedzystanowiskowe.RodzajOperacji _RodzajOperacji = ZwolnienieMiedzystanowiskowe.RodzajOperacji.Obrobka;

		private bool _TypPowiazania;

		/// <summary>
		/// Created empty so conditions can be added without a null check. Being a set, adding the
		/// same KrokPostProcesowy twice keeps one entry, as judged by that type's equality.
		/// </summary>
		private System.Collections.Generic.ISet<KrokPostProcesowy> _WarunkiDodatkowe = new System.Collections.Generic.HashSet<KrokPostProcesowy>();

		public TypProduktu2TypOperacji() { }

		/// <summary>
		/// Throws NullReferenceException when no TypOperacji is set.
		/// </summary>
		public override string ToString()
		{
			return _TypOperacji.ToString();
		}

		#region Komunikacja po UID w XML
		/// <summary>
		/// Defaults to 0, while UidStanowiska below is nullable and starts null, so an unset
		/// station can be told apart from uid 0.
		/// </summary>
		private long _UidGniazdaProdukcyjnego;
		public long UidGniazdaProdukcyjnego
		{
			get { return _UidGniazdaProdukcyjnego; }
			set { _UidGniazdaProdukcyjnego = value; }
		}

		private long? _UidStanowiska;
		public long? UidStanowiska
		{
			get { return _UidStanowiska; }
			set { _UidStanowiska = value; }
		}
		#endregion

		/// <summary>
		/// MemberwiseClone copies the value fields and all references, then TypProduktu and
		/// TypOperacji are replaced with their own clones. WarunkiDodatkowe is not cloned, so the
		/// original and the copy share one set, and adding to either shows in both. TypProduktu and
		/// TypOperacji must both be non-null, or the Clone calls throw.
		/// </summary>
		public object Clone()
		{
			TypProduktu2TypOperacji kopia = (TypProduktu2TypOperacji)MemberwiseClone();
			kopia.TypProduktu = (TypProduktu)TypProduktu.Clone();
			kopia.TypOperacji = (TypOperacji)TypOperacji.Clone();
			return kopia;
		}
	}

	/// <summary>
	/// Raw material record. Orientacja starts at 1, while the other numbers start at 0 and the
	/// strings start null.
	/// </summary>
	[Serializable()]
	public class SurowiecNPWCutRite : Obiekt.ObiektTrwaly
	{
		private int _Orientacja = 1;
		private decimal _Wymiar1;
		private decimal _Wymiar2;
		private bool _PW;
		private string _KodKreskowy;
		private string _IndeksMaterialu;
		private int _LiczbaSztuk;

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

		public bool PW
		{
			get { return _PW; }
			set { _PW = value; }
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

		public int Orientacja
		{
			get { return _Orientacja; }
			set { _Orientacja = value; }
		}
	}

	/// <summary>
	/// Pairs an error type with an operation type by storing only their enum values.
	/// </summary>
	public class TypBledu2TypOperacji : Obiekt.ObiektTrwaly
	{
		private TypBleduEnum _TypBledu;
		private TypOperacjiEnum _TypOperacji;

		public virtual TypBleduEnum TypBledu
		{
			get { return _TypBledu; }
			set { _TypBledu = value; }
		}

		public virtual TypOperacjiEnum TypOperacji
		{
			get { return _TypOperacji; }
			set { _TypOperacji = value; }
		}

		public TypBledu2TypOperacji() { }

		/// <summary>
		/// Reads typBledu.Typ and typOperacji.TypOperacjiEnum once, at construction. Later changes
		/// to those objects do not reach this pair, and a null argument throws
		/// NullReferenceException.
		/// </summary>
		public TypBledu2TypOperacji(TypBledu typBledu, TypOperacji typOperacji)
		{
			this._TypBledu = typBledu.Typ;
			this._TypOperacji = typOperacji.TypOperacjiEnum;
		}

		public TypBledu2TypOperacji(TypBleduEnum typBleduEnum, TypOperacjiEnum typOperacjiEnum)
		{
			this._TypBledu = typBleduEnum;
			this._TypOperacji = typOperacjiEnum;
		}
	}

	public class TypBledu : Obiekt.ObiektTrwaly
	{
		private TypBleduEnum _Typ;
		private string _Opis = string.Empty;

		public virtual TypBleduEnum Typ
		{
			get { return _Typ; }
			set { _Typ = value; }
		}

		public virtual string Opis
		{
			get { return _Opis; }
			set { _Opis = value; }
		}
	}

	public class PrzygotowanieDoOdbioru : Operacja
	{
		public PrzygotowanieDoOdbioru() { }
	}

	/// <summary>
	/// Log entry tying one step of an operation to a user and a time.
	/// </summary>
	public class DziennikUKP : Obiekt.ObiektTrwaly
	{
		private Operacja _Operacja;
		private StanRealizacjiOperacji _KrokUKP;
		/// <summary>
		/// Defaults to local DateTime.Now when the object is built, so the parameterless
		/// constructor records creation time; the four-argument constructor replaces it with the
		/// given time.
		/// </summary>
		private DateTime _CzasWykonania = DateTime.Now;
		private Uzytkownik _Uzytkownik;

		public virtual Operacja Operacja
		{
			get { return _Operacja; }
			set { _Operacja = value; }
		}

		public virtual StanRealizacjiOperacji KrokUKP
		{
			get { return _KrokUKP; }
			set { _KrokUKP = value; }
		}

		public virtual Uzytkownik Uzytkownik
		{
			get { return _Uzytkownik; }
			set { _Uzytkownik = value; }
		}

		public virtual DateTime CzasWykonania
		{
			get { return _CzasWykonania; }
			set { _CzasWykonania = value; }
		}

		public DziennikUKP() { }

		public DziennikUKP(Operacja operacja, StanRealizacjiOperacji krokUKP, Uzytkownik uzytkownik, DateTime czasWykonania)
		{
			this._Operacja = operacja;
			this._KrokUKP = krokUKP;
			this._Uzytkownik = uzytkownik;
			this._CzasWykonania = czasWykonania;
		}
	}

	/// <summary>
	/// Label definition holding a name and a Definicja text; ToString returns the name.
	/// </summary>
	[Serializable()]
	public class DefinicjaEtykiety : Obiekt.ObiektTrwaly
	{
		private string _Nazwa = "";
		/// <summary>
		/// Declares the 100-character limit for Enterprise Library validation only; the setter
		/// stores longer names unchanged.
		/// </summary>
		[Microsoft.Practices.EnterpriseLibrary.Validation.Validators.StringLengthValidator(100, MessageTemplate = @"Field cannot have more than 100 characters")]
		public virtual string Nazwa
		{
			get { return _Nazwa; }
			set { _Nazwa = value; }
		}

		private string _Definicja = "";
		public virtual string Definicja
		{
			get { return _Definicja; }
			set { _Definicja = value; }
		}

		public override string ToString()
		{
			return _Nazwa;
		}
	}

	/// <summary>
	/// Operation carrying a file name, the file contents and a user login.
	/// </summary>
	public class OptymalizacjaZewnetrzna : Operacja
	{
		/// <summary>
		/// Runs the base constructor first and then sets TypOperacjiEnum, so this value replaces
		/// whatever the base constructor set.
		/// </summary>
		public OptymalizacjaZewnetrzna() : base()
		{
			this.TypOperacjiEnum = com.qualelix.System7.LB.TypOperacjiEnum.OPTYMALIZACJAZEWNETRZNA;
		}

		private string _NazwaPliku;
		public string NazwaPliku
		{
			get { return _NazwaPliku; }
			set { _NazwaPliku = value; }
		}

		private string _ZawartoscPliku;
		public string ZawartoscPliku
		{
			get { return _ZawartoscPliku; }
			set { _ZawartoscPliku = value; }
		}

		private string _LoginUzytkownika;
		public string LoginUzytkownika
		{
			get { return _LoginUzytkownika; }
			set { _LoginUzytkownika = value; }
		}
	}

	/// <summary>
	/// Metrics for one production order. It holds the same ten measures as LimitProdukcyjny, plus
	/// IndeksyMaterialowSpecjalnych as a single string that starts empty.
	/// </summary>
	public class MetrykaZamowieniaWProdukcji : Obiekt.ObiektTrwaly
	{
		private ZamowienieWProdukcji _ZamowienieWProdukcji;
		private double _PowierzchniaPlyty;
		private double _ObrzezeProstoliniowe;
		private double _ObrzezeKrzywoliniowe;
		private int _IloscFormatek;
		private int _IloscKrawedziOklejonych;
		private int _IloscSkrzydelDrzwi;
		private string _IndeksyMaterialowSpecjalnych = string.Empty;
		private double _PowierzchniaSzkla;
		private int _IloscFormatekSzkla;
		private int _IloscFormatekKrzywolin;
		private int _IloscPolekRafix;


		public ZamowienieWProdukcji ZamowienieWProdukcji
		{
			get { return _ZamowienieWProdukcji; }
			set { _ZamowienieWProdukcji = value; }
		}

		public virtual double PowierzchniaPlyty
		{
			get { return _PowierzchniaPlyty; }
			set { _PowierzchniaPlyty = value; }
		}

		public virtual double ObrzezeProstoliniowe
		{
			get { return _ObrzezeProstoliniowe; }
			set { _ObrzezeProstoliniowe = value; }
		}

		public virtual double ObrzezeKrzywoliniowe
		{
			get { return _ObrzezeKrzywoliniowe; }
			set { _ObrzezeKrzywoliniowe = value; }
		}

		public virtual int IloscFormatek
		{
			get { return _IloscFormatek; }
			set { _IloscFormatek = value; }
		}

		public virtual int IloscKrawedziOklejonych
		{
			get { return _IloscKrawedziOklejonych; }
			set { _IloscKrawedziOklejonych = value; }
		}

		public virtual int IloscSkrzydelDrzwi
		{
			get { return _IloscSkrzydelDrzwi; }
			set { _IloscSkrzydelDrzwi = value; }
		}

		public virtual string IndeksyMaterialowSpecjalnych
		{
			get { return _IndeksyMaterialowSpecjalnych; }
			set { _IndeksyMaterialowSpecjalnych = value; }
		}

		public virtual double PowierzchniaSzkla
		{
			get { return _PowierzchniaSzkla; }
			set { _PowierzchniaSzkla = value; }
		}

		public virtual int IloscFormatekSzkla
		{
			get { return _IloscFormatekSzkla; }
			set { _IloscFormatekSzkla = value; }
		}

		public virtual int IloscFormatekKrzywolin
		{
			get { return _IloscFormatekKrzywolin; }
			set { _IloscFormatekKrzywolin = value; }
		}

		public virtual int IloscPolekRafix
		{
			get { return _IloscPolekRafix; }
			set { _IloscPolekRafix = value; }
		}
	}
}

namespace com.qualelix.System7.LB.Dms
{
	/// <summary>
	/// Document record whose owner is given to the public constructor. The owner's setter is
	/// internal, so code outside this assembly cannot change it after creation. The protected
	/// parameterless constructor leaves the owner null.
	/// </summary>
	public class Dokument : Obiekt.ObiektTrwaly
	{
		private Uzytkownik _Wlasciciel;
		public virtual Uzytkownik Wlasciciel
		{
			get { return _Wlasciciel; }
			internal set { _Wlasciciel = value; }
		}

		private string _ContentType = "";
		public virtual string ContentType
		{
			get { return _ContentType; }
			set { _ContentType = value; }
		}

		private string _Opis = "";
		public virtual string Opis
		{
			get { return _Opis; }
			set { _Opis = value; }
		}

		private string _Lokalizacja = "";
		public virtual string Lokalizacja
		{
			get { return _Lokalizacja; }
			set { _Lokalizacja = value; }
		}

		protected Dokument() { }

		public Dokument(Uzytkownik _W) 
		{
			this._Wlasciciel = _W;
		}
	}

	public class Grupa : Obiekt.ObiektTrwaly
	{
		private string _Nazwa = "";
		public virtual string Nazwa
		{
			get { return _Nazwa; }
			set { _Nazwa = value; }
		}
	}

	/// <summary>
	/// Membership record joining one Uzytkownik to one Grupa. Both setters are internal, so outside
	/// this assembly they are set only through the public constructor. Nothing here stops the same
	/// pair from being created twice.
	/// </summary>
	public class GrupaUzytkownika : Obiekt.ObiektTrwaly
	{
		private Uzytkownik _Uzytkownik;
		public virtual Uzytkownik Uzytkownik
		{
			get { return _Uzytkownik; }
			internal set { _Uzytkownik = value; }
		}

		private Grupa _Grupa;
		public virtual Grupa Grupa
		{
			get { return _Grupa; }
			internal set { _Grupa = value; }
		}

		protected GrupaUzytkownika() { }

		public GrupaUzytkownika(Uzytkownik _U, Grupa _G) 
		{
			this._Uzytkownik = _U;
			this._Grupa = _G;
		}
	}

	/// <summary>
	/// Grants a Grupa one level of access to a Dokument.
	/// </summary>
	public class Uprawnienie : Obiekt.ObiektTrwaly
	{
		private Dokument _Dokument;
		public virtual Dokument Dokument
		{
			get { return _Dokument; }
			internal set { _Dokument = value; }
		}

		private Grupa _Grupa;
		public virtual Grupa Grupa
		{
			get { return _Grupa; }
			internal set { _Grupa = value; }
		}

		/// <summary>
		/// Numbered from 0. Brak is 0, so it is also what Wartosc holds until it is set.
		/// </summary>
		public enum enUprawnienie
		{
			Brak = 0,
			Odczyt = 1,
			Zapis = 2,
			Metryka = 3
		}

		enUprawnienie _Wartosc;

		protected Uprawnienie() { }

		/// <summary>
		/// Sets the document and group only; Wartosc stays Brak until assigned.
		/// </summary>
		public Uprawnienie(Dokument _D, Grupa _G) 
		{
			this._Dokument = _D;
			this._Grupa = _G;
		}

		public virtual enUprawnienie Wartosc
		{
			get { return _Wartosc; }
			set { _Wartosc = value; }
		}
	}
}
