/*
 * List of DBTitleItem objects tied to an _idf value and a form code, with CacheAll on, exposed
 * through ITitleItemCollection by casting each item to DBTitleItem. Only _idf is marked DBBind;
 * the form code sits in a plain field read through FormCode.
 */
using System.Collections.Generic;
using Belrenix.Common.DB;
using Belrenix.Common;

namespace Belrenix.MetaData.DB
{
	class DBTitleItemCollection : DBList<DBTitleItem>, ITitleItemCollection
	{
		#region Fields
		private long _formCode;
		[DBBind]
		private int _idf;
		#endregion // Fields

		#region Cache
		protected override bool CacheAll
		{
			get { return true; }
		}
		#endregion // Cache

		#region Properties
		public long FormCode
		{
			get { return _formCode; }
		}
		#endregion // Properties

		#region ITitleItemCollection Members

		public void Add(ITitleItem item)
		{
			// Any ITitleItem that is not a DBTitleItem throws InvalidCastException here and in
			// Contains and Remove.
			base.Add((DBTitleItem)item);
		}

		public bool Contains(ITitleItem item)
		{
			return base.Contains((DBTitleItem)item);
		}

		public void CopyTo(ITitleItem[] array, int arrayIndex)
		{
			// Extra items are dropped when the array runs out, so a 2-slot array at index 0 gets
			// only the first two items.
			foreach (DBTitleItem item in this)
			{
				if (arrayIndex >= array.Length)
					break;
				array[arrayIndex++] = item;
			}
		}

		public bool Remove(ITitleItem item)
		{
			return base.Remove((DBTitleItem)item);
		}

		#endregion

		#region IEnumerable<ITitleItem> Members

		IEnumerator<ITitleItem> IEnumerable<ITitleItem>.GetEnumerator()
		{
			foreach (DBTitleItem item in this)
			{
				yield return item;
			}
		}

		#endregion

		public DBTitleItemCollection(Belrenix.Common.IContext context, int idf, long formCode) : base(context)
		{
			_idf = idf;
			_formCode = formCode;
		}
	}
}
