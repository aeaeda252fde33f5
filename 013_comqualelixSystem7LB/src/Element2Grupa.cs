/*
 * A persistent link between one Element and one Grupa. Grupa.DodajElement creates these links, and
 * Grupa.UsunElement sets both ends to null before removing one.
 */
namespace com.qualelix.System7.LB
{
  public class Element2Grupa : Obiekt.ObiektTrwaly
  {
    #region konstruktory
    /// <summary>
    /// The protected empty constructor leaves both ends null. Outside code must use the public
    /// constructor, which sets both ends.
    /// </summary>
    protected Element2Grupa() { }
    public Element2Grupa(Element element, Grupa grupa)
    {
      _Grupa = grupa;
      _Element = element;
    }
    #endregion konstruktory

    #region Pola

    private Element _Element;
    private Grupa _Grupa;

    #endregion

    #region Właściwości

    virtual public Element Element
    {
      get { return _Element; }
      set { _Element = value; }
    }
    virtual public Grupa Grupa
    {
      get { return _Grupa; }
      set { _Grupa = value; }
    }

    #endregion
  }
}
