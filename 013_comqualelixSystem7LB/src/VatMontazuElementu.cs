/*
 * Has the same shape as VatElementu: a VAT code and a decimal value tied to one Element, set by
 * the public constructor and replaceable only from inside this assembly.
 */
using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB
{
    public class VatMontazuElementu : ObiektTrwaly
    {
        string _KodVat = "";
        public virtual string KodVat { get { return _KodVat; } set { _KodVat = value; } }

        decimal _Wartosc;
        public virtual decimal Wartosc { get { return _Wartosc; } set { _Wartosc = value; } }

        Element _Element;
        public virtual Element Element { get { return _Element; } internal set { _Element = value; } }

        protected VatMontazuElementu() { }
        public VatMontazuElementu(Element _P)
        {
            this._Element = _P;
        }
    }
}
