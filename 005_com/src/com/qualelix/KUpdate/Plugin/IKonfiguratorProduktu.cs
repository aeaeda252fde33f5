using com.qualelix.System7.IntegratorUslug.Funkcje;

namespace com.qualelix.KUpdate.Plugin {
    /// <summary>
    /// Implemented per product type to resolve and update the product database behind a product
    /// folder.
    /// </summary>
    public interface IKonfiguratorProduktu {
        /// <summary>
        /// Dla katalogu z produktem ustala serwer, bazę i folder aplikacji. Potrzebne do zmiany należy zmodyfikować pliki uruchomieniowe (function_uklad_produkt.bat)
        /// </summary>
        /// <param name="katalogProduktu"></param>
        /// <param name="serwer"></param>
        /// <param name="baza"></param>
        /// <param name="folderAplikacji"></param>
        /// <returns>Czy operacja się powiodła</returns>
        bool OkreslBazeDanych(string katalogProduktu, string loginZalogowanegoUzytkownika, string hasloZalogowanegoUzytkownika, LicencjaInfo licencjaInfo, out string serwer, out string baza, out string folderAplikacji);
        /// <summary>
        /// Dla produktu z danego katalogu aktualizuje bazę danyc
        /// </summary>
        /// <param name="katalogProduktu"></param>
        /// <param name="opisBledu">Zawiera opis błędu w razie wystąpienia niepowodzenia</param>
        /// <returns>Czy wykonano przerobienie funkcji poprawnie. Informacja dotyczy we wszystkich szczegółach</returns>
        bool AktualizujBazeDanych(string katalogProduktu, string serwer, string baza, string hasloSa, string loginZalogowanegoUzytkownika, string hasloZalogowanegoUzytkownika, LicencjaInfo licencjaInfo, ref string opisBledu);

        /// <summary>
        /// Takes the batch file text and returns it adapted for the given product folder.
        /// </summary>
        string PrzetworzZawartoscPlikuBat(string zawartoscPlikuBat, string katalogProduktu) ;
    }
}
