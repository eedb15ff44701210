/*
 * Holds one form section, its columns, rows, name, visibility and default data source, filled from
 * an ISection by Set. Set adds all columns before any row, because each new row gets one empty
 * cell per existing column before its stored cells are added. RenderHTML writes the section as XML
 * elements, and ParsePostBack hands posted values to each row and gathers their input errors into
 * one exception.
 */
using System;
using System.Collections.Generic;
using Belrenix.Common;
using System.Xml;
using System.Collections.Specialized;

namespace Belrenix.MetaData
{
	public class MetaSection : IMetaControl
	{
		#region Fields
		private bool _visible;
		private long m_kod;
		private string m_name;
		private MetaForm m_form;
		private MetaRowCollection rows;
		private MetaColumnCollection columns;
		private string m_source;
		private MetaColumn[] _metaColumns;
		#endregion // Fields

		#region Properties
		public bool Visible
		{
			get { return _visible; }
		}

		public string Name
		{
			get { return m_name; }
		}

		public MetaForm Form
		{
			get { return m_form; }
		}

		public string Source
		{
			get { return m_source; }
		}

		/// <summary>
		/// Falls back from row to column to section: a row with null Source and a column with
		/// Source "x" gives "x".
		/// </summary>
		public string GetSource(MetaRow row, MetaColumn col)
		{ 
			string src = row.Source;
			if (src == null)
				src = col.Source;
			if (src == null)
				src = Source;
			return src;
		}

		public MetaRowCollection Rows
		{
			get { return rows; }
		}

		public MetaColumnCollection Columns
		{
			get { return columns; }
		}
		#endregion // Properties

		#region Constructors
		public MetaSection(long iKod, MetaForm form)
		{
			m_kod = iKod;
			m_form = form;

			rows = new MetaRowCollection(this);
			columns = new MetaColumnCollection(this);
		}
		#endregion // Constructors

		#region Set Data
		public void Set(ISection section)
		{
			this.m_name = section.Name;
			// Only type code "1" makes the section visible.
			this._visible = section.CodeType == "1";
			// NB 7 gives the source name "frm_data_7".
			this.m_source = "frm_data_" + section.NB;

			foreach (IColumn column in section.Columns)
			{
				MetaColumn col = this.columns.Add(column);
				col.Set(column.DefaultCell);
			}

			foreach (IRow row in section.Rows)
			{
				MetaRow r = rows.Add(row);

				// Empty cells for every column come first, so a row whose Cells is null still has
				// one cell per column.
				CreateCells(r);
				ICellCollection cells = row.Cells;
				if (cells != null)
				{
					foreach (ICell cell in cells)
					{
						r.Add(cell);
					}
				}
			}
		}

		public void CreateCells(MetaRow row)
		{
			MetaCell cell;

			foreach (MetaColumn column in columns)
			{
				cell = new MetaCell(row, column, m_form);
				row.Cells.Add(column.KodName, cell);
			}
		}
		#endregion // Set Data

		#region Kod
		public long Kod
		{
			get { return m_kod; }
		}
		#endregion // Kod

		#region Specs
		/// <summary>
		/// Returns where the column's KodName sits in the row's Grv array, only for specification
		/// columns in Multy rows, else -1.
		/// </summary>
		public int GetSpecIndex(MetaColumn col, MetaRow row)
		{
			if (col.Type != MetaColumn.ColumnType.Specification)
				return -1;
			if (row.Type != MetaRow.RowType.Multy)
				return -1;
			string[] grv = row.Grv;
			for (int j = 0; j < grv.Length; j++)
			{
				if (col.KodName == grv[j])
					return j;
			}
			return -1;
		}

		private void ReadSpecColumns()
		{
			// The lock and the null recheck stop two callers from building the array twice; once
			// built it is never rebuilt, so later columns are ignored.
			lock (this)
			{
				if (_metaColumns != null)
					return;
				List<MetaColumn> specCols = new List<MetaColumn>();
				int i = 0;
				foreach (MetaColumn col in columns)
				{
					// The first two columns are skipped: specification columns at positions 1, 3
					// and 4 give an array of two.
					if ((i > 1) && (col.Type == MetaColumn.ColumnType.Specification))
						specCols.Add(col);
					i++;
				}
				_metaColumns = specCols.ToArray();
			}
		}

		public int GetSpecCount()
		{
			if (_metaColumns == null)
				ReadSpecColumns();
			return _metaColumns.Length;
		}

		public MetaColumn GetSpecByIndex(int index)
		{
			if (_metaColumns == null)
				ReadSpecColumns();
			if (index >= 0 && index < _metaColumns.Length)
				return _metaColumns[index];
			return null;
		}
		#endregion // Specs

		#region HTML
		public void RenderHTML(NameValueCollection param, XmlTextWriter writer, IContext context, MetaInputException error)
		{
			writer.WriteStartElement("section");
			writer.WriteStartElement("title");
			writer.WriteString(m_name);
			writer.WriteEndElement();
			writer.WriteStartElement("table");

			// Two header rows, each column rendering its header for level 0 and then level 1.
			for (int j = 0; j < 2; j++)
			{
				writer.WriteStartElement("row");
				writer.WriteAttributeString("type", "header");
				foreach (MetaColumn column in columns)
				{
					column.RenderHeader(writer, j);
				}
				writer.WriteEndElement();
			}

			foreach (MetaRow row in rows)
			{
				row.RenderHTML(param, writer, context, error);
			}
			writer.WriteEndElement();
			writer.WriteEndElement();
		}
		#endregion // HTML

		public bool ParsePostBack(NameValueCollection post, IContext context)
		{
			Core.GetUserData(context);
			// Every row is parsed before the collected errors are thrown, so one call reports all
			// bad rows; true is returned only when none failed.
			MetaInputException ex = new MetaInputException(post, "Введены неправильные значения. Пожалуйста исправьте ошибку");
			foreach (MetaRow row in rows)
			{
				try
				{
					row.ParsePostBack(post, context);
				}
				catch (MetaInputException mie)
				{
					ex.Add(mie);
				}
			}

			if (ex.IsError)
				throw ex;

			return true;
		}
	}
}
