/*
 * Keeps the material entries (SurowiecWPliku) of one file in a dictionary keyed by Surowiec.Indeks
 * and in a parallel set, together with a cached grouping of those entries by type code, net prices
 * per index, price-list prices keyed by CennikWersja.Skrot, Motyw objects, a default entry per
 * type code and a TypSurowcaCollection of types. Every path that adds or changes entries sets the
 * grouping cache _SurowceWgTypow to null, and each query by type code rebuilds it through
 * GrupujSurowceWgTypow when it is null. The dimension queries read entries of one type code
 * through DajSurowceWPliku(string) and pick a minimum or maximum of a Surowiec dimension. Kopiuj
 * fills a fresh instance through KopiujZ, which merges entries with DodajSurowce and rebuilds
 * types and themes. The nested collection binds each member type to the owning file and keeps a
 * code-to-type map in step with its items.
 */
using com.qualelix.krk.Contracts;
using com.qualelix.System7.LB.Cenniki;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using com.qualelix.System7.Interfejsy.Wyjatki;
using Newtonsoft.Json;

namespace com.qualelix.System7.LB
{
    /// <summary>
    /// Klasa przechowuje informacje o surowcach zaczytanych z pliku przy danym wczytaniu oraz umożliwia ich łatwy dostęp.
    /// </summary>
    public sealed class PlikSurowcow : Obiekt.ObiektTrwaly
    {
        /// <summary>
        /// Values are parsed by name with Enum.TryParse in DajMinWymiar and
        /// DajMaksimumZListyDlaWymiaru, and each of the six members maps to one Surowiec dimension
        /// property in the two switch methods below.
        /// </summary>
        public enum TypWymiaruSurowca
        {
            SzerMin,
            SzerMaks,
            WysMin,
            WysMaks,
            GlebMin,
            GlebMaks
        }

      private IDictionary<string, SurowiecWPliku> _DomyslnySurowiecDlaTypuLocal = new Dictionary<string, SurowiecWPliku>();
      /// <summary>
      /// Keys record the type codes passed to DodajSurowiecDoLokalnychSlownikow; the stored values
      /// are null.
      /// </summary>
      private readonly Dictionary<string, TypSurowca> kodToTypSurowcaLocal = new Dictionary<string, TypSurowca>();

      /// <summary>
      /// Registers an index under a type code in the local dictionaries and makes sure a TypSurowca
      /// with that code exists in _TypySurowcow. Repeating a call with the same pair changes
      /// nothing further, because the indexers overwrite, the set ignores a second add and the type
      /// is found by code. A null kodTypu throws ArgumentNullException at the first dictionary
      /// write.
      /// </summary>
      public void DodajSurowiecDoLokalnychSlownikow(string indeks, string kodTypu)
      {
        kodToTypSurowcaLocal[kodTypu] = null;
        _DictSurowceWPlikuLocal[indeks] = null;
        _CenaNettoLocal[indeks] = -1;

        ISet<string> lSurowiecPiewszy = null;
        if (!_SurowceWgTypowLocal.TryGetValue(kodTypu, out lSurowiecPiewszy))
        {
          lSurowiecPiewszy = new HashSet<string>();
          _SurowceWgTypowLocal.Add(kodTypu, lSurowiecPiewszy);
        }
        if (!lSurowiecPiewszy.Contains(indeks))
        {
          lSurowiecPiewszy.Add(indeks);
        }

        // The collection indexer returns null for an unknown code, and CreateAndAdd then registers
        // a type with that code and no name, so its own map Add cannot meet a duplicate code here.
        TypSurowca tsPierwszyTyp = _TypySurowcow[kodTypu];
        if (tsPierwszyTyp==null)
        {
          tsPierwszyTyp = _TypySurowcow.CreateAndAdd(null, kodTypu);
        }
      }

      /// <summary>
      /// Returns the local index set for a type code and, as a side effect, gives every entry of
      /// _DictSurowceWPliku whose index is in that set the type code with a false flag and adds it
      /// to the cached group for that code. Example: the local set for "A" holds "X1" and "X2" and
      /// only "X1" is an entry, so X1 gets TypySurowcow["A"] = false and then appears in
      /// DajSurowceWPliku("A"). The returned set is the stored one, not a copy; a null, empty or
      /// unknown code gives a new empty set.
      /// </summary>
      public ISet<string> DajSurowceWPlikuLocal(string kodTypu)
      {
        if (!String.IsNullOrEmpty(kodTypu))
        {
          ISet<string> lSurowiec = null;
          if (_SurowceWgTypowLocal.TryGetValue(kodTypu, out lSurowiec))
          {
            //do _SurowceWgTypow wrzucamy surowce z _DictSurowceWPliku o danym typie z _SurowceWgTypowLocal
            if (_SurowceWgTypow == null)
            {
              GrupujSurowceWgTypow();
            }
            foreach (var _S in _DictSurowceWPliku.Where(x => lSurowiec.Contains(x.Key)))
            {
              // Writing the code into the entry itself means a later rebuild by
              // GrupujSurowceWgTypow puts the entry into the same group again after the cache is
              // cleared.
              _S.Value.TypySurowcow[kodTypu] = false;
              // The set for this code is created in _SurowceWgTypow when it is missing.
              ISet<SurowiecWPliku> lGrupa;
              if (!_SurowceWgTypow.TryGetValue(kodTypu, out lGrupa))
              {
                lGrupa = new HashSet<SurowiecWPliku>();
                _SurowceWgTypow.Add(kodTypu, lGrupa);
              }
              if (!lGrupa.Contains(_S.Value))
              {
                lGrupa.Add(_S.Value);
              }
            }

            return lSurowiec;
          }
        }
        return new HashSet<string>();
      }


        /// <summary>
        /// Main map from Surowiec.Indeks to entry; the Add calls in the DodajSurowiecWPliku
        /// overloads throw ArgumentException for an index that is already stored.
        /// </summary>
        private Dictionary<string, SurowiecWPliku> _DictSurowceWPliku = new Dictionary<string, SurowiecWPliku>();
        private Dictionary<string, SurowiecWPliku> _DictSurowceWPlikuLocal = new Dictionary<string, SurowiecWPliku>();
        /// <summary>
        /// Holds the entries whose index carries a bracket suffix, such as "K100[2]", next to their
        /// copy in _DictSurowceWPliku.
        /// </summary>
        private Dictionary<string, SurowiecWPliku> _DictSurowceWPlikuWirtualne = new Dictionary<string, SurowiecWPliku>();
        /// <summary>
        /// A missing index reads as 0 through DajCeneNetto.
        /// </summary>
        private Dictionary<string, decimal> _CenaNetto = new Dictionary<string, decimal>();
        private Dictionary<string, decimal> _CenaNettoLocal = new Dictionary<string, decimal>();
        /// <summary>
        /// Null marks the grouping as stale; writers set it to null and readers rebuild it on
        /// demand.
        /// </summary>
        private Dictionary<string, ISet<SurowiecWPliku>> _SurowceWgTypow = null;
        private Dictionary<string, ISet<string>> _SurowceWgTypowLocal = new Dictionary<string, ISet<string>>();
        /// <summary>
        /// Returned as is by DajSurowceWPliku(), so a caller holding it sees later additions and
        /// clears.
        /// </summary>
        private HashSet<SurowiecWPliku> _Surowce = new HashSet<SurowiecWPliku>();
        private HashSet<SurowiecWPliku> _SurowceLocal = new HashSet<SurowiecWPliku>();
        private HashSet<Motyw> _Motywy = new HashSet<Motyw>();
        private TekstTlumaczony nazwaTr = new TekstTlumaczony();
        private IDictionary<string, SurowiecWPliku> _DomyslnySurowiecDlaTypu = new Dictionary<string, SurowiecWPliku>();
        /// <summary>
        /// Outer key is CennikWersja.Skrot, inner key is the material index; an inner dictionary
        /// may be null, which DajCeneSurowca checks.
        /// </summary>
        private IDictionary<string, IDictionary<string, decimal?>> _Cennik;

        private TypSurowcaCollection _TypySurowcow;

        private IList<string> _PlikiDolaczaneDid = new List<string>();
        private IList<PlikSurowcow> _PlikiDolaczane = new List<PlikSurowcow>();

        /// <summary>
        /// Starts every string property as String.Empty, so Waliduj returns false until
        /// DidAsocjacyjny is given a non-blank value.
        /// </summary>
        public PlikSurowcow()
            : base()
        {
            StanDystrybucji = StanDystrybucjiEnum.Nowy;
            LocalPath = String.Empty;
            StatusEdycji = Obiekt.Statusy.StatusyEdycjiEnum._nieokreslony;
            StanEdycji = StanEdycjiEnum.Otwarty;
            DomenaWlasciciela = String.Empty;
            DidAsocjacyjny = String.Empty;
            KodTekstu = String.Empty;
            Nazwa = String.Empty;
            _TypySurowcow = new TypSurowcaCollection(this);
            _Cennik = new Dictionary<string, IDictionary<string, decimal?>>();
        }

        /// <summary>
        /// The length limit applies only when an Enterprise Library validation runs; Waliduj checks
        /// only that the value is not blank.
        /// </summary>
        [StringLengthValidator(50, MessageTemplate = "Identyfikator cannot have more than 50 characters")]
        public string DidAsocjacyjny
        { get; set; }

        [StringLengthValidator(200, MessageTemplate = "Owner Domain nie może być dłuższa niż 200 znaków")]
        public string DomenaWlasciciela
        { get; set; }

        public string KodTekstu
        { get; set; }

        public string LocalPath
        { get; set; }

        [StringLengthValidator(50, MessageTemplate = "Name cannot have more than 50 characters")]
        public string Nazwa
        { get; set; }

        public TekstTlumaczony NazwaTr
        { 
            get
            {
                return nazwaTr;
            }
        }

        public StanDystrybucjiEnum StanDystrybucji
        { get; set; }

        public StanEdycjiEnum StanEdycji
        { get; set; }

        public Obiekt.Statusy.StatusyEdycjiEnum StatusEdycji
        { get; set; }

        public IList<string> PlikiDolaczaneDid
        {
            get
            {
                return _PlikiDolaczaneDid;
            }
            set
            {
                _PlikiDolaczaneDid = value;
            }
        }

        public IList<PlikSurowcow> PlikiDolaczane
        {
            get
            {
                return _PlikiDolaczane;
            }
            set
            {
                _PlikiDolaczane = value;
            }
        }

        /// <summary>
        /// Returns the types of this file whose code does not appear among the types of any
        /// included file. Example: own codes A, B, C and an included file with B gives A and C;
        /// with no included files every own type is returned. ToDictionary throws ArgumentException
        /// when two included files hold types with the same code.
        /// </summary>
        public IList<TypSurowca> TylkoWlasneTypySurowcow()
        {
          IList<TypSurowca> lLista = new List<TypSurowca>();

          IList<TypSurowca> lListaWszystkieWIdecajacychZaliczonychPlikow = new List<TypSurowca>();
          foreach (PlikSurowcow _PS in _PlikiDolaczane)
          {
            lListaWszystkieWIdecajacychZaliczonychPlikow = lListaWszystkieWIdecajacychZaliczonychPlikow.Concat(_PS.TypySurowcow).ToList();
          }

          IDictionary<string, TypSurowca> lDict = lListaWszystkieWIdecajacychZaliczonychPlikow.ToDictionary(x => x.Kod, x => x);
          lLista = _TypySurowcow.Where(x => !lDict.Keys.Contains(x.Kod)).ToList();

          return lLista;
        }

        public TypSurowcaCollection TypySurowcow
        {
            get
            {
                return _TypySurowcow;
            }
        }

      /// <summary>
      /// Returns a new dictionary, but the SurowiecWPliku values are the same objects as in this
      /// file.
      /// </summary>
      public Dictionary<string, SurowiecWPliku> DajSurowceWirtualne()
      {
        return _DictSurowceWPlikuWirtualne.ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
      }

      /// <summary>
      /// For each key, strips the bracket suffix to get the base index and takes the entry only
      /// when that base index is already stored. Example: "K100[2]" gives "K100", and if "K100" is
      /// present the entry is stored under "K100[2]" in the main and virtual maps and the grouping
      /// is invalidated. A key without a suffix yields String.Empty, so it is taken only if an
      /// entry is stored under the empty index.
      /// </summary>
      public void DodajSurowceWirtualne(Dictionary<string, SurowiecWPliku> slownikTmp)
      {
        foreach (var indeksTyp in slownikTmp.Keys)
        {
          string indeks = DajIndeksKSDlaSurowiecWirtualny(indeksTyp);

          if (_DictSurowceWPliku.Keys.Contains(indeks))
          {
            _DictSurowceWPliku[indeksTyp] = slownikTmp[indeksTyp];
            _DictSurowceWPlikuWirtualne[indeksTyp] = slownikTmp[indeksTyp];
            _Surowce.Add(slownikTmp[indeksTyp]);
            _SurowceWgTypow = null;
          }
        }
      }

      /// <summary>
      /// Returns the text before the first "[" of a string ending in "]": "ABC[1]" gives "ABC",
      /// "A[1][2]" gives "A" and "[1]" gives an empty string. A string with "]" but no "[" makes
      /// IndexOf return -1, Substring throws and the catch returns String.Empty; a null argument
      /// throws at EndsWith, outside the try.
      /// </summary>
      public static string DajIndeksKSDlaSurowiecWirtualny(string indeks)
      {
        if (!indeks.EndsWith("]"))
        {
          return String.Empty;
        }

        try
        {
          var podindeks = indeks.Substring(0, indeks.IndexOf("["));

          return podindeks;
        }
        catch
        {
          return String.Empty;
        }
      }

        /// <summary>
        /// A call with only two arguments binds to the two-parameter overload below, because C#
        /// prefers the candidate that needs no default value, so this one runs only when the bool
        /// is passed explicitly.
        /// </summary>
        public SurowiecWPliku DodajSurowiecWPliku(Surowiec _S, IEnumerable<string> _TS, bool wirtualny = false)
        {
            if (_SurowceWgTypow != null)
            {
                _SurowceWgTypow = null;
            }

            SurowiecWPliku _SWP = new SurowiecWPliku(_S, _TS);
            // The duplicate-index Add runs before _Surowce is touched, so a duplicate index leaves
            // the main map and the set unchanged.
            _DictSurowceWPliku.Add(_S.Indeks, _SWP);
            _Surowce.Add(_SWP);

            if (wirtualny)
            {
              _DictSurowceWPlikuWirtualne.Add(_S.Indeks, _SWP);
            }
            return _SWP;
        }

        public SurowiecWPliku DodajSurowiecWPliku(Surowiec _S, IEnumerable<string> _TS)
        {
            if (_SurowceWgTypow != null)
            {
                _SurowceWgTypow = null;
            }

            SurowiecWPliku _SWP = new SurowiecWPliku(_S, _TS);
            _DictSurowceWPliku.Add(_S.Indeks, _SWP);

            // Uses the same bracket-suffix rule as DajIndeksKSDlaSurowiecWirtualny to decide
            // whether the entry is also virtual.
            if (_S.Indeks.EndsWith("]"))
            {
              _DictSurowceWPlikuWirtualne.Add(_S.Indeks, _SWP);
            }
            _Surowce.Add(_SWP);
            return _SWP;
        }

        /// <summary>
        /// Builds the entry with a single type code and its withdrawal flag; this overload never
        /// records the entry as virtual.
        /// </summary>
        public SurowiecWPliku DodajSurowiecWPliku(Surowiec _S, string kodTypu, bool wycofanyWTypie)
        {
            if (_SurowceWgTypow != null)
            {
                _SurowceWgTypow = null;
            }

            SurowiecWPliku _SWP = new SurowiecWPliku(_S, kodTypu, wycofanyWTypie);
            _DictSurowceWPliku.Add(_S.Indeks, _SWP);
            _Surowce.Add(_SWP);
            return _SWP;
        }

        /// <summary>
        /// Rebuilds the grouping from scratch: each entry goes into the set of every key in its
        /// TypySurowcow, whatever the flag value. Example: an entry with types A true and B false
        /// lands in both group A and group B.
        /// </summary>
        public void GrupujSurowceWgTypow()
        {
            _SurowceWgTypow = new Dictionary<string, ISet<SurowiecWPliku>>();

            foreach (var lSWP in _DictSurowceWPliku.Values)
            {
                foreach (var lTS in lSWP.TypySurowcow)
                {
                    ISet<SurowiecWPliku> lSurowiec = null;
                    //jeżeli nie istnieje w _SurowceWgTypow typ to jest to "pierwszy" surowiec o danym typie
                    if (!_SurowceWgTypow.TryGetValue(lTS.Key, out lSurowiec))
                    {
                        lSurowiec = new HashSet<SurowiecWPliku>();
                        _SurowceWgTypow.Add(lTS.Key, lSurowiec);
                    }

                    lSurowiec.Add(lSWP);
                }
            }
        }

        public ISet<SurowiecWPliku> DajSurowceWPliku()
        {
            return _Surowce;
        }

        /// <summary>
        /// Null or empty list returns all entries; otherwise the type codes are collected and
        /// passed to the string-list overload.
        /// </summary>
        public ISet<SurowiecWPliku> DajSurowceWPliku(List<TypSurowca> _Lista)
        {
            if (_Lista == null || !_Lista.Any())
            {
                return DajSurowceWPliku();
            }

            List<string> lKodyTypow = new List<string>();

            foreach (var lTyp in _Lista)
            {
                lKodyTypow.Add(lTyp.Kod);
            }
            return DajSurowceWPliku(lKodyTypow);
        }

        /// <summary>
        /// Joins the groups of all codes into a new set, so an entry in several of the groups
        /// appears once. Null or empty input returns the live set of all entries.
        /// </summary>
        public ISet<SurowiecWPliku> DajSurowceWPliku(List<string> _KodyTypow)
        {
            if (_KodyTypow == null || !_KodyTypow.Any())
            {
                return DajSurowceWPliku();
            }

            List<SurowiecWPliku> lSurowiec = new List<SurowiecWPliku>();

            foreach (var kodTypu in _KodyTypow)
            {
                lSurowiec.AddRange(DajSurowceWPliku(kodTypu));
            }

            return new HashSet<SurowiecWPliku>(lSurowiec);
        }

        /// <summary>
        /// Returns the cached group set itself. When the cache is later set to null that set object
        /// is no longer updated, so callers keeping it see a snapshot. A null, empty or unknown
        /// code gives a new empty set.
        /// </summary>
        public ISet<SurowiecWPliku> DajSurowceWPliku(string _KodTypu)
        {
            if (!String.IsNullOrEmpty(_KodTypu))
            {
                if (_SurowceWgTypow == null)
                {
                    GrupujSurowceWgTypow();
                }

                ISet<SurowiecWPliku> lSurowiec = null;
                if (_SurowceWgTypow.TryGetValue(_KodTypu, out lSurowiec))
                {
                    return lSurowiec;
                }
            }

            return new HashSet<SurowiecWPliku>();
        }

        /// <summary>
        /// Clears entries, virtual entries, the set, the grouping and net prices; price lists,
        /// local dictionaries, themes, types and default entries stay, and the defaults can still
        /// point at the removed entries.
        /// </summary>
        public void WyczyscSurowceWPliku()
        {
            _DictSurowceWPliku.Clear();
            _DictSurowceWPlikuWirtualne.Clear();
            _Surowce.Clear();
            _SurowceWgTypow = null;
            _CenaNetto.Clear();
        }

        public void UstawCeneNetto(string indeksSurowca, decimal cenaNetto)
        {
            _CenaNetto[indeksSurowca] = cenaNetto;
        }

        /// <summary>
        /// A stored price of zero and a missing price both give 0.0M; a null index throws
        /// ArgumentNullException from the dictionary.
        /// </summary>
        public decimal DajCeneNetto(string indeksSurowca)
        {
          decimal lCenaSurowca;
          if (_CenaNetto.TryGetValue(indeksSurowca, out lCenaSurowca))
          {
            return lCenaSurowca;
          }

          return 0.0M;
      }

        /// <summary>
        /// Used by KopiujZ to read the source file's themes directly rather than through the copy
        /// returned by DajMotywy.
        /// </summary>
        private ISet<Motyw> Motywy
        {
            get
            {
                return _Motywy;
            }
        }

      /// <summary>
      /// Creates a Motyw with this file passed to its constructor and registers it in the theme
      /// set.
      /// </summary>
      public Motyw DodajMotyw()
      {
        var lMotyw = new Motyw(this);
        _Motywy.Add(lMotyw);
        return lMotyw;
      }

      /// <summary>
      /// Returns false for a theme not registered here; otherwise clears its PlikSurowcow
      /// back-reference before removing it.
      /// </summary>
      public bool UsunMotyw(Motyw _Z)
      {
        if (!_Motywy.Contains(_Z))
        {
          return false;
        }

        _Z.PlikSurowcow = null;
        _Motywy.Remove(_Z);
        return true;
      }



      public ISet<Motyw> DajMotywy()
      {
        return new HashSet<Motyw>(_Motywy); //bez tego przy zmianie stanu zbioru tracimy mozliwosc iterowania po nim.
      }

      /// <summary>
      /// Back-references are cleared inside the loop and the set is emptied only after it, so the
      /// enumeration is not disturbed.
      /// </summary>
      public void WyczyscMotywy()
      {
        foreach (var _Z in _Motywy)
        {
          _Z.PlikSurowcow = null;
        }
        _Motywy.Clear();
      }

      /// <summary>
      /// Linear scan with String.Equals, which is ordinal and case-sensitive; returns the first
      /// match in set order or null when none matches.
      /// </summary>
      public Motyw DajMotyw(String _Motyw)
      {
        foreach (var _Z in _Motywy)
        {
          if (_Z.Kod.Equals(_Motyw))
          {
            return _Z;
          }
        }
        return null;
      }

      /// <summary>
      /// Returns null when the index is absent, the entry itself when typ is null or empty, and
      /// otherwise the entry only if JestTypu(typ) accepts it. A null index throws
      /// ArgumentNullException from TryGetValue.
      /// </summary>
      private SurowiecWPliku WyszukajSurowiecWSlowniku(string indeks, string typ)
        {
            SurowiecWPliku s;
            if (!_DictSurowceWPliku.TryGetValue(indeks, out s))
            {
                return null;
            }

            if (String.IsNullOrEmpty(typ))
            {
                return s;
            }

            // wyszukiwanie tylko konkretnego indeksu i typu
            if (s.JestTypu(typ))
            {
                return s;
            }

            return null;
        }

        public SurowiecWPliku WyszukajSurowiec(string indeks)
        {
            return WyszukajSurowiecWSlowniku(indeks, string.Empty);
        }

        public SurowiecWPliku WyszukajSurowiec(string indeks, string typ)
        {
            return WyszukajSurowiecWSlowniku(indeks, typ);
        }

        /// <summary>
        /// HashSet order is not defined, so when several entries share the type this code does not
        /// fix which one is returned; no entry gives null.
        /// </summary>
        public SurowiecWPliku WyszukajSurowiecTypu(string typ)
        {
            return DajSurowceWPliku(typ).FirstOrDefault();
        }

        /// <summary>
        /// Overwrites any earlier default for the same code.
        /// </summary>
        public void UstawDomyslnySurowiecDlaTypu(string kodTypu, SurowiecWPliku surowiec)
        {
            _DomyslnySurowiecDlaTypu[kodTypu] = surowiec;
        }

        /// <summary>
        /// The wrapper is read-only but stays over the live dictionary, so later calls to
        /// UstawDomyslnySurowiecDlaTypu show through it.
        /// </summary>
        public IDictionary<string, SurowiecWPliku> DajDomyslneSurowceTypow()
        {
            ReadOnlyDictionary<string, SurowiecWPliku> rod = new ReadOnlyDictionary<string, SurowiecWPliku>(_DomyslnySurowiecDlaTypu);

            return rod;
        }

        /// <summary>
        /// Returns null for an unknown code; a null code throws ArgumentNullException.
        /// </summary>
        public SurowiecWPliku DajDomyslnySurowiecDlaTypu(string kodTypu)
        {
            SurowiecWPliku csSurowiec;
            _DomyslnySurowiecDlaTypu.TryGetValue(kodTypu, out csSurowiec);

            return csSurowiec;
        }

        /// <summary>
        /// Returns true only when the price list exists, its inner dictionary is not null, the
        /// index is present and the stored price is not null. Example: an index stored with a null
        /// price yields false and cena null, the same as a missing index.
        /// </summary>
        public bool DajCeneSurowca(string indeksSurowca, CennikWersja cennik, out decimal? cena)
        {
            cena = null;
            decimal? cennaSurowca;
            IDictionary<string, decimal?> cenyWCenniku;

            if (cennik != null && _Cennik.TryGetValue(cennik.Skrot, out cenyWCenniku) && cenyWCenniku != null)
            {
                if (cenyWCenniku.TryGetValue(indeksSurowca, out cennaSurowca))
                {
                    cena = cennaSurowca;
                }
            }

            return cena != null;
        }

        /// <summary>
        /// Ignores a null price list or an empty index; the first price for a list creates its
        /// inner dictionary, and later calls overwrite the price of an index.
        /// </summary>
        public void DodajCeneWCenniku(CennikWersja cennik, string indeks, decimal? cena)
        {
            if (cennik == null || String.IsNullOrEmpty(indeks))
            {
                return;
            }

            IDictionary<string, decimal?> cenyWCenniku = null;
            bool czySzablonIstnieje = _Cennik.TryGetValue(cennik.Skrot, out cenyWCenniku);
            if (!czySzablonIstnieje)
            {
                cenyWCenniku = new Dictionary<string, decimal?>();
                cenyWCenniku.Add(indeks, cena);
                _Cennik.Add(cennik.Skrot, cenyWCenniku);
                return;
            }

            cenyWCenniku[indeks] = cena;
        }

        /// <summary>
        /// Fails for null, empty and whitespace-only values; for example "   " trims to length 0
        /// and returns false.
        /// </summary>
        public override bool Waliduj()
        {
            if (String.IsNullOrEmpty(DidAsocjacyjny)
                || DidAsocjacyjny.Trim().Length == 0)
            {
                return false;
            } 
            return true;
        }

        /// <summary>
        /// Zwraca wartość minimalnej szerokości / wysokości  / głębokości surowca.
        /// </summary>
        /// <param name="kodTypu">Typ surowca do przeszukania.</param>
        /// <param name="typWymiaru">Typ wymiaru surowca.</param>
        /// <returns>Wartość wymiaru surowca.</returns>
        public decimal DajMinWymiar(string kodTypu, string typWymiaru)
        {
            // The type code is checked before the dimension name, so an empty code throws
            // NiedozwolonaWartoscAtrybutu even when the name is also wrong.
            if (String.IsNullOrEmpty(kodTypu))
            {
                throw new NiedozwolonaWartoscAtrybutu();
            }

            TypWymiaruSurowca typSur;

            // Enum.TryParse is case-sensitive and also accepts numbers: "szermin" fails here with
            // InvalidCastException, while "7" parses to an undefined value and the switch below
            // throws IndexOutOfRangeException.
            if (!Enum.TryParse(typWymiaru, out typSur))
            {
                throw new InvalidCastException("Zły typ wymiaru dla metody DajMinWymiar.");
            }

            Func<SurowiecWPliku, decimal> metodaWymiaru = DajMetodeDoFiltrowaniaSurowcow(typSur);
            SurowiecWPliku surMin = null;
            // The strict comparison keeps the first entry met among equal values. Example: SzerMin
            // values 300 and 200 select the entry with 200.
            foreach (var sur in DajSurowceWPliku(kodTypu))
            {
                // jeżeli aktualnie minimalny nie jest ustawiony, to ustaw
                // jeżeli minimany > aktualny to podmień
                if (surMin == null ||
                    metodaWymiaru(surMin) > metodaWymiaru(sur))
                {
                    surMin = sur;
                }
            }

            if (surMin != null)
            {
                // The value is read again from the Surowiec through the second switch, which maps
                // each member to the same property as the selector, so it equals the compared
                // minimum.
                return ZwrocWartoscSurowca(typSur, surMin.Surowiec);
            }

            // Jeżeli nie został znaleziony żaden taki surowiec, to zwracamy 0
            return 0;
        }

        /// <summary>
        /// Maps each of the six members to a selector over sur.Surowiec; any other value throws
        /// IndexOutOfRangeException.
        /// </summary>
        private Func<SurowiecWPliku, decimal> DajMetodeDoFiltrowaniaSurowcow(TypWymiaruSurowca typ)
        {
            switch (typ)
            {
                case TypWymiaruSurowca.SzerMin:
                    return sur => sur.Surowiec.SzerokoscMin;
                case TypWymiaruSurowca.SzerMaks:
                    return sur => sur.Surowiec.SzerokoscMaks;
                case TypWymiaruSurowca.WysMin:
                    return sur => sur.Surowiec.WysokoscMin;
                case TypWymiaruSurowca.WysMaks:
                    return sur => sur.Surowiec.WysokoscMaks;
                case TypWymiaruSurowca.GlebMin:
                    return sur => sur.Surowiec.GlebokoscMin;
                case TypWymiaruSurowca.GlebMaks:
                    return sur => sur.Surowiec.GlebokoscMaks;

                default:
                    throw new IndexOutOfRangeException("Nieznany typ wymiaru surowca.");
            }
        }

        /// <summary>
        /// Same mapping as DajMetodeDoFiltrowaniaSurowcow, applied to a Surowiec directly.
        /// </summary>
        private decimal ZwrocWartoscSurowca(TypWymiaruSurowca typ, Surowiec surowiec)
        {
            switch (typ)
            {
                case TypWymiaruSurowca.SzerMin:
                    return surowiec.SzerokoscMin;
                case TypWymiaruSurowca.SzerMaks:
                    return surowiec.SzerokoscMaks;
                case TypWymiaruSurowca.WysMin:
                    return surowiec.WysokoscMin;
                case TypWymiaruSurowca.WysMaks:
                    return surowiec.WysokoscMaks;
                case TypWymiaruSurowca.GlebMin:
                    return surowiec.GlebokoscMin;
                case TypWymiaruSurowca.GlebMaks:
                    return surowiec.GlebokoscMaks;

                default:
                    throw new IndexOutOfRangeException("Nieznany typ wymiaru surowca.");
            }
        }

        public decimal DajMaksWymiar(string kodTypu, string typWymiaru)
        {
            if (String.IsNullOrEmpty(kodTypu))
            {
                throw new NiedozwolonaWartoscAtrybutu();
            }

            return DajMaksimumZListyDlaWymiaru(kodTypu, typWymiaru);
        }

        /// <summary>
        /// Each dimension name is parsed and scanned separately, and a bad name in either throws.
        /// Example: largest SzerMaks 1200 and largest WysMaks 900 gives 1200.
        /// </summary>
        public decimal DajMaksWymiar(string kodTypu, string typWymiaru1, string typWymiaru2)
        {
            if (String.IsNullOrEmpty(kodTypu))
            {
                throw new NiedozwolonaWartoscAtrybutu();
            }

            decimal wymiar1 = DajMaksimumZListyDlaWymiaru(kodTypu, typWymiaru1);
            decimal wymiar2 = DajMaksimumZListyDlaWymiaru(kodTypu, typWymiaru2);

            return Math.Max(wymiar1, wymiar2);
        }

        /// <summary>
        /// Mirrors the minimum search with a strict less-than, so the first entry among equal
        /// maxima wins. The result starts from the first entry rather than from zero, so if all
        /// values were -5 and -3 it would return -3; no entry of the type gives 0.
        /// </summary>
        private decimal DajMaksimumZListyDlaWymiaru(string kodTypu, string typWymiaru)
        {
            TypWymiaruSurowca typSur;

            if (!Enum.TryParse(typWymiaru, out typSur))
            {
                throw new InvalidCastException("Zły typ wymiaru dla metody DajMaksWymiar.");
            }
            var metodaWymiaru = DajMetodeDoFiltrowaniaSurowcow(typSur);
            SurowiecWPliku surMaks = null;
            foreach (var sur in DajSurowceWPliku(kodTypu))
            {
                // jeżeli aktualnie maksymalny nie jest ustawiony, to ustaw
                // jeżeli maksymalny < aktualny to podmień
                if (surMaks == null ||
                    metodaWymiaru.Invoke(surMaks) < metodaWymiaru.Invoke(sur))
                {
                    surMaks = sur;
                }
            }

            if (surMaks != null)
            {
                return ZwrocWartoscSurowca(typSur, surMaks.Surowiec);
            }

            // Jeżeli nie zostai znaleziony żaden taki surowiec, to zwracamy 0
            return 0;
        }

        /// <summary>
        /// Starts from 0 and takes the largest WysokoscMaks among entries whose SzerokoscMaks is at
        /// least szer, so the result is never below 0 and is 0 when none qualify. Example: szer 500
        /// with entries (600 wide, 2000 high) and (400 wide, 3000 high) gives 2000.
        /// </summary>
        public decimal DajMaksWysokoscSurowca(string kodTypu, decimal szer)
        {
            if (String.IsNullOrEmpty(kodTypu))
            {
                throw new NiedozwolonaWartoscAtrybutu();
            }

            decimal wys = 0;
            foreach (var sur in DajSurowceWPliku(kodTypu))
            {
                if (sur.Surowiec.SzerokoscMaks >= szer)
                {
                    if (wys < sur.Surowiec.WysokoscMaks)
                    {
                        wys = sur.Surowiec.WysokoscMaks;
                    }
                }
            }
            return wys;
        }

        /// <summary>
        /// The argument is compared with WysokoscMaks and the largest SzerokoscMaks among the
        /// qualifying entries is returned, starting from 0. Example: szer 500 with entries (height
        /// 600, width 1200) and (height 400, width 1800) gives 1200.
        /// </summary>
        public decimal DajMaksSzerokoscSurowca(string kodTypu, decimal szer)
        {
            if (String.IsNullOrEmpty(kodTypu))
            {
                throw new NiedozwolonaWartoscAtrybutu();
            }

            decimal szerokosc = 0;
            foreach (var sur in DajSurowceWPliku(kodTypu))
            {
                if (sur.Surowiec.WysokoscMaks >= szer)
                {
                    if (szerokosc < sur.Surowiec.SzerokoscMaks)
                    {
                        szerokosc = sur.Surowiec.SzerokoscMaks;
                    }
                }
            }
            return szerokosc;
        }

        /// <summary>
        /// Returns null only when KopiujZ returns false, which it does only for a null source, and
        /// this is never null here.
        /// </summary>
        public PlikSurowcow Kopiuj()
        {
            PlikSurowcow _PS = new PlikSurowcow();

            if (_PS.KopiujZ(this))
            {
                return _PS;
            }

            return null;
        }

        /// <summary>
        /// Copies scalar properties and builds new dictionaries for net prices and for both levels
        /// of the price lists, with a null inner list kept as null. Entries are rebuilt as new
        /// SurowiecWPliku objects that still refer to the source's Surowiec objects, and types and
        /// themes are recreated. The defaults dictionary is new but its values point at the source
        /// file's entries, and the included-file lists are the same list objects as in the source.
        /// The local dictionaries are not copied.
        /// </summary>
        private bool KopiujZ(PlikSurowcow ps)
        {
            if (ps == null)
            {
                return false;
            }

            DidAsocjacyjny = ps.DidAsocjacyjny;
            DomenaWlasciciela = ps.DomenaWlasciciela;
            Nazwa = ps.Nazwa;
            KodTekstu = ps.KodTekstu;
            nazwaTr = new TekstTlumaczony();
            nazwaTr.KopiujZ(ps.NazwaTr);
            StanEdycji = ps.StanEdycji;
            StatusEdycji = ps.StatusEdycji;
            StanDystrybucji = ps.StanDystrybucji;
            LocalPath = ps.LocalPath;
            _CenaNetto = new Dictionary<string, decimal>(ps._CenaNetto);
            _Cennik = ps._Cennik.ToDictionary(k => k.Key, k => k.Value == null ? null : (IDictionary<string, decimal?>)new Dictionary<string, decimal?>(k.Value));

            // Surowce
            _DictSurowceWPliku.Clear();
            _DictSurowceWPlikuWirtualne.Clear();
            _Surowce.Clear();
            _SurowceWgTypow = null;

            // DodajSurowce goes through the two-argument DodajSurowiecWPliku, so entries whose
            // index ends in "]" are recorded as virtual again.
            DodajSurowce(ps);

            // TypySurowcow
            _TypySurowcow = new TypSurowcaCollection(this);

            foreach (var ts in ps.TypySurowcow)
            {
                _TypySurowcow.CreateAndAdd(ts.Nazwa, ts.Kod);
            }

            // Motywy
            _Motywy = new HashSet<Motyw>();
            foreach (var _Z in ps.Motywy)
            {
                var _ZNowy = DodajMotyw();
                _ZNowy.KopiujZ(_Z);
            }

            _DomyslnySurowiecDlaTypu = new Dictionary<string, SurowiecWPliku>(ps._DomyslnySurowiecDlaTypu);
            
            // Assigns the source's list references, so adding an included file to either copy
            // shows in both.
            PlikiDolaczaneDid = ps.PlikiDolaczaneDid;
            PlikiDolaczane = ps.PlikiDolaczane;
            return true;
        }

        /// <summary>
        /// Merges another file's entries into this one by index. A missing index gets a new entry
        /// with the same Surowiec and type keys, whose other data is then copied by KopiujZ; an
        /// index present in both keeps this entry and takes the other file's type flags, adding new
        /// codes and overwriting shared ones. Example: here X has A true, there X has A false and B
        /// true, so X ends with A false and B true.
        /// </summary>
        public void DodajSurowce(PlikSurowcow plikSurowcow)
        {
            foreach (SurowiecWPliku surWPliku in plikSurowcow.DajSurowceWPliku())
            {
                SurowiecWPliku swp = WyszukajSurowiec(surWPliku.Surowiec.Indeks);
                if (swp == null)
                {
                    // nie znalezono tego surowca w surowcach
                    SurowiecWPliku nowy = DodajSurowiecWPliku(surWPliku.Surowiec, surWPliku.TypySurowcow.Keys);
                    nowy.KopiujZ(surWPliku);
                }
                else
                {
                    // surowiec jest w obu plikach, modyfikujemy typy
                    _SurowceWgTypow = null;
                    foreach (KeyValuePair<string, bool> dane in surWPliku.TypySurowcow)
                    {
                        swp.TypySurowcow[dane.Key] = dane.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Set of TypSurowca kept in step with a code-to-type map and with each member's
        /// PlikSurowcow back-reference, which is set to the owner when a type joins and to null
        /// when it leaves. Codes are unique within one collection because each map Add throws
        /// ArgumentException for a code already present.
        /// </summary>
        [DebuggerDisplay("Count = {Count}")]
        public sealed class TypSurowcaCollection : krk.Collections.SetBase<TypSurowca>
        {
            private readonly PlikSurowcow owner;
            private readonly Dictionary<string, TypSurowca> kodToTypSurowca = new Dictionary<string, TypSurowca>();

            internal TypSurowcaCollection(PlikSurowcow owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// Returns null for an unknown code; a null code throws ArgumentNullException from
            /// TryGetValue.
            /// </summary>
            public TypSurowca this[string kod]
            {
                get
                {
                    TypSurowca typSurowca;
                    kodToTypSurowca.TryGetValue(kod, out typSurowca);
                    return typSurowca;
                }
            }

            /// <summary>
            /// Nazwa and Kod are set before the type is in Items, so a Kod change reported to
            /// OnTypSurowcaPropertyChangedInternal at that point returns early and the map is
            /// filled only by the Add below. When kod is null the map key is the Kod the new
            /// TypSurowca already holds.
            /// </summary>
            public TypSurowca CreateAndAdd(string nazwa = null, string kod = null)
            {
                var typSurowca = new TypSurowca(owner);
                if (nazwa != null) { typSurowca.Nazwa = nazwa; }
                if (kod != null) { typSurowca.Kod = kod; }
                Items.Add(typSurowca);
                kodToTypSurowca.Add(typSurowca.Kod, typSurowca);
                return typSurowca;
            }

            /// <summary>
            /// Refuses any type already bound to a file, this one included; when Items.Add reports
            /// the type as present, nothing is bound or mapped.
            /// </summary>
            protected override bool AddItem(TypSurowca _item)
            {
                if (_item.PlikSurowcow != null) { throw new ArgumentException("Typ surowca należy już do pliku surowców.", "_item"); }
                var wynik = Items.Add(_item);

                if (wynik)
                {
                    _item.PlikSurowcow = owner;
                    kodToTypSurowca.Add(_item.Kod, _item);
                }
                return wynik;
            }

            /// <summary>
            /// Back-references are cleared before Items is emptied, since the loop needs the
            /// members.
            /// </summary>
            protected override void ClearItems()
            {
                foreach (var ts in Items)
                {
                    ts.PlikSurowcow = null;
                }
                Items.Clear();
                kodToTypSurowca.Clear();
            }

            /// <summary>
            /// Every element of the argument must already be a member, checked before anything
            /// changes; each is then removed, unbound and unmapped. Returns true for any non-empty
            /// argument.
            /// </summary>
            protected override bool ExceptWithItems(IEnumerable<TypSurowca> _other)
            {
                var h = AsOrToHashSet(_other);
                if (!h.IsSubsetOf(Items)) { throw new ArgumentException("Argument zawiera elementy spoza kolekcji.", "_other"); }

                Items.ExceptWith(h);
                foreach (var t in h)
                {
                    t.PlikSurowcow = null;
                    kodToTypSurowca.Remove(t.Kod);
                }
                return h.Count > 0;
            }

            /// <summary>
            /// The types to drop are computed before the intersection, because afterwards they are
            /// no longer in Items. Example: members A, B, C and argument B, X leave only B, unbind
            /// A and C, and do not add X.
            /// </summary>
            protected override bool IntersectWithItems(IEnumerable<TypSurowca> _other)
            {
                var h = AsOrToHashSet(_other);
                var hRemove = new HashSet<TypSurowca>(Items);
                hRemove.ExceptWith(h);
                Items.IntersectWith(h);
                foreach (var t in hRemove)
                {
                    t.PlikSurowcow = null;
                    kodToTypSurowca.Remove(t.Kod);
                }
                return hRemove.Count != 0;
            }

            protected override bool RemoveItem(TypSurowca _item)
            {
                var wynik = Items.Remove(_item);
                if (wynik)
                {
                    _item.PlikSurowcow = null;
                    kodToTypSurowca.Remove(_item.Kod);
                }
                return wynik;
            }

            /// <summary>
            /// Types to add and types to remove are computed before Items changes, and the
            /// ownership check runs first so a rejected call changes nothing. Example: members A, B
            /// and argument B, C end as A, C with C bound and B unbound.
            /// </summary>
            protected override bool SymmetricExceptWithItems(IEnumerable<TypSurowca> _other)
            {
                var h = AsOrToHashSet(_other);
                var hAdded = new HashSet<TypSurowca>(h);
                hAdded.ExceptWith(Items);
                if (hAdded.Any(t => t.PlikSurowcow != owner && t.PlikSurowcow != null))
                {
                    throw new ArgumentException("Przynajmniej jeden typ surowca należy do innego pliku surowców.", "_other");
                }
                var hRemoved = new HashSet<TypSurowca>(Items);
                hRemoved.IntersectWith(h);
                Items.SymmetricExceptWith(h);
                foreach (var a in hAdded)
                {
                    a.PlikSurowcow = owner;
                    kodToTypSurowca.Add(a.Kod, a);
                }
                foreach (var r in hRemoved)
                {
                    r.PlikSurowcow = null;
                    kodToTypSurowca.Remove(r.Kod);
                }
                return (hAdded.Count > 0 || hRemoved.Count > 0);
            }

            protected override bool UnionWithItems(IEnumerable<TypSurowca> _other)
            {
                var h = AsOrToHashSet(_other);
                // Every element of the argument not yet in the set is bound to this owner and added
                // to the code map; the Add on the code map throws for a code that is already
                // registered.
                if (h.Any(t => t.PlikSurowcow != owner && t.PlikSurowcow != null)) { throw new ArgumentException("Przynajmniej jeden typ surowca należy do innego pliku surowców.", "_other"); }
                var hAdded = new HashSet<TypSurowca>(h);
                hAdded.ExceptWith(Items);
                // The count taken before the union gives the result: true only when at least one
                // new type was added.
                var c = Items.Count;
                Items.UnionWith(h);
                foreach (var added in hAdded)
                {
                    added.PlikSurowcow = owner;
                    kodToTypSurowca.Add(added.Kod, added);
                }
                return (Items.Count != c);
            }

            /// <summary>
            /// Reuses the argument when it already is a HashSet, so its comparer applies; each
            /// caller above only reads h, so the caller's set is not changed.
            /// </summary>
            private static HashSet<TypSurowca> AsOrToHashSet(IEnumerable<TypSurowca> _other)
            {
                var h = _other as HashSet<TypSurowca>;
                if (!(_other is HashSet<TypSurowca>)) { h = _other.ToHashSet(); }
                return h;
            }

            /// <summary>
            /// Ignores types that are not members, and only a change of Kod re-keys the map.
            /// Example: a member changing Kod from "A" to "B" is removed under "A" and stored under
            /// "B".
            /// </summary>
            internal void OnTypSurowcaPropertyChangedInternal(TypSurowca typSurowca, string propertyName, string previousValue)
            {
                if (!Items.Contains(typSurowca)) { return; }
                if (propertyName == "Kod") { UpdateKodToTypSurowca(typSurowca, previousValue); }
            }

            /// <summary>
            /// A null or empty previous code skips the removal; a non-empty previous code that is
            /// not in the map throws ArgumentOutOfRangeException. If the new code is already taken,
            /// Add throws ArgumentException after the old key has been removed.
            /// </summary>
            private void UpdateKodToTypSurowca(TypSurowca typSurowca, string previousValue)
            {
                Throw.If.ArgumentIsNull(typSurowca, "typSurowca");
                if (!String.IsNullOrEmpty(previousValue) && !kodToTypSurowca.Remove(previousValue)) { throw new ArgumentOutOfRangeException("previousValue", "Nie istnieje zarejestrowany TypSurowca o zadanym kodzie."); }
                kodToTypSurowca.Add(typSurowca.Kod, typSurowca);
            }
        }
    }
}
