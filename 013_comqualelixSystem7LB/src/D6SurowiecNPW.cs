/*
 * A plain public-field record of a width, a height, an Int16 orientation and an integer code.
 */
using System;

namespace com.qualelix.System7.LB
{
  public class D6SurowiecNPW
  {
    #region Pola

    public int Width;

    public int Height;

    public Int16 Orientation;

    public int Code;
    #endregion Pola

  }
}
