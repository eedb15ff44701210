/*
 * Exposes a database lookup table as a dictionary from code to row, and builds its SQL lazily from
 * metadata tables. On first use, Init queries fld_sql and list_spr to find the key field, an
 * optional ord column, which extra fields exist and the display name. From these it builds a
 * select of id, name, ord and extra columns, plus WHERE fragments for a fixed expression and for
 * code and name filters. GetSql puts these together with matching parameters, GetRange wraps them
 * in nested TOP queries for paging, and RunSql streams the rows. RenderHTML writes a page of terms
 * as XML; enumeration, TryGetValue and Count each run their own query.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Belrenix.Common;
using System.Data.SqlClient;
using System.Collections.Specialized;
using System.Xml;
using System.Globalization;

namespace Belrenix.MetaData.DB
{
    public class DBMetaDictionary: IMetaLinkDictionary
    {
        /// <summary>
        /// Parameters for the fixed expression clause, filled in Init; GetSql hands out clones so
        /// that each command gets its own SqlParameter objects.
        /// </summary>
        private List<SqlParameter> _params = new List<SqlParameter>();
        /// <summary>
        /// Select list and FROM part (with the parent join for a child table) built by Init,
        /// without WHERE or ORDER BY.
        /// </summary>
        private string _selectItems;
        private string _filterByKey;
        private string _filterByName;
        private string _exprClause;
        private string _orderBy;
        private IDBContext _context;
        /// <summary>
        /// -1 means not yet counted; Count stores its first result and returns it for the rest of
        /// the object's life.
        /// </summary>
        private int _count = -1;
        private string _name;
        private string _id;
        /// <summary>
        /// "ord" when fld_sql lists that column for the table, otherwise null, in which case the
        /// key field is used for ordering.
        /// </summary>
        private string _orderField;
        private string _keyField;
        /// <summary>
        /// Extra columns as requested; Init narrows it to those listed in fld_sql, or sets it to
        /// null when none remain.
        /// </summary>
        private string[] _addFields;
        private MetaDicExpression _expr;
        private string _paramVal;
        /// <summary>
        /// When set, rows come from joining this table to the parent on the key fields, and names
        /// are taken from the parent.
        /// </summary>
        private DBMetaDictionary _parent;
        /// <summary>
        /// Set at the end of Init; members that need the built SQL or the key call Init first while
        /// it is false.
        /// </summary>
        private bool _inited;

        /// <summary>
        /// Child-table form: no filter expression and no extra fields; the key field may fall back
        /// to the parent's.
        /// </summary>
        public DBMetaDictionary(IDBContext context, DBMetaDictionary parent, string table)
        {
            _parent = parent;
            _context = context;
            _id = table;
            _addFields = null;
        }
        public DBMetaDictionary(IDBContext context, string table, MetaDicExpression expr, string val)
            : this(context, table, expr, val, null)
        {
        }
        /// <summary>
        /// Filtered form: the expression and its raw value are only stored here; Init turns them
        /// into a parameter.
        /// </summary>
        public DBMetaDictionary(IDBContext context, string table, MetaDicExpression expr, string val, string[] addFields)
        {
            _parent = null;
            _context = context;
            _id = table;
            _expr = expr;
            _paramVal = val;
            _addFields = addFields;
        }
        /// <summary>
        /// Runs several metadata queries on the context's connection and fills the key, name, SQL
        /// fragments and parameters; it must finish before GetSql, TryGetValue or the key-dependent
        /// properties read those fields.
        /// </summary>
        private void Init()
        {
            using (SqlCommand command = new SqlCommand())
            {
                command.CommandText = "select count(*) from fld_sql where spr_fld=@TBL and fld=@FLD";
                command.Connection = _context.Connection;
                command.Parameters.AddWithValue("@TBL", _id);
                // One command is reused for every check by changing only @FLD: first "ord", then
                // each requested extra field.
                SqlParameter fieldParameter = command.Parameters.AddWithValue("@FLD", "ord");
                int count = (int)command.ExecuteScalar();
                if(count>0)
                {
                   _orderField= "ord";
                }
                if (_addFields != null)
                {
                    List<string> lst = new List<string>();
                    foreach (string s in _addFields)
                    {
                        fieldParameter.Value = s;
                        count = (int)command.ExecuteScalar();
                        if (count > 0)
                        {
                            lst.Add(s);
                        }
                    }
                    // An empty result becomes null, so WriteAddFields and RunSql leave out extra
                    // columns entirely.
                    if(lst.Count>0)
                    {
                        _addFields = lst.ToArray();
                    }
                    else
                    {
                        _addFields=null;
                    }
                }
            }
            using (SqlCommand command = new SqlCommand())
            {
                command.CommandText = "select fld from fld_sql where spr_fld=@TBL and ord=@ORD";
                command.Connection = _context.Connection;
                command.Parameters.AddWithValue("@TBL", _id);
                command.Parameters.AddWithValue("@ORD", 1);
                // The field whose ord is 1 in fld_sql is taken as the key; ExecuteScalar gives
                // null when no row matches.
                _keyField = (string)command.ExecuteScalar();
                // A child table with no key entry of its own uses the parent's key field, which
                // may run the parent's Init.
                if(_parent!=null&&(_keyField==null||_keyField==""))
                {
                    _keyField = _parent.KeyField;
                }
            }
            using (SqlCommand command = new SqlCommand())
            {
                command.CommandText = "select name from list_spr where fname=@TBL";
                command.Connection = _context.Connection;
                command.Parameters.AddWithValue("@TBL", _id);
                // A missing or empty list_spr name falls back to the table id.
                _name = (string)command.ExecuteScalar();
                if (_name==null||_name=="")
                {
                    _name = _id;
                }
            }
            string nameField;
            StringBuilder sb = new StringBuilder();
            if (_parent != null)
            {
                // For a child table the name comes from the parent (s.name) through an inner join,
                // so child rows with no matching parent row are left out.
                sb.Append("select isnull(cast(p.");
                sb.Append(_keyField);
                nameField = "s.name";
                // isnull(...,'') keeps id and name non-null, and the varchar cast makes id a
                // string, so RunSql can cast both columns straight to string.
                sb.Append(" as varchar(8000)),'') as id, isnull(");
                sb.Append(nameField);
                sb.Append(",'') as name, p.[");
                // The third column, aliased ord, is what _orderBy's "order by 3" sorts on: the ord
                // column when present, otherwise the key.
                if (string.IsNullOrEmpty(_orderField))
                {
                    sb.Append(_keyField);
                }
                else
                {
                    sb.Append(_orderField);
                }
                sb.Append("] as ord");
                WriteAddFields(sb);
                sb.Append(" from ");
                sb.Append(_id);
                sb.Append(" p inner join ");
                sb.Append(_parent.ID);
                sb.Append(" s on p.");
                sb.Append(_keyField);
                sb.Append("=s.");
                sb.Append(_parent.KeyField);
            }
            else
            {
                sb.Append("select isnull(cast(");
                sb.Append(_keyField);
                nameField = "p.name";
                sb.Append(" as varchar(8000)),'') as id, isnull(");
                sb.Append(nameField);
                sb.Append(",'') as name, p.[");
                if (string.IsNullOrEmpty(_orderField))
                {
                    sb.Append(_keyField);
                }
                else
                {
                    sb.Append(_orderField);
                }
                sb.Append("] as ord");
                WriteAddFields(sb);
                sb.Append(" from ");
                sb.Append(_id);
                sb.Append(" p ");
            }

            // The value is resolved once here against the current user data; Core.GetUserData
            // throws if the context has none, so a filtered dictionary needs report data at Init
            // time.
            if (_expr != null)
            {
                _exprClause = " p." + _expr.DicField + _expr.Op + "@PARAM";
                UserData ud = Core.GetUserData(_context);
                _params.Add(new SqlParameter("@PARAM", _expr.GetRealValue(ud, _paramVal)));
            }
            // Both filters are substring matches with '%' on each side; GetSql adds their
            // parameters on each call.
            _filterByKey = "p." + _keyField + " like '%'+@CODE_FILTER+'%' ";
            _filterByName = nameField + " like '%'+@NAME_FILTER+'%' ";
            // Position 3 in the select list is the ord column, sorted ascending unless "desc" is
            // appended.
            _orderBy = " order by 3 ";
            _selectItems = sb.ToString();
            _inited = true;
        }
        /// <summary>
        /// Appends each extra column as addfield_0, addfield_1 and so on, which land at reader
        /// positions 3 onward after id, name and ord; with two extra fields they are columns 3 and
        /// 4, as RunSql expects.
        /// </summary>
        private void WriteAddFields(StringBuilder sb)
        {
            if (_addFields != null)
            {
                for (int i = _addFields.Length, x = 0; x < i; x++)
                {
                    sb.Append(", isnull(cast([");
                    sb.Append(_addFields[x]);
                    sb.Append("] as varchar(8000)),'') as  addfield_");
                    sb.Append(x);
                }
            }
        }

        /// <summary>
        /// Used by child dictionaries to read their parent's key, running the parent's Init when
        /// needed.
        /// </summary>
        private string KeyField
        {
            get
            {
                if (!_inited)
                {
                    Init();
                }
                return _keyField;
            }
        }
        #region IMetaDictionary Members

        /// <summary>
        /// Reading the name runs Init, and with it the metadata queries, on first access.
        /// </summary>
        public string Name
        {
            get
            {
                if (!_inited)
                {
                    Init();
                }
                return _name;
            }
        }

        public IMetaDictionary Parent
        {
            get { return _parent; }
        }

        public string ID
        {
            get { return _id; }
        }

        /// <summary>
        /// Returns a new, uninitialized dictionary on the same table with the given filter, keeping
        /// the current extra-field list and parent; this instance's own expression is not passed
        /// on, so the filters do not stack.
        /// </summary>
        public IMetaDictionary Where(MetaDicExpression expression, string val)
        {
            DBMetaDictionary dic = new DBMetaDictionary(_context, _id, expression, val, _addFields);
            dic._parent = _parent;
            return dic;
        }
        /// <summary>
        /// Goes through GetEnumerator, so it runs the full query and returns the codes in ord
        /// order.
        /// </summary>
        public string[] GetCodes()
        {
            List<string> codes = new List<string>();
            foreach (KeyValuePair<string, MetaDictionaryRow> kvp in this)
            {
                codes.Add(kvp.Key);
            }
            return codes.ToArray();
        }

        #endregion
        /// <summary>
        /// Each command needs its own SqlParameter instances, because ADO.NET lets a parameter
        /// belong to only one collection at a time; null input stays null.
        /// </summary>
        private SqlParameter[] CloneParameters(SqlParameter[] param)
        {
            if (param == null)
            {
                return null;
            }
            SqlParameter[] cloned = new SqlParameter[param.Length];
            for(int i=param.Length, x=0;x<i;x++)
            {
                cloned[x] = (SqlParameter)((ICloneable)param[x]).Clone();
            }
            return cloned;
        }
        #region IMetaControl Members

        /// <summary>
        /// Writes a dic element with one term per row. A missing start means 0. A missing or
        /// non-positive count turns paging off and writes all rows. The row whose key equals
        /// "current" gets current="1".
        /// </summary>
        public void RenderHTML(NameValueCollection param, XmlTextWriter writer, IContext context, MetaInputException error)
        {
            string current = param["current"];
            string start = param["start"];
            string countStr = param["count"];
            string codeFilter = param["codeFilter"];
            string textFilter = param["textFilter"];
            int iStart;
            if (!int.TryParse(start, NumberStyles.Integer, CultureInfo.InvariantCulture, out iStart))
            {
                iStart = 0;
            }
            int count;
            if (!int.TryParse(countStr, NumberStyles.Integer, CultureInfo.InvariantCulture, out count))
            {
                count = -1;
            }
            writer.WriteStartElement("dic");
            writer.WriteAttributeString("name", Name);
            writer.WriteAttributeString("id", _id);
            if(!string.IsNullOrEmpty(codeFilter))
            {
                writer.WriteAttributeString("codeFilter", codeFilter);
            }
            if (!string.IsNullOrEmpty(textFilter))
            {
                writer.WriteAttributeString("textFilter", textFilter);
            }
            int length = 0;
            List<SqlParameter> parameters = new List<SqlParameter>();
            string sql = GetSql(codeFilter, textFilter, parameters);
            SqlParameter[] parms = parameters.ToArray();
            if (count > 0)
            {
                // The count query gets clones, so the parms array can still be added to the page
                // query's command afterwards.
                length = GetCount(sql, CloneParameters(parms));
                writer.WriteAttributeString("start", iStart.ToString());
                writer.WriteAttributeString("count", count.ToString());
                writer.WriteAttributeString("totalCount", length.ToString());
            }
            // length stays 0 when not paging; GetRange ignores it in that case.
            IEnumerable<KeyValuePair<string, MetaDictionaryRow>> rows = GetRange(sql, length, iStart, count, parms);
            foreach (KeyValuePair<string, MetaDictionaryRow> row in rows)
            {
                writer.WriteStartElement("term");
                writer.WriteAttributeString("id", row.Key);
                if (row.Key == current)
                {
                    writer.WriteAttributeString("current", "1");
                }
                writer.WriteValue(row.Value.Value);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Counts the rows of the filtered query by wrapping it as a subquery.
        /// </summary>
        private int GetCount(string sql, SqlParameter[] parameters)
        {
            using (SqlCommand command = new SqlCommand())
            {
                command.Connection = _context.Connection;
                command.CommandText =  "select count(*) from (" + sql + ") t";
                command.Parameters.AddRange(parameters);
                return (int)command.ExecuteScalar();
            }
        }
        private string GetSql(string codeFilter, string textFilter, List<SqlParameter> parameters)
        {
            if (!_inited)
            {
                Init();
            }
            StringBuilder sb = new StringBuilder(_selectItems);
            if (!string.IsNullOrEmpty(_exprClause)||!string.IsNullOrEmpty(codeFilter)||!string.IsNullOrEmpty(textFilter))
            {
                sb.Append(" where ");
            }
            bool hasCondition=false;
            if(!string.IsNullOrEmpty(_exprClause))
            {
                sb.Append(_exprClause);
                // Clones, so the stored _params are never attached to a command.
                parameters.AddRange(CloneParameters(_params.ToArray()));
                hasCondition = true;
            }
            if(!string.IsNullOrEmpty(codeFilter))
            {
                if(hasCondition)
                {
                    sb.Append(" AND ");
                }
                sb.Append(_filterByKey);
                parameters.Add(new SqlParameter("@CODE_FILTER", codeFilter));
                hasCondition = true;
            }
            if (!string.IsNullOrEmpty(textFilter))
            {
                if (hasCondition)
                {
                    sb.Append(" AND ");
                }
                sb.Append(_filterByName);
                parameters.Add(new SqlParameter("@NAME_FILTER", textFilter));
            }
            return sb.ToString();
        }
        /// <summary>
        /// Streams rows lazily: the query runs when enumeration starts, and the command and reader
        /// stay open until the caller finishes or disposes the enumeration. Column 0 is the key,
        /// column 1 the text, and columns 3 onward the extra fields; column 2 (ord) only drives
        /// sorting.
        /// </summary>
        private IEnumerable<KeyValuePair<string, MetaDictionaryRow>> RunSql(string sql, SqlParameter[] parameters)
        {
            using (SqlCommand command = new SqlCommand())
            {
                command.Connection = _context.Connection;
                command.CommandText = sql;
                command.Parameters.AddRange(parameters);
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        string[] addValues = null;
                        if (_addFields != null)
                        {
                            int length = _addFields.Length;
                            addValues = new string[length];
                            for (int i = 0; i < length; ++i)
                            {
                                addValues[i] = (string)reader[i + 3];
                            }
                        }
                        MetaDictionaryRow row = new MetaDictionaryRow((string)reader[0], (string)reader[1],addValues);
                        yield return new KeyValuePair<string, MetaDictionaryRow>(row.Key, row);
                    }
                }   
            }
        }
        
        /// <summary>
        /// With count &gt; 0, selects one page through nested TOP queries: the first start+count
        /// rows ascending, then the last count of those by reversing the order, then ascending
        /// again. Example: start 20, count 10, total 25 cuts count to 5 and topCount to 25; the
        /// middle query takes rows 21–25 and the outer query returns them in order. Without a count
        /// it only appends the ordering.
        /// </summary>
        private IEnumerable<KeyValuePair<string, MetaDictionaryRow>> GetRange(string sql, int totalCount, int start, int count, SqlParameter[] parameters)
        {
            if (count > 0)
            {
                // A start below 0 or past totalCount restarts at the first row.
                if (start < 0 || start > totalCount)
                {
                    start = 0;
                }
                StringBuilder sb = new StringBuilder();
                if (count + start > totalCount)
                {
                    if (totalCount < start)
                    {
                        start = 0;
                    }
                    count = totalCount - start;
                }
                int topCount = count + start;
                sb.Append("select * from (");
                sb.Append("select top ");
                sb.Append(count);
                sb.Append(" * ");
                sb.Append(" from (");
                sb.Append(" select top ");
                sb.Append(topCount);
                sb.Append(" * from (");
                sb.Append(sql);
                sb.Append(") t ");
                sb.Append(_orderBy);
                sb.Append(") t2 ");
                sb.Append(_orderBy);
                sb.Append("desc) t3 ");
                sb.Append(_orderBy);
                return RunSql(sb.ToString(), parameters);
            }
            return RunSql(sql + _orderBy, parameters);
        }

        /// <summary>
        /// Reports success without reading the post; the dictionary keeps no input state.
        /// </summary>
        public bool ParsePostBack(NameValueCollection post, IContext context)
        {
            return true;
        }

        #endregion

        #region IDictionary<string,MetaDictionaryRow> Members

        public void Add(string key, MetaDictionaryRow value)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool ContainsKey(string key)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public ICollection<string> Keys
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public bool Remove(string key)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool TryGetValue(string key, out MetaDictionaryRow value)
        {
            if (!_inited)
            {
                Init();
            }
            List<SqlParameter> parameters = new List<SqlParameter>();
            StringBuilder sb = new StringBuilder(_selectItems);
            sb.Append(" where p.");
            sb.Append(_keyField);
            sb.Append("=@KEY");
            parameters.Add(new SqlParameter("@KEY", key));
            foreach (KeyValuePair<string, MetaDictionaryRow> kvp in RunSql(sb.ToString(), parameters.ToArray()))
            {
                value = kvp.Value;
                return true;
            }
            value = null;
            return false;
        }

        public ICollection<MetaDictionaryRow> Values
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public MetaDictionaryRow this[string key]
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        #endregion

        #region ICollection<KeyValuePair<string,MetaDictionaryRow>> Members

        public void Add(KeyValuePair<string, MetaDictionaryRow> item)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void Clear()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool Contains(KeyValuePair<string, MetaDictionaryRow> item)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void CopyTo(KeyValuePair<string, MetaDictionaryRow>[] array, int arrayIndex)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Counts the rows matching the fixed expression once and caches the number; later calls
        /// return the cached value even if the table changes.
        /// </summary>
        public int Count
        {
            get
            {
                if (_count < 0)
                {
                    List<SqlParameter> param = new List<SqlParameter>();
                    string sql = GetSql(null,null,param);
                    using (SqlCommand command = new SqlCommand())
                    {
                        command.Connection = _context.Connection;
                        command.CommandText = string.Format("select count(*) from ({0}) t",sql);
                        command.Parameters.AddRange(param.ToArray());
                        _count = (int)command.ExecuteScalar();
                    }
                }
                return _count;
            }
        }

        public bool IsReadOnly
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public bool Remove(KeyValuePair<string, MetaDictionaryRow> item)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        #region IEnumerable<KeyValuePair<string,MetaDictionaryRow>> Members

        /// <summary>
        /// Yields all rows matching the fixed expression in ord order; the 0 totalCount and start
        /// are not used because count is -1.
        /// </summary>
        public IEnumerator<KeyValuePair<string, MetaDictionaryRow>> GetEnumerator()
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            string sql = GetSql(null,null,parameters);
            SqlParameter[] parms = parameters.ToArray();
            return GetRange(sql, 0, 0, -1, parms).GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        #region IMetaLinkDictionary Members

        /// <summary>
        /// After Init this is the narrowed list, or null; before Init it is the list as passed to
        /// the constructor.
        /// </summary>
        public string[] AddField
        {
            get {return _addFields; }
        }
        #endregion
    }
}
