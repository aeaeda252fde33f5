/*
 * Serializable record of an operation with seven core values (type, kind, conditional flag, order,
 * workstation, socket, tp2to) plus name, workstation abbreviation and warehouse strings. The main
 * constructor sets the core values, the copy constructor copies them, and Eksportuj and
 * Importuj(XmlReader) write and read them under the element name NazwaWezlaXML. The three strings
 * move only through their setters and PlytkaKopia.
 */
using com.qualelix.System7.Narzedzia;
using System;
using System.Xml;

namespace com.qualelix.System7.LB
{
    [Serializable()]
    public class OperacjaDoUtworzenia : com.qualelix.System7.Interfejsy.IXML2
    {
        #region Pola

        /// <summary>
        /// No constructor, export or import touches it; among the copy routes, only PlytkaKopia
        /// carries it over.
        /// </summary>
        private string _MagazynProdukryjnyAX;

        private TypOperacjiEnum _TypOperacji;

        /// <summary>
        /// Read only by ToString, like _SkrotStanowiska. Neither is exported or imported, so both
        /// are null after importing into a new object.
        /// </summary>
        private string _NazwaOperacji;

        private string _SkrotStanowiska;
        
        private ZwolnienieMiedzystanowiskowe.RodzajOperacji _RodzajOperacji;

        private bool _TypPowiazania;

        private long _UidTp2To;

        private long _UidStanowiska;

        /// <summary>
        /// Eksportuj passes int.MinValue alongside this value, while Importuj passes 0 as its
        /// default.
        /// </summary>
        private int _Kolejnosc;

        private long _UidGniazdaProdukcyjnego;

        #endregion Pola

        #region Wlasciwosci

        public string MagazynProdukryjnyAX
        {
            get { return _MagazynProdukryjnyAX; }
            set { _MagazynProdukryjnyAX = value; }
        }

        public TypOperacjiEnum TypOperacji
        {
            get { return _TypOperacji; }
            set { _TypOperacji = value; }
        }

        public string NazwaOperacji
        {
            get { return _NazwaOperacji; }
            set { _NazwaOperacji = value; }
        }

        public string SkrotStanowiska
        {
            get { return _SkrotStanowiska; }
            set { _SkrotStanowiska = value; }
        }

        public ZwolnienieMiedzystanowiskowe.RodzajOperacji RodzajOperacji
        {
            get { return _RodzajOperacji; }
            set { _RodzajOperacji = value; }
        }

        public bool TypPowiazania
        {
            get { return _TypPowiazania; }
            set { _TypPowiazania = value; }
        }

        public long UidTp2To
        {
            get { return _UidTp2To; }
            set { _UidTp2To = value; }
        }

        public long UidStanowiska
        {
            get { return _UidStanowiska; }
            set { _UidStanowiska = value; }
        }

        public int Kolejnosc
        {
            get { return _Kolejnosc; }
            set { _Kolejnosc = value; }
        }

        public long UidGniazdaProdukcyjnego
        {
            get { return _UidGniazdaProdukcyjnego; }
            set { _UidGniazdaProdukcyjnego = value; }
        }

        #endregion Wlasciwosci

        #region Konstruktor

        public OperacjaDoUtworzenia() : base()
        {
        }

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="typOperacji">Typ/Rodzaj operacji</param>
        /// <param name="rodzajOperacji">Rodzaj operacji (zużycie, wytworzenie, obróbka) </param>
        /// <param name="typPowiazania">Typ powiazania (warunkowe)</param>
        /// <param name="kolejnosc">Kolejnosc</param>
        /// <param name="uidStanowiska">Uid stanowiska</param>
        /// <param name="uidGniazdaProdukcyjnego">Uid gniazda produkcyjnego</param>
        public OperacjaDoUtworzenia(long uidTp2To,
            TypOperacjiEnum typOperacji,
            ZwolnienieMiedzystanowiskowe.RodzajOperacji rodzajOperacji,
            bool typPowiazania, 
            int kolejnosc,
            long uidStanowiska,
            long uidGniazdaProdukcyjnego)
        {
            // Sets the seven core fields only, so NazwaOperacji, SkrotStanowiska and
            // MagazynProdukryjnyAX stay null.
            _TypOperacji = typOperacji;
            _RodzajOperacji = rodzajOperacji;
            _TypPowiazania = typPowiazania;
            _UidTp2To = uidTp2To;
            _Kolejnosc = kolejnosc;
            _UidStanowiska = uidStanowiska;
            _UidGniazdaProdukcyjnego = uidGniazdaProdukcyjnego;
        }

        /// <summary>
        /// Copies only the seven core values, leaving the three strings null, and odu must not be
        /// null. Use PlytkaKopia to copy every field.
        /// </summary>
        public OperacjaDoUtworzenia(OperacjaDoUtworzenia odu)
            : this(odu.UidTp2To, odu.TypOperacji, odu.RodzajOperacji, odu.TypPowiazania, odu.Kolejnosc, odu.UidStanowiska, odu.UidGniazdaProdukcyjnego)
        {
        }

        #endregion Konstruktor

        /// <summary>
        /// Operacja - wyświetlana jako nazwa operacji i skrót stanowiska
        /// </summary>
        /// <returns>Nazwa [(Skrot)]</returns>
        public override string ToString()
        {
            // With name "Cut" and abbreviation "S1" the result is "Cut (S1)"; with only the
            // abbreviation it is " (S1)" with a leading space; with neither it is empty.
            string sRet = string.Empty;

            if(!string.IsNullOrEmpty(_NazwaOperacji))
                sRet = _NazwaOperacji.ToString();
            if (!string.IsNullOrEmpty(_SkrotStanowiska))
                sRet += string.Format(" ({0})", _SkrotStanowiska);

            return sRet;
        }

        /// <summary>
        /// Each check compares the kind with one value, so Niezdefiniowany, the import default,
        /// makes all three return false.
        /// </summary>
        public bool JestOperacjaWytworzenia()
        {
            return _RodzajOperacji == ZwolnienieMiedzystanowiskowe.RodzajOperacji.Wytworzenie;
        }

        public bool JestOperacjaZuzycia()
        {
            return _RodzajOperacji == ZwolnienieMiedzystanowiskowe.RodzajOperacji.Zuzycie;
        }

        public bool JestOperacjaObrobkowa()
        {
            return _RodzajOperacji == ZwolnienieMiedzystanowiskowe.RodzajOperacji.Obrobka;
        }

        public OperacjaDoUtworzenia PlytkaKopia()
        {
            // Every field is a string, enum, bool or number, so this shallow copy shares nothing
            // mutable and, unlike the copy constructor, keeps all three strings.
            return (OperacjaDoUtworzenia)this.MemberwiseClone();
        }

        #region System7.Interfejsy.IXML2    

        public bool Eksportuj(XmlNode xml)
        {
            // Writes the seven core values as attributes, each passed to DodajAtrybut with a
            // second value. The result is always true.
            WezelProduktu.DodajAtrybut(xml, "typ", _TypOperacji.ToString(), TypOperacjiEnum.BRAK.ToString());
            WezelProduktu.DodajAtrybut(xml, "rodzaj", _RodzajOperacji.ToString(), "");
            WezelProduktu.DodajAtrybut(xml, "kolejnosc", _Kolejnosc, int.MinValue);
            WezelProduktu.DodajAtrybut(xml, "warunkowe", _TypPowiazania, false);
            WezelProduktu.DodajAtrybut(xml, "stanowisko", _UidStanowiska, 0);
            WezelProduktu.DodajAtrybut(xml, "gniazdo", _UidGniazdaProdukcyjnego, 0);
            WezelProduktu.DodajAtrybut(xml, "tp2to", _UidTp2To, 0);

            return true;
        }

        public bool Importuj(XmlReader xml)
        {
            // Reads attributes of the reader's current element, so the reader must be positioned
            // on it. GetAttribute gives null for a missing attribute.
            NarzedziaXML.ToEnumDef<TypOperacjiEnum>(xml.GetAttribute("typ"), out _TypOperacji, TypOperacjiEnum.BRAK);
            NarzedziaXML.ToEnumDef<ZwolnienieMiedzystanowiskowe.RodzajOperacji>(xml.GetAttribute("rodzaj"), out _RodzajOperacji, ZwolnienieMiedzystanowiskowe.RodzajOperacji.Niezdefiniowany);
            _TypPowiazania = NarzedziaXML.ToBooleanDef(xml.GetAttribute("warunkowe"), false);            
            _Kolejnosc = NarzedziaXML.ToIntDef(xml.GetAttribute("kolejnosc"), 0);
            // stanowisko and gniazdo go through ToIntDef and are widened to long, whereas tp2to
            // uses ToLongDef.
            _UidStanowiska = NarzedziaXML.ToIntDef(xml.GetAttribute("stanowisko"), 0);
            _UidGniazdaProdukcyjnego = NarzedziaXML.ToIntDef(xml.GetAttribute("gniazdo"), 0);
            _UidTp2To = NarzedziaXML.ToLongDef(xml.GetAttribute("tp2to"), 0);
                
            return true;
        }

        public bool Importuj(XmlNode _xml)
        {
            // Only the XmlReader overload imports; this one always throws.
            throw new NotSupportedException();
        }

        public string NazwaWezlaXML
        {
            get { return "operacja"; }
        }

        #endregion
    }
}
