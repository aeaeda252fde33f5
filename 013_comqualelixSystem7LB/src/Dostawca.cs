/*
 * Extends KontrahentAbst with an active flag, a domain string, an integer lead time and a decimal
 * delivery cost. Each is kept in a plain backing field with no checks, and the active flag starts
 * false.
 */
namespace com.qualelix.System7.LB
{
    public class Dostawca : KontrahentAbst
    {
        private bool _Aktywny;
        private string _Domena;
        private int _CzasRealizacji;
        private decimal _KosztDostawy;

        public virtual bool Aktywny
        {
            get { return _Aktywny; }
            set { _Aktywny = value; }
        }

        public virtual string Domena
        {
            get { return _Domena; }
            set { _Domena = value; }
        }

        public virtual int CzasRealizacji
        {
            get { return _CzasRealizacji; }
            set { _CzasRealizacji = value; }
        }

        public virtual decimal KosztDostawy
        {
            get { return _KosztDostawy; }
            set { _KosztDostawy = value; }
        }

        public Dostawca()
        {
        }
    }
}
