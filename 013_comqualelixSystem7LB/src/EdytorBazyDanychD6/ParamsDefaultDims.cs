namespace com.qualelix.System7.LB.EdytorBazyDanychD6 {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ParamsDefaultDims {
        
        private ushort _Width;
        
        private bool _WidthSpecified;
        
        private ushort _Height;
        
        private bool _HeightSpecified;
        
        private ushort _Depth;
        
        private bool _DepthSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ushort WIDTH {
            get {
                return this._Width;
            }
            set {
                this._Width = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WIDTHSpecified {
            get {
                return this._WidthSpecified;
            }
            set {
                this._WidthSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ushort HEIGHT {
            get {
                return this._Height;
            }
            set {
                this._Height = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HEIGHTSpecified {
            get {
                return this._HeightSpecified;
            }
            set {
                this._HeightSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ushort DEPTH {
            get {
                return this._Depth;
            }
            set {
                this._Depth = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DEPTHSpecified {
            get {
                return this._DepthSpecified;
            }
            set {
                this._DepthSpecified = value;
            }
        }
    }
}
