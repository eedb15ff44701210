/*
 * Section description that can be copied from any ISection, read from the attributes of the
 * current XML element, and written back as attributes. XmlColumnCollection and XmlRowCollection
 * read and write the columns and rows through the same reader or writer.
 */
using System.Globalization;
using System.Xml;
using Belrenix.Common;

namespace Belrenix.MetaData.XML
{
	class XmlSection : ISection
	{
		#region Fields
		private long _code;
		private XmlColumnCollection _columns;
		private string _name;
		private int _nb;
		private XmlRowCollection _rows;
		private string _codeType;
		#endregion // Fields

		#region ISection Members

		public long Code
		{
			get { return _code; }
		}

		public IColumnCollection Columns
		{
			get { return _columns; }
		}

		public string Name
		{
			get { return _name; }
		}

		public int NB
		{
			get { return _nb; }
		}

		public IRowCollection Rows
		{
			get { return _rows; }
		}

		public string CodeType
		{
			get { return _codeType; }
		}

		#endregion // ISection Members

		public XmlSection(ISection section)
		{
			_code = section.Code;
			_name = section.Name;
			_nb = section.NB;
			_codeType = section.CodeType;

			_columns = new XmlColumnCollection(section.Columns);
			_rows = new XmlRowCollection(section.Rows);
		}
		
		public XmlSection(XmlReader reader)
		{
			// A missing or malformed code or nb attribute leaves 0, since TryParse sets its out
			// value to 0 on failure.
			long.TryParse(reader.GetAttribute("code"), NumberStyles.Integer, CultureInfo.InvariantCulture, out _code);
			_name = reader.GetAttribute("name");
			_codeType = reader.GetAttribute("type");
			// An absent or empty type defaults to "1", and Save omits "1", so the default
			// round-trips without being written.
			if (string.IsNullOrEmpty(_codeType))
			{ _codeType = "1"; }
			int.TryParse(reader.GetAttribute("nb"), NumberStyles.Integer, CultureInfo.InvariantCulture, out _nb);
			_columns = new XmlColumnCollection(reader, _code);
			_rows = new XmlRowCollection(reader, _code);
		}

		public void Save(XmlWriter writer)
		{
			// Section attributes go first, while the writer is still on the element's start tag,
			// before the collections write theirs.
			writer.WriteAttributeString("code", _code.ToString());
			writer.WriteAttributeString("name", _name);
			writer.WriteAttributeString("nb", _nb.ToString());
			if (_codeType != "1")
				writer.WriteAttributeString("type", _codeType);
			_columns.Save(writer);
			_rows.Save(writer);
		}
	}
}
