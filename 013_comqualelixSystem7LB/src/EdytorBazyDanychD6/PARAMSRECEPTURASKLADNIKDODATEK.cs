using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace com.qualelix.System7.LB.EdytorBazyDanychD6
{
    /// <summary>
    /// Dodatki
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PARAMSRECEPTURASKLADNIKDODATEK
    {
        private System.Collections.Generic.List<PARAMSRECEPTURASKLADNIKDODATEKZAM> zAMField
            = new System.Collections.Generic.List<PARAMSRECEPTURASKLADNIKDODATEKZAM>();

        private PARAMSRECEPTURASKLADNIKDODATEKPROD pRODField;

        private byte iD_SKLADNIKAField;

        private PARAMSRECEPTURASKLADNIK sKLADNIK;

        private bool ksztaltSpecifiedField;

        [XmlIgnore()]
        public bool ksztaltSpecified
        {
            get
            {
                return this.ksztaltSpecifiedField;
            }
            set
            {
                this.ksztaltSpecifiedField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("KSZTALT")]
        public string ksztalt
        {
            get
            {
                return "";
            }
            set
            {
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("ZAM")]
        public System.Collections.Generic.List<PARAMSRECEPTURASKLADNIKDODATEKZAM> ZAM
        {
            get
            {
                return this.zAMField;
            }
            set
            {
                this.zAMField = value;
            }
        }
        
        public PARAMSRECEPTURASKLADNIKDODATEKPROD PROD
        {
            get
            {
                return this.pRODField;
            }
            set
            {
                this.pRODField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte ID_SKLADNIKA
        {
            get
            {
                return this.iD_SKLADNIKAField;
            }
            set
            {
                this.iD_SKLADNIKAField = value;
            }
        }

        [XmlIgnore]
        public PARAMSRECEPTURASKLADNIK SKLADNIK
        {
            get
            {
                return this.sKLADNIK;
            }
            set
            {
                this.sKLADNIK = value;
            }
        }

        public void KopiujZ(PARAMSRECEPTURASKLADNIKDODATEK skd)
        {
            ID_SKLADNIKA = skd.ID_SKLADNIKA;
            ksztalt = skd.ksztalt;
            if(skd.PROD == null) PROD = null;
            else
            {
                PROD = new PARAMSRECEPTURASKLADNIKDODATEKPROD();
                PROD.KopiujZ(skd.PROD);
            }
            SKLADNIK = skd.SKLADNIK;
            if (skd.ZAM == null) ZAM = null;
            else
            {
                ZAM = new List<PARAMSRECEPTURASKLADNIKDODATEKZAM>();
                foreach (var zam in skd.ZAM)
                {
                    var dzam = new PARAMSRECEPTURASKLADNIKDODATEKZAM();
                    dzam.KopiujZ(zam);
                    ZAM.Add(dzam);
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class PARAMSRECEPTURASKLADNIKDODATEKZAM {
        
        private string bOKField;

        /// <summary>
        /// Zgodnie z dokumnetacją systemu System-7. Dopuszczalne są komórki zgrupowane. Wszystkie zamówienia grupy zostaną włączone do kalkulacji składnika.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BOK
        {
            get
            {
                return this.bOKField;
            }
            set
            {
                this.bOKField = value;
            }
        }

        public void KopiujZ(PARAMSRECEPTURASKLADNIKDODATEKZAM skp)
        {
            BOK = skp.BOK;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class PARAMSRECEPTURASKLADNIKDODATEKPROD {
        
        private PARAMSRECEPTURASKLADNIKDODATEKPRODSelekcjaStanowiska selekcjaStanowiskaField;
        private System.Collections.Generic.List<PARAMSRECEPTURASKLADNIKDODATEKPRODKrawedz> obrobkaKrawedziField 
            = new System.Collections.Generic.List<PARAMSRECEPTURASKLADNIKDODATEKPRODKrawedz>();
        private System.Collections.Generic.List<PARAMSRECEPTURASKLADNIKDODATEKPRODRafix> rafixyField
            = new System.Collections.Generic.List<PARAMSRECEPTURASKLADNIKDODATEKPRODRafix>();

        /// <summary>
        /// Obsługa krawędzi w systemie System-7, np. wstęga PCV
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Krawedz", IsNullable=false)]
        public System.Collections.Generic.List<PARAMSRECEPTURASKLADNIKDODATEKPRODKrawedz> ObrobkaKrawedzi
        {
            get
            {
                return this.obrobkaKrawedziField;
            }
            set
            {
                this.obrobkaKrawedziField = value;
            }
        }
        
        public PARAMSRECEPTURASKLADNIKDODATEKPRODSelekcjaStanowiska SelekcjaStanowiska
        {
            get
            {
                return this.selekcjaStanowiskaField;
            }
            set
            {
                this.selekcjaStanowiskaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Rafix", IsNullable=false)]
        public System.Collections.Generic.List<PARAMSRECEPTURASKLADNIKDODATEKPRODRafix> Rafixy
        {
            get
            {
                return this.rafixyField;
            }
            set
            {
                this.rafixyField = value;
            }
        }

        public void KopiujZ(PARAMSRECEPTURASKLADNIKDODATEKPROD skp)
        {
            if (skp.ObrobkaKrawedzi != null)
            {
                this.ObrobkaKrawedzi = new List<PARAMSRECEPTURASKLADNIKDODATEKPRODKrawedz>();
                foreach (var or in skp.ObrobkaKrawedzi)
                {
                    var kr = new PARAMSRECEPTURASKLADNIKDODATEKPRODKrawedz();
                    kr.KopiujZ(or);
                    this.obrobkaKrawedziField.Add(kr);
                }
            }
            else this.ObrobkaKrawedzi = null;

            if (skp.Rafixy != null)
            {
                this.Rafixy = new List<PARAMSRECEPTURASKLADNIKDODATEKPRODRafix>();
                foreach (var ra in skp.Rafixy)
                {
                    var rafix = new PARAMSRECEPTURASKLADNIKDODATEKPRODRafix();
                    rafix.KopiujZ(ra);
                    this.rafixyField.Add(rafix);
                }
            }
            else
                this.Rafixy = null;
            if(skp.SelekcjaStanowiska == null)
                this.SelekcjaStanowiska = null;
            else
            {
                this.SelekcjaStanowiska = new PARAMSRECEPTURASKLADNIKDODATEKPRODSelekcjaStanowiska();
                this.SelekcjaStanowiska.KopiujZ(skp.SelekcjaStanowiska);    
            }
        }
    }
    /// <summary>
    /// Definicja obsługi krawędzi w systemie System-7, np. wstęga PCV. Produkcja systemu System-7 dobiera technologię/stanowisko wykonania.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class PARAMSRECEPTURASKLADNIKDODATEKPRODKrawedz
    {
        private PARAMSRECEPTURASKLADNIKDODATEKPRODKrawedzSkladnik skladnikField;
        private string idField;

        /// <summary>
        /// Identyfikuje składnik reprezentujący krawędź w systemie System-7
        /// </summary>
        public PARAMSRECEPTURASKLADNIKDODATEKPRODKrawedzSkladnik Skladnik
        {
            get { return this.skladnikField; }
            set { this.skladnikField = value; }
        }

        /// <summary>
        /// Identyfikator
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string  ID
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        public void KopiujZ(PARAMSRECEPTURASKLADNIKDODATEKPRODKrawedz ob)
        {
            ID = ob.ID;
            Skladnik = null;
            if (ob.Skladnik != null)
            {
                Skladnik = new PARAMSRECEPTURASKLADNIKDODATEKPRODKrawedzSkladnik();
                Skladnik.KopiujZ(ob.Skladnik);
            }
        }
    }
    /// <summary>
    /// Identyfikuje składnik reprezentujący krawędź w systemie System-7
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class PARAMSRECEPTURASKLADNIKDODATEKPRODKrawedzSkladnik {
        
        private byte idField;

        /// <summary>
        /// Identyfikator kodu logicznego EDTECHNOLOGIAKODOW
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte ID
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        public void KopiujZ(PARAMSRECEPTURASKLADNIKDODATEKPRODKrawedzSkladnik ob)
        {
            ID = ob.ID;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class PARAMSRECEPTURASKLADNIKDODATEKPRODSelekcjaStanowiska {
        
        private byte stanowiskoField;
        private string kodStanowiskaField;

        /// <summary>
        /// Atrybut 'Stanowisko' zawiera identyfikator składnika EDSTANOWISKAMASZYN poprzez który zdeterminowana jest lista stanowisk/technologii które mogą być wskazane do przetworzenia komórki z POS. 
        /// Zdefiniowane wartości to: 
        /// 	1 = Strugarko-Frezarka. 
        /// PARAMSRECEPTURASKLADNIKDODATEKPROD.ProdSelekcjaStanowiska.Stanowisko zostanie zignorowany jeśli określony KodStanowiska. 
        /// System wyszuka stanowisko w EDSTANOWISKAMASZYN gdzie nazwa stanowiska zawiera wzorzec KodStanowiska lub systemowy skrót produkcji = KodStanowiska. 
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte Stanowisko
        {
            get
            {
                return this.stanowiskoField;
            }
            set
            {
                this.stanowiskoField = value;
            }
        }
        
        /// <summary>
        /// Atrybut 'KodStanowiska' zawiera nazwę grupy technologicznej do jakiej należy zliczać komórkę. 
        /// W przypadku pustej wartości w atrybucie przyjmować należy, że do wykorzystania jest atrybut Stanowisko. Jeżeli oba atrybuty są puste to System-7 będzie zliczał komórkę do pierwszego zdefiniowanego dostępnego stanowiska w katalogu stanowisk / technologii. 
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string KodStanowiska
        {
            get
            {
                return this.kodStanowiskaField;
            }
            set
            {
                this.kodStanowiskaField = value;
            }
        }

        public void KopiujZ(PARAMSRECEPTURASKLADNIKDODATEKPRODSelekcjaStanowiska skp)
        {
            KodStanowiska = skp.KodStanowiska;
            Stanowisko = skp.Stanowisko;
        }
    }
    /// <summary>
    /// Definicja rafiksowania komórek. Produkcja systemu System-7 nniezależnie od Stanowisko i KodStaonowiska dobiera stanowisko/technologię rafiksująca komórkę.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class PARAMSRECEPTURASKLADNIKDODATEKPRODRafix
    {
        private string idField;
        private PARAMSRECEPTURASKLADNIKDODATEKPRODRafixSkladnik skladnikField;

        /// <summary>
        /// Identyfikuje składnik reprezentujący RAFIKS w systemie System-7
        /// </summary>
        public PARAMSRECEPTURASKLADNIKDODATEKPRODRafixSkladnik Skladnik
        {
            get { return this.skladnikField; }
            set { this.skladnikField = value; }
        }

        /// <summary>
        /// Identyfikator kodu logicznego EDTECHNOLOGIAKODOW - wykorzystany do wyszukania w kodach Technologii Materiałowè okreslonej w kodzie >
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ID
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        public void KopiujZ(PARAMSRECEPTURASKLADNIKDODATEKPRODRafix ob)
        {
            ID = ob.ID;
            Skladnik = null;
            if(ob.Skladnik != null)
            {
                Skladnik = new PARAMSRECEPTURASKLADNIKDODATEKPRODRafixSkladnik();
                Skladnik.KopiujZ(ob.Skladnik);
            }
        }
    }
    /// <summary>
    /// Identyfikuje składnik reprezentujący RAFIKS w systemie System-7
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class PARAMSRECEPTURASKLADNIKDODATEKPRODRafixSkladnik {
        
        private byte idField;

        /// <summary>
        /// Identyfikator kodu logicznego EDTECHNOLOGIAKODOW
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte ID
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        public void KopiujZ(PARAMSRECEPTURASKLADNIKDODATEKPRODRafixSkladnik ob)
        {
            ID = ob.ID;
        }
    }
}
