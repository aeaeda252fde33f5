/*
 * A KontrahentAbst subtype carrying a contract and its details: status, number, version, dates, an
 * open-ended flag, the contract text, PH-prefixed identity and contact fields, Asocjacja-prefixed
 * fields, commission and licence amounts, and a regional office code. Every member is a get/set
 * pair over a private field, with no validation and no rules between fields.
 */
using System;

using com.qualelix.System7.LB;

namespace com.qualelix.System7.LB.SIA
{
  public class PrzedstawicielHandlowy:KontrahentAbst
  {
    #region Konstruktory

    public PrzedstawicielHandlowy()
      : base()
    { }

    #endregion Konstruktory

    #region Pola

    /// <summary>
    /// Has no initializer, so it holds the StatusUmowyEnum zero value until set.
    /// </summary>
    private StatusUmowyEnum _Status;
    private bool _Aktywny;
    /// <summary>
    /// Numer is a string and PHNumer below is a separate int. Neither is derived from the other.
    /// </summary>
    private string _Numer;
    private int _Wersja;
    private int _PHNumer;
    /// <summary>
    /// DataZawarcia and DataWaznosci each read DateTime.Now at construction, including the time of
    /// day. A new object therefore has two nearly equal dates, and OkresBezterminowyUmowy is false.
    /// </summary>
    private DateTime _DataZawarcia = DateTime.Now;
    private DateTime _DataWaznosci = DateTime.Now;
    /// <summary>
    /// Nothing here links this flag to DataWaznosci. The date keeps its value whichever way the
    /// flag is set.
    /// </summary>
    private bool _OkresBezterminowyUmowy;
    /// <summary>
    /// The string fields from here down have no initializer, so they are null, not empty, until
    /// set. Code that formats, trims or compares them must handle null.
    /// </summary>
    private string _Tresc;
    private string _PHPelnaNazwa;
    private string _PHMiejscowosc;
    private string _PHAdres;
    private string _PHKod;
    private string _PHPoczta;
    private string _PHNazwaRejestru;
    private string _PHNumerRejestru;
    private string _PHNIP;
    private string _PHREGON;
    private string _PHOsobaUprawniona;
    private string _AsocjacjaDaneOsobyOdpowiedzialnej;
    private string _AsocjacjaMailOsobyOdpowiedzialnej;
    private string _PHDaneOsobyOdpowiedzialnej;
    private string _PHMailOsobyOdpowiedzialnej;
    /// <summary>
    /// Prowizja starts at 1, while every other decimal here starts at 0.
    /// </summary>
    private decimal _Prowizja = 1;
    private decimal _PHKwotaLicencji;
    private decimal _PHKwotaZwolnieniaZLicencji;
    /// <summary>
    /// NowaWersja starts false. It is separate from the int Wersja, and neither updates the other.
    /// </summary>
    private bool _NowaWersja = false;
    private string _AsocjacjaOsobaUprawniona;
    private string _AsocjacjaMiejscowosc;
    private string _PHAdresKorespondencja;
    private string _PHTelefon;
    private string _PHFaks;
    private string _PHMail;

    /// <summary>
    /// The regional office code is kept as plain text, as in DyrektorBiuraRegionalnego and
    /// Marketingowiec. No BiuroRegionalne reference is held.
    /// </summary>
    private string _KodBiuraRegionalnego;

    #endregion Pola

    #region Właściwości


    virtual public StatusUmowyEnum Status
    {
      get { return _Status; }
      set { _Status = value; }
    }

    virtual public bool Aktywny
    {
      get { return _Aktywny; }
      set { _Aktywny = value; }
    }

    virtual public string Numer
    {
      get { return _Numer; }
      set { _Numer = value; }
    }

    virtual public int Wersja
    {
      get { return _Wersja; }
      set { _Wersja = value; }
    }

    virtual public int PHNumer
    {
      get { return _PHNumer; }
      set { _PHNumer = value; }
    }

    virtual public DateTime DataZawarcia
    {
      get { return _DataZawarcia; }
      set { _DataZawarcia = value; }
    }

    virtual public DateTime DataWaznosci
    {
      get { return _DataWaznosci; }
      set { _DataWaznosci = value; }
    }

    virtual public bool OkresBezterminowyUmowy
    {
      get { return _OkresBezterminowyUmowy; }
      set { _OkresBezterminowyUmowy = value; }
    }

    virtual public string Tresc
    {
      get { return _Tresc; }
      set { _Tresc = value; }
    }

    virtual public string PHPelnaNazwa
    {
      get { return _PHPelnaNazwa; }
      set { _PHPelnaNazwa = value; }
    }

    virtual public string PHMiejscowosc
    {
      get { return _PHMiejscowosc; }
      set { _PHMiejscowosc = value; }
    }

    virtual public string PHAdres
    {
      get { return _PHAdres; }
      set { _PHAdres = value; }
    }

    virtual public string PHKod
    {
      get { return _PHKod; }
      set { _PHKod = value; }
    }

    virtual public string PHPoczta
    {
      get { return _PHPoczta; }
      set { _PHPoczta = value; }
    }

    virtual public string PHNazwaRejestru
    {
      get { return _PHNazwaRejestru; }
      set { _PHNazwaRejestru = value; }
    }

    virtual public string PHNumerRejestru
    {
      get { return _PHNumerRejestru; }
      set { _PHNumerRejestru = value; }
    }

    virtual public string PHNIP
    {
      get { return _PHNIP; }
      set { _PHNIP = value; }
    }

    virtual public string PHREGON
    {
      get { return _PHREGON; }
      set { _PHREGON = value; }
    }

    virtual public string PHOsobaUprawniona
    {
      get { return _PHOsobaUprawniona; }
      set { _PHOsobaUprawniona = value; }
    }

    virtual public string AsocjacjaDaneOsobyOdpowiedzialnej
    {
      get { return _AsocjacjaDaneOsobyOdpowiedzialnej; }
      set { _AsocjacjaDaneOsobyOdpowiedzialnej = value; }
    }

    virtual public string AsocjacjaMailOsobyOdpowiedzialnej
    {
      get { return _AsocjacjaMailOsobyOdpowiedzialnej; }
      set { _AsocjacjaMailOsobyOdpowiedzialnej = value; }
    }

    virtual public string PHDaneOsobyOdpowiedzialnej
    {
      get { return _PHDaneOsobyOdpowiedzialnej; }
      set { _PHDaneOsobyOdpowiedzialnej = value; }
    }

    virtual public string PHMailOsobyOdpowiedzialnej
    {
      get { return _PHMailOsobyOdpowiedzialnej; }
      set { _PHMailOsobyOdpowiedzialnej = value; }
    }

    virtual public decimal Prowizja
    {
      get { return _Prowizja; }
      set { _Prowizja = value; }
    }

    

    /// <summary>
    /// PHKwotaLicencji and PHKwotaZwolnieniaZLicencji are stored independently. No code here checks
    /// one against the other or subtracts one from the other.
    /// </summary>
    virtual public decimal PHKwotaLicencji
    {
      get { return _PHKwotaLicencji; }
      set { _PHKwotaLicencji = value; }
    }

    virtual public decimal PHKwotaZwolnieniaZLicencji
    {
      get { return _PHKwotaZwolnieniaZLicencji; }
      set { _PHKwotaZwolnieniaZLicencji = value; }
    }

    /// <summary>
    /// From NowaWersja onward the properties are not virtual, unlike those above, so a subclass
    /// cannot override them.
    /// </summary>
    public bool NowaWersja
    {
      get { return _NowaWersja; }
      set { _NowaWersja = value; }
    }

    public string AsocjacjaOsobaUprawniona
    {
      get { return _AsocjacjaOsobaUprawniona; }
      set { _AsocjacjaOsobaUprawniona = value; }
    }
    public string AsocjacjaMiejscowosc
    {
      get { return _AsocjacjaMiejscowosc; }
      set { _AsocjacjaMiejscowosc = value; }
    }
    public string PHAdresKorespondencja
    {
      get { return _PHAdresKorespondencja; }
      set { _PHAdresKorespondencja = value; }
    }
    public string PHTelefon
    {
      get { return _PHTelefon; }
      set { _PHTelefon = value; }
    }
    public string PHFaks
    {
      get { return _PHFaks; }
      set { _PHFaks = value; }
    }
    public string PHMail
    {
      get { return _PHMail; }
      set { _PHMail = value; }
    }

    /// <summary>
    /// A plain get/set with no check against any BiuroRegionalne.Kod. It can be null, since its
    /// field has no initializer.
    /// </summary>
    public string KodBiuraRegionalnego
    {
      get { return _KodBiuraRegionalnego; }
      set { _KodBiuraRegionalnego = value; }
    }

    #endregion Właściwości
  }
}
