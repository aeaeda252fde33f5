/*
 * A KontrahentAbst subtype that adds a Kod text, a Region and an Aktywny flag, which starts false.
 */
namespace com.qualelix.System7.LB.SIA
{
  public class BiuroRegionalne:KontrahentAbst
  {
    #region Pola

    private string _Kod = string.Empty;

    private Region _Region;
    
    private bool _Aktywny=false;

    #endregion Pola

    #region Właściwości

    virtual public string Kod
    {
      get { return _Kod; }
      set { _Kod = value; }
    }

    virtual public Region Region
    {
      get { return _Region; }
      set { _Region = value; }
    }

    virtual public bool Aktywny
    {
      get { return _Aktywny; }
      set { _Aktywny = value; }
    }

    #endregion Właściwości
    /// <summary>
    /// Returns Kod, so the object displays as its code. This is an empty string until Kod is set.
    /// </summary>
    public override string ToString()
    {
        return _Kod;
    }
  }
}
