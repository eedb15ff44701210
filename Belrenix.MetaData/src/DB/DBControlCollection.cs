/*
 * Lists DBControl records as an IControlCollection and caches every item. _idf is marked for
 * binding, while _formCode is only stored and returned by FormCode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Belrenix.Common;
using Belrenix.Common.DB;
using Belrenix.Common.DB.API;

namespace Belrenix.MetaData.DB {
	public class DBControlCollection : DBList<DBControl>, IControlCollection {
		private long _formCode;
		[DBBind]
		private int _idf;

		public long FormCode {
			get { return this._formCode; }
		}

		public DBControlCollection(IContext context, int idf, long formCode) : base(context) {
			this._idf = idf;
			this._formCode = formCode;
		}

		protected override bool CacheAll {
			get {
				return true;
			}
		}

		#region ICollection<IControl> Members

		public void Add(IControl item) {
			// Add, Contains and Remove cast to DBControl, so any other IControl implementation
			// throws InvalidCastException.
			base.Add((DBControl)item);
		}

		public bool Contains(IControl item) {
			return base.Contains((DBControl)item);
		}

		public void CopyTo(IControl[] array, int arrayIndex) {
			// Copies until the array is full. Leftover items are dropped without error.
			foreach (var item in this) {
				if (arrayIndex >= array.Length) { break; }
				array[arrayIndex++] = item;
			}
		}

		public bool Remove(IControl item) {
			return base.Remove((DBControl)item);
		}

		#endregion
		#region IEnumerable<IControl> Members

		System.Collections.Generic.IEnumerator<IControl> System.Collections.Generic.IEnumerable<IControl>.GetEnumerator() {
			// Adapts the DBControl enumeration to IControl by yielding each item.
			foreach (var item in this) {
				yield return item;
			}
		}
		#endregion
	}
}
