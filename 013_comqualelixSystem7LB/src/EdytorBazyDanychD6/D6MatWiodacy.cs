using com.qualelix.System7.Obiekt;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace com.qualelix.System7.LB.EdytorBazyDanychD6
{   
    /// <summary>
    /// This is a lead material with a code, a name and five colours. Each has a translated version
    /// that is stored as XML text.
    /// </summary>
    public class D6MatWiodacy : ObiektTrwaly
    {
        #region Fields

        /// <summary>
        /// Material kod.
        /// </summary>
        private string _Kod;

        /// <summary>
        /// Material name.
        /// </summary>
        private string _Nazwa;

        /// <summary>
        /// Kolor1.
        /// </summary>
        private string _Kolor1;

        /// <summary>
        /// Kolor2.
        /// </summary>
        private string _Kolor2;

        /// <summary>
        /// Kolor3.
        /// </summary>
        private string _Kolor3;

        /// <summary>
        /// Kolor4.
        /// </summary>
        private string _Kolor4;

        /// <summary>
        /// Kolor5.
        /// </summary>
        private string _Kolor5;

        /// <summary>
        /// DefinicjaXML.
        /// </summary>
        private string _DefinicjaXml = string.Empty;

        #endregion

        #region Property

        /// <summary>
        /// Material kod.
        /// </summary>
        [StringLengthValidator(255, MessageTemplate = "Code cannot have more than 255 characters")]
        public virtual string Kod
        {
            get
            {
                return _Kod;
            }
            set
            {
                _Kod = value;
            }
        }

        /// <summary>
        /// Material name.
        /// </summary>
        [StringLengthValidator(255, MessageTemplate = "Code cannot have more than 255 characters")]
        public virtual string Nazwa
        {
            get
            {
                return _Nazwa;
            }
            set
            {
                _Nazwa = value;
            }
        }

        
        /// <summary>
        /// Kolor1.
        /// </summary>
        [StringLengthValidator(255, MessageTemplate = "Material name cannot have more than 255 characters")]
        public virtual string Kolor1 
        {
            get
            {
                return _Kolor1;
            }
            set
            {
                _Kolor1 = value;
            }
        }

        /// <summary>
        /// Kolor2.
        /// </summary>
        [StringLengthValidator(255, MessageTemplate = "Material name cannot have more than 255 characters")]
        public virtual string Kolor2
        {
            get
            {
                return _Kolor2;
            }
            set
            {
                _Kolor2 = value;
            }
        }

        /// <summary>
        /// Kolor3.
        /// </summary>
        [StringLengthValidator(255, MessageTemplate = "Material name cannot have more than 255 characters")]
        public virtual string Kolor3 
        {
            get
            {
                return _Kolor3;
            }
            set
            {
                _Kolor3 = value;
            }
        }

        /// <summary>
        /// Kolor4.
        /// </summary>
        [StringLengthValidator(255, MessageTemplate = "Material name cannot have more than 255 characters")]
        public virtual string Kolor4 
        {
            get
            {
                return _Kolor4;
            }
            set
            {
                _Kolor4 = value;
            }
        }

        /// <summary>
        /// Kolor5.
        /// </summary>
        [StringLengthValidator(255, MessageTemplate = "Material name cannot have more than 255 characters")]
        public virtual string Kolor5 
        {
            get
            {
                return _Kolor5;
            }
            set
            {
                _Kolor5 = value;
            }
        }

        /// <summary>
        /// DefinicjaXML.
        /// Umowy elementu w formacie XML dane Mat dane
        /// </summary>
        public virtual string DefinicjaXml
        {
            get
            {
                return _DefinicjaXml;
            }
            set
            {
                _DefinicjaXml = value;
            }
        }

        #region NazwaTr
        /// <summary>
        /// Description translation of the Element
        /// </summary>
        protected TekstTlumaczony _NazwaTr = new TekstTlumaczony();
        /// <summary>
        /// NazwaTr property for
        /// </summary>
        public TekstTlumaczony NazwaTr
        {
            get//NazwaTr
            {
                // An empty translation is filled from Nazwa the first time it is read, which
                // changes the object. Later changes to Nazwa are not reflected once it is filled.
                if (string.IsNullOrEmpty(this._NazwaTr.TekstBazowy) && this._NazwaTr.Tlumaczenia.Count == 0)
                {
                    this._NazwaTr.TekstBazowy = Nazwa;
                }
                return _NazwaTr;
            }
            set//NazwaTr
            {
                _NazwaTr = value;
            }
        }
        /// <summary>
        /// Description translation of the Element
        /// </summary>
        protected string _NazwaTrStr = string.Empty;
        /// <summary>
        /// NazwaTrStr property for
        /// </summary>
        public virtual string NazwaTrStr
        {
            get//NazwaTrStr
            {
                // The XML is rebuilt from the translated object on every read. The private field
                // that stores the string is overwritten each time and acts only as a cache.
                this._NazwaTrStr= this._NazwaTr.DefinicjaXml;
                return _NazwaTrStr;
            }
            set//NazwaTrStr
            {
                // Null is ignored, so the existing translations are kept. An empty string clears
                // them through DefinicjaXml.
                if (value != null)
                {
                    _NazwaTrStr = value;
                    // This goes through the NazwaTr getter, so the base text may first be filled
                    // from Nazwa and then replaced by the parsed XML. Malformed XML throws from
                    // here.
                    this.NazwaTr.DefinicjaXml = _NazwaTrStr;
                }
            }
        }
        #endregion

        #region Kolor1Tr
        /// <summary>
        /// Description translation of the Element
        /// </summary>
        protected TekstTlumaczony _Kolor1Tr = new TekstTlumaczony();
        /// <summary>
        /// Kolor1Tr property for
        /// </summary>
        public TekstTlumaczony Kolor1Tr
        {
            get//Kolor1Tr
            {
                // An empty translation is filled from Kolor1 the first time it is read. The same
                // rule applies to Kolor2 through Kolor5.
                if (string.IsNullOrEmpty(this._Kolor1Tr.TekstBazowy) && this._Kolor1Tr.Tlumaczenia.Count == 0)
                {
                    this._Kolor1Tr.TekstBazowy = Kolor1;
                }
                return _Kolor1Tr;
            }
            set//Kolor1Tr
            {
                _Kolor1Tr = value;
            }
        }
        /// <summary>
        /// Description translation of the Element
        /// </summary>
        protected string _Kolor1TrStr = string.Empty;
        /// <summary>
        /// Kolor1TrStr property for
        /// </summary>
        public virtual string Kolor1TrStr
        {
            get//Kolor1TrStr
            {
                // The XML is rebuilt from Kolor1Tr on every read. The private field that stores
                // the string is only a cache.
                this._Kolor1TrStr = this._Kolor1Tr.DefinicjaXml;
                return _Kolor1TrStr;
            }
            set//Kolor1TrStr
            {
                // Null is ignored. Any other value replaces the translations parsed from it.
                if (value != null)
                {
                    _Kolor1TrStr = value;
                    this.Kolor1Tr.DefinicjaXml = _Kolor1TrStr;
                }
            }
        }
        #endregion
        #region Kolor2Tr
        /// <summary>
        /// Description translation of the Element
        /// </summary>
        protected TekstTlumaczony _Kolor2Tr = new TekstTlumaczony();
        /// <summary>
        /// Kolor2Tr property for
        /// </summary>
        public TekstTlumaczony Kolor2Tr
        {
            get//Kolor2Tr
            {
                if (string.IsNullOrEmpty(this._Kolor2Tr.TekstBazowy) && this._Kolor2Tr.Tlumaczenia.Count == 0)
                {
                    this._Kolor2Tr.TekstBazowy = Kolor2;
                }
                return _Kolor2Tr;
            }
            set//Kolor2Tr
            {
                _Kolor2Tr = value;
            }
        }
        /// <summary>
        /// Description translation of the Element
        /// </summary>
        protected string _Kolor2TrStr = string.Empty;
        /// <summary>
        /// Kolor2TrStr property for
        /// </summary>
        public virtual string Kolor2TrStr
        {
            get//Kolor2TrStr
            {
                this._Kolor2TrStr = this._Kolor2Tr.DefinicjaXml;
                return _Kolor2TrStr;
            }
            set//Kolor2TrStr
            {
                if (value != null)
                {
                    _Kolor2TrStr = value;
                    this.Kolor2Tr.DefinicjaXml = _Kolor2TrStr;
                }
            }
        }
        #endregion
        #region Kolor3Tr
        /// <summary>
        /// Description translation of the Element
        /// </summary>
        protected TekstTlumaczony _Kolor3Tr = new TekstTlumaczony();
        /// <summary>
        /// Kolor3Tr property for
        /// </summary>
        public TekstTlumaczony Kolor3Tr
        {
            get//Kolor3Tr
            {
                if (string.IsNullOrEmpty(this._Kolor3Tr.TekstBazowy) && this._Kolor3Tr.Tlumaczenia.Count == 0)
                {
                    this._Kolor3Tr.TekstBazowy = Kolor3;
                }
                return _Kolor3Tr;
            }
            set//Kolor3Tr
            {
                _Kolor3Tr = value;
            }
        }
        /// <summary>
        /// Description translation of the Element
        /// </summary>
        protected string _Kolor3TrStr = string.Empty;
        /// <summary>
        /// Kolor3TrStr property for
        /// </summary>
        public virtual string Kolor3TrStr
        {
            get//Kolor3TrStr
            {
                this._Kolor3TrStr = this._Kolor3Tr.DefinicjaXml;
                return _Kolor3TrStr;
            }
            set//Kolor3TrStr
            {
                if (value != null)
                {
                    _Kolor3TrStr = value;
                    this.Kolor3Tr.DefinicjaXml = _Kolor3TrStr;
                }
            }
        }
        #endregion
        #region Kolor4Tr
        /// <summary>
        /// Description translation of the Element
        /// </summary>
        protected TekstTlumaczony _Kolor4Tr = new TekstTlumaczony();
        /// <summary>
        /// Kolor4Tr property for
        /// </summary>
        public TekstTlumaczony Kolor4Tr
        {
            get//Kolor4Tr
            {
                if (string.IsNullOrEmpty(this._Kolor4Tr.TekstBazowy) && this._Kolor4Tr.Tlumaczenia.Count == 0)
                {
                    this._Kolor4Tr.TekstBazowy = Kolor4;
                }
                return _Kolor4Tr;
            }
            set//Kolor4Tr
            {
                _Kolor4Tr = value;
            }
        }
        /// <summary>
        /// Description translation of the Element
        /// </summary>
        protected string _Kolor4TrStr = string.Empty;
        /// <summary>
        /// Kolor4TrStr property for
        /// </summary>
        public virtual string Kolor4TrStr
        {
            get//Kolor4TrStr
            {
                this._Kolor4TrStr = this._Kolor4Tr.DefinicjaXml;
                return _Kolor4TrStr;
            }
            set//Kolor4TrStr
            {
                if (value != null)
                {
                    _Kolor4TrStr = value;
                    this.Kolor4Tr.DefinicjaXml = _Kolor4TrStr;
                }
            }
        }
        #endregion
        #region Kolor5Tr
        /// <summary>
        /// Description translation of the Element
        /// </summary>
        protected TekstTlumaczony _Kolor5Tr = new TekstTlumaczony();
        /// <summary>
        /// Kolor5Tr property for
        /// </summary>
        public TekstTlumaczony Kolor5Tr
        {
            get//Kolor5Tr
            {
                if (string.IsNullOrEmpty(this._Kolor5Tr.TekstBazowy) && this._Kolor5Tr.Tlumaczenia.Count == 0)
                {
                    this._Kolor5Tr.TekstBazowy = Kolor5;
                }
                return _Kolor5Tr;
            }
            set//Kolor5Tr
            {
                _Kolor5Tr = value;
            }
        }
        /// <summary>
        /// Description translation of the Element
        /// </summary>
        protected string _Kolor5TrStr = string.Empty;
        /// <summary>
        /// Kolor5TrStr property for
        /// </summary>
        public virtual string Kolor5TrStr
        {
            get//Kolor5TrStr
            {
                this._Kolor5TrStr = this._Kolor5Tr.DefinicjaXml;
                return _Kolor5TrStr;
            }
            set//Kolor5TrStr
            {
                if (value != null)
                {
                    _Kolor5TrStr = value;
                    this.Kolor5Tr.DefinicjaXml = _Kolor5TrStr;
                }
            }
        }
        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// Default constructor
        /// </summary>
        public D6MatWiodacy()
        {
        }

        public override string ToString()
        {
            return Nazwa;
        }
        #endregion
        /// <summary>
        /// Mat1 property for
        /// </summary>
        public PARAMSSzablonElementowMat Mat1
        {
            get//Mat1
            {
                return this.mat1Field;
            }
            set//Mat1
            {
                this.mat1Field = value;
            }
        }
        /// <summary>
        /// Mat2 property for
        /// </summary>
        public PARAMSSzablonElementowMat Mat2
        {
            get//Mat2
            {
                return this.mat2Field;
            }
            set//Mat2
            {
                this.mat2Field = value;
            }
        }
        /// <summary>
        /// Mat3 property for
        /// </summary>
        public PARAMSSzablonElementowMat Mat3
        {
            get//Mat3
            {
                return this.mat3Field;
            }
            set//Mat3
            {
                this.mat3Field = value;
            }
        }
        /// <summary>
        /// Mat4 property for
        /// </summary>
        public PARAMSSzablonElementowMat Mat4
        {
            get//Mat4
            {
                return this.mat4Field;
            }
            set//Mat4
            {
                this.mat4Field = value;
            }
        }
        /// <summary>
        /// Mat5 property for
        /// </summary>
        public PARAMSSzablonElementowMat Mat5
        {
            get//Mat5
            {
                return this.mat5Field;
            }
            set//Mat5
            {
                this.mat5Field = value;
            }
        }

        /// <summary>
        /// mat1Field field for
        /// </summary>
        private PARAMSSzablonElementowMat mat1Field;
        /// <summary>
        /// mat2Field field for
        /// </summary>
        private PARAMSSzablonElementowMat mat2Field;
        /// <summary>
        /// mat3Field field for
        /// </summary>
        private PARAMSSzablonElementowMat mat3Field;
        /// <summary>
        /// mat4Field field for
        /// </summary>
        private PARAMSSzablonElementowMat mat4Field;
        /// <summary>
        /// mat5Field field for
        /// </summary>
        private PARAMSSzablonElementowMat mat5Field;

     

        /// <summary>
        /// KopiujZ
        /// </summary>
        /// <param name="ob"></param>
        public void KopiujZ(D6MatWiodacy ob)
        {
            DefinicjaXml = ob.DefinicjaXml;
            Nazwa = ob.Nazwa;
            Kolor1 = ob.Kolor1;
            Kolor2 = ob.Kolor2;
            Kolor3 = ob.Kolor3;
            Kolor4 = ob.Kolor4;
            Kolor5 = ob.Kolor5;
            #region TR
            // Each translated object is replaced by a new instance of its own. The Str
            // assignment that follows then parses the source's XML into that new
            // instance.
            NazwaTr = new TekstTlumaczony();
            // Reading the source's NazwaTrStr serialises it first, and may fill the base text from
            // the source's Nazwa.
            NazwaTrStr = ob.NazwaTrStr;
            Kolor1Tr = new TekstTlumaczony();
            Kolor1TrStr = ob.Kolor1TrStr;
            Kolor2Tr = new TekstTlumaczony();
            Kolor2TrStr = ob.Kolor2TrStr;
            Kolor3Tr = new TekstTlumaczony();
            Kolor3TrStr = ob.Kolor3TrStr;
            Kolor4Tr = new TekstTlumaczony();
            Kolor4TrStr = ob.Kolor4TrStr;
            Kolor5Tr = new TekstTlumaczony();
            Kolor5TrStr = ob.Kolor5TrStr;
            #endregion


            // The code is copied last. The order of these assignments does not affect the code.
            Kod = ob.Kod;
        }
    }
}
