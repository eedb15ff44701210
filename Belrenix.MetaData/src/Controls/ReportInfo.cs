/*
 * Exposes a UserData object as IReportInfo, turning its stored cell values into flat report items
 * and giving access to the previous period's data as another ReportInfo. GetReportItems walks one
 * section row by row. For each value column it first fills a breakdown array from the row's cell
 * defaults. It then yields a simple value once, or a Multy value once per key from the data's
 * token, writing the key into the mapped breakdown slots. The method is an iterator, so UserData
 * is read only while the caller enumerates.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using St.Controls;

namespace Belrenix.MetaData.Controls
{
    public class ReportInfo : IReportInfo
    {
        /// <summary>
        /// Every lookup made by GetReportItems and GetPreviousReport goes through this wrapped
        /// data.
        /// </summary>
        UserData _data;

        public ReportInfo(UserData data)
        {
            _data = data;
        }

        #region IReportInfo Members

        /// <summary>
        /// Returns null when the data has no previous report and otherwise a new wrapper around it,
        /// so a caller can walk back one period at a time until it gets null.
        /// </summary>
        public IReportInfo GetPreviousReport()
        {
            if (_data.HasPrevious)
            {
                UserData data = _data.Previous;
                return new ReportInfo(data);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Shared map for Fix rows. Only the Multy branch reads the map, so this empty array is
        /// never indexed.
        /// </summary>
        static int[] emptyArray = new int[] { };

        /// <summary>
        /// Yields one item per non-empty numeric value in the fixed columns of Fix and Multy
        /// rows. The spec array is shared and reused across items, so a caller that keeps an item
        /// has to copy its Specifics.
        /// </summary>
        public IEnumerable<ReportItem> GetReportItems(long section)
        {
            MetaSection sectionObj = _data.Form.Sections[section];
            int specCount = sectionObj.GetSpecCount();
            foreach (MetaRow row in sectionObj.Rows)
            {
                if (row.Type == MetaRow.RowType.Fix || row.Type == MetaRow.RowType.Multy)
                {

                    string[] spec = null;
                    if (specCount > 0)
                        spec = new string[specCount];

                    int[] specColumnMap;
                    if(row.Type == MetaRow.RowType.Multy)
                    {
                        // Maps the i-th component of a Multy key to a breakdown slot. Spec columns
                        // are walked in section order, and each one named in Grv takes the next
                        // position. With spec columns A, B, C and Grv {C, A}, the map is {0, 2},
                        // so key components are placed in spec-column order, not in Grv order.
                        specColumnMap = new int[row.Grv.Length];

                        int si = 0, mi = 0;
                        while (si < sectionObj.GetSpecCount() && mi < specColumnMap.Length)
                        {
                            MetaColumn currentCol = sectionObj.GetSpecByIndex(si);
                            if (Array.IndexOf<string>(row.Grv, currentCol.KodName) >= 0)
                            {
                                specColumnMap[mi] = si;
                                ++mi;
                            }
                            ++si;
                        }
                    }
                    else
                    {
                        specColumnMap = emptyArray;
                    }
                    
                    foreach (MetaColumn column in sectionObj.Columns)
                    {
                        if (column.Type == MetaColumn.ColumnType.Value)
                        {
                            UserData.IValue value = _data.Get(section, row.Kod, column.Kod);
                            // Breakdown slots are refilled from the row defaults for each value
                            // column. Char cells keep the default text. Other cells are parsed as
                            // an integer and written back, so "007" becomes "7". A missing cell, a
                            // missing default or text that does not parse gives "0".
                            for (int i = 0; i < specCount; ++i)
                            {
                                MetaColumn specCol = sectionObj.GetSpecByIndex(i);
                                MetaCell cell = row.Cells[specCol.KodName];
                                if (cell != null && cell.HasDefaultValue)
                                {
                                    if (cell.CellType == CellType.Char)
                                        spec[i] = cell.DefaultValue;
                                    else
                                    {
                                        long id;
                                        if (long.TryParse(cell.DefaultValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
                                            spec[i] = id.ToString();
                                        else
                                            spec[i] = "0";
                                    }
                                }
                                else
                                {
                                    spec[i] = "0";
                                }
                            }
                            
                            UserData.SimplyValue simple = value as UserData.SimplyValue;
                            if (simple != null)
                            {
                                ReportItem item = new ReportItem();
                                item.Section = section;
                                item.Row = row.Kod;
                                item.Column = column.Kod;
                                item.Specifics = spec;
                                bool notNull;
                                // Only values that ParseDouble reports as not null are yielded; an
                                // item whose value is null is dropped.
                                item.Value = Core.ParseDouble(simple.Value, out notNull);
                                if (notNull)
                                    yield return item;
                            }

                            UserData.MultyValue multy = value as UserData.MultyValue;
                            if (multy != null)
                            {
                                // The token supplies the keys to enumerate for this row. Each key
                                // overwrites its mapped slots on top of the defaults set above.
                                UserData.Token token = _data.Get(row);
                                foreach (UserData.MultyKey key in token)
                                {
                                    string val = multy.GetValue(key);

                                    ReportItem item = new ReportItem();
                                    item.Section = section;
                                    item.Row = row.Kod;
                                    item.Column = column.Kod;

                                    int count = key.Length;
                                    for (int i = 0; i < count; ++i)
                                    {
                                        spec[specColumnMap[i]] = key[i];
                                    }
                                    item.Specifics = spec;

                                    bool notNull;
                                    item.Value = Core.ParseDouble(val, out notNull);
                                    if (notNull)
                                        yield return item;
                                }
                            }
                        }
                    }

                }
            }
        }

        #endregion
    }
}
