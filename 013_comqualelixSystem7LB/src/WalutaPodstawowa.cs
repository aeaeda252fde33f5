/*
 * Wraps one Waluta. The setter is protected, so outside code sets the currency only through the
 * constructor.
 */
namespace com.qualelix.System7.LB
{
    using com.qualelix.System7.Obiekt;

    public class WalutaPodstawowa: ObiektTrwaly
    {
        Waluta _Waluta;
        public virtual Waluta Waluta { get { return _Waluta; } protected set { _Waluta = value; } }

        protected WalutaPodstawowa() { }
        public WalutaPodstawowa(Waluta _W)
        {
            _Waluta = _W;
        }
    }
}
