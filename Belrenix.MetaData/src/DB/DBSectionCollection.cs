/*
 * Holds the sections of one form as a database-backed list, tied to the form identifier and form
 * code given at construction. The sections are exposed through the ISection collection interface
 * by casting to and from DBSection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Belrenix.Common;
using Belrenix.Common.DB;

namespace Belrenix.MetaData.DB
{
    public class DBSectionCollection : DBList<DBSection>, ISectionCollection
    {
        /// <summary>
        /// The identifier passed to the constructor carries the DBBind attribute, while the form
        /// code does not.
        /// </summary>
        [DBBind]
        private Int32 _idf;

        private long _formCode;
        public long FormCode
        {
            get { return _formCode; }
        }

        public DBSectionCollection(IContext context, int idf, long formCode) : base(context)
        {
            _idf = idf;
            _formCode = formCode;
        }

        protected override bool CacheAll
        {
            get { return true; }
        }

        #region ICollection

        /// <summary>
        /// The cast throws InvalidCastException for an ISection that is not a DBSection; Contains
        /// and Remove cast the same way.
        /// </summary>
        public void Add(ISection item)
        {
            base.Add((DBSection)item);
        }

        public bool Contains(ISection item)
        {
            return base.Contains((DBSection)item);
        }

        /// <summary>
        /// Copies in enumeration order and stops quietly when the array is full instead of
        /// throwing; for a 3-slot array and arrayIndex 1, only the first two sections are copied.
        /// </summary>
        public void CopyTo(ISection[] array, int arrayIndex)
        {
            foreach (DBSection item in this)
            {
                if (arrayIndex >= array.Length)
                    break;
                array[arrayIndex++] = item;
            }
        }


        public bool Remove(ISection item)
        {
            return base.Remove((DBSection)item);
        }

        #endregion

        #region IEnumerable<ISection> Members

        IEnumerator<ISection> IEnumerable<ISection>.GetEnumerator()
        {
            foreach (DBSection item in this)
            {
                yield return item;
            }
        }

        #endregion
    }
}
