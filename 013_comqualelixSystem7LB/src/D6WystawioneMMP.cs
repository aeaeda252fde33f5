/*
 * A persistent record holding a byte array, a production date and a production number text.
 */
using System;

namespace com.qualelix.System7.LB
{
  public class D6WystawioneMMP : Obiekt.ObiektTrwaly
  {
    #region Pola

    private byte[] _Dane;

    /// <summary>
    /// DateTime.Today is read when each instance is created, so the default is midnight of that
    /// day.
    /// </summary>
    private DateTime _DataProdukcji = DateTime.Today;

    private string _NumerProdukcji;
    #endregion Pola

    #region Wlasc

    public virtual DateTime DataProdukcji
    {
      get { return _DataProdukcji; }
      set { _DataProdukcji = value; }
    }

    public virtual byte[] Dane
    {
      get { return _Dane; }
      set { _Dane = value; }
    }

    public string NumerProdukcji
    {
      get { return _NumerProdukcji; }
      set { _NumerProdukcji = value; }
    }

    #endregion Wlasc
  }
}
