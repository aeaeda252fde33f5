/*
 * A persistent record that ties an Element to a JednostkaMiary with a decimal Przelicznik and a
 * JednostkaMagazynowa flag.
 */
namespace com.qualelix.System7.LB
{
  public class PrzelicznikJednostkiMiary : Obiekt.ObiektTrwaly
  {
    #region Pola

    /// <summary>
    /// Starts at 0, the decimal default. Nothing here stops 0 from being stored, so any code that
    /// divides by it must check for that first.
    /// </summary>
    private decimal _Przelicznik;

    private bool _JednostkaMagazynowa;

    private JednostkaMiary _JednostkaMiary;

    private Element _Element;
    #endregion Pola

    #region Wlasc

    public decimal Przelicznik
    {
      get { return _Przelicznik; }
      set { _Przelicznik = value; }
    }

    public bool JednostkaMagazynowa
    {
      get { return _JednostkaMagazynowa; }
      set { _JednostkaMagazynowa = value; }
    }

    public JednostkaMiary JednostkaMiary
    {
      get { return _JednostkaMiary; }
      set { _JednostkaMiary = value; }
    }

    public Element Element
    {
      get { return _Element; }
      set { _Element = value; }
    }

    #endregion Wlasc
  }
}
