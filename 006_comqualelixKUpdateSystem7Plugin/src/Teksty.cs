/*
 * Holds the translatable texts of the System7 database installer, with its stage and error
 * messages, as public static KString fields, each set from a string literal through KString's
 * conversion from string. Callers pass a field to Funkcje.Tlumacz.DajTekst to get the shown text.
 * Where the text has {name} markers, the caller then replaces each marker by its exact name, as
 * WyborRodzajuInstalacjiBazyDanych does with {server} and {database}. Because the class derives
 * from the plugin's base Teksty, base texts such as OK and Anuluj are also reached through this
 * class name, as WyborPlikuBackupuForm shows.
 */
using com.qualelix.System7.IntegratorUslug.Funkcje;

namespace com.qualelix.KUpdate.System7Plugin
{
    /// <summary>
    /// Teksty wtyczki System7 do tłumaczenia; teksty wspólne z innymi wtyczkami (OK, Anuluj) są w
    /// klasie bazowej. Znaczniki {...} wypełnia Replace albo KString.Tlumaczony.
    /// </summary>
    [TekstyDoTlumaczenia]
    public class Teksty : com.qualelix.KUpdate.Plugin.Teksty
    {
        /// <summary>
        /// The fields are static but not readonly, so reassigning one at run time changes the text
        /// for every later reader.
        /// </summary>
        public static KString Uwaga = "Uwaga";
        public static KString Dalej = "Dalej >";
        public static KString Wstecz = "< Wstecz";
        public static KString Zakoncz = "Zakończ";
        public static KString BazaDanych = "Nazwa bazy danych";
        public static KString InstancjaSerwera = "Instancja serwera SQL";
        public static KString SkonfigurujSerwer = "Skonfiguruj serwer";
        public static KString ParametryPolaczeniaDoBazyDanych = "Parametry połączenia z bazą danych";
        public static KString ParametryPolaczeniaDoSerwera = "Parametry połączenia z serwerem";
        public static KString InstancjaSerweraJuzIstnieje = "Instancja serwera SQL o tej nazwie już istnieje.";
        public static KString InstancjaSerweraZawieraJuzBaze = "Instancja serwera SQL zawiera już bazę danych o tej nazwie.";
        /// <summary>
        /// A caller must replace both markers by these exact names, or the braces show as they are;
        /// for example, server SRV and database DB give "W instancji serwera SRV istnieje już baza
        /// danych DB. Wprowadź inną nazwę."
        /// </summary>
        public static KString WInstancjiSerweraIstniejeJuzBazaWprowadzInna = "W instancji serwera {server} istnieje już baza danych {database}. Wprowadź inną nazwę.";
        public static KString NieMoznaPolaczycSieZWybranaInstancja = "Nie można połączyć się z wybraną instancją serwera SQL.";
        /// <summary>
        /// Two separate product markers: by the sentence, {idProduct1} is the product being
        /// connected and {idProduct2} is the one that already holds the database, so swapping the
        /// values inverts the message.
        /// </summary>
        public static KString NieMoznaPodlaczycBazyDanychDoWybranegoProduktu = "Nie można podłączyć bazy danych do produktu {idProduct1}: baza jest już podłączona do produktu {idProduct2}.";
        /// <summary>
        /// Uses the same {dbVersion} and {appVersion} marker names as the next text and
        /// S7_NieMoznaAktualizowacBazy, so one replacement can fill any of the three.
        /// </summary>
        public static KString WersjaBazyWyzszaNizWAplikacji = "Wersja bazy danych ({dbVersion}) jest wyższa niż wersja w aplikacji ({appVersion}).";
        public static KString WersjaBazyNizszaNizWAplikacji = "Wersja bazy danych ({dbVersion}) jest niższa niż wersja w aplikacji ({appVersion}). Bazę danych trzeba zaktualizować.";
        public static KString CzyWykonacBackup = "Czy wykonać kopię zapasową bazy danych?";
        public static KString BackupBazyProszeCzekac = "Kopia zapasowa bazy danych, proszę czekać...";
        public static KString OdtwarzanieBazyProszeCzekac = "Odtwarzanie bazy danych, proszę czekać...";
        /// <summary>
        /// The \n escape puts {msg2} on its own line below {msg1}; S7_NieMoznaWykonacBackupu is the
        /// variant without markers.
        /// </summary>
        public static KString NieMoznaWykonacBackupu = "Nie można wykonać kopii zapasowej bazy danych: {msg1}\n{msg2}";
        /// <summary>
        /// {file} is the only marker, shared with PlikNieIstnieje and the two file-processing texts
        /// below.
        /// </summary>
        public static KString NieMoznaOdnalezcPliku = "Nie można odnaleźć pliku: {file}";
        public static KString NieMoznaWygenerowacHaslaJednorazowego = "Nie można wygenerować hasła jednorazowego.";
        public static KString PlikNieIstnieje = "Plik nie istnieje: {file}";
        public static KString PrzetwarzaniePliku = "Przetwarzanie pliku {file}";
        public static KString BladPrzetwarzaniaPliku = "Błąd przetwarzania pliku {file}";
        public static KString WyborRodzajuInstalacji = "Rodzaj instalacji bazy danych";
        public static KString InstalacjaAutomatyczna = "Instalacja automatyczna (nowa instancja serwera SQL i nowa baza danych)";
        public static KString InstalacjaZaawansowana = "Instalacja zaawansowana";
        /// <summary>
        /// This text and the next three are read into an array by
        /// WyborRodzajuInstalacjiBazyDanychWTrybieZaawansowanym, where the array index is also the
        /// RodzajInstalacjiZaawansowanej value; the order that counts is that array's, not the
        /// field order here.
        /// </summary>
        public static KString NowaBazaWIstniejacejInstancji = "Nowa baza danych w istniejącej instancji serwera SQL";
        public static KString NowaBazaWNowejInstancji = "Nowa baza danych w nowej instancji serwera SQL";
        public static KString AktualizacjaIstniejacejBazy = "Aktualizacja istniejącej bazy danych";
        public static KString IstniejacaBaza = "Podłączenie istniejącej bazy danych";
        /// <summary>
        /// Its text names a new SQL Server instance, which matches the NowaBazaWNowejInstancji
        /// choice that the advanced step sends to the DefinicjaHaslaSA editor.
        /// </summary>
        public static KString DefinicjaHaslaSA = "Nowa instancja serwera SQL";
        public static KString HasloSa = "Hasło użytkownika sa";
        public static KString PowtorzHasloSa = "Powtórz hasło użytkownika sa";
        public static KString PodajNazweInstancji = "Podaj nazwę instancji serwera SQL.";
        public static KString PodajHasloSa = "Podaj hasło użytkownika sa.";
        public static KString HaslaSaRozne = "Hasła się różnią.";
        public static KString ZakonczenieInstalacji = "Zakończenie instalacji";
        public static KString InstalacjaZakonczona = "Instalacja bazy danych zakończona pomyślnie.";
        public static KString BladTworzeniaBazy = "Nie udało się utworzyć bazy danych.";
        public static KString BladAktualizacjiBazy = "Nie udało się zaktualizować bazy danych.";
        public static KString WyborPlikuBackupu = "Wybór kopii zapasowej bazy danych";
        public static KString PokazWszystkieKopie = "Pokaż kopie wszystkich baz danych";
        /// <summary>
        /// The S7_ texts from here down name installation stages and the failures of those stages;
        /// most have no markers and are shown as they are.
        /// </summary>
        public static KString S7_Blad = "Błąd";
        public static KString S7_AktualizacjaBazy = "Aktualizacja bazy danych";
        public static KString S7_TworzenieBazy = "Tworzenie bazy danych";
        public static KString S7_TworzenieKontekstuSerwera = "Tworzenie kontekstu serwera";
        public static KString S7_TworzenieKontekstuBazy = "Tworzenie kontekstu bazy danych";
        public static KString S7_RozpakowywanieSnaphota = "Rozpakowywanie snapshotu";
        public static KString S7_ImportowanieSnaphota = "Importowanie snapshotu";
        public static KString S7_InicjowanieBazyZPlikowXLS = "Inicjowanie bazy danych z plików XLS";
        public static KString S7_WykonywanieDodatkowychSkryptowSQL = "Wykonywanie dodatkowych skryptów SQL";
        public static KString S7_WykonywanieSkryptowSQL = "Wykonywanie skryptów SQL";
        public static KString S7_SprawdzanieWersjiSqlSerwera = "Sprawdzanie wersji serwera SQL";
        public static KString S7_PrzydzielanieSystem7AppDoRoli = "Przydzielanie użytkownika System7App do roli";
        public static KString S7_ZakladanieKontaAdmin = "Zakładanie konta Admin";
        public static KString S7_PrzygotowaniaInstalatoraSerweraSQL = "Przygotowanie instalatora serwera SQL";
        public static KString S7_PobieranieIRozpakowywanieInstalatoraSerweraSQL = "Pobieranie instalatora serwera SQL";
        /// <summary>
        /// {user} takes the user account name that the computer name must differ from.
        /// </summary>
        public static KString S7_NazwaKomputeraMusiBycInnaNizNazwaKontaUzytkownika = "Nazwa komputera musi być inna niż nazwa konta użytkownika ({user}).";
        public static KString S7_NieMoznaSkonfigurowacSerweraSQL = "Nie można skonfigurować serwera SQL {server}.";
        public static KString S7_NieMoznaUtworzycKontekstuSerwera = "Nie można utworzyć kontekstu serwera.";
        public static KString S7_NieMoznaUtworzycKontekstuBazy = "Nie można utworzyć kontekstu bazy danych.";
        public static KString S7_NieMoznaUtworzycBazy = "Nie można utworzyć bazy danych.";
        public static KString S7_NieMoznaZainicjowacBazyZPliku = "Nie można zainicjować bazy danych z pliku {file}.";
        public static KString S7_NieMoznaZainicjowacBazyZPlikowXLS = "Nie można zainicjować bazy danych z plików XLS.";
        public static KString S7_NieMoznaPrzydzielicSystem7AppDoRoli = "Nie można przydzielić użytkownika System7App do roli.";
        public static KString S7_NieMoznaWykonacSkryptowSQL = "Nie można wykonać skryptów SQL.";
        public static KString S7_NieMoznaZalozycKontaAdmin = "Nie można założyć konta Admin.";
        public static KString S7_NieMoznaPobracInformacjiOBazie = "Nie można pobrać informacji o bazie danych.";
        /// <summary>
        /// Three message markers, {msg1} to {msg3}, filled into one line and separated by spaces.
        /// </summary>
        public static KString S7_NieMoznaPobracIdentyfikatoraBazy = "Nie można pobrać identyfikatora bazy danych z serwera CR: {msg1} {msg2} {msg3}";
        /// <summary>
        /// Uses the same version markers as WersjaBazyWyzszaNizWAplikacji, but worded as the reason
        /// the update cannot run.
        /// </summary>
        public static KString S7_NieMoznaAktualizowacBazy = "Nie można zaktualizować bazy danych: wersja bazy ({dbVersion}) jest wyższa niż wersja w aplikacji ({appVersion}).";
        public static KString S7_NieMoznaWykonacBackupu = "Nie można wykonać kopii zapasowej bazy danych.";
        /// <summary>
        /// {dir} is shared with the next text: this one reports a missing directory, and the next
        /// one reports an existing directory with no scripts.
        /// </summary>
        public static KString S7_NieIstniejeKatalogSkryptowSQL = "Nie istnieje katalog skryptów SQL: {dir}";
        public static KString S7_BrakSkryptowSQLWKatalogu = "Brak skryptów SQL w katalogu {dir}";
        public static KString S7_BrakJezykaOKodzie = "Brak języka o kodzie {code}.";
        public static KString S7_SqlSerwer2005NieJestObslugiwany = "Serwer SQL 2005 nie jest obsługiwany.";
        /// <summary>
        /// This text and the next two make up the removal confirmation;
        /// S7_InstancjeSQLSerweraIBazyDanychZostanaUsuniete ends with a colon so that a list can
        /// follow it.
        /// </summary>
        public static KString S7_CzyUsunacSQLSerwerIBazyDanych = "Czy usunąć serwer SQL i bazy danych System7?";
        public static KString S7_InstancjeSQLSerweraIBazyDanychZostanaUsuniete = "Zostaną usunięte instancje serwera SQL i bazy danych:";
        public static KString S7_CzyJestesPewny = "Czy jesteś pewien?";
        /// <summary>
        /// The texts from here to S7_SQLSerwerUsuniety are report lines of that removal with {db}
        /// or {server} markers; S7_NieMoznaUsunacBazyDanych needs both.
        /// </summary>
        public static KString S7_BazaBackupDoPliku = "Kopia zapasowa bazy {db} w pliku {file}";
        public static KString S7_BazaUsunieta = "Baza {db} usunięta";
        public static KString S7_NieMoznaUsunacBazyDanych = "Nie można usunąć bazy danych {db} z serwera {server}.";
        public static KString S7_SQLSerwerUsuniety = "Serwer SQL {server} usunięty";
        public static KString S7_RaportZUsuwaniaSQLSerweraIBazDanych = "Raport z usuwania serwera SQL i baz danych";
    }
}
