/*
 * Models a contractor as a KontrahentAbst subclass with agreement data, WA-prefixed company,
 * contact and financial figures, and a set of links to regional offices. Each link is a
 * Wykonawca_2_BiuroRegionalne that holds both the contractor and the office. DodajBiuroRegionalne
 * creates a link and adds it to the live set. UsunBiuroRegionalne finds a link by office Kod,
 * detaches both ends and removes it, and DajBiuraRegionalneWykonawcy hands out a separate copy of
 * the set. The BiuraRegionalne property exposes the live set itself, so changes made through it
 * bypass those methods.
 */
using System;
using System.Collections.Generic;

using com.qualelix.System7.Obiekt;
using com.qualelix.System7.Obiekt.Statusy;
using com.qualelix.System7.Interfejsy;
using com.qualelix.System7.LB.Uprawnienia;
using com.qualelix.System7.LB.SIA;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace com.qualelix.System7.LB.LANLENOR
{
    public class Wykonawca : KontrahentAbst
    {
        #region Klasy wykonawców
        /// <summary>
        /// Starts as an empty HashSet so that adding and enumerating work on a new instance. A null
        /// assigned through the setter makes the three methods below throw.
        /// </summary>
        ISet<Wykonawca_2_BiuroRegionalne> _BiuraRegionalne = new HashSet<Wykonawca_2_BiuroRegionalne>();

        public virtual ISet<Wykonawca_2_BiuroRegionalne> BiuraRegionalne
        {
            get { return _BiuraRegionalne; }
            set { _BiuraRegionalne = value; }
        }

        /// <summary>
        /// Builds a new HashSet from the current links, so adding to or removing from the result
        /// leaves this contractor's set unchanged. The link objects themselves are shared, so
        /// editing one is visible through both sets.
        /// </summary>
        public virtual ISet<Wykonawca_2_BiuroRegionalne> DajBiuraRegionalneWykonawcy()
        {
            return new HashSet<Wykonawca_2_BiuroRegionalne>(_BiuraRegionalne);
        }

        /// <summary>
        /// The new link already points back to this contractor and to br before it is added. No
        /// lookup is done first, so a second call for the same office builds a second link object
        /// instead of reusing the first.
        /// </summary>
        public virtual Wykonawca_2_BiuroRegionalne DodajBiuroRegionalne(BiuroRegionalne br)
        {
            Wykonawca_2_BiuroRegionalne tmp = new Wykonawca_2_BiuroRegionalne(this, br);
            _BiuraRegionalne.Add(tmp);
            return tmp;
        }

        /// <summary>
        /// Scans the links in set order and takes the first whose office Kod matches br.Kod, so at
        /// most one link is removed per call even if several share that Kod. br must not be null,
        /// and every link visited must still have an office, because both are dereferenced in the
        /// comparison.
        /// </summary>
        public virtual bool UsunBiuroRegionalne(BiuroRegionalne br)
        {
            Wykonawca_2_BiuroRegionalne found = null;
            foreach (Object _tmp in _BiuraRegionalne)
            {
                if (((Wykonawca_2_BiuroRegionalne)_tmp).BiuroRegionalne.Kod == br.Kod)
                {
                    found = (Wykonawca_2_BiuroRegionalne)_tmp;
                    break;
                }
            }

            if (found == null)
                return false;

            // Both ends are cleared before the link leaves the set, so a caller still holding the
            // link no longer sees it tied to either party. The result of Remove is returned as is.
            found.Wykonawca = null;
            found.BiuroRegionalne = null;
            return _BiuraRegionalne.Remove(found);
        }
        #endregion Klasy wykonawców

        private StatusUmowyEnum _Status;
        public virtual StatusUmowyEnum Status { get { return _Status; } set { _Status = value; } }

        private bool _Aktywny;
        public virtual bool Aktywny { get { return _Aktywny; } set { _Aktywny = value; } }

        private String _Numer;
        public virtual String Numer { get { return _Numer; } set { _Numer = value; } }

        private Int32 _Wersja;
        public virtual Int32 Wersja { get { return _Wersja; } set { _Wersja = value; } }

        private Int32 _WANumer;
        public virtual Int32 WANumer { get { return _WANumer; } set { _WANumer = value; } }

        private DateTime _DataZawarcia = DateTime.Now;
        public virtual DateTime DataZawarcia { get { return _DataZawarcia; } set { _DataZawarcia = value; } }

        private DateTime _DataWaznosci = DateTime.Now;
        public virtual DateTime DataWaznosci { get { return _DataWaznosci; } set { _DataWaznosci = value; } }

        private Boolean _OkresBezterminowyUmowy;
        public virtual Boolean OkresBezterminowyUmowy { get { return _OkresBezterminowyUmowy; } set { _OkresBezterminowyUmowy = value; } }

        private String _Tresc;
        public virtual String Tresc { get { return _Tresc; } set { _Tresc = value; } }

        /// <summary>
        /// Defaults to 1 rather than 0, so a contractor created without an explicit value carries a
        /// Prowizja of 1.
        /// </summary>
        private Decimal _Prowizja = 1;
        public virtual Decimal Prowizja { get { return _Prowizja; } set { _Prowizja = value; } }

        private String _WAPelnaNazwa;
        public virtual String WAPelnaNazwa { get { return _WAPelnaNazwa; } set { _WAPelnaNazwa = value; } }

        private String _WAMiejscowosc;
        public virtual String WAMiejscowosc { get { return _WAMiejscowosc; } set { _WAMiejscowosc = value; } }

        private String _WAAdres;
        public virtual String WAAdres { get { return _WAAdres; } set { _WAAdres = value; } }

        private String _WAKod;
        public virtual String WAKod { get { return _WAKod; } set { _WAKod = value; } }

        private String _WAPoczta;
        public virtual String WAPoczta { get { return _WAPoczta; } set { _WAPoczta = value; } }

        private String _AsocjacjaOsobaUprawniona;
        public virtual String AsocjacjaOsobaUprawniona { get { return _AsocjacjaOsobaUprawniona; } set { _AsocjacjaOsobaUprawniona = value; } }

        private String _WANazwaRejestru;
        public virtual String WANazwaRejestru { get { return _WANazwaRejestru; } set { _WANazwaRejestru = value; } }

        private String _WANumerRejestru;
        public virtual String WANumerRejestru { get { return _WANumerRejestru; } set { _WANumerRejestru = value; } }

        private String _WANIP;
        public virtual String WANIP { get { return _WANIP; } set { _WANIP = value; } }

        private String _WAREGON;
        public virtual String WAREGON { get { return _WAREGON; } set { _WAREGON = value; } }

        private String _WAOsobaUprawniona;
        public virtual String WAOsobaUprawniona { get { return _WAOsobaUprawniona; } set { _WAOsobaUprawniona = value; } }

        private String _AsocjacjaDaneOsobyOdpowiedzialnej;
        public virtual String AsocjacjaDaneOsobyOdpowiedzialnej { get { return _AsocjacjaDaneOsobyOdpowiedzialnej; } set { _AsocjacjaDaneOsobyOdpowiedzialnej = value; } }

        private String _AsocjacjaMailOsobyOdpowiedzialnej;
        public virtual String AsocjacjaMailOsobyOdpowiedzialnej { get { return _AsocjacjaMailOsobyOdpowiedzialnej; } set { _AsocjacjaMailOsobyOdpowiedzialnej = value; } }

        private String _WADaneOsobyOdpowiedzialnej;
        public virtual String WADaneOsobyOdpowiedzialnej { get { return _WADaneOsobyOdpowiedzialnej; } set { _WADaneOsobyOdpowiedzialnej = value; } }

        private String _WAMailOsobyOdpowiedzialnej;
        public virtual String WAMailOsobyOdpowiedzialnej { get { return _WAMailOsobyOdpowiedzialnej; } set { _WAMailOsobyOdpowiedzialnej = value; } }

        private Decimal _WAKaraZAZlecenieLiczbowo;
        public virtual Decimal WAKaraZAZlecenieLiczbowo { get { return _WAKaraZAZlecenieLiczbowo; } set { _WAKaraZAZlecenieLiczbowo = value; } }

        private Decimal _WAWysokoscProwizji;
        public virtual Decimal WAWysokoscProwizji { get { return _WAWysokoscProwizji; } set { _WAWysokoscProwizji = value; } }

        private Decimal _WAKaraZaZnak;
        public virtual Decimal WAKaraZaZnak { get { return _WAKaraZaZnak; } set { _WAKaraZaZnak = value; } }

        private String _WAAdresKorespondencja;
        public virtual String WAAdresKorespondencja { get { return _WAAdresKorespondencja; } set { _WAAdresKorespondencja = value; } }

        private String _WATelefon;
        public virtual String WATelefon { get { return _WATelefon; } set { _WATelefon = value; } }

        private String _WAFax;
        public virtual String WAFax { get { return _WAFax; } set { _WAFax = value; } }

        private String _WAMail;
        public virtual String WAMail { get { return _WAMail; } set { _WAMail = value; } }

        private String _WAZakresUslug;
        public virtual String WAZakresUslug { get { return _WAZakresUslug; } set { _WAZakresUslug = value; } }

        private Int32 _WARabat;
        /// <summary>
        /// The inclusive bounds 0 and 1 on an Int32 mean only the values 0 and 1 pass when
        /// Enterprise Library validation runs. The setter itself stores any value, such as 5, which
        /// is reported only at validation time.
        /// </summary>
        [RangeValidator(0, RangeBoundaryType.Inclusive, 1, RangeBoundaryType.Inclusive, MessageTemplate = "Invalid related properties value")]
        public virtual Int32 WARabat { get { return _WARabat; } set { _WARabat = value; } }

        private String _AsocjacjaMiejscowosc;
        public String AsocjacjaMiejscowosc { get { return _AsocjacjaMiejscowosc; } set { _AsocjacjaMiejscowosc = value; } }

        #region Pola do wypełnienia na podstawie skojarzonego Biura Regionalnego
        /// <summary>
        /// Starts at 0. Like KodBiuraRegionalnego, nothing in this class fills it from the linked
        /// offices.
        /// </summary>
        private Decimal _WAKredyt;
        public virtual Decimal WAKredyt { get { return _WAKredyt; } set { _WAKredyt = value; } }

        private bool _NowaWersja = false;
        public bool NowaWersja { get { return _NowaWersja; } set { _NowaWersja = value; } }

        private String _KodBiuraRegionalnego;
        public String KodBiuraRegionalnego { get { return _KodBiuraRegionalnego; } set { _KodBiuraRegionalnego = value; } }
        #endregion Pola do wypełnienia na podstawie skojarzonego Biura Regionalnego

        private bool _Koordynator;
        public bool Koordynator { get { return _Koordynator; } set { _Koordynator = value; } }

    }

    /// <summary>
    /// Link between one contractor and one regional office. Constructing it does not add it to the
    /// contractor's set; DodajBiuroRegionalne does that. Both ends can later be set back to null,
    /// as UsunBiuroRegionalne does.
    /// </summary>
    public class Wykonawca_2_BiuroRegionalne : ObiektTrwaly
    {
        private BiuroRegionalne _BiuroRegionalne;
        public BiuroRegionalne BiuroRegionalne
        {
            get { return _BiuroRegionalne; }
            set { _BiuroRegionalne = value; }
        }

        private Wykonawca _Wykonawca;
        public Wykonawca Wykonawca
        {
            get { return _Wykonawca; }
            set { _Wykonawca = value; }
        }

        /// <summary>
        /// Outside code must supply both ends through the public constructor; only subclasses can
        /// start from an empty link.
        /// </summary>
        protected Wykonawca_2_BiuroRegionalne() { }

        public Wykonawca_2_BiuroRegionalne(Wykonawca wykonawca, BiuroRegionalne br)
        {
            _Wykonawca = wykonawca;
            _BiuroRegionalne = br;
        }
    }
}
