/*
 * Represents an assembly price list with a code, a name, a currency code and a translatable name,
 * persisted through ObiektTrwaly and exposed as ID6Cennik. The translated name follows the same
 * pattern as in D6MgCenaMontazu: NazwaTr lazily seeds its base text from Nazwa, and NazwaTrStr
 * carries its XML definition. KopiujZ copies another list's values into this one.
 */
using com.qualelix.System7.Obiekt;
using System;

namespace com.qualelix.System7.LB.EdytorBazyDanychD6
{
    public class D6MgCennikMontazu : ObiektTrwaly, ID6Cennik
    {
        public virtual string Kod
        {
            get { return _Kod; }
            set { _Kod = value; }
        }

        public virtual string Nazwa
        {
            get { return _Nazwa; }
            set { _Nazwa = value; }
        }

        public virtual string KodWaluty
        {
            get { return _KodWaluty; }
            set { _KodWaluty = value; }
        }

        public TekstTlumaczony NazwaTr
        {
            get
            {
                if (String.IsNullOrEmpty(_NazwaTr.TekstBazowy) && _NazwaTr.Tlumaczenia.Count == 0)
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
                _NazwaTrStr = this._NazwaTr.DefinicjaXml;
                return _NazwaTrStr;
            }
            set
            {
                if (value != null)
                {
                    _NazwaTrStr = value;
                    NazwaTr.DefinicjaXml = _NazwaTrStr;
                }
            }
        }
        protected String _NazwaTrStr = String.Empty;


        /// <summary>
        /// Joins code and name with a comma, e.g. Kod "A1" and Nazwa "Main" give "A1, Main"; a null
        /// part becomes empty text.
        /// </summary>
        public override string ToString()
        {
            return _Kod + ", " + _Nazwa;
        }

        /// <summary>
        /// The translated name gets a new instance of its own; the string step after it parses the
        /// source name's XML into it.
        /// </summary>
        public void KopiujZ(D6MgCennikMontazu ob)
        {
            Kod = ob.Kod;
            // Nazwa is copied before the translated name is rebuilt, so if the NazwaTr getter
            // seeds the fresh instance during the string step, it takes the copied name.
            Nazwa = ob.Nazwa;
            KodWaluty = ob.KodWaluty;
            NazwaTr = new TekstTlumaczony();
            NazwaTrStr = ob.NazwaTrStr;
        }
        private string _Kod;
        private string _Nazwa;
        private string _KodWaluty;
    }
}
