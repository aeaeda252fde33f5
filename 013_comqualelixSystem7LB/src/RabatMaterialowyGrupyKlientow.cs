/*
 * A persistent discount rule that joins a GrupaKlientow with a Grupa and holds a decimal Rabat.
 */
namespace com.qualelix.System7.LB
{
  public class RabatMaterialowyGrupyKlientow : Obiekt.ObiektTrwaly
  {
    #region Konstruktory
    /// <summary>
    /// The protected empty constructor leaves both groups null and cannot be called from outside
    /// code.
    /// </summary>
    protected RabatMaterialowyGrupyKlientow() { }
    /// <summary>
    /// Takes the GrupaKlientow first and the Grupa second. Rabat is not a parameter, so it stays 0
    /// until set.
    /// </summary>
    public RabatMaterialowyGrupyKlientow(GrupaKlientow grupaKlientow, Grupa grupaMaterialowa)
    {
      _GrupaMaterialowa = grupaMaterialowa;
      _GrupaKlientow = grupaKlientow;
    }
    #endregion
    #region Pola

    private Grupa _GrupaMaterialowa;
    private GrupaKlientow _GrupaKlientow;
    private decimal _Rabat;

    #endregion
    # region Właściwości

    virtual public GrupaKlientow GrupaKlientow
    {
      get { return _GrupaKlientow; }
      set { _GrupaKlientow = value; }
    }
    virtual public Grupa GrupaMaterialowa
    {
      get { return _GrupaMaterialowa; }
      set { _GrupaMaterialowa = value; }
    }
    virtual public decimal Rabat
    {
      get { return _Rabat; }
      set { _Rabat = value; }
    }
    #endregion
  }
}
