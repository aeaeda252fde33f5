/*
 * Holds a persistent counterparty record: a KID number, name parts, address, contact data, NIP, a
 * type enum with a separate type-name text, and a long UidKontaktuS7. Every member is a plain
 * get/set pair, and ToString builds a display name from Imie and Nazwa.
 */
using System;

namespace com.qualelix.System7.LB
{
  public class D6Kontrahent : Obiekt.ObiektTrwaly
  {
    #region Pola

    private Int32 _KID;

    /// <summary>
    /// Every string field here starts as an empty string, so a getter returns "" rather than null
    /// until set. A setter can still store null.
    /// </summary>
    private string _Imie = string.Empty;

    private string _Nazwa = string.Empty;

    private string _Ulica = string.Empty;

    private string _Kod = string.Empty;

    private string _Miasto = string.Empty;

    private string _NazwaTypu = string.Empty;

    /// <summary>
    /// Has no initializer, so it holds the enum's zero value until Typ is assigned.
    /// </summary>
    private TypKontrahentaD6 _Typ;

    private string _Logo = string.Empty;

    private string _Email = string.Empty;

    private string _Fax = string.Empty;

    private string _NIP = string.Empty;

    private string _Telefon = string.Empty;

    /// <summary>
    /// Starts at 0 until set, like KID.
    /// </summary>
    private long _UidKontaktuS7;

    #endregion Pola


    #region Wlasc

    public Int32 KID
    {
      get { return _KID; }
      set { _KID = value; }
    }

    public string Imie
    {
      get { return _Imie; }
      set { _Imie = value; }
    }

    public string Nazwa
    {
      get { return _Nazwa; }
      set { _Nazwa = value; }
    }

    public string Ulica
    {
      get { return _Ulica; }
      set { _Ulica = value; }
    }

    public string Kod
    {
      get { return _Kod; }
      set { _Kod = value; }
    }

    public string Miasto
    {
      get { return _Miasto; }
      set { _Miasto = value; }
    }

    public string NazwaTypu
    {
      get { return _NazwaTypu; }
      set { _NazwaTypu = value; }
    }

    public TypKontrahentaD6 Typ
    {
      get { return _Typ; }
      set { _Typ = value; }
    }

    public string Logo
    {
      get { return _Logo; }
      set { _Logo = value; }
    }

    public string Email
    {
      get { return _Email; }
      set { _Email = value; }
    }

    public string Fax
    {
      get { return _Fax; }
      set { _Fax = value; }
    }

    public string NIP
    {
      get { return _NIP; }
      set { _NIP = value; }
    }

    public string Telefon
    {
      get { return _Telefon; }
      set { _Telefon = value; }
    }
    #endregion Wlasc
                 #region Met

    /// <summary>
    /// Joins Imie and Nazwa with one space between them. For example, Imie "X" and Nazwa "Y" give
    /// "X Y". With Imie empty the result starts with a space, and string.Format writes a null
    /// argument as empty text.
    /// </summary>
    public override string ToString()
    {
      return string.Format("{0} {1}", _Imie, _Nazwa);
    }
    #endregion Met
    public long UidKontaktuS7
    {
      get { return _UidKontaktuS7; }
      set { _UidKontaktuS7 = value; }
    }
  }
}
