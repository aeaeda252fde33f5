/*
 * A persistent link between one Klient and one GrupaKlientow. GrupaKlientow.DodajKlienta builds
 * it, and UsunKlienta detaches it by setting both references to null.
 */
namespace com.qualelix.System7.LB
{
  public class Klient2GrupaKlientow : Obiekt.ObiektTrwaly
  {
    #region konstruktory
    protected Klient2GrupaKlientow() { }
    /// <summary>
    /// Takes the client first and the group second. The fields are assigned in the opposite order,
    /// which changes nothing.
    /// </summary>
    public Klient2GrupaKlientow(Klient element, GrupaKlientow grupa)
    {
      _Grupa = grupa;
      _Klient = element;
    }
    #endregion konstruktory

    #region Pola

    private Klient _Klient;
    private GrupaKlientow _Grupa;

    #endregion

    #region Właściwości

    virtual public Klient Klient
    {
      get { return _Klient; }
      set { _Klient = value; }
    }
    virtual public GrupaKlientow Grupa
    {
      get { return _Grupa; }
      set { _Grupa = value; }
    }

    #endregion
  }
}
