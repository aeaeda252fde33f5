namespace com.qualelix.System7.LB.EdytorBazyDanychD6 {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("PARAMS")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TypD6Params {
        
        private byte _ReceptProdInter;
        private byte _ReceptProdDef;
        private byte _ReceptPrj;
        private int _UzywajReceptur;
        private int _OnSlant;
        private bool _OnSlantEdge;
        private bool _BehindFront = true;
        private int _WszystkieMaterialy;

        private System.Collections.Generic.List<DodatkowyParametrElementu> _DodatkoweParametryElementu = new System.Collections.Generic.List<DodatkowyParametrElementu>();
        private ParamsKorektyZuzycia _KorektyZuzycia;
        private System.Collections.Generic.List<ParamsRecepturaSkladnikKorektaZuzycia> _Zuzycia;
        private System.Collections.Generic.List<PARAMSRECEPTURA> _Receptura = new System.Collections.Generic.List<PARAMSRECEPTURA>();
        private ParamsRecepturaIlosci _RecepturaIlosci;
        private ParamsWymiaryZnaczace _WymiaryZnaczace;
        private ParamsKalkulatorWymiarow _KalkulatorWymiarow;
        private ParamsKalkulatorWymiarow _KalkulatorWymiarowCiety;
        private ParamsKalkulatorWymiarow _KalkulatorWymiarowDoCeny;
        private ParamsKalkulatorWymiarow _KalkulatorWymiarowDoCenyCiety;
        private ParamsProdWymModyfik _ProdWymModyfik;
        private PARAMSSZABLON_ELEMENTOW _SzablonElementow;
        private ParamsDefaultDims _DefaultDims;
        private ParamsWystawaniePozaMargines _WystawaniePozaMargines;
        private ParamsEditor _Editor;
        private System.Collections.Generic.List<ParamsEditor> _EditorAdd;

        private int rozciagnijField;
        private System.Collections.Generic.List<ParamsEditor> _AllEditors = new System.Collections.Generic.List<ParamsEditor>();
        
        public TypD6Params() {
            // Ostatnio dodane, nie ma ich jeszcze w PARAMS zapisanych w bazie danych, więc je inicjalizujemy
            _DefaultDims = new ParamsDefaultDims();
            _WystawaniePozaMargines = new ParamsWystawaniePozaMargines();
            _KalkulatorWymiarow = new ParamsKalkulatorWymiarow();
            _KalkulatorWymiarowCiety = new ParamsKalkulatorWymiarow();
            _KalkulatorWymiarowDoCeny = new ParamsKalkulatorWymiarow();
            _KalkulatorWymiarowDoCenyCiety = new ParamsKalkulatorWymiarow();
            _WymiaryZnaczace = new ParamsWymiaryZnaczace();
            _RecepturaIlosci = new ParamsRecepturaIlosci();
            _ProdWymModyfik = new ParamsProdWymModyfik();
            _KorektyZuzycia = new ParamsKorektyZuzycia();
            _KorektyZuzycia.KOREKTA_ZUZYCIA = new System.Collections.Generic.List<ParamsRecepturaSkladnikKorektaZuzycia>();
            _Zuzycia = new System.Collections.Generic.List<ParamsRecepturaSkladnikKorektaZuzycia>();
            _DodatkoweParametryElementu = new System.Collections.Generic.List<DodatkowyParametrElementu>();

        }
        

        [System.Xml.Serialization.XmlElementAttribute("VAR")]
        public System.Collections.Generic.List<DodatkowyParametrElementu> VAR {
            get {
                return this._DodatkoweParametryElementu;
            }
            set {
                this._DodatkoweParametryElementu = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("KOREKTY_ZUZYCIA")]
        public ParamsKorektyZuzycia KorektyZuzycia {
            get {
                return this._KorektyZuzycia;
            }
            set {
                this._KorektyZuzycia = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("KOREKTA_ZUZYCIA")]
        public System.Collections.Generic.List<ParamsRecepturaSkladnikKorektaZuzycia> KOREKTA_ZUZYCIA {
            get {
                return this._Zuzycia;
            }
            set {
                this._Zuzycia = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("RECEPTURA")]
        public System.Collections.Generic.List<PARAMSRECEPTURA> RECEPTURA
        {
            get
            {
                return this._Receptura;
            }
            set
            {
                this._Receptura = value;
            }
        }
        public ParamsRecepturaIlosci RECEPTURA_ILOSCI {
            get {
                return this._RecepturaIlosci;
            }
            set {
                this._RecepturaIlosci = value;
            }
        }
        public ParamsWymiaryZnaczace WYMIARY_ZNACZACE
        {
            get
            {
                return this._WymiaryZnaczace;
            }
            set
            {
                this._WymiaryZnaczace = value;
            }
        }
        public ParamsKalkulatorWymiarow KALKULATOR_WYMIAROW {
            get {
                return this._KalkulatorWymiarow;
            }
            set {
                this._KalkulatorWymiarow = value;
            }
        }
        public ParamsKalkulatorWymiarow KALKULATOR_WYMIAROW_CIETY {
            get {
                return this._KalkulatorWymiarowCiety;
            }
            set {
                this._KalkulatorWymiarowCiety = value;
            }
        }
        public ParamsKalkulatorWymiarow KALKULATOR_WYMIAROW_DO_CENY {
            get {
                return this._KalkulatorWymiarowDoCeny;
            }
            set {
                this._KalkulatorWymiarowDoCeny = value;
            }
        }
        public ParamsKalkulatorWymiarow KALKULATOR_WYMIAROW_DO_CENY_CIETY {
            get {
                return this._KalkulatorWymiarowDoCenyCiety;
            }
            set {
                this._KalkulatorWymiarowDoCenyCiety = value;
            }
        }
        public ParamsProdWymModyfik PROD_WYM_MODYFIK {
            get {
                return this._ProdWymModyfik;
            }
            set {
                this._ProdWymModyfik = value;
            }
        }
        public PARAMSSZABLON_ELEMENTOW SZABLON_ELEMENTOW {
            get {
                return this._SzablonElementow;
            }
            set {
                this._SzablonElementow = value;
            }
        }
        public ParamsDefaultDims DEFAULT_DIMS {
            get {
                return this._DefaultDims;
            }
            set {
                this._DefaultDims = value;
            }
        }
        public ParamsWystawaniePozaMargines WYSTAWANIE_POZA_MARGINES {
            get {
                return this._WystawaniePozaMargines;
            }
            set {
                this._WystawaniePozaMargines = value;
            }
        }
        public ParamsEditor EDITOR
        {
            get
            {
                return this._Editor;
            }
            set
            {
                this._Editor = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("EDITOR_ADD")]
        public System.Collections.Generic.List<ParamsEditor> EDITOR_ADD
        {
            get
            {
                return this._EditorAdd;
            }
            set
            {
                this._EditorAdd = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public System.Collections.Generic.List<ParamsEditor> AllEditors {
            get {
                return this._AllEditors;
            }
        }
        /// <summary>
        /// Dodaje dodatkowa recepture definicji drzwi.
        /// Zwraca przypisanie receptury do odpowiedniego obiektu XML.
        /// </summary>
        /// <param name="receptura">The receptura.</param>
        public void DodajReceptureSkrzydlaDrzwi(ParamsEditor receptura) {
            _AllEditors.Add(receptura);
            UstawReceptureSkrzydlaDrzwiJakoDomyslna(receptura, true);
        }
        /// <summary>
        /// Usuwa recepture definicji produktu.
        /// </summary>
        /// <param name="receptura">The receptura.</param>
        public void UsunReceptureSkrzydlaDrzwi(ParamsEditor receptura) {
            _AllEditors.Remove(receptura);
            PrzypiszReceptyryDoOdpowiednichObiektowXML(_AllEditors);
        }

        /// <summary>
        /// Ustawia podana recepture skrzydla drzwi jako domyslna.
        /// </summary>
        /// <param name="receptura">The receptura.</param>
        /// <param name="domyslna">if set to <c>true</c> [domyslna].</param>
        public void UstawReceptureSkrzydlaDrzwiJakoDomyslna(ParamsEditor receptura, bool domyslna) {
            foreach (var item in _AllEditors) {
                item.Default = false;
            }
            receptura.Default = domyslna;
            PrzypiszReceptyryDoOdpowiednichObiektowXML(_AllEditors);
        }
        /// <summary>
        /// Ładuje wszystkie receptury skrzydła drzwi do listy.
        /// </summary>
        /// <returns>System.Collections.Generic.List&lt;ParamsEditor&gt;.</returns>
        public System.Collections.Generic.List<ParamsEditor> ZaladujWszystkieRecepturySkrzydlaDrzwiDoListy() {
            _AllEditors = new System.Collections.Generic.List<ParamsEditor>();
            if (_Editor != null) _AllEditors.Add(_Editor);
            if (_EditorAdd != null) _AllEditors.AddRange(_EditorAdd);
            return _AllEditors;
        }

        /// <summary>
        /// Przypisuje receptury do odpowiednich obiektów XML (&lt;EDITOR&gt;, &lt;EDITOR_ADD&gt;)
        /// </summary>
        /// <param name="receptury">The receptury.</param>
        private void PrzypiszReceptyryDoOdpowiednichObiektowXML(System.Collections.Generic.List<ParamsEditor> receptury) {
            _EditorAdd = new System.Collections.Generic.List<ParamsEditor>();
            _Editor = null;
            if (_AllEditors.Count == 0) {
                _Editor = null;
                return;
            }
            foreach (var item in _AllEditors) {
                if (item.Default) {
                    _Editor = item;
                } else {
                    _EditorAdd.Add(item);
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte RECEPT_PROD_INTER {
            get {
                return this._ReceptProdInter;
            }
            set {
                this._ReceptProdInter = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte RECEPT_PROD_DEF {
            get {
                return this._ReceptProdDef;
            }
            set {
                this._ReceptProdDef = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte RECEPT_PRJ {
            get {
                return this._ReceptPrj;
            }
            set {
                this._ReceptPrj = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int UZYWAJ_RECEPTUR {
            get {
                return this._UzywajReceptur;
            }
            set {
                this._UzywajReceptur = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ON_SLANT {
            get {
                return this._OnSlant;
            }
            set {
                this._OnSlant = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool ON_SLANT_EDGE {
            get {
                return this._OnSlantEdge;
            }
            set {
                this._OnSlantEdge = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool BEHIND_FRONT {
            get {
                return this._BehindFront;
            }
            set {
                this._BehindFront = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int WSZYSTKIE_MATERIALY {
            get {
                return this._WszystkieMaterialy;
            }
            set {
                this._WszystkieMaterialy = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Rozciagnij {
            get {
                return this.rozciagnijField;
            }
            set {
                this.rozciagnijField = value;
            }
        }
        /// <summary>
        /// Dodaje recepture
        /// </summary>
        /// <returns>PARAMSRECEPTURA.</returns>
        public PARAMSRECEPTURA DodajRecepture() {
            PARAMSRECEPTURA r = new PARAMSRECEPTURA((byte)(_Receptura.Count + 1));
            _Receptura.Add(r);
            return r;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
        [System.SerializableAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        public class DodatkowyParametrElementu {
            
            private System.Guid _Identyfikator = default(System.Guid);
            
            private string _Nazwa;
            
            private int _ParametrMozePrzyjmowacDowolnaWartosc;
            
            private TekstTlumaczony _NazwaTr = new TekstTlumaczony();

            private System.Collections.Generic.List<WartoscDodatkowegoParametruElementu> _Wartosci = new System.Collections.Generic.List<WartoscDodatkowegoParametruElementu>();

            private System.Collections.Generic.List<ModulDodatkowegoParametruElementu> _Moduly = new System.Collections.Generic.List<ModulDodatkowegoParametruElementu>();
            
            [System.Xml.Serialization.XmlAttributeAttribute()]
            public System.Guid Id {
                get {
                    return this._Identyfikator;
                }
                set {
                    this._Identyfikator = value;
                }
            }
            
            [System.Xml.Serialization.XmlAttributeAttribute()]
            public string NAME {
                get {
                    return this._Nazwa;
                }
                set {
                    this._Nazwa = value;
                }
            }

            [System.Xml.Serialization.XmlIgnore()]
            public TekstTlumaczony NAMETrTekstTlumaczony {
                get {
                    if (string.IsNullOrEmpty(_NazwaTr.TekstBazowy) && (_NazwaTr.Tlumaczenia.Count == 0)) {
                        _NazwaTr.TekstBazowy = NAME;
                    }
                    return this._NazwaTr;
                }
                set {
                    this._NazwaTr = value;
                }
            }
            
            [System.Xml.Serialization.XmlAttributeAttribute()]
            public string NAMETR {
                get {
                    return this._NazwaTr.DefinicjaXml;
                }
                set {
                    this._NazwaTr.DefinicjaXml = value;
                }
            }

            [System.Xml.Serialization.XmlElementAttribute("VAL")]
            public System.Collections.Generic.List<WartoscDodatkowegoParametruElementu> VAL {
                get {
                    return this._Wartosci;
                }
                set {
                    this._Wartosci = value;
                }
            }
            
            [System.Xml.Serialization.XmlElementAttribute("TO")]
            public System.Collections.Generic.List<ModulDodatkowegoParametruElementu> TO {
                get {
                    return this._Moduly;
                }
                set {
                    this._Moduly = value;
                }
            }
            
            [System.Xml.Serialization.XmlAttributeAttribute()]
            public int ANY_VAL {
                get {
                    return this._ParametrMozePrzyjmowacDowolnaWartosc;
                }
                set {
                    this._ParametrMozePrzyjmowacDowolnaWartosc = value;
                }
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
        [System.SerializableAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        public class WartoscDodatkowegoParametruElementu {
            
            private System.Guid _Identyfikator = default(System.Guid);
            
            private string _Wartosc;
            
            private TekstTlumaczony _WartoscTr = new TekstTlumaczony();
            
            public WartoscDodatkowegoParametruElementu() {
            }
            
            public WartoscDodatkowegoParametruElementu(string wartosc) {
                this._Wartosc = wartosc;
            }
            
            [System.Xml.Serialization.XmlAttributeAttribute()]
            public System.Guid Id {
                get {
                    return this._Identyfikator;
                }
                set {
                    this._Identyfikator = value;
                }
            }
            
            [System.Xml.Serialization.XmlAttributeAttribute()]
            public string VAL {
                get {
                    return this._Wartosc;
                }
                set {
                    this._Wartosc = value;
                }
            }

            [System.Xml.Serialization.XmlIgnore()]
            public TekstTlumaczony VALTrTekstTlumaczony {
                get {
                    if (string.IsNullOrEmpty(_WartoscTr.TekstBazowy) && (_WartoscTr.Tlumaczenia.Count == 0)) {
                        _WartoscTr.TekstBazowy = _Wartosc;
                    }
                    return this._WartoscTr;
                }
                set {
                    this._WartoscTr = value;
                }
            }
            
            [System.Xml.Serialization.XmlAttributeAttribute()]
            public string VALTR {
                get {
                    return this._WartoscTr.DefinicjaXml;
                }
                set {
                    this._WartoscTr.DefinicjaXml = value;
                }
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
        [System.SerializableAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        public class ModulDodatkowegoParametruElementu {
            
            private string _Modul;
            
            public ModulDodatkowegoParametruElementu() {
            }
            
            public ModulDodatkowegoParametruElementu(string modul) {
                this._Modul = modul;
            }
            
            [System.Xml.Serialization.XmlAttributeAttribute()]
            public string VAL {
                get {
                    return this._Modul;
                }
                set {
                    this._Modul = value;
                }
            }
        }
    }
}
