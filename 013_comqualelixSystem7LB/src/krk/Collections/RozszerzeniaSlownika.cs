/*
 * Extension that wraps a dictionary in a ReadOnlyDictionary: callers cannot change it through the
 * view, but later changes to the wrapped dictionary show through.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace com.qualelix.krk.Collections
{
    public static class RozszerzeniaSlownika
    {
        /// <summary>
        /// Widok słownika tylko do odczytu.
        /// </summary>
        public static IReadOnlyDictionary<K, V> AsReadOnly<K, V>(this IDictionary<K, V> slownik)
        {
            return new ReadOnlyDictionary<K, V>(slownik);
        }
    }
}
