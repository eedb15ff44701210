/*
 * Provides the SQL Server flavour of DBHelper: parameter types are parsed as SqlDbType names, and
 * when no named query exists the class writes the SQL text itself from the table definition. Item
 * statements (select, lock, insert, update, delete) bind one @-parameter per column, named by
 * MapDefinition.ParamName, and identify the row by its key columns plus the optional filter. List
 * statements (select, count, delete) combine the filter with the condition statement, whose
 * parameter values come from the bound object's members. Concrete API classes derive from it and
 * inherit its MSSQL database attribute, which selects their XML section.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;

namespace Belrenix.Common.DB.API.MSSQL
{
    /// <summary>
    /// Base helper class for Microsoft SQL Server database connectivity.
    /// </summary>
    [DatabaseType(DatabaseType.MSSQL)]
    public abstract class MSSQLHelper : DBHelper
    {
        public MSSQLHelper(IEnvironment env, Assembly assembly, string path) 
            : base(env, assembly, path)
        {}

        #region IDBHelper
        /// <summary>
        /// Type names from the XML match SqlDbType case-insensitively, so varchar works; an unknown
        /// name throws ArgumentException.
        /// </summary>
        protected override void SetDBType(IDataParameter par, string type)
        {
            SqlParameter param = (SqlParameter)par;
            param.SqlDbType = (SqlDbType)Enum.Parse(typeof(SqlDbType), type, true);
        }

        protected override void SetDBSize(IDataParameter par, int size)
        {
            SqlParameter param = (SqlParameter)par;
            param.Size = size;
        }

        protected override IDbCommand CreateCommand()
        {
            return new SqlCommand();
        }

        /// <summary>
        /// Every parameter starts as Int, so any other type needs a type attribute in the XML.
        /// </summary>
        protected override IDataParameter AddParameter(IDataParameterCollection paramlist, string name)
        {
            return ((SqlParameterCollection)paramlist).Add(name, SqlDbType.Int);
        }

        protected override IDbCommand GenerateObjQuery(IDBObject obj, QueryType type)
        {
            StringBuilder builder = new StringBuilder();

            if (type == QueryType.DeleteItem)
            {
                builder.AppendFormat("delete from {0} where ", _definition.Name);
            }
            else if (type == QueryType.InsertItem)
            {
                builder.AppendFormat("insert into {0}(", _definition.Name);
            }
            else if (type == QueryType.LockItem || type == QueryType.SelectItem)
            {
                builder.AppendFormat("select * from {0} ", _definition.Name);

                // holdlock keeps the shared lock on the row read until the transaction ends.
                if (type == QueryType.LockItem)
                    builder.Append(" with(holdlock)");

                builder.Append(" where ");
            }
            else if (type == QueryType.UpdateItem)
            {
                builder.AppendFormat("update {0} set ", _definition.Name);
            }
            else
                throw new Exception("wrong type of query");

            SqlCommand command = new SqlCommand();

            if (type == QueryType.UpdateItem)
            {
                int c = 0;
                for (int i = 0, length = _definition.Mapping.Length; i < length; i++)
                {
                    MapDefinition mapDefinition = _definition.Mapping[i];

                    // Only changed members are written, each as column=@COLUMN with its current
                    // value.
                    if (obj.IsFieldUpdated(mapDefinition.Member))
                    {
                        if (c > 0)
                            builder.Append(',');

                        builder.Append(mapDefinition.Field);
                        builder.Append('=');

                        string name = mapDefinition.ParamName;

                        builder.Append(name);
                        command.Parameters.AddWithValue(name, GetFieldValue(obj, mapDefinition.Member));

                        c++;
                    }
                }

                builder.Append(" where ");
            }

            if (type == QueryType.InsertItem)
            {
                // Generate field list
                int c = 0;
                int length = _definition.Mapping.Length;
                // Insert writes every mapped column, changed or not, with its current value, and
                // null values go as NULL.
                for (int i = 0; i < length; i++)
                {
                    MapDefinition mapDefinition = _definition.Mapping[i];

                    if (c > 0)
                        builder.Append(',');

                    builder.Append(mapDefinition.Field);

                    c++;
                }

                builder.Append(") values(");

                // Generate value list
                for (int i = 0; i < length; i++)
                {
                    MapDefinition mapDefinition = _definition.Mapping[i];

                    if (i > 0)
                        builder.Append(',');

                    string name = mapDefinition.ParamName;

                    builder.Append(name);
                    command.Parameters.AddWithValue(name, GetFieldValue(obj, mapDefinition.Member));
                }
                builder.Append(')');
            } else
            {
                int c = 0;

                // The filter text comes first and counts as a condition, so the first key column
                // is joined to it with and.
                if (_definition.Filter != null)
                {
                    builder.Append(_definition.Filter);
                    c++;
                }

                for (int i = 0, length = _definition.Mapping.Length; i < length; i++)
                {
                    MapDefinition mapDefinition = _definition.Mapping[i];
                    if (mapDefinition.Key)
                    {
                        if (c > 0)
                            builder.Append(" and ");

                        object value;
                        string parameterName = mapDefinition.ParamName;
 
                        // A changed key is matched by its old value under a name with the _OLD
                        // suffix. If id changed from 5 to 7, the update becomes set id=@ID where
                        // id=@ID_OLD with @ID=7 and @ID_OLD=5, which keeps the two parameters
                        // apart.
                        if (obj.IsFieldUpdated(mapDefinition.Member))
                        {
                            parameterName += "_OLD";
                            value = obj.GetOldValue(mapDefinition.Member);
                        }
                        else
                            value = GetFieldValue(obj, mapDefinition.Member);
                        
                        builder.Append(mapDefinition.Field);
                        
                        // A null key value is written as is null with no parameter, because an
                        // equality test against NULL matches no row under standard null
                        // comparison.
                        if (value == null || value == DBNull.Value)
                            builder.Append(" is null ");
                        else
                        {
                            builder.Append('=');                       
                            builder.Append(parameterName);
                            command.Parameters.AddWithValue(parameterName, value);
                        }

                        c++;
                    }
                }
            }

            command.CommandText = builder.ToString();

            return command;
        }

        /// <summary>
        /// Turns null into DBNull so the parameter is sent as SQL NULL rather than left without a
        /// value.
        /// </summary>
        private object GetFieldValue(IDBBindable obj, string field)
        {
            object value = obj.GetFieldValue(field);

            if (value == null)
                value = DBNull.Value;

            return value;
        }
        #endregion

        protected override IDbCommand GenerateListQuery(IDBBindable obj, QueryType type)
        {
            StringBuilder builder = new StringBuilder();
            
            if (type == QueryType.DeleteList)
            {
                builder.Append("delete from ");
            } else
            {
                builder.Append("select ");

                if (type == QueryType.CountList)
                    builder.Append("count(*)");
                else if (type == QueryType.SelectList)
                    builder.Append("*");
                else
                    throw new Exception("Wrong type of query");

                builder.Append(" from ");
            }

            builder.Append(_definition.Name);

            SqlCommand command = new SqlCommand();

            if (_definition.Condition != null || _definition.Filter != null)
            {
                builder.Append(" where ");

                if (_definition.Filter != null)
                    builder.Append(_definition.Filter);

                if (_definition.Condition != null)
                {
                    if (_definition.Filter != null)
                        builder.Append(" and ");

                    builder.Append(_definition.Condition.Statement);

                    foreach (ParamDefinition paramDefinition in _definition.Condition.Parameters)
                    {
                        command.Parameters.AddWithValue(paramDefinition.Param, GetFieldValue(obj, paramDefinition.Member));
                    }
                }
            }

            if (type == QueryType.SelectList && _definition.Order != null)
            {
                builder.Append(" order by ");
                builder.Append(_definition.Order);
            }

            command.CommandText = builder.ToString();

            return command;
        }
    }
}
