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
        public static Dictionary<K, V> ToDictionary<K, V>(IDictionary<K, V> slownik)
        {
            return new Dictionary<K, V>(slownik);
        }
    }
}
