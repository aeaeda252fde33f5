using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB
{
    /// <summary>
    /// Zwolnienie produktu operacji między stanowiskami.
    /// </summary>
    public class ZwolnienieMiedzystanowiskowe : ObiektTrwaly
    {
        /// <summary>
        /// Rodzaj operacji, której dotyczy zwolnienie. Nazwy są zapisywane w XML (atrybut "rodzaj").
        /// </summary>
        public enum RodzajOperacji
        {
            Niezdefiniowany,
            Obrobka,
            Wytworzenie,
            Zuzycie
        }
    }
}
