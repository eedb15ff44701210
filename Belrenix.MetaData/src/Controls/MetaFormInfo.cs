/*
 * Adapts a MetaForm to IFormInfo, so callers can ask for section codes and, for a section code,
 * the codes of its value columns, its non-constant rows and the types of its specification
 * columns. Each per-section method indexes _form.Sections by the section code it is given.
 * GetColumns, GetRows and Sections are iterators, so even the section lookup is deferred until the
 * result is first enumerated.
 */
using System;
using System.Collections.Generic;
using St.Controls;

namespace Belrenix.MetaData.Controls
{
	class MetaFormInfo : IFormInfo
	{
		private MetaForm _form;

		public MetaFormInfo(MetaForm form)
		{
			_form = form;
		}

        #region IFormInfo Members

        public IEnumerable<long> GetColumns(long section)
        {
            MetaSection metaSection = _form.Sections[section];
            foreach (MetaColumn m in metaSection.Columns)
            {
                // Only value columns are reported; specification and other column kinds are left
                // out.
                if (m.Type == MetaColumn.ColumnType.Value)
                {
                    yield return m.Kod;
                }
            }
        }

        public IEnumerable<long> GetRows(long section)
        {
            MetaSection metaSection = _form.Sections[section];
            foreach (MetaRow m in metaSection.Rows)
            {
                // Constant rows are skipped; every other row type, including Unknown, is yielded.
                if (m.Type != MetaRow.RowType.Const)
                {
                    yield return m.Kod;
                }
            }
        }

        public int GetSpecColumnCount(long section)
        {
            return _form.Sections[section].GetSpecCount();
        }



        public ColumnType GetSpecColumnType(long section, int specIndex)
        {
            MetaColumn col = _form.Sections[section].GetSpecByIndex(specIndex);
            // Number cells map to number; Char and any other cell type fall back to text.
            switch (col.DefaultCell.CellType)
            {
                case CellType.Number:
                    return ColumnType.number;
                case CellType.Char:
                    return ColumnType.text;
                default:
                    return ColumnType.text;
            }
        }

        public IEnumerable<long> Sections
        {
            get
            {
                foreach (MetaSection m in _form.Sections)
                {
                    yield return m.Kod;
                }
            }
        }

        #endregion
    }

}
