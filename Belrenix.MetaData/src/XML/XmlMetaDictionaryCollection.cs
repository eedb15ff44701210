/*
 * Holds XmlMetaDictionary items that are copied from another collection, read from a "dics"
 * element, or added later to an empty instance. Save writes all of them inside one dics element.
 * Each dictionary read from XML receives this collection, while copies get null for the last two
 * arguments.
 */
using System;
using System.Collections.Generic;

using System.Xml;

namespace Belrenix.MetaData.XML {
	public class XmlMetaDictionaryCollection : IMetaDictionaryCollection {
		private const string colName = "dics";
		private List<XmlMetaDictionary> _list = new List<XmlMetaDictionary>();

		public XmlMetaDictionaryCollection(IMetaDictionaryCollection collection) {
			foreach (IMetaDictionary item in collection) {
				this._list.Add(new XmlMetaDictionary(item, null, null));
			}
		}

		public XmlMetaDictionaryCollection() {
		}

		/// <summary>
		/// Starts either on a "dics" element or at the next one later in the stream.
		/// </summary>
		public XmlMetaDictionaryCollection(XmlReader reader) {
				// The first test accepts a reader already positioned on "dics", which
				// ReadToFollowing alone would step past.
				if ((reader.NodeType == XmlNodeType.Element && reader.Name == colName) || reader.ReadToFollowing(colName)) {
					if (reader.ReadToDescendant("dic")) {
						do {
							this._list.Add(new XmlMetaDictionary(reader, this));
							// Non-element nodes left after each dictionary are skipped so that the
							// next "dic" sibling can be found.
							while (!reader.EOF && reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement) {
								reader.Read();
							}
						} while (reader.ReadToNextSibling("dic"));
					}
				}
		}

		public void Save(XmlWriter writer) {
			int count = this._list.Count;
			writer.WriteStartElement(colName);
			for (int i = 0; i < count; i++) {
				// Unlike the other collections, this one writes no wrapper element per item.
				this._list[i].Save(writer);
			}
			writer.WriteEndElement();
		}
		#region IMetaDictionaryCollection Members

		public void Add(IMetaDictionary item) {
			this._list.Add((XmlMetaDictionary)item);
		}

		public void Clear() {
			this._list.Clear();
		}

		public bool Contains(IMetaDictionary item) {
			return this._list.Contains((XmlMetaDictionary)item);
		}

		public void CopyTo(IMetaDictionary[] array, int arrayIndex) {
			int count = this._list.Count;
			for (int i = 0; i < count; i++) {
				// Returns once the array is full. Remaining items are not copied.
				if (arrayIndex >= array.Length) {
					return;
				}
				array[arrayIndex++] = this._list[i];
			}
		}

		public int Count {
			get { return this._list.Count; }
		}

		public bool IsReadOnly {
			get { return false; }
		}

		public bool Remove(IMetaDictionary item) {
			return this._list.Remove((XmlMetaDictionary)item);
		}

		#endregion

		#region IEnumerable<IMetaDictionary> Members

		public IEnumerator<IMetaDictionary> GetEnumerator() {
			// The count is taken once, so items added during enumeration are not reached.
			int count = this._list.Count;
			for (int i = 0; i < count; i++) {
				yield return this._list[i];
			}
		}

		#endregion

		#region IEnumerable Members

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
			// Uses the generic iterator, so both enumerations follow the same count rule.
			return this.GetEnumerator();
		}

		#endregion
	}
}
