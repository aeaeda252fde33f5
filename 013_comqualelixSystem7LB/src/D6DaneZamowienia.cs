/*
 * Carries the header data of an order document: its identifying numbers, dates, money values,
 * status codes, the two D6Kontrahent parties and flags showing whether the contractor exists in
 * WS7 and AX. The document is identified by DokNr, Rok, DokTyp and OddzialNr. Together with
 * UidBazy and PrefixBazy, these six values form a KluczZamowieniaD6, which the key-taking
 * constructor unpacks and the KluczZamowieniaD6 property rebuilds as a new key on every read.
 * ToString and NumerZamowieniaWS7 derive two different text forms of that identity. Everything
 * else is plain get/set storage with no checks.
 */
#region Using

using System;using System.Collections.Generic;using System.Linq;using System.Text;
using System.Diagnostics;using System.Globalization;
using com.qualelix.System7.Interfejsy;
using com.qualelix.System7.Obiekt;

#endregion //Using 

namespace com.qualelix.System7.LB
{    
    /// <summary>
    /// Marked Serializable so instances can go through .NET binary serialization; when Klient or
    /// Kontrahent is set, that D6Kontrahent is serialized with it and so must be serializable too.
    /// </summary>
    [Serializable]
    public class D6DaneZamowienia : ObiektTrwaly
    {
        #region Deklaracje pól
        /// <summary>
        /// Contractor symbol; it starts empty rather than null, as do all string fields here.
        /// </summary>
        private string _KStr = string.Empty;
        /// <summary>
        /// DokNr, DokTyp, Rok and OddzialNr stay zero until a constructor or setter fills them.
        /// </summary>
        private int _DokNr = 0;
        private int _DokTyp = 0;
        private int _Rok = 0;
        private int _OddzialNr = 0;
        private string _DokStr = string.Empty;
        /// <summary>
        /// DateTime.MinValue is what a new object reports for both dates until their setters run,
        /// so it stands for a date not yet given.
        /// </summary>
        private DateTime _DataWystawienia = DateTime.MinValue;
        /// <summary>
        /// Gross value, advance payment and, below, VAT and the net values are decimals starting at
        /// zero; this class derives none of them from another.
        /// </summary>
        private DateTime _DataMontazu = DateTime.MinValue;        private decimal _WartoscB = 0M;        private decimal _Zaliczka = 0M;
        private short _TrybID = 0;        private short _GrupaID = 0;
        private string _GrupaNazwa = string.Empty;
        private string _DokStrNadawcy = string.Empty;
        private decimal _VatZamowienia = 0M;
        private int _TrybRealizacji = 0;
        private string _SpDokNrStr = string.Empty;        private short _Status = 0;
        private decimal _WartoscElNetto = 0;
        private decimal _WartoscMoNetto = 0;
        /// <summary>
        /// WartoscNetto is stored on its own and is not computed from WartoscElNetto and
        /// WartoscMoNetto, so a caller must keep the three consistent if it needs them to add up.
        /// </summary>
        private decimal _WartoscNetto = 0;
        private string _NadawcaStr = string.Empty;
        private string _KlientStr = string.Empty;
        /// <summary>
        /// Klient and Kontrahent are separate references that stay null until set; they may point
        /// to the same D6Kontrahent or to different ones.
        /// </summary>
        private D6Kontrahent _Klient;
        private D6Kontrahent _Kontrahent;        
        /// <summary>
        /// Both presence flags start false and change only through their setters.
        /// </summary>
        private bool _KontrahentWystepujeWS7 = false;
        private bool _KontrahentWystepujeWAX = false;        
        /// <summary>
        /// Ekspres is an int flag; the property comment marks 1 as an express order, and any other
        /// value is stored unchanged.
        /// </summary>
        private int _Ekspres = 0; 
        /// <summary>
        /// UidBazy and PrefixBazy are filled only by the key-taking constructor or their setters;
        /// the four-number constructor leaves them at zero and empty.
        /// </summary>
        private long _UidBazy = 0;
        private string _PrefixBazy = string.Empty;        
        #endregion //Deklaracje pól

        #region Konstruktory
        public D6DaneZamowienia() : base() { }
        /// <summary>
        /// Arguments come in the order number, year, type, branch, the same order KluczZamowieniaD6
        /// uses, which differs from the order ToString prints.
        /// </summary>
        public D6DaneZamowienia(int _dokNr, int _rok, int _dokTyp, int _oddzialNr)
        {
            _DokNr = _dokNr;
            _Rok = _rok;
            _DokTyp = _dokTyp;
            _OddzialNr = _oddzialNr;
        }
        /// <summary>
        /// Chains to the four-number constructor and then copies the database uid and prefix, so
        /// reading KluczZamowieniaD6 back yields a key with the same six values.
        /// </summary>
        public D6DaneZamowienia(KluczZamowieniaD6 kluczD6):this(kluczD6.DokNr,kluczD6.Rok,kluczD6.DokTyp,kluczD6.OddzialNr)
        {
            _UidBazy = kluczD6.UidBazy;
            _PrefixBazy = kluczD6.PrefixBazy;
        }
        #endregion //Konstruktory

        #region Właściwości
        /// <summary>
        /// Klucz zamóweienia składający się z dokNr,Rok,dokTyp,oddzialNr, UidBazy oraz Prefiksu bazy
        /// </summary>
        public KluczZamowieniaD6 KluczZamowieniaD6
        {            get { return new KluczZamowieniaD6(_DokNr, _Rok, _DokTyp, _OddzialNr, _UidBazy, _PrefixBazy); }
        }

        /// <summary>
        /// Numer dokumentu głównego zamówienia
        /// </summary>
        public int DokNr 
        {            get { return _DokNr; }
            set { _DokNr = value; }
        }

        /// <summary>
        /// Typ dokumentu głównego zamówienia
        /// </summary>
        public int DokTyp
        {
            get { return _DokTyp; }
            set { _DokTyp = value; }
        }

        /// <summary>
        /// Rok dokumentu głównego zamówienia
        /// </summary>
        public int Rok
        {
            get { return _Rok; }
            set { _Rok = value; }
        }

        /// <summary>
        /// Oddzial dokumentu głównego zamówienia
        /// </summary>
        public int OddzialNr
        {
            get { return _OddzialNr; }
            set { _OddzialNr = value; }
        }

        /// <summary>
        /// Symbol kontrahenta
        /// </summary>
        public string KStr
        {
            get { return _KStr; }
            set { _KStr = value; }
        }

        /// <summary>
        /// Numer dokumentu
        /// </summary>
        public string DokStr
        {
            get { return _DokStr; }
            set { _DokStr = value; }
        }
        
        /// <summary>
        /// Data wystawienia dokumentu
        /// </summary>
        public DateTime DataWystawienia
        {
            get { return _DataWystawienia; }
            set { _DataWystawienia = value; }
        }

        /// <summary>
        /// Data montazu / realizacji z
        /// </summary>
        public DateTime DataMontazu
        {
            get { return _DataMontazu; }
            set { _DataMontazu = value; }
        }

        /// <summary>
        /// Wartość brutto podstawowa
        /// </summary>
        public decimal WartoscB
        {
            get { return _WartoscB; }
            set { _WartoscB = value; }
        }

        /// <summary>
        /// Zaliczka
        /// </summary>
        public decimal Zaliczka
        {
            get { return _Zaliczka; }
            set { _Zaliczka = value; }
        }


        /// <summary>
        /// Tryb zamówienia - szczegółowy status transakcji
        /// </summary>
        public short TrybID
        {
            get { return _TrybID; }
            set { _TrybID = value; }
        }
        
        /// <summary>
        /// grupa zamówienia ( 10, 15, 20, ...)
        /// </summary>
        public short GrupaID
        {
            get { return _GrupaID; }
            set { _GrupaID = value; }
        }

        /// <summary>
        /// Opis grupy zamówienia
        /// </summary>
        public string GrupaNazwa
        {
            get { return _GrupaNazwa; }
            set { _GrupaNazwa = value; }
        }

        /// <summary>
        /// Numer dokumentu nadawcy
        /// </summary>
        public string DokStrNadawcy
        {
            get { return _DokStrNadawcy; }
            set { _DokStrNadawcy = value; }
        }

        /// <summary>
        /// VAT zamówienia
        /// </summary>
        public decimal VatZamowienia
        {
            get { return _VatZamowienia; }
            set { _VatZamowienia = value; }
        }

        /// <summary>
        /// Tryb realizacji na potrzeby ERP
        /// </summary>
        public int TrybRealizacji
        {
            get { return _TrybRealizacji; }
            set { _TrybRealizacji = value; }
        }

        /// <summary>
        /// Numer dokumentu spedycyjnego
        /// </summary>
        public string SpDokNrStr
        {
            get { return _SpDokNrStr; }
            set { _SpDokNrStr = value; }
        }	
    
        /// <summary>
        /// Status zamówienia
        /// </summary>
        public short Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        /// <summary>
        /// Wartość elementów netto
        /// </summary>
        public decimal WartoscElNetto
        {
            get { return _WartoscElNetto; }
            set { _WartoscElNetto = value; }
        }

        /// <summary>
        /// Wartość moduły netto
        /// </summary>
        public decimal WartoscMoNetto
        {
            get { return _WartoscMoNetto; }
            set { _WartoscMoNetto = value; }
        }

        /// <summary>
        /// Wartość netto
        /// </summary>
        public decimal WartoscNetto
        {
            get { return _WartoscNetto; }
            set { _WartoscNetto = value; }
        }

        /// <summary>
        /// Symbol nadawcy
        /// </summary>
        public string NadawcaStr
        {
            get { return _NadawcaStr; }
            set { _NadawcaStr = value; }
        }

        /// <summary>
        /// Symbol klienta
        /// </summary>
        public string KlientStr
        {
            get { return _KlientStr; }
            set { _KlientStr = value; }
        }

        /// <summary>
        /// Klient zamówienia
        /// </summary>
        public D6Kontrahent Klient
        {
            get { return _Klient; }
            set { _Klient = value; }
        }

        /// <summary>
        /// Kontrahent zamówienia
        /// </summary>
        public D6Kontrahent Kontrahent
        {
            get { return _Kontrahent; }
            set { _Kontrahent = value; }
        }

        /// <summary>
        /// Fomatuje obiekt do postaci stringowej
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Prints number, type, year and branch, not the constructor order: DokNr 15, DokTyp 3,
            // Rok 24 and OddzialNr 2 give "15/3/24/2". UidBazy and PrefixBazy are not included, so
            // orders from different databases can print alike.
            return string.Format("{0}/{1}/{2}/{3}", _DokNr, _DokTyp, _Rok, _OddzialNr);
        }

        /// <summary>
        /// Numer zamówienia WS7 (NA)
        /// </summary>
        public string NumerZamowieniaWS7
        {
            // Joins the database prefix, document number and year: PrefixBazy "AB", DokNr 15 and
            // Rok 24 give "AB/15/24". Type and branch are left out.
            get { return string.Format("{0}/{1}/{2}", _PrefixBazy, _DokNr, _Rok); }
        }

        /// <summary>
        /// Czy kontrahent występuje w WS7
        /// </summary>
        public bool KontrahentWystepujeWS7
        {
            get { return _KontrahentWystepujeWS7; }
            set { _KontrahentWystepujeWS7 = value; }
        }

        /// <summary>
        /// Czy kontrahent występuje w AX
        /// </summary>
        public bool KontrahentWystepujeWAX
        {
            get { return _KontrahentWystepujeWAX; }
            set { _KontrahentWystepujeWAX = value; }
        }

        /// <summary>
        /// 1 - zamówienie ekspresowe
        /// </summary>
        public int Ekspres
        {
            get { return _Ekspres; }
            set { _Ekspres = value; }
        }

        public long UidBazy
        {
            get { return _UidBazy; }
            set { _UidBazy = value; }
        }

        public string PrefixBazy
        {
            get { return _PrefixBazy; }
            set { _PrefixBazy = value; }
        }
        #endregion //Właściwości
    }
}
