using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace com.qualelix.System7.LB.EdytorBazyDanychD6
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class PARAMSRECEPTURAWARIANT
    {
        private byte idField;
        private List<PARAMSRECEPTURAWARIANTWARTOSC> wARTOSCField = new List<PARAMSRECEPTURAWARIANTWARTOSC>();
        private bool aktywnyField = true;
        private byte dOMYSLNA_WARTOSCField;
        private string nAZWAField = string.Empty;
        private System.Guid guidField = System.Guid.Empty;

        // Internacjonalizacja, tłumaczenie
        private TekstTlumaczony _NazwaTr = new TekstTlumaczony();
        private TekstTlumaczony _OpisTr = new TekstTlumaczony();
        private string oPISField;

        private PARAMSRECEPTURA _Receptura;

        public PARAMSRECEPTURAWARIANT()
        {
            guidField = System.Guid.NewGuid();
        }

        [XmlAttribute()]
        public System.Guid GUID
        {
            get
            {
                return this.guidField;
            }
            set
            {
                this.guidField = value;
            }
        }

        [XmlElement("WARTOSC")]
        public List<PARAMSRECEPTURAWARIANTWARTOSC> WARTOSC
        {
            get
            {
                return this.wARTOSCField;
            }
            set
            {
                this.wARTOSCField = value;
            }
        }

        [XmlAttribute()]
        public byte ID
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        [XmlAttribute()]
        public bool AKTYWNY
        {
            get
            {
                return this.aktywnyField;
            }
            set
            {
                this.aktywnyField = value;
            }
        }

        [XmlAttribute()]
        public byte DOMYSLNA_WARTOSC
        {
            get
            {
                return this.dOMYSLNA_WARTOSCField;
            }
            set
            {
                this.dOMYSLNA_WARTOSCField = value;
            }
        }

        [XmlAttribute()]
        public string NAZWA
        {
            get
            {
                return this.nAZWAField;
            }
            set
            {
                this.nAZWAField = value;
            }
        }

        [XmlIgnore()]
        public TekstTlumaczony NAZWATrTekstTlumaczony
        {
            get
            {
                if (
                    string.IsNullOrEmpty(_NazwaTr.TekstBazowy)
                    && _NazwaTr.Tlumaczenia.Count == 0
                )
                {
                    _NazwaTr.TekstBazowy = NAZWA;
                }

                return _NazwaTr;
            }
            set { _NazwaTr = value; }
        }

        [XmlAttribute("NAZWATR")]
        public string NAZWATR
        {
            get
            {
                return _NazwaTr.DefinicjaXml;
            }
            set
            {
                _NazwaTr.DefinicjaXml = value;
            }
        }

        [XmlAttribute()]
        public string OPIS
        {
            get
            {
                return oPISField;
            }
            set
            {
                oPISField = value;
            }
        }

        [XmlIgnore()]
        public TekstTlumaczony OPISTrTekstTlumaczony
        {
            get
            {
                if (
                    string.IsNullOrEmpty(_OpisTr.TekstBazowy)
                    && _OpisTr.Tlumaczenia.Count == 0
                )
                {
                    _OpisTr.TekstBazowy = OPIS;
                }

                return _OpisTr;
            }
            set { _OpisTr = value; }
        }

        [XmlAttribute("OPISTR")]
        public string OPISTR
        {
            get
            {
                return _OpisTr.DefinicjaXml;
            }
            set
            {
                _OpisTr.DefinicjaXml = value;
            }
        }

        [XmlIgnore()]
        public PARAMSRECEPTURA Receptura
        {
            get { return _Receptura; }
            set { _Receptura = value; }
        }

        public PARAMSRECEPTURAWARIANTWARTOSC DodajWartosc()
        {
            PARAMSRECEPTURAWARIANTWARTOSC wart = new PARAMSRECEPTURAWARIANTWARTOSC();
            byte id = 0;
            foreach (PARAMSRECEPTURAWARIANTWARTOSC w in this.WARTOSC)
            {
                if (w.ID > id)
                {
                    id = w.ID;
                }
            }
            wart.ID = ++id;
            wart.Wariant = this;

            WARTOSC.Add(wart);
            return wart;
        }

        public override string ToString()
        {
            return NAZWA + "[" + ID + "]";
        }
    }
}
