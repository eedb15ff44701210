/*
 * Keeps values in order, where each value has a position and may also have a key. A list holds all
 * values in insertion order, a dictionary maps keys to values, and two maps link each key to its
 * list position and back. Unkeyed values, added with a default, null or empty key or through
 * Add(T), live only in the list. Removals shift the position maps down through AfterRemove. Count,
 * Values and enumeration cover all values, while Keys covers only keyed ones. MetaCellCollection
 * uses it for cells keyed by column code.
 */
using System;
using System.Collections.Generic;

namespace Belrenix.MetaData
{
	public abstract class InternalCollection<Key, T> : IDictionary<Key, T>, ICollection<KeyValuePair<Key, T>>, IEnumerable<KeyValuePair<Key, T>>, ICollection<T>, IEnumerable<T>
	{
		List<T> _list;
		Dictionary<Key, T> _dictionary;
		Dictionary<Key, int> _keyToNum;
		Dictionary<int, Key> _numToKey;

		protected InternalCollection()
		{
			_dictionary = new Dictionary<Key, T>();
			_list = new List<T>();
			_keyToNum = new Dictionary<Key, int>();
			_numToKey = new Dictionary<int, Key>();
		}

		public int FindKeyIndex(Key item)
		{
			if (_keyToNum.ContainsKey(item))
				return _keyToNum[item];
			return -1;
		}

		public int FindValueIndex(T item)
		{
			return _list.IndexOf(item);
		}

		/// <summary>
		/// Renumbers keys after a removal at index, moving every key at a later position down by
		/// one. Example: values a(k1), b(unkeyed), c(k2) with positions {0:k1, 2:k2}; removing 0
		/// leaves b, c, then i=1 has no key and k2 moves from 2 to 1. The loop bound uses the
		/// already reduced Count, which equals the old last index.
		/// </summary>
		private void AfterRemove(int index)
		{
			for (int i = index + 1; i <= _list.Count; i++)
			{
				if (_numToKey.ContainsKey(i))
				{
					Key ky = _numToKey[i];
					_numToKey.Add(i - 1, ky);
					_numToKey.Remove(i);
					_keyToNum[ky] = i - 1;
				}
			}
		}

		/// <summary>
		/// Drops the value and, if that position held a key, removes the key from all three maps
		/// before renumbering.
		/// </summary>
		public void RemoveAt(int index)
		{
			if (index < 0 || index >= _list.Count)
				throw new ArgumentOutOfRangeException("index");

			_list.RemoveAt(index);
			if (_numToKey.ContainsKey(index))
			{
				Key ky = _numToKey[index];
				_numToKey.Remove(index);
				_keyToNum.Remove(ky);
				_dictionary.Remove(ky);
			}
			AfterRemove(index);
		}

		/// <summary>
		/// A key counts as absent when it equals default(Key) or is an empty string, so for int
		/// keys 0 is also treated as unkeyed.
		/// </summary>
		public bool IsDefaultKey(Key key)
		{
			if (object.Equals(key, default(Key)))
				return true;
			if (key is string && string.IsNullOrEmpty((string)(object)key))
				return true;
			return false;
		}

		public bool ContainsValue(T value)
		{
			return _list.Contains(value);
		}

		public T GetIndexValue(int index)
		{
			return _list[index];
		}

		public Key GetIndexKey(int index)
		{
			if (_numToKey.ContainsKey(index))
				return _numToKey[index];
			return default(Key);
		}

		public KeyValuePair<Key, T> GetIndex(int index)
		{
			if (index < 0 || index >= _list.Count)
				throw new ArgumentOutOfRangeException("index");
			T val = _list[index];
			Key ky = default(Key);
			if (_numToKey.ContainsKey(index))
				ky = _numToKey[index];
			return new KeyValuePair<Key, T>(ky, val);
		}

		#region IDictionary<Key,T> Members

		public void Add(Key key, T value)
		{
			if (IsDefaultKey(key))
			{
				_list.Add(value);
				return;
			}
			// An existing key keeps its position; only the stored value is replaced, in both the
			// dictionary and the list.
			if (_dictionary.ContainsKey(key))
			{
				_dictionary[key] = value;
				int n = _keyToNum[key];
				_list[n] = value;
				return;
			}

			int index = _list.Count;
			_list.Add(value);
			_dictionary.Add(key, value);
			_keyToNum.Add(key, index);
			_numToKey.Add(index, key);
		}

		public bool ContainsKey(Key key)
		{
			return _keyToNum.ContainsKey(key);
		}

		public ICollection<Key> Keys
		{
			get { return _dictionary.Keys; }
		}

		public bool Remove(Key key)
		{
			bool ret = _dictionary.Remove(key);
			if (ret)
			{
				int index = _keyToNum[key];
				_keyToNum.Remove(key);
				_numToKey.Remove(index);
				_list.RemoveAt(index);
				AfterRemove(index);
			}
			return ret;
		}

		public bool TryGetValue(Key key, out T value)
		{
			return _dictionary.TryGetValue(key, out value);
		}

		public ICollection<T> Values
		{
			get { return _list; }
		}

		/// <summary>
		/// Reading a missing key gives default(T) rather than throwing; writing goes through Add,
		/// so it inserts or replaces.
		/// </summary>
		public T this[Key key]
		{
			get
			{
				if (_dictionary.ContainsKey(key))
					return _dictionary[key];
				return default(T);
			}
			set
			{
				Add(key, value);
			}
		}

		#endregion

		#region ICollection<KeyValuePair<Key,T>> Members

		public void Add(KeyValuePair<Key, T> item)
		{
			Add(item.Key, item.Value);
		}

		public void Clear()
		{
			_list.Clear();
			_dictionary.Clear();
			_keyToNum.Clear();
			_numToKey.Clear();
		}

		/// <summary>
		/// Unkeyed pairs are matched by value alone, keyed ones by both key and value.
		/// </summary>
		public bool Contains(KeyValuePair<Key, T> item)
		{
			if (IsDefaultKey(item.Key))
				return _list.Contains(item.Value);
			return ((ICollection<KeyValuePair<Key, T>>)_dictionary).Contains(item);
		}

		public void CopyTo(KeyValuePair<Key, T>[] array, int arrayIndex)
		{
			throw new NotSupportedException();
		}

		public int Count
		{
			get { return _list.Count; }
		}

		public bool IsReadOnly
		{
			get { return false; }
		}

		public bool Remove(KeyValuePair<Key, T> item)
		{
			if (IsDefaultKey(item.Key))
			{
				int ind = _list.IndexOf(item.Value);
				if (ind < 0)
					return false;
				RemoveAt(ind);
			}
			else
			{
				if (_dictionary.Remove(item.Key))
				{
					int index = _keyToNum[item.Key];
					_keyToNum.Remove(item.Key);
					_numToKey.Remove(index);
					_list.RemoveAt(index);
					AfterRemove(index);
					return true;
				}
				return false;
			}
			return true;
		}

		#endregion

		#region IEnumerable<KeyValuePair<Key,T>> Members

		IEnumerator<KeyValuePair<Key, T>> IEnumerable<KeyValuePair<Key, T>>.GetEnumerator()
		{
			int ln = _list.Count;
			for (int i = 0; i < ln; i++)
			{
				Key key = default(Key);
				if (_numToKey.ContainsKey(i))
					key = _numToKey[i];
				yield return new KeyValuePair<Key, T>(key, _list[i]);
			}
		}

		#endregion

		#region IEnumerable Members

		/// <summary>
		/// The non-generic enumerator yields values rather than key-value pairs, because it returns
		/// the public IEnumerator&lt;T&gt;.
		/// </summary>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		#endregion

		#region ICollection<T> Members

		/// <summary>
		/// Appends without a key, so the value gets no entry in any of the key maps.
		/// </summary>
		public void Add(T item)
		{
			_list.Add(item);
		}

		public bool Contains(T item)
		{
			return _list.Contains(item);
		}

		public void CopyTo(T[] array, int arrayIndex)
		{
			_list.CopyTo(array, arrayIndex);
		}

		public bool Remove(T item)
		{
			int ind = _list.IndexOf(item);
			if (ind < 0) 
				return false;
			_list.RemoveAt(ind);
			if (_numToKey.ContainsKey(ind))
			{
				Key key = _numToKey[ind];
				_numToKey.Remove(ind);
				_keyToNum.Remove(key);
				_dictionary.Remove(key);
			}
			AfterRemove(ind);
			return true;
		}

		#endregion

		#region IEnumerable<T> Members

		public IEnumerator<T> GetEnumerator()
		{
			return _list.GetEnumerator();
		}

		#endregion
	}

	public class MetaCellCollection : InternalCollection<string, MetaCell>
	{
		MetaRow _parent;

		public MetaCellCollection(MetaRow parent)
		{
			_parent = parent;
		}

		public void Add(ICell cell)
		{
			// If the column lookup yields null the cell is ignored; otherwise one MetaCell per
			// column code is created once, reused for repeated codes and updated through Set.
			MetaColumn col = _parent.Section.Columns[cell.ColumnCode];

			if (col != null)
			{
				MetaCell res = null;
				if (!ContainsKey(cell.ColumnCode))
				{
					res = new MetaCell(_parent, col, _parent.Section.Form);

					base.Add(cell.ColumnCode, res);
				}
				else
				{
					res = this[cell.ColumnCode];
				}
				res.Set(cell);
			}
		}
	}
}
