/*
 * Holds a title item's field, name and dictionary. It is filled either by copying another
 * ITitleItem or from the current element's attributes, and Save writes them back as attributes.
 */
using System;
using System.Xml;

namespace Belrenix.MetaData.XML
{
	class XmlTitleItem : ITitleItem
	{

		#region ITitleItem Members

		private string _field;

		public string Field
		{
			get { return _field; }
		}

		private string _name;

		public string Name
		{
			get { return _name; }
		}

		private string _dic;

		public string Dictionary
		{
			get { return _dic; }
		}

		#endregion

		public XmlTitleItem(ITitleItem item)
		{
			_field = item.Field;
			_name = item.Name;
			_dic = item.Dictionary;
		}

		public XmlTitleItem(XmlReader reader)
		{
			// GetAttribute returns null for a missing attribute, so absent values stay null.
			_field = reader.GetAttribute("field");
			_name = reader.GetAttribute("name");
			_dic = reader.GetAttribute("dic");
		}

		public void Save(XmlWriter writer)
		{
			writer.WriteAttributeString("field", _field);
			writer.WriteAttributeString("name", _name);
			// The dic attribute is written only when non-empty, so an empty dictionary reads back
			// as null.
			if (!String.IsNullOrEmpty(_dic))
				writer.WriteAttributeString("dic", _dic);
		}

	}
}
