namespace com.qualelix.System7.LB.EdytorBazyDanychD6 {
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using System.Collections.ObjectModel;
    using com.qualelix.System7.Interfejsy;
    using com.qualelix.System7.Obiekt;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ParamsEditor {
        
        private bool _Default;

        private string _Description;

        private TekstTlumaczony _DescriptionTr = new TekstTlumaczony();

        private double _Mnoznik = 1;

        private double _Dodatek;

        private int _SlantType = -1;

        private double _SlantPrice;

        private double _ModPrice;

        private int _AllowModSlant;

        private int _SlantMaxFrameCount;

        private int _MaxFrameCount;

        private System.Collections.Generic.List<ParamsInsert> _Inserts = new List<ParamsInsert>();

        private int _MinVerFrmLength;

        private int _MinTopFrmLength;

        private int _MinL;

        private System.Collections.Generic.List<ParamsFraming> _Framings = new List<ParamsFraming>();

        private int _SlantServiceID;

        private string _SlantServiceKod;

        private int _ModServiceID;

        private string _ModServiceKod;

        private System.Collections.Generic.List<ParamsStick> _Sticks = new List<ParamsStick>();

        private System.Collections.Generic.List<ParamsAdd> _Adds = new List<ParamsAdd>();

        private System.Collections.Generic.List<ParamsIns> _Ins = new List<ParamsIns>();

        private PARAMSRECEPTURAWARIANT[] _WARIANTY_Xml = new PARAMSRECEPTURAWARIANT[0];

        private ReadOnlyCollection<ParamsWariantSkrzydlaDrzwi> _WariantyRO;

        private List<ParamsWariantSkrzydlaDrzwi> _Warianty;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Default {
            get {
                return this._Default;
            }
            set {
                this._Default = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Description {
            get {
                return this._Description;
            }
            set {
                this._Description = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public TekstTlumaczony DescriptionTrTekstTlumaczony {
			get {
				if (string.IsNullOrEmpty(_DescriptionTr.TekstBazowy) && _DescriptionTr.Tlumaczenia.Count == 0)
					_DescriptionTr.TekstBazowy = Description;
                return _DescriptionTr;
			}
            set {
				_DescriptionTr = value;
            }
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
        public string DescriptionTr {
			get {
				return _DescriptionTr.DefinicjaXml;
            }
            set {
				_DescriptionTr.DefinicjaXml = value;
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
        public int SlantType {
            get {
                return this._SlantType;
            }
            set {
                this._SlantType = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SlantPrice {
            get {
                return this._SlantPrice;
            }
            set {
                this._SlantPrice = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double ModPrice {
            get {
                return this._ModPrice;
            }
            set {
                this._ModPrice = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int AllowModSlant {
            get {
                return this._AllowModSlant;
            }
            set {
                this._AllowModSlant = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int SlantMaxFrameCount {
            get {
                return this._SlantMaxFrameCount;
            }
            set {
                this._SlantMaxFrameCount = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int MaxFrameCount {
            get {
                return this._MaxFrameCount;
            }
            set {
                this._MaxFrameCount = value;
            }
        }

        public System.Collections.Generic.List<ParamsInsert> INSERTS {
            get {
                return this._Inserts;
            }
            set {
                this._Inserts = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int MinVerFrmLength {
            get {
                return this._MinVerFrmLength;
            }
            set {
                this._MinVerFrmLength = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int MinTopFrmLength {
            get {
                return this._MinTopFrmLength;
            }
            set {
                this._MinTopFrmLength = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int MinL {
            get {
                return this._MinL;
            }
            set {
                this._MinL = value;
            }
        }

        public System.Collections.Generic.List<ParamsFraming> FRAMINGS {
            get {
                return this._Framings;
            }
            set {
                this._Framings = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int SlantServiceID {
            get {
                return this._SlantServiceID;
            }
            set {
                this._SlantServiceID = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SlantServiceKod {
            get {
                return this._SlantServiceKod;
            }
            set {
                this._SlantServiceKod = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ModServiceID {
            get {
                return this._ModServiceID;
            }
            set {
                this._ModServiceID = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ModServiceKod {
            get {
                return this._ModServiceKod;
            }
            set {
                this._ModServiceKod = value;
            }
        }
        
        public bool PolaczWypelnienieRamiak(string kodTypuWypelnienia, string kodTypuRamiaka, int wchodzenieWypelnieniaWRamiak) {
            ParamsIns ins = null;
            foreach (ParamsIns vIns in CORRECTS) {
                if (vIns.KOD == kodTypuWypelnienia) {
                    ins = vIns;
                    foreach (ParamsFR fr in vIns.FRS) {
                        if (fr.KOD == kodTypuRamiaka)
                            return false;
                    }
                }
            }
            if (ins == null) {
                ins = new ParamsIns();
                ins.KOD = kodTypuWypelnienia;
                ins.FRS = new List<ParamsFR>();
                CORRECTS.Add(ins);
            }
            ParamsFR mFR = new ParamsFR();
            mFR.KOD = kodTypuRamiaka;
            mFR.GW = wchodzenieWypelnieniaWRamiak;
            ins.FRS.Add(mFR);
            return true;
        }

        public bool ZmienPolaczenieWypelnienieRamiak(string kodTypuWypelnienia, string kodTypuRamiaka, int wchodzenieWypelnieniaWRamiak)
        {
            List<ParamsFR> ramiakiDlaWypelnienia = DajRamiakiDlaWypelnienia(kodTypuWypelnienia);
            if (ramiakiDlaWypelnienia != null) 
            {
                foreach (ParamsFR pf in ramiakiDlaWypelnienia)
                {
                    if (pf.KOD == kodTypuRamiaka)
                    {
                        pf.GW = wchodzenieWypelnieniaWRamiak;
                        return true;
                    }
                }
            }    
            return false;
        }

        public bool UsunPolaczenieWypelnienieRamiak(string kodTypuWypelnienia, string kodTypuRamiaka) {
            ParamsIns ins = null;
            ParamsFR fr = null;
            foreach (ParamsIns vIns in CORRECTS) {
                if (vIns.KOD == kodTypuWypelnienia) {
                    ins = vIns;
                    foreach (ParamsFR vFr in vIns.FRS) {
                        if (vFr.KOD == kodTypuRamiaka) {
                            fr = vFr;
                            break;
                        }
                    }
                    break;
                }
            }
            if (fr != null) {
                ins.FRS.Remove(fr);
                if(ins.FRS.Count==0)
                    CORRECTS.Remove(ins);
                return true;
            }
            return false;
        }

        public System.Collections.Generic.List<ParamsStick> STICKS {
            get {
                return this._Sticks;
            }
            set {
                this._Sticks = value;
            }
        }

        public System.Collections.Generic.List<ParamsAdd> ADDS {
            get {
                return this._Adds;
            }
            set {
                this._Adds = value;
            }
        }

        public System.Collections.Generic.List<ParamsIns> CORRECTS {
            get {
                return this._Ins;
            }
            set {
                this._Ins = value;
            }
        }

        #region WARIANTY
        [System.Xml.Serialization.XmlIgnore()]
        public ReadOnlyCollection<ParamsWariantSkrzydlaDrzwi> Warianty {
            get {
                SynchronizujListeWariantow();
                return _WariantyRO;
            }
        }

        public ParamsWariantSkrzydlaDrzwi DodajWariant() {
            SynchronizujListeWariantow();
            ParamsWariantSkrzydlaDrzwi war = new ParamsWariantSkrzydlaDrzwi();
            byte maxId = 0;
            foreach (ParamsWariantSkrzydlaDrzwi vWar in _Warianty) {
                if (vWar.Wariant.ID > maxId)
                    maxId = vWar.Wariant.ID;
            }
            war.Wariant.ID = ++maxId;
            _Warianty.Add(war);
            return war;
        }

        public void UsunWariant(ParamsWariantSkrzydlaDrzwi war) {
            SynchronizujListeWariantow();
            foreach (ParamsAdd rec in ADDS) {
                if (rec.UzycieWariantowe != null && rec.UzycieWariantowe.Wariant != null) {
                    for (int i = rec.UzycieWariantowe.Wariant.Count; i-- > 0; ) {
                        ParamsRecepturaSkladnikUzycieWariantoweWariant war1 = rec.UzycieWariantowe.Wariant[i];
                        if (war1.WARIANT_ID == war.Wariant.ID)
                            rec.UzycieWariantowe.Wariant.RemoveAt(i);
                    }
                }
            }
            _Warianty.Remove(war);
        }
        private void SynchronizujListeWariantow() {
            if (_Warianty == null) {
                _Warianty = new List<ParamsWariantSkrzydlaDrzwi>();
                if (_WARIANTY_Xml != null) {
                    foreach (PARAMSRECEPTURAWARIANT pwar in _WARIANTY_Xml)
                        _Warianty.Add(new ParamsWariantSkrzydlaDrzwi(pwar));
                    _WARIANTY_Xml = null;
                }
                _WariantyRO = new ReadOnlyCollection<ParamsWariantSkrzydlaDrzwi>(_Warianty);
            }
        }
        [System.Xml.Serialization.XmlArray("WARIANTY"), System.Xml.Serialization.XmlArrayItem("WARIANT")]
        public PARAMSRECEPTURAWARIANT[] WARIANTY_Xml {
            get {
                if (_Warianty != null) {
                    _WARIANTY_Xml = new PARAMSRECEPTURAWARIANT[_Warianty.Count];
                    for (int i = 0; i < _Warianty.Count; i++) {
                        _WARIANTY_Xml[i] = _Warianty[i].Wariant;
                    }
                }
                return _WARIANTY_Xml;
            }
            set {
                _WARIANTY_Xml = value;
                _Warianty = null;
            }
        }
        #endregion
        [System.Xml.Serialization.XmlIgnore()]
        public string Nazwa {
            get {
                if (!string.IsNullOrEmpty(_Description))
                    return this._Description;
                return "Receptura";
            }
        }

        public List<ParamsFR> DajRamiakiDlaWypelnienia(string kodWypelnienia) {
            foreach (ParamsIns ins in CORRECTS) {
                if (ins.KOD == kodWypelnienia)
                    return ins.FRS;
            }
            return null;
        }
    }
}
