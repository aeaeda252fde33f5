/*
 * An Operacja subtype that adds no members. Its constructor only calls the base constructor.
 */
using com.qualelix.System7.LB;

namespace com.qualelix.System7.LB
{
  public class ObrobkaSzkla:Operacja
  {
    public ObrobkaSzkla():base()
    {}
  }
}
