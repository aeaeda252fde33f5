using System.Collections.Generic;

namespace com.qualelix.krk
{
    /// <summary>
    /// Pomocnicze operacje na kolekcjach.
    /// </summary>
    public static class KLinqa
    {
        /// <summary>
        /// Nowy słownik z tymi samymi parami; zmiany jednego nie dotyczą drugiego.
        /// </summary>
        public static Dictionary<K, V> ToDictionary<K, V>(this IEnumerable<KeyValuePair<K, V>> pary)
        {
            var slownik = new Dictionary<K, V>();
            foreach (var para in pary)
            {
                slownik.Add(para.Key, para.Value);
            }
            return slownik;
        }
    }
}
