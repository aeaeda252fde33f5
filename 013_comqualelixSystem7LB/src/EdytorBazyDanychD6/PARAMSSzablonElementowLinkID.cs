namespace com.qualelix.System7.LB.EdytorBazyDanychD6 {
    using System.Xml.Serialization;
    using System.Collections.Generic;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class PARAMSSzablonElementowLinkID {
        
        private List<com.qualelix.System7.LB.EdytorBazyDanychD6.PARAMSSzablonElementowLinkID> linkIDField  = new List<com.qualelix.System7.LB.EdytorBazyDanychD6.PARAMSSzablonElementowLinkID>();
        
        private ushort idMaterialu;
        
        private string kodMaterialu;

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
    }
}
