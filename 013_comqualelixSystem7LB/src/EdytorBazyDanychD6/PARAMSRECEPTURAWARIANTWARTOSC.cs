namespace com.qualelix.System7.LB.EdytorBazyDanychD6 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class PARAMSRECEPTURAWARIANTWARTOSC {
        
        private System.Collections.Generic.List<WARIANTWARTOSCZALEZNY> zALEZNYField;
        
        private WARIANTWARTOSCWYMIARY wYMIARYField;
        
        private byte idField;
        
        private bool aktywnyField;
        
        private string nAZWAField;
        
        private string postfixNazwyField;
        
        private PARAMSRECEPTURAWARIANT _Wariant;

        private PunktElementu _PunktPomiaruOdleglosci = new PunktElementu();

        private TekstTlumaczony _NazwaTr = new TekstTlumaczony();

        private TekstTlumaczony _PostfixNazwyTr = new TekstTlumaczony();
        
        public PARAMSRECEPTURAWARIANTWARTOSC() {
            this.zALEZNYField = new System.Collections.Generic.List<WARIANTWARTOSCZALEZNY>();
            this.aktywnyField = true;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ZALEZNY")]
        public System.Collections.Generic.List<WARIANTWARTOSCZALEZNY> ZALEZNY {
            get {
                return this.zALEZNYField;
            }
            set {
                this.zALEZNYField = value;
            }
        }
        
        /// <remarks/>
        public WARIANTWARTOSCWYMIARY WYMIARY {
            get {
                return this.wYMIARYField;
            }
            set {
                this.wYMIARYField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool AKTYWNY {
            get {
                return this.aktywnyField;
            }
            set {
                this.aktywnyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NAZWA {
            get {
                return this.nAZWAField;
            }
            set {
                this.nAZWAField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public TekstTlumaczony NZWATrTekstTlumaczony {
            get {
                if ((string.IsNullOrEmpty(_NazwaTr.TekstBazowy) &&
                    _NazwaTr.Tlumaczenia.Count == 0)) {

                    _NazwaTr.TekstBazowy = this.NAZWA;
                }

                return _NazwaTr;
            }

            set { this._NazwaTr = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NAZWATR {
            get {
                return _NazwaTr.DefinicjaXml;
            }
            set { this._NazwaTr.DefinicjaXml = value; }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string POSTFIX_NAZWY {
            get {
                return this.postfixNazwyField;
            }
            set {
                this.postfixNazwyField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public TekstTlumaczony POSTFIX_NAZWYTRTekstTlumaczony {
            get {
                if ((string.IsNullOrEmpty(_PostfixNazwyTr.TekstBazowy) &&
                    _PostfixNazwyTr.Tlumaczenia.Count == 0)) {

                    _PostfixNazwyTr.TekstBazowy = this.POSTFIX_NAZWY;
                }

                return _PostfixNazwyTr;
            }

            set { this._PostfixNazwyTr = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string POSTFIX_NAZWYTR {
            get {
                return this._PostfixNazwyTr.DefinicjaXml;
            }
            set { this._PostfixNazwyTr.DefinicjaXml = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public PARAMSRECEPTURAWARIANT Wariant {
            get { return _Wariant; }
            set { _Wariant = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute("PunktPomiaruOdleglosci")]
        public PunktElementu PunktPomiaruOdleglosci { get { return _PunktPomiaruOdleglosci; } set { _PunktPomiaruOdleglosci = value; } }
        
        public override string ToString() {
            return NAZWA + "[" + ID + "]";
        }
    }
}
