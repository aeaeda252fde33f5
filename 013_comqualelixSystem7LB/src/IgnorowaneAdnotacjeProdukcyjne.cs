/*
 * A persistent record of one annotation text, Nazwa, which starts as an empty string.
 */
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System;

namespace com.qualelix.System7.LB
{
  public class IgnorowaneAdnotacjeProdukcyjne : Obiekt.ObiektTrwaly
  {
    #region Pola

    private string _Nazwa = string.Empty;

    #endregion Pola

    #region konstruktory

    public IgnorowaneAdnotacjeProdukcyjne():base()
    { }
    #endregion konstruktory

    #region właściwości

    /// <summary>
    /// A lower bound of 1 makes an empty Nazwa fail validation. Because the field starts empty, a
    /// new object fails until a name is set.
    /// </summary>
    [StringLengthValidator(1, Int32.MaxValue, MessageTemplate = "Annotation cannot be empty")]
    public virtual string Nazwa
    {
      get { return _Nazwa; }
      set { _Nazwa = value; }
    }

    #endregion właściwości
  }
}
