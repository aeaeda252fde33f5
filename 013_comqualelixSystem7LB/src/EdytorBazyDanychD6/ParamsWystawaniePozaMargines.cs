namespace com.qualelix.System7.LB.EdytorBazyDanychD6 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ParamsWystawaniePozaMargines {
        
        private ParamsStronaWystawaniaPozaMargines _Lewa;

        private ParamsStronaWystawaniaPozaMargines _Prawa;

        private ParamsStronaWystawaniaPozaMargines _Tyl;

        private ParamsStronaWystawaniaPozaMargines _Przod;

        private ParamsStronaWystawaniaPozaMargines _Dol;

        private ParamsStronaWystawaniaPozaMargines _Gora;

        public ParamsStronaWystawaniaPozaMargines Lewa {
            get {
                return this._Lewa;
            }
            set {
                this._Lewa = value;
            }
        }

        public ParamsStronaWystawaniaPozaMargines Prawa {
            get {
                return this._Prawa;
            }
            set {
                this._Prawa = value;
            }
        }

        public ParamsStronaWystawaniaPozaMargines Tyl {
            get {
                return this._Tyl;
            }
            set {
                this._Tyl = value;
            }
        }

        public ParamsStronaWystawaniaPozaMargines Przod {
            get {
                return this._Przod;
            }
            set {
                this._Przod = value;
            }
        }

        public ParamsStronaWystawaniaPozaMargines Dol {
            get {
                return this._Dol;
            }
            set {
                this._Dol = value;
            }
        }

        public ParamsStronaWystawaniaPozaMargines Gora {
            get {
                return this._Gora;
            }
            set {
                this._Gora = value;
            }
        }

        public void UstawStrone(int indeks, ParamsStronaWystawaniaPozaMargines strona) {
            switch (indeks) {
                case 0:
                    this._Lewa = strona;
                    break;
                case 1:
                    this._Prawa = strona;
                    break;
                case 2:
                    this._Dol = strona;
                    break;
                case 3:
                    this._Gora = strona;
                    break;
                case 4:
                    this._Tyl = strona;
                    break;
                case 5:
                    this._Przod = strona;
                    break;
                default:
                    break;
            }
        }

        public ParamsStronaWystawaniaPozaMargines DajStrone(int indeks) {
            switch (indeks) {
                case 0:
                    return this._Lewa;
                case 1:
                    return this._Prawa;
                case 2:
                    return this._Dol;
                case 3:
                    return this._Gora;
                case 4:
                    return this._Tyl;
                case 5:
                    return this._Przod;
                default:
                    return null;
            }
        }
    }
}
