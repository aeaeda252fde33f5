using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace com.qualelix.System7.LB.EdytorBazyDanychD6
{
    public class PARAMSRECEPTURASKLADNIKKRYTERIUMPOM
    {
        private PARAMSRECEPTURASKLADNIK skladnik;

        public PARAMSRECEPTURASKLADNIKKRYTERIUMPOM(PARAMSRECEPTURASKLADNIK skladnik)
        {
            this.skladnik = skladnik;
        }

        public PARAMSRECEPTURASKLADNIK Skladnik
        {
            get
            {
                return skladnik;
            }
            set
            {
                skladnik = value;
            }
        }
    }

    /// <summary>
    /// Kryteria do produkcji
    /// </summary>
    public class PARAMSRECEPTURASKLADNIKKRYTERIUM
    {
        private PARAMSRECEPTURASKLADNIKKRYTERIUMMATERIALID idMat;

        private string odField;

        private bool odFieldSpecified;

        private string doField;

        private bool doFieldSpecified;

        private string iloscField;

        private bool iloscFieldSpecified;

        private bool matSpecified = true;

        private byte matNrField;

        private bool matNrFieldSpecified;

        private string wYMIARField = string.Empty;

        /// <summary>
        /// Materiał, na którego rodzaj ma zostać wykonany materiał. Zwiera listę materiałów w systemie System-7. 
        /// Jeśli występuje po elemencie MATERIAL_NOT nie jest uwzględniana.
        /// Jeśli lista zawiera wielokrotne wpisy kryterium jest spełnia jeśli testowany materiał należy do dowolnego materiału z listy.
        /// </summary>
        public PARAMSRECEPTURASKLADNIKKRYTERIUMMATERIALID MATERIAL
        {
            get { return matSpecified ? this.idMat : null; }
            set { idMat = value; matSpecified = true; }
        }

        /// <summary>
        /// Materiał, którego nie powinien reprezentować materiał. Zawiera listę materiałów w systemie System-7.
        /// Jeśli występuje po elemencie MATERIAL nie jest uwzględniana.
        /// Jeśli lista zawiera wielokrotne wpisy kryterium jest spełnia jeśli testowany materiał nie należy do żadnego materiału z listy.
        /// </summary>
        public PARAMSRECEPTURASKLADNIKKRYTERIUMMATERIALID MATERIAL_NOT
        {
            get { return matSpecified ? null : this.idMat; }
            set { idMat = value; matSpecified = false; }
        }

        [XmlIgnore]
        public PARAMSRECEPTURASKLADNIKKRYTERIUMMATERIALID MATERIALPOM
        {
            get
            {
                return this.idMat;
            }
            set
            {
                this.idMat = value;
            }
        }

        [XmlIgnore]
        public bool MatSpecified
        {
            get
            {
                return matSpecified;
            }
            set
            {
                matSpecified = value;
            }
        }

        /// <summary>
        /// Minimalna ilość materiału jaka może być zastosowana w receptura. 
        /// Jeśli atrybut nie istnieje - minimalna ilość tego materiału to 0. 
        /// Jeśli atrybut istnieje, ale ma wartość pusta - również oznacza minimalną ilość materiału 0. 
        /// Dla przykładu - jeśli istnieje kryterium dotyczące wymiarów arkusza płyty (WYMIAR) i atrybutu ILOSC dobierzemy wszystkie ilości to przy wartości atrybutu DO=2400x1200 
        /// seria zamówienia 
        /// D3 primaVera łata 10x3200x2000/20
        /// zostanie powiązana z powyższym kryterium.
        /// </summary>
        [XmlAttribute()]
        public string ILOSC
        {
            get
            {
                return this.iloscField;
            }
            set
            {
                this.iloscField = value;
            }
        }

        [XmlIgnore]
        public bool ILOSCSpecified
        {
            get
            {
                return this.iloscFieldSpecified;
            }
            set
            {
                this.iloscFieldSpecified = value;
            }
        }

        /// <summary>
        /// Wymiar w postaci WxH1xH2.
        /// H2 można pominąć - w takim przypadku formuła wymiaru nie uwzględnia wysokości.
        /// Dla potrzeb porównania wymiarów arkusza materiału wymiar odchylony o ± MatDekorWym.StepOfRange 
        /// oznacza to, że jest wymiarem poszukiwanym. Obsługiwane cechy formuału: Zmienne i operator rozszerzony "|", które oznakcza ten wymiar
        /// jak zawierający się pomiędzy H1-stpRange i H2+stepRange
        /// </summary>
        [XmlAttribute()]
        public string WYMIAR
        {
            get
            {
                return this.wYMIARField;
            }
            set
            {
                this.wYMIARField = value;
            }
        }

        /// <summary>
        /// od 0 oznacza podstawowy materiał składnika, od 1 - numer dodatkowego, dla którego czyni się to kryterium.
        /// </summary>
        [XmlAttribute()]
        public byte MAT_NR
        {
            get
            {
                return this.matNrField;
            }
            set
            {
                this.matNrField = value;
            }
        }
        
        /// <summary>
        /// Funkcja SqlDiff - opis poniżej. Jeśli nie istnieje - nie sprawdza się pole ILOSC.
        /// </summary>
        [XmlAttribute()]
        public string OD
        {
            get
            {
                return this.odField;
            }
            set
            {
                this.odField = value;
            }
        }

        [XmlIgnore]
        public bool ODSpecified
        {
            get
            {
                return this.odFieldSpecified;
            }
            set
            {
                this.odFieldSpecified = value;
            }
        }

        /// <summary>
        /// Funkcja SqlDiff - Kryterium określa ilość O(s) dla ILOSC(i); s>=ILOSC i (o)+Diff>= ILOSC(i).
        /// </summary>
        [XmlAttribute()]
        public string DO
        {
            get
            {
                return this.doField;
            }
            set
            {
                this.doField = value;
            }
        }

        [XmlIgnore]
        public bool DOSpecified
        {
            get
            {
                return this.doFieldSpecified;
            }
            set
            {
                this.doFieldSpecified = value;
            }
        }

        [XmlIgnore]
        public bool MAT_NRSpecified
        {
            get
            {
                return this.matNrFieldSpecified;
            }
            set
            {
                this.matNrFieldSpecified = value;
            }
        }

        public void KopiujZ(PARAMSRECEPTURASKLADNIKKRYTERIUM kr)
        {
            DO = kr.DO;
            ILOSC = kr.ILOSC;
            MAT_NR = kr.MAT_NR;
            if (kr.MATERIAL == null) MATERIAL = null;
            else
            {
                MATERIAL = new PARAMSRECEPTURASKLADNIKKRYTERIUMMATERIALID();
                MATERIAL.KopiujZ(kr.MATERIAL);
            }
            if (kr.MATERIAL_NOT == null) MATERIAL_NOT = null;
            else
            {
                MATERIAL_NOT = new PARAMSRECEPTURASKLADNIKKRYTERIUMMATERIALID();
                MATERIAL_NOT.KopiujZ(kr.MATERIAL_NOT);
            }
            if (kr.MATERIALPOM == null) MATERIALPOM = null;
            else
            {
                MATERIALPOM = new PARAMSRECEPTURASKLADNIKKRYTERIUMMATERIALID();
                MATERIALPOM.KopiujZ(kr.MATERIALPOM);
            }
            MatSpecified = kr.MatSpecified;
            OD = kr.OD;
            WYMIAR = kr.WYMIAR;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PARAMSRECEPTURASKLADNIKKRYTERIUMMATERIAL_NOT {
        
        private PARAMSRECEPTURASKLADNIKKRYTERIUMMATERIALID idMat;

        /// <summary>
        /// Materiał, którego nie powinien reprezentować materiał. Zawiera listę materiałów w systemie System-7. Jeśli lista zawiera wielokrotne wpisy kryterium jest spełnia jeśli testowany materiał nie należy do żadnego materiału z listy.
        /// </summary>
        public PARAMSRECEPTURASKLADNIKKRYTERIUMMATERIALID MATERIAL_NOT
        {
            get
            {
                return this.idMat;
            }
            set
            {
                this.idMat = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PARAMSRECEPTURASKLADNIKKRYTERIUMMATERIAL {
        
        private PARAMSRECEPTURASKLADNIKKRYTERIUMMATERIALID idMat;

        /// <summary>
        /// Materiał, na którego rodzaj ma zostać wykonany materiał. Zwiera listę materiałów w systemie System-7. Jeśli lista zawiera wielokrotne wpisy kryterium jest spełnia jeśli testowany materiał należy do dowolnego materiału z listy.
        /// </summary>
        public PARAMSRECEPTURASKLADNIKKRYTERIUMMATERIALID MATERIAL
        {
            get
            {
                return this.idMat;
            }
            set
            {
                this.idMat = value;
            }
        }
    }
    
    /// <summary>
    /// Materiał, na którego rodzaj ma zostać wykonany materiał. Zwiera listę materiałów w systemie System-7. Jeśli lista zawiera wielokrotne wpisy kryterium jest spełnia jeśli testowany materiał należy do dowolnego materiału z listy.
    /// </summary>
    public class PARAMSRECEPTURASKLADNIKKRYTERIUMMATERIALID
    {
        /// <summary>
        /// Materiał, na którego rodzaj ma zostać wykonany materiał. Zwiera listę identyfikatorów materiałów w systemie System-7. 
        /// Jeśli lista zawiera wielokrotne wpisy kryterium jest spełnia jeśli testowany materiał należy do dowolnego materiału z listy.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ID")]
        public System.Collections.Generic.List<string> Values
        {
            get { return this._values; }
            set { this._values = value; }
        }

        [XmlIgnore]
        public System.Collections.Generic.List<D6PZMatKrotki> matValues
        {
            get { return this._matValues; }
            set { this._matValues = value; }
        }


        private System.Collections.Generic.List<D6PZMatKrotki> _matValues = new System.Collections.Generic.List<D6PZMatKrotki>();
        private System.Collections.Generic.List<string> _values = new System.Collections.Generic.List<string>();
        public void KopiujZ(PARAMSRECEPTURASKLADNIKKRYTERIUMMATERIALID id)
        {
            if(id.matValues == null) matValues = null;
            else
            {
                matValues = new System.Collections.Generic.List<D6PZMatKrotki>();
                foreach (var mat in id.matValues)
                {
                    var dmat = new D6PZMatKrotki();
                    dmat.KopiujZ(mat);
                    matValues.Add(dmat);
                }
            }
            if(id.Values == null) Values = null;
            else
            {
                Values = new List<string>();
                foreach(var v in id.Values)
                {
                    Values.Add(v);
                }
            }
        }
    }
}
