/*
 * Keeps a list of form descriptions and exposes it through IFormCollection, converting between the
 * interface and DBXmlFormDescription. DateFrom is stored in a bound field next to the inherited
 * list behaviour.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Belrenix.Common;
using Belrenix.Common.DB;

namespace Belrenix.MetaData.DBXML
{
    /// <summary>
    /// Список типовых форм.
    /// </summary>
    public class DBXmlFormCollection : DBList<DBXmlFormDescription>, IFormCollection
    {
        public DateTime? DateFrom
        {
            get { return _dt; }
            set { _dt = value; }
        }
        
        /// <summary>
        /// Создает новый список.
        /// </summary>
        /// <param name="context">Контекст, в котором создается класс.</param>
        public DBXmlFormCollection(IContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Returning true asks the DBList base to cache the whole collection.
        /// </summary>
        protected override bool CacheAll
        {
            get { return true; }
        }

        #region IFormCollection Members

        /// <summary>
        /// Add, Contains and Remove pass the item on as a DBXmlFormDescription; any other
        /// implementation throws InvalidCastException.
        /// </summary>
        public void Add(IFormDescription item)
        {
            base.Add((DBXmlFormDescription)item);
        }

        public bool Contains(IFormDescription item)
        {
            return base.Contains((DBXmlFormDescription)item);
        }

        /// <summary>
        /// Copies items in enumeration order and stops without error once the array is full. For
        /// example, an array of length 2 with arrayIndex 1 receives only the first item; any
        /// remaining items are skipped.
        /// </summary>
        public void CopyTo(IFormDescription[] array, int arrayIndex)
        {
            foreach (DBXmlFormDescription i in this)
            {
                if (arrayIndex >= array.Length)
                {
                    break;
                }
                array[arrayIndex++] = i;
            }
        }

        public bool Remove(IFormDescription item)
        {
            return base.Remove((DBXmlFormDescription)item);
        }

        #endregion

        #region IEnumerable<IFormDescription> Members

        /// <summary>
        /// Explicit implementation that yields each stored description as an IFormDescription, so
        /// the interface view and the typed list enumerate the same items.
        /// </summary>
        IEnumerator<IFormDescription> IEnumerable<IFormDescription>.GetEnumerator()
        {
            foreach (DBXmlFormDescription i in this)
            {
                yield return i;
            }
        }

        #endregion

        /// <summary>
        /// Nullable, so the bound value may be absent; DateFrom reads and writes it directly.
        /// </summary>
        [DBBind]
        private DateTime? _dt;
    }
}
