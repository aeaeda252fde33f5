using System.Collections.Generic;
using System.Text;

namespace com.qualelix.System7.Narzedzia
{
    /// <summary>
    /// Operacje na napisach.
    /// </summary>
    public static class NarzedziaString
    {
        /// <summary>
        /// Łączy napisy separatorem, np. {"a", "b"} i "/" daje "a/b"; pusta kolekcja daje "".
        /// </summary>
        public static string Zlacz(IEnumerable<string> napisy, string separator)
        {
            return string.Join(separator, napisy);
        }

        /// <summary>
        /// Dopisuje do sb napisy rozdzielone separatorem, z prefiksem przed nimi i sufiksem po nich,
        /// np. {"a", "b"}, ", ", "order by " daje "order by a, b". Dla pustej listy dopisuje tylko
        /// gdyPusto (null: nic), więc sam prefiks nie zostaje. Zwraca sb.
        /// </summary>
        public static StringBuilder Zlacz(this StringBuilder sb, IList<string> napisy, string separator, string prefiks = null, string sufiks = null, string gdyPusto = null)
        {
            if (napisy.Count == 0)
                return sb.Append(gdyPusto);
            return sb.Append(prefiks).Append(string.Join(separator, napisy)).Append(sufiks);
        }
    }
}
