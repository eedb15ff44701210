/*
 * Lookups by key go to a hash dictionary, while positions, enumeration, Keys and Values come from
 * a parallel list of keys. Every method that adds or removes a key updates both, so the list holds
 * each dictionary key exactly once. The non-generic IDictionary and IOrderedDictionary members
 * cast their object arguments and forward to the generic members. The enumerators walk the list by
 * index.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Belrenix.MetaData
{
    /// <summary>
    /// Keyed store that keeps the order in which keys were first added, on every path (Add, the
    /// indexer, Insert, Remove, enumeration, Keys, Values) and gives items by position.
    /// </summary>
    internal class OrderedDictionary<TKey, TValue> : IOrderedDictionary<TKey, TValue>
    {
        /// <summary>
        /// Holds the values; it is the source of truth for whether a key is present.
        /// </summary>
        private readonly Dictionary<TKey, TValue> _dict = new Dictionary<TKey, TValue>();
        /// <summary>
        /// Holds the keys in position order and must always hold the same key set as _dict.
        /// </summary>
        private readonly List<TKey> _keys = new List<TKey>();

        /// <summary>
        /// _dict.Add runs first, so a duplicate key throws before _keys changes. The new key's
        /// position is returned: with three keys already present, the result is 3.
        /// </summary>
        public int Add(TKey key, TValue value)
        {
            _dict.Add(key, value);
            _keys.Add(key);
            return _keys.Count - 1;
        }

        public void Insert(int index, TKey key, TValue value)
        {
            // Index equal to Count is allowed and appends. The range check comes before _dict.Add,
            // so a bad index leaves both stores untouched.
            if (index < 0 || index > _keys.Count)
                throw new ArgumentOutOfRangeException("index");
            _dict.Add(key, value);
            _keys.Insert(index, key);
        }

        public void SetAt(int index, TValue value)
        {
            // Only the value changes; the key keeps its position. An out-of-range index throws
            // from the list.
            _dict[_keys[index]] = value;
        }

        public TValue GetAt(int index)
        {
            return _dict[_keys[index]];
        }

        public KeyValuePair<TKey, TValue> GetItemAt(int index)
        {
            TKey key = _keys[index];
            return new KeyValuePair<TKey, TValue>(key, _dict[key]);
        }

        public void RemoveAt(int index)
        {
            // The key must be read from _keys before _keys.RemoveAt, or the wrong key would be
            // removed from _dict.
            _dict.Remove(_keys[index]);
            _keys.RemoveAt(index);
        }

        public TValue this[TKey key]
        {
            get { return _dict[key]; }
            set
            {
                // A new key is appended at the end, while an existing key keeps its position.
                if (!_dict.ContainsKey(key))
                    _keys.Add(key);
                _dict[key] = value;
            }
        }

        public bool ContainsKey(TKey key)
        {
            return _dict.ContainsKey(key);
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            return _dict.TryGetValue(key, out value);
        }

        public bool Remove(TKey key)
        {
            // _keys is touched only when _dict held the key. List.Remove searches linearly, so
            // this costs O(n).
            if (!_dict.Remove(key))
                return false;
            _keys.Remove(key);
            return true;
        }

        public ICollection<TKey> Keys
        {
            // Returns an array copy, so later changes to the dictionary do not show in it. Because
            // the copy is an array, the non-generic Keys cast succeeds.
            get { return _keys.ToArray(); }
        }

        public ICollection<TValue> Values
        {
            // Builds a new List of values in key order. It is a copy, not a live view.
            get { return _keys.ConvertAll(k => _dict[k]); }
        }

        public int Count
        {
            get { return _keys.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public void Clear()
        {
            _dict.Clear();
            _keys.Clear();
        }

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            // Reads Count and the item at each step by position rather than using a versioned
            // enumerator.
            for (int i = 0; i < _keys.Count; i++)
                yield return GetItemAt(i);
        }

        #region ICollection<KeyValuePair<TKey, TValue>> Members

        void IDictionary<TKey, TValue>.Add(TKey key, TValue value)
        {
            Add(key, value);
        }

        void ICollection<KeyValuePair<TKey, TValue>>.Add(KeyValuePair<TKey, TValue> item)
        {
            Add(item.Key, item.Value);
        }

        bool ICollection<KeyValuePair<TKey, TValue>>.Contains(KeyValuePair<TKey, TValue> item)
        {
            return ((ICollection<KeyValuePair<TKey, TValue>>)_dict).Contains(item);
        }

        bool ICollection<KeyValuePair<TKey, TValue>>.Remove(KeyValuePair<TKey, TValue> item)
        {
            // Removes only when both the key and its value match the pair.
            return ((ICollection<KeyValuePair<TKey, TValue>>)_dict).Contains(item) && Remove(item.Key);
        }

        void ICollection<KeyValuePair<TKey, TValue>>.CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            // Copies pairs in key order starting at arrayIndex.
            foreach (KeyValuePair<TKey, TValue> item in this)
                array[arrayIndex++] = item;
        }

        #endregion

        #region IOrderedDictionary Members

        object IOrderedDictionary.this[int index]
        {
            get { return GetAt(index); }
            set { SetAt(index, (TValue)value); }
        }

        void IOrderedDictionary.Insert(int index, object key, object value)
        {
            Insert(index, (TKey)key, (TValue)value);
        }

        IDictionaryEnumerator IOrderedDictionary.GetEnumerator()
        {
            return new Enumerator(GetEnumerator());
        }

        IDictionaryEnumerator IDictionary.GetEnumerator()
        {
            return new Enumerator(GetEnumerator());
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        object IDictionary.this[object key]
        {
            // Returns null for an absent key or a key of the wrong type, where the generic indexer
            // would throw.
            get { return key is TKey && ContainsKey((TKey)key) ? (object)this[(TKey)key] : null; }
            set { this[(TKey)key] = (TValue)value; }
        }

        void IDictionary.Add(object key, object value)
        {
            Add((TKey)key, (TValue)value);
        }

        bool IDictionary.Contains(object key)
        {
            return key is TKey && ContainsKey((TKey)key);
        }

        void IDictionary.Remove(object key)
        {
            if (key is TKey)
                Remove((TKey)key);
        }

        bool IDictionary.IsFixedSize
        {
            get { return false; }
        }

        ICollection IDictionary.Keys
        {
            // The cast holds because Keys returns an array, which implements ICollection.
            get { return (ICollection)Keys; }
        }

        ICollection IDictionary.Values
        {
            get { return (ICollection)Values; }
        }

        void ICollection.CopyTo(Array array, int index)
        {
            foreach (KeyValuePair<TKey, TValue> item in this)
                array.SetValue(new DictionaryEntry(item.Key, item.Value), index++);
        }

        bool ICollection.IsSynchronized
        {
            get { return false; }
        }

        object ICollection.SyncRoot
        {
            // Shares the inner dictionary's lock object.
            get { return ((ICollection)_dict).SyncRoot; }
        }

        /// <summary>
        /// Adapts the generic pair enumerator to IDictionaryEnumerator for the non-generic
        /// interfaces.
        /// </summary>
        private class Enumerator : IDictionaryEnumerator
        {
            private readonly IEnumerator<KeyValuePair<TKey, TValue>> _inner;

            public Enumerator(IEnumerator<KeyValuePair<TKey, TValue>> inner)
            {
                _inner = inner;
            }

            public DictionaryEntry Entry
            {
                get { return new DictionaryEntry(_inner.Current.Key, _inner.Current.Value); }
            }

            public object Key
            {
                get { return _inner.Current.Key; }
            }

            public object Value
            {
                get { return _inner.Current.Value; }
            }

            public object Current
            {
                // Boxes a new DictionaryEntry on each read.
                get { return Entry; }
            }

            public bool MoveNext()
            {
                return _inner.MoveNext();
            }

            public void Reset()
            {
                // The inner enumerator comes from a yield-based method, whose Reset throws
                // NotSupportedException.
                _inner.Reset();
            }
        }

        #endregion
    }
}
