namespace com.qualelix.System7.LB.EdytorBazyDanychD6 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ParamsStronaWystawaniaPozaMargines {
        private decimal _Abs;

        private bool _AbsSpecified;

        private decimal _Prop;

        private bool _PropSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Abs {
            get {
                return this._Abs;
            }
            set {
                this._Abs = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AbsSpecified {
            get {
                return this._AbsSpecified;
            }
            set {
                this._AbsSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Prop {
            get {
                return this._Prop;
            }
            set {
                this._Prop = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PropSpecified {
            get {
                return this._PropSpecified;
            }
            set {
                this._PropSpecified = value;
            }
        }
    }
}
