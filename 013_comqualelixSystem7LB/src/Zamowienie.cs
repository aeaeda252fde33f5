/*
 * Represents a persistent order: its number, customer, status, price lists, stored price totals
 * and four child sets (discounts, settlements, attachments that hold positions, and surcharges).
 * Many totals are plain stored values written from outside, while assembly values, settlement
 * sums, weight and lead time are recomputed on every read from the attachments' positions or the
 * settlements. Child objects are created through the Dodaj methods, which pass this order as
 * owner, and detached through the Usun methods; the Daj methods hand out copies of the sets.
 * KopiujZ rebuilds every child object except surcharges for the new order.
 * SpakujUwagiIPlatnosciDoPolaUwagi and RozpakujUwagiIPlatnosciZPolaUwagi move the notes and
 * payment settings into and out of one XML string held in Uwagi.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obiekt = com.qualelix.System7.Obiekt;
using com.qualelix.System7.Obiekt.Statusy;
using com.qualelix.System7.Interfejsy;
using com.qualelix.System7.Narzedzia;
using com.qualelix.System7.LB.Cenniki;
using System.Xml;


namespace com.qualelix.System7.LB
{
  /// <summary>
  /// Zamowienie
  /// </summary>
  [Serializable]
  public class Zamowienie : Obiekt.ObiektTrwaly
  {
    public Zamowienie() { }

    public Zamowienie(Waluta _W)
    {
      _Waluta = _W;
    }

    public Zamowienie(TypZamowienia typZamowienia)
    {
      // A Projekt type starts the order as ProjektZamowienia and any other type as ProjektUmowy.
      // The backing field is written directly, so the notification flags that the StanRealizacji
      // setter can raise stay false here.
      _StanRealizacji = typZamowienia == TypZamowienia.Projekt ? StanRealizacji.ProjektZamowienia : StanRealizacji.ProjektUmowy;
    }


    public System.Nullable<long> WersjaProduktu { get; set; }

    public System.Nullable<DateTime> DataWersjiProduktu { get; set; }

    private TypDoplatyZamowienia _TypDoplatyZaExpress;
    public TypDoplatyZamowienia TypDoplatyZaExpress
    {
      get { return _TypDoplatyZaExpress; }
      set { _TypDoplatyZaExpress = value; }
    }

    /// <summary>
    /// Fixed code "EKSPRES" that callers can compare surcharge type codes against; it is read-only
    /// and shared by all orders.
    /// </summary>
    public static string KodTypuDoplatyZaEkspres { get { return "EKSPRES"; } }

    private int _Wersja;
    public virtual int Wersja
    {
      get { return _Wersja; }
      set { _Wersja = value; }
    }

    private string _Uwagi = string.Empty;
    public virtual string Uwagi
    {
      get { return _Uwagi; }
      set { _Uwagi = value; }
    }

    private long _Numer;
    public virtual long Numer
    {
      get { return _Numer; }
      set { _Numer = value; }
    }

    private string _NumerStr = "";
    public virtual string NumerStr
    {
      get
      {
        // The number text is built once and then cached, so later changes to Numer, Rok, NumerBazy
        // or PrefixNumeru do not change it until _NumerStr is emptied again. For example, Numer 15
        // and NumerBazy 3 give "15/Y/3", where Y is Rok; with prefix "ZAM" they give "ZAM 15/Y/3".
        if (string.IsNullOrEmpty(_NumerStr) == true)
        {
          if (string.IsNullOrEmpty(_PrefixNumeru) == true)
            _NumerStr = Numer.ToString() + "/" + Rok.ToString() + "/" + NumerBazy.ToString();
          else
            _NumerStr = _PrefixNumeru + " " + Numer.ToString() + "/" + Rok.ToString() + "/" + NumerBazy.ToString();
        }
        return _NumerStr;
      }
      protected set { _NumerStr = value; }
    }

    private string _PrefixNumeru = "";
    public virtual string PrefixNumeru
    {
      get { return _PrefixNumeru; }
      set { _PrefixNumeru = value; }
    }

    /// <summary>
    /// Rok kalendarzowy wystawienia projektu umowy
    /// </summary>
    public virtual long Rok
    {
      // The getter always returns the year of DataWystawienia. The setter writes only _Rok, which
      // this getter does not read, so assigning Rok does not change what Rok returns.
      get { return DataWystawienia.Year; }
      set { _Rok = value; }
    }

    /// <summary>
    /// Rok kalendarzowy
    /// </summary>
    public virtual long RokWystawieniaZamowienia
    {
      get
      {
        // Reading this property also writes the issue year into _Rok, so the field follows
        // DataWystawienia after each read.
        _Rok = DataWystawienia.Year;
        return _Rok;
      }
    }

    private long _Rok;

    public virtual long NumerBazy
    {
      get { return _NumerBazy; }
      set { _NumerBazy = value; }
    }
    private long _NumerBazy;

    [Microsoft.Practices.EnterpriseLibrary.Validation.Validators.NotNullValidator(MessageTemplate = "Klient musi być przypisany")]
    public virtual Klient Klient
    {
      get { return _Klient; }
      set { _Klient = value; }
    }
    private Klient _Klient;

    /// <summary>
    /// Starts at 1 for a new order. KopiujZ copies it along with the VAT definitions.
    /// </summary>
    private int _KierunekVat = 1;
    public int KierunekVat
    {
      get { return _KierunekVat; }
      set { _KierunekVat = value; }
    }

    private StanRealizacji _StanRealizacji = StanRealizacji.ProjektUmowy;
    public StanRealizacji StanRealizacji
    {
      get
      {
        return _StanRealizacji;
      }
      set
      {
        // The new state is stored first. Then, only when a sender address is present, reaching
        // SkierowaneDoProdukcji or GotoweDoOdbioru raises the matching notification flag. Flags
        // are only set here, never cleared, and writing _StanRealizacji directly, as KopiujZ and
        // the constructor do, raises none.
        _StanRealizacji = value;
        if (string.IsNullOrEmpty(_NadawcaEmail) == false)
        {
          if (_StanRealizacji == StanRealizacji.SkierowaneDoProdukcji)
            WyslijPowiadomienieSkierowaneDoProdukcji = true;

          if (_StanRealizacji == StanRealizacji.GotoweDoOdbioru)
            WyslijPowiadomienieGotoweDoOdbioru = true;
        }
      }
    }

    public bool WyslijPowiadomienieSkierowaneDoProdukcji { get; set; }

    public bool WyslijPowiadomienieGotoweDoOdbioru { get; set; }

    private CennikKrotki _CennikTowarow;
    public CennikKrotki CennikTowarow
    {
      get { return _CennikTowarow; }
      set
      {
        _CennikTowarow = value;
        // A null price list clears the reference but keeps the previous KodCennika and minimum
        // assembly value. A non-null list overwrites both from the list's Skrot and its minimum
        // net assembly value.
        if (value != null)
        {
          _KodCennika = value.Skrot;
          _MinimalnaWartoscMontazuNetto = value.MinimalnaWartoscMontazuZamowieniaNetto;
        }
      }
    }

    private string _KodCennika;
    [Microsoft.Practices.EnterpriseLibrary.Validation.Validators.StringLengthValidator(50, MessageTemplate="Price lists code cannot have more than 50 characters")]
    public virtual string KodCennika
    {
      get { return _KodCennika; }
      set { _KodCennika = value; }
    }

    private CennikKrotki _CennikUslug;
    public CennikKrotki CennikUslug
    {
      get { return _CennikUslug; }
      set { _CennikUslug = value; }
    }

    /// <summary>
    /// Protected so that subclasses can read and write the state without going through the virtual
    /// property.
    /// </summary>
    protected StatusyWykonaniaEnum _StatusWykonania = StatusyWykonaniaEnum.Nieokreslony;
    public virtual StatusyWykonaniaEnum StatusWykonania
    {
      get { return _StatusWykonania; }
      set { _StatusWykonania = value; }
    }

    private int _TrybRealizacji;
    public virtual int TrybRealizacji
    {
      get { return _TrybRealizacji; }
      set { _TrybRealizacji = value; }
    }

    private int _HarmonogramRealizacji;
    public virtual int HarmonogramRealizacji
    {
      get { return _HarmonogramRealizacji; }
      set { _HarmonogramRealizacji = value; }
    }

    private decimal _SumaRozliczen = 0;
    public virtual decimal SumaRozliczen
    {
      get
      {
        // The total is recomputed from the settlement set on each read, so the field only caches
        // the last result. An empty set gives 0.
        _SumaRozliczen = 0;
        foreach (RozliczenieZamowienia roz in RozliczeniaZamowienia)
          _SumaRozliczen = _SumaRozliczen + roz.Wartosc;

        return _SumaRozliczen;
      }
    }

    public decimal WartoscDoZaplaty
    {
      get
      {
        // For example, a gross value of 1000 that takes the realisation mode into account, less
        // settlements of 300, leaves 700 to pay. The result goes negative if the settlements
        // exceed the value.
        return WartoscBruttoZUwzgTrybuRealiz - SumaRozliczen;
      }
    }

    /// <summary>
    /// Both dates default to the moment the order object is constructed. Rok and NumerStr derive
    /// the year from DataWystawienia.
    /// </summary>
    private DateTime _DataWystawienia = DateTime.Now;
    public virtual DateTime DataWystawienia
    {
      get { return _DataWystawienia; }
      set { _DataWystawienia = value; }
    }

    private DateTime _DataRealizacji = DateTime.Now;
    public virtual DateTime DataRealizacji
    {
      get { return _DataRealizacji; }
      set { _DataRealizacji = value; }
    }

    /// <summary>
    /// Payment deadlines default to the construction day with no time part. The terms default to 14
    /// days expected and 21 days maximum, and all four are carried through the Platnosci XML.
    /// </summary>
    private DateTime _ZaliczkaPlatnaDoDnia = DateTime.Now.Date;
    private DateTime _RataPlatnaDoDnia = DateTime.Now.Date;
    private int _TerminWykonaniaPrzyblizony = 14;
    private int _TerminWykonaniaMaksymalny = 21;

    /// <summary>
    /// Live child sets. Public callers receive copies from the Daj methods, while the protected
    /// properties further down expose these same instances to subclasses.
    /// </summary>
    private ISet<RabatZamowienia> _RabatyZamowienia = new HashSet<RabatZamowienia>();
    private ISet<RozliczenieZamowienia> _RozliczeniaZamowienia = new HashSet<RozliczenieZamowienia>();
    private ISet<ZalacznikZamowienia> _ZalacznikiZamowienia = new HashSet<ZalacznikZamowienia>();

    private DateTime? _DataWyslania = null;
    public virtual DateTime? DataWyslania
    {
      get { return _DataWyslania; }
      set { _DataWyslania = value; }
    }

    private string _StanKomunikacji = "";
    public virtual string StanKomunikacji
    {
      get { return _StanKomunikacji; }
      set { _StanKomunikacji = value; }
    }

    private string _HistoriaKomunikacji = "";
    public virtual string HistoriaKomunikacji
    {
      get { return _HistoriaKomunikacji; }
      set { _HistoriaKomunikacji = value; }
    }
    
    private string _NadawcaEmail;
    public virtual string NadawcaEmail
    {
      get { return _NadawcaEmail; }
      set { _NadawcaEmail = value; }
    }

    private string _OdbiorcaEmail;
    public virtual string OdbiorcaEmail
    {
      get { return _OdbiorcaEmail; }
      set { _OdbiorcaEmail = value; }
    }

    private DateTime? _DataOdebrania = null;
    public virtual DateTime? DataOdebrania
    {
      get { return _DataOdebrania; }   
      set { _DataOdebrania = value; }
    }

    private string _LoginWykonawcy;
    public virtual string LoginWykonawcy
    {
      get { return _LoginWykonawcy; }
      set { _LoginWykonawcy = value; }
    }

    private TypWykonawcy? _TypWykonawcy = null;
    public virtual TypWykonawcy? TypWykonawcy
    {
      get { return _TypWykonawcy; }
      set { _TypWykonawcy = value; }
    }

    private string _Autor;
    [Microsoft.Practices.EnterpriseLibrary.Validation.Validators.StringLengthValidator(50, MessageTemplate="Login of author cannot have more than 50 characters")]
    public virtual string Autor
    {
      get { return _Autor; }
      set { _Autor = value; }
    }

    private long? _RodzicNumer;
    public virtual long? RodzicNumer
    {
      get { return _RodzicNumer; }
      set { _RodzicNumer = value; }
    }

    private long? _RodzicRok;
    public virtual long? RodzicRok
    {
      get { return _RodzicRok; }
      set { _RodzicRok = value; }
    }

    private long? _RodzicNumerBazy;
    public virtual long? RodzicNumerBazy
    {
      get { return _RodzicNumerBazy; }
      set { _RodzicNumerBazy = value; }
    }
    
    public virtual string KomentarzUzytkownika{get; set;}

    public virtual Ekspozycja Ekspozycja { get; set; }
    
    private DefinicjaVat _DefinicjaVatMontazu;
    public virtual DefinicjaVat DefinicjaVatMontazu
    {
      get { return _DefinicjaVatMontazu; }
      set { _DefinicjaVatMontazu = value; }
    }

    private DefinicjaVat _DefinicjaVatPozycji;
    public virtual DefinicjaVat DefinicjaVatPozycji
    {
      get { return _DefinicjaVatPozycji; }
      set { _DefinicjaVatPozycji = value; }
    }

    private Projektant _Projektant;
    [Microsoft.Practices.EnterpriseLibrary.Validation.Validators.NotNullValidator(MessageTemplate = "Preojektant musi być przypisany")]
    public virtual Projektant Projektant
    {
      get { return _Projektant; }
      set { _Projektant = value; }
    }

    /// <summary>
    /// Unlike the other child sets, surcharges are left out of KopiujZ, so a copied order starts
    /// with none.
    /// </summary>
    private ISet<DoplataZamowienia> _DoplatyZamowienia = new HashSet<DoplataZamowienia>();
    protected virtual ISet<DoplataZamowienia> DoplatyZamowienia
    {
      get { return _DoplatyZamowienia; }
      set { _DoplatyZamowienia = value; }
    }

    protected virtual ISet<RabatZamowienia> RabatyZamowienia
    {
      get { return _RabatyZamowienia; }
      set { _RabatyZamowienia = value; }
    }

    protected virtual ISet<RozliczenieZamowienia> RozliczeniaZamowienia
    {
      get { return _RozliczeniaZamowienia; }
      set { _RozliczeniaZamowienia = value; }
    }

    protected virtual ISet<ZalacznikZamowienia> ZalacznikiZamowienia
    {
      get { return _ZalacznikiZamowienia; }
      set { _ZalacznikiZamowienia = value; }
    }

    private Waluta _Waluta;
    public virtual Waluta Waluta
    {
      get { return _Waluta; }
      set { _Waluta = value; }
    }

    private decimal _CenaBazowaPozycji = 0;
    public virtual decimal CenaBazowaPozycji
    {
      get
      {
        return _CenaBazowaPozycji;
      }
      set
      {
        _CenaBazowaPozycji = value;
      }
    }

    private decimal _CenaBazowaMontazu = 0;
    public virtual decimal CenaBazowaMontazu
    {
      get
      {
        return _CenaBazowaMontazu;
      }
      set
      {
        _CenaBazowaMontazu = value;
      }
    }

    private decimal _SumaRabatowPozycji = 0;
    public virtual decimal SumaRabatowPozycji
    {
      get { return _SumaRabatowPozycji; }
      set { _SumaRabatowPozycji = value; }
    }

    private decimal _SumaRabatowMontazu = 0;
    public virtual decimal SumaRabatowMontazu
    {
      get { return _SumaRabatowMontazu; }
      set { _SumaRabatowMontazu = value; }
    }

    private decimal _SumaDoplatPozycji = 0;
    public virtual decimal SumaDoplatPozycji
    {
      get { return _SumaDoplatPozycji; }
      set { _SumaDoplatPozycji = value; }
    }

    private decimal _SumaDoplatMontazu = 0;
    public virtual decimal SumaDoplatMontazu
    {
        get { return _SumaDoplatMontazu; }
        // The setter is private, so outside code can only read this sum. KopiujZ fills it by
        // writing the backing field directly.
        private set { _SumaDoplatMontazu = value; }
    }

    private decimal _CenaPozycjiPoRabatach = 0;
    public virtual decimal CenaPozycjiPoRabatach
    {
      get { return _CenaPozycjiPoRabatach; }
      set { _CenaPozycjiPoRabatach = value; }
    }

    private decimal _CenaMontazuPoRabatach = 0;
    public virtual decimal CenaMontazuPoRabatach
    {
      get { return _CenaMontazuPoRabatach; }
      set { _CenaMontazuPoRabatach = value; }
    }

    private decimal _CenaPozycjiPoDoplatach = 0;
    public virtual decimal CenaPozycjiPoDoplatach
    {
      get { return _CenaPozycjiPoDoplatach; }
      set { _CenaPozycjiPoDoplatach = value; }
    }

    private decimal _CenaMontazuPoDoplatach = 0;
    public virtual decimal CenaMontazuPoDoplatach
    {
      get { return _CenaMontazuPoDoplatach; }
      set { _CenaMontazuPoDoplatach = value; }
    }

    private decimal _WartoscMontazu = 0;
    public virtual decimal WartoscMontazu
    {
      get
      {
        // The value is summed afresh on each read and is 0 unless TrybRealizacji is 0. It adds net
        // assembly plus assembly VAT for every PozycjaZamowienia across all attachments. For
        // example, positions with 100+23 and 50+11.5 give 184.5.
        _WartoscMontazu = 0;
        if (_TrybRealizacji == 0)
        {
          foreach (PozycjaZalacznika za in DajPozycjeZamowienia())
          {
            if (za is PozycjaZamowienia)
            {
              PozycjaZamowienia pz = za as PozycjaZamowienia;
              _WartoscMontazu += pz.WartoscMontazu + pz.WartoscVatMontazu;
            }
          }
        }
        return _WartoscMontazu;
      }
    }

    public virtual decimal WartoscMontazuPoRabacie
    {
      get
      {
        // This getter reuses the _WartoscMontazu field that WartoscMontazu also writes, so the
        // field holds whichever of the two was read last. Here each position contributes its
        // discounted net assembly plus its discounted assembly VAT.
        _WartoscMontazu = 0;
        if (_TrybRealizacji == 0)
        {
          foreach (PozycjaZalacznika za in DajPozycjeZamowienia())
          {
            if (za is PozycjaZamowienia)
            {
              PozycjaZamowienia pz = za as PozycjaZamowienia;
              _WartoscMontazu += pz.WartoscMontazuPoRabatach + pz.WartoscVatMontazuPoRabacie;
            }
          }
        }
        return _WartoscMontazu;
      }
    }

    public virtual decimal WartoscMontazuNetto
    {
      get
      {
        // Uses a local sum instead of the shared field. The result is net assembly before
        // discounts, again only when TrybRealizacji is 0.
        decimal wartoscMontazuNetto = 0;
        if (_TrybRealizacji == 0)
        {
          foreach (PozycjaZalacznika za in DajPozycjeZamowienia())
          {
            if (za is PozycjaZamowienia)
            {
              PozycjaZamowienia pz = za as PozycjaZamowienia;
              wartoscMontazuNetto += pz.WartoscMontazu;
            }
          }
        }
        return wartoscMontazuNetto;
      }
    }

    public virtual decimal WartoscMontazuNettoPoRabacie
    {
      get
      {
        // Also writes the shared _WartoscMontazu field. It sums only the discounted net assembly
        // of each position, with no VAT.
        _WartoscMontazu = 0;
        if (_TrybRealizacji == 0)
        {
          foreach (PozycjaZalacznika za in DajPozycjeZamowienia())
          {
            if (za is PozycjaZamowienia)
            {
              PozycjaZamowienia pz = za as PozycjaZamowienia;
              _WartoscMontazu += pz.WartoscMontazuPoRabatach;
            }
          }
        }
        return _WartoscMontazu;
      }
    }

    /// <summary>
    /// Wartosc wyrobu netto po rabatach
    /// </summary>
    public virtual decimal WartoscElementowNetto
    {
      get
      {
        // Removes assembly and the top-up to the minimum assembly value from the stored net total.
        // For example, 1000 - 200 - 50 gives 750. When TrybRealizacji is not 0,
        // WartoscMontazuNetto is 0 and only the top-up is subtracted.
        return (WartoscNetto - WartoscMontazuNetto - DoplataDoMinimalnejWartosciMontazuNetto);
      }
    }

    private decimal _WartoscNetto = 0;
    public virtual decimal WartoscNetto
    {
      get { return _WartoscNetto; }
      set { _WartoscNetto = value; }
    }

    private decimal _WartoscBrutto = 0;
    public virtual decimal WartoscBrutto
    {
      get { return _WartoscBrutto; }
      set { _WartoscBrutto = value; }
    }

    private decimal _WartoscNettoPoRabatach = 0;
    /// <summary>
    /// Wartosc po rabatach, przed przeliczeniem kursowym
    /// </summary>
    public virtual decimal WartoscNettoPoRabatach
    {
      get { return _WartoscNettoPoRabatach; }
      set { _WartoscNettoPoRabatach = value; }
    }

    private decimal _WartoscBruttoPoRabatach = 0;
    /// <summary>
    /// Wartosc po rabatach, przed przeliczeniem kursowym
    /// </summary>
    public virtual decimal WartoscBruttoPoRabatach
    {
      get { return _WartoscBruttoPoRabatach; }
      set { _WartoscBruttoPoRabatach = value; }
    }

    private decimal _WartoscNettoZUwzgTrybuRealiz;
    public virtual decimal WartoscNettoZUwzgTrybuRealiz
    {
      get { return _WartoscNettoZUwzgTrybuRealiz; }
      set { _WartoscNettoZUwzgTrybuRealiz = value; }
    }

    private decimal _WartoscBruttoZUwzgTrybuRealiz;
    public virtual decimal WartoscBruttoZUwzgTrybuRealiz
    {
      get { return _WartoscBruttoZUwzgTrybuRealiz; }
      set { _WartoscBruttoZUwzgTrybuRealiz = value; }
    }

    /// <summary>
    /// Wylicza rabat klienta - rabatZklienta
    /// </summary>
    public decimal RabatKlienta
    {
      get
      {
        // Returns the value of the first discount whose type code is "RABKL", or 0 if there is
        // none. Set iteration order is not defined, so if several such discounts exist, any one of
        // them may be returned.
        foreach (RabatZamowienia rz in _RabatyZamowienia)
        {
          if (rz.TypRabatuZamowienia.Kod.Equals("RABKL"))
            return rz.Wartosc;
        }
        return 0;
      }
    }

    decimal _MinimalnaWartoscMontazu = 0;
    public decimal MinimalnaWartoscMontazu
    {
      get { return _MinimalnaWartoscMontazu; }
      set { _MinimalnaWartoscMontazu = value; }
    }

    decimal _DoplataDoMinimalnejWartosciMontazu = 0;
    public decimal DoplataDoMinimalnejWartosciMontazu
    {
      get { return _DoplataDoMinimalnejWartosciMontazu; }
      set { _DoplataDoMinimalnejWartosciMontazu = value; }
    }

    decimal _DoplataDoMinimalnejWartosciMontazuNetto = 0;
    public decimal DoplataDoMinimalnejWartosciMontazuNetto
    {
      get { return _DoplataDoMinimalnejWartosciMontazuNetto; }
      set { _DoplataDoMinimalnejWartosciMontazuNetto = value; }
    }

    /// <summary>
    /// Wartość netto usług produkcyjnych. W tym opłaty:
    ///1.Ekspres,
    ///2.Sprawdzenie poprawności i kompletności plików do druku
    /// </summary>
    public decimal WartoscNettoUslugProdukcyjnych { get; set; }

    /// <summary>
    /// Czy do sprawdzenia przez technologa. Lub czy zmienił parametry w programie dodatkowym. Wtedy sprawdzi na poczatku produkcji.
    /// </summary>
    public bool DoSprawdzeniaPrzezTechnologa { get; set; }

    /// <summary>
    /// Liczba minut pracy technologa
    /// </summary>
    public int LiczbaMinutPracyTechnologa { get; set; }

    /// <summary>
    /// Kod ekspresu wybranego przez klienta
    /// </summary>
    public string KodEkspresu { get; set; }
    
    /// <summary>
    /// Dopłata za ekspres
    /// </summary>
    public decimal DoplataZaEkspresNetto { get; set; }

    public string Znacznik { get; set; }

    public DateTime DataMontazu { get; set; }

    public bool DataMontazuTakaSamaJakDataRealizacji { get; set; }

    public PozycjaWTerminarzuMontazu PozycjaWTerminarzuMontazu { get; set; }

    /// <summary>
    /// Dodaje rabat do kolekcji rabatow
    /// </summary>
    /// <param name="_T"></param>
    /// <returns></returns>
    public virtual RabatZamowienia DodajRabatZamowienia(TypRabatuZamowienia _T)
    {
      // The new discount is created with this order as owner and added at once. The caller then
      // sets its value on the returned object.
      RabatZamowienia rabat = new RabatZamowienia(this, _T);
      _RabatyZamowienia.Add(rabat);
      return rabat;
    }

    /// <summary>
    /// Usuwa rabat z listy dolaczonych
    /// </summary>
    /// <param name="_R"></param>
    /// <returns>Czy usunął</returns>
    public virtual bool UsunRabatZamowienia(RabatZamowienia _R)
    {
      // An unknown discount returns false and is left untouched. A known one is first detached
      // from the order and from its type, and then removed from the set.
      if (_RabatyZamowienia.Contains(_R) == false) return false;

      _R.Zamowienie = null;
      _R.OdepnijTypRabatu();
      _RabatyZamowienia.Remove(_R);
      return true;
    }

    public virtual ISet<RabatZamowienia> DajRabatyZamowienia()
    {
      // Returns a new set that holds the same discount objects, so adding to or removing from it
      // leaves the order's own set unchanged.
      return new HashSet<RabatZamowienia>(_RabatyZamowienia);
    }

    /// <summary>
    /// Dodaje rozliczenie do listy rozliczen zamowienia
    /// </summary>
    /// <param name="_T"></param>
    /// <returns></returns>
    public virtual RozliczenieZamowienia DodajRozliczenieZamowienia(TypRozliczeniaZamowienia _T)
    {
      // The settlement is owned by this order from creation, and its Wartosc enters SumaRozliczen
      // on the next read.
      RozliczenieZamowienia _Roz = new RozliczenieZamowienia(this, _T);
      _RozliczeniaZamowienia.Add(_Roz);
      return _Roz;
    }

    /// <summary>
    /// Usuwa rozliczenie z listy dolaczonych
    /// </summary>
    /// <param name="_R"></param>
    /// <returns>Czy usunął</returns>
    public virtual bool UsunRoliczenieZamowienia(RozliczenieZamowienia _R)
    {
      if (_RozliczeniaZamowienia.Contains(_R) == false) return false;

      // The settlement is detached from the order before removal. No type unpinning is done here,
      // unlike for discounts and surcharges.
      _R.Zamowienie = null;
      _RozliczeniaZamowienia.Remove(_R);
      return true;
    }

    public virtual ISet<RozliczenieZamowienia> DajRozliczeniaZamowienia()
    {
      return new HashSet<RozliczenieZamowienia>(_RozliczeniaZamowienia);
    }

    /// <summary>
    /// Tworzy nowy załącznik zamowienia
    /// </summary>
    /// <returns></returns>
    public virtual ZalacznikZamowienia DodajZalacznikZamowienia()
    {
      // The new attachment's IdZalacznika is one past the largest existing id: 1 for an empty set,
      // and 6 when the ids are 1, 2 and 5. Removing attachments does not renumber the rest, so
      // freed ids below the maximum are not reused.
      ZalacznikZamowienia o = new ZalacznikZamowienia(this);
      long Max = 0;
      if (_ZalacznikiZamowienia.Count > 0)
        Max = _ZalacznikiZamowienia.Select(z => { return z.IdZalacznika; }).Max();
      o.IdZalacznika = Max + 1;
      _ZalacznikiZamowienia.Add(o);
      return o;
    }

    /// <summary>
    /// Usuwa załącznik z listy dolaczonych
    /// </summary>
    /// <param name="_Z"></param>
    /// <returns></returns>
    public virtual bool UsunZalacznikZamowienia(ZalacznikZamowienia _Z)
    {
      // The return value of Remove is used as the membership test, and the owner link is cleared
      // only when something was actually removed.
      if (_ZalacznikiZamowienia.Remove(_Z) == false)
        return false;

      _Z.Zamowienie = null;
      return true;
    }

    /// <summary>
    /// Podaje wszystkie załączniki zamowienia
    /// </summary>
    /// <returns></returns>
    public ISet<ZalacznikZamowienia> DajZalacznikiZamowienia()
    {
      return new HashSet<ZalacznikZamowienia>(_ZalacznikiZamowienia);
    }

    /// <summary>
    /// Dodaje dopłatę do listy dopłat zamowienia
    /// </summary>
    /// <param name="_T"></param>
    /// <returns></returns>
    public virtual DoplataZamowienia DodajDoplateZamowienia(TypDoplatyZamowienia _T)
    {
      // Surcharge counterpart of DodajRabatZamowienia: created with this order as owner and added
      // to the live set.
      DoplataZamowienia _Roz = new DoplataZamowienia(this, _T);
      _DoplatyZamowienia.Add(_Roz);
      return _Roz;
    }

    /// <summary>
    /// Usuwa dopłatę z listy dolaczonych
    /// </summary>
    /// <param name="_R"></param>
    /// <returns>Czy usunął</returns>
    public virtual bool UsunDoplateZamowienia(DoplataZamowienia _R)
    {
      // Like discount removal, this detaches the surcharge from the order and from its type before
      // taking it out of the set.
      if (_DoplatyZamowienia.Contains(_R) == false) 
        return false;

      _R.Zamowienie = null;
      _R.OdepnijTypDoplaty();
      _DoplatyZamowienia.Remove(_R);
      return true;
    }

    public virtual ISet<DoplataZamowienia> DajDoplatyZamowienia()
    {
      return new HashSet<DoplataZamowienia>(_DoplatyZamowienia);
    }

    /// <summary>
    /// Pobiera wszystkie pozycje zamówienia z załączników
    /// </summary>
    /// <returns></returns>
    public ISet<PozycjaZamowienia> DajPozycjeZamowienia()
    {
      // Flattens the positions of every attachment into one new set. Positions that the set treats
      // as equal appear once, and no attachments give an empty set.
      return new HashSet<PozycjaZamowienia>(_ZalacznikiZamowienia.SelectMany(z => { return z.DajPozycjeZamowienia(); }));
    }

    public override bool Waliduj()
    {
      // Always reports the order as valid. The validator attributes on Klient, Projektant,
      // KodCennika and Autor are not checked by this method.
      return true;
    }

    public Zamowienie Kopiuj()
    {
      // KopiujZ returns false only for a null source, so for this order the copy is always
      // returned unless an override of KopiujZ behaves differently.
      Zamowienie zKopia = new Zamowienie();
      if (zKopia.KopiujZ(this) == true)
        return zKopia;
      else
        return null;
    }

    public virtual bool KopiujZ(Zamowienie zam)
    {
      // Scalar values are written mostly straight into backing fields, which bypasses setters. So
      // the StanRealizacji notification flags are not raised and the CennikTowarow setter does not
      // run, which is why KodCennika is copied on its own. Customer, designer, price lists,
      // currency and VAT definitions are shared references, not duplicated. The child collections
      // are appended to rather than cleared, so this should run on a fresh order, as Kopiuj does.
      if (zam == null) return false;
      /// Kopiowanie zamówienia, w tym kopiuje aktualizację

      _RodzicNumer = zam.RodzicNumer;
      _RodzicRok = zam.RodzicRok;
      _RodzicNumerBazy = zam.RodzicNumerBazy;
      _Autor = zam.Autor;
      _Numer = zam.Numer;
      _NumerBazy = zam.NumerBazy;
      // Rok is read from the source's DataWystawienia year, and _DataWystawienia is copied a few
      // lines later, so the copy's Rok getter gives the same year.
      _Rok = zam.Rok;
      _Klient = zam.Klient;
      _StanRealizacji = zam.StanRealizacji;
      _Projektant = zam.Projektant;
      Ekspozycja = zam.Ekspozycja;
      _StatusWykonania = zam.StatusWykonania;
      _DefinicjaVatPozycji = zam.DefinicjaVatPozycji;
      _DefinicjaVatMontazu = zam.DefinicjaVatMontazu;
      _Waluta = zam.Waluta;
      _KierunekVat = zam.KierunekVat;
      _CennikTowarow = zam.CennikTowarow;
      _CennikUslug = zam.CennikUslug;
      _TrybRealizacji = zam.TrybRealizacji;
      _HarmonogramRealizacji = zam.HarmonogramRealizacji;
      _DataRealizacji = zam.DataRealizacji;
      _DataWystawienia = zam.DataWystawienia;
      _WartoscNettoZUwzgTrybuRealiz = zam.WartoscNettoZUwzgTrybuRealiz;
      _WartoscBruttoZUwzgTrybuRealiz = zam.WartoscBruttoZUwzgTrybuRealiz;
      _CenaBazowaPozycji = zam.CenaBazowaPozycji;
      _CenaBazowaMontazu = zam.CenaBazowaMontazu;
      _SumaRabatowPozycji = zam.SumaRabatowPozycji;
      _SumaRabatowMontazu = zam.SumaRabatowMontazu;
      _SumaDoplatPozycji = zam.SumaDoplatPozycji;
      _SumaDoplatMontazu = zam.SumaDoplatMontazu;
      _CenaPozycjiPoRabatach = zam.CenaPozycjiPoRabatach;
      _CenaMontazuPoRabatach = zam.CenaMontazuPoRabatach;
      _CenaPozycjiPoDoplatach = zam.CenaPozycjiPoDoplatach;
      _CenaMontazuPoDoplatach = zam.CenaMontazuPoDoplatach;
      // Reading zam.WartoscMontazu recomputes the value from the source's positions. The copied
      // field is recomputed again on the copy's next read.
      _WartoscMontazu = zam.WartoscMontazu;
      _WartoscBrutto = zam.WartoscBrutto;
      _WartoscNetto = zam.WartoscNetto;
      _WartoscNettoPoRabatach = zam.WartoscNettoPoRabatach;
      _WartoscBruttoPoRabatach = zam.WartoscBruttoPoRabatach;
      _PrefixNumeru = zam.PrefixNumeru;
      _Uwagi = zam.Uwagi;
      MinimalnaWartoscMontazuNetto = zam.MinimalnaWartoscMontazuNetto;
      _KodCennika = zam.KodCennika;

      WersjaProduktu = zam.WersjaProduktu;
      DataWersjiProduktu = zam.DataWersjiProduktu;

      DoSprawdzeniaPrzezTechnologa = zam.DoSprawdzeniaPrzezTechnologa;
      KodEkspresu = zam.KodEkspresu;
      DoplataZaEkspresNetto = zam.DoplataZaEkspresNetto;
      DataMontazu = zam.DataMontazu;
      DataMontazuTakaSamaJakDataRealizacji = zam.DataMontazuTakaSamaJakDataRealizacji;

      // Each discount is recreated through DodajRabatZamowienia so that it belongs to this order,
      // keeping the type, value and whether it applies to assembly.
      foreach (RabatZamowienia zr in zam.DajRabatyZamowienia())
      {
        RabatZamowienia r = this.DodajRabatZamowienia(zr.TypRabatuZamowienia);
        r.Wartosc = zr.Wartosc;
        r.DotyczyMontazu = zr.DotyczyMontazu;
      }
      foreach (RozliczenieZamowienia obR in zam.DajRozliczeniaZamowienia())
      {
        RozliczenieZamowienia _roz = this.DodajRozliczenieZamowienia(obR.TypRozliczeniaZamowienia);
        _roz.Wartosc = obR.Wartosc;
        _roz.Data = obR.Data;
      }
      //załączniki
      foreach (ZalacznikZamowienia zzMa in zam.DajZalacznikiZamowienia())
      {
        // Copied attachments receive fresh ids from DodajZalacznikZamowienia in the iteration
        // order of the source set. Those ids can differ from the source's ids.
        ZalacznikZamowienia zzMaNowaKopia = this.DodajZalacznikZamowienia();
        zzMaNowaKopia.Dane = zzMa.Dane;
        zzMaNowaKopia.DefinicjaZalacznika = zzMa.DefinicjaZalacznika;
        zzMaNowaKopia.Nazwa = zzMa.Nazwa;
        zzMaNowaKopia.Licznosc = zzMa.Licznosc;
        //dodawanie pozycji
        foreach (PozycjaZamowienia poz in zzMa.DajPozycjeZamowienia())
        {
          // Each position is rebuilt against the new attachment and its source element, filled
          // through the position's own KopiujZ, and only then added to the attachment.
          PozycjaZamowienia p = new PozycjaZamowienia(zzMaNowaKopia, poz.Element);
          p.KopiujZ(poz);
          zzMaNowaKopia.DodajPozycje(p);
        }
      }
      return true;
    }

    #region Ustawienia płatności

    /// <summary>
    /// Kwota zaliczki
    /// </summary>
    public decimal ZaliczkaKwota
    {
      get { return _ZaliczkaKwota; }
      set { _ZaliczkaKwota = value; }
    }
    private decimal _ZaliczkaKwota;

    /// <summary>
    /// Płatna do dnia
    /// </summary>
    public DateTime ZaliczkaPlatnaDoDnia
    {
      get { return _ZaliczkaPlatnaDoDnia; }
      set { _ZaliczkaPlatnaDoDnia = value; }
    }

    /// <summary>
    /// Kwota raty
    /// </summary>
    public decimal RataKwota
    {
      get { return _RataKwota; }
      set { _RataKwota = value; }
    }

    /// <summary>
    /// Termin płatności raty
    /// </summary>
    public DateTime RataPlatnaDoDnia
    {
      get { return _RataPlatnaDoDnia; }
      set { _RataPlatnaDoDnia = value; }
    }

    /// <summary>
    /// Kwota raty końcowej
    /// </summary>
    public decimal RataKoncowaKwota
    {
      get { return _RataKoncowaKwota; }
      set { _RataKoncowaKwota = value; }
    }

    /// <summary>
    /// Sposob platnosci
    /// </summary>
    public SposobPlatnosciEnum SposobPlatnosci
    {
      get { return _SposobPlatnosci; }
      set { _SposobPlatnosci = value; }
    }

    /// <summary>
    /// Numer rachunku bankowego na którego należy przelać pieniądze za zamówienie
    /// </summary>
    public string NumerRachunku
    {
      get { return _NumerRachunku; }
      set { _NumerRachunku = value; }
    }

    /// <summary>
    /// Termin wykonania orientacyjny w dniach
    /// </summary>
    public int TerminWykonaniaPrzyblizony
    {
      get { return _TerminWykonaniaPrzyblizony; }
      set { _TerminWykonaniaPrzyblizony = value; }
    }

    /// <summary>
    /// Termin wykonania maksymalny w dniach
    /// </summary>
    public int TerminWykonaniaMaksymalny
    {
      get { return _TerminWykonaniaMaksymalny; }
      set { _TerminWykonaniaMaksymalny = value; }
    }

    private decimal _RataKwota, _RataKoncowaKwota;
    private SposobPlatnosciEnum _SposobPlatnosci;
    private string _NumerRachunku;

    #endregion

    public virtual string ElementyWlasne { get; set; }

    /// <summary>
    /// Zapisuje w polu uwagi wartosci uwagi oraz platności, a także inne wartości takie jak numer rachunku bankowego
    /// </summary>
    public void SpakujUwagiIPlatnosciDoPolaUwagi()
    {
      // Produces Params containing an Uwagi element with the current notes and a Platnosci element
      // with the payment attributes. The element's OuterXml then replaces _Uwagi, so after the
      // call Uwagi holds XML instead of plain text. A second call without unpacking first nests
      // the earlier XML as the text of the new Uwagi element.
      System.Xml.XmlDocument xmlDataDoc = new System.Xml.XmlDocument();
      XmlElement czesc = xmlDataDoc.CreateElement("Params");

      XmlElement uwagaTxt = xmlDataDoc.CreateElement("Uwagi");
      uwagaTxt.InnerText = _Uwagi;
      czesc.AppendChild(uwagaTxt);

      XmlElement nodPlatnosci = xmlDataDoc.CreateElement("Platnosci");
      czesc.AppendChild(nodPlatnosci);
      ZapiszPlatnosciDoXml(nodPlatnosci);

      _Uwagi = czesc.OuterXml;
    }

    /// <summary>
    /// Rozpakowuje z pola Uwagi uwagi oraz ustawienia platności
    /// </summary>
    public void RozpakujUwagiIPlatnosciZPolaUwagi()
    {
      if (!String.IsNullOrEmpty(_Uwagi))
      {
        XmlDocument xmlDataDoc = new XmlDocument();
        // External resolution is turned off before parsing the stored text. Text that is not
        // well-formed XML, such as plain notes that were never packed, makes the method return
        // with _Uwagi unchanged and no payment values read.
        xmlDataDoc.XmlResolver = null;
        try
        {
          xmlDataDoc.LoadXml(_Uwagi);
        }
        catch
        {
          return;
        }

        // A parsed document without an Uwagi element clears the notes to an empty string. Payment
        // values are read only when a Platnosci element exists; otherwise the current payment
        // properties stay as they are.
        var nUwagi = xmlDataDoc.GetElementsByTagName("Uwagi");
        if (nUwagi.Count > 0)
          _Uwagi = nUwagi[0].InnerText;
        else
          _Uwagi = "";

        var nPlatnosci = xmlDataDoc.GetElementsByTagName("Platnosci");
        if (nPlatnosci.Count > 0)
        {
          WczytajPlatnosciZXml(nPlatnosci[0]);
        }
      }
    }

    private void ZapiszPlatnosciDoXml(XmlNode platnosciNod)
    {
      // Attributes are created from the document that owns the node, because XmlDocument rejects
      // nodes from another document.
      XmlDocument xmlParams = platnosciNod.OwnerDocument;

      XmlAttribute atr = xmlParams.CreateAttribute("NumerRachunku");
      atr.Value = NumerRachunku;
      platnosciNod.Attributes.Append(atr);
      
      atr = xmlParams.CreateAttribute("ZaliczkaPlatnaDoDnia");
      // Only the date part is written, in local mode, so any time of day is lost. XmlConvert
      // writes invariant-culture text, which the reader parses back with the same converter.
      atr.Value = XmlConvert.ToString(ZaliczkaPlatnaDoDnia.Date, XmlDateTimeSerializationMode.Local);
      platnosciNod.Attributes.Append(atr);

      atr = xmlParams.CreateAttribute("RataPlatnaDoDnia");
      atr.Value = XmlConvert.ToString(RataPlatnaDoDnia.Date, XmlDateTimeSerializationMode.Local);
      platnosciNod.Attributes.Append(atr);
      
      atr = xmlParams.CreateAttribute("ZaliczkaKwota");
      atr.Value = XmlConvert.ToString(ZaliczkaKwota);
      platnosciNod.Attributes.Append(atr);

      atr = xmlParams.CreateAttribute("RataKwota");
      atr.Value = XmlConvert.ToString(RataKwota);
      platnosciNod.Attributes.Append(atr);

      atr = xmlParams.CreateAttribute("RataKoncowaKwota");
      atr.Value = XmlConvert.ToString(RataKoncowaKwota);
      platnosciNod.Attributes.Append(atr);

      // The approximate term is stored under the attribute name "TerminWykonania", and
      // WczytajPlatnosciZXml reads that same name. Renaming it on one side only would break
      // reading of existing packed notes.
      atr = xmlParams.CreateAttribute("TerminWykonania");
      atr.Value = XmlConvert.ToString(TerminWykonaniaPrzyblizony);
      platnosciNod.Attributes.Append(atr);

      atr = xmlParams.CreateAttribute("TerminWykonaniaMaksymalny");
      atr.Value = XmlConvert.ToString(TerminWykonaniaMaksymalny);
      platnosciNod.Attributes.Append(atr);

      atr = xmlParams.CreateAttribute("SposobPlatnosci");
      // The payment method is stored as its integer value, so reordering or renumbering
      // SposobPlatnosciEnum changes the meaning of stored values.
      atr.Value = XmlConvert.ToString((int)SposobPlatnosci);
      platnosciNod.Attributes.Append(atr);
      
    }

    private void WczytajPlatnosciZXml(XmlNode platnosciNod)
    {
      // Every one of the nine attributes must be present, because indexing a missing attribute
      // yields null and reading its Value then throws. Values go through the public setters, in
      // the same formats ZapiszPlatnosciDoXml uses.
      NumerRachunku = platnosciNod.Attributes["NumerRachunku"].Value;
      ZaliczkaPlatnaDoDnia = XmlConvert.ToDateTime(platnosciNod.Attributes["ZaliczkaPlatnaDoDnia"].Value, XmlDateTimeSerializationMode.Local);
      RataPlatnaDoDnia = XmlConvert.ToDateTime(platnosciNod.Attributes["RataPlatnaDoDnia"].Value, XmlDateTimeSerializationMode.Local);
      ZaliczkaKwota = XmlConvert.ToDecimal(platnosciNod.Attributes["ZaliczkaKwota"].Value);
      RataKwota = XmlConvert.ToDecimal(platnosciNod.Attributes["RataKwota"].Value);
      RataKoncowaKwota = XmlConvert.ToDecimal(platnosciNod.Attributes["RataKoncowaKwota"].Value);
      TerminWykonaniaPrzyblizony = XmlConvert.ToInt32(platnosciNod.Attributes["TerminWykonania"].Value);
      TerminWykonaniaMaksymalny = XmlConvert.ToInt32(platnosciNod.Attributes["TerminWykonaniaMaksymalny"].Value);
      SposobPlatnosci = (SposobPlatnosciEnum)XmlConvert.ToInt32(platnosciNod.Attributes["SposobPlatnosci"].Value);
    }

    /// <summary>
    /// Oblicza kwotę raty końcowej - wymaga wcześniejszego ustawienia kwoty zaliczki (ZaliczkaKwota) i raty (RataKwota)
    /// </summary>
    /// <param name="calkowitaWartoscZamowienia">Calkowita wartosc zamowienia</param>
    public void ObliczRateKoncowa(decimal calkowitaWartoscZamowienia)
    {
      // The final instalment is what remains after the advance and the instalment: 1000 - 300 -
      // 200 gives 500. Nothing stops the result from going negative when the first two exceed the
      // total.
      RataKoncowaKwota = calkowitaWartoscZamowienia - ZaliczkaKwota - RataKwota;
    }

    /// <summary>
    /// Wartość wszystkich rabatów ma wyrobach i montażu brutto
    /// </summary>
    public decimal WartoscRabatowBrutto
    {
      get
      {
        // Adds the gap between the stored gross before and after discounts to the item and
        // assembly discount sums. For example, 1230 - 1107 + 20 + 10 gives 153.
        return _WartoscBrutto - _WartoscBruttoPoRabatach + SumaRabatowPozycji + SumaRabatowMontazu;
      }
    }

    /// <summary>
    /// Wartość zamówienia po wszystkich rabatach i doplatach brutto
    /// </summary>
    public decimal WartoscBruttoPoRabatachCalkowita
    {
      get
      {
        // With the figures above, 1107 - 20 - 10 gives 1077. The result is consistent with
        // WartoscRabatowBrutto only while both read the same stored fields.
        return _WartoscBruttoPoRabatach - SumaRabatowPozycji - SumaRabatowMontazu;
      }
    }

    /// <summary>
    /// Rabat Kwotowy - RabatKwotowy
    /// </summary>
    public decimal RabatKwotowy
    {
      get
      {
        // Same lookup as RabatKlienta but for type code "RABKW". It gives 0 when no such discount
        // is attached.
        foreach (RabatZamowienia rz in _RabatyZamowienia)
        {
          if (rz.TypRabatuZamowienia.Kod.Equals("RABKW"))
            return rz.Wartosc;
        }
        return 0;
      }
    }

    /// <summary>
    /// Nullable, with 0 as the default for a new order. The CennikTowarow setter overwrites it from
    /// a non-null price list, and KopiujZ copies it through the property.
    /// </summary>
    private decimal? _MinimalnaWartoscMontazuNetto = 0;
    /// <summary>
    /// Minimalna wartość montażu na zamówieniu - netto, obliczone po przeniesieniu z cennika
    /// </summary>
    public decimal? MinimalnaWartoscMontazuNetto
    {
      get { return _MinimalnaWartoscMontazuNetto; }
      set { _MinimalnaWartoscMontazuNetto = value; }
    }

    /// <summary>
    /// Waga wszystkich pozycji w zamówieniu
    /// </summary>
    /// <returns></returns>
    public decimal Waga()
    {
      // Each position's unit weight is multiplied by its count: 2.5 × 4 plus 1 × 3 gives 13. An
      // order without positions weighs 0.
      decimal Waga = 0;
      foreach (PozycjaZamowienia p in DajPozycjeZamowienia())
      {
        Waga += p.Waga * p.Licznosc;
      }
      return Waga;
    }
    /// <summary>
    /// Maksymalny czas realizacji spośród pozycji zamówienia, po którym można rozpocząć produkcję.
    /// </summary>
    public int MinimalnyCzasRealizacjiSurowcow
    {
      get
      {
        // Walks the positions of every attachment and keeps the largest CennikRealizacji value;
        // for example, 3, 7 and 5 give 7. With no positions, or only non-positive times, the
        // result is 0.
        int maxZaleznoscCzasowa = 0;
        foreach (ZalacznikZamowienia z in _ZalacznikiZamowienia)
        {
          foreach (PozycjaZamowienia p in z.DajPozycjeZamowienia())
          {
            if (p.CzasRealizacji > maxZaleznoscCzasowa)
              maxZaleznoscCzasowa = p.CzasRealizacji;
          }
        }
        return maxZaleznoscCzasowa;
      }
    }

  }
}
