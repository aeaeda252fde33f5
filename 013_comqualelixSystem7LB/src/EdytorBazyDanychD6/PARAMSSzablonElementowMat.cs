namespace com.qualelix.System7.LB.EdytorBazyDanychD6 {
    using System.Xml.Serialization;
    using System.Collections.Generic;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class PARAMSSzablonElementowMat {
        
        private List<com.qualelix.System7.LB.EdytorBazyDanychD6.PARAMSSzablonElementowMatID> matIDField = new List<com.qualelix.System7.LB.EdytorBazyDanychD6.PARAMSSzablonElementowMatID>();
        
        private string commonMaterialNameField;
        
        private byte linkField;
        
        [System.Xml.Serialization.XmlElementAttribute("MatID")]
        public List<com.qualelix.System7.LB.EdytorBazyDanychD6.PARAMSSzablonElementowMatID> MatID {
            get {
                return this.matIDField;
            }
            set {
                this.matIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CommonMaterialName {
            get {
                return this.commonMaterialNameField;
            }
            set {
                this.commonMaterialNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte Link {
            get {
                return this.linkField;
            }
            set {
                this.linkField = value;
            }
        }
    }
}
