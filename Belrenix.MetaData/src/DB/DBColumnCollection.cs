/*
 * A database-bound list of DBColumn items, tagged with an idf and an optional section code, that
 * also presents itself as a collection of IColumn. Each IColumn member casts its argument to
 * DBColumn and passes it to the base list.
 */
using Belrenix.Common;
using Belrenix.Common.DB;

namespace Belrenix.MetaData.DB
{
    public class DBColumnCollection : DBList<DBColumn>, IColumnCollection
    {
        [DBBind]
        private int _idf;
        [DBBind]
        private long? _sectionCode;


        public DBColumnCollection(IContext context, int idf)
            : base(context)
        {
            _idf = idf;
        }


        public long? SectionCode
        {
            get { return _sectionCode; }
            set { _sectionCode = value; }
        }


        protected override bool CacheAll
        {
            get { return true; }
        }

        /// <summary>
        /// The cast throws InvalidCastException for any IColumn that is not a DBColumn. Contains
        /// and Remove cast the same way.
        /// </summary>
        public void Add(IColumn item)
        {
            base.Add((DBColumn)item);
        }

        public bool Contains(IColumn item)
        {
            return base.Contains((DBColumn)item);
        }

        /// <summary>
        /// Copying stops once the array is full, so items past its end are left out instead of
        /// raising an error.
        /// </summary>
        public void CopyTo(IColumn[] array, int arrayIndex)
        {
            foreach (DBColumn item in this)
            {
                if (arrayIndex >= array.Length) break;
                array[arrayIndex++] = item;
            }
        }

        public bool Remove(IColumn item)
        {
            return base.Remove((DBColumn)item);
        }

        #region IEnumerable<IColumn> Members

        System.Collections.Generic.IEnumerator<IColumn> System.Collections.Generic.IEnumerable<IColumn>.GetEnumerator()
        {
            foreach (DBColumn item in this)
            {
                yield return item;
            }
        }

        #endregion
    }
}
