/*
 * Abstract ISet<T> over a single HashSet that derived classes reach through Items. Every change
 * (both Add overloads, Clear, Remove and the four set operations) goes to an abstract hook. Count,
 * Contains, subset tests, CopyTo and enumeration read the HashSet directly. A hook therefore has
 * to update Items itself, or Count and Contains will not see the change.
 */
using System.Collections;
using System.Collections.Generic;

namespace com.qualelix.krk.Collections
{
    /// <summary>
    /// Zbiór, którego zmiany przechodzą przez metody *Items klasy pochodnej, np. aby pilnować
    /// właściciela elementów. Odczyt (Contains, porównania zbiorów, wyliczanie) idzie wprost do Items.
    /// </summary>
    public abstract class SetBase<T> : ISet<T>
    {
        /// <summary>
        /// Created once and never replaced; it uses the default equality comparer of T.
        /// </summary>
        private readonly HashSet<T> _Items = new HashSet<T>();

        protected HashSet<T> Items
        {
            get { return _Items; }
        }

        protected abstract bool AddItem(T item);
        protected abstract void ClearItems();
        protected abstract bool RemoveItem(T item);
        /// <summary>
        /// The public void set operations discard the bool these four hooks return; only the
        /// results of AddItem and RemoveItem reach callers.
        /// </summary>
        protected abstract bool ExceptWithItems(IEnumerable<T> other);
        protected abstract bool IntersectWithItems(IEnumerable<T> other);
        protected abstract bool SymmetricExceptWithItems(IEnumerable<T> other);
        protected abstract bool UnionWithItems(IEnumerable<T> other);

        public int Count
        {
            get { return _Items.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Add(T item)
        {
            return AddItem(item);
        }

        /// <summary>
        /// Adding through ICollection&lt;T&gt; drops the result, so a duplicate is ignored without
        /// any sign.
        /// </summary>
        void ICollection<T>.Add(T item)
        {
            AddItem(item);
        }

        public void Clear()
        {
            ClearItems();
        }

        public bool Remove(T item)
        {
            return RemoveItem(item);
        }

        public void ExceptWith(IEnumerable<T> other)
        {
            ExceptWithItems(other);
        }

        public void IntersectWith(IEnumerable<T> other)
        {
            IntersectWithItems(other);
        }

        public void SymmetricExceptWith(IEnumerable<T> other)
        {
            SymmetricExceptWithItems(other);
        }

        public void UnionWith(IEnumerable<T> other)
        {
            UnionWithItems(other);
        }

        public bool Contains(T item)
        {
            return _Items.Contains(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            _Items.CopyTo(array, arrayIndex);
        }

        public bool IsProperSubsetOf(IEnumerable<T> other)
        {
            return _Items.IsProperSubsetOf(other);
        }

        public bool IsProperSupersetOf(IEnumerable<T> other)
        {
            return _Items.IsProperSupersetOf(other);
        }

        public bool IsSubsetOf(IEnumerable<T> other)
        {
            return _Items.IsSubsetOf(other);
        }

        public bool IsSupersetOf(IEnumerable<T> other)
        {
            return _Items.IsSupersetOf(other);
        }

        public bool Overlaps(IEnumerable<T> other)
        {
            return _Items.Overlaps(other);
        }

        public bool SetEquals(IEnumerable<T> other)
        {
            return _Items.SetEquals(other);
        }

        /// <summary>
        /// Enumerates the live HashSet, so if a hook changes Items during enumeration, the next
        /// MoveNext throws InvalidOperationException.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            return _Items.GetEnumerator();
        }

        /// <summary>
        /// The non-generic enumerator reuses the generic one, so both see the same live set.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
