/*
 * Collection of form descriptions loaded from each XML file that an IXmlContext lists under the
 * "metaForm" element name. The constructor wraps each file in an XmlFormDescription; setting
 * DateFrom later removes forms dated on or before it.
 */
using System;
using System.Collections.Generic;
using Belrenix.Common;
using Belrenix.Common.Xml;
using Belrenix.Common.DB;

namespace Belrenix.MetaData.XML
{
	public class XmlFormCollection : IFormCollection
	{
		#region Fields
		public const string elementName = "metaForm";
		private DateTime? _dt;
		private List<IFormDescription> _list = new List<IFormDescription>();
		#endregion // Fields

		#region Properties
		public DateTime? DateFrom
		{
			get { return _dt; }
			// Setting null removes nothing, and forms removed by one cutoff are not restored when
			// a later, earlier cutoff is set.
			set { _dt = value; _list.RemoveAll(form => value.HasValue && form.Date <= value.Value); }
		}
		#endregion // Properties

		#region ICollection<IFormDescription> Members

		public void Add(IFormDescription item)
		{
			_list.Add(item);
		}

		public void Clear()
		{
			_list.Clear();
		}

		public bool Contains(IFormDescription item)
		{
			return _list.Contains(item);
		}

		/// <summary>
		/// Stops when the array is full instead of throwing, so a short array gets only the leading
		/// forms.
		/// </summary>
		public void CopyTo(IFormDescription[] array, int arrayIndex)
		{
			foreach (IFormDescription item in _list)
			{
				if (arrayIndex >= array.Length)
					break;
				array[arrayIndex++] = item;
			}
		}

		public int Count
		{
			get { return _list.Count; }
		}

		public bool IsReadOnly
		{
			get { return false; }
		}

		public bool Remove(IFormDescription item)
		{
			return _list.Remove(item);
		}

		#endregion // ICollection<IFormDescription> Members

		#region IEnumerable<IFormDescription> Members

		/// <summary>
		/// Yields straight from the inner list, so adding or removing forms while enumerating
		/// throws InvalidOperationException.
		/// </summary>
		public IEnumerator<IFormDescription> GetEnumerator()
		{
			foreach (IFormDescription item in _list)
			{
				yield return item;
			}
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return _list.GetEnumerator();
		}

		#endregion // IEnumerable<IFormDescription> Members

		public XmlFormCollection(IContext context)
		{
			// Any other context type throws before a file is read.
			if (!(context is IXmlContext))
				throw new Exception("Must be IXmlContext");

			XmlFormDescription form;
			foreach (IXmlFile file in ((IXmlContext)context).GetXmlFilesList(elementName))
			{
				if (_dt.HasValue && file.Date <= _dt.Value)
					continue;
				form = new XmlFormDescription(file);
				_list.Add(form);
			}
		}
	}
}
