/*
 * A persistent pairing of two Element references, ElementWarstwy and ElementOkleiny. The fields
 * are protected, so subclasses can set them directly without going through the properties.
 */
namespace com.qualelix.System7.LB
{
  public class PowiazanieMaterialow : Obiekt.ObiektTrwaly
  {
    #region Pola
    
    protected Element _ElementWarstwy;

    protected Element _ElementOkleiny;

    #endregion

    #region Właściwości
    virtual public Element ElementWarstwy
    {
      get { return _ElementWarstwy; }
      set { _ElementWarstwy = value; }
    }

    virtual public Element ElementOkleiny
    {
      get { return _ElementOkleiny; }
      set { _ElementOkleiny = value; }
    }
    #endregion
  }
}
