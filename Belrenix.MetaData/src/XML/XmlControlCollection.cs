/*
 * Holds a form's controls as XmlControl items. The items are either wrapped from another
 * IControlCollection or read from a "controls" element, and Save writes one control element per
 * item inside a controls element. The form code is supplied by the caller rather than read. The
 * reader constructor consumes the shared reader; if no "controls" element lies ahead, it runs the
 * reader to the end and leaves the list empty.
 */
using System;
using System.Collections.Generic;
using Belrenix.Common;
using System.Xml;

namespace Belrenix.MetaData.XML {
	internal class XmlControlCollection: IControlCollection {
		private const string elementName = "control";
		private const string collectionName = "controls";
		private long _formCode;
		private List<XmlControl> _list = new List<XmlControl>();

		public XmlControlCollection(IControlCollection collection) {
			this._formCode = collection.FormCode;
			foreach (IControl item in collection) {
				this._list.Add(new XmlControl(item));
			}
		}

		public XmlControlCollection(XmlReader reader, long formCode) {
			this._formCode = formCode;
			// The reader must sit before "controls", because ReadToFollowing moves forward before
			// it matches.
			if (reader.ReadToFollowing(collectionName)) {
				if (reader.ReadToDescendant(elementName)) {
					do {
						_list.Add(new XmlControl(reader));
						// Skips nodes that are neither elements nor end tags, checking EOF first,
						// so that ReadToNextSibling begins from the right node.
						while (!reader.EOF && (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)) {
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
				// The control element is opened and closed here, and XmlControl.Save writes within
				// it.
				writer.WriteStartElement(elementName);
				this._list[i].Save(writer);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}

		#region IControlCollection Members

		public long FormCode {
			get { return this._formCode; }
		}

		#endregion

		#region ICollection<IControl> Members

		public void Add(IControl item) {
			// Add, Contains and Remove cast to XmlControl, so other IControl implementations throw
			// InvalidCastException.
			this._list.Add((XmlControl)item);
		}

		public void Clear() {
			this._list.Clear();
		}

		public bool Contains(IControl item) {
			return this._list.Contains((XmlControl)item);
		}

		public void CopyTo(IControl[] array, int arrayIndex) {
			// Stops at the end of the array without error, so excess items are not copied.
			foreach (XmlControl item in this._list) {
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

		public bool Remove(IControl item) {
			return this._list.Remove((XmlControl)item);
		}

		#endregion

		#region IEnumerable<IControl> Members

		public IEnumerator<IControl> GetEnumerator() {
			foreach (XmlControl item in this._list) {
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
