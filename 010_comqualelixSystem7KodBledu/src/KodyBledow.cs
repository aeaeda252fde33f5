using System.Collections.Generic;

namespace com.qualelix.System7.KodBledu
{
    /// <summary>
    /// Polskie opisy kodów błędów systemu S7.
    /// </summary>
    public static class KodyBledow
    {
        private static readonly Dictionary<string, string> _Opisy = new Dictionary<string, string>
        {
            { "OK00000000", "Operacja zakończona poprawnie." },
            { "BL00000827", "Nie udało się wygenerować skrótu." }
        };

        /// <summary>
        /// Opis kodu; dla kodu spoza listy opis ogólny.
        /// </summary>
        public static string PobierzPLOpisKodu(string kod)
        {
            string opis;
            if (kod != null && _Opisy.TryGetValue(kod, out opis))
            {
                return opis;
            }
            return "Nieznany kod błędu.";
        }

        /// <summary>
        /// Opis kodu poprzedzony samym kodem, np. "BL00000827: ...".
        /// </summary>
        public static string PobierzPLOpisKoduZKodem(string kod)
        {
            return string.Format("{0}: {1}", kod, PobierzPLOpisKodu(kod));
        }
    }
}
