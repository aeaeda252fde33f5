/*
 * Holds a named numeric attribute that XmlSerializer writes as Id, NAZWA, NazwaTr and WARTOSC
 * attributes. NazwaTr and NazwaTrTekstTlumaczony share one translated-name object, and KopiujZ
 * copies values from another instance.
 */
using System;
using System.Xml.Serialization;

namespace com.qualelix.System7.LB.EdytorBazyDanychD6
{
    public class PARAMSRECEPTURASKLADNIKATRYBUT
    {
        private string nazwa = string.Empty;
        private double wartosc;

        [XmlAttribute("Id")]
        public Guid Id
        {
            get
            {
                // _Id starts as Guid.Empty, so the first read creates a new Guid and later reads
                // return that same value.
                if (_Id.Equals(Guid.Empty)) _Id = Guid.NewGuid();
                return _Id;
            }
            set
            {
                _Id = value;
            }
        }

        [XmlAttribute("NAZWA")]
        public string Nazwa
        {
            get
            {
                return nazwa;
            }
            set
            {
                // Null is stored as an empty string, so Nazwa never returns null.
                if (value == null) nazwa = string.Empty;
                else nazwa = value;
            }
        }

        [XmlIgnore]
        public TekstTlumaczony NazwaTrTekstTlumaczony
        {
            get
            {
                // Base text is seeded from Nazwa only while the object has neither base text nor
                // translations, so existing text is kept.
                if(string.IsNullOrEmpty(_NazwaTr.TekstBazowy) && _NazwaTr.Tlumaczenia.Count == 0)
                    _NazwaTr.TekstBazowy = Nazwa;
                return _NazwaTr;
            }
            set
            {
                _NazwaTr = value;
            }
        }
        [XmlAttribute]
        public string NazwaTr
        {
            get { return _NazwaTr.DefinicjaXml; }
            set { _NazwaTr.DefinicjaXml = value; }
        }

        [XmlAttribute("WARTOSC")]
        public double Wartosc
        {
            get
            {
                return wartosc;
            }
            set
            {
                wartosc = value;
            }
        }

        private Guid _Id = new Guid();
        private TekstTlumaczony _NazwaTr = new TekstTlumaczony();

        public void KopiujZ(PARAMSRECEPTURASKLADNIKATRYBUT atrybut)
        {
            if (atrybut == null)
                return;
            // Only name and value are copied; Id and translated name keep this instance's values,
            // and a null source changes nothing.
            nazwa = atrybut.nazwa;
            wartosc = atrybut.wartosc;
        }
    }
}
