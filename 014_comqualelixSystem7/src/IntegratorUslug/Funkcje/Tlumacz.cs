/*
 * A singleton translator that maps KString codes to texts in the current language. On first use, a
 * background task scans the com.qualelix assemblies in the application and Plugins folders for
 * types marked TekstyDoTlumaczenia, and gives each static KString field the code "type full
 * name.field name". UtworzInstancje must run before Instancja or any static DajTekst; it builds
 * the instance on another task, which picks the language from the buffer code, then the database
 * parameter, then PL. Each language's translations are loaded from IDostawcaDanychTlumacza on
 * first use and cached in a static dictionary under a lock; lookups wait for the scan first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using com.qualelix.krk;
using com.qualelix.krk.Contracts;
using com.qualelix.System7.LB;
using com.qualelix.System7.TlumaczTekstu;
namespace com.qualelix.System7.IntegratorUslug.Funkcje
{
    /// <summary>
    ///     Funkcja tłumacząca teksty
    /// </summary>
    public class Tlumacz : ITlumacz, INotifyLanguageChanged
    {
        public const string PREFIX_TLUMACZEN_RECEPTURA = "REC.";
        public const string PREFIX_TLUMACZEN_PLIKSUROWCOW = "PS.";
        public const string PREFIX_TLUMACZEN_ELEMENTPROJEKTOWY = "EP.";
        /// <summary>
        /// Lazy with ExecutionAndPublication creates the scanning task at most once; every lookup
        /// waits on this same task, so KString codes are assigned before any translation is
        /// attempted. A failure while starting the task is kept, and each later Wait rethrows it.
        /// </summary>
        private static readonly Lazy<Task> LoadKlasyTekstow = new Lazy<Task>(() => Task.Run(() =>
        {
            var assemblies = DajPodzespolyS7ZPlikow();

            var typy = from assembly in assemblies
                       from typ in DajKlasyTekstow(assembly)
                       select typ;

            foreach (var typ in typy)
            {
                InicjujKlaseTekstow(typ);
            }
        }), LazyThreadSafetyMode.ExecutionAndPublication);

        private static readonly log4net.ILog _Logger = log4net.LogManager.GetLogger(typeof(Tlumacz));
        /// <summary>
        /// Kept as a Task so the constructor's database calls run in the background; readers block
        /// on Result only when they need the instance.
        /// </summary>
        private static Task<Tlumacz> _Instancja = null;
        private static readonly object InstancjaMutex = new object(); 
        private static readonly object DrzewoTekstowMutex = new object();

        private IDostawcaDanychTlumacza _DostawcaDanych;
        private Jezyk _Jezyk;
        private List<Jezyk> _Jezyki;
        /// <summary>
        /// Static cache of language to (text code to translated text), shared by all callers; the
        /// constructor replaces it with an empty one, and entries are added only by
        /// WczytajTlumaczeniaDlaJezyka.
        /// </summary>
        private static Dictionary<Jezyk, Dictionary<string, string>> _DrzewoTekstow;
        public event EventHandler LanguageChanged;

        private Jezyk _JezykPolski;

        public static Tlumacz Instancja
        {
            get
            {
                lock (InstancjaMutex)
                {
                    if (_Instancja == null)
                    {
                        var komunikat = "Instancja nie została utworzona. Wykonaj metodę: UtworzInstancje";
                        _Logger.Error(komunikat);
                        throw new InvalidOperationException(komunikat);
                    }
                }
                // Result is read outside the lock, so a slow constructor does not hold
                // InstancjaMutex. If the constructor threw, Result raises it wrapped in an
                // AggregateException.
                return _Instancja.Result;
            }
        }

        public static void StartLoadingKStrings()
        {
            // Reading Value is enough to start the scan; the task itself is not needed here.
            var tmp = LoadKlasyTekstow.Value;
        }

        public static void UtworzInstancje(IDostawcaDanychTlumacza dostawcaDanych)
        {
            StartLoadingKStrings();

            lock (InstancjaMutex)
            {
                if (_Instancja == null)
                {
                    // Only the first call creates the instance; a later call with a different
                    // provider is ignored.
                    _Instancja = Task.Run(() => new Tlumacz(dostawcaDanych));
                }
            }
        }

        public Jezyk Jezyk
        {
            get { return _Jezyk; }
        }

        public Jezyk JezykPolski
        {
            get { return _JezykPolski; }
        }

        public IReadOnlyDictionary<string, string> DrzewoTekstow
        {
            // Reads the current language's entry, which UstawJezyk has already loaded into the
            // cache.
            get { return _DrzewoTekstow[_Jezyk]; }
        }

        Tlumacz(IDostawcaDanychTlumacza dostawcaDanych)
        {
            _DostawcaDanych = dostawcaDanych;
            _Jezyki = _DostawcaDanych.DajJezyki();
            _DrzewoTekstow = new Dictionary<Jezyk, Dictionary<string, string>>();
            // SingleOrDefault also throws if the provider returns more than one language with code
            // PL.
            _JezykPolski = _Jezyki.SingleOrDefault(j => j.Kod == "PL");
            if (_JezykPolski == null)
            {
                var komunikat = "Brak języka o kodzie 'PL' w tabeli Jezyki";
                _Logger.Error(komunikat);
                throw new InvalidOperationException(komunikat);
            }

            var kodJezykaZBufora = _DostawcaDanych.DajKodJezykaZBufora();
            var kodJezykaZParametrowBazy = _DostawcaDanych.DajKodJezykaZParametrowBazy();

            // Priority order, for example: buffer code "EN" not in the list and database code "DE"
            // in it gives DE; if neither matches, Polish is used.
            var jezyk = (from j in _Jezyki
                         where j.Kod == kodJezykaZBufora
                         select j).SingleOrDefault() ??
                        (from j in _Jezyki
                         where j.Kod == kodJezykaZParametrowBazy
                         select j).SingleOrDefault() ??
                        _JezykPolski;
            UstawJezyk(jezyk);
        }

        private static List<Assembly> DajPodzespolyS7ZPlikow()
        {
            var result = new List<Assembly>();
            var path = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            var pluginApath = path + "Plugins\\";
            string extension = "com.qualelix*.dll";
            string extension1 = "com.qualelix*.exe";
            //wczytujemy bilioteki dll z folderu aplikacji oraz folderu plugin
            List<String> ListaBibliotek = new List<string>();
            // The main folder is searched for both dll and exe files, but the Plugins folder only
            // for dll files.
            ListaBibliotek.AddRange(Directory.GetFiles(path, extension, SearchOption.TopDirectoryOnly));
            if (Directory.Exists(pluginApath)) ListaBibliotek.AddRange(Directory.GetFiles(pluginApath,
                extension, SearchOption.TopDirectoryOnly));
            ListaBibliotek.AddRange(Directory.GetFiles(path, extension1, SearchOption.TopDirectoryOnly));
            foreach (string file in ListaBibliotek)
            {
                if (file.EndsWith(".vshost.exe")) continue;
                try
                {
                    // The file is first read reflection-only to get its full name without running
                    // its code; only names starting with "com.qualelix." are then loaded for real
                    // through Assembly.Load.
                    Assembly unableLoad = Assembly.ReflectionOnlyLoadFrom(file);
                    if (unableLoad.FullName.StartsWith("com.qualelix.", StringComparison.Ordinal))
                    {
                        var a = Assembly.Load(unableLoad.FullName);
                        result.Add(a);
                    }
                    
                }
                catch (Exception ex)
                {
                    // A file that cannot be loaded is logged and skipped, so one broken plugin
                    // does not stop the scan.
                    _Logger.Error("Nie można załadować podzespołu S7 / D7", ex);
                }
            }
            return result;
        }

        public void SynchronizujTlumaczeniaWBazieZTlumaczeniamiWKlasach(ref Dictionary<string, string> tlumaczeniaWKlasach, ref int liczbaDodanychTekstow)
        {
            //zaczekaj aż wszystkie teksty zostaną załadowane
			LoadKlasyTekstow.Value.Wait();

            // The assemblies are scanned again here rather than reused from the startup task;
            // ToDictionary throws if two fields end up with the same code.
            tlumaczeniaWKlasach = (from assembly in DajPodzespolyS7ZPlikow()
                                   from typ in DajKlasyTekstow(assembly)
                                   from ksd in GetKStringDescriptors(typ)
                                   select ksd).ToDictionary(ksd => ksd.KString.Kod, ksd => ksd.KString.Tekst);

            //dodajemy wszystkie tłumaczenia z klas do bazy danych (jeśli dany tekst ma tłumaczenie to się nie zmienia)
            _DostawcaDanych.SynchronizujTlumaczeniaWBazieZTlumaczeniamiWKlasach(_JezykPolski, tlumaczeniaWKlasach, ref liczbaDodanychTekstow);
        }
        
        public void ZapiszKodJezykaDlaBufora(string kodJezyka)
        {
            _DostawcaDanych.ZapiszKodJezykaDlaBufora(kodJezyka);
        }

        /// <summary>
        /// Persists the current language, unlike the public overload, which takes any code.
        /// </summary>
        internal void ZapiszKodJezykaDlaBufora()
        {
            _DostawcaDanych.ZapiszKodJezykaDlaBufora(_Jezyk.Kod);
        }

        /// <summary>
        /// Pairs a KString field's value with its field name, which becomes the last part of its
        /// code.
        /// </summary>
        private struct KStringDescriptor
        {
            public readonly KString KString;
            public readonly string FieldName;

            public KStringDescriptor(KString kString, string fieldName)
            {
                Throw.If
                    .ArgumentIsNull(kString, "kString")
                    .ArgumentIsNull(fieldName, "fieldName");

                KString = kString;
                FieldName = fieldName;
            }
        }

        private static IEnumerable<Type> DajKlasyTekstow(Assembly podzespol)
        {
            Throw.If
                .ArgumentIsNull(podzespol, "podzespol");

            Type[] types;
            try
            {
                // If some types fail to load, the exception still carries the loadable ones, with
                // nulls for the rest, which the query below filters out.
                types = podzespol.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types;
            }

            return from typ in types
                   where typ != null && typ.GetCustomAttribute<TekstyDoTlumaczenia>() != null
                   select typ;
        }

        private static IEnumerable<KStringDescriptor> GetKStringDescriptors(Type klasaTekstow)
        {
            Throw.If
                .ArgumentIsNull(klasaTekstow, "klasaTekstow");

            // Keeps static fields, public or not, whose declared type is exactly KString.
            var fields = klasaTekstow
                .FindMembers(MemberTypes.Field, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public,
                             (info, criteria) => ((FieldInfo)info).FieldType == typeof(KString),
                             null);

            // GetValue(null) reads the static field, so the descriptor holds the same KString
            // object the class uses.
            return
                from fieldInfo in fields
                select fieldInfo into q
                let field = (FieldInfo)q
                select new KStringDescriptor((KString)field.GetValue(null), field.Name);
        }

        internal static void InicjujKlaseTekstow(Type klasaTekstow)
        {
            Throw.If
                .ArgumentIsNull(klasaTekstow, "klasaTekstow");

            var prefixKodu = klasaTekstow.FullName;
            try
            {
                foreach (var ksd in GetKStringDescriptors(klasaTekstow))
                {
                    // The shared KString object is changed in place, so every use of the field
                    // sees the code. Example: field Zapisz in class com.qualelix.A.Teksty gets
                    // code "com.qualelix.A.Teksty.Zapisz".
                    ksd.KString.Kod = prefixKodu + "." + ksd.FieldName;
                }
            }
            catch (Exception e)
            {
                var komunikat = "Nie można zainicjować klasy tekstów: " + prefixKodu;
                _Logger.Error(komunikat, e);
                // When run inside the scanning task, this exception faults the task, and every
                // later wait on LoadKlasyTekstow rethrows it.
                throw new InvalidOperationException(komunikat, e);
            }
        }

        /// <summary>
        ///     Metoda tłumacząca tekst na język ustawiony w klasie Tłumacz
        /// </summary>
        /// <param name="kstring">Tłumaczony tekst</param>
        /// <returns>Przetłumaczony tekst</returns>
        public static string DajTekst(KString kstring)
        {
            // Goes through Instancja, so it throws until UtworzInstancje has been called.
            return Instancja.Przetlumacz(kstring);
        }

        /// <summary>
        ///     Metoda tłumacząca tekst na język ustawiony w klasie Tłumacz
        /// </summary>
        /// <param name="kstring">Tłumaczony tekst</param>
        /// <returns>Przetłumaczony tekst</returns>
        public static string DajTekst(KString kstring, params string[] parametry)
        {
            return Instancja.Przetlumacz(kstring, parametry);
        }

        /// <summary>
        ///     Metoda tłumacząca po kodzie, proszę używać metody Przetlumacz(...) lub DajTekst(...)
        /// </summary>
        /// <param name="kodJezyka"> KodJezyka tlumaczenia</param>
        /// <param name="kstring">Tłumaczony tekst</param>
        /// <returns>Przetłumaczony tekst</returns>
        [Obsolete]
        public static string DajTekst(string kodJezyka, KString kstring)
        {
            return Instancja.DajTekstWew(kodJezyka, kstring);
        }

        private static string DajTekstZUstawionymiParametrami(string tekst, params string[] parametry)
        {
            //przykład:
            //p1: "par 1" 
            //p2: "par 2"
            //tekst: "Zdanie z dodatkowymi parametrami {p1}, {p2}"

            //wynik: "Zdanie z dodatkowymi parametrami par 1, par 2"

            var numuber = parametry.Length/2;
            for (int i = 0; i < numuber; i++)
            {
                tekst = tekst.Replace("{" + parametry[i*2] + "}", parametry[i*2 + 1]);
            }
            return tekst;
        }

        private string DajTekstWew(string kodJezyka, KString kstring)
        {
            // A null code means the current language; any other code must match one in _Jezyki.
            var jezyk = kodJezyka == null ? _Jezyk : _Jezyki.Find(j => j.Kod == kodJezyka);

            if (jezyk == null)
            {
                var komunikat = string.Format("Brak języka o kodzie: '{0}'", kodJezyka);
                _Logger.Error(komunikat);
                throw new ArgumentException(komunikat, "kodJezyka");
            }

            LoadKlasyTekstow.Value.Wait(); //zaczekaj aż zakończy się wczytywanie klas z tlumaczeniami jeśli jeszcze nie były załadowane

            // A text whose code was never assigned is returned with a "_" prefix and logged
            // instead of failing.
            if (kstring.Kod == null && kstring.Tekst != null)    //zagubiony kod
            {
                var komunikat = string.Format("Brak kodu dla tekstu: '{0}'", kstring.Tekst);
                _Logger.Error(komunikat);
                return string.Format("_{0}", kstring.Tekst);
            }

            if (kstring.Kod == null)    //zagubiony kod
            {
                var komunikat = string.Format("Brak kodu dla tekstu: '{0}'", kstring.Tekst);
                _Logger.Error(komunikat);
                throw new ArgumentException(komunikat, "kstring");
            }

            string tlumaczenie;
            // A translation from the database always wins over the text in the class.
            if (TryGetTlumaczenie(kstring.Kod, jezyk, out tlumaczenie)) return tlumaczenie;

            //Zwracanie oryginalnego tekstu:
            if (jezyk == _JezykPolski) return kstring.Tekst;

            return "_" + kstring.Tekst; //W przypadku języka innego niż polski zwracamy _tekst jako podkreślenie nieprzetłumaczonego tekstu
        }

        private bool TryGetTlumaczenie(string kodTekstu, Jezyk jezyk, out string tlumaczenie)
        {
            // Loads and caches the language's translations on first request.
            var tlumaczeniaTekstow = DajTlumaczeniaDlaJezyka(jezyk);
            return tlumaczeniaTekstow.TryGetValue(kodTekstu, out tlumaczenie);
        }

        public void UstawJezyk(Jezyk jezyk)
        {
            Throw.If
                .ArgumentIsNull(jezyk, "jezyk");

            // Resolves the argument to the matching object from _Jezyki by Kod; if no code
            // matches, _Jezyk ends up null.
            _Jezyk = _Jezyki.Find(j => j.Kod == jezyk.Kod);

            // Preloads the translations before the event, so handlers that translate at once do
            // not trigger a database load.
            DajTlumaczeniaDlaJezyka(_Jezyk);

            OnJezykChanged();
        }

        protected void OnJezykChanged()
        {
            if (LanguageChanged != null)
            {
                LanguageChanged(this, EventArgs.Empty);
            }
        }

        private Dictionary<string, string> DajTlumaczeniaDlaJezyka(Jezyk jezyk)
        {
            Throw.If
                .ArgumentIsNull(jezyk, "jezyk");


            Dictionary<string, string> tlumaczeniaDlaJezyka;
            // The lookup and the load share one lock, so concurrent first requests for a language
            // load it once and Add never meets an existing key.
            lock (DrzewoTekstowMutex)
            {
                if (!_DrzewoTekstow.TryGetValue(jezyk, out tlumaczeniaDlaJezyka))
                {
                    tlumaczeniaDlaJezyka = WczytajTlumaczeniaDlaJezyka(jezyk);
                }
            }
            return tlumaczeniaDlaJezyka;
        }

        private Dictionary<string, string> WczytajTlumaczeniaDlaJezyka(Jezyk jezyk)
        {
            Throw.If
                .ArgumentIsNull(jezyk, "jezyk");


            var tlumaczeniaDlaJezyka = new Dictionary<string, string>();

            var tlumaczeniaTekstowDlaJezyka = _DostawcaDanych.DajTlumaczeniaTekstowDlaJezyka(jezyk);
            foreach (var tlumaczenieTekstu in tlumaczeniaTekstowDlaJezyka)
            {
                // Indexer assignment means a code repeated by the provider keeps its last text
                // instead of throwing.
                tlumaczeniaDlaJezyka[tlumaczenieTekstu.KodTekstu] = tlumaczenieTekstu.Tekst;
            }

            _DrzewoTekstow.Add(jezyk, tlumaczeniaDlaJezyka);

            return tlumaczeniaDlaJezyka;
        }

        public string Przetlumacz(KString kstring)
        {
            return DajTekstWew(null, kstring);
        }

        public string Przetlumacz(KString kstring, params string[] parametry)
        {
            //przykład:
            //p1: "par 1" 
            //p2: "par 2"
            //tekst: "Zdanie z dodatkowymi parametrami {p1}, {p2}"

            //wynik: "Zdanie z dodatkowymi parametrami par 1, par 2"
            var tekst = DajTekstWew(null, kstring);

            return DajTekstZUstawionymiParametrami(tekst, parametry);
        }

        public bool TryTranslateKodTekstu(string kodTekstu, out string translation)
        {
            Throw.If
                .ArgumentIsNull(kodTekstu, "kodTekstu");

            // Unlike Przetlumacz, this takes a raw code and does not wait for the class scan.
            if (TryGetTlumaczenie(kodTekstu, Jezyk, out translation)) return true;

            // A code equal to one of the bare prefixes counts as translated to an empty string.
            // Example: "REC." gives "" and true.
            if (kodTekstu == PREFIX_TLUMACZEN_RECEPTURA || kodTekstu == PREFIX_TLUMACZEN_PLIKSUROWCOW || kodTekstu == PREFIX_TLUMACZEN_ELEMENTPROJEKTOWY)
            {
                translation = "";
                return true;
            }

            // The fallback is the code itself for Polish, or "_" plus the code otherwise, and the
            // method reports false.
            translation = Jezyk == _JezykPolski
                              ? kodTekstu
                              : "_" + kodTekstu;
            return false;
        }

        /// <summary>
        /// Zamienia wszystkie napisy "@NAZWATEKSTU@" na przetłumaczone teksty
        /// </summary>
        /// <param name="tekst"></param>
        /// <returns>Przetłumaczony tekst</returns>
        public static string ParsujTekst(string tekst)
        {
            // Null or empty input is returned unchanged.
            if (String.IsNullOrEmpty(tekst)) return tekst;
            var result = tekst;
            var nazwyTekstow = DajZmienne(tekst, '@');//pobiera zmienne w tekście rozdzielone symbolem "@"
            foreach (var nazwaTekstu in nazwyTekstow)
            {
                var translacjaNazwyTekstu = new KString(nazwaTekstu);
                // The name is set directly as the code, so the lookup uses it as a text code and
                // not a class-derived one.
                translacjaNazwyTekstu.Kod = nazwaTekstu;
                // Replace changes every occurrence, so a name repeated in the text is fully
                // replaced on its first pass.
                result = result.Replace("@" + nazwaTekstu + "@", DajTekst(translacjaNazwyTekstu));
            }
            return result;
        }

        /// <summary>
        ///     Metoda zwraca listę zmiennych w tekście rozdzielonych określonym w parametrze ogranicznikiem
        /// </summary>
        /// <param name="s">string</param>
        /// <param name="ogranicznik">char</param>
        /// <returns>IEnumerable<string></returns>
        public static IEnumerable<string> DajZmienne(string s, char ogranicznik)
        {
            // A lazy iterator; each pair of delimiters yields the text between them, and a null s
            // fails only when enumeration starts.
            int start;
            int length = s.Length;

            for (int current = 0; current < length; current++)
            {
                if (s[current] == ogranicznik)
                {
                    start = current + 1;
                    int end = 0;
                    // Skips the opening delimiter; after the inner loop, the for-loop increment
                    // skips the closing one. Example: "@A@ i @B@" yields "A" then "B".
                    current++;
                    while (current < length && s[current] != ogranicznik)
                    {
                        current++;
                        end++;
                    }

                    // With no closing delimiter, the rest of the string is yielded; "@@" yields an
                    // empty name.
                    yield return s.Substring(start, end);
                }
            }
        }
    }
}
