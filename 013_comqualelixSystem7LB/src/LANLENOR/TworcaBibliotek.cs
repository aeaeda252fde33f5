/*
 * Models a contractual party as a KontrahentAbst subclass. It carries agreement state (status,
 * active flag, number, version, concluded and expiry dates, an open-ended flag and the text) and a
 * group of TB-prefixed strings for names, addresses, registry and tax identifiers and contact
 * details. Every member is a plain field-backed property with no validation or cross-field logic,
 * so keeping the values consistent is up to callers. A second class records an association between
 * two parties by holding their numbers as strings rather than object references.
 */
using System;

using com.qualelix.System7.Obiekt;
using com.qualelix.System7.Obiekt.Statusy;
using com.qualelix.System7.Interfejsy;
using com.qualelix.System7.LB.Uprawnienia;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace com.qualelix.System7.LB.LANLENOR
{
    /// <summary>
    /// Most properties are virtual, but those from NowaWersja down are not, so only the virtual
    /// ones can be overridden by a subclass or a runtime-generated proxy.
    /// </summary>
    public class TworcaBibliotek : KontrahentAbst
    {
        private StatusUmowyEnum _Status;
        public virtual StatusUmowyEnum Status { get { return _Status; } set { _Status = value; } }

        private bool _Aktywny;
        public virtual bool Aktywny { get { return _Aktywny; } set { _Aktywny = value; } }

        private String _Numer;
        public virtual String Numer { get { return _Numer; } set { _Numer = value; } }

        private Int32 _Wersja;
        public virtual Int32 Wersja { get { return _Wersja; } set { _Wersja = value; } }

        /// <summary>
        /// Both dates start at the local clock reading taken when the object is constructed, so an
        /// instance whose dates were never set holds that moment rather than DateTime.MinValue.
        /// </summary>
        private DateTime _DataZawarcia = DateTime.Now;
        public virtual DateTime DataZawarcia { get { return _DataZawarcia; } set { _DataZawarcia = value; } }

        private DateTime _DataWaznosci = DateTime.Now;
        public virtual DateTime DataWaznosci { get { return _DataWaznosci; } set { _DataWaznosci = value; } }

        /// <summary>
        /// Stored independently of DataWaznosci; nothing here clears or ignores the expiry date
        /// when this flag is true.
        /// </summary>
        private Boolean _OkresBezterminowyUmowy;
        public virtual Boolean OkresBezterminowyUmowy { get { return _OkresBezterminowyUmowy; } set { _OkresBezterminowyUmowy = value; } }

        private String _Tresc;
        public virtual String Tresc { get { return _Tresc; } set { _Tresc = value; } }

        private String _TBPelnaNazwa;
        public virtual String TBPelnaNazwa { get { return _TBPelnaNazwa; } set { _TBPelnaNazwa = value; } }

        private String _TBMiejscowosc;
        public virtual String TBMiejscowosc { get { return _TBMiejscowosc; } set { _TBMiejscowosc = value; } }

        private String _TBAdres;
        public virtual String TBAdres { get { return _TBAdres; } set { _TBAdres = value; } }

        private String _TBKod;
        public virtual String TBKod { get { return _TBKod; } set { _TBKod = value; } }

        private String _TBPoczta;
        public virtual String TBPoczta { get { return _TBPoczta; } set { _TBPoczta = value; } }

        private String _TBNazwaRejestru;
        public virtual String TBNazwaRejestru { get { return _TBNazwaRejestru; } set { _TBNazwaRejestru = value; } }

        private String _TBNumerRejestru;
        public virtual String TBNumerRejestru { get { return _TBNumerRejestru; } set { _TBNumerRejestru = value; } }

        private String _TBNIP;
        public virtual String TBNIP { get { return _TBNIP; } set { _TBNIP = value; } }

        private String _TBREGON;
        public virtual String TBREGON { get { return _TBREGON; } set { _TBREGON = value; } }

        private String _TBOsobaUprawnina;
        public virtual String TBOsobaUprawnina { get { return _TBOsobaUprawnina; } set { _TBOsobaUprawnina = value; } }

        private String _AsocjacjaReprezentanci;
        public virtual String AsocjacjaReprezentanci { get { return _AsocjacjaReprezentanci; } set { _AsocjacjaReprezentanci = value; } }

        /// <summary>
        /// Integer value kept apart from the string Numer above; this class does not keep the two
        /// in sync.
        /// </summary>
        private Int32 _TBNumer;
        public virtual Int32 TBNumer { get { return _TBNumer; } set { _TBNumer = value; } }

        private bool _NowaWersja = false;
        public bool NowaWersja { get { return _NowaWersja; } set { _NowaWersja = value; } }

        private String _AsocjacjaMiejscowosc;
        public String AsocjacjaMiejscowosc { get { return _AsocjacjaMiejscowosc; } set { _AsocjacjaMiejscowosc = value; } }

        private String _TBAdresKorespondencja;
        public String TBAdresKorespondencja { get { return _TBAdresKorespondencja; } set { _TBAdresKorespondencja = value; } }

        private String _TBTelefon;
        public String TBTelefon { get { return _TBTelefon; } set { _TBTelefon = value; } }

        private String _TBFaks;
        public String TBFaks { get { return _TBFaks; } set { _TBFaks = value; } }

        private String _TBMail;
        public String TBMail { get { return _TBMail; } set { _TBMail = value; } }

        #region Pola do wypełnienia na podstawie skojarzonego Biura Regionalnego
        /// <summary>
        /// Starts as null, and nothing in this class fills it from an associated office, so it
        /// stays null until a caller assigns it.
        /// </summary>
        private String _KodBiuraRegionalnego;
        public String KodBiuraRegionalnego { get { return _KodBiuraRegionalnego; } set { _KodBiuraRegionalnego = value; } }
        #endregion Pola do wypełnienia na podstawie skojarzonego Biura Regionalnego
    }

    /// <summary>
    /// Pairs a TB number with a WB number as plain strings. Because the two sides are matched by
    /// value, renumbering either party leaves this instance holding the old number.
    /// </summary>
    public class WlascicielBibliotek_2_TworcaBibliotek : ObiektTrwaly
    {
        public WlascicielBibliotek_2_TworcaBibliotek() { }

        private String _NumerTB;
        public virtual String NumerTB { get { return _NumerTB; } set { _NumerTB = value; } }

        private String _NumerWB;
        public virtual String NumerWB { get { return _NumerWB; } set { _NumerWB = value; } }
    }
}
