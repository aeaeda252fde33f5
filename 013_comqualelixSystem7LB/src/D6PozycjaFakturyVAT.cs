/*
 * A mutable record of one VAT invoice line with public fields only: document keys (DokTyp, DokNr,
 * Rok, OddzialNr), item data, quantities, prices, values and VAT rates, weights, discount and
 * order links. It has no base class and no properties, so any code can write each field directly.
 */
namespace com.qualelix.System7.LB
{
  public class D6PozycjaFakturyVAT
  {
    #region Pola

    public int PozycjaNr;

    public int PozycjaEd;

    public int DokTyp;

    public int DokNr;

    public int Rok;

    public int OddzialNr;

    public string Indeks;

    public string Nazwa;

    public string Sww;

    public string Jm;

    public int JmId;

    public double Ilosc;

    public double StVat;

    public double StVat2;

    public int UseVat;

    public int UseVat2;

    /// <summary>
    /// Prices and values are double, so sums can show binary rounding (0.1 + 0.2 is not exactly
    /// 0.3), unlike decimal fields.
    /// </summary>
    public double CenaN;

    public double CenaB;

    public double WartoscN;

    public double WartoscB;

    public double PodatekVat;

    public int IdElem;

    public double WagaNetto;

    public double WagaOp;

    public double WagaBrutto;

    public int IloscWOp;

    public int IloscOpakowan;

    public string Params;

    public int Roboczy;

    public int PozycjaTyp;

    public int StosujCennik;

    public double Rabat;

    public double CenaPoRabacie;

    public int KolorSpecjalny;

    public int RezerwacjaZew;

    public int Mat1;

    public int Mat2;

    public int Mat3;

    public int Mat4;

    public int Mat5;

    public string Hash;

    public string DIDZamowienia;

    public int ZamTyp;

    /// <summary>
    /// MagId and ZamId start at -1, while every other int field here starts at 0.
    /// </summary>
    public int MagId = -1;

    public int ZamId = -1;

    #endregion Pola
  }
}
