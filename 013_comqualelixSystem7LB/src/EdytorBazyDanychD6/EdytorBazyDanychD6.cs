namespace com.qualelix.System7.LB.EdytorBazyDanychD6 {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("INSERT")]
    public class ParamsInsert : ISkladnikReceptyrySkrzydlaDrzwi {
        
        private string _NazwaWyswietlana;
        
        private int _TypeID;
        
        private string _TypeKod;
        
        private double _Dodatek;
        
        private int _Order;
        
        private int _UseModPrice;
        
        private int _SmallBarTyp;
        
        private string _SmallBarKod;
        
        private string _SmallBarTypeKod;
        
        private int _BigBarTyp;
        
        private string _BigBarKod;
        
        private string _BigBarTypeKod;
        
        private ParamsDodatek _DodatekElement;
        
        private bool _DodatekElementSpecified;
        
        private int _TabSheet = -1;

        private double _Mnoznik = 1;
        
        private string _Name = "wypełnienie";

        private TekstTlumaczony _NameTr = new TekstTlumaczony();

        private string _Dim1 = "Szer";
        
        private string _Dim2 = "Wys";

        private string _Dim3 = "Gleb";
        
        private int _CheckShape = 1;
        
        private ParamsTechParams _TechParams = new ParamsTechParams();

        private ParamsTechParams _SlantTechParams = new ParamsTechParams();

        private System.Collections.Generic.List<ParamsUAdd> _UsedAdds = new System.Collections.Generic.List<ParamsUAdd>();
        
        private System.Collections.Generic.List<ParamsUStick> _UsedSticks = new System.Collections.Generic.List<ParamsUStick>();

        private System.Collections.Generic.List<string> _Desenie = new System.Collections.Generic.List<string>();

        private string _NumerZakladuKompletacji = string.Empty;
        
        
        public ParamsInsert() {
        }
        
        public ParamsInsert(string KodTypu) {
            this._TypeKod = KodTypu;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string NazwaWyswietlana
        {
            get
            {
                return this._NazwaWyswietlana;
            }
            set
            {
                this._NazwaWyswietlana = value;
            }
        }
        
        
        public override string ToString()
        {
            if (this._NazwaWyswietlana == null)
                return this._Name;

            return this._NazwaWyswietlana;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int TabSheet {
            get {
                return this._TabSheet;
            }
            set {
                this._TabSheet = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int TypeID {
            get {
                return this._TypeID;
            }
            set {
                this._TypeID = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TypeKod {
            get {
                return this._TypeKod;
            }
            set {
                this._TypeKod = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string MGElemKod
        {
            get {
                return null;
            }
            set {
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Mnoznik {
            get {
                return this._Mnoznik;
            }
            set {
                this._Mnoznik = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Dodatek {
            get {
                return this._Dodatek;
            }
            set {
                this._Dodatek = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this._Name;
            }
            set {
                this._Name = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public TekstTlumaczony NameTrTekstTlumaczony
        {
            get
            {
                if (string.IsNullOrEmpty(this._NameTr.TekstBazowy) && (this._NameTr.Tlumaczenia.Count == 0))
                    this._NameTr.TekstBazowy = this.Name;

                return this._NameTr;
            }
            set
            {
                this._NameTr = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NameTr
        {
            get
            {
                return this._NameTr.DefinicjaXml;
            }
            set
            {
                this._NameTr.DefinicjaXml = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Dim1 {
            get {
                return this._Dim1;
            }
            set {
                this._Dim1 = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Dim2 {
            get {
                return this._Dim2;
            }
            set {
                this._Dim2 = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Dim3 {
            get {
                return this._Dim3;
            }
            set {
                this._Dim3 = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Order {
            get {
                return this._Order;
            }
            set {
                this._Order = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int UseModPrice {
            get {
                return this._UseModPrice;
            }
            set {
                this._UseModPrice = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int SmallBarTyp {
            get {
                return this._SmallBarTyp;
            }
            set {
                this._SmallBarTyp = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SmallBarKod {
            get {
                return this._SmallBarKod;
            }
            set {
                this._SmallBarKod = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SmallBarTypeKod {
            get {
                return this._SmallBarTypeKod;
            }
            set {
                this._SmallBarTypeKod = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int BigBarTyp {
            get {
                return this._BigBarTyp;
            }
            set {
                this._BigBarTyp = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BigBarKod {
            get {
                return this._BigBarKod;
            }
            set {
                this._BigBarKod = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BigBarTypeKod {
            get {
                return this._BigBarTypeKod;
            }
            set {
                this._BigBarTypeKod = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int CheckShape {
            get {
                return this._CheckShape;
            }
            set {
                this._CheckShape = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("DODATEK")]
        public ParamsDodatek DodatekElement {
            get {
                return this._DodatekElement;
            }
            set {
                this._DodatekElement = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DodatekElementSpecified {
            get {
                return this._DodatekElementSpecified;
            }
            set {
                this._DodatekElementSpecified = value;
            }
        }

        public ParamsTechParams TECHPARAMS {
            get {
                return this._TechParams;
            }
            set {
                this._TechParams = value;
            }
        }

        public ParamsTechParams SLANTTECHPARAMS {
            get {
                return this._SlantTechParams;
            }
            set {
                this._SlantTechParams = value;
            }
        }

        [System.Xml.Serialization.XmlArray("USEDADDS")]
        public System.Collections.Generic.List<ParamsUAdd> UsedAdds
        {
            get
            {
                return this._UsedAdds;
            }
            set
            {
                this._UsedAdds = value;
            }
        }

        [System.Xml.Serialization.XmlArray("USEDSTICKS")]
        public System.Collections.Generic.List<ParamsUStick> UsedSticks
        {
            get
            {
                return this._UsedSticks;
            }
            set
            {
                this._UsedSticks = value;
            }
        }

		[System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Collections.Generic.List<string> Desenie
        {
            get
            {
                return this._Desenie;
            }
            set
            {
                if (value == null)
                    this._Desenie.Clear();
                else
                    this._Desenie = value;
            }
        }

        [System.Xml.Serialization.XmlArray("DESENIE")]
        [System.Xml.Serialization.XmlArrayItem("DESEN")]
        public string[] Desenie_XML
        {
            get
            {
                return this._Desenie.ToArray();
            }
            set
            {
                this._Desenie.Clear();

                if (value != null)
                    foreach (string kod in value)
                        this._Desenie.Add(kod);
            }
        }

        public void UsunUzywanaNaklejke(string kodNaklejki)
        {
            if (this._UsedSticks != null)
                for (int i = 0; i < this._UsedSticks.Count; i++)
                    if (this._UsedSticks[i].TypeKod == kodNaklejki)
                    {
                        this._UsedSticks.RemoveAt(i);
                        i--;
                    }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NumerZakladuKompletacji
        {
            get
            {
                return this._NumerZakladuKompletacji;
            }
            set
            {
                this._NumerZakladuKompletacji = value;
            }
        }
    }
        
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ParamsDodatek {
        
        private ParamsProd _Prod = new ParamsProd();
        
        public ParamsProd PROD {
            get {
                return this._Prod;
            }
            set {
                this._Prod = value;
            }
        }
    }
        
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ParamsProd {
        
        private ParamsSelekcjaStanowiskowa _selekcjaStanowiskowa = new ParamsSelekcjaStanowiskowa();
        

        public ParamsSelekcjaStanowiskowa SELEKCJASTANOWISKA {
            get {
                return this._selekcjaStanowiskowa;
            }
            set {
                this._selekcjaStanowiskowa = value;
            }
        }
    }
        
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ParamsSelekcjaStanowiskowa {
        
        private int _Stanowisko;
        
        private string _KodStanowiska;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Stanowisko {
            get {
                return this._Stanowisko;
            }
            set {
                this._Stanowisko = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string KodStanowiska {
            get {
                return this._KodStanowiska;
            }
            set {
                this._KodStanowiska = value;
            }
        }
    }
        
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ParamsTechParams {
        
        private double _Alpha;
        
        private double _Beta;
        
        private int _MinTop;
        
        private int _MinBottom;
        
        private int _MinVertical;
        
        private double _MinSlantAngle;
        
        private double _MaxSlantAngle;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Alpha {
            get {
                return this._Alpha;
            }
            set {
                this._Alpha = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Beta {
            get {
                return this._Beta;
            }
            set {
                this._Beta = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int MinTop {
            get {
                return this._MinTop;
            }
            set {
                this._MinTop = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int MinBottom {
            get {
                return this._MinBottom;
            }
            set {
                this._MinBottom = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int MinVertical {
            get {
                return this._MinVertical;
            }
            set {
                this._MinVertical = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double MinSlantAngle {
            get {
                return this._MinSlantAngle;
            }
            set {
                this._MinSlantAngle = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double MaxSlantAngle {
            get {
                return this._MaxSlantAngle;
            }
            set {
                this._MaxSlantAngle = value;
            }
        }
    }
                
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("UADD")]
    public class ParamsUAdd {
        
        private int _TypeID;
        
        private string _TypeKod;

        private int _MGElemID;
        
        private string _MGElemKod;

        private string _KodPomocniczy;
        
        private int _ColorTypeID;
        
        private string _ColorTypeKod;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int TypeID {
            get {
                return this._TypeID;
            }
            set {
                this._TypeID = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TypeKod {
            get {
                return this._TypeKod;
            }
            set {
                this._TypeKod = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int MGElemID
        {
            get
            {
                return this._MGElemID;
            }
            set
            {
                this._MGElemID = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MGElemKod
        {
            get
            {
                return this._MGElemKod;
            }
            set
            {
                this._MGElemKod = value;
            }
        }

        private string _NazwaElementu = string.Empty;

        [System.Xml.Serialization.XmlIgnore()]
        public string NazwaElementu
        {
            get
            {
                return this._NazwaElementu;
            }
            set
            {
                this._NazwaElementu = value;
            }
        }

        private string _NazwaMaterialu = string.Empty;

        [System.Xml.Serialization.XmlIgnore()]
        public string NazwaMaterialu
        {
            get
            {
                return this._NazwaMaterialu;
            }
            set
            {
                this._NazwaMaterialu = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public string KodPomocniczy
        {
            get
            {
                if (!string.IsNullOrEmpty(this._TypeKod))
                    return this._TypeKod;

                if (!string.IsNullOrEmpty(this._MGElemKod))
                    return this._MGElemKod;

                return string.Empty;
            }
            set
            {
                this._KodPomocniczy = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ColorTypeID {
            get {
                return this._ColorTypeID;
            }
            set {
                this._ColorTypeID = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ColorTypeKod {
            get {
                return this._ColorTypeKod;
            }
            set {
                this._ColorTypeKod = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("USTICK")]
    public class ParamsUStick {
        
        private int _TypeID;
        
        private string _TypeKod;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int TypeID {
            get {
                return this._TypeID;
            }
            set {
                this._TypeID = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TypeKod {
            get {
                return this._TypeKod;
            }
            set {
                this._TypeKod = value;
            }
        }
    }
}
