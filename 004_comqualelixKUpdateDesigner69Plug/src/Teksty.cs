/*
 * Holds the plugin's user-facing Polish texts as public static KString fields, each set from a
 * string literal, in a class marked for translation.
 */
namespace com.qualelix.KUpdate.Designer69Plugin
{
    [System7.IntegratorUslug.Funkcje.TekstyDoTlumaczenia()]
    public class  Teksty
    {
        /// <summary>
        /// All five texts share one declaration, so a new text goes before the closing semicolon,
        /// separated by a comma.
        /// </summary>
        public static System7.IntegratorUslug.Funkcje.KString
            Aktualizacja = "Aktualizacja", 
            Instalacja = "Instalacja", 

            CzyZainstalowacD69 = "Czy zainstalować system Designer 6.9?",

            BrakKluczaWRejestrzeLM =
                "Brak klucza w rejestrze: LocalMachine\\Software\\QUALELIX\\6.9\\Start",
            WybierzFolderIBazeDoAktualizacji =
                "Wybierz folder aplikacji i bazę danych do aktualizacji:"

            ;
        

    }
}
