using System;
using com.qualelix.System7.Obiekt;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace com.qualelix.System7.LB.EdytorBazyDanychD6
{
    /// <summary>
    /// Definicja materia³u programu PZ2 z bazy danych Edytora Baz Danych.
    /// </summary>
    public class D6PZMat : ObiektTrwaly, ICloneable
    {
        #region Fields (15)

        /// <summary>
        /// String fields start as empty strings, so ToString and the length validators never see
        /// null unless a setter passes one.
        /// </summary>
        private string _Kod = "";
        private string _NazwaMaterialu = "";
        /// <summary>
        /// Each translated name has three parts: the plain field, the translated object and its
        /// cached XML string. The XML getter is the one that reads the object.
        /// </summary>
        protected TekstTlumaczony _NazwaMaterialuTr = new TekstTlumaczony();
        protected string _NazwaMaterialuTrStr = string.Empty;
        private string _NazwaKoloru = "";
        protected TekstTlumaczony _NazwaKoloruTr = new TekstTlumaczony();
        protected string _NazwaKoloruTrStr = string.Empty;
        /// <summary>
        /// Stored as a single int. This class does not define how the channels are packed.
        /// </summary>
        private int _RGB;
        private int _Transparent;
        /// <summary>
        /// KopiujZ and Clone share this array by reference rather than copying its bytes.
        /// </summary>
        private byte[] _Tekstura;
        private bool _Specjalny;
        private string _Symbol = "";
        private string _NazwaSkrocona = "";
        protected TekstTlumaczony _NazwaSkroconaTr = new TekstTlumaczony();
        protected string _NazwaSkroconaTrStr = string.Empty;

        #endregion Fields

        #region Properties (17)

        /// <summary>
        /// Kod materialu.
        /// </summary>
        [StringLengthValidator(20, MessageTemplate = "Code cannot have more than 20 characters")]
        public virtual string Kod
        {
            get { return _Kod; }
            set { _Kod = value; }
        }
        /// <summary>
        /// Nazwa materialu w bazowym jezyku (zawsze Angielskim).
        /// </summary>
        public TekstTlumaczony NazwaMaterialuTr
        {
            get
            {
                // Seeds the base text from NazwaMaterialu only while the object is still blank,
                // with no base text and no translations. After that, edits to NazwaMaterialu are
                // not reflected here.
                if (string.IsNullOrEmpty(_NazwaMaterialuTr.TekstBazowy) &&
                   (_NazwaMaterialuTr.Tlumaczenia.Count == 0))
                {
                    _NazwaMaterialuTr.TekstBazowy = NazwaMaterialu;
                }
                return _NazwaMaterialuTr;
            }
            set
            {
                _NazwaMaterialuTr = value;
            }
        }
        /// <summary>
        /// Nazwa materialu w bazowym jezyku (zawsze Angielskim).
        /// </summary>
        [StringLengthValidator(255, MessageTemplate = "Material name cannot have more than 255 characters")]
        public virtual string NazwaMaterialu
        {
            get { return _NazwaMaterialu; }
            set { _NazwaMaterialu = value; }
        }
        /// <summary>
        /// Nazwa materialu w wielu jezykach (XML).
        /// </summary>
        public virtual string NazwaMaterialuTrStr
        {
            get
            {
                // Reads the field directly, not the property, so asking for the XML of a blank
                // object does not seed the base text. For example, with NazwaMaterialu "Oak" and
                // nothing set yet, the XML holds no base text until NazwaMaterialuTr has been read
                // once.
                _NazwaMaterialuTrStr = _NazwaMaterialuTr.DefinicjaXml;
                return _NazwaMaterialuTrStr;
            }
            set
            {
                // A null value is ignored and the previous translations are kept.
                if (value != null)
                {
                    _NazwaMaterialuTrStr = value;
                    // Goes through the property, which may first seed the base text from
                    // NazwaMaterialu before the XML overwrites it.
                    NazwaMaterialuTr.DefinicjaXml = _NazwaMaterialuTrStr;
                }
            }
        }
        /// <summary>
        /// Nazwa koloru w bazowym jezyku (zawsze Angielskim).
        /// </summary>
        [StringLengthValidator(255, MessageTemplate = "Colour name cannot have more than 255 characters")]
        public virtual string NazwaKoloru
        {
            get { return _NazwaKoloru; }
            set { _NazwaKoloru = value; }
        }
        /// <summary>
        /// Nazwa koloru w bazowym jezyku (zawsze Angielskim).
        /// </summary>
        public TekstTlumaczony NazwaKoloruTr
        {
            get
            {
                // Same seeding rule as NazwaMaterialuTr, using NazwaKoloru.
                if (string.IsNullOrEmpty(_NazwaKoloruTr.TekstBazowy) &&
                   (_NazwaKoloruTr.Tlumaczenia.Count == 0))
                {
                    _NazwaKoloruTr.TekstBazowy = NazwaKoloru;
                }
                return _NazwaKoloruTr;
            }
            set
            {
                _NazwaKoloruTr = value;
            }
        }
        /// <summary>
        /// Nazwa koloru w wielu jezykach (XML).
        /// </summary>
        public virtual string NazwaKoloruTrStr
        {
            get
            {
                _NazwaKoloruTrStr = _NazwaKoloruTr.DefinicjaXml;
                return _NazwaKoloruTrStr;
            }
            set
            {
                // A null value is ignored and the previous colour translations are kept.
                if (value != null)
                {
                    _NazwaKoloruTrStr = value;
                    NazwaKoloruTr.DefinicjaXml = _NazwaKoloruTrStr;
                }
            }
        }
        /// <summary>
        /// Wartosc RGB.
        /// </summary>
        public int RGB
        {
            get { return _RGB; }
            set { _RGB = value; }
        }
        /// <summary>
        /// Wartosc Transparent.
        /// </summary>
        public int Transparent
        {
            get { return _Transparent; }
            set { _Transparent = value; }
        }
        /// <summary>
        /// Uchwyt kafla tekstury.
        /// </summary>
        public virtual byte[] Tekstura
        {
            get { return _Tekstura; }
            set { _Tekstura = value; }
        }
        /// <summary>
        /// Definicja specjalna (TRUE - definicja specjalna, FALSE - produkcyjna).
        /// </summary>
        public bool Specjalny
        {
            get { return _Specjalny; }
            set { _Specjalny = value; }
        }
        /// <summary>
        /// Symbol materialu.
        /// </summary>
        [StringLengthValidator(40, MessageTemplate = "Symbol cannot have more than 40 characters")]
        public virtual string Symbol
        {
            get { return _Symbol; }
            set { _Symbol = value; }
        }
        /// <summary>
        /// Nazwa skrocona.
        /// </summary>
        [StringLengthValidator(20, MessageTemplate = "Name cannot have more than 20 characters")]
        public virtual string NazwaSkrocona
        {
            get { return _NazwaSkrocona; }
            set { _NazwaSkrocona = value; }
        }
        /// <summary>
        /// Nazwa skrocona w bazowym jezyku (zawsze Angielskim).
        /// </summary>
        public TekstTlumaczony NazwaSkroconaTr
        {
            get
            {
                // Same seeding rule as NazwaMaterialuTr, using NazwaSkrocona.
                if (string.IsNullOrEmpty(_NazwaSkroconaTr.TekstBazowy) &&
                   (_NazwaSkroconaTr.Tlumaczenia.Count == 0))
                {
                    _NazwaSkroconaTr.TekstBazowy = NazwaSkrocona;
                }
                return _NazwaSkroconaTr;
            }
            set
            {
                _NazwaSkroconaTr = value;
            }
        }
        /// <summary>
        /// Nazwa skrocona w wielu jezykach (XML).
        /// </summary>
        public virtual string NazwaSkroconaTrStr
        {
            get
            {
                _NazwaSkroconaTrStr = _NazwaSkroconaTr.DefinicjaXml;
                return _NazwaSkroconaTrStr;
            }
            set
            {
                if (value != null)
                {
                    _NazwaSkroconaTrStr = value;
                    NazwaSkroconaTr.DefinicjaXml = _NazwaSkroconaTrStr;
                }
            }
        }
        /// <summary>
        /// Szerokosc tekstury.
        /// </summary>
        /// <value>The szerokosc tekstury.</value>
        public float SzerokoscTekstury
        {
            get { return _SzerokoscTekstury; }
            set { _SzerokoscTekstury = value; }
        }
        /// <summary>
        /// Wysokosc tekstury.
        /// </summary>
        /// <value>The wysokosc tekstury.</value>
        public float WysokoscTekstury
        {
            get { return _WysokoscTekstury; }
            set { _WysokoscTekstury = value; }
        }
        private float _SzerokoscTekstury;
        private float _WysokoscTekstury;
        #endregion Properties

        #region Methods (3)

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // Uses the base-language fields only, never the translations.
            return string.Format("{0} - {1}", _NazwaMaterialu, _NazwaKoloru);
        }
        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// Because property 'Uid' is not allowed to assign the same value
        /// twice (Uid sould be unqiue), its value is ommited when cloning
        /// so the new object is always created with Uid=0
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public object Clone()
        {
            // Uid is cleared on this instance only for the moment of copying, so the clone comes
            // out with Uid 0. The original value is then put back.
            long uid = this.Uid;
            this.Uid = 0;
            // A shallow copy, so the clone shares the TekstTlumaczony instances and the texture
            // array with this object.
            D6PZMat o = (D6PZMat)MemberwiseClone();
            this.Uid = uid;
            return o;
        }
        /// <summary>
        /// Kopiuje zawartosc obiektu.
        /// Ignoruje dziedziczenie.
        /// </summary>
        /// <param name="ob">The pz mat.</param>
        public void KopiujZ(D6PZMat ob)
        {
            // Copies only the fields declared here. Uid and anything inherited from ObiektTrwaly
            // are left unchanged.
            Kod = ob.Kod;
            NazwaKoloru = ob.NazwaKoloru;
            NazwaMaterialu = ob.NazwaMaterialu;
            NazwaSkrocona = ob.NazwaSkrocona;
            RGB = ob.RGB;
            Specjalny = ob.Specjalny;
            Symbol = ob.Symbol;
            SzerokoscTekstury = ob.SzerokoscTekstury;
            Tekstura = ob.Tekstura;
            Transparent = ob.Transparent;
            WysokoscTekstury = ob.WysokoscTekstury;
            // Each translated object is replaced by a new instance of its own. The matching XML
            // string is then read from the source and written into that new instance.
            NazwaKoloruTr = new TekstTlumaczony();
            NazwaKoloruTrStr = ob.NazwaKoloruTrStr;
            NazwaMaterialuTr = new TekstTlumaczony();
            NazwaMaterialuTrStr = ob.NazwaMaterialuTrStr;
            NazwaSkroconaTr = new TekstTlumaczony();
            NazwaSkroconaTrStr = ob.NazwaSkroconaTrStr;
        }

        #endregion Methods
    }
}
