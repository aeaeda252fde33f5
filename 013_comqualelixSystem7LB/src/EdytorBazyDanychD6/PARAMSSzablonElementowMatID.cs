namespace com.qualelix.System7.LB.EdytorBazyDanychD6 {
    using System.Collections.Generic;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class PARAMSSzablonElementowMatID {
        
        private List<com.qualelix.System7.LB.EdytorBazyDanychD6.PARAMSSzablonElementowLinkID> linkIDField  = new List<com.qualelix.System7.LB.EdytorBazyDanychD6.PARAMSSzablonElementowLinkID>();
        
        private ushort idMaterialu;
        
        private string kodMaterialu;
        
        private bool nameParamSpecified;
        
        private bool symbolParamSpecified;
        private string nameParam;
        
        private string symbolParam;
        
        private byte selField;

        [System.Xml.Serialization.XmlElementAttribute("LinkID")]
        public List<com.qualelix.System7.LB.EdytorBazyDanychD6.PARAMSSzablonElementowLinkID> LinkID {
            get {
                return this.linkIDField;
            }
            set {
                this.linkIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ushort ID {
            get {
                return this.idMaterialu;
            }
            set {
                this.idMaterialu = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string KOD {
            get {
                return kodMaterialu;
            }
            set {
                kodMaterialu= value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NameParam {
            get {
                return this.nameParam;
            }
            set {
                this.nameParam = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SymbolParam {
            get {
                return this.symbolParam;
            }
            set {
                this.symbolParam = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool NameParamSpecified {
            get {
                return this.nameParamSpecified;
            }
            set {
                this.nameParamSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool SymbolParamSpecified {
            get {
                return this.symbolParamSpecified;
            }
            set {
                this.symbolParamSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte Sel {
            get {
                return this.selField;
            }
            set {
                this.selField = value;
            }
        }
    }
}
