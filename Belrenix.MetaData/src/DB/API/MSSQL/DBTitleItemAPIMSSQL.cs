/*
 * Provides the Microsoft SQL Server data access for title items. Every list or object operation
 * asks the inherited MSSQLHelper for a command of one QueryType and runs it. The query definitions
 * for those commands come from the MSSQLAPI.xml resource in this assembly. List operations (count,
 * read, delete all) pass the DBList, and object operations (lock, update, insert, delete) pass a
 * single DBObject. Rows read back become DBTitleItem objects through GetItem(IContext,
 * IDataRecord).
 */
using System;
using Belrenix.Common;
using Belrenix.Common.DB;
using Belrenix.Common.DB.API;
using Belrenix.Common.DB.API.MSSQL;
using System.Data;
using System.Reflection;

namespace Belrenix.MetaData.DB.API.MSSQL
{
    class DBTitleItemAPIMSSQL : MSSQLHelper, IDBTitleItemAPI
    {
        /// <summary>
        /// Query definitions are loaded from this assembly's resource under the given name, so the
        /// resource must be built into this assembly under exactly that name.
        /// </summary>
        public DBTitleItemAPIMSSQL(IEnvironment env) : base(env, Assembly.GetExecutingAssembly(), "Belrenix.MetaData.Resources.MSSQLAPI.xml")
        {
        }

        #region IDBListAPI Members

        public int GetCount(IContext context, DBList<DBTitleItem> list)
        {
            using (IDbCommand cmd = GetCommand(context, QueryType.Count, list))
            {
                // The cast to int throws when the scalar result is null or of another numeric
                // type, so the count query must return an Int32.
                return (int)cmd.ExecuteScalar();
            }
        }

        public IDataReader GetDataReader(IContext context, DBList<DBTitleItem> list)
        {
            using (IDbCommand cmd = GetCommand(context, QueryType.GetObjects, list))
            {
                return cmd.ExecuteReader();
            }
        }

        public void DeleteAll(IContext context, DBList<DBTitleItem> list)
        {
            // Uses the same Delete query type as Delete(obj) and differs only in passing the list
            // rather than one object.
            using (IDbCommand cmd = GetCommand(context, QueryType.Delete, list))
            {
                cmd.ExecuteNonQuery();
            }
        }

        #endregion

        #region IDBObjectAPI Members

        public void Lock(IContext context, DBObject obj)
        {
            using (IDbCommand cmd = GetCommand(context, QueryType.Lock, obj))
            {
                cmd.ExecuteNonQuery();
            }
        }

        public void Update(IContext context, DBObject obj)
        {
            using (IDbCommand cmd = GetCommand(context, QueryType.Update, obj))
            {
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The explicit interface members forward to the inherited helper, so IDBObjectAPI binding
        /// and key lookups resolve through MSSQLHelper.
        /// </summary>
        string IDBObjectAPI.GetBindField(string name)
        {
            return GetBindField(name);
        }

        string IDBObjectAPI.GetBindMember(string name)
        {
            return GetBindMember(name);
        }

        public DBObject GetItem(IContext context, object key)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public DBObject GetItem(IContext context, IDataRecord row)
        {
            // Builds the title item straight from the current record, so the reader must already
            // be positioned on a row.
            return new DBTitleItem(context, row);
        }

        public void Create(IContext context, DBObject obj)
        {
            using (IDbCommand cmd = GetCommand(context, QueryType.Insert, obj))
            {
                cmd.ExecuteNonQuery();
            }
        }

        object IDBObjectAPI.GetKey(IContext context, DBObject obj)
        {
            return GetKey(context, obj);
        }

        public void Delete(IContext context, DBObject obj)
        {
            using (IDbCommand cmd = GetCommand(context, QueryType.Delete, obj))
            {
                cmd.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
