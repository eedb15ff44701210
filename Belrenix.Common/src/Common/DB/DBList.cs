/*
 * Exposes rows of a DBObject type as an ICollection<T>, handing reads and writes to an
 * IDBListAPI<T> obtained from the IDBContext for T. List-wide calls receive the list itself, and
 * as an IDBBindable the list offers its own [DBBind] fields by name. Enumeration either fills a
 * cache once when CacheAll is true or streams items from an open data reader. Add, Remove and
 * Clear drop the cache so that the next enumeration reads the rows again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

using Belrenix.Common.DB.API;

namespace Belrenix.Common.DB
{
    /// <summary>
    /// Summary description for DBList.
    /// </summary>
    public abstract class DBList<T> :
        MarshalByRefObject,
        IDBBindable,
        ICollection<T> where T : DBObject
    {
        protected abstract bool CacheAll { get; }

        List<T> _cache;
        private object _syncReader = new object();
        IDBListAPI<T> _api;
        IDBContext _context;

        /// <summary>
        /// Throws when context is not an IDBContext, and the cast fails unless the API returned for
        /// T implements IDBListAPI&lt;T&gt;.
        /// </summary>
        public DBList(IContext context)
        {
            if (!(context is IDBContext))
                throw new Exception("Must be IDBContext");

            _context = (IDBContext)context;

            _api = (IDBListAPI<T>)_context.GetObjectAPI(typeof(T));
        }

        public IDBContext Context { get { return _context; }}

        #region ICollection members

        /// <summary>
        /// Only calls the item's EndEdit and drops the cache; the list makes no API call of its own
        /// here.
        /// </summary>
        public void Add(T item)
        {
            item.EndEdit();
            _cache = null;
        }

        public void Clear()
        {
            _api.DeleteAll(_context, this);
            _cache = null;
        }

        public bool Contains(T item)
        {
            // Faster the iteration of all objects
            if (_api.GetItem(_context, item.Key) != null)
                return true;

            return false;
        }

        public T this[object key]
        {
            get
            {
                return (T)_api.GetItem(_context, key);
            }
        }

        /// <summary>
        /// Copies until the array is full and then stops without error. For example, array length
        /// 5, arrayIndex 3 and ten items copy two. An arrayIndex at or past the end copies nothing
        /// and throws nothing.
        /// </summary>
        public void CopyTo(T[] array, int arrayIndex)
        {
            int length = array.Length;

            if (arrayIndex < length)
            {
                foreach (T item in this)
                {
                    array[arrayIndex] = item;
                    arrayIndex++;
                    if (arrayIndex >= length)
                        break;
                }
            }
        }

        /// <summary>
        /// Always asks the API, even when a cached list exists.
        /// </summary>
        public int Count
        {
            get
            {
                return _api.GetCount(_context, this);
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Returns true once the API delete returns, without checking whether the item was in the
        /// list.
        /// </summary>
        public bool Remove(T item)
        {
            _api.Delete(_context, item);
            _cache = null;
            return true;
        }
        #endregion

        #region IEnumerable members

        /// <summary>
        /// With CacheAll, the first call reads every row into _cache, and later calls reuse it
        /// until Add, Remove or Clear resets it. Otherwise each call opens a new data reader, which
        /// the returned enumerator closes on Dispose, as foreach does.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            if (CacheAll)
            {
                if (_cache == null)
                {
                    _cache = new List<T>();

                    using (IDataReader reader = _api.GetDataReader(_context, this))
                    {
                        while (reader.Read())
                        {
                            _cache.Add((T)_api.GetItem(Context, reader));
                        }
                    }
                }

                return _cache.GetEnumerator();
            }

            return new ReaderEnumerator(_context, _api, _api.GetDataReader(_context, this));
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private class ReaderEnumerator :
            IEnumerator<T>
        {
            IDataReader _reader;
            IContext _context;
            IDBObjectAPI _api;

            public ReaderEnumerator(IContext context, IDBObjectAPI api, IDataReader reader)
            {
                _context = context;
                _reader = reader;
                _api = api;
            }

            public T Current
            {
                get
                {
                    // Calls the API again on every read of Current, building the item from the
                    // reader's current row.
                    return (T)_api.GetItem(_context, _reader);
                }
            }

            public void Dispose()
            {
                _reader.Close();
            }

            object System.Collections.IEnumerator.Current
            {
                get
                {
                    return this.Current;
                }
            }

            public bool MoveNext()
            {
                return _reader.Read();
            }

            public void Reset()
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }
        #endregion

        #region IDBBindable members

        /// <summary>
        /// Reads the marked field by name through reflection; BindField throws
        /// IndexOutOfRangeException when no field matches.
        /// </summary>
        public object GetFieldValue(string field)
        {
            return this.BindField(field).GetValue(this);
        }
		
		public FieldInfo BindField(string name)
		{
			foreach (FieldInfo fieldInfo in this.BindFields)
			{
				if (fieldInfo.Name == name &&
                    Attribute.IsDefined(fieldInfo, typeof(DBBindAttribute)))
					return fieldInfo;
			}
		
			throw new IndexOutOfRangeException("Out of range index");
		}
		
		public BindFieldCollection BindFields
		{
			get
			{
				// Creates a new collection on each access. Enumerating it scans the runtime type,
				// so fields declared in subclasses count.
				return new BindFieldCollection(this.GetType());
			}
		}

		#endregion
    }
}
