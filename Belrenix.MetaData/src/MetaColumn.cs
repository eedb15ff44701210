/*
 * Holds one form column: its code string from construction, the properties that Set copies from an
 * IColumn, and a default MetaCell created up front. RenderHeader writes the column's header cell
 * as XML.
 */
using System;
using Belrenix.Common;
using System.Xml;

namespace Belrenix.MetaData {
	public class MetaColumn {
		public enum ColumnType { Value, Specification, Unknown };

		private MetaForm _form;
		private MetaCell _defaultCell;
		private string m_fld;
		private string m_kod;
		private string m_name;
		private string m_source;
		private ColumnType m_type;

		public MetaCell DefaultCell {
			get {
				return this._defaultCell;
			}
		}

		/// <summary>
		/// Copies only when both cells exist. A null cell is ignored.
		/// </summary>
		public void Set(ICell cell) {
			if ((this._defaultCell != null) && (cell != null)) {
				this._defaultCell.Set(cell);
			}
		}

		public string Fld {
			get {
				return this.m_fld;
			}
		}

		/// <summary>
		/// Parsed with Core.ParseLong on every read. KodName keeps the raw string.
		/// </summary>
		public long Kod {
			get {
				return Core.ParseLong(m_kod);
			}
		}
		public string KodName {
			get {
				return m_kod;
			}
		}
		public string Source {
			get {
				return m_source;
			}
		}

		public ColumnType Type {
			get {
				return m_type;
			}
		}

		public MetaColumn(string kod_gr, MetaForm form) {
			m_kod = kod_gr;
			this._form = form;
			this._defaultCell = new MetaCell(null, this, this._form);
		}
		public void Set(IColumn column) {
			m_name = column.Name;
			// NB 3 gives the source name "frm_data_3". NB 0 leaves the source null.
			if (column.NB != 0) {
				m_source = "frm_data_" + column.NB;
			}
			else {
				m_source = null;
			}
			// Only "Z" and "S" are recognised. Any other code, null included, gives Unknown.
			switch (column.CodeType) {
				case "Z":
					m_type = ColumnType.Value;
					break;
				case "S":
					m_type = ColumnType.Specification;
					break;
				default:
					m_type = ColumnType.Unknown;
					break;
			}
			if (column.Fld != null) {
				m_fld = column.Fld;
			}
			else {
				m_fld = null;
			}
		}
		public void RenderHeader(XmlWriter writer, int iIndex) {
			writer.WriteStartElement("cell");
			// Index 0 writes the name with type "columnname", and index 1 writes the code with
			// type "columncode". Any other index writes "columncode" with empty cell text.
			if (iIndex == 0) {
				writer.WriteAttributeString("type", "columnname");
			}
			else {
				writer.WriteAttributeString("type", "columncode");
			}
			writer.WriteStartElement("cell-text");
			if (iIndex == 0) {
				writer.WriteString(m_name);
			}
			else if (iIndex == 1) {
				writer.WriteString(KodName);
			}
			writer.WriteEndElement();
			writer.WriteEndElement();
		}
	}
}
