/*
 * Holds one assembly-price row: a price-list code, an index, a name with a translatable variant,
 * up to five material codes, a decimal price, a unit and a withdrawn flag, persisted through
 * ObiektTrwaly. The full constructor fills everything except Hash, Jm and Wycofany, which keep
 * their initial values. NazwaTr and NazwaTrStr share one TekstTlumaczony instance. NazwaTrStr
 * reads and writes its XML definition, and NazwaTr seeds its base text from Nazwa while that text
 * is still blank.
 */
using com.qualelix.System7.Obiekt;
using System;

namespace com.qualelix.System7.LB.EdytorBazyDanychD6
{
    public class D6MgCenaMontazu:ObiektTrwaly
    {
        public D6MgCenaMontazu():base()
        {
        }

        /// <summary>
        /// Arguments are stored as given, so a null argument replaces the empty-string defaults of
        /// fields such as _Indeks and _Nazwa.
        /// </summary>
        public D6MgCenaMontazu(string kodCennika,string indeks,string nazwa, string kodMat1, string kodMat2, string kodMat3, string kodMat4, string kodMat5, decimal cena)
        {
            _KodCennika = kodCennika;
            _Indeks = indeks;
            _Nazwa = nazwa;
            _KodMat1 = kodMat1;
            _KodMat2 = kodMat2;
            _KodMat3 = kodMat3;
            _KodMat4 = kodMat4;
            _KodMat5 = kodMat5;
            _Cena = cena;
        }

        public virtual string Hash
        {
            get { return _Hash; }
            set { _Hash = value; }
        }

        public virtual string Indeks
        {
            get { return _Indeks; }
            set { _Indeks = value; }
        }

        public virtual string Nazwa
        {
            get { return _Nazwa; }
            set { _Nazwa = value; }
        }

        public TekstTlumaczony NazwaTr
        {
            get
            {
                // The base text is copied from Nazwa only while the instance has neither base text
                // nor translations; once either exists, later changes to Nazwa no longer reach it.
                if(String.IsNullOrEmpty(_NazwaTr.TekstBazowy)&&_NazwaTr.Tlumaczenia.Count==0)
                {
                    _NazwaTr.TekstBazowy = Nazwa;
                }
                return _NazwaTr;
            }
            set
            {
                _NazwaTr = value;
            }
        }
        protected TekstTlumaczony _NazwaTr = new TekstTlumaczony();


        public virtual string NazwaTrStr
        {
            get
            {
                // This getter reads the backing field directly, so it does not trigger the seeding
                // done in NazwaTr; the cached _NazwaTrStr is refreshed on every read.
                _NazwaTrStr = this._NazwaTr.DefinicjaXml;
                return _NazwaTrStr;
            }
            set
            {
                // A null value is ignored and leaves both the string and the translated name
                // unchanged. Otherwise the write goes through the NazwaTr getter, which may seed
                // the base text from Nazwa before DefinicjaXml is set.
                if (value != null)
                {
                    _NazwaTrStr = value;
                    NazwaTr.DefinicjaXml = _NazwaTrStr;
                }
            }
        }
        protected String _NazwaTrStr = String.Empty;

        public virtual string KodCennika
        {
            get { return _KodCennika; }
            set { _KodCennika = value; }
        }

        public virtual string KodMat1
        {
            get { return _KodMat1; }
            set { _KodMat1 = value; }
        }

        public virtual string KodMat2
        {
            get { return _KodMat2; }
            set { _KodMat2 = value; }
        }

        public virtual string KodMat3
        {
            get { return _KodMat3; }
            set { _KodMat3 = value; }
        }

        public virtual string KodMat4
        {
            get { return _KodMat4; }
            set { _KodMat4 = value; }
        }

        public virtual string KodMat5
        {
            get { return _KodMat5; }
            set { _KodMat5 = value; }
        }

        public virtual Decimal Cena
        {
            get { return _Cena; }
            set { _Cena = value; }
        }

        public string Jm
        {
            get { return _Jm; }
            set { _Jm = value; }
        }

        public virtual bool Wycofany
        {
            get { return _Wycofany; }
            set { _Wycofany = value; }
        }

        private string _KodCennika;
        private string _KodMat1;
        private string _KodMat2;
        private string _KodMat3;
        private string _KodMat4;
        private string _KodMat5;
        private decimal _Cena;
        private bool _Wycofany;
        private string _Hash= String.Empty;
        private string _Indeks = String.Empty;
        private string _Nazwa = String.Empty;
        private string _Jm=String.Empty;
    }
}
