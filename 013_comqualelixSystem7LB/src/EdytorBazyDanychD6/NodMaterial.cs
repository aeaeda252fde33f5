namespace com.qualelix.System7.LB.EdytorBazyDanychD6 {
    using System.Xml.Serialization;
    using System.Collections.Generic;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class NodMaterial {
        
        private List<string> _ID = new List<string>();
        
        [System.Xml.Serialization.XmlElementAttribute("ID")]
        public System.Collections.Generic.List<string> ID {
            get {
                return this._ID;
            }
            set {
                this._ID = value;
            }
        }
        public void KopiujZ(NodMaterial nd) {
            if (nd.ID == null) {
                this.ID = null;
                return;
            }
            this.ID = new List<string>();
            foreach (string id in nd.ID) {
                this.ID.Add(id);
            }
        }
    }
}
