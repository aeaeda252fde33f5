/*
 * Holds the KUpdate texts as static KString fields initialised from Polish string literals.
 * Callers pass a field to Tlumacz.DajTekst and show what it returns. Fields declared here sit
 * beside those inherited from the base class, so callers reach both through Teksty.
 */
using com.qualelix.System7.IntegratorUslug.Funkcje;

namespace Instalator
{
    /// <summary>
    /// Teksty KUpdate do tłumaczenia; teksty wspólne z wtyczkami (Anuluj, stany licencji) są w klasie
    /// bazowej. Znaczniki {...} wypełnia Replace.
    /// </summary>
    [TekstyDoTlumaczenia]
    public class Teksty : com.qualelix.KUpdate.Plugin.Teksty
    {
        /// <summary>
        /// Caption of the warning boxes shown when an operation throws, in Program,
        /// ZaawansowaneForm and InformacjeOZmianachForm.
        /// </summary>
        public static KString Blad = "Błąd";
        public static KString Uwaga = "Uwaga";
        /// <summary>
        /// Serves both as the revision column header in InformacjeOZmianachForm and as the label
        /// before the revision in each product line of ZaawansowaneForm.
        /// </summary>
        public static KString Wersja = "Wersja";
        public static KString Wykonano = "wykonano";
        public static KString CzasWykonywania = "Czas wykonywania: {time}";
        public static KString BrakLicencjiDlaProduktuOAdresie = "Brak licencji dla produktu o adresie {address}.";
        public static KString WiecejNizJednaLicencjaDlaProduktuOAdresie = "Więcej niż jedna licencja dla produktu o adresie {address}.";
        public static KString BrakUprawnienUruchomJakoAdministrator = "Brak uprawnień. Uruchom program jako administrator.";
        public static KString LicencjaNaProduktWygasla = "Licencja na produkt wygasła.";
        public static KString LogowanieDoWebSerwisu_Logowanie = "Logowanie";
        public static KString LogowanieDoWebSerwisu_Uzytkownik = "Użytkownik";
        public static KString LogowanieDoWebSerwisu_Haslo = "Hasło";
        public static KString PobieranieDanychZRepozytoriumSVN = "Pobieranie danych z repozytorium SVN";
        public static KString PobieranieInformacjiOZmianach = "Pobieranie informacji o zmianach";
        public static KString PorzadkowanieFolderowProduktow = "Porządkowanie folderów produktów";
        public static KString K_AplikacjaNieZostalaZaktualizowana = "Aplikacja nie została zaktualizowana.";
        public static KString K_BladPodczasPobieraniaKonfiguracjiAplikacji = "Błąd podczas pobierania konfiguracji aplikacji: {msg}";
        public static KString K_CzyNaPewnoUsunacBazyDanych = "Czy na pewno usunąć bazy danych?";
        public static KString K_CzyUsunacDotychczasPobranePliki = "Czy usunąć dotychczas pobrane pliki?";
        public static KString K_CzyWykonacBackup = "Czy wykonać kopię zapasową bazy danych?";
        public static KString K_CzyWykonacPonownie = "Czy wykonać ponownie?";
        public static KString K_CzyZaktualizowacAplikacjeDoWersji = "Czy zaktualizować aplikację do wersji {version}?";
        public static KString K_CzyZaktualizowacBazeDanychDoWersji = "Czy zaktualizować bazę danych do wersji {version}?";
        public static KString K_JezykDostepnyPoPonownymUruchomieniu = "Wybrany język będzie dostępny po ponownym uruchomieniu programu.";
        public static KString K_KopiowanieDanych = "Kopiowanie danych";
        public static KString K_NieIstniejFolderAplikacjiCzyPobrac = "Nie istnieje folder aplikacji w wersji {version}. Czy pobrać?";
        public static KString K_NieIstniejeFolderAplikacji = "Nie istnieje folder aplikacji: {dir}";
        public static KString K_NieMoznaPobracNumeruWersjiAplikacjiZSerwera = "Nie można pobrać numeru wersji aplikacji z serwera.";
        public static KString K_NieMoznaPolaczycSieZBazaDanych = "Nie można połączyć się z bazą danych.";
        public static KString K_NieMoznaPolaczycSieZSerweremCR = "Nie można połączyć się z serwerem CR.";
        public static KString K_NieMoznaPolaczycSieZSerweremSVN = "Nie można połączyć się z serwerem SVN.";
        public static KString K_NieMoznaUsunacFolderuZakonczProces = "Nie można usunąć folderu {dir}. Zakończ proces {file}.";
        public static KString K_NieMoznaZaimportowacFolderuAplikacjiZPliku = "Nie można zaimportować folderu aplikacji z pliku: folder {dir} już istnieje.";
        public static KString K_OdOstaniegoBackupuMineloDniCzyWykonacBackup = "Od ostatniej kopii zapasowej minęło {days} dni. Czy wykonać kopię zapasową?";
        public static KString K_Pliki = "Pliki";
        public static KString K_ProgramPrzestanieDzialac = "Program przestanie działać za {days} dni, jeśli nie zalogujesz się do serwera.";
        /// <summary>
        /// Carries two placeholders, {dbType} and {licType}, and each must be replaced separately.
        /// </summary>
        public static KString K_TypBazyNiezgodnyZTypemLicencji = "Typ bazy danych ({dbType}) jest niezgodny z typem licencji ({licType}).";
        public static KString K_UplynalLimitCzasuPracyBezLogowania = "Upłynął limit czasu pracy bez logowania do serwera.";
        public static KString K_WFolderzeAplikacjiBrakPlikuWykonywalnego = "W folderze aplikacji {dir} brak pliku wykonywalnego.";
        public static KString K_WymaganePonownePobranieDanychZSVN = "Wymagane jest ponowne pobranie danych z SVN.";
        public static KString Okno_Tytul = "KUpdate";
        public static KString Okno_Licencje = "Licencje";
        public static KString Okno_Produkty = "Produkty";
        /// <summary>
        /// Labels a button in the bottom row of the main window, as do Okno_UsunBazy,
        /// Okno_NowszaWersja and Okno_Jezyk; those buttons stay enabled whatever is selected.
        /// </summary>
        public static KString Okno_Zaloguj = "Zaloguj i odśwież licencje";
        /// <summary>
        /// Labels a licence-panel button, as do Okno_NowyProdukt, Okno_ImportujZZip, Okno_Zmiany,
        /// Okno_OtworzFolder and Okno_WyslijZmianyDEV. Each label is translated once, when its
        /// button is built.
        /// </summary>
        public static KString Okno_Instaluj = "Pobierz produkt z SVN";
        public static KString Okno_ImportujZZip = "Importuj folder aplikacji z pliku zip";
        public static KString Okno_Zmiany = "Informacje o zmianach";
        public static KString Okno_OtworzFolder = "Otwórz folder produktu";
        public static KString Okno_WyslijZmianyDEV = "Wyślij zmiany produktu DEV do SVN";
        /// <summary>
        /// Title of the small dialog that asks for the commit message before DEV changes are sent.
        /// </summary>
        public static KString Okno_OpisZmian = "Opis zmian";
        /// <summary>
        /// Shown instead of that dialog when no changed files are found, and nothing is committed
        /// then.
        /// </summary>
        public static KString Okno_BrakZmian = "Brak zmienionych plików.";
        /// <summary>
        /// Labels a product-panel button, as do Okno_Domyslny, Okno_UsunProdukt, Okno_Skrot and the
        /// three backup texts.
        /// </summary>
        public static KString Okno_Uruchom = "Uruchom";
        public static KString Okno_NowyProdukt = "Nowy produkt z bazą danych";
        public static KString Okno_UsunProdukt = "Usuń produkt";
        public static KString Okno_Domyslny = "Ustaw jako domyślny";
        public static KString Okno_Skrot = "Utwórz skrót na pulpicie";
        public static KString Okno_Backup = "Kopia zapasowa bazy danych";
        public static KString Okno_Odtworz = "Odtwórz bazę danych z kopii";
        public static KString Okno_BackupD6 = "Kopia zapasowa bazy D6";
        public static KString Okno_UsunBazy = "Usuń lokalne bazy danych";
        public static KString Okno_NowszaWersja = "Sprawdź nowszą wersję KUpdate";
        /// <summary>
        /// ZaawansowaneForm replaces {version} in the translated text, so a translation must keep
        /// the token spelled exactly as here, or the raw token is shown instead of the version.
        /// </summary>
        public static KString Okno_NowszaWersjaCzyPobrac = "Na serwerze jest wersja {version}. Czy pobrać instalator?";
        /// <summary>
        /// Shown only when the version check returns false and still yields a server version; when
        /// no version comes back, nothing is shown.
        /// </summary>
        public static KString Okno_BrakNowszejWersji = "Brak nowszej wersji.";
        /// <summary>
        /// {file} receives Kontroler.SciezkDoPlikuInstalatoraZentaRo once a download ends without a
        /// stored error.
        /// </summary>
        public static KString Okno_Pobrano = "Pobrano: {file}";
        /// <summary>
        /// Serves as a bottom-row button label and, through WyborJezykaAplikacji.Nazwa, as the
        /// title of the language picker.
        /// </summary>
        public static KString Okno_Jezyk = "Język aplikacji";
        /// <summary>
        /// Okno_Data, Okno_Autor and Okno_Opis head the date, author and message columns of the
        /// change list.
        /// </summary>
        public static KString Okno_Data = "Data";
        public static KString Okno_Autor = "Autor";
        public static KString Okno_Opis = "Opis";
        public static KString K_ZakonczProces = "Zakończ proces {file} korzystający z folderu {dir}.";
    }
}
