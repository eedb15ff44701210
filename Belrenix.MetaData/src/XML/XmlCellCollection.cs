/*
 * Keeps a list of XmlCell items together with optional column, row and section codes. The list is
 * filled either by copying another ICellCollection or by reading sibling "cell" elements from an
 * XmlReader, and Save writes those elements back. Add copies foreign ICell objects into XmlCell,
 * while Contains and Remove cast instead.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace Belrenix.MetaData.XML
{
	class XmlCellCollection : ICellCollection
	{
		private const string elementName = "cell";

		private string _columnCode;
		private System.Nullable<long> _rowCode = null;
		private System.Nullable<long> _sectionCode = null;

		public string ColumnCode
		{
			get { return _columnCode; }
			set { _columnCode = value; }
		}

		public System.Nullable<long> RowCode
		{
			get { return _rowCode; }
			set { _rowCode = value; }
		}

		public System.Nullable<long> SectionCode
		{
			get { return _sectionCode; }
			set { _sectionCode = value; }
		}

		private List<XmlCell> _list = new List<XmlCell>();

		public XmlCellCollection(ICellCollection collection)
		{
			_columnCode = collection.ColumnCode;
			_rowCode = collection.RowCode;
			_sectionCode = collection.SectionCode;

			foreach (ICell cell in collection)
				_list.Add(new XmlCell(cell));
		}

		/// <summary>
		/// The reader must sit on the parent element. If there are no "cell" children, the list
		/// stays empty. _rowCode is still null here, so every cell receives row 0 and the given
		/// section.
		/// </summary>
		public XmlCellCollection(XmlReader reader, long sectionCode)
		{
			_sectionCode = sectionCode;
			long section = _sectionCode.HasValue ? _sectionCode.Value : 0;
			long row = _rowCode.HasValue ? _rowCode.Value : 0;

			if ( reader.ReadToDescendant(elementName) )
			{
				do
				{
					_list.Add(new XmlCell(reader, section, row));

					// Skips text, whitespace and comments so that the reader rests on an element
					// or end tag before the next sibling search.
					while (!reader.EOF && reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
						reader.Read();

				} while (reader.ReadToNextSibling(elementName));
			}
		}

		/// <summary>
		/// Writes one "cell" element per item with no wrapping element. The column, row and section
		/// codes are not written.
		/// </summary>
		public void Save(XmlWriter writer)
		{
			int c = _list.Count;
			for (int i = 0; i < c; i++)
			{
				writer.WriteStartElement(elementName);
				_list[i].Save(writer);
				writer.WriteEndElement();
			}
		}

		#region ICollection<ICell> Members

		public void Add(ICell item)
		{
			// An XmlCell is stored as it is, and any other ICell is copied into a new XmlCell.
			_list.Add(item as XmlCell ?? new XmlCell(item));
		}

		public void Clear()
		{
			_list.Clear();
		}

		public bool Contains(ICell item)
		{
			// The cast throws InvalidCastException for a non-null ICell that is not an XmlCell.
			// The same holds in Remove.
			return _list.Contains((XmlCell)item);
		}

		public void CopyTo(ICell[] array, int arrayIndex)
		{
			foreach (XmlCell cell in _list)
			{
				// Stops without an error when the array is full.
				if (arrayIndex >= array.Length) break;
				array[arrayIndex++] = cell;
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

		public bool Remove(ICell item)
		{
			return _list.Remove((XmlCell)item);
		}

		#endregion

		#region IEnumerable<ICell> Members

		public IEnumerator<ICell> GetEnumerator()
		{
			foreach (XmlCell cell in _list)
				yield return cell;
			yield break;
		}

		#endregion

		#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator()
		{
			return _list.GetEnumerator();
		}

		#endregion
	}
}
