/*
 * Holds one section's columns as XmlColumn items. The items are either wrapped from another
 * IColumnCollection or read from a "columns" element, and Save writes one column element per item
 * inside a columns element. Reading advances the shared reader. When no "columns" element follows,
 * the reader runs to the end and the list stays empty.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Belrenix.Common;

namespace Belrenix.MetaData.XML {
	internal class XmlColumnCollection : IColumnCollection {
		private const string elementName = "column";
		private const string collectionName = "columns";
		private long? _sectionCode;
		private List<XmlColumn> _list = new List<XmlColumn>();


		public long? SectionCode {
			get { return _sectionCode; }
			set { _sectionCode = value; }
		}
		public XmlColumnCollection(IColumnCollection collection) {
			this._sectionCode = collection.SectionCode;
			foreach (IColumn item in collection) {
				this._list.Add(new XmlColumn(item));
			}
		}

		public XmlColumnCollection(XmlReader reader, long sectionCode) {
			this._sectionCode = sectionCode;
			// ReadToFollowing reads forward before it matches, so the reader must start before the
			// "columns" element, not on it.
			if (reader.ReadToFollowing(collectionName)) {
				if (reader.ReadToDescendant(elementName)) {
					do {
						_list.Add(new XmlColumn(reader, sectionCode));
						// After each XmlColumn has read its part, text, whitespace and other
						// non-element nodes are skipped. This makes the sibling search start on an
						// element or an end tag.
						while (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement && !reader.EOF) {
							reader.Read();
						}
					} while (reader.ReadToNextSibling(elementName));
				}
			}
		}

		public void Save(XmlWriter writer) {
			int count = this._list.Count;
			writer.WriteStartElement(collectionName);
			for (int i = 0; i < count; i++) {
				writer.WriteStartElement(elementName);
				// The column element is opened and closed here, and XmlColumn.Save writes inside
				// it.
				this._list[i].Save(writer);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}
		#region IColumnCollection Members

		public void Add(IColumn item) {
			// Add, Contains and Remove cast to XmlColumn, so other IColumn implementations throw
			// InvalidCastException.
			this._list.Add((XmlColumn)item);
		}

		public void Clear() {
			this._list.Clear();
		}

		public bool Contains(IColumn item) {
			return this._list.Contains((XmlColumn)item);
		}

		public void CopyTo(IColumn[] array, int arrayIndex) {
			foreach (XmlColumn item in this._list) {
				if (arrayIndex >= array.Length) { break; }
				array[arrayIndex++] = item;
			}
		}

		public int Count {
			get { return this._list.Count; }
		}

		public bool IsReadOnly {
			get { return false; }
		}

		public bool Remove(IColumn item) {
			return this._list.Remove((XmlColumn)item);
		}

		#endregion

		#region IEnumerable<IColumn> Members
		public IEnumerator<IColumn> GetEnumerator() {
			foreach (XmlColumn item in this._list) {
				yield return item;
			}
		}

		#endregion

		#region IEnumerable Members

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
			return this._list.GetEnumerator();
		}

		#endregion
	}
}
