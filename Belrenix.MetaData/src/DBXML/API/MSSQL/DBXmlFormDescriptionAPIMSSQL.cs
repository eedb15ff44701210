/*
 * Carries out the SQL Server data operations for form description records. Each method asks the
 * base helper for a command of a given QueryType, built from query text held in the assembly's
 * embedded MSSQLAPI.xml resource, and runs it. Rows read back are turned into DBXmlFormDescription
 * objects through GetItem(IContext, IDataRecord).
 */
using System;
using Belrenix.Common.DB;
using Belrenix.Common;
using System.Data;


using Belrenix.Common.DB.API;
using Belrenix.Common.DB.API.MSSQL;

namespace Belrenix.MetaData.DBXML.API.MSSQL
{
    class DBXmlFormDescriptionAPIMSSQL : MSSQLHelper, IDBXmlFormDescriptionAPI
    {
        public DBXmlFormDescriptionAPIMSSQL(IEnvironment env)
            : base(env, System.Reflection.Assembly.GetExecutingAssembly(), "Belrenix.MetaData.Resources.MSSQLAPI.xml")
        { }

        public int GetCount(IContext context, DBList<DBXmlFormDescription> list)
        {
            using (IDbCommand command = GetCommand(context, QueryType.SelectCount, list))
            {
                // The scalar is unboxed directly to int, so the count query has to return an
                // integer-typed value; any other type raises InvalidCastException.
                return (int)command.ExecuteScalar();
            }
        }

        public IDataReader GetDataReader(IContext context, DBList<DBXmlFormDescription> list)
        {
            using (IDbCommand command = GetCommand(context, QueryType.Select, list))
            {
                return command.ExecuteReader();
            }
        }

        public void DeleteAll(IContext context, DBList<DBXmlFormDescription> list)
        {
            using (IDbCommand command = GetCommand(context, QueryType.DeleteAll, list))
            {
                command.ExecuteNonQuery();
            }
        }


        public void Lock(IContext context, DBObject obj)
        {
            using (IDbCommand command = GetCommand(context, QueryType.Lock, obj))
            {
                command.ExecuteNonQuery();
            }
        }

        public void Update(IContext context, DBObject obj)
        {
        }

        public DBObject GetItem(IContext context, object key)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public DBObject GetItem(IContext context, IDataRecord row)
        {
            // Builds the object from the current record of a reader such as the one GetDataReader
            // returns.
            return new DBXmlFormDescription(context, row);
        }

        public void Create(IContext context, DBObject obj)
        {
            using (IDbCommand command = GetCommand(context, QueryType.Insert, obj))
            {
                command.ExecuteNonQuery();
            }
        }

        public void Delete(IContext context, DBObject obj)
        {
            using (IDbCommand command = GetCommand(context, QueryType.Delete, obj))
            {
                command.ExecuteNonQuery();
            }
        }

        #region IDBObjectAPI Members

        /// <summary>
        /// These explicit interface members forward to the base helper, so binding lookups resolve
        /// through MSSQLHelper's versions.
        /// </summary>
        string IDBObjectAPI.GetBindField(string member)
        {
            return base.GetBindField(member);
        }

        string IDBObjectAPI.GetBindMember(string memberName)
        {
            return base.GetBindMember(memberName);
        }

        /// <summary>
        /// Key extraction is delegated to the inherited GetKey.
        /// </summary>
        object IDBObjectAPI.GetKey(IContext context, DBObject value)
        {
            return GetKey(context, value);
        }

        #endregion
    }
}
