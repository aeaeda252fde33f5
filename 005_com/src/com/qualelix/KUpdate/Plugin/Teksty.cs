/*
 * Holds the user-visible texts of this plugin as static KString fields set to Polish defaults.
 * Other code passes a field to Tlumacz.DajTekst to get the displayed text, as Nazwa and the
 * product-type error do.
 */
using com.qualelix.System7.IntegratorUslug.Funkcje;

namespace com.qualelix.KUpdate.Plugin {
    [TekstyDoTlumaczenia]
    public class Teksty {
        public static KString OK = "OK";
        public static KString Anuluj = "Anuluj";
        /// <summary>
        /// The {dir} placeholder is replaced with the product folder path by
        /// DajKonfiguracjeProduktu before the exception is thrown.
        /// </summary>
        public static KString FolderAplikacjiNieZawieraPlikuIdentyfikujacegoTyp = "Folder aplikacji: {dir} nie zawiera pliku identyfikującego typ aplikacji.";
        public static KString PobierzPlikiZSVN_PobieraniePlikowZSVN = "Pobieranie plików z SVN";
        public static KString SQLSerwer = "SQL Serwer";
        public static KString StanLicencjiWymagaPobrania = "Wymaga pobrania";
        public static KString StanLicencjiNiedostepna = "Niedostępna wersja do pobrania";
        public static KString StanLicencjiNieaktualna = "Nieaktualna";
        public static KString StanLicencjiAktualna = "Aktualna";
    }
}
