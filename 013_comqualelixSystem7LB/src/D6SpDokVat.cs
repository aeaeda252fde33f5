/*
 * A public-field record pairing a document key (DokTyp, DokNr, Rok, OddzialNr) with a VAT rate and
 * its net, gross and tax values as doubles.
 */
namespace com.qualelix.System7.LB
{
  public class D6SpDokVat
  {
    #region Pola

    public int DokTyp;

    public int DokNr;

    public int Rok;

    public int OddzialNr;

    public int Roboczy;

    public double StVat;

    public double WartoscN;

    public double WartoscB;

    public double PodatekVat;

    public int PozycjaTyp;
    #endregion Pola
  }
}
