/*
 * Holds the cell values of one filled-in report form and writes them out as report or draft XML.
 * Each value is stored under a "section_row_column" string: a SimplyValue for fixed rows, or a
 * MultyValue for multiple rows, where a MultyValue keeps one string per MultyKey built from the
 * row's identifying columns. For each multiple row, a Token records every key entered, in the
 * order it was entered, and GetXML emits rows in that order. SetForm must run before Update or
 * GetXML. Get, and therefore Update, throws until the form is marked as read, which SetCreating
 * does. Changing the form, KO, year, period or object clears the data or the cached previous
 * report.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Data;
using System.Linq;

using Belrenix.Common;
using Belrenix.Common.Xml;
using Belrenix.MetaData.DBXML;
using System.Globalization;

namespace Belrenix.MetaData
{
    /// <summary>
    /// Subclasses supply reading, saving, dictionary-key checks, HasBatch and the lookup of the
    /// previous report. Everything else is kept here.
    /// </summary>
    public abstract class UserData
    {
        protected bool _readOnly;
        
        protected ISession _session;
        
        /// <summary>
        /// Decides whether GetXML writes a "report" or a "draft" root. Adding data, dropping rows,
        /// and changing the form, KO, year, period or object all set it back to false. Only the
        /// Clear setter turns it on.
        /// </summary>
        private bool _clear;

        //Footer - подвал отчета. Может также быть заполнен по правилу ПФ
        private Dictionary<string, string> m_footer;
        /// <summary>
        /// Maps a key such as "1_20_3" (section 1, row 20, column 3) to an IValue. Add, Get, Update
        /// and DropMultyValue all build or scan this one key format.
        /// </summary>
        private SortedList m_Data;
        /// <summary>
        /// Maps each MetaRow of a multiple row to its Token. Get(MetaRow) creates an entry the
        /// first time a row is asked for.
        /// </summary>
        private Hashtable m_tokens;

        
        private int _year;
        private int _period;
        /// <summary>
        /// Get throws while this is false. SetCreating sets it to true, and SetForm and SetKO reset
        /// it when the form or KO changes.
        /// </summary>
        protected bool m_FormRead;
        private long m_section;
        private MetaForm m_form;
        
        //Название формы отчета
        private string m_objname;
        
        private string sKO;
        private long m_obj;
        
        public enum UserType { EndUser, ManagerUser, AdminUser };
        public UserType userType;

        public string UserName;

        /// <summary>
        /// A new GUID string for each instance. The copy constructor copies it, so a copy reports
        /// the same Name.
        /// </summary>
        private string _name = Guid.NewGuid().ToString();
        protected DateTime _savedTime = DateTime.Now;
        public DateTime SavedTime
        {
            get { return _savedTime; }
        }

        public interface IValue
        {
            /// <summary>
            /// Fills the value from one data record. The stored value is always taken from the "zn"
            /// column.
            /// </summary>
            void Read(DataRow record,MetaRow row, UserData data);
        }

        /// <summary>
        /// The single value of a cell in a fixed row. It starts as the empty string.
        /// </summary>
        public class SimplyValue : IValue
        {
            private string m_val;

            public string Value
            {
                get { return m_val; }
                set { m_val = value; }
            }
            
            public SimplyValue()
            {
                m_val = "";
            }

            public void Read(DataRow record,MetaRow row, UserData data)
            {
                // The invariant culture keeps a decimal read from the database in the same text
                // form on every machine.
                m_val=Convert.ToString(record["zn"],CultureInfo.InvariantCulture);
            }
        }



        /// <summary>
        /// Identifies one line of a multiple row. It holds one string per identifying column, in
        /// the order of the row's Grv list, and two keys are equal when their lengths and all their
        /// parts match.
        /// </summary>
        public class MultyKey : IEnumerable< string>
        {

            private string[] _key;
            /// <summary>
            /// All parts start as null and are filled by index. IsFull reports false until every
            /// part has a non-empty value.
            /// </summary>
            internal MultyKey(int size)
            {
                _key = new string[size];
            }

            public MultyKey(string[] key)
            {
                // The array is cloned, so later changes to the caller's array do not alter a key
                // already stored in a dictionary or Token.
                _key = (string[])key.Clone();
            }

            public int Length
            {
                get { return _key.Length; }
            }

            public string this[int index]
            {
                get { return _key[index]; }
                set { _key[index] = value; }
            }



            public override bool Equals(object obj)
            {
                if (obj is MultyKey)
                {
                    MultyKey key = (MultyKey)obj;
                    if (Length != key.Length) return false;
                    int l = Length;
                    for (int i = 0; i < l; i++)
                    {
                        if (!_key[i].Equals(key[i]))
                            return false;
                    }
                    return true;
                }

                // Anything that isn't a MultyKey is compared by the default object equality.
                return base.Equals(obj);
            }

            public override int GetHashCode()
            {
                int res = 0;
                foreach (string r in _key)
                {
                    // XOR of the part hashes, so {"a","b"} and {"b","a"} hash alike. Equals still
                    // tells them apart because it compares position by position.
                    res ^= r.GetHashCode();
                }
                return res;

            }

            /// <summary>
            /// A key of length zero counts as full, because the loop finds no part to reject.
            /// </summary>
            public bool IsFull
            {
                get
                {
                    foreach (string part in _key)
                        if (part == null || part == string.Empty)
                            return false;
                    return true;
                }
            }



            public IEnumerator<string> GetEnumerator()
            {
                foreach (string part in _key)
		              yield return part;

            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
        }

        /// <summary>
        /// The values of one value column of a multiple row, one string per MultyKey. The Token of
        /// the row decides which keys exist and in what order.
        /// </summary>
        public class MultyValue : IValue,IEnumerable<string>
        {
            private MetaRow _row = null;
            private Dictionary<MultyKey,String> _items;

            public int Count
            {
                get { return _items.Count; }
            }

            public MetaRow Row
            {
                get { return _row; }
            }

            public MultyValue(MetaRow row)
            {
                _items = new Dictionary<MultyKey, string>();
                _row = row;
            }

            /// <summary>
            /// Builds the key from the record's field for each Grv column, then stores "zn" through
            /// Add. A key that repeats in the data therefore raises MetaInputException, and every
            /// key read lands in the row's Token.
            /// </summary>
            public void Read(DataRow record, MetaRow row, UserData data)
            {
                string[] gr = row.Grv;
                MultyKey key=new MultyKey(row.Grv.Length);
                for (int i = 0; i < gr.Length; i++)
                {
                    // Key parts use plain ToString, while the value above uses the invariant
                    // culture.
                    key[i] = record[row.Section.Columns[gr[i]].Fld].ToString();
                }
                string val=Convert.ToString(record["zn"], CultureInfo.InvariantCulture);
                Add(key,val, data);
            }

            /// <summary>
            /// Returns an empty key sized to the row's Grv list. Its parts are null until they are
            /// set by index.
            /// </summary>
            public MultyKey GetMultyKey()
            {
                return new MultyKey(Row.Grv.Length);
            }

            /// <summary>
            /// A missing key gives "" rather than null, so GetXML can call Replace on the result
            /// directly.
            /// </summary>
            public string GetValue(MultyKey key)
            {
                string r;
                if (_items.TryGetValue(key,out r))
                    return r;
                return "";
            }

            /// <summary>
            /// Looks up the type of the index-th spec column's cell in this row. An index past the
            /// section's spec count gives CellType.Unknown.
            /// </summary>
            public CellType GetSpecType(int index)
            {
                if (index < _row.Section.GetSpecCount())
                {
                    MetaColumn mc = _row.Section.GetSpecByIndex(index);
                    MetaCell cell = _row.Cells[mc.KodName];
                    return cell.CellType;
                }
                return CellType.Unknown;
            }

            /// <summary>
            /// bNew selects insert-only (Add) or update-only (Set). The key is registered in the
            /// row's Token before the checks, and the Token ignores keys it already holds.
            /// </summary>
            private void Update(MultyKey key, string val, UserData data, bool bNew)
            {
                Token t = data.Get(_row);

                t.AddKeys(key);


                if (_items.ContainsKey(key))
                {
                    if (bNew)
                    {
                        // Adding a key that is already present throws, so two lines of a multiple
                        // row cannot share identifying values.
                        throw new MetaInputException(null, "Для множественной строки введены одинаковые идентифицирующие значения", true);
                    }
                }
                else
                {
                    // Set on a key that isn't present throws instead of creating the key.
                    if (!bNew)
                        throw new MetaInputException(null, "Обновляемый элемент отсутствует");
                }


                if (bNew)
                {
                    _items.Add(key, val);
                }
                else
                {
                    _items[key] = val;
                }
            }

            public void Add(MultyKey keys, string val, UserData data)
            {
                Update(keys, val, data, true);
            }

            public void Set(MultyKey keys, string val, UserData data)
            {
                Update(keys, val, data, false);
            }

            /// <summary>
            /// Binds the copy to the given row and gives it its own dictionary. That dictionary
            /// still refers to the same MultyKey objects and strings.
            /// </summary>
            internal MultyValue Copy(MetaRow row)
            {
                MultyValue copy = new MultyValue(row);
                copy._items = new Dictionary<MultyKey, string>(_items);
                return copy;
            }

            /// <summary>
            /// Enumerates values only, with no keys; IsEmpty uses this.
            /// </summary>
            public IEnumerator<string> GetEnumerator()
            {
                return _items.Values.GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
        }




        /// <summary>
        /// The ordered list of distinct keys entered for one multiple row. Every key must have Dim
        /// parts.
        /// </summary>
        public class Token : IEnumerable<MultyKey>
        {
            private int m_dimen;

            private List<MultyKey> keys;

            public Token(int dimen)
            {
                m_dimen = dimen;
                keys = new List<MultyKey>();
            }

            /// <summary>
            /// Returns false, and stores nothing, for a key of the wrong length or one equal to a
            /// stored key. The duplicate test is a linear scan, for example a third key is compared
            /// against the two already stored.
            /// </summary>
            internal bool AddKeys(MultyKey key)
            {
                if (key.Length != m_dimen)
                    return false;

                for (int i = 0; i < keys.Count; i++)
                {
                    if (key.Equals((keys[i]))) return false;
                }

                keys.Add(key);
                return true;
            }



            /// <summary>
            /// The copy gets a new list but shares the MultyKey objects with the original.
            /// </summary>
            internal Token Copy()
            {
                Token copy = new Token(m_dimen);
                copy.keys.AddRange(keys);
                return copy;
            }

            internal MultyKey GetKeys(int index)
            {

                return keys[index];
            }

            internal int Count
            {
                get { return keys.Count; }
            }

            public int Dim
            {
                get { return m_dimen; }
            }



            public IEnumerator<MultyKey> GetEnumerator()
            {
                for (int i = 0; i < keys.Count; i++)
                    yield return keys[i];
            }


            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }



        }


        public abstract void ReadData(IContext context);


        public abstract void SaveData(IContext context,XmlDocument xdoc);


        public abstract bool CheckDicKey(IContext context, MetaCell cell, string key, string value);


        public abstract bool HasBatch
        {
            get;
        }


        /// <summary>
        /// By default a year change is never reported. Subclasses may override this.
        /// </summary>
        public virtual bool IsChangeYear(int year)
        {
            return false;
        }

        public virtual bool IsChangePeriod(int period)
        {
            return false;
        }

        public bool IsReadOnly
        {
            get { return _readOnly; }
        }
        
        public bool Clear
        {
            get { return _clear; }
            set { _clear = value;}
        }
       
        public string Name
        {
            get { return _name;}
        }

        /// <summary>
        /// The dictionary is created on first access, so reading Footer is enough to make m_footer
        /// non-null.
        /// </summary>
        public IDictionary<string, string> Footer
        {
            get
            {
                if (m_footer == null)
                {
                    m_footer = new Dictionary<string, string>();
                }
                return m_footer;
            }
        }

        /// <summary>
        /// Treats two footers as equal when they match on every key other than the form's object
        /// key and the five contact fields "name", "leader_fio", "responsible_post",
        /// "responsible_fio" and "phone". Example: if this footer is null and the other holds only
        /// "name" and "phone", the result is true; one more key such as "okpo" makes it false.
        /// </summary>
        public bool CompareAddKeys(UserData data)
        {
            // Two missing footers are equal.
            if (m_footer == null && data.m_footer == null) return true;
            // When only one footer exists, it may hold nothing but ignored keys, because the other
            // side has no values to compare against.
            if (m_footer == null || data.m_footer == null)
            {
                Dictionary<string, string> p;
                if (m_footer != null)
                    p = m_footer;
                else
                    p = data.m_footer;

                foreach (string b in p.Keys)
                {
                    if (b != Form.Obj)
                    switch (b)
                    {
                        case "name":
                        case "leader_fio":
                        case "responsible_post":
                        case "responsible_fio":
                        case "phone":
                            break;
                        default:
                            return false;
                    }
                }
                return true;
            }
            // Entries present only in this footer are checked after this loop.
            foreach (string a in data.m_footer.Keys)
            {
                if (a != data.Form.Obj)
                switch (a)
                {
                    case "name":
                    case "leader_fio":
                    case "responsible_post":
                    case "responsible_fio":
                    case "phone":
                        break;
                    default:
                        string v;
                        if (!m_footer.TryGetValue(a, out v))
                            return false;
                        if (v != data.m_footer[a])
                            return false;
                        break;
                }
            }
            // Catches keys that only this footer has, other than the ignored ones.
            foreach (string a in m_footer.Keys)
                if (!data.m_footer.ContainsKey(a) && a != data.Form.Obj && Array.IndexOf(new[] { "name", "leader_fio", "responsible_post", "responsible_fio", "phone" }, a) < 0)
                    return false;

            return true;
        }





        /// <summary>
        /// The key is "section_row_column", for example "2_15_4". SortedList.Add throws if that
        /// cell already holds a value.
        /// </summary>
        public void Add(long section, long row, long column, IValue val)
        {
            string key = string.Concat(section, "_", row, "_", column);
            
            m_Data.Add(key, val);
            
            _clear = false;
        }

        /// <summary>
        /// Creates and stores an empty Token sized to the row's Grv list on first request. That is
        /// why GetXML's call leaves a Token for every multiple row it visits.
        /// </summary>
        public Token Get(MetaRow row)
        {
            if (m_tokens.Contains(row))
                return (Token)m_tokens[row];
            else
            {
                Token t = new Token(row.Grv.Length);
                m_tokens.Add(row,t);
                return t;
            }
        }

        public bool NeedRead
        {
            get { return !m_FormRead; }
        }

        /// <summary>
        /// Returns null for a cell with no stored value. Before the form is marked as read, this
        /// throws.
        /// </summary>
        public IValue Get(long section, long row, long column)
        {
            if (!m_FormRead)
                throw new Exception("Почему отчет еще не инициализирован?");
            string key = string.Concat(section, "_", row, "_", column);
            
            if (m_Data.Contains(key))
                return (IValue)m_Data[key];
            return null;
        }

        //Установление значения в ячейку
        public void Update(long section, long Row, long Column, string val, MultyKey keys, bool Safe)
        {
            // Because Get throws while m_FormRead is false, Update cannot run before the form is
            // read or SetCreating is called.
            IValue cellValue = Get(section, Row, Column);
            if (cellValue == null)
            {
                String key = string.Concat(section,"_", Row,"_", Column);
                MetaRow row = m_form.Sections[section].Rows[Row];
                // Row types other than Multy and Fix create no value here, and the assignment is
                // then skipped.
                if (row.Type == MetaRow.RowType.Multy)
                {
                    cellValue = new MultyValue(row);
                    m_Data.Add(key, cellValue);
                }
                if (row.Type == MetaRow.RowType.Fix)
                {
                    cellValue = new SimplyValue();
                    m_Data.Add(key, cellValue);
                }
            }

            if (cellValue is SimplyValue)
            {
                ((SimplyValue)cellValue).Value = val;
            }
            if (cellValue is MultyValue)
            {
                if (Safe)
                    ((MultyValue)cellValue).Set(keys, val, this);
                else ((MultyValue)cellValue).Add(keys, val, this);

            }
        }

        /// <summary>
        /// Forgets every line of a multiple row. This removes its Token and the MultyValue of each
        /// of its columns.
        /// </summary>
        public void DropMultyValue(MetaRow row)
        {
            if (m_tokens.Contains(row))
                m_tokens.Remove(row);
            for (int i = 0; i < m_Data.Count; i++)
            {
                IValue o = (IValue)m_Data.GetByIndex(i);
                if (o is MultyValue)
                    if (((MultyValue)o).Row == row)
                    {
                        m_Data.RemoveAt(i);
                        // RemoveAt shifts the later entries down by one, so the index is stepped
                        // back to avoid skipping the next entry.
                        i--;
                    }
            }
            _clear = false;
        }


        /// <summary>
        /// Only a real change clears Clear and the cached previous report, so the next HasPrevious
        /// call asks GetPrevious again.
        /// </summary>
        public int Year
        {
            get { return _year; }
            set 
            {
                if (_year != value)
                {
                    _year = value;
                    _clear = false;
                    _previous=null;
                    _checkedPrevious = false;
                }
            }
        }


        public int Period
        {
            get { return _period; }
            set 
            {
                if (_period != value)
                {
                    _period = value;
                    _clear = false;
                    _previous = null;
                    _checkedPrevious = false;
                }
            }
        }
        
        /// <summary>
        /// Rebuilds xdoc from scratch. The root is "report" when Clear or bForce is set and "draft"
        /// otherwise. It carries form attributes, a title filled from the footer, and one section
        /// element per form section holding the rows that have at least one col.
        /// </summary>
        public void GetXML(XmlDocument xdoc,bool bForce)
        {

            xdoc.RemoveAll();
            xdoc.PreserveWhitespace = true;

            XmlDeclaration xmldecl = xdoc.CreateXmlDeclaration("1.0", "UTF-8", string.Empty);
            xdoc.AppendChild(xmldecl);


            XmlElement root = null;
            
            // Определяем что сохранять - чистый отчет или черновик
            if (Clear || bForce)
                root = xdoc.CreateElement("report");
            else
                root = xdoc.CreateElement("draft");


            // Определяем атрибуты, необходимые для отчета
            XmlAttribute code = xdoc.CreateAttribute("code");
            code.Value = Form.Kod.ToString();
            root.Attributes.Append(code);

            code = xdoc.CreateAttribute("form");
            code.Value = Form.Idf.ToString();
            root.Attributes.Append(code);

            code = xdoc.CreateAttribute("shifr");
            code.Value = Form.Shifr;
            root.Attributes.Append(code);

            code = xdoc.CreateAttribute("year");
            code.Value = Year.ToString();
            root.Attributes.Append(code);

            code = xdoc.CreateAttribute("period");
            code.Value = Period.ToString();
            root.Attributes.Append(code);

            if (!string.IsNullOrEmpty(Form.Version))
            {
                code = xdoc.CreateAttribute("version");
                code.Value = Form.Version;
                root.Attributes.Append(code);
            }

            if (!string.IsNullOrEmpty(Form.FormatVersion))
            {
                code = xdoc.CreateAttribute("format-version");
                code.Value = Form.FormatVersion;
                root.Attributes.Append(code);
            }

            xdoc.AppendChild(root);

            XmlElement title = xdoc.CreateElement("title");
            root.AppendChild(title);

            // Through the Footer getter, which creates the footer when none has been set.
            foreach (KeyValuePair<string, string> s in Footer)
            {
                XmlElement item = xdoc.CreateElement("item");

                code = xdoc.CreateAttribute("name");
                code.Value = s.Key;
                item.Attributes.Append(code);

                code = xdoc.CreateAttribute("value");
                code.Value = s.Value;
                item.Attributes.Append(code);
                
                title.AppendChild(item);
            }

            

            XmlElement sections = xdoc.CreateElement("sections");
            root.AppendChild(sections);

            foreach (MetaSection s in Form.Sections)
            {
                long section = s.Kod;

                XmlElement xSection = xdoc.CreateElement("section");

                code = xdoc.CreateAttribute("code");
                code.Value = section.ToString();
                xSection.Attributes.Append(code);

                sections.AppendChild(xSection);

                foreach (MetaRow r in s.Rows)
                {
                    if (r.Type == MetaRow.RowType.Fix)
                    {
                        long rkod = r.Kod;

                        XmlElement row = xdoc.CreateElement("row");

                        code = xdoc.CreateAttribute("code");
                        code.Value = rkod.ToString();
                        row.Attributes.Append(code);


                        // Spec (descriptive) columns of a fixed row become row attributes named by
                        // their Fld. Only non-empty default values are written.
                        int iSpec = s.GetSpecCount();
                        for (int i = 0; i < iSpec; i++)
                        {
                            MetaColumn mc = s.GetSpecByIndex(i);
                            MetaCell cell = r.Cells[mc.KodName];



                            string val = cell.DefaultValue;
                            if (!string.IsNullOrEmpty(val))
                            {
                                code = xdoc.CreateAttribute(mc.Fld);
                                code.Value = val;
                                row.Attributes.Append(code);
                            }
                        }

                        foreach (MetaColumn c in s.Columns)
                        {
                            if (c.Type == MetaColumn.ColumnType.Value)
                            {
                                long column = c.Kod;
                                // Fixed rows only get SimplyValue entries from Update, so this
                                // cast matches what Update creates.
                                SimplyValue val = (SimplyValue)Get(section, rkod, column);
                                if (val != null && val.Value != null && val.Value != "")
                                {
                                    XmlElement xcol = xdoc.CreateElement("col");

                                    code = xdoc.CreateAttribute("code");
                                    code.Value = column.ToString();
                                    xcol.Attributes.Append(code);

                                    // Decimal commas are written as points, for example "12,5"
                                    // becomes "12.5".
                                    xcol.InnerText = val.Value.Replace(',', '.');

                                    row.AppendChild(xcol);
                                }
                            }
                        }

                        // ChildNodes counts only the col elements, not attributes. A fixed row
                        // with no entered value is therefore left out even if it has spec
                        // attributes.
                        if (row.ChildNodes.Count > 0)
                            xSection.AppendChild(row);
                    }
                    if (r.Type == MetaRow.RowType.Multy)
                    {
                        // One row element is built per key in the Token, in the order the keys
                        // were entered.
                        Token token = Get(r);
                        if (token != null && token.Count > 0)
                        {
                            long rkod = r.Kod;

                            Dictionary<MultyKey, XmlElement> dic = new Dictionary<MultyKey, XmlElement>();
                            foreach (MultyKey keys in token)
                            {
                                XmlElement row = xdoc.CreateElement("row");

                                code = xdoc.CreateAttribute("code");
                                code.Value = rkod.ToString();
                                row.Attributes.Append(code);

                                int specCount = s.GetSpecCount();
                                int keyNum = 0;
                                int keyLen = keys.Length;
                                // Walks the spec columns in order and consumes the next key part
                                // when that column matches the next Grv entry. With specs A, B, C
                                // and Grv [A, C], A gets keys[0], B its default and C keys[1].
                                // This only lines up if Grv lists the key columns in spec order.
                                for (int i = 0; i < specCount; i++)
                                {
                                    MetaColumn mc = s.GetSpecByIndex(i);
                                    code = xdoc.CreateAttribute(mc.Fld);
                                    if ((keyNum < keyLen) && (r.Grv[keyNum] == mc.KodName))
                                    {
                                        code.Value = keys[keyNum];
                                        keyNum++;
                                    }
                                    else
                                    {
                                        MetaCell cell = r.Cells[mc.KodName];
                                        String defaultValue = cell.DefaultValue;
                                        // For non-Char cells the default is written as an integer,
                                        // and anything that doesn't parse, empty included, is
                                        // written as "0". An empty Char default is also written as
                                        // "0".
                                        if (cell.CellType != CellType.Char)
                                        {
                                            long result;
                                            if (long.TryParse(defaultValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out result))
                                            {
                                                code.Value = result.ToString();
                                            }
                                            else
                                            {
                                                code.Value = "0";
                                            }
                                        }
                                        else if (string.IsNullOrEmpty(defaultValue))
                                            code.Value = "0";
                                        else
                                            code.Value = defaultValue;
                                    }
                                    row.Attributes.Append(code);
                                }
                                // Token keys are distinct, so Add never sees the same key twice.
                                dic.Add(keys, row);

                            }
                            foreach (MetaColumn c in s.Columns)
                            {
                                if (c.Type == MetaColumn.ColumnType.Value)
                                {
                                    long column = c.Kod;

                                    MultyValue val = (MultyValue)Get(section, rkod, column);
                                    if (val != null)
                                    {
                                        foreach (MultyKey keys in token)
                                        {
                                            // A key with no value in this column gives "", and
                                            // that key then gets no col for this column.
                                            string text = val.GetValue(keys).Replace(',', '.');
                                            if (text != null && text != "")
                                            {
                                                XmlElement xcol = xdoc.CreateElement("col");

                                                code = xdoc.CreateAttribute("code");
                                                code.Value = column.ToString();
                                                xcol.Attributes.Append(code);

                                                xcol.InnerText = text;

                                                dic[keys].AppendChild(xcol);

                                            }
                                        }

                                    }
                                }
                            }

                            // Rows are appended only after every column has been filled, keeping
                            // Token order. Keys whose rows ended up with no col are left out.
                            foreach (MultyKey keys in token)
                            {
                                XmlElement row = dic[keys];
                                if (row.ChildNodes.Count > 0)
                                    xSection.AppendChild(row);
                            }
                        }
                    }

                }
            }
        }


        public long Section
        {
            get { return m_section; }
            set { m_section = value;}
        }

        /// <summary>
        /// Compiles the form's rules. Replacing an existing form with a different one clears all
        /// values and Tokens and marks the form as unread, while setting the same form again keeps
        /// the data. The current section is reset to 1 either way.
        /// </summary>
        public void SetForm(MetaForm form)
        {
            form.CompileRules();

            if (m_form != null && m_form!=form)
                if (m_form != null)
                {
                    m_Data.Clear();
                    m_tokens.Clear();
                    m_FormRead=false;
                }
            m_form = form;
            m_objname = m_form.Obj;
            m_section = 1;
            _clear = false;
        }

        public MetaForm Form
        {
            get { return m_form; }
        }

        public string ObjName
        {
            get { return m_objname; }
        }

        /// <summary>
        /// Drops all values and Tokens. Unlike SetForm and SetKO, it leaves m_FormRead as it was,
        /// so Get keeps working afterwards.
        /// </summary>
        internal void ClearFormData()
        {
            m_Data.Clear();
            m_tokens.Clear();
         
            
            _clear = false;
        }

        /// <summary>
        /// Any change of KO clears the data and marks the form as unread, including the first
        /// non-null KO. Going from null to null keeps the data.
        /// </summary>
        public void SetKO(string ko)
        {
            if (sKO != null)
            {
                if (sKO != ko)
                {
                    m_Data.Clear();
                    m_tokens.Clear();
                    m_FormRead = false;
                }
            }
            else if (ko != null)
            {
                m_Data.Clear();
                m_tokens.Clear();
                m_FormRead = false;
            }

            sKO = ko;
            _clear = false;
        }

        public string KO
        {
            get { return sKO; }
        }

        /// <summary>
        /// Behaves like Year and Period: only a real change resets Clear and the previous-report
        /// cache.
        /// </summary>
        public long Obj
        {
            get { return m_obj; }
            set
            {
                if (m_obj != value)
                {
                    m_obj = value;
                    _clear = false;
                    _previous = null;
                    _checkedPrevious = false;
                }
            }
        }

        public UserData(ISession session)
            : this(session, false)
        {

        }

        /// <summary>
        /// Starts with empty storage, no form and no KO, and the form marked as unread.
        /// </summary>
        public UserData(ISession session, bool readOnly)
        {
            _session = session;
            m_Data = new SortedList();
            m_form = null;
            sKO = null;
            m_FormRead = false;
            m_tokens = new Hashtable();
            _readOnly = readOnly;
        }

        /// <summary>
        /// Shares the value list, Token table and footer with the source instead of copying them,
        /// so edits through either instance are seen by both. _checkedPrevious is not copied, so
        /// the copy asks GetPrevious again on its first HasPrevious call.
        /// </summary>
        public UserData(UserData data)
        {
            _session = data._session;
            m_Data = data.m_Data;
            m_form = data.m_form;
            m_footer = data.m_footer;
            m_FormRead = data.m_FormRead;
            m_obj = data.m_obj;
            m_objname = data.m_objname;
            m_tokens = data.m_tokens;
            sKO = data.sKO;
            _clear = data._clear;
            _creating = data._creating;
            _name = data._name;
            _period = data._period;
            _previous = data._previous;
            _readOnly = data._readOnly;
            _savedTime = data._savedTime;
            _year = data.Year;
        }

        /// <summary>
        /// Only the key "NP" is known and yields the period; every other key gives 0.
        /// </summary>
        public double GetMacroValue(string key)
        {
            switch (key)
            {
                case "NP":
                    return _period;
            }
            return 0;
        }
    
        /// <summary>
        /// Looks up the cell by its ID on the current form and passes a null value to the abstract
        /// check.
        /// </summary>
        public bool CheckDicKey(IContext context, string cellID, string key)
        {
            return CheckDicKey(context, cellID, key, null);
        }

        public bool CheckDicKey(IContext context, string cellID, string key, string value)
        {
            MetaCell cell = Form.FindCell(cellID);
            return CheckDicKey(context, cell, key, value);
        }

        #region IСетевые отчеты - реализация

        /// <summary>
        /// Calls GetPrevious at most once until Year, Period or Obj changes. A null result is
        /// cached too, so a missing previous report is not searched for again.
        /// </summary>
        public virtual bool HasPrevious
        {
            get {

                if (_checkedPrevious)
                    return _previous != null;

                _previous = GetPrevious();
                _checkedPrevious = true;
                return _previous != null;

            }
        }

        /// <summary>
        /// Goes through HasPrevious, so the first access also performs the lookup.
        /// </summary>
        public virtual UserData Previous
        {
            get
            {
                if (HasPrevious)
                {
                    if (_previous == null)
                        _previous = GetPrevious();
                    return _previous;
                }
                else
                    return null;
            }
        }

        protected bool _checkedPrevious;
        protected UserData _previous;

        /// <summary>
        /// Subclasses return the report to compare with or copy from, or null when there is none.
        /// </summary>
        protected abstract UserData GetPrevious();

        #endregion IСетевые отчеты - реализация

        public virtual string ReportFolder
        {
            get { return ""; }
        }

        public virtual string ReportName
        {
            get { return ""; }
        }

        protected bool _creating;
        public bool IsCreating
        {
            get { return _creating; }
        }

        protected virtual void LoadPeriod(IContext context)
        {

        }

        public virtual bool CheckNotExists(IContext context, IDictionary<string, string> vals)
        {
            return true;
        }

        /// <summary>
        /// Marks a new report as read without loading any values, so Get and Update work at once.
        /// LoadPeriod then lets a subclass fill in period data.
        /// </summary>
        public void SetCreating(IContext context)
        {
            _creating = true;
            this.m_FormRead = true;
            LoadPeriod(context);
        }

        /// <summary>
        /// True only when Core.ParseDouble reports success and the number isn't zero. Unparsable
        /// text counts as zero.
        /// </summary>
        public static bool IsNotZeroValue(string val)
        {
            bool ok;
            double z = Core.ParseDouble(val, out ok);
            return ok && z != 0;
        }

        /// <summary>
        /// True when no stored value, simple or multiple, parses as a non-zero number. No values at
        /// all also gives true.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                foreach (IValue v in m_Data.Values)
                {
                    MultyValue mv = v as MultyValue;
                    if (mv != null)
                    {
                        foreach (string s in mv)
                            if (IsNotZeroValue(s))
                                return false;
                    }
                    SimplyValue sv = v as SimplyValue;
                    if (sv != null)
                    {
                        if (IsNotZeroValue(sv.Value)) return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Needs a previous report, so HasPrevious should be true first. A previous report with no
        /// values or no Tokens leaves the current ones untouched instead of clearing them.
        /// </summary>
        public void CopyFromPrevious()
        {
            if (Previous.m_Data.Keys.Count > 0)
            {
                // Values and Tokens are copied, so later edits to the current report leave the
                // previous report's objects as they were.
                m_Data.Clear();
                foreach (object k in Previous.m_Data.Keys)
                    m_Data.Add(k, Copy((IValue)Previous.m_Data[k]));
            }
            if (Previous.m_tokens.Keys.Count > 0)
            {
                m_tokens.Clear();
                foreach (object k in Previous.m_tokens.Keys)
                    m_tokens.Add(Row((MetaRow)k), ((Token)Previous.m_tokens[k]).Copy());
            }
        }

        /// <summary>
        /// Anything that isn't a SimplyValue is taken to be a MultyValue. Its copy is bound to the
        /// matching row of this report's form.
        /// </summary>
        private IValue Copy(IValue value)
        {
            SimplyValue simply = value as SimplyValue;
            if (simply != null)
                return new SimplyValue { Value = simply.Value };
            MultyValue multy = (MultyValue)value;
            return multy.Copy(Row(multy.Row));
        }

        /// <summary>
        /// The row of this report's form that stands where the given row of the previous report's
        /// form stands: the previous report may be read with a form object of its own.
        /// </summary>
        private MetaRow Row(MetaRow row)
        {
            // The match goes by the section's Kod and the row's KodName, so both forms must have
            // that section and row.
            return Form.Sections[row.Section.Kod].Rows[row.KodName];
        }
    }
}
