/*
 * A database-bound cell list for one form identifier, with optional section, row and column
 * filters that start unset; it adapts the ICell interface onto the DBCell list by casting on every
 * add, lookup and removal.
 */
using System;
using System.Collections.Generic;
using Belrenix.Common;
using Belrenix.Common.DB;

namespace Belrenix.MetaData.DB
{
	public class DBCellCollection : DBList<DBCell>, ICellCollection
	{
		[DBBind]
		private int _idf;
		[DBBind]
		private long? _sectionCode;
		[DBBind]
		private long? _rowCode;
		[DBBind]
		private string _columnCode;

		public DBCellCollection(IContext context, int idf)
			: base(context)
		{
			_idf = idf;
			_sectionCode = null;
			_rowCode = null;
			_columnCode = null;
		}

		public long? SectionCode
		{
			get { return _sectionCode; }
			set { _sectionCode = value; }
		}

		public long? RowCode
		{
			get { return _rowCode; }
			set { _rowCode = value; }
		}

		public string ColumnCode
		{
			get { return _columnCode; }
			set { _columnCode = value; }
		}
		
		protected override bool CacheAll
		{
			get
			{
				return true;
			}
		}

		#region ICellCollection Members
		
		public void Add(ICell item)
		{
			// An ICell that is not a DBCell fails the cast with InvalidCastException.
			base.Add((DBCell)item);	
		}

		public bool Contains(ICell item)
		{
			return base.Contains((DBCell)item);	
		}

		public void CopyTo(ICell[] array, int arrayIndex)
		{
			// Copying stops silently when the target array is full instead of throwing, so extra
			// items are dropped.
			foreach (DBCell item in this)
			{
				if (arrayIndex >= array.Length) break;
				array[arrayIndex++] = item;
			}
		}

		public bool Remove(ICell item)
		{
			return base.Remove((DBCell) item);	
		}

		IEnumerator<ICell> IEnumerable<ICell>.GetEnumerator()
		{
			foreach (DBCell item in this)
			{
				yield return item;
			}
		}

		#endregion
	}
}
