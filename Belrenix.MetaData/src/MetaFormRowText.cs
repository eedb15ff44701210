/*
 * Renders the text of a form row, or of a title dictionary value, as a small XML fragment together
 * with the inputs whose values were rejected. RenderHTML reads the 'row' request parameter. When
 * Parse recognises it as a data cell id, GetRowText resolves the section, row and column of the
 * user's form and asks the row for its full text. Otherwise GetTitleText treats the parameter as a
 * title field name and looks up that field's posted value in its dictionary. Both helpers report
 * rejected values as pairs, and RenderHTML writes the Value parts as error cells ahead of the
 * text.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Xml;
using Belrenix.Common;

namespace Belrenix.MetaData
{
    public class MetaFormRowText : IMetaControl
    {
        private static char[] _splitter = new char[] {'_'};

        /// <summary>
        /// Accepts ids shaped as data_section_row_column with invariant integers, so "data_3_12_5"
        /// gives 3, 12 and 5. Empty entries are dropped, so doubled underscores are tolerated. A
        /// first part other than 'data', a wrong part count or a non-integer part returns false.
        /// </summary>
        private bool Parse(string id, out int sectionID, out int rowID, out int columnID)
        {
            sectionID = 0;
            rowID = 0;
            columnID = 0;

            if (string.IsNullOrEmpty(id))
                return false;

            string[] parts = id.Split(_splitter, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length != 4)
                return false;

            if (parts[0] != "data")
                return false;

            if (!Int32.TryParse(parts[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out sectionID))
                return false;

            if (!Int32.TryParse(parts[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out rowID))
                return false;

            if (!Int32.TryParse(parts[3], NumberStyles.Integer, CultureInfo.InvariantCulture, out columnID))
                return false;
            return true;
        }

        private string GetRowText(IContext context, NameValueCollection param, int sectionID, int rowID, int columnID, out KeyValuePair<string, string>[] incorrectValues)
        {
            UserData user = Core.GetUserData(context);
            MetaForm mForm = user.Form;

            // All three ids are resolved with GetObjectByIndex and must each be an object of the
            // expected kind. The section and column are only checked here; the text comes from the
            // row.
            MetaSection section = mForm.GetObjectByIndex(sectionID) as MetaSection;
            if (section == null)
            {
                throw new MetaControlException("Ошибка! Неправильно задан код строки", MetaControlExceptionStatus.ReportNotFound);
            }

            MetaRow row = mForm.GetObjectByIndex(rowID) as MetaRow;
            if (row == null)
            {
                throw new MetaControlException("Ошибка! Неправильно задан код строки", MetaControlExceptionStatus.ReportNotFound);
            }

            MetaColumn column = mForm.GetObjectByIndex(columnID) as MetaColumn;
            if (column == null)
            {
                throw new MetaControlException("Ошибка! Неправильно задан код строки", MetaControlExceptionStatus.ReportNotFound);
            }

            string[] values = null;
            // Only multi-line rows take posted values, one per Grv column code, read under each cell's
            // rendered name. Other rows pass null values.
            if (row.Type == MetaRow.RowType.Multy)
            {
                values = new string[row.Grv.Length];
                for (int i = 0; i < row.Grv.Length; i++)
                {
                    string columnCode = row.Grv[i];
                    MetaCell cell = row.Cells[columnCode];
                    values[i] = param[cell.GetRenderedName(row)];
                }
            }

            string[] incCodes;
            // The row reports the codes of rejected cells in incCodes; each code is then mapped to
            // that cell's rendered name so the page can mark the matching input.
            string result = row.GetFullText(context, values, out incCodes);

            if (incCodes != null)
            {

                incorrectValues = new KeyValuePair<string, string>[incCodes.Length];
                for (int i = 0; i < incCodes.Length; i++)
                {
                    string code = incCodes[i];
                    MetaCell cell = row.Cells[code];
                    incorrectValues[i] = new KeyValuePair<string, string>(code, cell.GetRenderedName(row));
                }
            }
            else
            {
                incorrectValues = null;
            }

            return result;
        }

        private string GetTitleText(IContext context, NameValueCollection param, string cellID, out KeyValuePair<string, string>[] incorrect)
        {
            UserData user = Core.GetUserData(context);
            MetaForm mForm = user.Form;

            MetaDictionaryRow row;
            // The request parameter named by the cell id holds the selected dictionary key.
            string value = param[cellID];
            string text;

            IMetaDictionary dic = mForm.GetDictionary(context, cellID);
            // When the field has no dictionary, the result is empty text with no errors.
            if (dic == null)
            {
                incorrect = null;
                return "";
            }

            if (!dic.TryGetValue(value, out row))
            {
                // An unknown key becomes a single error whose key and value are both the posted
                // value, and the text is left empty.
                incorrect = new KeyValuePair<string, string>[1] { new KeyValuePair<string, string>(value, value) };
                text = "";
            }
            else
            {
                incorrect = null;
                text = row.Value;
            }

            return text;
        }

        public void RenderHTML(NameValueCollection param, XmlTextWriter writer, IContext context, MetaInputException error)
        {
            int sectionID, rowID, columnID;
            KeyValuePair<string, string>[] incorrect = null;

            string text;

            string row = param["row"];

            if (!this.Parse(row, out sectionID, out rowID, out columnID))
            {
                text = GetTitleText(context, param, row, out incorrect);
            }
            else
            {
                text = GetRowText(context, param, sectionID, rowID, columnID, out incorrect);
            }

            writer.WriteStartElement("row-name");
            // Only the Value of each pair is written: the rendered cell name for rows, the posted
            // value for title fields. The errors element is left out when there are none.
            if (incorrect != null)
            {
                writer.WriteStartElement("errors");
                foreach (KeyValuePair<string, string> pair in incorrect)
                {
                    writer.WriteStartElement("cell");
                    writer.WriteString(pair.Value);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }

            writer.WriteStartElement("text");
            writer.WriteString(text);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        /// <summary>
        /// This control keeps no posted state, so post-back processing always succeeds.
        /// </summary>
        public bool ParsePostBack(NameValueCollection post, IContext context)
        {
            return true;
        }
    }
}
