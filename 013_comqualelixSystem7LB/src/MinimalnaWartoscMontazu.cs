/*
 * Persists one decimal value, Wartosc, with no range check; a new instance holds zero.
 */
using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB
{
    public class MinimalnaWartoscMontazu: ObiektTrwaly
    {
        decimal _Wartosc;
        public virtual decimal Wartosc
        {
            get { return _Wartosc; }
            set { _Wartosc = value; }
        }
    }
}
