/*
 * Defines the contact record and a group of related contractor classes. Kontakt keeps personal and
 * company identifiers, most guarded by Enterprise Library validation attributes, plus owned sets
 * of addresses, e-mail and web addresses, faxes, bank accounts and phones whose items point back
 * to their contact. Clone produces a copy with Uid 0 and every one of those sets rebuilt from
 * per-item clones re-pointed at the copy, leaving the original untouched. KontaktExportowy, Konto,
 * Monter, Pracownik and Projektant extend KontrahentAbst with a few fields, Projektant also
 * keeping both sides of its link to orders in step, and OdbiorcaDokumentow ties a named document
 * recipient to a Klient.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB
{
    /// <summary>
    /// Owned collections are exposed as ISet properties whose setters are mostly private, so
    /// outside code edits those sets in place; only AdresyEmail and AdresyWWW can be replaced
    /// wholesale.
    /// </summary>
    [Serializable]
    public class Kontakt : ObiektTrwaly, ICloneable
    {

        #region Konstruktory
        #endregion


        #region Clone
        /// <summary>
        /// Uid is zeroed on the original only for the moment of MemberwiseClone, so the copy starts
        /// with Uid 0 and the original gets its identity back. MemberwiseClone copies field
        /// references, so every owned set would be shared with the original unless replaced below;
        /// referenced objects such as Waluta, Kraj and Jezyk do stay shared.
        /// </summary>
        public object Clone()
        {
            long o_uid = this.Uid;
            this.Uid = 0;
            Kontakt klon = (Kontakt)MemberwiseClone();
            this.Uid = o_uid;
            // The e-mail and web sets get fresh empty sets first, so the Clear calls below act on
            // the clone's new sets and never on the original's.
            klon._AdresyEmail = new HashSet<AdresEmail>();
            klon._AdresyWWW = new HashSet<AdresWWW>();

            //Adresy
            klon.Adresy = DeepCloneSet<Adres>(Adresy, x => x.Kontakt = klon);

            //Adresy email
            klon.AdresyEmail.Clear();
            // Inside Clone the property still means this object, so the loop reads the original's
            // e-mail addresses; each AdresEmail.Clone returns a new object with Uid 0 whose
            // Kontakt still points at the original contact.
            foreach (AdresEmail e in from o in AdresyEmail 
                                     select (AdresEmail)o.Clone())
            {
                // Re-pointing each cloned child at klon is what makes the copy own its children;
                // without it they would keep referring to the original contact.
                e.Kontakt = klon;
                klon.AdresyEmail.Add(e);
            }

            //AdresWWW
            klon.AdresyWWW.Clear();
            foreach (AdresWWW www in from o in AdresyWWW 
                                     select (AdresWWW)o.Clone())
            {
                www.Kontakt = klon;
                klon.AdresyWWW.Add(www);
            }

            //Faxy
            klon.Faxy = DeepCloneSet<Fax>(Faxy, x => x.Kontakt = klon);

            //RachunkiBankowe
            klon.RachunkiBankowe = DeepCloneSet<RachunekBankowy>(RachunkiBankowe, x => x.Kontakt = klon);

            //Telefony
            klon.Telefony = DeepCloneSet<Telefon>(Telefony, x => x.Kontakt = klon);

            // By here Adresy, Faxy, RachunkiBankowe and Telefony have also been rebuilt through
            // DeepCloneSet with the same re-pointing step, so the clone owns six fresh sets.
            return klon;
        }


        /// <summary>
        /// Builds a new HashSet from per-item clones of original, running clonedItemAction on each
        /// clone before adding it; an empty original gives an empty set, and a null one makes the
        /// LINQ query throw ArgumentNullException.
        /// </summary>
        private static ISet<TItem> DeepCloneSet<TItem>(ISet<TItem> original, Action<TItem> clonedItemAction)
            where TItem : ICloneable
        {
            ISet<TItem> clonedSet = new HashSet<TItem>();
            foreach (TItem i in from x in original
                                select (TItem)x.Clone())
            {
                // The action runs before Add, so each clone already has its new Kontakt by the
                // time it enters the set.
                clonedItemAction(i);
                clonedSet.Add(i);
            }
            return clonedSet;
        }
        #endregion


        #region Pola i właściwości

        #region Adresy
        /// <summary>
        /// Owned addresses; the private setter lets only this class swap the whole set, as Clone
        /// does.
        /// </summary>
        private ISet<Adres> _Adresy = new HashSet<Adres>();


        public virtual ISet<Adres> Adresy
        {
            get
            {
                return _Adresy;
            }
            private set
            {
                _Adresy = value;
            }
        }
        #endregion


        #region Dodatkowe właściwości
        /// <summary>
        /// Kod oznaczający kulturę danego użytkownika
        /// </summary>
        public string KulturaUzytkownika
        {
            // Joins the lower-cased language and country codes: Jezyk.Kod "PL" with Kraj.Kod "DE"
            // gives "pl-de", Jezyk alone gives "pl", and without Jezyk the result is empty even
            // when Kraj is set.
            get
            {
                //jeśli obydwa obiekty nie są null - tworzenie KulturaUżytkownika na podstawie Języka i Kraju
                if ((this._Jezyk != null) && (this._Kraj != null))
                {
                    return String.Format("{0}-{1}", this._Jezyk.Kod.ToLower(), this._Kraj.Kod.ToLower());
                }
                //jeśli tylko język nie jest null
                else if (this._Jezyk != null)
                {
                    return this._Jezyk.Kod.ToLower();
                }
                
                return string.Empty;
            }
        } 
        #endregion


        #region Adresy email
        private ISet<AdresEmail> _AdresyEmail = new HashSet<AdresEmail>();
        public virtual ISet<AdresEmail> AdresyEmail
        {
            get
            {
                return _AdresyEmail;
            }
            set
            {
                _AdresyEmail = value;
            }
        }
        #endregion


        #region Adresy WWW
        private ISet<AdresWWW> _AdresyWWW = new HashSet<AdresWWW>();
        public virtual ISet<AdresWWW> AdresyWWW
        {
            get
            {
                return _AdresyWWW;
            }
            set
            {
                _AdresyWWW = value;
            }
        }
        #endregion


        #region RachunkiBankowe
        private ISet<RachunekBankowy> _RachunkiBankowe = new HashSet<RachunekBankowy>();


        public ISet<RachunekBankowy> RachunkiBankowe
        {
            get
            {
                return _RachunkiBankowe;
            }
            private set
            {
                _RachunkiBankowe = value;
            }
        }
        #endregion


        #region Telefony
        private ISet<Telefon> _Telefony = new HashSet<Telefon>();
        public virtual ISet<Telefon> Telefony
        {
            get
            {
                return _Telefony;
            }
            private set
            {
                _Telefony = value;
            }
        }
        #endregion


        #region Faxy
        private ISet<Fax> _Faxy = new HashSet<Fax>();
        public virtual ISet<Fax> Faxy
        {
            get
            {
                return _Faxy;
            }
            private set
            {
                _Faxy = value;
            }
        }
        #endregion


        #region Nazwa
        private string _Nazwa = "";
        /// <summary>
        /// This length attribute and the ones below only report violations when an Enterprise
        /// Library validator is run over the object; the setters themselves store any string.
        /// </summary>
        [Microsoft.Practices.EnterpriseLibrary.Validation.Validators.StringLengthValidatorAttribute(50, MessageTemplate="Name cannot have more than 50 characters")]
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
        #endregion


        #region Imie
        private string _Imie = "";
        [Microsoft.Practices.EnterpriseLibrary.Validation.Validators.StringLengthValidatorAttribute(50, MessageTemplate = "Name cannot have more than 50 characters")]
        public virtual string Imie
        {
            get
            { 
                return _Imie; 
            }
            set
            { 
                _Imie = value; 
            }
        }
        #endregion


        #region Pesel
        private string _Pesel = "";
        /// <summary>
        /// The empty alternative lets the default "" pass, so a contact validates without a Pesel,
        /// while "123" is reported.
        /// </summary>
        [Microsoft.Practices.EnterpriseLibrary.Validation.Validators.RegexValidatorAttribute(@"^(\d{11})$|^$", MessageTemplate = "Pesel musi składać się z 11-tu cyfr lub być pusty")]
        public virtual string Pesel
        {
            get { return _Pesel; }
            set { _Pesel = value; }
        }
        #endregion


        #region Nip 
        private string _Nip = "";
        //Walidacja tych danych ma sens tylko dla danych z Polski
        [Microsoft.Practices.EnterpriseLibrary.Validation.Validators.StringLengthValidatorAttribute(50, MessageTemplate = "NIP cannot have more than 50 characters")]
        public virtual string Nip
        {
            get
            { 
                return _Nip; 
            }
            set
            { 
                _Nip = value; 
            }
        }
        #endregion


        #region Regon
        private string _Regon = "";
        //Walidacja tych danych ma sens tylko dla danych z Polski

        //Pole to jako jedyne pole wyposażone jest w wyrażenie regularne sprawdzające poprawność regonu
        //pole to może być puste oraz może zawierać regony o maksymalnej długości 50 cyfr
        [Microsoft.Practices.EnterpriseLibrary.Validation.Validators.RegexValidatorAttribute(@"^\d{0,50}$", MessageTemplate = "Regon musi składać się z maksymalnie 50-ciu cyfr.")]
        public virtual string Regon
        {
            get
            { 
                return _Regon; 
            }
            set
            { 
                _Regon = value; 
            }
        }
        #endregion


        #region Powiazany
        private int _Powiazany;
        /// <summary>
        /// The attribute declares 0 as an inclusive lower bound and ignores the upper bound.
        /// </summary>
        [RangeValidator(typeof(decimal), "0.0", RangeBoundaryType.Inclusive, "0.0", RangeBoundaryType.Ignore, MessageTemplate = "Credit must be more than 0.")]
        public virtual int Powiazany
        {
            get
            {
                return _Powiazany;
            }
            set
            {
                _Powiazany = value;
            }
        }
        #endregion

        #region OsobaKontaktowa
        private string _OsobaKontaktowa = "";
        [Microsoft.Practices.EnterpriseLibrary.Validation.Validators.StringLengthValidatorAttribute(50, MessageTemplate = "Contact person cannot have more than 50 characters")]
        public virtual string OsobaKontaktowa
        {
            get
            {
                return _OsobaKontaktowa;
            }
            set
            {
                _OsobaKontaktowa = value;
            }
        }
        #endregion

        #region DokumentTozsamosci
        private string _DokumentTozsamosci = "";
        [Microsoft.Practices.EnterpriseLibrary.Validation.Validators.StringLengthValidatorAttribute(50, MessageTemplate = "Dokument tożsamości cannot have more than 50 characters")]
        public virtual string DokumentTozsamosci
        {
            get
            {
                return _DokumentTozsamosci;
            }
            set
            {
                _DokumentTozsamosci = value;
            }
        }
        #endregion

        #region KapitalZakladowy
        /// <summary>
        /// W wartości zgodnej z walutą wskazaną używaną w kontakcie.
        /// </summary>
        private decimal _KapitalZakladowy;
        public virtual decimal KapitalZakladowy
        {
            get
            {
                return _KapitalZakladowy;
            }
            set
            {
                _KapitalZakladowy = value;
            }
        }
        #endregion

        #region KRS
        private string _KRS = "";
        [Microsoft.Practices.EnterpriseLibrary.Validation.Validators.StringLengthValidatorAttribute(50, MessageTemplate = "KRS cannot have more than 50 characters")]
        public virtual string KRS
        {
            get
            {
                return _KRS;
            }
            set
            {
                _KRS = value;
            }
        }
        #endregion


        #region MiejsceRejestracjiKRS
        private string _MiejsceRejestracjiKRS = "";
        /// <summary>
        /// Miejsce rejestracji KRS, na terenie Polski
        /// </summary>
        public virtual string MiejsceRejestracjiKRS
        {
            get
            {
                return _MiejsceRejestracjiKRS;
            }
            set
            {
                _MiejsceRejestracjiKRS = value;
            }
        }
        #endregion


        #region NazwaFirmy
        private string _NazwaFirmy = "";
        /// <summary>
        /// Company names may run to 250 characters, unlike the 50-character limit on the personal
        /// name fields.
        /// </summary>
        [Microsoft.Practices.EnterpriseLibrary.Validation.Validators.StringLengthValidatorAttribute(250, MessageTemplate = "Name cannot have more than 250 characters")]
        public virtual string NazwaFirmy
        {
            get
            {
                return _NazwaFirmy;
            }
            set
            {
                _NazwaFirmy = value;
            }
        }
        #endregion


        #region Zmiana Kolekcji

        /// <summary>
        /// Raised only through GenerujZdarzenieZmianaKolekcji; nothing in this class fires it when
        /// a set is edited, so code that changes the sets has to call that method itself.
        /// </summary>
        public virtual event EventHandler ZmianaKolekcji;
        /// <summary>
        /// Wywołana w celu powiadomienia pozostałych klas bibliotek, o zmianach w adresach zawartych i
        /// powiązanych kontakcie.
        /// </summary>
        public virtual void GenerujZdarzenieZmianaKolekcji()
        {
            // The null check skips raising when nobody subscribes; handlers get this contact as
            // sender and a null EventArgs, so they cannot read anything from e.
            if (ZmianaKolekcji != null)
            {
                ZmianaKolekcji(this, null);
            }
        }
        #endregion


        #endregion

        #region IdAX
        private string _IdAX = "";
        /// <summary>
        /// ID tego klienta na serwerze Microsoft Dynamics AX.
        /// </summary>
        public string IdAX
        {
            get
            {
                return _IdAX;
            }
            set
            {
                _IdAX = value;
            }
        }
        #endregion

        #region KodGrupyPodatkuAX
        /// <summary>
        /// Starts as null rather than "", so an unset value and an empty one both fall under the
        /// empty case of the rule in the summary.
        /// </summary>
        private string _KodGrupyPodatkuAX;
        /// <summary>
        /// Jeżeli podana wartość niepusta, to wartość ta używana jest na fakturach VAT, a nie wartość powiązana z krajem.
        /// </summary>
        public virtual string KodGrupyPodatkuAX
        {
            get
            {
                return _KodGrupyPodatkuAX;
            }
            set
            {
                _KodGrupyPodatkuAX = value;
            }
        }
        #endregion

        #region TypKsiazkiAdresowej
        /// <summary>
        /// New contacts are typed as Osoba until set otherwise.
        /// </summary>
        private TypKsiazkiAdresowejEnum _TypKsiazkiAdresowej = TypKsiazkiAdresowejEnum.Osoba;
        /// <summary>
        /// Pozwala określić czy pozycja powiązana jest jako firma czy jako osoba
        /// </summary>
        public TypKsiazkiAdresowejEnum TypKsiazkiAdresowej
        {
            get
            {
                return _TypKsiazkiAdresowej;
            }
            set
            {
                _TypKsiazkiAdresowej = value;
            }
        }
        #endregion

        #region KodGrupyOdbiorcow
        private string _KodGrupyOdbiorcow = "";
        public string KodGrupyOdbiorcow
        {
            get
            {
                return _KodGrupyOdbiorcow;
            }
            set
            {
                _KodGrupyOdbiorcow = value;
            }
        }
        #endregion

        #region DrukujDaneNaEtykiecieProdukcyjnej
        private bool _DrukujDaneNaEtykiecieProdukcyjnej;
        /// <summary>
        /// Flaga informujaca czy na etykiecie produkcyjnej na odwrocie ma byc drukowany 
        /// pelny adres wysylki (flaga ustawiona) czy nazwa kontahenta (flaga nieustawiona),
        /// gdy zamowienie jest Info Produkcja.
        /// </summary>
        public bool DrukujDaneNaEtykiecieProdukcyjnej
        {
            get
            {
                return _DrukujDaneNaEtykiecieProdukcyjnej;
            }
            set
            {
                _DrukujDaneNaEtykiecieProdukcyjnej = value;
            }
        }
        #endregion

        #region KodKontaktu
        /// <summary>
        /// No initial value, so KodKontaktu is null until assigned.
        /// </summary>
        private string _KodKontaktu;
        public string KodKontaktu
        {
            get { return _KodKontaktu; }
            set { _KodKontaktu = value; }
        } 
        #endregion

        #region Aktywny
        private bool _Aktywny;
        public virtual bool Aktywny
        {
            get
            {
                return _Aktywny;
            }
            set
            {
                _Aktywny = value;
            }
        }
        #endregion

        #region Waluta
        private Waluta _Waluta;
        public virtual Waluta Waluta
        {
            get
            {
                return _Waluta;
            }
            set
            {
                _Waluta = value;
            }
        }
        #endregion

        #region Kraj
        /// <summary>
        /// Kraj and Jezyk feed KulturaUzytkownika; Clone copies only the references.
        /// </summary>
        private Kraj _Kraj;
        public virtual Kraj Kraj
        {
            get
            {
                return _Kraj;
            }
            set
            {
                _Kraj = value;
            }
        }
        #endregion

        #region Jezyk
        private Jezyk _Jezyk;
        public virtual Jezyk Jezyk
        {
            get
            {
                return _Jezyk;
            }
            set
            {
                _Jezyk = value;
            }
        } 
        #endregion


        #region Funkcje przesłonięte
        public override string ToString()
        {
            // Joins Imie and Nazwa with one space; an empty Imie leaves a leading space, and a
            // null field formats as nothing.
            return String.Format("{0} {1}", this._Imie, this._Nazwa);
        }
        #endregion
    }


    /// <summary>
    /// Adds only an active flag to the members inherited from KontrahentAbst.
    /// </summary>
    public class KontaktExportowy : KontrahentAbst
    {
        #region Pola
        private bool _Aktywny;
        #endregion

        #region Właściwości
        public virtual bool Aktywny 
        {
            get 
            { 
                return _Aktywny; 
            }
            set 
            { 
                _Aktywny = value; 
            }
        }
        #endregion
    }

    /// <summary>
    /// Declares no members of its own beyond those of KontrahentAbst.
    /// </summary>
    public class Konto : KontrahentAbst
    {
    }

    /// <summary>
    /// Adds an active flag and the codes KodUmowyWA and Kod, which start as false and null.
    /// </summary>
    public class Monter : KontrahentAbst
    {
        #region Pola
        private bool _Aktywny;
        private string _KodUmowyWA;
        private string _Kod;
        #endregion

        #region Właściwości
        public virtual bool Aktywny 
        {
            get 
            { 
                return _Aktywny; 
            }
            set 
            { 
                _Aktywny = value; 
            }
        }
        public virtual string KodUmowyWA
        {
            get
            {
                return _KodUmowyWA;
            }
            set
            {
                _KodUmowyWA = value;
            }
        }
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
        #endregion
    }

    /// <summary>
    /// Klasa, która odpowiedzialna jest za wskazanie odbiorcy dokumentów.
    /// Klasa ta nie posiada funkcji przesłoniętej ToString.
    /// </summary>
    public class OdbiorcaDokumentow
    {
        #region Konstruktory
        /// <summary>
        /// Konstruktor bezparametrowy, używany przez system NHibernate do wczytywania wszelkich informacji. Konstruktor ten nie
        /// powinien być używany przez programistów pisanych aplikacji.
        /// </summary>
        protected OdbiorcaDokumentow()
        { }

        /// <summary>
        /// Tworzy obiekt, który wyznacza klienta odbierającego dokumenty.
        /// </summary>
        /// <param name="_K">Wskazuje klienta, który ma zostać uznany za odbiorcę dokumentów.
        /// Może przyjmować wartość null.</param>
        public OdbiorcaDokumentow(Klient _K)
        { _Klient = _K; }
        #endregion


        #region Pola i właściwości
        #region Uid
        /// <summary>
        /// Own identifier, since this class does not derive from ObiektTrwaly; being protected, it
        /// cannot be read or set by outside code directly.
        /// </summary>
        private Int64 _Uid;
        /// <summary>
        /// Pozwala zidentyfikować dokładnie dany obiekt z bazy danych.
        /// </summary>
        protected virtual Int64 Uid
        {
            get
            {
                return _Uid;
            }
            set
            {
                _Uid = value;
            }
        }
        #endregion

        #region Nazwa
        private string _Nazwa = "";
        /// <summary>
        /// Requires 1 to 50 characters, so the default "" is reported by validation until a name is
        /// given.
        /// </summary>
        [Microsoft.Practices.EnterpriseLibrary.Validation.Validators.StringLengthValidatorAttribute(1, 50, MessageTemplate = "Name relationship with Kontakt requires a length of 1 to 50 characters.")]
        public virtual string Nazwa
        {
            get
            { return _Nazwa; }
            set
            { _Nazwa = value; }
        }
        #endregion



        #region Klient
        private Klient _Klient;
        /// <summary>
        /// The constructor accepts a null Klient, but this attribute reports it on validation; the
        /// internal setter means only this assembly can change the client after construction.
        /// </summary>
        [Microsoft.Practices.EnterpriseLibrary.Validation.Validators.NotNullValidatorAttribute(MessageTemplate = "Klient musi być wskazany")]
        public virtual Klient Klient
        {
            get { return _Klient; }
            internal set { _Klient = value; }
        }
        #endregion

        #endregion
    }

    /// <summary>
    /// Adds an active flag, NumerZakladuKompletacji and Stanowisko; the two strings start as null.
    /// </summary>
    public class Pracownik : KontrahentAbst
    {

        #region Pola
        private bool _Aktywny;
        private string _NumerZakladuKompletacji;
        private string _Stanowisko;
        #endregion

        #region Właściwości
        public virtual bool Aktywny
        {
            get
            {
                return _Aktywny;
            }
            set
            {
                _Aktywny = value;
            }
        }
        public virtual string NumerZakladuKompletacji
        {
            get
            {
                return _NumerZakladuKompletacji;
            }
            set
            {
                _NumerZakladuKompletacji = value;
            }
        }
        public virtual string Stanowisko
        {
            get
            {
                return _Stanowisko;
            }
            set
            {
                _Stanowisko = value;
            }
        }

        #endregion
    }

    /// <summary>
    /// Keeps both ends of the designer-order link in step: DodajZamowienie and UsunZamowienie
    /// change Zamowienie.Projektant together with membership in _Zamowienia, and DajZamowienia
    /// hands out a copy.
    /// </summary>
    [Serializable]
    public class Projektant : KontrahentAbst
    {
        #region Pola i właściwości

        #region Aktywny
        private bool _Aktywny;
        public virtual bool Aktywny
        {
            get
            {
                return _Aktywny;
            }
            set
            {
                _Aktywny = value;
            }
        }
        #endregion

        #region KodUmowyWA
        private string _KodUmowyWA;
        public virtual string KodUmowyWA
        {
            get
            {
                return _KodUmowyWA;
            }
            set
            {
                _KodUmowyWA = value;
            }
        }
        #endregion

        #region Kod
        private string _Kod;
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
        #endregion

        #region Zamowienia
        private ISet<Zamowienie> _Zamowienia = new HashSet<Zamowienie>();
        [Microsoft.Practices.EnterpriseLibrary.Validation.Validators.NotNullValidatorAttribute(MessageTemplate = "Zamówienia nie może być null")]
        protected virtual ISet<Zamowienie> Zamowienia
        {
            get
            {
                return _Zamowienia;
            }
            set
            {
                _Zamowienia = value;
            }
        }

        /// <summary>
        /// Returns false and changes nothing when the order is already here or already has any
        /// designer, so moving an order between designers needs UsunZamowienie on the old one
        /// first; a null order passes Contains and then throws at the Projektant read.
        /// </summary>
        internal virtual bool DodajZamowienie(Zamowienie _Zam)
        {
            if (_Zamowienia.Contains(_Zam))
            {
                return false;
            }

            if (_Zam.Projektant != null)
            {
                return false;
            }

            // The back-reference is set first, then the order joins the set, so after a true
            // result both sides agree.
            _Zam.Projektant = this;
            _Zamowienia.Add(_Zam);

            return true;
        }

        /// <summary>
        /// Clears the order's Projektant only when this designer holds it, so an order belonging to
        /// another designer is left alone.
        /// </summary>
        internal virtual bool UsunZamowienie(Zamowienie _Zam)
        {
            if (!_Zamowienia.Contains(_Zam))
            {
                return false;
            }

            _Zam.Projektant = null;
            _Zamowienia.Remove(_Zam);

            return true;
        }

        /// <summary>
        /// A copy of the set: changes to it leave the designer's orders untouched, which change
        /// only through the two internal methods.
        /// </summary>
        public virtual ISet<Zamowienie> DajZamowienia()
        {
            return new HashSet<Zamowienie>(_Zamowienia);
        } 
        #endregion

        #endregion
    }
}
