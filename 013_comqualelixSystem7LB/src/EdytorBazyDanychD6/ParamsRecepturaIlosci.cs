using System;
using System.Xml.Serialization;

namespace com.qualelix.System7.LB.EdytorBazyDanychD6
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ParamsRecepturaIlosci {
        
        private int _Szer;

        private int _Wys;

        private int _Gleb;

        private int _Agreguj;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int SZER
        {
            get
            {
                return this._Szer;
            }
            set
            {
                this._Szer = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int WYS
        {
            get
            {
                return this._Wys;
            }
            set
            {
                this._Wys = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int GLEB
        {
            get
            {
                return this._Gleb;
            }
            set
            {
                this._Gleb = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int AGREGUJ
        {
            get
            {
                return this._Agreguj;
            }
            set
            {
                this._Agreguj = value;
            }
        }
    }
    /// <summary>
    /// Określa wymiary znaczące mogące karać materiał przy alokacji
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ParamsWymiaryZnaczace {
        
        private int _Szer;

        private int _Wys;

        private int _Gleb;

        /// <summary>
        /// Szerokość - kierunek wzrostu 0..X
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int SZER
        {
            get
            {
                return this._Szer;
            }
            set
            {
                this._Szer = value;
            }
        }

        /// <summary>
        /// Wysokość - kierunek wzrostu 0..Y
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int WYS
        {
            get
            {
                return this._Wys;
            }
            set
            {
                this._Wys = value;
            }
        }
        
        /// <summary>
        /// Głębokość - kierunek wzrostu 0..Z
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int GLEB
        {
            get
            {
                return this._Gleb;
            }
            set
            {
                this._Gleb = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ParamsKalkulatorWymiarow {
        
        private ParamsKalkulatorWymiarowSzer _Szer = new ParamsKalkulatorWymiarowSzer();

        private ParamsKalkulatorWymiarowWys _Wys = new ParamsKalkulatorWymiarowWys();

        private ParamsKalkulatorWymiarowGleb _Gleb = new ParamsKalkulatorWymiarowGleb();

        private int _Uzyty;

        
        public ParamsKalkulatorWymiarowSzer SZER
        {
            get
            {
                return this._Szer;
            }
            set
            {
                this._Szer = value;
            }
        }
        
        public ParamsKalkulatorWymiarowWys WYS
        {
            get
            {
                return this._Wys;
            }
            set
            {
                this._Wys = value;
            }
        }
        
        public ParamsKalkulatorWymiarowGleb GLEB
        {
            get
            {
                return this._Gleb;
            }
            set
            {
                this._Gleb = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int UZYTY
        {
            get
            {
                return this._Uzyty;
            }
            set
            {
                this._Uzyty = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ParamsKalkulatorWymiarowSzer {
        
        private int _DodajZapas;

        private int _Zapas;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int DODAJ_ZAPAS
        {
            get
            {
                return this._DodajZapas;
            }
            set
            {
                this._DodajZapas = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ZAPAS
        {
            get
            {
                return this._Zapas;
            }
            set
            {
                this._Zapas = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ParamsKalkulatorWymiarowWys {
        
        private int _DodajZapas;

        private int _Zapas;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int DODAJ_ZAPAS
        {
            get
            {
                return this._DodajZapas;
            }
            set
            {
                this._DodajZapas = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ZAPAS
        {
            get
            {
                return this._Zapas;
            }
            set
            {
                this._Zapas = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ParamsKalkulatorWymiarowGleb {
        
        private int _DodajZapas;

        private int _Zapas;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int DODAJ_ZAPAS
        {
            get
            {
                return this._DodajZapas;
            }
            set
            {
                this._DodajZapas = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ZAPAS
        {
            get
            {
                return this._Zapas;
            }
            set
            {
                this._Zapas = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ParamsProdWymModyfik {
        
        private int _Szer;

        private int _Wys;

        private int _Gleb;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int SZER
        {
            get
            {
                return this._Szer;
            }
            set
            {
                this._Szer = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int WYS
        {
            get
            {
                return this._Wys;
            }
            set
            {
                this._Wys = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int GLEB
        {
            get
            {
                return this._Gleb;
            }
            set
            {
                this._Gleb = value;
            }
        }
    }
}
