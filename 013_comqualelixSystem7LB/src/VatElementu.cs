/*
 * Stores a VAT code and a decimal value belonging to one Element. The element is fixed by the
 * public constructor and can be replaced only from inside this assembly.
 */
namespace com.qualelix.System7.LB
{
    using com.qualelix.System7.Obiekt;

    public class VatElementu : ObiektTrwaly
    {
        private string _KodVat = "";
        public virtual string KodVat { get { return _KodVat; } set { _KodVat = value; } }

        private decimal _Wartosc;
        public virtual decimal Wartosc { get { return _Wartosc; } set { _Wartosc = value; } }

        private Element _Element;
        public virtual Element Element { get { return _Element; } internal set { _Element = value; } }

        protected VatElementu() { }

        public VatElementu(Element _E)
        {
            _Element = _E;
        }
    }
}
