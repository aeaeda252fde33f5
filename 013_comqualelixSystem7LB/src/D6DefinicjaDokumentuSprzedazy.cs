/*
 * Holds a persistent sales document definition: the IdTypuFaktury and IdTypuWz type ids, a line
 * name, a VAT rate and one flag, all as plain get/set properties with no checks.
 */
using System;

namespace com.qualelix.System7.LB
{
  public class D6DefinicjaDokumentuSprzedazy : Obiekt.ObiektTrwaly
  {
    #region Pola

    private int _IdTypuFaktury;

    private int _IdTypuWz;

    private string _NazwaPozycji;

    /// <summary>
    /// Stored as a decimal with no range check, so whether a rate is written as 23 or as 0.23 is
    /// left to callers.
    /// </summary>
    private decimal _StawkaVAT;

    /// <summary>
    /// Starts false, so a new definition has the flag off until the setter turns it on.
    /// </summary>
    private Boolean _WystawiajWZWDodatkowejBazieHandlowejD6 = false;
    #endregion Pola

    #region Wlasc

    public int IdTypuFaktury
    {
      get { return _IdTypuFaktury; }
      set { _IdTypuFaktury = value; }
    }

    public int IdTypuWz
    {
      get { return _IdTypuWz; }
      set { _IdTypuWz = value; }
    }

    public string NazwaPozycji
    {
      get { return _NazwaPozycji; }
      set { _NazwaPozycji = value; }
    }

    public decimal StawkaVAT
    {
      get { return _StawkaVAT; }
      set { _StawkaVAT = value; }
    }

    public Boolean WystawiajWZWDodatkowejBazieHandlowejD6
    {
      get { return _WystawiajWZWDodatkowejBazieHandlowejD6; }
      set { _WystawiajWZWDodatkowejBazieHandlowejD6 = value; }
    }

    #endregion Wlasc
  }
}
