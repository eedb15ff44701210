/*
 * List of DBRow objects for one _idf value, optionally narrowed by SectionCode, with CacheAll on,
 * exposed through IRowCollection by casting each IRow to DBRow.
 */
using System.Collections.Generic;
using Belrenix.Common.DB;
using Belrenix.Common;

namespace Belrenix.MetaData.DB
{
	public class DBRowCollection : DBList<DBRow>, IRowCollection
	{
		#region Fields
		[DBBind]
		private int _idf;
		[DBBind]
		private long? _sectionCode;
		#endregion // Fields

		public DBRowCollection(IContext context, int idf)
			: base(context)
		{
			_idf = idf;
		}

		#region Properties

		public long? SectionCode
		{
			get { return _sectionCode; }
			set { _sectionCode = value; }
		}

		#endregion // Properties

		#region Cache

		protected override bool CacheAll
		{
			get { return true; }
		}

		#endregion // Cache

		#region IRowCollection Members

		public void Add(IRow item)
		{
			// The cast throws InvalidCastException for any IRow that is not a DBRow; Contains and
			// Remove cast the same way.
			base.Add((DBRow)item);
		}

		public bool Contains(IRow item)
		{
			return base.Contains((DBRow)item);
		}

		public void CopyTo(IRow[] array, int arrayIndex)
		{
			// Copies in enumeration order and stops when the array is full instead of throwing: a
			// 3-slot array at index 1 receives only the first two rows.
			foreach (DBRow item in this)
			{
				if (arrayIndex >= array.Length)
					break;
				array[arrayIndex++] = item;
			}
		}

		public bool Remove(IRow item)
		{
			return base.Remove((DBRow)item);
		}

		#endregion // IRowCollection Members

		#region IEnumerable<IRow> Members

		IEnumerator<IRow> IEnumerable<IRow>.GetEnumerator()
		{
			foreach (DBRow item in this)
			{
				yield return item;
			}
		}

		#endregion
	}
}
