namespace com.qualelix.System7.LB.EdytorBazyDanychD6 {
    using System.Xml.Serialization;
    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("SZABLON_ELEMENTOW")]
    public class PARAMSSZABLON_ELEMENTOW {
        
        private PARAMSSzablonElementowMat mat1Field;
        
        private PARAMSSzablonElementowMat mat2Field;
        
        private PARAMSSzablonElementowMat mat3Field;
        
        private PARAMSSzablonElementowMat mat4Field;
        
        private PARAMSSzablonElementowMat mat5Field;
        
        [System.Xml.Serialization.XmlElementAttribute("Mat1")]
        public PARAMSSzablonElementowMat Mat1 {
            get {
                return this.mat1Field;
            }
            set {
                this.mat1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Mat2")]
        public PARAMSSzablonElementowMat Mat2 {
            get {
                return this.mat2Field;
            }
            set {
                this.mat2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Mat3")]
        public PARAMSSzablonElementowMat Mat3 {
            get {
                return this.mat3Field;
            }
            set {
                this.mat3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Mat4")]
        public PARAMSSzablonElementowMat Mat4 {
            get {
                return this.mat4Field;
            }
            set {
                this.mat4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Mat5")]
        public PARAMSSzablonElementowMat Mat5 {
            get {
                return this.mat5Field;
            }
            set {
                this.mat5Field = value;
            }
        }

        #region NODY
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [StringLengthValidator(255, MessageTemplate = "Code cannot have more than 255 characters")]
        public virtual string Nazwa { get { return _Nazwa; } set { _Nazwa = value; } }

        [StringLengthValidator(255, MessageTemplate = "Code cannot have more than 255 characters")]
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public virtual string Kod { get { return _Kod; } set { _Kod = value; } }

        [StringLengthValidator(255, MessageTemplate = "Material name cannot have more than 255 characters")]
        [System.Xml.Serialization.XmlIgnore]
        public virtual string Kolor1 { get { return _Kolor1; } set { _Kolor1 = value; } }

        [System.Xml.Serialization.XmlIgnore]
        [StringLengthValidator(255, MessageTemplate = "Material name cannot have more than 255 characters")]
        public virtual string Kolor2 { get { return _Kolor2; } set { _Kolor2 = value; } }

        [System.Xml.Serialization.XmlIgnore]
        [StringLengthValidator(255, MessageTemplate = "Material name cannot have more than 255 characters")]
        public virtual string Kolor3 { get { return _Kolor3; } set { _Kolor3 = value; } }

        [StringLengthValidator(255, MessageTemplate = "Material name cannot have more than 255 characters")]
        [System.Xml.Serialization.XmlIgnore]
        public virtual string Kolor4 { get { return _Kolor4; } set { _Kolor4 = value; } }

        [StringLengthValidator(255, MessageTemplate = "Material name cannot have more than 255 characters")]
        [System.Xml.Serialization.XmlIgnore]
        public virtual string Kolor5 { get { return _Kolor5; } set { _Kolor5 = value; } }
        
        string _Nazwa, _Kod;
        string _Kolor1 = string.Empty, _Kolor2 = string.Empty, _Kolor3 = string.Empty, _Kolor4 = string.Empty, _Kolor5 = string.Empty;
        [System.Xml.Serialization.XmlIgnore]
        public virtual string DefinicjaXml { get { return _DefinicjaXml; } set { _DefinicjaXml = value; } }
        string _DefinicjaXml = string.Empty;
        #endregion
        #region helpery
        public override string ToString() { return Nazwa; }
        #endregion
    }
}
