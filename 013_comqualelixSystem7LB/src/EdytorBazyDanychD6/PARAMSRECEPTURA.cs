using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace com.qualelix.System7.LB.EdytorBazyDanychD6 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PARAMSRECEPTURA {
        
        private System.Guid guidField = System.Guid.Empty;
        
        private byte idField;
        
        private decimal cENA_DODATEKField;
        private List<PARAMSRECEPTURAWARIANT> wariantField = new List<PARAMSRECEPTURAWARIANT>();
        
        private string dESCField;
        
        private decimal cENA_WSPField = 1M;
        
        private System.Collections.Generic.List<PARAMSRECEPTURASKLADNIK> _Skladniki = new System.Collections.Generic.List<PARAMSRECEPTURASKLADNIK>();
        
        private string _Desc = string.Empty;
        
        private TekstTlumaczony _DescTr = new TekstTlumaczony();

        private bool _RecepturaDomyslna;

        /// <summary>
        /// Initializes a new instance of the <see cref="PARAMSRECEPTURA" /> class.
        /// </summary>
        public PARAMSRECEPTURA() {
            guidField = Guid.NewGuid();
        }
        /// <summary>
        /// Konstruktor.
        /// </summary>
        public PARAMSRECEPTURA(byte id) {
            this.ID = id;
            guidField = Guid.NewGuid();
        }

        /// <summary>
        /// Warianty definicji receptury.
        /// </summary>
        /// <value>The wariant.</value>
        [System.Xml.Serialization.XmlElementAttribute("WARIANT")]
        public List<PARAMSRECEPTURAWARIANT> WARIANT {
            get {
                return this.wariantField;
            }
            set {
                this.wariantField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.Guid GUID {
            get {
                return this.guidField;
            }
            set {
                this.guidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal CENA_DODATEK {
            get {
                return this.cENA_DODATEKField;
            }
            set {
                this.cENA_DODATEKField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal CENA_WSP {
            get {
                return this.cENA_WSPField;
            }
            set {
                this.cENA_WSPField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DESC {
            get {
                return this.dESCField;
            }
            set {
                this.dESCField = value;
            }
        }

        /// <summary>
        /// Zwraca opis opisu receptury w bazowym jezyku.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public TekstTlumaczony DESCTrTekstTlumaczony {
            get {
                if (string.IsNullOrEmpty(_DescTr.TekstBazowy) && (_DescTr.Tlumaczenia.Count == 0)) {
                    _DescTr.TekstBazowy = DESC;
                }
                return this._DescTr;
            }
            set {
                this._DescTr = value;
            }
        }

        /// <summary>
        /// Zwraca opis receptury w wielu jezykach.
        /// </summary>
        /// <value>The desc tr.</value>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DESCTR {
            get {
                return this._DescTr.DefinicjaXml;
            }
            set {
                this._DescTr.DefinicjaXml = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [receptura domyslna].
        /// </summary>
        /// <value><c>true</c> if [receptura domyslna]; otherwise, <c>false</c>.</value>
        public bool RecepturaDomyslna {
            get {
                return this._RecepturaDomyslna;
            }
            set {
                this._RecepturaDomyslna = value;
            }
        }

        /// <summary>
        /// Skladniki
        /// </summary>
        /// <value>The skladnik.</value>
        [System.Xml.Serialization.XmlElementAttribute("SKLADNIK")]
        public System.Collections.Generic.List<PARAMSRECEPTURASKLADNIK> Skladniki {
            get {
                return this._Skladniki;
            }
            set {
                this._Skladniki = value;
            }
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString() {
            return "Receptura " + ID.ToString();
        }

        /// <summary>
        /// Dodaje skladnik.
        /// </summary>
        /// <returns>PARAMSRECEPTURASKLADNIK.</returns>
        public PARAMSRECEPTURASKLADNIK DodajSkladnik() {
            PARAMSRECEPTURASKLADNIK s = new PARAMSRECEPTURASKLADNIK();
            // Ustalamy nowy numer składnika  
            int m = 0;
            foreach (PARAMSRECEPTURASKLADNIK sk in _Skladniki) {
                if (sk.DODATEK.ID_SKLADNIKA > m) m = sk.DODATEK.ID_SKLADNIKA;
            }
            m = m + 1;
            s.DODATEK.ID_SKLADNIKA = (byte)m;
            s.Receptura = this;
            s.DODATEK.SKLADNIK = s;
            _Skladniki.Add(s);
            return s;
        }
        /// <summary>
        /// Usuwa podany składnik.
        /// </summary>
        /// <param name="sk">The sk.</param>
        public void UsunSkladnik(PARAMSRECEPTURASKLADNIK sk) {
            _Skladniki.Remove(sk);
        }

        /// <summary>
        /// Dodaje wariant.
        /// </summary>
        /// <returns>PARAMSRECEPTURAWARIANT.</returns>
        public PARAMSRECEPTURAWARIANT DodajWariant() {
            PARAMSRECEPTURAWARIANT w = new PARAMSRECEPTURAWARIANT();
            // Ustalamy numer nowego wariantu
            byte n = 0;
            foreach (PARAMSRECEPTURAWARIANT ww in WARIANT) {
                if (ww.ID > n) n = ww.ID;
            }
            n = (byte)(n + 1);
            w.ID = n;
            w.Receptura = this;
            WARIANT.Add(w);
            return w;
        }

        /// <summary>
        /// Usuwa podany wariant.
        /// </summary>
        /// <param name="war">The war.</param>
        public void UsunWariant(PARAMSRECEPTURAWARIANT war) {
            List<ParamsRecepturaSkladnikUzycieWariantoweWariant> usun = new List<ParamsRecepturaSkladnikUzycieWariantoweWariant>();
            foreach (PARAMSRECEPTURASKLADNIK s in Skladniki) {
                if (s.UzycieWariantowe != null) {
                    usun.Clear();
                    foreach (ParamsRecepturaSkladnikUzycieWariantoweWariant wn in s.UzycieWariantowe.Wariant) {
                        if (wn.WARIANT_ID == war.ID) usun.Add(wn);
                    }
                    foreach (ParamsRecepturaSkladnikUzycieWariantoweWariant wn in usun) {
                        s.UzycieWariantowe.Wariant.Remove(wn);
                    }
                }
            }
            WARIANT.Remove(war);
        }

        /// <summary>
        /// Kopiuje zawartosc obiektu.
        /// Ignoruje dziedziczenie.
        /// </summary>
        /// <param name="rec">The rec.</param>
        private void KopiujZ(PARAMSRECEPTURA rec) {
            CENA_DODATEK = rec.CENA_DODATEK;
            CENA_WSP = rec.CENA_WSP;
            DESC = rec.DESC;
            ID = rec.ID;
            RecepturaDomyslna = rec.RecepturaDomyslna;
            DESCTrTekstTlumaczony = rec.DESCTrTekstTlumaczony;
            DESCTR = rec.DESCTR;
            Skladniki = new System.Collections.Generic.List<PARAMSRECEPTURASKLADNIK>();
            PARAMSRECEPTURASKLADNIK sk;
            foreach (var item in rec.Skladniki) {
                sk = new PARAMSRECEPTURASKLADNIK();
                sk.KopiujZ(item);
                Skladniki.Add(sk);
            }
            WARIANT = new System.Collections.Generic.List<PARAMSRECEPTURAWARIANT>();
        }
    }
}
