using System.Collections.Generic;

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
    }
}
