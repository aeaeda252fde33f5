/*
 * A public-field pair of a type id and a name. ToString returns the name, which is null until
 * assigned.
 */
using System;

namespace com.qualelix.System7.LB
{
  public class D6TypKontrahenta
  {
    #region Pola

    public Int32 IdTypu;

    public string NazwaTypu;
    #endregion Pola
  
    #region metody

    public override string ToString()
    {
      return NazwaTypu;
    }
  
    #endregion metody
  
  }
}
