/*
 * A persistent sales document type: a short DokTyp number with its Nazwa and Symbol texts. Both
 * string fields start as null, not empty, until they are set.
 */
namespace com.qualelix.System7.LB
{
  public class D6TypDokumentuSprzedazy : Obiekt.ObiektTrwaly
  {
    #region Pola

    private short _DokTyp;

    private string _Nazwa;

    private string _Symbol;
    #endregion Pola

    #region Wlasc

    public short DokTyp
    {
      get { return _DokTyp; }
      set { _DokTyp = value; }
    }

    public string Nazwa
    {
      get { return _Nazwa; }
      set { _Nazwa = value; }
    }

    public string Symbol
    {
      get { return _Symbol; }
      set { _Symbol = value; }
    }

    #endregion Wlasc
  }
}
