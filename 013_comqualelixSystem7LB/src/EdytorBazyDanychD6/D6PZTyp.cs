/*
 * Holds one editable record, derived from ObiektTrwaly, with codes, a type name, a group, a layer,
 * five colour names, size flags and minimums, snap and offset values, three byte-array pictures,
 * and child lists of margins, construction elements, mountings, behaviours and optional recipes.
 * Eight texts can be translated, and each exists in three forms: a plain string, a TekstTlumaczony
 * object that takes the plain string as its base text on first read, and a string property under
 * which XmlSerializer writes and reads that object as XML. Waliduj checks that the code and the
 * name are filled in. Clone makes a copy for saving as a new record, with Uid 0 and cloned,
 * re-keyed children. KopiujZ copies scalar and translated values from another instance into this
 * one.
 */
#region Using
using System;
using System.Collections.Generic;
using System.Collections;
using com.qualelix.System7.Obiekt;
using System.Xml.Serialization;
using System.Xml;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Newtonsoft.Json;
using com.qualelix.System7.Narzedzia;
#endregion
namespace com.qualelix.System7.LB.EdytorBazyDanychD6
{
    public class D6PZTyp : ObiektTrwaly, ICloneable
    {
        #region Pola
        /// <summary>
        /// Set to the current date, with the time at midnight, when the instance is created;
        /// KopiujZ overwrites it with the source's value.
        /// </summary>
        private System.DateTime _WersjaDanychDateTime = System.DateTime.Today;
        private bool _OgraniczonaEdycja;
        private string _Kod = String.Empty;
        private string _NazwaTypu = String.Empty;
        /// <summary>
        /// Each translatable text uses three fields: the plain string, the TekstTlumaczony object
        /// that the ...Tr property returns, and a cached XML string that the ...TrStr getter
        /// rebuilds from DefinicjaXml on every read.
        /// </summary>
        protected TekstTlumaczony _NazwaTypuTr = new TekstTlumaczony();
        protected String _NazwaTypuTrStr = String.Empty;
        private string _NazwaGrupy = String.Empty;
        private int _Warstwa;
        private string _NazwaKoloru1 = String.Empty;
        protected TekstTlumaczony _NazwaKoloru1Tr = new TekstTlumaczony();
        protected String _NazwaKoloru1TrStr = String.Empty;
        private string _NazwaKoloru2 = String.Empty;
        protected TekstTlumaczony _NazwaKoloru2Tr = new TekstTlumaczony();
        protected String _NazwaKoloru2TrStr = String.Empty;
        private string _NazwaKoloru3 = String.Empty;
        protected TekstTlumaczony _NazwaKoloru3Tr = new TekstTlumaczony();
        protected String _NazwaKoloru3TrStr = String.Empty;
        private string _NazwaKoloru4 = String.Empty;
        protected TekstTlumaczony _NazwaKoloru4Tr = new TekstTlumaczony();
        protected String _NazwaKoloru4TrStr = String.Empty;
        private string _NazwaKoloru5 = String.Empty;
        protected TekstTlumaczony _NazwaKoloru5Tr = new TekstTlumaczony();
        protected String _NazwaKoloru5TrStr = String.Empty;
        private bool _ModyfikSzer;
        private bool _ModyfikWys;
        private bool _ModyfikGleb;
        private int _MinSzer;
        private int _MinWys;
        private int _MinGleb;
        /// <summary>
        /// Starts at 1, while the other int settings start at 0.
        /// </summary>
        private int _DopasowujElStd = 1;
        private int _PokazujNaLinijce;
        private Byte[] _Symbol;
        private Byte[] _Rysunek;
        private Byte[] _Siatka;
        private int _TransWym;
        private bool _Wysuwany;
        private string _DomyslnyKonstr = String.Empty;
        private int _PrzyciaganieX;
        private int _PrzyciaganieY;
        private int _PrzyciaganieZ;
        private int _OffsetX;
        private int _OffsetY;
        private int _OffsetZ;
        private Int16 _TypUslugi;
        /// <summary>
        /// Unlike the other string fields it has no initializer, so it stays null until something
        /// assigns it.
        /// </summary>
        private string _KodUslugi;
        private string _Params = String.Empty;
        private string _Komentarz = String.Empty;
        protected TekstTlumaczony _KomentarzTr = new TekstTlumaczony();
        protected String _KomentarzTrStr = String.Empty;
        private string _Uzycie = String.Empty;
        protected TekstTlumaczony _UzycieTr = new TekstTlumaczony();
        protected String _UzycieTrStr = String.Empty;
        private bool _Projekt;
        /// <summary>
        /// Margins and construction elements are held as List&lt;T&gt;, and mountings, behaviours
        /// and recipes as IList&lt;T&gt;. Clone filters the first two on each item's DoUsuniecia
        /// flag and copies the other three whole.
        /// </summary>
        private List<D6PZMarg> _Marginesy = new List<global::com.qualelix.System7.LB.EdytorBazyDanychD6.D6PZMarg>();
        private List<D6PZKonstr> _ElementyKonstrukcyjne = new List<global::com.qualelix.System7.LB.EdytorBazyDanychD6.D6PZKonstr>();
        private IList<D6PZMoc> _Mocowania = new List<D6PZMoc>();
        /// <summary>
        /// Each ...DoUsuniecia list is kept apart from its main list, and Clone gives the copy an
        /// empty one.
        /// </summary>
        private IList<D6PZMoc> _MocowaniaDoUsuniecia = new List<D6PZMoc>();
        private IList<D6PZZach> _Zachowania = new List<D6PZZach>();
        private IList<D6PZZach> _ZachowaniaDoUsuniecia = new List<D6PZZach>();
        private string _SzablonGenerowaniaElementow = String.Empty;
        private int _RecepturaDomyslnaProdukcja;
        private int _RecepturaDomyslnaSkrzydlaDrzwi;
        private int _RecepturaDomyslna;
        private string _DaneZK = String.Empty;
        private IList<D6PZRecep> _RecepturyElementowOpcjonalnych = new List<D6PZRecep>();
        private IList<D6PZRecep> _RecepturyElementowOpcjonalnychDoUsuniecia = new List<D6PZRecep>();

        
        #endregion
        #region Właściwości
        public DateTime WersjaDanychDateTime 
        {
            get { return _WersjaDanychDateTime; }
            set { _WersjaDanychDateTime = value; }
        }

        
        public bool OgraniczonaEdycja 
        {
            get { return _OgraniczonaEdycja; }
            set { _OgraniczonaEdycja = value; }
        }
        
        public virtual string Kod 
        {
            get { return _Kod; }
            set { _Kod = value; }
        }
        
        public virtual string NazwaTypu 
        {
            get { return _NazwaTypu; }
            set { _NazwaTypu = value; }
        }

        /// <summary>
        /// XmlSerializer skips this object, so it reaches XML only through NazwaTypuTrStr, which is
        /// written under the element name NazwaTypuTr.
        /// </summary>
        [ XmlIgnore()]
        public TekstTlumaczony NazwaTypuTr 
        {
            get 
            {
                // Seeding happens only while the object has neither base text nor translations.
                // For example, a new record with NazwaTypu "X" returns an object whose TekstBazowy
                // is "X". After that the condition fails, so later changes to NazwaTypu are not
                // carried into the object.
                if(String.IsNullOrEmpty(_NazwaTypuTr.TekstBazowy) &&
                    (_NazwaTypuTr.Tlumaczenia.Count == 0))
                {
                    _NazwaTypuTr.TekstBazowy = NazwaTypu;
                }

                return _NazwaTypuTr; 
            }
            set { _NazwaTypuTr = value; }
        }

        [XmlElement("NazwaTypuTr")]
        public virtual string NazwaTypuTrStr 
        {
            // Reads the private field rather than NazwaTypuTr, so serializing never triggers the
            // seeding. The cache field is overwritten on each read, so it never holds an older
            // value than the object.
            get
            {
                _NazwaTypuTrStr = _NazwaTypuTr.DefinicjaXml;
                return _NazwaTypuTrStr;
            }
            set 
            {
                // A null assignment leaves both the cache and the object as they were. Any other
                // value is passed on through the NazwaTypuTr getter, which can first seed the base
                // text from NazwaTypu before DefinicjaXml is assigned.
                if (value != null)
                {
                    _NazwaTypuTrStr = value;
                    NazwaTypuTr.DefinicjaXml = _NazwaTypuTrStr;
                }
            }
        }

        public virtual string NazwaGrupy 
        {
            get { return _NazwaGrupy; }
            set { _NazwaGrupy = value; }
        }

        public virtual int Warstwa 
        {
            get { return _Warstwa; }
            set { _Warstwa = value; }
        }

        public virtual string NazwaKoloru1 
        {
            get { return _NazwaKoloru1; }
            set { _NazwaKoloru1 = value; }
        }

        /// <summary>
        /// Works the same way as NazwaTypuTr: the first read of an empty object takes NazwaKoloru1
        /// as its base text. The other colours, Komentarz and Uzycie repeat this pattern with their
        /// own fields.
        /// </summary>
        [ XmlIgnore()]
        public TekstTlumaczony NazwaKoloru1Tr
        {
            get 
            {
                if(String.IsNullOrEmpty(_NazwaKoloru1Tr.TekstBazowy) &&
                    (_NazwaKoloru1Tr.Tlumaczenia.Count == 0))
                {
                    _NazwaKoloru1Tr.TekstBazowy = NazwaKoloru1;
                }

                return _NazwaKoloru1Tr; 
            }
            set { _NazwaKoloru1Tr = value; }
        }

        /// <summary>
        /// Same round trip as NazwaTypuTrStr: the getter serializes the private object, and the
        /// setter ignores null and feeds other values through NazwaKoloru1Tr.
        /// </summary>
        [XmlElement("NazwaKoloru1Tr")]
        public virtual string NazwaKoloru1TrStr
        {
            get
            {
                _NazwaKoloru1TrStr = _NazwaKoloru1Tr.DefinicjaXml;
                return _NazwaKoloru1TrStr;
            }
            set
            {
                if (value != null)
                {
                    _NazwaKoloru1TrStr = value;
                    NazwaKoloru1Tr.DefinicjaXml = _NazwaKoloru1TrStr;
                }
            }
        }
        
        public virtual string NazwaKoloru2 
        {
            get { return _NazwaKoloru2; }
            set { _NazwaKoloru2 = value; }
        }

        [ XmlIgnore()]
        public TekstTlumaczony NazwaKoloru2Tr 
        {
            get 
            {
                if(String.IsNullOrEmpty(_NazwaKoloru2Tr.TekstBazowy) &&
                    (_NazwaKoloru2Tr.Tlumaczenia.Count == 0))
                {
                    _NazwaKoloru2Tr.TekstBazowy = NazwaKoloru2;
                }

                return _NazwaKoloru2Tr; 
            }
            set { _NazwaKoloru2Tr = value; }
        }
        
        [XmlElement("NazwaKoloru2Tr")]
        public virtual string NazwaKoloru2TrStr 
        {
            get
            {
                _NazwaKoloru2TrStr = _NazwaKoloru2Tr.DefinicjaXml;
                return _NazwaKoloru2TrStr;
            }
            set
            {
                if (value != null)
                {
                    _NazwaKoloru2TrStr = value;
                    NazwaKoloru2Tr.DefinicjaXml = _NazwaKoloru2TrStr;
                }
            }
        }

        public virtual string NazwaKoloru3 
        {
            get { return _NazwaKoloru3; }
            set { _NazwaKoloru3 = value; }
        }

        [ XmlIgnore()]
        public TekstTlumaczony NazwaKoloru3Tr 
        {
            get 
            {
                if(String.IsNullOrEmpty(_NazwaKoloru3Tr.TekstBazowy) &&
                    (_NazwaKoloru3Tr.Tlumaczenia.Count == 0))
                {
                    _NazwaKoloru3Tr.TekstBazowy = NazwaKoloru3;
                }

                return _NazwaKoloru3Tr; 
            }
            set { _NazwaKoloru3Tr = value; }
        }
        
        [XmlElement("NazwaKoloru3Tr")]
        public virtual string NazwaKoloru3TrStr 
        {
            get
            {
                _NazwaKoloru3TrStr = _NazwaKoloru3Tr.DefinicjaXml;
                return _NazwaKoloru3TrStr;
            }
            set
            {
                if (value != null)
                {
                    _NazwaKoloru3TrStr = value;
                    NazwaKoloru3Tr.DefinicjaXml = _NazwaKoloru3TrStr;
                }
            }
        }

        public virtual string NazwaKoloru4 
        {
            get { return _NazwaKoloru4; }
            set { _NazwaKoloru4 = value; }
        }

        [ XmlIgnore()]
        public TekstTlumaczony NazwaKoloru4Tr 
        {
            get 
            {
                if(String.IsNullOrEmpty(_NazwaKoloru4Tr.TekstBazowy) &&
                    (_NazwaKoloru4Tr.Tlumaczenia.Count == 0))
                {
                    _NazwaKoloru4Tr.TekstBazowy = NazwaKoloru4;
                }

                return _NazwaKoloru4Tr; 
            }
            set { _NazwaKoloru4Tr = value; }
        }
        
        [XmlElement("NazwaKoloru4Tr")]
        public virtual string NazwaKoloru4TrStr 
        {
            get
            {
                _NazwaKoloru4TrStr = _NazwaKoloru4Tr.DefinicjaXml;
                return _NazwaKoloru4TrStr;
            }
            set
            {
                if (value != null)
                {
                    _NazwaKoloru4TrStr = value;
                    NazwaKoloru4Tr.DefinicjaXml = _NazwaKoloru4TrStr;
                }
            }
        }
        
        public virtual string NazwaKoloru5
        {
            get { return _NazwaKoloru5; }
            set { _NazwaKoloru5 = value; }
        }

        [ XmlIgnore()]
        public TekstTlumaczony NazwaKoloru5Tr 
        {
            get 
            {
                if(String.IsNullOrEmpty(_NazwaKoloru5Tr.TekstBazowy) &&
                    (_NazwaKoloru5Tr.Tlumaczenia.Count == 0))
                {
                    _NazwaKoloru5Tr.TekstBazowy = NazwaKoloru5;
                }

                return _NazwaKoloru5Tr; 
            }
            set { _NazwaKoloru5Tr = value; }
        }
        
        [XmlElement("NazwaKoloru5Tr")]
        public virtual string NazwaKoloru5TrStr 
        {
            get
            {
                _NazwaKoloru5TrStr = _NazwaKoloru5Tr.DefinicjaXml;
                return _NazwaKoloru5TrStr;
            }
            set
            {
                if (value != null)
                {
                    _NazwaKoloru5TrStr = value;
                    NazwaKoloru5Tr.DefinicjaXml = _NazwaKoloru5TrStr;
                }
            }
        }
                            
        public virtual bool ModyfikSzer 
        {
            get { return _ModyfikSzer; }
            set { _ModyfikSzer = value; }
        }

        public virtual bool ModyfikWys 
        {
            get { return _ModyfikWys; }
            set { _ModyfikWys = value; }
        }

        public virtual bool ModyfikGleb 
        {
            get { return _ModyfikGleb; }
            set { _ModyfikGleb = value; }
        }

        public virtual int MinSzer 
        {
            get { return _MinSzer; }
            set { _MinSzer = value; }
        }
        
        public virtual int MinWys 
        {
            get { return _MinWys; }
            set { _MinWys = value; }
        }
        
        public virtual int MinGleb 
        {
            get { return _MinGleb; }
            set { _MinGleb = value; }
        }

        public virtual int DopasowujElStd 
        {
            get { return _DopasowujElStd; }
            set { _DopasowujElStd = value; }
        }

        public virtual int PokazujNaLinijce 
        {
            get { return _PokazujNaLinijce; }
            set { _PokazujNaLinijce = value; }
        }

        /// <summary>
        /// Null until assigned. The getter returns the stored array itself, so changing its bytes
        /// changes this record, and after Clone or KopiujZ the other record sees the change too.
        /// </summary>
        public virtual Byte[] Symbol 
        {
            get { return _Symbol; }
            set { _Symbol = value; }
        }
        
        public virtual Byte[] Rysunek 
        {
            get { return _Rysunek; }
            set { _Rysunek = value; }
        }
        
        public virtual Byte[] Siatka 
        {
            get { return _Siatka; }
            set { _Siatka = value; }
        }
        
        public virtual int TransWym 
        {
            get { return _TransWym; }
            set { _TransWym = value; }
        }

        public virtual bool Wysuwany 
        {
            get { return _Wysuwany; }
            set { _Wysuwany = value; }
        }

        public virtual string DomyslnyKonstr 
        {
            get { return _DomyslnyKonstr; }
            set { _DomyslnyKonstr = value; }
        }

        public virtual int PrzyciaganieX 
        {
            get { return _PrzyciaganieX; }
            set { _PrzyciaganieX = value; }
        }
        
        public virtual int PrzyciaganieY 
        {
            get { return _PrzyciaganieY; }
            set { _PrzyciaganieY = value; }
        }
        
        public virtual int PrzyciaganieZ 
        {
            get { return _PrzyciaganieZ; }
            set { _PrzyciaganieZ = value; }
        }

        public virtual int OffsetX 
        {
            get { return _OffsetX; }
            set { _OffsetX = value; }
        }
        
        public virtual int OffsetY 
        {
            get { return _OffsetY; }
            set { _OffsetY = value; }
        }
        
        public virtual int OffsetZ 
        {
            get { return _OffsetZ; }
            set { _OffsetZ = value; }
        }
        
        public virtual Int16 TypUslugi 
        {
            get { return _TypUslugi; }
            set { _TypUslugi = value; }
        }
        
        public virtual string KodUslugi 
        {
            get { return _KodUslugi; }
            set { _KodUslugi = value; }
        }
        
        public virtual string Params 
        {
            get { return _Params; }
            set { _Params = value; }
        }

        public virtual string Komentarz 
        {
            get { return _Komentarz; }
            set { _Komentarz = value; }
        }

        [ XmlIgnore()]
        public TekstTlumaczony KomentarzTr 
        {
            get 
            {
                if(String.IsNullOrEmpty(_KomentarzTr.TekstBazowy) &&
                    (_KomentarzTr.Tlumaczenia.Count == 0))
                {
                    _KomentarzTr.TekstBazowy = Komentarz;
                }

                return _KomentarzTr; 
            }
            set { _KomentarzTr = value; }
        }

        [XmlElement("KomentarzTr")]
        public virtual string KomentarzTrStr 
        {
            get
            {
                _KomentarzTrStr = _KomentarzTr.DefinicjaXml;
                return _KomentarzTrStr;
            }
            set
            {
                if (value != null)
                {
                    _KomentarzTrStr = value;
                    KomentarzTr.DefinicjaXml = _KomentarzTrStr;
                }
            }
        }
        
        public virtual string Uzycie 
        {
            get { return _Uzycie; }
            set { _Uzycie = value; }
        }

        [ XmlIgnore()]
        public TekstTlumaczony UzycieTr
        {
            get 
            {
                if(String.IsNullOrEmpty(_UzycieTr.TekstBazowy) &&
                    (_UzycieTr.Tlumaczenia.Count == 0))
                {
                    _UzycieTr.TekstBazowy = Uzycie;
                }

                return _UzycieTr; 
            }
            set { _UzycieTr = value; }
        }
        
        [XmlElement("UzycieTr")]
        public virtual string UzycieTrStr 
        {
            get
            {
                _UzycieTrStr = _UzycieTr.DefinicjaXml;
                return _UzycieTrStr;
            }
            set
            {
                if (value != null)
                {
                    _UzycieTrStr = value;
                    UzycieTr.DefinicjaXml = _UzycieTrStr;
                }
            }
        }
        
        public virtual bool Projekt 
        {
            get { return _Projekt; }
            set { _Projekt = value; }
        }
        
        /// <summary>
        /// The setter replaces the whole list instance. Clone reads the source's lists through
        /// these properties and gives the copy new ones.
        /// </summary>
        public List<D6PZMarg> Marginesy 
        {
            get { return _Marginesy; }
            set { _Marginesy = value; }
        }
        
        public List<D6PZKonstr> ElementyKonstrukcyjne 
        {
            get { return _ElementyKonstrukcyjne; }
            set { _ElementyKonstrukcyjne = value; }
        }
        
        public IList<D6PZMoc> Mocowania 
        {
            get { return _Mocowania; }
            set { _Mocowania = value; }
        }

        
        public IList<D6PZMoc> MocowaniaDoUsuniecia 
        {
            get { return _MocowaniaDoUsuniecia; }
            set { _MocowaniaDoUsuniecia = value; }
        }
        
        public IList<D6PZZach> Zachowania 
        {
            get { return _Zachowania; }
            set { _Zachowania = value; }
        }

        
        public IList<D6PZZach> ZachowaniaDoUsuniecia 
        {
            get { return _ZachowaniaDoUsuniecia; }
            set { _ZachowaniaDoUsuniecia = value; }
        }

        public virtual string SzablonGenerowaniaElementow 
        {
            get { return _SzablonGenerowaniaElementow; }
            set { _SzablonGenerowaniaElementow = value; }
        }

        public int RecepturaDomyslnaProdukcja
        {
            get { return _RecepturaDomyslnaProdukcja; }
            set { _RecepturaDomyslnaProdukcja = value; }
        }
        
        public int RecepturaDomyslnaSkrzydlaDrzwi
        {
            get { return _RecepturaDomyslnaSkrzydlaDrzwi; }
            set { _RecepturaDomyslnaSkrzydlaDrzwi = value; }
        }
        
        /// <summary>
        /// Unlike RecepturaDomyslnaProdukcja and RecepturaDomyslnaSkrzydlaDrzwi, which store
        /// whatever they are given, this one holds only 0 or 1.
        /// </summary>
        public virtual int RecepturaDomyslna
        {
            get { return _RecepturaDomyslna; }
            // Values below 1 store 0, and any other value stores 1. For example, 5 gives 1, 1
            // gives 1, 0 gives 0 and -2 gives 0.
            set { _RecepturaDomyslna = (value < 1) ? 0 : 1; }
        }
        
        public virtual string DaneZK
        {
            get { return _DaneZK; }
            set { _DaneZK = value; }
        }
        #endregion
        #region Konstruktory
        /// <summary>
        /// Does nothing; every default comes from the field initializers above.
        /// </summary>
        public D6PZTyp()
        {
        }
        #endregion
        #region Metody
        /// <summary>
        /// Returns the type name, which is an empty string for a new record and null if null was
        /// assigned to NazwaTypu.
        /// </summary>
        public override string ToString()
        {
            return NazwaTypu;
        }
        #endregion
        #region Opcjonalne receptury elementów
        /// <summary>
        /// With IsReference set, Json.NET writes this list with a $id, and any later appearance of
        /// the same list instance is written as a $ref instead of a second copy.
        /// </summary>
        [JsonProperty(IsReference = true)]
        public IList<D6PZRecep> RecepturyElementowOpcjonalnych
        {
            get { return _RecepturyElementowOpcjonalnych; }
            set { _RecepturyElementowOpcjonalnych = value; }
        }
        
        [JsonProperty(IsReference = true)]
        public IList<D6PZRecep> RecepturyElementowOpcjonalnychDoUsuniecia
        {
            get { return _RecepturyElementowOpcjonalnychDoUsuniecia; }
            set { _RecepturyElementowOpcjonalnychDoUsuniecia = value; }
        }
        #endregion

        /// <summary>
        /// Returns false when Kod or NazwaTypu is null or empty, and true otherwise. No other field
        /// is checked. For example, Kod "A" with NazwaTypu "" fails, while a NazwaTypu of one space
        /// passes, because IsNullOrEmpty does not trim.
        /// </summary>
        public override bool Waliduj()
        {            
            if(String.IsNullOrEmpty(Kod) || String.IsNullOrEmpty(NazwaTypu))
            {
                return false;
            }
            return true;
        }

        #region ICloneable Members

        /// <summary>
        /// Makes a copy meant to be saved as a new record. The copy gets Uid 0 and fresh child
        /// lists, while the source keeps its Uid. Value fields and byte arrays come from
        /// MemberwiseClone, so the arrays are the same instances in both records. The
        /// TekstTlumaczony objects are copied with TekstTlumaczony.KopiujZ, so each record has its own.
        /// </summary>
        public object Clone()
        {
            // Zapamiętanie uid obiektu kopiowanego tak, by nie był skopiowany
            long uid = this.Uid;
            // Zapamiętany uid zostaje wyzerowany - taka kopia jest obiektem nowotworzonym
            this.Uid = 0;
            // Kopiowanie pól metodą płytką
            D6PZTyp kopia = (D6PZTyp)this.MemberwiseClone();
            // Przywrócenie uid kopiowanego obiektu
            this.Uid = uid;
            // MemberwiseClone left both records pointing at the same eight TekstTlumaczony
            // objects, so each one is replaced here. A Tr field added later and left out of this
            // list would stay shared. The cached ...TrStr strings were copied as they were, but
            // every ...TrStr getter rebuilds them anyway.
            kopia._NazwaTypuTr = KopiujTekstTlumaczony(_NazwaTypuTr);
            kopia._NazwaKoloru1Tr = KopiujTekstTlumaczony(_NazwaKoloru1Tr);
            kopia._NazwaKoloru2Tr = KopiujTekstTlumaczony(_NazwaKoloru2Tr);
            kopia._NazwaKoloru3Tr = KopiujTekstTlumaczony(_NazwaKoloru3Tr);
            kopia._NazwaKoloru4Tr = KopiujTekstTlumaczony(_NazwaKoloru4Tr);
            kopia._NazwaKoloru5Tr = KopiujTekstTlumaczony(_NazwaKoloru5Tr);
            kopia._KomentarzTr = KopiujTekstTlumaczony(_KomentarzTr);
            kopia._UzycieTr = KopiujTekstTlumaczony(_UzycieTr);

            // Kopiowanie pól metodą głęboką
            // Marginesy
            kopia.Marginesy = new List<D6PZMarg>();
            // Only margins whose DoUsuniecia flag is false are cloned. For example, three source
            // margins with one marked give the copy two.
            foreach (D6PZMarg marg in Marginesy)
            {
                if (!marg.DoUsuniecia)
                {
                    D6PZMarg nowyMarginesKopii = (D6PZMarg)marg.Clone();
                    // kopia.Kod still equals the source's Kod, because MemberwiseClone copied it.
                    // If the caller later changes the copy's Kod, the cloned children keep the old
                    // value unless they are updated.
                    nowyMarginesKopii.KodTypu = kopia.Kod;
                    kopia.Marginesy.Add(nowyMarginesKopii);
                }
            }
            // Elementy konstrukcyjne
            kopia.ElementyKonstrukcyjne = new List<D6PZKonstr>();
            foreach (D6PZKonstr konstr in ElementyKonstrukcyjne)
            {
                // Filtered the same way as the margins: construction elements marked DoUsuniecia
                // are not carried into the copy.
                if (!konstr.DoUsuniecia)
                {
                    D6PZKonstr nowyKonstr = (D6PZKonstr)konstr.Clone();
                    nowyKonstr.KodTypu = kopia.Kod;
                    kopia.ElementyKonstrukcyjne.Add(nowyKonstr);
                }
            }
            // Mocowania 
            kopia.MocowaniaDoUsuniecia = new List<D6PZMoc>();
            kopia.Mocowania = new List<D6PZMoc>();
            // Mountings, unlike margins, are cloned without any filter, and each one is re-keyed
            // through its Kod property rather than KodTypu.
            foreach (D6PZMoc moc in Mocowania)
            {
                D6PZMoc nowaMoc = (D6PZMoc)moc.Clone();
                // Usuwanie mocowań z definicji i z listy do zapisu (!) nie występuje, nie musi więc być tu nic czytane
                nowaMoc.Kod = kopia.Kod;
                kopia.Mocowania.Add(nowaMoc);
            }
            // Zachowania
            kopia.ZachowaniaDoUsuniecia = new List<D6PZZach>();
            kopia.Zachowania = new List<D6PZZach>();
            // Behaviours follow the mountings: every item is cloned, its Kod is set to the copy's
            // code, and the copy's removal list starts empty.
            foreach (D6PZZach zach in Zachowania)
            {
                D6PZZach nowyZach = (D6PZZach)zach.Clone();
                nowyZach.Kod = kopia.Kod;
                kopia.Zachowania.Add(nowyZach);
            }
            // Recepturki opcjonalne elementów
            kopia.RecepturyElementowOpcjonalnychDoUsuniecia = new List<D6PZRecep>();
            kopia.RecepturyElementowOpcjonalnych = new List<D6PZRecep>();
            // Every optional recipe is cloned and re-keyed through KodTypu; the loop variable is
            // named zach but holds a D6PZRecep.
            foreach (D6PZRecep zach in RecepturyElementowOpcjonalnych)
            {
                D6PZRecep nowyRecep = (D6PZRecep)zach.Clone();
                nowyRecep.KodTypu = kopia.Kod;
                kopia.RecepturyElementowOpcjonalnych.Add(nowyRecep);
            }
            // The source itself ends unchanged, because its Uid was restored right after
            // MemberwiseClone.
            return kopia;
        }

        /// <summary>
        /// Returns a new TekstTlumaczony filled by its own KopiujZ from the argument, so the copy
        /// never receives the argument instance itself. How deep that copy goes depends on
        /// TekstTlumaczony.KopiujZ.
        /// </summary>
        private static TekstTlumaczony KopiujTekstTlumaczony(TekstTlumaczony zrodlo)
        {
            TekstTlumaczony nowy = new TekstTlumaczony();
            nowy.KopiujZ(zrodlo);
            return nowy;
        }
        #endregion

        /// <summary>
        /// Overwrites this record's scalar values, pictures and translated texts with those of typ,
        /// all through the public setters. Uid, every child list and its removal list,
        /// RecepturaDomyslnaProdukcja and RecepturaDomyslnaSkrzydlaDrzwi are not touched, so the
        /// record keeps its identity and children.
        /// </summary>
        public void KopiujZ(D6PZTyp typ)
        {
            // The plain strings are copied before the ...TrStr values further down. The ...TrStr
            // setters reach the object through the ...Tr getters, which can seed an empty base
            // text from the plain name that was just copied.
            Kod = typ.Kod;
            DaneZK = typ.DaneZK;
            NazwaTypu = typ.NazwaTypu;
            NazwaGrupy = typ.NazwaGrupy;
            Warstwa = typ.Warstwa;
            NazwaKoloru1 = typ.NazwaKoloru1;
            NazwaKoloru2 = typ.NazwaKoloru2;
            NazwaKoloru3 = typ.NazwaKoloru3;
            NazwaKoloru4 = typ.NazwaKoloru4;
            NazwaKoloru5 = typ.NazwaKoloru5;
            ModyfikSzer = typ.ModyfikSzer;
            ModyfikWys = typ.ModyfikWys;
            ModyfikGleb = typ.ModyfikGleb;
            MinGleb = typ.MinGleb;
	        MinSzer = typ.MinSzer;
            MinWys = typ.MinWys;
            DopasowujElStd = typ.DopasowujElStd;
            PokazujNaLinijce = typ.PokazujNaLinijce;
            // Symbol, Rysunek and Siatka are assigned by reference, so afterwards both records
            // share the same arrays.
            Symbol = typ.Symbol;
            Rysunek = typ.Rysunek;
	        TransWym = typ.TransWym;
            Wysuwany = typ.Wysuwany;
            DomyslnyKonstr = typ.DomyslnyKonstr;
            PrzyciaganieX = typ.PrzyciaganieX;
            PrzyciaganieY = typ.PrzyciaganieY;
            PrzyciaganieZ = typ.PrzyciaganieZ;
            OffsetX = typ.OffsetX;
            OffsetY = typ.OffsetY;
            OffsetZ = typ.OffsetZ;
            TypUslugi = typ.TypUslugi;
            KodUslugi = typ.KodUslugi;
            Params = typ.Params;
            Komentarz = typ.Komentarz;
            Uzycie = typ.Uzycie;
            Projekt = typ.Projekt;
            SzablonGenerowaniaElementow = typ.SzablonGenerowaniaElementow;
            Siatka = typ.Siatka;
            // Goes through the clamping setter, so a source value of 0 or 1 is kept as it is.
            RecepturaDomyslna = typ.RecepturaDomyslna;
            OgraniczonaEdycja = typ.OgraniczonaEdycja;
            // Each read serializes typ's object into its DefinicjaXml string, and each write loads
            // that string into this record's object. If typ's getter yields null, the setter
            // ignores it and this record's object stays as it was.
            NazwaKoloru1TrStr = typ.NazwaKoloru1TrStr;
            NazwaKoloru2TrStr = typ.NazwaKoloru2TrStr;
            NazwaKoloru3TrStr = typ.NazwaKoloru3TrStr;
            NazwaKoloru4TrStr = typ.NazwaKoloru4TrStr;
            NazwaKoloru5TrStr = typ.NazwaKoloru5TrStr;
            NazwaTypuTrStr = typ.NazwaTypuTrStr;
            KomentarzTrStr = typ.KomentarzTrStr;
            UzycieTrStr = typ.UzycieTrStr;
            WersjaDanychDateTime = typ.WersjaDanychDateTime;
        }
    }
}
