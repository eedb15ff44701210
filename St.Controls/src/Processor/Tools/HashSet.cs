using System.Collections;
using System.Collections.Generic;

namespace St.Controls.Processor.Tools
{
    /// <summary>
    /// A set that keeps its items in the order they were first added and can be read by index.
    /// </summary>
    internal class HashSet<T> : IEnumerable<T>
    {
        private readonly List<T> _list = new List<T>();
        private readonly Dictionary<T, bool> _set = new Dictionary<T, bool>();

        /// <summary>
        /// Adds the item unless the set already holds it.
        /// </summary>
        public bool Add(T item)
        {
            if (_set.ContainsKey(item))
                return false;
            _set.Add(item, true);
            _list.Add(item);
            return true;
        }

        public void AddRange(IEnumerable<T> items)
        {
            foreach (T item in items)
                Add(item);
        }

        public bool Contains(T item)
        {
            return _set.ContainsKey(item);
        }

        public int Count
        {
            get { return _list.Count; }
        }

        public T this[int index]
        {
            get { return _list[index]; }
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
