using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB
{
    /// <summary>
    /// Obiekt tekstu, umożliwiający tłumaczenie go na wiele języków
    /// </summary>
    [Serializable()]
    public class TekstTlumaczony : ObiektTrwaly
    {
        /// <summary>
        /// Kopia obiektu
        /// </summary>
        private TekstTlumaczony _Kopia = null;

        /// <summary>
        /// Tekst bazowy, używany jeżeli w języku bieżącym brak tłumaczenia tekstu. Tekst bazowy powinien być w języku, w którym pierwotnie wprowadzono ten tekst
        /// </summary>
        private string _TekstBazowy = string.Empty;

        /// <summary>
        /// Słownik ze wszystkimi tłumaczeniami
        /// </summary>
        private Dictionary<string, string> _Tlumaczenia = new Dictionary<string, string>();

        #region Property
        /// <summary>
        /// Tekst bazowy, używany jeżeli w języku bieżącym brak tłumaczenia tekstu. Tekst bazowy powinien być w języku, w którym pierwotnie wprowadzono ten tekst
        /// </summary>
        public string TekstBazowy
        {
            get
            {
                string tekst;
                // When no base text is stored, the getter adopts the translation for the current
                // application language and caches it, so the first read can change the stored base
                // text.
                if (string.IsNullOrEmpty(_TekstBazowy) && this.Tlumaczenia.TryGetValue(JezykAplikacji.Kod, out tekst))
                {
                    this._TekstBazowy = tekst;
                }
                return _TekstBazowy;
            }

            set
            {
                // A null base text is stored as an empty string, so the getter and the Pusty check
                // never see null.
                if (value != null)
                {
                    _TekstBazowy = value;
                }
                else
                    _TekstBazowy = string.Empty;
            }
        }
        /// <summary>
        /// Słownik ze wszystkimi tłumaczenia
        /// </summary>
        public Dictionary<string, string> Tlumaczenia
        {
            get
            {
                return _Tlumaczenia;
            }
            set
            {
                // Assigning the same dictionary instance is a no-op. Without this check, the Clear
                // below would empty the caller's dictionary before it was kept.
                if (object.ReferenceEquals(this._Tlumaczenia, value) == false)
                {
                    // The old dictionary is cleared before it is replaced, so any outside holder
                    // of it sees it emptied. Assigning null leaves the cleared dictionary in place
                    // and never stores null.
                    this._Tlumaczenia.Clear();
                    if (value != null)
                    {
                        this._Tlumaczenia = value;
                    }
                }
            }
        }
        /// <summary>
        /// Tekst w języku bieżącym, jezeli brak takiego tłumaczenia zwaracany jest tekst bazowy
        /// </summary>
        public string TekstBiezacegoJezyka
        {
            get
            {
                return this.Tekst(com.qualelix.System7.LB.JezykAplikacji.Kod);
            }
            set
            {
                // This writes only the translation for the current language. The base text is left
                // unchanged.
                this._Tlumaczenia[com.qualelix.System7.LB.JezykAplikacji.Kod] = value;
            }
        }
        /// <summary>
        /// Tekst w wybranym języku, jezeli brak takiego tłumaczenia zwaracany jest tekst bazowy
        /// </summary>
        /// <param name="kodJezyka">Kod języka dla którego ma być zwrócony tekst tłumaczony</param>
        /// <returns></returns>
        public string Tekst(string kodJezyka)
        {
            string tekst;
            // The lookup is by exact key only. If "pl-PL" is missing, the base text is returned,
            // not a translation for a related language code.
            if (this.Tlumaczenia.TryGetValue(kodJezyka, out tekst))
            {
                return tekst;
            }
            // This reads the field, not the TekstBazowy property, so the lazy fill from the
            // current language never happens here.
            return this._TekstBazowy;
        }
        /// <summary>
        /// Zapis i odczyt obiektu tekstu tłumaczonego w formacie XML
        /// </summary>
        public string DefinicjaXml
        {
            get
            {
                XmlDocument xml = new XmlDocument();

                XmlElement elTekst = xml.CreateElement("a");
                xml.AppendChild(elTekst);

                XmlAttribute attrDomyślny = xml.CreateAttribute("d");
                // This reads through the property, so an empty base text may be filled from the
                // current-language translation before it is written to the "d" attribute.
                attrDomyślny.Value = this.TekstBazowy;
                elTekst.Attributes.Append(attrDomyślny);

                foreach (KeyValuePair<string, string> pair in this.Tlumaczenia)
                {
                    XmlElement elElement = xml.CreateElement("t");
                    elElement.InnerText = pair.Value;
                    XmlAttribute attrKodJezyka = xml.CreateAttribute("l");
                    attrKodJezyka.Value = pair.Key;
                    elElement.Attributes.Append(attrKodJezyka);

                    elTekst.AppendChild(elElement);
                }

                return xml.OuterXml;
            }
            set
            {
                // The object is reset before parsing, so an empty or whitespace value leaves an
                // empty text. If LoadXml throws on malformed input, the object is left already
                // cleared.
                _TekstBazowy = string.Empty;
                this.Tlumaczenia.Clear();

                if (string.IsNullOrWhiteSpace(value) == false)
                {
                    XmlDocument xml = new XmlDocument();
                    // With no resolver, DTDs and external entities referenced by the loaded XML
                    // are not fetched.
                    xml.XmlResolver = null;
                    xml.LoadXml(value);

                    // Only a root element named "a" is read. Any other root yields an empty text
                    // without an error.
                    XmlNode elTekst = xml.SelectSingleNode("a");
                    if (elTekst != null)
                    {
                        XmlAttribute atrDomyślny = elTekst.Attributes["d"];
                        if (atrDomyślny != null)
                        {
                            _TekstBazowy = atrDomyślny.Value;
                        }

                        this.Tlumaczenia.Clear();
                        XmlNodeList elementy = elTekst.SelectNodes("t");
                        foreach (XmlNode el in elementy)
                        {
                            XmlAttribute attrKodJezyka = el.Attributes["l"];
                            // A "t" element without an "l" attribute is skipped. A repeated
                            // language code keeps the last value.
                            if (attrKodJezyka != null)
                            {
                                this.Tlumaczenia[attrKodJezyka.Value] = el.InnerText;
                            }
                        }
                    }
                }
            }
        }
        #endregion


        #region Methods

        public TekstTlumaczony()
        {
        }

        /// <summary>
        /// Wykonanie kopii obiektu
        /// </summary>
        public void WykonajKopie()
        {
            this._Kopia = new TekstTlumaczony();
            // The field is copied, not the property, so the snapshot does not trigger the lazy
            // fill of the base text.
            this._Kopia.TekstBazowy = this._TekstBazowy;
            // A fresh dictionary is built, so later edits to this object's translations do not
            // reach the snapshot.
            this._Kopia.Tlumaczenia = new Dictionary<string, string>();
            foreach (string klucz in this.Tlumaczenia.Keys)
            {
                this._Kopia.Tlumaczenia.Add(klucz, this.Tlumaczenia[klucz]);
            }
        }
        /// <summary>
        /// Odtworzenie obiektu z kopii
        /// </summary>
        public void OdtworzZKopii()
        {
            if (this._Kopia != null)
            {
                this.TekstBazowy = this._Kopia.TekstBazowy;
                // Assigning a new dictionary first clears the current one through the setter, then
                // swaps it in. Holders of the old dictionary see it emptied.
                this.Tlumaczenia = new Dictionary<string, string>();
                foreach (string klucz in this._Kopia.Tlumaczenia.Keys)
                {
                    this.Tlumaczenia.Add(klucz, this._Kopia.Tlumaczenia[klucz]);
                }
            }
        }


        /// <summary>
        /// Kopiowanie z podanego obiektu tekstu tłumaczonego
        /// </summary>
        /// <param name="ob"></param>
        public void KopiujZ(TekstTlumaczony ob)
        {
            // The source's base text is read through the property, so it may be filled from the
            // source's current-language translation. The translations are copied into a new
            // dictionary, not shared.
            this.TekstBazowy = ob.TekstBazowy;
            this.Tlumaczenia = new Dictionary<string, string>();
            foreach (string klucz in ob.Tlumaczenia.Keys)
            {
                this.Tlumaczenia.Add(klucz, ob.Tlumaczenia[klucz]);
            }
        }
        /// <summary>
        /// Replaces the current-language copy of an old plain name, as a name getter makes it, and
        /// the base text when it is that name, so that a newly assigned name is read back.
        /// </summary>
        public void ZastapKopieNazwy(string staraNazwa, string nowaNazwa)
        {
            if (!string.IsNullOrEmpty(staraNazwa) && this.Tekst(JezykAplikacji.Kod) == staraNazwa)
            {
                this.Tlumaczenia[JezykAplikacji.Kod] = nowaNazwa;
                if (this.TekstBazowy == staraNazwa)
                {
                    this.TekstBazowy = nowaNazwa;
                }
            }
        }
        /// <summary>
        /// Zwraca tekst w bieżącym języku aplikacji
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return TekstBiezacegoJezyka;
        }

        /// <summary>
        /// Indykuje czy obiekt jest pusty
        /// </summary>
        public bool Pusty
        {
            get
            {
                // Unlike the TekstBazowy getter, this check has no side effect on the base text.
                return string.IsNullOrEmpty(this._TekstBazowy) && this._Tlumaczenia.Count == 0;
            }
        }

        /// <summary>
        /// Eksportuje obiekt do formatu xml
        /// </summary>
        /// <param name="xml">DokumentXml w którym umieszczaane są dane</param>
        public void Eksportuj(System.Xml.XmlWriter xml)
        {
            xml.WriteStartElement("a");
            // An empty base text produces no "d" attribute, whereas DefinicjaXml always writes
            // "d", possibly empty.
            string tekstBazowy = this.TekstBazowy;
            if (string.IsNullOrEmpty(tekstBazowy) == false)
            {
                xml.WriteAttributeString("d", tekstBazowy);
            }

            foreach (KeyValuePair<string, string> para in this.Tlumaczenia)
            {
                xml.WriteStartElement("t");
                xml.WriteAttributeString("l", para.Key);
                xml.WriteValue(para.Value);
                xml.WriteEndElement();
            }

            xml.WriteEndElement();
            xml.Flush();
        }
        /// <summary>
        /// Eksportuje obiekt do formatu xml wewnątrz elementu o podanej nazwie
        /// </summary>
        /// <param name="xml">DokumentXml w którym umieszczaane są dane</param>
        /// <param name="nazwa">Nazwa elementu otaczającego</param>
        public void Eksportuj(System.Xml.XmlWriter xml, string nazwa)
        {
            // The wrapper element encloses the "a" element written by the overload above.
            xml.WriteStartElement(nazwa);

            this.Eksportuj(xml);

            xml.WriteEndElement();
            xml.Flush();
        }
        /// <summary>
        /// Odtwarza obiekt z formatu xml
        /// </summary>
        /// <param name="xml">DokumentXml na podstawie którego odtwarzany jest obiekt</param>
        public void Importuj(System.Xml.XmlReader xml)
        {
            // The object is cleared first, so a reader with no "a" descendant leaves an empty
            // text.
            this._TekstBazowy = string.Empty;
            this._Tlumaczenia.Clear();
            if (xml.ReadToDescendant("a"))
            {
                if (xml.MoveToAttribute("d"))
                {
                    this._TekstBazowy = xml.ReadContentAsString();
                }
                // The reader returns from the attribute to the element before the child "t"
                // elements are walked.
                xml.MoveToElement();

                Narzedzia.NarzedziaXML.IterujPodelementy(xml, "t", (st) =>
                {
                    if (st.MoveToAttribute("l"))
                    {
                        // Language codes repeat across many texts, so interning them shares one
                        // string per code.
                        string kod = string.Intern(st.ReadContentAsString());
                        // The reader must be back on the element before ReadElementContentAsString
                        // reads its text.
                        st.MoveToElement();
                        string tekst = st.ReadElementContentAsString();
                        this._Tlumaczenia[kod] = tekst;
                    }
                });
            }
        }
        #endregion
    }

    /// <summary>
    /// Tłumaczenia pojedynczej traski na wybrany, pojedynczy język
    /// </summary>
    public class Tlumaczenie : ObiektTrwaly
    {
        /// <summary>
        /// Kopia obiektu
        /// </summary>
        private Tlumaczenie _Kopia = null;

        #region Fields
        /// <summary>
        /// Kod języka dla którego translacja jest zdefiniowana. Kody standardu ISO w formacie: zz-ZZ (zz - małe={język}, ZZ wielkie={kraj})
        /// </summary>
        private string _KodJezyka = string.Empty;
        /// <summary>
        /// Tekst przetłumaczony na dany język
        /// </summary>
        private string _Tekst = string.Empty;
        #endregion
        #region Property
        /// <summary>
        /// Kod języka dla którego translacja jest zdefiniowana. Kody standardu ISO w formacie: zz-ZZ (zz - małe={język}, ZZ wielkie={kraj})
        /// </summary>
        public string KodJezyka
        {
            get { return _KodJezyka; }
            set { _KodJezyka = value; }
        }
        /// <summary>
        /// Tekst przetłumaczony na dany język
        /// </summary>
        public string Tekst
        {
            get { return _Tekst; }
            set { _Tekst = value; }
        }
        #endregion


        #region Methods
        public Tlumaczenie()
        {
        }

        public Tlumaczenie(string kodJezyka, string tekst)
        {
            _KodJezyka = kodJezyka;
            _Tekst = tekst;
        }
        /// <summary>
        /// Wykonanie kopii obiektu
        /// </summary>
        public void WykonajKopie()
        {
            // The snapshot is a separate instance holding the current code and text. OdtworzZKopii
            // restores from it, and does nothing if no snapshot was taken.
            this._Kopia = new Tlumaczenie(this.KodJezyka, this.Tekst);
        }
        /// <summary>
        /// Odtworzenie obiektu z kopii
        /// </summary>
        public void OdtworzZKopii()
        {
            if (this._Kopia != null)
            {
                this.KodJezyka = this._Kopia.KodJezyka;
                this.Tekst = this._Kopia.Tekst;
            }       
        }
#endregion
    }


    /// <summary>
    /// Type of material used for produce, in which performed operation.
    /// </summary>
    public class TypMaterialuNPW : ObiektTrwaly
    { 
        #region Fields

        /// <summary>
        /// Material name.
        /// </summary>
        private string _Nazwa = "";

        #endregion

        #region Property

        /// <summary>
        /// Material name.
        /// </summary>
        [Microsoft.Practices.EnterpriseLibrary.Validation.Validators.StringLengthValidatorAttribute(200, MessageTemplate = "Field cannot have more than 200 characters")]
        public virtual string Nazwa
        {
            get
            {
                return _Nazwa;
            }
            set
            {
                _Nazwa = (value);
            }
        }

        #endregion

        #region Methods
        public TypMaterialuNPW()
        {
        }

        public override string ToString()
        {
            return this._Nazwa;
        }
        #endregion
    }


    /// <summary>
    /// Ksztalt formatki
    /// </summary>
    [Serializable()]    
    public class Ksztalt : ObiektTrwaly, ICloneable
    {
        #region Field
        /// <summary>
        /// definicja kształtu w formacie xml
        /// </summary>
        private string _XmlHbm = null;
        /// <summary>
        /// definicja kształtu w formacie xml
        /// </summary>
        private XmlDocument _Xml = null;
        /// <summary>
        /// Nazwa archiwum na serwerze sIP
        /// </summary>
        private string _NazwaPliku = null;
        /// <summary>
        /// Kształt DXF
        /// </summary>
        private byte[] _Dxf = null;
        /// <summary>
        /// Wartość wymiaru 3
        /// </summary>
        private decimal _Wymiar3 = 0;
        #endregion

        #region Property
        /// <summary>
        /// Hbm property for "XmlHbm"
        /// definicja kształtu w formacie xml
        /// </summary>
        public string XmlHbm
        {
            get
            {
                // The text form is built from the document lazily and cached. Setting Xml clears
                // it so that the two forms stay in step.
                if (this._XmlHbm == null && this._Xml != null)
                {
                    this._XmlHbm = this._Xml.OuterXml;
                }
                return _XmlHbm;
            }
            set
            {
                _XmlHbm = value;
                // Setting the text drops the parsed document, so the next Xml read reparses the
                // new text.
                this._Xml = null;
            }
        }
        /// <summary>
        /// Property for "Xml"
        /// definicja kształtu w formacie xml
        /// </summary>
        public XmlDocument Xml
        {
            get
            {
                if (this._Xml == null && this._XmlHbm != null)
                {
                    XmlDocument doc = new XmlDocument();
                    // As in DefinicjaXml, external resources are not resolved when the stored text
                    // is parsed.
                    doc.XmlResolver = null;
                    // Malformed stored text throws here on the first Xml read, not when XmlHbm is
                    // set.
                    doc.LoadXml(this._XmlHbm);
                    this._Xml = doc;
                }
                return this._Xml;
            }
            set
            {
                this._Xml = value;
                this._XmlHbm = null;
            }
        }
        /// <summary>
        /// Nazwa archiwum na serwerze sIP
        /// </summary>
        public string NazwaPliku
        {
            get
            {
                return _NazwaPliku;
            }
            set
            {
                _NazwaPliku = value;
            }
        }
        /// <summary>
        /// Kształt DXF
        /// </summary>
        public virtual byte[] Dxf
        {
            get
            {
                return _Dxf;
            }
            set
            {
                _Dxf = value;
            }
        }
        /// <summary>
        /// Wartość wymiaru 3
        /// </summary>
        public virtual decimal Wymiar3
        {
            get
            {
                return this._Wymiar3;
            }
            set
            {
                this._Wymiar3 = value;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Konstruktor obiektu Ksztalt
        /// </summary>
        public Ksztalt()
        {
        }
        /// <summary>
        /// kształt w postaci dokumentu xml
        /// </summary>
        /// <param name="xml">dokument xml zawierający kształt</param>
        /// <returns>kształt</returns>
        public static Ksztalt KsztaltXml(XmlDocument xml)
        {
            return new Ksztalt() { Xml = xml };
        }
        /// <summary>
        /// kształt w postaci dokumentu xml
        /// </summary>
        /// <param name="xml">dokument xml zawierający kształt</param>
        /// <returns>kształt</returns>
        public static Ksztalt KsztaltXml(string xml)
        {
            return new Ksztalt() { XmlHbm = xml };
        }
        /// <summary>
        /// kształt w postaci archiwum
        /// </summary>
        /// <returns>kształt</returns>
        public static Ksztalt KsztaltPlik(string nazwaPliku)
        {
            return new Ksztalt() { NazwaPliku = nazwaPliku };
        }
        /// <summary>
        /// kształt w postaci dokumentu DXF
        /// </summary>
        /// <param name="dxf">dokument DXF zawierający kształt</param>
        /// <returns>kształt</returns>
        public static Ksztalt KsztaltDxf(byte[] dxf)
        {
            return new Ksztalt() { Dxf = dxf };
        }
        /// <summary>
        /// Túworzy kopię obiektu
        /// </summary>
        /// <returns>kopię obiektu</returns>
        public object Clone()
        {
            // The Uid is cleared only for the duration of MemberwiseClone, so the clone carries
            // Uid 0 while this object keeps its own. An exception in between would leave this
            // object with Uid 0.
            long uid = this.Uid;
            this.Uid = 0;
            Ksztalt t = (Ksztalt)this.MemberwiseClone();
            this.Uid = uid;
            t._XmlHbm= this._XmlHbm;
            if (this._Xml != null)
            {
                // The XML document is cloned so the two shapes do not share a mutable document.
                // Dxf stays a shared array reference from MemberwiseClone.
                t._Xml= this._Xml.Clone() as XmlDocument;
            }
            return t;
        }
#endregion
    }

    /// <summary>
    /// Definicja kształtu
    /// </summary>
    [Serializable()]
    public class KsztaltKatalogowy : Ksztalt, ICloneable
    {
        #region Fields
        /// <summary>
        /// Index katalogowy
        /// </summary>
        private string _IndexKatalogowy = string.Empty;
        /// <summary>
        /// Wymiar P1 (przód)
        /// </summary>
        private int _P1 = 0;
        /// <summary>
        /// Wymiar P2 (tył)
        /// </summary>
        private int _P2 = 0;
        /// <summary>
        /// Wymiar R1 (głebokość)
        /// </summary>
        private int _R1 = 0;
        /// <summary>
        /// Wymiar R2 (wysokość)
        /// </summary>
        private int _R2 = 0;
        /// <summary>
        /// Wymiar R3 (szerokość)
        /// </summary>
        private int _R3 = 0;
        /// <summary>
        /// Wymiar R4 (skos)
        /// </summary>
        private int _R4 = 0;
        /// <summary>
        /// Wymiar R5 (przesunięcie osi X)
        /// </summary>
        private int _R5 = 0;
        /// <summary>
        /// Wymiar R6 (przesunięcie osi Y)
        /// </summary>
        private int _R6 = 0;
        #endregion

        #region Property
        /// <summary>
        /// Index katalogowy
        /// </summary>
        public string IndexKatalogowy
        {
            get
            {
                return _IndexKatalogowy;
            }
            set
            {
                _IndexKatalogowy = value;
            }
        }
        /// <summary>
        /// Wymiar P1 (przód)
        /// </summary>
        public int P1
        {
            get
            {
                return _P1;
            }
            set
            {
                _P1 = value;
            }
        }
        /// <summary>
        /// Wymiar P2 (tył)
        /// </summary>
        public int P2
        {
            get
            {
                return _P2;
            }
            set
            {
                _P2 = value;
            }
        }
        /// <summary>
        /// Wymiar R1 (głebokość)
        /// </summary>
        public int R1
        {
            get
            {
                return _R1;
            }
            set
            {
                _R1 = value;
            }
        }
        /// <summary>
        /// Wymiar R2 (wysokość)
        /// </summary>
        public int R2
        {
            get
            {
                return _R2;
            }
            set
            {
                _R2 = value;
            }
        }
        /// <summary>
        /// Wymiar R3 (szerokość)
        /// </summary>
        public int R3
        {
            get
            {
                return _R3;
            }
            set
            {
                _R3 = value;
            }
        }
        /// <summary>
        /// Wymiar R4 (skos)
        /// </summary>
        public int R4
        {
            get
            {
                return _R4;
            }
            set
            {
                _R4 = value;
            }
        }
        /// <summary>
        /// Wymiar R5 (przesunięcie osi X)
        /// </summary>
        public int R5
        {
            get
            {
                return _R5;
            }
            set
            {
                _R5 = value;
            }
        }
        /// <summary>
        /// Wymiar R6 (przesunięcie osi Y)
        /// </summary>
        public int R6
        {
            get
            {
                return _R6;
            }
            set
            {
                _R6 = value;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Konstruktor obiektu KsztaltKatalogowy
        /// </summary>
        public KsztaltKatalogowy()
        {
        }
        /// <summary>
        /// Konstruktor obiektu KsztaltKatalogowy
        /// </summary>
        /// <param name="xml">dokument xml zawierający kształt</param>
        /// <param name="indeksKatalogowy">indeks katalogowy</param>
        /// <param name="p1">wymiar P1</param>
        /// <param name="p2">wymiar P2</param>
        /// <param name="r1">wymiar R1</param>
        /// <param name="r2">wymiar R2</param>
        /// <param name="r3">wymiar R3</param>
        /// <param name="r4">wymiar R4</param>
        /// <param name="r5">wymiar R5</param>
        /// <param name="r6">wymiar R6</param>
        public KsztaltKatalogowy(XmlDocument xml, string indeksKatalogowy, int p1, int p2, int r1, int r2, int r3, int r4, int r5, int r6)
        {
            // This assignment goes through the Xml property, so XmlHbm is reset and will be
            // rebuilt from this document when read.
            Xml = xml;
            _IndexKatalogowy = indeksKatalogowy;
            _P1 = p1;
            _P2 = p2;
            _R1 = r1;
            _R2 = r2;
            _R3 = r3;
            _R4 = r4;
            _R5 = r5;
            _R6 = r6;
        }
        #endregion
    }


    /// <summary>
    /// Status zamówienia w produkcji wpisywany podczas dokonywania optymalizacji w systemie CD #8723 . Umozliwia on przechowywanie historii wszystkich statusów zamówienia
    /// </summary>
    public class HistoriaZamowieniaWProdukcji : ObiektTrwaly
    {
        #region Fields
        /// <summary>
        /// Id zamówienia w produkcji dla którego zanotowano zmianę statusu
        /// </summary>
        private long _UidZamowieniaWProdukcji;
        /// <summary>
        /// Nowy status zamówienia
        /// </summary>
        private StatusZamowieniaWProdukcji _Status;
        /// <summary>
        /// Data zmiany
        /// </summary>
        private System.DateTime _Data = DateTime.Today;
        /// <summary>
        /// Uid uzytkownika zmieniajacego status
        /// </summary>
        private long _UidUzytkownika;
        #endregion

        #region Property
        /// <summary>
        /// UidZamowieniaWProdukcji _Id zamówienia w produkcji dla którego zanotowano zmianę statusu
        /// </summary>
        public virtual long UidZamowieniaWProdukcji
        {
            get
            {
                return _UidZamowieniaWProdukcji;
            }
            set
            {
                _UidZamowieniaWProdukcji = value;
            }
        }
        /// <summary>
        /// Status_ Nowy status zamówienia
        /// </summary>
        public virtual StatusZamowieniaWProdukcji Status
        {
            get
            {
                return _Status;
            }
            set
            {
                _Status = value;
            }
        }
        /// <summary>
        /// Data_ Data zmiany
        /// </summary>
        public virtual System.DateTime Data
        {
            get
            {
                return _Data;
            }
            set
            {
                _Data = value;
            }
        }
        /// <summary>
        /// UidUzytkownika
        /// </summary>
        public virtual long UidUzytkownika
        {
            get
            {
                return _UidUzytkownika;
            }
            set
            {
                _UidUzytkownika = value;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Constructor for non initial values
        /// </summary>
        public HistoriaZamowieniaWProdukcji()
        {
        }

        /// <summary>
        /// Constructor for non default values
        /// </summary>
        public HistoriaZamowieniaWProdukcji(long uidZamowieniaWProdukcji, StatusZamowieniaWProdukcji status, DateTime data, long uidUzytkownika)
        {
            this._UidZamowieniaWProdukcji = uidZamowieniaWProdukcji;
            
            this._Status = status;
            this._Data = data;
            this._UidUzytkownika = uidUzytkownika;
        }
        /// <summary>
        /// Constructor for non default values
        /// </summary>
        public HistoriaZamowieniaWProdukcji(ZamowienieWProdukcji zamowienie, DateTime data, long uidUzytkownika)
        {
            // The status is read from the order when the record is made. Later changes to the
            // order do not update this record.
            this._UidZamowieniaWProdukcji = zamowienie.Uid;
            this._Status= zamowienie.Status;
            this._Data = data;
            this._UidUzytkownika = uidUzytkownika;
        }
        /// <summary>
        /// Constructor for non default values
        /// </summary>
        public HistoriaZamowieniaWProdukcji(ZamowienieWProdukcji zamowienie, DateTime data, Uzytkownik uzytkownik)
        {
            this._UidZamowieniaWProdukcji = zamowienie.Uid;
            this._Status = zamowienie.Status;
            this._Data = data;
            // A null user or order throws NullReferenceException here.
            this._UidUzytkownika = uzytkownik.Uid;
        }
        #endregion
    }


    /// <summary>
    /// Historia zużycia surowców wykorzystanych w procesie optymalizacji
    /// </summary>
    public class HistoriaZuzyciaSurowcowOptymalizowanych : ObiektTrwaly
    {
        #region Fields
        /// <summary>
        /// Surowiec PW przypisany do materiału optymalizowanego
        /// </summary>
        private SurowiecPW _SurowiecPW = null;
        /// <summary>
        /// Liczba wszystkich formatek stanowiacych zlecenie na ciecie
        /// </summary>
        private decimal _Formatki;
        /// <summary>
        /// Ilość surowców NPW przed optymalizacją
        /// </summary>
        private decimal _SurowceNPWPrzedOptymalizacja;
        /// <summary>
        /// Ilość surowców NPW po optymalizacji
        /// </summary>
        private decimal _SurowceNPWPoOptymalizacji;
        /// <summary>
        /// Liczba pelnych arkuszy
        /// </summary>
        private decimal _PelneArkusze;
        /// <summary>
        /// Data optymalizacji
        /// </summary>
        private DateTime _DataOptymalizacji= System.DateTime.Today;
        /// <summary>
        /// Współczynnik odpadowośći
        /// </summary>
        private decimal _WspolczynnikOdpadowosci;
        /// <summary>
        /// Uid operacji optymalizacji
        /// </summary>
        private long _UidOperacjiOptymalizacji;

        #endregion

        #region Property
        /// <summary>
        /// Surowiec PW przypisany do materiału optymalizowanego
        /// </summary>
        public virtual SurowiecPW SurowiecPW
        {
            get
            {
                return _SurowiecPW;
            }
            // Only code in the same assembly can change the material after construction.
            internal set
            {
                _SurowiecPW = value;
            }
        }
        /// <summary>
        /// Formatki_ Liczba wszystkich formatek stanowiacych zlecenie na ciecie
        /// </summary>
        public decimal Formatki
        {
            get
            {
                return _Formatki;
            }
            set
            {
                _Formatki = value;
            }
        }

        /// <summary>
        /// SurowceNPWPrzedOptymalizacja_ Ilość surowców NPW przed optymalizacją
        /// </summary>
        public decimal SurowceNPWPrzedOptymalizacja
        {
            get
            {
                return _SurowceNPWPrzedOptymalizacja;
            }
            set
            {
                _SurowceNPWPrzedOptymalizacja = value;
            }
        }
        /// <summary>
        /// SurowceNPWPoOptymalizacji_ Ilość surowców NPW po optymalizacji
        /// </summary>
        public decimal SurowceNPWPoOptymalizacji
        {
            get
            {
                return _SurowceNPWPoOptymalizacji;
            }
            set
            {
                _SurowceNPWPoOptymalizacji = value;
            }
        }
        /// <summary>
        /// PelneArkusze_ Liczba pelnych arkuszy
        /// </summary>
        public decimal PelneArkusze
        {
            get
            {
                return _PelneArkusze;
            }
            set
            {
                _PelneArkusze = value;
            }
        }
        /// <summary>
        /// DataOptymalizacji_ Data optymalizacji
        /// </summary>
        public DateTime DataOptymalizacji
        {
            get
            {
                return _DataOptymalizacji;
            }
            set
            {
                _DataOptymalizacji = value;
            }
        }
        /// <summary>
        /// Współczynnik odpadowośći
        /// </summary>
        public decimal WspolczynnikOdpadowosci
        {
            get
            {
                return _WspolczynnikOdpadowosci;
            }
            set
            {
                _WspolczynnikOdpadowosci = value;
            }
        }
        /// <summary>
        /// UidOperacjiOptymalizacji
        /// </summary>
        public long  UidOperacjiOptymalizacji
        {
            get
            {
                return _UidOperacjiOptymalizacji;
            }
            set
            {
                _UidOperacjiOptymalizacji = value;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Constructor for non initial values
        /// </summary>
        protected HistoriaZuzyciaSurowcowOptymalizowanych()
        {
        }

        /// <summary>
        /// Constructor for non default values
        /// </summary>
        public HistoriaZuzyciaSurowcowOptymalizowanych(SurowiecPW _SPW, long uidOperacjiOptymalizacji)
        {          
            _SurowiecPW = _SPW;
            this._UidOperacjiOptymalizacji = uidOperacjiOptymalizacji;
        }
        #endregion
    }
}
