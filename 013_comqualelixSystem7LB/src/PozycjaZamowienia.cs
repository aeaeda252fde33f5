/*
 * Models one order line: what it refers to, its quantities, prices and stored money values, and
 * four owned child sets (specifications, line VAT, assembly VAT, discounts and surcharges). Each
 * add method sets the child's back-reference to this line, and the discount, surcharge and VAT
 * remove methods clear that reference again. The Daj* methods return new HashSet copies, so
 * callers can remove children while looping over the result. WykonajKopie builds a separate
 * snapshot line and fills it through KopiujZ; OdtworzZKopii empties this line's child sets and
 * then copies the snapshot back through KopiujZ. Dane can be stored compressed and read back
 * through the Zipper helper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using com.qualelix.System7.Interfejsy;
using com.qualelix.krk;
using com.qualelix.krk.Contracts;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace com.qualelix.System7.LB
{
    /// <summary>
    /// Pozycja zamówienia
    /// </summary>
    public class PozycjaZamowienia : PozycjaZalacznika, IKopiowalny
    {
        /// <summary>
        /// Backing field for the overridden ZalacznikZamowienia property; the internal constructor
        /// fills it and WykonajKopie passes it to the snapshot.
        /// </summary>
        private ZalacznikZamowienia _ZalacznikZamowienia;
        private Element _Element;
        /// <summary>
        /// Holds either plain text or the compressed text written by UstawDaneJakoSkompresowane;
        /// nothing in the field shows which form it is in.
        /// </summary>
        private string _Dane;
        private DefinicjaVat _DefinicjaVatPozycji;
        private DefinicjaVat _DefinicjaVatMontazu;
        private Waluta _Waluta;
        private JednostkaMiary _JednostkaMiary;
        private decimal _IloscJednostkowa;
        private int _Licznosc;
        private decimal _IloscCalkowita;
        private decimal _CenaBazowaPozycji;
        private decimal _CenaBazowaMontazu;
        private decimal _WartoscRabatowPozycji;
        private decimal _WartoscRabatowMontazu;
        private decimal _WartoscDoplatPozycji;
        private decimal _WartoscDoplatMontazu;
        private decimal _WartoscPozycjiPoRabatach;
        private decimal _WartoscMontazuPoRabatach;
        private decimal _WartoscPozycjiPoDoplatach;
        private decimal _WartoscPozycjiEkspres;
        private decimal _WartoscPozycjiPoDoplatachBrutto;
        private decimal _WartoscMontazuPoDoplatach;
        private decimal _CenaKoncowaPozycji;
        private decimal _CenaKoncowaMontazu;
        private decimal _WartoscVatPozycji;
        private decimal _WartoscVatPozycjiPoRabacie;
        private decimal _WartoscVatPozycjiPoDoplatach;
        private decimal _WartoscVatPozycjiEkspres;
        private decimal _WartoscVatMontazu;
        private decimal _WartoscVatMontazuPoRabacie;
        /// <summary>
        /// Changed step by step by DodajSpecyfikacje and UsunSpecyfikacje and set to 0 by
        /// WyczyscSpecyfikacje, but it can also be assigned directly, and KopiujZ overwrites it.
        /// </summary>
        private decimal _WartoscPozycji;
        private decimal _WartoscMontazu;
        private byte[] _Obrazek;
        private decimal _Waga;
        private long _NumerDostawy;
        private Monter _Monter;

        /// <summary>
        /// Snapshot made by WykonajKopie; while it is null, OdtworzZKopii does nothing.
        /// </summary>
        private PozycjaZamowienia _Kopia;

        /// <summary>
        /// Dostęp do zamówienia
        /// </summary>
        [NotNullValidator(MessageTemplate = "ZalacznikZamowienia musi być wskazany")]
        public override ZalacznikZamowienia ZalacznikZamowienia
        {
            // The NotNullValidator only reports a null during validation; this setter and the
            // internal constructor still accept null.
            get { return _ZalacznikZamowienia; }
            set { _ZalacznikZamowienia = value; }
        }

        /// <summary>
        /// Whether an item counts as a duplicate depends on how SpecyfikacjaPozycjiZamowienia
        /// defines equality, because HashSet.Add uses it.
        /// </summary>
        private ISet<SpecyfikacjaPozycjiZamowienia> _Specyfikacje = new HashSet<SpecyfikacjaPozycjiZamowienia>();

        protected ISet<SpecyfikacjaPozycjiZamowienia> Specyfikacje
        {
            get { return _Specyfikacje; }
            set { _Specyfikacje = value; }
        }

        /// <summary>
        /// Dodaje specyfikację. Zmienia <see cref="WartoscPozycji"/>
        /// </summary>
        /// <param name="pozycja"></param>
        /// <returns></returns>
        public virtual bool DodajSpecyfikacje(SpecyfikacjaPozycjiZamowienia pozycja)
        {
            // A null argument throws here, before the item is changed or the set is touched.
            Throw.If.ArgumentIsNull(pozycja, "pozycja");
            // The back-reference is set before Add, so an item that is already in the set still
            // ends up pointing at this line even though the method returns false.
            pozycja.PozycjaZamowienia = this;
            if (_Specyfikacje.Add(pozycja))
            {
                // Only a newly added item raises the total: a line worth 100 plus an item worth 10
                // becomes 110, and adding the same item again returns false and leaves 110.
                WartoscPozycji += pozycja.Wartosc;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Usuwa specyfikację. Zmienia <see cref="WartoscPozycji"/>
        /// </summary>
        /// <param name="pozycja"></param>
        /// <returns></returns>
        public virtual bool UsunSpecyfikacje(SpecyfikacjaPozycjiZamowienia pozycja)
        {
            Throw.If.ArgumentIsNull(pozycja, "pozycja");
            // Returns false and leaves the total unchanged when the item is not in the set.
            if (!_Specyfikacje.Remove(pozycja))
                return false;
            // Subtracts the item's current Wartosc, not the value it had when added. An item added
            // at 10 and later changed to 15 lowers the total by 15 when removed.
            WartoscPozycji -= pozycja.Wartosc;
            return true;
        }

        /// <summary>
        /// Zwraca arkusz specyfikacji pozycji
        /// </summary>
        /// <returns></returns>
        public ISet<SpecyfikacjaPozycjiZamowienia> DajSpecyfikacje()
        {
            // A copy of the set, so removing through UsunSpecyfikacje inside a loop over the
            // result does not change the collection being looped over.
            return new HashSet<SpecyfikacjaPozycjiZamowienia>(_Specyfikacje);
        }

        /// <summary>
        /// Czyści arkusz specyfikacji pozycji
        /// </summary>
        /// <returns></returns>
        public virtual bool WyczyscSpecyfikacje()
        {
            _Specyfikacje.Clear();
            // Sets the total to 0 outright instead of subtracting each item, so any part of
            // WartoscPozycji that was assigned directly is lost as well.
            WartoscPozycji = 0;
            return true;
        }

        /// <summary>
        /// Element, którego produkcję wystawiono na pozycji zamówienia
        /// </summary>
        public virtual Element Element
        {
            get { return _Element; }
            set { _Element = value; }
        }

        /// <summary>
        /// Dane obiektu
        /// </summary>
        public virtual string Dane
        {
            get { return _Dane; }
            set { _Dane = value; }
        }

        /// <summary>
        /// Definicja stawki vat na pozycji
        /// </summary>
        public virtual DefinicjaVat DefinicjaVatPozycji
        {
            get { return _DefinicjaVatPozycji; }
            set { _DefinicjaVatPozycji = value; }
        }

        /// <summary>
        /// Definicja stawki vat montażu na pozycji
        /// </summary>
        public virtual DefinicjaVat DefinicjaVatMontazu
        {
            get { return _DefinicjaVatMontazu; }
            set { _DefinicjaVatMontazu = value; }
        }

        /// <summary>
        /// Waluta pozycji zamówienia
        /// </summary>
        public virtual Waluta Waluta
        {
            get { return _Waluta; }
            set { _Waluta = value; }
        }

        /// <summary>
        /// Jednostka miary pozycji
        /// </summary>
        public virtual JednostkaMiary JednostkaMiary
        {
            get { return _JednostkaMiary; }
            set { _JednostkaMiary = value; }
        }
        /// <summary>
        /// VAT entries for the product part of the line; each one is created only through
        /// DodajVatPozycji with this line as its owner.
        /// </summary>
        private ISet<VatPozycjiZamowienia> _VatPozycji = new HashSet<VatPozycjiZamowienia>();
        protected virtual ISet<VatPozycjiZamowienia> VatPozycji
        {
            get { return _VatPozycji; }
            private set { _VatPozycji = value; }
        }

        /// <summary>
        /// Dodanie vatu pozycji
        /// </summary>
        /// <returns></returns>
        public virtual VatPozycjiZamowienia DodajVatPozycji()
        {
            // The new entry starts without KodVat or Wartosc; the caller fills them in, as KopiujZ
            // does.
            VatPozycjiZamowienia _VV = new VatPozycjiZamowienia(this);
            _VatPozycji.Add(_VV);
            return _VV;
        }

        /// <summary>
        /// Usunięcie vatu pozycji
        /// </summary>
        /// <param name="_V"></param>
        /// <returns></returns>
        public virtual bool UsunVatPozycji(VatPozycjiZamowienia _V)
        {
            // The Contains check comes first, so an entry that belongs to another line keeps its
            // owner reference.
            if (!_VatPozycji.Contains(_V)) return false;
            _V.PozycjaZamowienia = null;
            _VatPozycji.Remove(_V);
            return true;
        }

        /// <summary>
        /// Zwraca arkusz vatu pozycji
        /// </summary>
        /// <returns></returns>
        public virtual ISet<VatPozycjiZamowienia> DajVatPozycji()
        {
            // Copy of the set, used by OdtworzZKopii to remove entries while looping.
            return new HashSet<VatPozycjiZamowienia>(_VatPozycji);
        }
        /// <summary>
        /// VAT entries for the assembly part of the line, managed the same way as the line VAT set.
        /// </summary>
        private ISet<VatMontazuPozycjiZamowienia> _VatMontazu = new HashSet<VatMontazuPozycjiZamowienia>();
        protected virtual ISet<VatMontazuPozycjiZamowienia> VatMontazu
        {
            get { return _VatMontazu; }
            private set { _VatMontazu = value; }
        }

        /// <summary>
        /// Dodanie vatu montażu
        /// </summary>
        /// <returns></returns>
        public virtual VatMontazuPozycjiZamowienia DodajVatMontazuPozycji()
        {
            // Like DodajVatPozycji, this returns an entry with only its owner set.
            VatMontazuPozycjiZamowienia _VV = new VatMontazuPozycjiZamowienia(this);
            _VatMontazu.Add(_VV);
            return _VV;
        }

        /// <summary>
        /// Usunięcie vatu montażu
        /// </summary>
        /// <param name="_V"></param>
        /// <returns></returns>
        public virtual bool UsunVatMontazuPozycji(VatMontazuPozycjiZamowienia _V)
        {
            // Only entries held by this line are detached, because of the Contains check.
            if (!_VatMontazu.Contains(_V)) return false;
            _V.PozycjaZamowienia = null;
            _VatMontazu.Remove(_V);
            return true;
        }

        /// <summary>
        /// Zwraca arkusz vatu montażu
        /// </summary>
        /// <returns></returns>
        public virtual ISet<VatMontazuPozycjiZamowienia> DajVatMontazu()
        {
            return new HashSet<VatMontazuPozycjiZamowienia>(_VatMontazu);
        }

        /// <summary>
        /// Discounts owned by this line; each one records its type, whether it applies to assembly,
        /// and a percentage.
        /// </summary>
        private ISet<RabatPozycjiZamowienia> _Rabaty = new HashSet<RabatPozycjiZamowienia>();

        /// <summary>
        /// Relacja do rabatów zamówienia
        /// </summary>
        protected virtual ISet<RabatPozycjiZamowienia> Rabaty
        {
            get { return _Rabaty; }
            set { _Rabaty = value; }
        }


        /// <summary>
        /// Dodanie rabatu mapowanego po wartości ("klucz")
        /// </summary>
        /// <param name="_T">Typ rabatu</param>
        /// <returns></returns>
        public virtual RabatPozycjiZamowienia DodajRabat(TypRabatuPozycjiZamowienia _T)
        {
            // The discount is created already linked to this line and to the given type; its value
            // stays 0 until the caller sets Wartosc.
            RabatPozycjiZamowienia _R = new RabatPozycjiZamowienia(this, _T);
            _Rabaty.Add(_R);
            return _R;
        }

        /// <summary>
        /// Usunięcie rabatu
        /// </summary>
        /// <param name="_R"></param>
        /// <returns></returns>
        public virtual bool UsunRabat(RabatPozycjiZamowienia _R)
        {
            // Returns false without touching the discount when it does not belong to this set.
            if (!_Rabaty.Contains(_R))
                return false;
            _R.PozycjaZamowienia = null;
            _Rabaty.Remove(_R);
            return true;
        }

        /// <summary>
        /// Zwraca arkusz rabatów zamówienia
        /// </summary>
        /// <returns></returns>
        public virtual ISet<RabatPozycjiZamowienia> DajRabaty()
        {
            return new HashSet<RabatPozycjiZamowienia>(_Rabaty);
        }

        /// <summary>
        /// Surcharges owned by this line, structured the same way as the discounts.
        /// </summary>
        private ISet<DoplataPozycjiZamowienia> _Doplaty = new HashSet<DoplataPozycjiZamowienia>();

        /// <summary>
        /// Relacja do dopłat zamówienia
        /// </summary>
        protected virtual ISet<DoplataPozycjiZamowienia> Doplaty
        {
            get { return _Doplaty; }
            set { _Doplaty = value; }
        }


        /// <summary>
        /// Dodanie dopłaty mapowanego po wartości ("klucz")
        /// </summary>
        /// <param name="_T">Typ doplaty</param>
        /// <returns></returns>
        public virtual DoplataPozycjiZamowienia DodajDoplate(TypDoplatyPozycjiZamowienia _T)
        {
            // Like DodajRabat, only the owner and type are set here; DotyczyMontazu and Wartosc
            // are left to the caller.
            DoplataPozycjiZamowienia _D = new DoplataPozycjiZamowienia(this, _T);
            _Doplaty.Add(_D);
            return _D;
        }

        /// <summary>
        /// Usunięcie dopłaty
        /// </summary>
        /// <param name="_D"></param>
        /// <returns></returns>
        public virtual bool UsunDoplate(DoplataPozycjiZamowienia _D)
        {
            // The owner reference is cleared only for a surcharge that is actually held here.
            if (!_Doplaty.Contains(_D))
                return false;
            _D.PozycjaZamowienia = null;
            _Doplaty.Remove(_D);
            return true;
        }

        /// <summary>
        /// Zwraca arkusz dopłat zamówienia
        /// </summary>
        /// <returns></returns>
        public virtual ISet<DoplataPozycjiZamowienia> DajDoplaty()
        {
            return new HashSet<DoplataPozycjiZamowienia>(_Doplaty);
        }

        /// <summary>
        /// Czyści arkusz dopłat pozycji
        /// </summary>
        /// <returns></returns>
        public virtual bool WyczyscDoplaty()
        {
            // Empties the set without clearing each surcharge's PozycjaZamowienia, unlike
            // UsunDoplate, and without changing any stored value field.
            _Doplaty.Clear();
            return true;
        }

        /// <summary>
        /// Defaults to an empty string; the 50-character limit is checked only during validation.
        /// </summary>
        private string _Indeks = "";
        /// <summary>
        /// Symbol pozycji
        /// </summary>
        [StringLengthValidator(50, MessageTemplate = "Index cannot have more than 50 characters")]
        public virtual string Indeks
        {
            get { return _Indeks; }
            set { _Indeks = value; }
        }

        private string _Nazwa = "";
        /// <summary>
        /// Nazwa pozycji
        /// </summary>
        [StringLengthValidator(200, MessageTemplate = "Name cannot have more than 200 characters")]
        public virtual string Nazwa
        {
            get { return _Nazwa; }
            set { _Nazwa = value; }
        }

        private string _KodStatystyczny = "";
        /// <summary>
        /// Kod statystyczny
        /// </summary>
        [StringLengthValidator(50, MessageTemplate = "StatiscticCode cannot have more than 50 characters")]
        public virtual string KodStatystyczny
        {
            get { return _KodStatystyczny; }
            set { _KodStatystyczny = value; }
        }

        /// <summary>
        /// Ilość jednostkowa
        /// </summary>
        [RangeValidator(typeof(decimal), "0", RangeBoundaryType.Exclusive, "0", RangeBoundaryType.Ignore, MessageTemplate = "Invalid field value")]
        public virtual decimal IloscJednostkowa
        {
            // The RangeValidator requires a value strictly above 0 and sets no upper limit; it
            // runs only during validation, so the setter accepts 0 or negative values.
            get { return _IloscJednostkowa; }
            set { _IloscJednostkowa = value; }
        }

        /// <summary>
        /// Ilość egzemplarzy
        /// </summary>
        [RangeValidator(typeof(int), "0", RangeBoundaryType.Exclusive, "0", RangeBoundaryType.Ignore, MessageTemplate = "Invalid field value")]
        public virtual int Licznosc
        {
            // Same rule as IloscJednostkowa: during validation the count must be at least 1, since
            // 0 is excluded.
            get { return _Licznosc; }
            set { _Licznosc = value; }
        }

        /// <summary>
        /// Ilość w jednostkach miary
        /// </summary>
        public virtual decimal IloscCalkowita
        {
            get { return _IloscCalkowita; }
            set { _IloscCalkowita = value; }
        }

        /// <summary>
        /// Cena bazowa pozycji przed rabatami i dopłaktami
        /// Cena jednostkowa
        /// </summary>
        [RangeValidator(typeof(decimal), "0", RangeBoundaryType.Exclusive, "0", RangeBoundaryType.Ignore, MessageTemplate = "Invalid field value")]
        public virtual decimal CenaBazowaPozycji
        {
            // During validation the base unit price must be strictly positive, so a free item at 0
            // fails it.
            get { return _CenaBazowaPozycji; }
            set { _CenaBazowaPozycji = value; }
        }
        /// <summary>
        /// Cena bazowa montażu przed rabatami i dopłaktami
        /// Cena jednostkowa
        /// </summary>
        [RangeValidator(typeof(decimal), "0", RangeBoundaryType.Exclusive, "0", RangeBoundaryType.Ignore, MessageTemplate = "Invalid field value")]
        public virtual decimal CenaBazowaMontazu
        {
            // During validation the base assembly price must also be strictly positive.
            get { return _CenaBazowaMontazu; }
            set { _CenaBazowaMontazu = value; }
        }
        /// <summary>
        /// Wartość rabatów pozycji
        /// </summary>
        public virtual decimal WartoscRabatowPozycji
        {
            get { return _WartoscRabatowPozycji; }
            set { _WartoscRabatowPozycji = value; }
        }
        /// <summary>
        /// Wartość rabatów montażu
        /// </summary>
        public virtual decimal WartoscRabatowMontazu
        {
            get { return _WartoscRabatowMontazu; }
            set { _WartoscRabatowMontazu = value; }
        }
        /// <summary>
        /// Wartość dopłat pozycji
        /// </summary>
        public virtual decimal WartoscDoplatPozycji
        {
            get { return _WartoscDoplatPozycji; }
            set { _WartoscDoplatPozycji = value; }
        }
        /// <summary>
        /// Wartość dopłat montażu
        /// </summary>
        public virtual decimal WartoscDoplatMontazu
        {
            get { return _WartoscDoplatMontazu; }
            set { _WartoscDoplatMontazu = value; }
        }
        /// <summary>
        /// Wartość pozycji po rabatach
        /// </summary>
        public virtual decimal WartoscPozycjiPoRabatach
        {
            get { return _WartoscPozycjiPoRabatach; }
            set { _WartoscPozycjiPoRabatach = value; }
        }
        /// <summary>
        /// Wartość montażu po rabatach
        /// </summary>
        public virtual decimal WartoscMontazuPoRabatach
        {
            get { return _WartoscMontazuPoRabatach; }
            set { _WartoscMontazuPoRabatach = value; }
        }
        /// <summary>
        /// Wartość pozycji po dopłatach
        /// </summary>
        public virtual decimal WartoscPozycjiPoDoplatach
        {
            get { return _WartoscPozycjiPoDoplatach; }
            set { _WartoscPozycjiPoDoplatach = value; }
        }
        /// <summary>
        /// Wartość pozycji z dopłatą ekspres
        /// </summary>
        public virtual decimal WartoscPozycjiEkspres
        {
            get { return _WartoscPozycjiEkspres; }
            set { _WartoscPozycjiEkspres = value; }
        }
        /// <summary>
        /// Wartość pozycji po dopłatach z dopłatą ekspres brutto
        /// </summary>
        public virtual decimal WartoscPozycjiPoDoplatachBrutto
        {
            get { return _WartoscPozycjiPoDoplatachBrutto; }
            set { _WartoscPozycjiPoDoplatachBrutto = value; }
        }
        /// <summary>
        /// Wartość montażu po dopłatach
        /// </summary>
        public virtual decimal WartoscMontazuPoDoplatach
        {
            get { return _WartoscMontazuPoDoplatach; }
            set { _WartoscMontazuPoDoplatach = value; }
        }
        /// <summary>
        /// Cena końcowa pozycji po rabatach i dopłatach
        /// </summary>
        public virtual decimal CenaKoncowaPozycji
        {
            get { return _CenaKoncowaPozycji; }
            set { _CenaKoncowaPozycji = value; }
        }
        /// <summary>
        /// Cena końcowa montażu po rabatach i dopłatach
        /// </summary>
        public virtual decimal CenaKoncowaMontazu
        {
            get { return _CenaKoncowaMontazu; }
            set { _CenaKoncowaMontazu = value; }
        }
        /// <summary>
        /// Wartość Vat pozycji
        /// </summary>
        public virtual decimal WartoscVatPozycji
        {
            get { return _WartoscVatPozycji; }
            set { _WartoscVatPozycji = value; }
        }
        /// <summary>
        /// Wartość Vat pozycji po rabacie
        /// </summary>
        public virtual decimal WartoscVatPozycjiPoRabacie
        {
            get { return _WartoscVatPozycjiPoRabacie; }
            set { _WartoscVatPozycjiPoRabacie = value; }
        }
        /// <summary>
        /// Wartość Vat pozycji po dopłatach
        /// </summary>
        public virtual decimal WartoscVatPozycjiPoDoplatach
        {
            get { return _WartoscVatPozycjiPoDoplatach; }
            set { _WartoscVatPozycjiPoDoplatach = value; }
        }

        /// <summary>
        /// Wartość Vat pozycji z dopłatą ekspres
        /// </summary>
        public virtual decimal WartoscVatPozycjiEkspres
        {
            get { return _WartoscVatPozycjiEkspres; }
            set { _WartoscVatPozycjiEkspres = value; }
        }

        /// <summary>
        /// Wartość Vat montażu
        /// </summary>
        public virtual decimal WartoscVatMontazu
        {
            get { return _WartoscVatMontazu; }
            set { _WartoscVatMontazu = value; }
        }
        /// <summary>
        /// Wartość Vat montażu po rabacie
        /// </summary>
        public virtual decimal WartoscVatMontazuPoRabacie
        {
            get { return _WartoscVatMontazuPoRabacie; }
            set { _WartoscVatMontazuPoRabacie = value; }
        }
        /// <summary>
        /// Defaults to 1; KopiujZ copies it along with the other values.
        /// </summary>
        private int _KierunekVat = 1;
        /// <summary>
        /// Kierunek vat 1 = Sprzedaż, -1 = Zakup
        /// </summary>
        public virtual int KierunekVat
        {
            get { return _KierunekVat; }
            set { _KierunekVat = value; }
        }
        /// <summary>
        /// Wartość pozycji (iloczyn ceny końcowej i ilości końcowej)
        /// </summary>
        public virtual decimal WartoscPozycji
        {
            // None of the stored value fields is recalculated in this class; each one keeps
            // whatever was last assigned or copied, apart from WartoscPozycji, which the
            // specification methods adjust.
            get { return _WartoscPozycji; }
            set { _WartoscPozycji = value; }
        }
        /// <summary>
        /// Wartość montażu (iloczyn ceny końcowej i ilości końcowej)
        /// </summary>
        public virtual decimal WartoscMontazu
        {
            get { return _WartoscMontazu; }
            set { _WartoscMontazu = value; }
        }
        private string _OpisHTML = "";
        /// <summary>
        /// Opis w zakładce opis pozycji
        /// </summary>
        public virtual string OpisHTML
        {
            get { return _OpisHTML; }
            set { _OpisHTML = value; }
        }

        /// <summary>
        /// Miniaturka produktu
        /// </summary>
        public virtual byte[] Obrazek
        {
            get { return _Obrazek; }
            set { _Obrazek = value; }
        }

        /// <summary>
        /// Minimalny termin realizacji
        /// </summary>
        private DateTime _MinimalnyTerminRealizacji = DateTime.Today;

        public virtual DateTime MinimalnyTerminRealizacji
        {
            // The default is the date when the object was created, so a line loaded or copied
            // later keeps the value it was given, not the current day.
            get { return _MinimalnyTerminRealizacji; }
            set { _MinimalnyTerminRealizacji = value; }
        }

        /// <summary>
        /// Czas realizacji
        /// </summary>
        public int CzasRealizacji { get; set; }

        /// <summary>
        /// Waga przypisana do pozycji
        /// </summary>
        public virtual decimal Waga
        {
            get { return _Waga; }
            set { _Waga = value; }
        }

        /// <summary>
        /// Data realizacji
        /// </summary>
        private DateTime _DataRealizacji = DateTime.Today;

        public virtual DateTime DataRealizacji
        {
            // Like MinimalnyTerminRealizacji, this starts at the creation date unless it is
            // assigned or copied.
            get { return _DataRealizacji; }
            set { _DataRealizacji = value; }
        }

        /// <summary>
        /// Przydział do wysyłki
        /// </summary>
        public virtual long NumerDostawy
        {
            get { return _NumerDostawy; }
            set { _NumerDostawy = value; }
        }

        /// <summary>
        /// Monter przypisany do pozycji
        /// </summary>
        public virtual Monter Monter
        {
            get { return _Monter; }
            set { _Monter = value; }
        }

        /// <summary>
        /// Czy pozycja jest usługą produkcyjną
        /// </summary>
        public bool UslugaProdukcyjna { get; set; }

        /// <summary>
        /// Konstuktor wymagany przez NHIbernate
        /// </summary>
        protected PozycjaZamowienia()
            : base()
        {
        }

        /// <summary>
        /// Konstuktor
        /// </summary>
        /// <param name="_Zal"></param>
        /// <param name="_El"></param>
        internal PozycjaZamowienia(ZalacznikZamowienia _Zal, Element _El)
            : this()
        {
            // Owner and element are stored as passed; either may be null.
            _ZalacznikZamowienia = _Zal;
            _Element = _El;
            if (_Element != null)
            {
                // The VAT definitions are taken from the element only when one is given; otherwise
                // both stay null.
                _DefinicjaVatPozycji = _Element.DefinicjaVatElementu;
                _DefinicjaVatMontazu = _Element.DefinicjaVatMontazu;
            }

            // The currency comes from the order only when both the attachment and its order exist;
            // otherwise Waluta stays null.
            if (_Zal != null && _Zal.Zamowienie != null)
                this.Waluta = _Zal.Zamowienie.Waluta;
        }

        #region IKopiowalny Members

        /// <summary>
        /// Kopiowanie właściwości rozszerzonej
        /// </summary>
        /// <param name="poz"></param>
        /// <returns></returns>
        public virtual bool KopiujZ(PozycjaZamowienia poz)
        {
            // A null source returns false and changes nothing.
            if (poz == null)
                return false;

            //Kopiuj specyfikacje
            foreach (var r in poz.DajSpecyfikacje())
            {
                // Specifications are copied first, each through DajKopie. If an add fails, the
                // method returns false right away, so the specifications added so far stay and no
                // scalar field has been copied yet.
                if (!DodajSpecyfikacje(r.DajKopie()))
                    return false;
            }

            // Dane is copied exactly as stored, so compressed text stays compressed.
            _Dane = poz.Dane;

            // The source's currency replaces the one set by the constructor, which matters for the
            // snapshot built in WykonajKopie.
            _Waluta = poz.Waluta;
            _JednostkaMiary = poz.JednostkaMiary;

            //Przepisz wszystko prosto
            _Indeks = poz.Indeks;
            _Nazwa = poz.Nazwa;
            _KodStatystyczny = poz.KodStatystyczny;

            //Ilości
            _IloscCalkowita = poz.IloscCalkowita;
            _IloscJednostkowa = poz._IloscJednostkowa;
            _Licznosc = poz.Licznosc;

            //Ceny
            _CenaBazowaPozycji = poz.CenaBazowaPozycji;
            _CenaBazowaMontazu = poz.CenaBazowaMontazu;

            //Rabaty
            _WartoscRabatowPozycji = poz.WartoscRabatowPozycji;
            _WartoscRabatowMontazu = poz._WartoscRabatowMontazu;

            //Doplaty
            _WartoscDoplatPozycji = poz.WartoscDoplatPozycji;
            _WartoscDoplatMontazu = poz.WartoscDoplatMontazu;

            //Wartosci
            _WartoscPozycjiPoRabatach = poz.WartoscPozycjiPoRabatach;
            _WartoscMontazuPoRabatach = poz.WartoscMontazuPoRabatach;

            _WartoscPozycjiPoDoplatach = poz.WartoscPozycjiPoDoplatach;
            _WartoscPozycjiEkspres = poz.WartoscPozycjiEkspres;
            _WartoscPozycjiPoDoplatachBrutto = poz.WartoscPozycjiPoDoplatachBrutto;
            _WartoscMontazuPoDoplatach = poz.WartoscMontazuPoDoplatach;

            //Ceny końcowe
            _CenaKoncowaPozycji = poz.CenaKoncowaPozycji;
            _CenaKoncowaMontazu = poz.CenaKoncowaMontazu;

            //Wartość Vat
            _WartoscVatPozycji = poz._WartoscVatPozycji;
            _WartoscVatPozycjiPoRabacie = poz.WartoscVatPozycjiPoRabacie;
            _WartoscVatPozycjiPoDoplatach = poz.WartoscVatPozycjiPoDoplatach;
            _WartoscVatPozycjiEkspres = poz.WartoscVatPozycjiEkspres;

            _WartoscVatMontazu = poz.WartoscVatMontazu;
            _WartoscVatMontazuPoRabacie = poz.WartoscVatMontazuPoRabacie;

            _KierunekVat = poz.KierunekVat;

            //Wartosci końcowe
            _WartoscPozycji = poz.WartoscPozycji;
            _WartoscMontazu = poz.WartoscMontazu;

            _OpisHTML = poz.OpisHTML;
            // Arrays are reference types, so both lines now share the same thumbnail byte array.
            _Obrazek = poz.Obrazek;

            _MinimalnyTerminRealizacji = poz.MinimalnyTerminRealizacji;
            CzasRealizacji = poz.CzasRealizacji;

            _Waga = poz.Waga;
            _DataRealizacji = poz.DataRealizacji;
            _NumerDostawy = poz.NumerDostawy;
            // The same Monter object is shared with the source, not duplicated.
            _Monter = poz.Monter;
            UslugaProdukcyjna = poz.UslugaProdukcyjna;

            //Kopiuj vat
            foreach (var vat in poz.DajVatPozycji())
            {
                // Entries are added to the existing set, not replacing it, so calling KopiujZ
                // twice on a line that was not emptied doubles its VAT entries.
                var vp = DodajVatPozycji();
                vp.KodVat = vat.KodVat;
                vp.Wartosc = vat.Wartosc;
            }

            //Kopiuj vat
            foreach (var vat in poz.DajVatMontazu())
            {
                var vm = DodajVatMontazuPozycji();
                vm.KodVat = vat.KodVat;
                vm.Wartosc = vat.Wartosc;
            }

            //Kopiuj rabaty
            foreach (var rabat in poz.DajRabaty())
            {
                // A new discount is created with the source's type and settings, so the two lines
                // never share discount objects.
                var r = DodajRabat(rabat.TypRabatu);
                r.DotyczyMontazu = rabat.DotyczyMontazu;
                r.Wartosc = rabat.Wartosc;
            }

            //Kopiuj doplaty
            foreach (var doplata in poz.DajDoplaty())
            {
                // Surcharges are recreated in the same way as the discounts.
                var d = DodajDoplate(doplata.TypDoplaty);
                d.DotyczyMontazu = doplata.DotyczyMontazu;
                d.Wartosc = doplata.Wartosc;
            }

            // True means every specification was added and all values and child entries were
            // copied.
            return true;
        }

        /// <summary>
        /// Brings the line back to the snapshot state. Discounts, surcharges and specifications are
        /// removed first, then both VAT sets, and finally KopiujZ copies the snapshot. Removing
        /// each specification through UsunSpecyfikacje lowers WartoscPozycji, which KopiujZ then
        /// sets again.
        /// </summary>
        public virtual void OdtworzZKopii()
        {
            if (_Kopia != null)
            {
                // The loops iterate over copies from the Daj* methods, so removing inside them is
                // allowed.
                var _RabatyNowe = DajRabaty();
                foreach (var r in _RabatyNowe)
                {
                    UsunRabat(r);
                }

                var _DoplatyNowe = DajDoplaty();
                foreach (var d in _DoplatyNowe)
                {
                    UsunDoplate(d);
                }

                var _SpecyfikacjeNowe = DajSpecyfikacje();
                foreach (var s in _SpecyfikacjeNowe)
                {
                    UsunSpecyfikacje(s);
                }

                // The VAT sets are emptied before this call, so KopiujZ leaves only the
                // snapshot's VAT entries.
                foreach (var vp in DajVatPozycji())
                {
                    UsunVatPozycji(vp);
                }

                foreach (var vm in DajVatMontazu())
                {
                    UsunVatMontazuPozycji(vm);
                }

                // KopiujZ does not touch ZalacznikZamowienia, Element or the two VAT definitions,
                // so those keep their current values.
                KopiujZ(_Kopia);
            }
        }

        public virtual void WykonajKopie()
        {
            // The snapshot gets the same attachment and element, so its VAT definitions come from
            // the element; KopiujZ then overwrites its currency and every field it copies.
            _Kopia = new PozycjaZamowienia(_ZalacznikZamowienia, _Element);
            // The snapshot's children are new objects, so later edits to this line's discounts,
            // surcharges or VAT entries do not change the snapshot.
            _Kopia.KopiujZ(this);
        }

        #endregion

        /// <summary>
        /// Zapisuje dane jako skompresowany ciąg binarny
        /// </summary>
        /// <param name="dane"></param>
        public void UstawDaneJakoSkompresowane(string dane)
        {
            // Null or empty input is stored unchanged; any other text goes through
            // Zipper.CompressXmlText.
            Dane = String.IsNullOrEmpty(dane) ? dane : Zipper.CompressXmlText(dane);
        }

        /// <summary>
        /// Rozpakowuje dane
        /// </summary>
        /// <returns></returns>
        public string PobierzDane()
        {
            // Null or empty Dane is returned unchanged; any other value is passed to
            // Zipper.DecompressXmlText, so text assigned to Dane directly, without compression,
            // still goes through decompression.
            return String.IsNullOrEmpty(Dane) ? Dane : Zipper.DecompressXmlText(Dane);
        }
    }
}
