/*
 * A persistent record of three texts: Nazwa, Opis and Tytul. Each field starts as an empty string,
 * so a getter returns "" rather than null until a setter stores something else.
 */
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace com.qualelix.System7.LB
{
  public class FunkcjaWizualna : Obiekt.ObiektTrwaly
  {
    #region Pola

    private string _Nazwa = "";

    private string _Opis = "";

    private string _Tytul = "";

    #endregion Pola

    #region Właściwości

    public string Nazwa
    {
      get { return _Nazwa; }
      set { _Nazwa = value; }
    }

    public string Opis
    {
      get { return _Opis; }
      set { _Opis = value; }
    }

    public string Tytul
    {
      get { return _Tytul; }
      set { _Tytul = value; }
    }

    #endregion Właściwości
  }
}
