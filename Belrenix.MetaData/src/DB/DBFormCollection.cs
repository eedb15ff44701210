/*
 * Stores DBForm objects in a DBList and exposes them as a collection of IFormDescription. Each
 * interface member casts or enumerates the items as DBForm.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Belrenix.Common.DB;
using Belrenix.Common;

namespace Belrenix.MetaData.DB
{
	/// <summary>
	/// Summary description for DBFormCollection.
	/// </summary>
	public class DBFormCollection : DBList<DBForm>, IFormCollection
	{
		#region Constructors
		public DBFormCollection(IContext context) : base(context)
		{
		}
		#endregion

		#region Protected members

		protected override bool CacheAll
		{
			// Switches on the base list's CacheAll behaviour. What that does is decided in DBList.
			get { return true; }
		}

		#endregion
		#region IFormCollection Members

		public DateTime? DateFrom
		{
			// Every read returns the current time, and the setter discards whatever value it is
			// given.
			get { return DateTime.Now; }
			set { /*nothing*/ }
		}

		#endregion

		#region ICollection<IFormDescription> Members

		public void Add(IFormDescription item)
		{
			// This cast, and those in Contains and Remove, throw InvalidCastException for an
			// IFormDescription that is not a DBForm, such as an XmlFormDescription.
			base.Add((DBForm)item);
		}

		public bool Contains(IFormDescription item)
		{
			return base.Contains((DBForm)item);
		}

		public void CopyTo(IFormDescription[] array, int arrayIndex)
		{
			foreach (DBForm desc in this)
			{
				// Copying stops without an error when the array is full, so later items are
				// silently left out.
				if (arrayIndex >= array.Length) break;
				array[arrayIndex++] = desc;
			}
		}

		public bool Remove(IFormDescription item)
		{
			return base.Remove((DBForm)item);
		}

		#endregion

		#region IEnumerable<IFormDescription> Members

		IEnumerator<IFormDescription> IEnumerable<IFormDescription>.GetEnumerator()
		{
			foreach (DBForm described in this)
				yield return described;
			yield break;
		}

		#endregion
	}
}
