namespace S7DBBHelper
{
  /// <summary>
  /// Each method reports success through its return value. None takes arguments, so the
  /// implementing object carries the parameter.
  /// </summary>
  public interface IParametrKonfiguracyjny
  {
    /// <summary>
    /// wprowadza parametr konfiguracyzny do bazy
    /// </summary>
    bool Wlacz();
    /// <summary>
    /// testuje konektywność wprowadzonego parametru konfiguracyjnego
    /// </summary>
    /// <remarks>metoda powinna udostępniać wyniki testu w obiekcie wyjściowym pochodnym DystrybutorKomunikatow</remarks>
    bool Testuj();
    /// <summary>
    /// wyłącza parametr (losowy lub jawny)
    /// </summary>
    bool Wylacz();
  }

}
