/*
 * Holds a form's sections as XmlSection items. The items are either wrapped from another
 * ISectionCollection or read from a "sections" element, and Save writes one section element per
 * item inside a sections element. The reader constructor advances the shared reader. If no
 * "sections" element lies ahead, it reads to the end and the list stays empty.
 */
using System;
using System.Collections.Generic;
using Belrenix.Common;
using System.Xml;

namespace Belrenix.MetaData.XML {
	internal class XmlSectionCollection : ISectionCollection {
		private const string elementName = "section";
		private const string collectionName = "sections";
		private long _formCode;
		private List<XmlSection> _list = new List<XmlSection>();

		public XmlSectionCollection(ISectionCollection collection) {
			this._formCode = collection.FormCode;
			foreach (ISection item in collection) {
				this._list.Add(new XmlSection(item));
			}
		}

		public XmlSectionCollection(XmlReader reader, long formCode) {
			this._formCode = formCode;
			// ReadToFollowing reads before it matches, so the reader must be positioned ahead of
			// "sections".
			if (reader.ReadToFollowing(collectionName)) {
				if (reader.ReadToDescendant(elementName)) {
					do {
						_list.Add(new XmlSection(reader));
						// Unlike the column and control collections, this loop reads on to the
						// closing section tag. Anything XmlSection left unread inside the section
						// is skipped before the next sibling is sought.
						while (!reader.EOF && (reader.NodeType != XmlNodeType.EndElement || reader.Name != elementName)) {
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
				XmlSection section = this._list[i];
					writer.WriteStartElement(elementName);
					// The section element is opened and closed around this call, and
					// XmlSection.Save writes within it.
					section.Save(writer);
					writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}
		#region ISectionCollection Members

		public long FormCode {
			get { return this._formCode; }
		}

		#endregion

		#region ICollection<ISection> Members

		public void Add(ISection item) {
			// Add, Contains and Remove cast to XmlSection, so other ISection implementations throw
			// InvalidCastException.
			this._list.Add((XmlSection)item);
		}

		public void Clear() {
			this._list.Clear();
		}

		public bool Contains(ISection item) {
			return this._list.Contains((XmlSection)item);
		}

		public void CopyTo(ISection[] array, int arrayIndex) {
			foreach (XmlSection item in this._list) {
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

		public bool Remove(ISection item) {
			return this._list.Remove((XmlSection)item);
		}

		#endregion

		#region IEnumerable<ISection> Members

		public IEnumerator<ISection> GetEnumerator() {
			foreach (XmlSection item in this._list) {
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
