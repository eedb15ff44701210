/*
 * Holds a form's title items in a list that can be copied from another collection or read from an
 * XML title element, and writes them back with Save. Reading expects item elements directly under
 * title. Save appends default signature items that the list lacks, so a saved-then-read collection
 * can hold more items than the one saved.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Belrenix.MetaData.XML
{
	internal class XmlTitleItemCollection : ITitleItemCollection
	{
		private const string collectionName = "title";
		private const string elementName = "item";

		private List<XmlTitleItem> _list = new List<XmlTitleItem>();

		private long _formCode;
		
		public XmlTitleItemCollection(ITitleItemCollection collection)
		{
			_formCode = collection.FormCode;
			foreach (ITitleItem titleItem in collection)
			{
				_list.Add(new XmlTitleItem(titleItem));
			}
		}

		public XmlTitleItemCollection(XmlReader reader, long formCode)
		{
			_formCode = formCode;
			// Reading starts at the current title element or skips forward to the next one; with
			// none found the list stays empty.
			if ((reader.NodeType == XmlNodeType.Element && reader.Name == collectionName) || reader.ReadToFollowing(collectionName))
			{
				if (reader.ReadToDescendant(elementName))
				{
					do
					{
						_list.Add(new XmlTitleItem(reader));
						// Nodes other than elements and end tags left after an item are skipped
						// before looking for the next sibling item.
						while (!reader.EOF && reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
						{
							reader.Read();
						}
					}
					while (reader.ReadToNextSibling(elementName));
				}
			}
		}

		public long FormCode
		{
			get { return _formCode; }
		}

		#region ITitleItemCollection Members

		/// <summary>
		/// Only XmlTitleItem instances can be added; other ITitleItem types fail the cast, and
		/// Contains and Remove cast the same way.
		/// </summary>
		public void Add(ITitleItem item)
		{
			_list.Add((XmlTitleItem)item);
		}

		public void Clear()
		{
			_list.Clear();
		}

		public bool Contains(ITitleItem item)
		{
			return _list.Contains((XmlTitleItem)item);
		}

		/// <summary>
		/// Copying stops when the array is full instead of throwing.
		/// </summary>
		public void CopyTo(ITitleItem[] array, int arrayIndex)
		{
			foreach (XmlTitleItem item in _list)
			{
				if (arrayIndex >= array.Length) break;
				array[arrayIndex++] = item;
			}
		}

		public int Count
		{
			get { return  _list.Count;}
		}

		public bool IsReadOnly
		{
			get { return false; }
		}

		public bool Remove(ITitleItem item)
		{
			return _list.Remove((XmlTitleItem)item);
		}

		public IEnumerator<ITitleItem> GetEnumerator()
		{
			foreach (XmlTitleItem item in _list)
			{
				yield return item;
			}
		}

		#endregion

		#region IEnumerable Members

		/// <summary>
		/// The non-generic enumerator comes straight from the list, while the generic one yields
		/// the same items as ITitleItem.
		/// </summary>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return _list.GetEnumerator();
		}

		#endregion

		/// <summary>
		/// Writes a title element with an item element per stored entry, each item writing its own
		/// attributes inside it.
		/// </summary>
		public void Save(XmlWriter writer)
		{
			int count = _list.Count;
			writer.WriteStartElement(collectionName);
			for (int i = 0; i < count; i++)
			{
				writer.WriteStartElement(elementName);
				_list[i].Save(writer);
				writer.WriteEndElement();
			}

			// Four signature fields are written after the stored items unless the stored items
			// already hold them; they are not part of the list, so Count never includes them.
			if (!_list.Exists(item => item.Field == "leader_fio"))
			{
				writer.WriteStartElement(elementName);
				writer.WriteAttributeString("field", "leader_fio");
				writer.WriteAttributeString("name", "Руководитель организации (ФИО)");
				writer.WriteEndElement();
			}

			if (!_list.Exists(item => item.Field == "responsible_post"))
			{
				writer.WriteStartElement(elementName);
				writer.WriteAttributeString("field", "responsible_post");
				writer.WriteAttributeString("name", "Должностное лицо, ответственное за составление формы (должность)");
				writer.WriteEndElement();
			}

			if (!_list.Exists(item => item.Field == "responsible_fio"))
			{
				writer.WriteStartElement(elementName);
				writer.WriteAttributeString("field", "responsible_fio");
				writer.WriteAttributeString("name", "Должностное лицо, ответственное за составление формы (ФИО)");
				writer.WriteEndElement();
			}

			if (!_list.Exists(item => item.Field == "phone"))
			{
				writer.WriteStartElement(elementName);
				writer.WriteAttributeString("field", "phone");
				writer.WriteAttributeString("name", "Контактный телефон");
				writer.WriteEndElement();
			}


			writer.WriteEndElement();
		}
	}
}
