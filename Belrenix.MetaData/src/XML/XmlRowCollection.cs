/*
 * Keeps a list of XmlRow items for one section. The list is filled either by copying another
 * IRowCollection or by reading "row" elements under a "rows" element, and Save writes them back
 * wrapped in "rows". Add, Contains and Remove cast their argument to XmlRow.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace Belrenix.MetaData.XML
{
	class XmlRowCollection : IRowCollection
	{
		private const string elementName = "row";
		private const string collectionName = "rows";

		private System.Nullable<long> _sectionCode = null;

		public System.Nullable<long> SectionCode
		{
			get { return _sectionCode; }
			set { _sectionCode = value; }
		}

		private List<XmlRow> _list = new List<XmlRow>();

		public XmlRowCollection(IRowCollection collection)
		{
			_sectionCode = collection.SectionCode;

			_list = new List<XmlRow>();

			foreach (IRow row in collection)
				_list.Add(new XmlRow(row));
		}

		public XmlRowCollection( XmlReader reader, long sectionCode )
		{
			_sectionCode = sectionCode;

			// Moves forward to the next "rows" element and then into its first "row". If either is
			// missing, the collection stays empty. Each row receives the section code.
			if ( reader.ReadToFollowing(collectionName) && reader.ReadToDescendant(elementName) )
			{
				do
				{
					_list.Add( new XmlRow(reader, sectionCode) );

					// Skips text, whitespace and comments so that the reader rests on an element
					// or end tag before the next sibling search.
					while (!reader.EOF && reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
						reader.Read();

				} while (reader.ReadToNextSibling(elementName));
			}
		}

		/// <summary>
		/// Writes the "rows" wrapper that the reader constructor looks for. SectionCode is not
		/// written.
		/// </summary>
		public void Save(XmlWriter writer)
		{
			int c = _list.Count;

			writer.WriteStartElement( collectionName );

			for ( int i = 0; i < c; i++)
			{
				writer.WriteStartElement( elementName );
				_list[i].Save( writer );
				writer.WriteEndElement();
			}

			writer.WriteEndElement();
		}

		#region ICollection<IRow> Members

		public void Add(IRow item)
		{
			// Unlike XmlCellCollection.Add, this does not copy. A non-null IRow that is not an
			// XmlRow throws InvalidCastException.
			_list.Add((XmlRow)item);
		}

		public void Clear()
		{
			_list.Clear();
		}

		public bool Contains(IRow item)
		{
			return _list.Contains((XmlRow)item);
		}

		public void CopyTo(IRow[] array, int arrayIndex)
		{
			foreach (XmlRow row in _list)
			{
				// Stops without an error when the array is full.
				if (arrayIndex >= array.Length) break;
				array[arrayIndex++] = row;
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

		public bool Remove(IRow item)
		{
			return _list.Remove((XmlRow)item);
		}

		#endregion

		#region IEnumerable<IRow> Members

		public IEnumerator<IRow> GetEnumerator()
		{
			foreach (XmlRow row in _list)
				yield return row;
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
