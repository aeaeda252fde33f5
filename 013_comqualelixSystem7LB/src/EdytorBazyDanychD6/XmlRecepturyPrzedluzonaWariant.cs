namespace com.qualelix.System7.LB.EdytorBazyDanychD6 {
    using com.qualelix.System7.LB;
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class WARIANTWARTOSCZALEZNY {
        
        private System.Collections.Generic.List<WARIANTWARTOSCZALEZNYWARTOSC> wARTOSCField;
        
        private byte wARIANT_IDField;
        
        private PARAMSRECEPTURAWARIANTWARTOSC _WariantWartosc;
        
        public WARIANTWARTOSCZALEZNY() {
            this.wARTOSCField = new System.Collections.Generic.List<WARIANTWARTOSCZALEZNYWARTOSC>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("WARTOSC")]
        public System.Collections.Generic.List<WARIANTWARTOSCZALEZNYWARTOSC> WARTOSC {
            get {
                return this.wARTOSCField;
            }
            set {
                this.wARTOSCField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte WARIANT_ID {
            get {
                return this.wARIANT_IDField;
            }
            set {
                this.wARIANT_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public PARAMSRECEPTURAWARIANTWARTOSC ParentWariantWartosc {
            get {
                return _WariantWartosc;
            }
            set {
                _WariantWartosc = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class WARIANTWARTOSCZALEZNYWARTOSC {
        
        private byte idField;

        private WARIANTWARTOSCZALEZNY _WariantZal;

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

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public WARIANTWARTOSCZALEZNY WariantZal { get { return _WariantZal; } set { _WariantZal = value; } }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class WARIANTWARTOSCWYMIARY {
        
        private System.Collections.Generic.List<WARIANTWARTOSCWYMIAR> wymiarField;
               
        public WARIANTWARTOSCWYMIARY() {
            this.wymiarField = new System.Collections.Generic.List<WARIANTWARTOSCWYMIAR>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("WYMIAR")]
        public System.Collections.Generic.List<WARIANTWARTOSCWYMIAR> WYMIAR {
            get {
                return this.wymiarField;
            }
            set {
                this.wymiarField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class WARIANTWARTOSCWYMIAR {
        
        private ushort odField;
        
        private ushort doField;
        
        private string wymiarField = string.Empty;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ushort OD {
            get {
                return this.odField;
            }
            set {
                this.odField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ushort DO {
            get {
                return this.doField;
            }
            set {
                this.doField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string WYMIAR {
            get {
                return this.wymiarField;
            }
            set {
                this.wymiarField = value;
            }
        }
    }
}
