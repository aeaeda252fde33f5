/*
 * Holds the header data of an order: numbering and version links to a parent, client, realization
 * state, dates, stored price and value totals, and communication and e-mail details. Most members
 * are stored values that callers compute and assign. NumerStr is built once from Numer and Rok and
 * then cached, Rok follows the year of DataWystawienia, SumaRozliczen and WartoscDoZaplaty are
 * recalculated from the protected settlement set on every read, and the StanRealizacji setter
 * raises notification flags when a sender e-mail is known.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;



using com.qualelix.System7.Obiekt.Statusy;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace com.qualelix.System7.LB
{
    /// <summary>
	/// Obiekt Zamowienie Krotkie.
	/// </summary>
	public class ZamowienieKrotkie : com.qualelix.System7.Obiekt.ObiektTrwaly
	{
        #region ctor
		
        public ZamowienieKrotkie()
        {
        }
		
        #endregion

        #region Private fields

        /// <summary>
        /// Starting empty means the first NumerStr read builds the number text.
        /// </summary>
        private string _NumerStr = "";
        private string _PrefixNumeru = "";

        private Klient _Klient;

        private long _Rok;

        /// <summary>
        /// VAT direction starts at 1 for a new order; this class attaches no meaning to the value.
        /// </summary>
        private int _KierunekVat = 1;

        /// <summary>
        /// A new order starts in ProjektUmowy and Oczekiwanie; setting the initial state through
        /// the field bypasses the notification logic in the StanRealizacji setter.
        /// </summary>
        private StanRealizacji _StanRealizacji = StanRealizacji.ProjektUmowy;

        protected StatusyWykonaniaEnum _StatusWykonania = StatusyWykonaniaEnum.Oczekiwanie;

        /// <summary>
        /// The Pozycji and Montazu pairs below are only stored here, so keeping base prices,
        /// discounts, surcharges and final values consistent with each other is left to the caller.
        /// </summary>
        private decimal _CenaBazowaPozycji;
        private decimal _CenaBazowaMontazu;

        private decimal _SumaRabatowPozycji;
        private decimal _SumaRabatowMontazu;

        private decimal _SumaDoplatPozycji;
        private decimal _SumaDoplatMontazu;

        private decimal _CenaPozycjiPoRabatach;
        private decimal _CenaMontazuPoRabatach;

        private decimal _CenaPozycjiPoDoplatach;
        private decimal _CenaMontazuPoDoplatach;

        private decimal _WartoscPozycji;
        private decimal _WartoscMontazu;

        /// <summary>
        /// Both dates default to the local DateTime.Now at construction, so Rok reports that year
        /// until DataWystawienia is changed.
        /// </summary>
        private DateTime _DataWystawienia = DateTime.Now;
        private DateTime _DataRealizacji = (DateTime.Now);

        /// <summary>
        /// Identyfikator asocjacyjny "rodzica"
        /// </summary>
        private long? _RodzicNumer;
        /// <summary>
        /// Together with _RodzicNumer these identify the earlier version of the document; all three
        /// start null.
        /// </summary>
        private long? _RodzicRok;
        private long? _RodzicNumerBazy;
       
        /// <summary>
        /// Communication texts start as empty strings, while the e-mail addresses and DataWyslania
        /// start null.
        /// </summary>
        private string _StanKomunikacji = "";        
        private string _HistoriaKomunikacji = "";

        private DateTime? _DataWyslania;

        #endregion

        #region Public properties

        /// <summary>
		/// 
		/// </summary>
        public virtual string NumerStr
        {
            get
            {
                // The text is built only when empty and then cached, so later changes to Numer or
                // DataWystawienia do not update it; assigning null or an empty string makes the
                // next read rebuild it. For example Numer 15 read in year Y gives "15/Y".
                if (String.IsNullOrEmpty(_NumerStr))
                    _NumerStr = Numer.ToString() + "/" + Rok.ToString();
                return this._NumerStr; 
            }
            set 
            { 
                this._NumerStr = value; 
            }
        }

        /// <summary>
		/// Prefix numeru zamowienia w systemie D6
		/// </summary>
        public virtual string PrefixNumeru
        {
			get { return this._PrefixNumeru; }
			set { this._PrefixNumeru = value; }
		}

        /// <summary>
        /// 
        /// </summary>
		public virtual long Numer
        {
            get;
            set;
		}
        /// <summary>
        /// Pozostala część numeru zapisana na imnym polu
        /// </summary>
        public virtual long Rok
        {
            get
            {
                // Reads the year of DataWystawienia each time, so changing the issue date changes
                // Rok and any NumerStr built afterwards.
                return this.DataWystawienia.Year;
            }
            set
            {
                this._Rok = value; 
            }
        }
        /// <summary>
        /// Rok pierwszej wersji zamowienia :)
        /// </summary>
        public virtual long RokWystawieniaZamowienia
        {
            get
            {
                // Reading this property also writes that year into _Rok.
                this._Rok = this.DataWystawienia.Year; 
                return this._Rok;
            }
        }

        /// <summary>
		/// Bazowy identyfikator numerycznego zamowienia
		/// </summary>
        public virtual long NumerBazy
        {
            get;
            set;
        }

        /// <summary>
        /// 
        /// </summary>
        [NotNullValidator(MessageTemplate = "Klient musi być przypisany")]
        public virtual Klient Klient
        {
            get { return this._Klient; }
            set { this._Klient = value; }
        }

        /// <summary>
        /// KierunekVat and StanRealizacji are not virtual, unlike most properties here, so
        /// subclasses cannot override them.
        /// </summary>
        public int KierunekVat
        {
            get { return this._KierunekVat; }
            set { this._KierunekVat = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        public StanRealizacji StanRealizacji
        {
            get { return this._StanRealizacji; }
            set 
            {
                this._StanRealizacji = value;

                // Notification flags are raised only when NadawcaEmail is non-empty at the moment
                // the state is set, so the sender e-mail must be assigned first. The flags are
                // only ever set to true here; moving to another state does not clear them.
                if (!string.IsNullOrEmpty(this._NadawcaEmail))
                {
                    // With a sender e-mail present, setting SkierowaneDoProdukcji sets
                    // WyslijPowiadomienieSkierowaneDoProdukcji, and a later GotoweDoOdbioru sets
                    // WyslijPowiadomienieGotoweDoOdbioru while the first flag stays true.
                    if (this._StanRealizacji == com.qualelix.System7.LB.StanRealizacji.SkierowaneDoProdukcji)
                        this.WyslijPowiadomienieSkierowaneDoProdukcji = true;
                    if (this._StanRealizacji == com.qualelix.System7.LB.StanRealizacji.GotoweDoOdbioru)
                        this.WyslijPowiadomienieGotoweDoOdbioru = true;
                }
            }
        }

        /// <summary>
        /// Plain auto-properties; nothing in this class resets them.
        /// </summary>
        public bool WyslijPowiadomienieSkierowaneDoProdukcji
        {
            get;
            set;
        }

        public bool WyslijPowiadomienieGotoweDoOdbioru
        {
            get;
            set;
        }

        /// <summary>
        /// 
        /// </summary>
        public virtual StatusyWykonaniaEnum StatusWykonania
        {
            get { return this._StatusWykonania; }
            set { this._StatusWykonania = value; }
        }

        public virtual int TrybRealizacji
        {
            get;
            set;
        }

        /// <summary>
        /// 0 - nie określony, 1 - 3 dni, na produkcji
        /// 2 - 3 dni, dostawa
        /// 3 - 5 dni, produkcji
        /// 4 - 5 dni, dostawa"
        /// </summary>
        public virtual int HarmonogramRealizacji
        {
            // Any int is accepted; nothing here restricts the value to the listed codes 0 to 4.
            get;
            set;
        }

        /// <summary>
        /// Suma wartości rozliczeń zamówienia
        /// bez zaliczek udzielonych przez klienta
        /// </summary>
        private decimal _SumaRozliczen;
        public virtual decimal SumaRozliczen
        {
            get
            {
                // Recomputed on each read: the field is zeroed and the Wartosc of every settlement
                // added, so an empty set gives 0 and the field only caches the last result. If
                // RozliczeniaZamowienia were replaced by null the loop would throw.
                _SumaRozliczen = 0;
                foreach (RozliczenieZamowienia rz in this.RozliczeniaZamowienia)
                    _SumaRozliczen += rz.Wartosc;
                return this._SumaRozliczen;
            }
        }

        /// <summary>
        /// Wartość do zapłaty obliczana jako różnica wartości zamówienia i zaliczek
        /// </summary>
        public decimal WartoscDoZaplaty
        {
            get
            {
                // Example: WartoscBruttoZUwzgTrybuRealiz 1000 with settlements 300 and 200 gives
                // 500; the result turns negative when settlements exceed the gross value, and it
                // relies on WartoscBruttoZUwzgTrybuRealiz having been assigned, since this class
                // never computes it.
                return this.WartoscBruttoZUwzgTrybuRealiz - this.SumaRozliczen;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public virtual DateTime DataWystawienia
        {
			get { return this._DataWystawienia; }
			set { this._DataWystawienia = value; }
		}

        /// <summary>
        /// 
        /// </summary>
        public virtual DateTime DataRealizacji
        {
            get { return this._DataRealizacji; }
            set { this._DataRealizacji = value; }
        }

        /// <summary/>
        protected virtual ISet<RozliczenieZamowienia> RozliczeniaZamowienia
        {
            // Protected, so outside code reaches the settlements only through SumaRozliczen and
            // WartoscDoZaplaty.
            get { return this._RozliczeniaZamowienia; }
            set { this._RozliczeniaZamowienia = value; }
        }

        /// <summary>
        /// Starts as an empty HashSet so the sum works on a new order without any settlements.
        /// </summary>
        private ISet<RozliczenieZamowienia> _RozliczeniaZamowienia = new HashSet<RozliczenieZamowienia>();

        /// <summary>
        /// Wersja dokumentu - numer kolejny
        /// Jeżeli mamy aneks do zamówienia 1/12, to będzie miał wersję 2
        /// </summary>
        public virtual int Wersja
        {
            get { return this._Wersja; }
            set { this._Wersja = value; }
        }
        private int _Wersja;

        /// <summary>
        /// Identyfikator asocjacyjny "rodzica" wczesniejszej wersji dokumentu
        /// </summary>
        public virtual long? RodzicNumer
        {
            get { return this._RodzicNumer; }
            set { this._RodzicNumer = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        public virtual long? RodzicRok
        {
            get { return this._RodzicRok; }
            set { this._RodzicRok = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        public virtual long? RodzicNumerBazy
        {
            get { return this._RodzicNumerBazy; }
            set { this._RodzicNumerBazy = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        public virtual string StanKomunikacji
        {
            get { return this._StanKomunikacji; }
            set { this._StanKomunikacji = value; }
        }

        /// <summary>
        /// Historia komunikacji, najbardziej aktualny wpis jest na koncu
        /// Poszczegolne wpisy rozdzielone sa wierszami
        /// </summary>
        public virtual string HistoriaKomunikacji
        {
            get { return this._HistoriaKomunikacji; }
            set { this._HistoriaKomunikacji = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        public virtual string NadawcaEmail
        {
            get { return this._NadawcaEmail; }
            set { this._NadawcaEmail = value; }
        }
        /// <summary>
        /// Starts null; the StanRealizacji setter treats both null and empty as no sender.
        /// </summary>
        private string _NadawcaEmail;

        /// <summary>
        /// 
        /// </summary>
        public virtual string OdbiorcaEmail
        {
            get { return this._OdbiorcaEmail; }
            set { this._OdbiorcaEmail = value; }
        }
        private string _OdbiorcaEmail;

        /// <summary>
        /// 
        /// </summary>
        public virtual DateTime? DataWyslania
        {
            get { return this._DataWyslania; }
            set { this._DataWyslania = value; }
        }

        public virtual decimal CenaBazowaPozycji
        {
            get { return this._CenaBazowaPozycji; }
            set { this._CenaBazowaPozycji = value; }
        }

        public virtual decimal CenaBazowaMontazu
        {
            get { return this._CenaBazowaMontazu; }
            set { this._CenaBazowaMontazu = value; }
        }

        public virtual decimal SumaRabatowPozycji
        {
            get { return this._SumaRabatowPozycji; }
            set { this._SumaRabatowPozycji = value; }
        }

        public virtual decimal SumaRabatowMontazu
        {
            get { return this._SumaRabatowMontazu; }
            set { this._SumaRabatowMontazu = value; }
        }

        public virtual decimal SumaDoplatPozycji
        {
            get { return this._SumaDoplatPozycji; }
            set { this._SumaDoplatPozycji = value; }
        }

        public virtual decimal SumaDoplatMontazu
        {
            get { return this._SumaDoplatMontazu; }
			// The setter is private, so outside code can read SumaDoplatMontazu but not assign it.
			private set { this._SumaDoplatMontazu = value; }
		}

        public virtual decimal CenaPozycjiPoRabatach
        {
            get { return this._CenaPozycjiPoRabatach; }
            set { this._CenaPozycjiPoRabatach = value; }
        }

        public virtual decimal CenaMontazuPoRabatach
        {
            get { return this._CenaMontazuPoRabatach; }
            set { this._CenaMontazuPoRabatach = value; }
        }

        public virtual decimal CenaPozycjiPoDoplatach
        {
            get { return this._CenaPozycjiPoDoplatach; }
            set { this._CenaPozycjiPoDoplatach = value; }
        }

        public virtual decimal CenaMontazuPoDoplatach
        {
            get { return this._CenaMontazuPoDoplatach; }
            set { this._CenaMontazuPoDoplatach = value; }
        }

        public virtual decimal WartoscPozycji
        {
            get { return this._WartoscPozycji; }
            set { this._WartoscPozycji = value; }
        }

        public virtual decimal WartoscMontazu
        {
            get { return this._WartoscMontazu; }
            set { this._WartoscMontazu = value; }
        }

        /// <summary>
        /// The net, gross, PoRabatach and ZUwzgTrybuRealiz totals are stored as assigned; none is
        /// derived here from the Pozycji and Montazu values.
        /// </summary>
        public virtual decimal WartoscNetto
        {
            get { return this._WartoscNetto;}
            set { this._WartoscNetto = value; }
        }
        private decimal _WartoscNetto;

        public virtual decimal WartoscBrutto
        {
            get { return this._WartoscBrutto; }
            set { this._WartoscBrutto = value; }
        }
        private decimal _WartoscBrutto;

        public virtual decimal WartoscNettoPoRabatach
        {
            get { return this._WartoscNettoPoRabatach; }
            set { this._WartoscNettoPoRabatach = value; }
        }
        private decimal _WartoscNettoPoRabatach;

        public virtual decimal WartoscBruttoPoRabatach
        {
            get { return this._WartoscBruttoPoRabatach; }
            set { this._WartoscBruttoPoRabatach = value; }
        }
        private decimal _WartoscBruttoPoRabatach;

        /// <summary>
        /// The brutto counterpart below is the only stored total that feeds a derived value,
        /// WartoscDoZaplaty.
        /// </summary>
        public virtual decimal WartoscNettoZUwzgTrybuRealiz
        {
            get { return this._WartoscNettoZUwzgTrybuRealiz; }
            set { this._WartoscNettoZUwzgTrybuRealiz = value; }
        }
        private decimal _WartoscNettoZUwzgTrybuRealiz;

        public virtual decimal WartoscBruttoZUwzgTrybuRealiz
        {
            get { return this._WartoscBruttoZUwzgTrybuRealiz; }
            set { this._WartoscBruttoZUwzgTrybuRealiz = value; }
        }
        private decimal _WartoscBruttoZUwzgTrybuRealiz;

        /// <summary>
        /// Ustawienie na true przesunie zamowienie do dzialu technologow do ponownego sprawdzenia
        /// </summary>
        public bool DoSprawdzeniaPrzezTechnologa { get; set; }

        /// <summary>
        /// Ile minut pracy technologa wyciernia zamowienie co trafia na weryfikacje po statusie Draft
        /// </summary>
        public int LiczbaMinutPracyTechnologa { get; set; }
        /// <summary>
        /// Symbol zlecenia produkcyjnego w Ekspresie
        /// ZamowienieKrotki.KodEkspresu
        /// </summary>
        public string KodEkspresu { get; set; }

        /// <summary>
        /// Warunek aktualizacji
        /// </summary>
        public string Znacznik { get; set; }

        #endregion
    }
}
