/*
 * Implements the form data-access API for SQL Server on top of MSSQLHelper. The base constructor
 * receives the executing assembly and the name of an embedded MSSQLAPI.xml resource. Each
 * operation asks the inherited GetCommand for a command keyed by a QueryType and by a form list or
 * a single object. It then runs that command with ExecuteScalar, ExecuteReader or ExecuteNonQuery
 * and disposes it with using. Rows read through GetDataReader are turned into objects by
 * GetItem(IContext, IDataRecord).
 */
using System;

using System.Data;
using System.Data.SqlClient;
using System.Reflection;

using Belrenix.Common;
using Belrenix.Common.DB;
using Belrenix.Common.DB.API;
using Belrenix.Common.DB.API.MSSQL;
using Belrenix.Common.Xml;

using Belrenix.MetaData.XML;

namespace Belrenix.MetaData.DB.API.MSSQL
{
	class DBFormAPIMSSQL : MSSQLHelper, IDBFormAPI
	{
		public DBFormAPIMSSQL( IEnvironment env )
			: base(env, Assembly.GetExecutingAssembly(), "Belrenix.MetaData.Resources.MSSQLAPI.xml")
		{
		}

		#region IDBFormAPI Members

		public int GetCount(IContext context, DBList<DBForm> list)
		{
			using (IDbCommand cmd = base.GetCommand(context, QueryType.GetCount, list))
			{
				// The cast unboxes the scalar. It throws if the query yields null or DBNull, or a
				// boxed type other than Int32, such as a bigint count.
				return (int)cmd.ExecuteScalar();
			}
		}

		public IDataReader GetDataReader(IContext context, DBList<DBForm> list)
		{
			using (IDbCommand cmd = base.GetCommand(context, QueryType.GetList, list))
			{
				// Only the command is disposed here. The returned reader belongs to the caller,
				// who must close it.
				return cmd.ExecuteReader();
			}
		}

		public void DeleteAll(IContext context, DBList<DBForm> list)
		{
			using (IDbCommand cmd = base.GetCommand(context, QueryType.DeleteAll, list))
			{
				cmd.ExecuteNonQuery();
			}
		}

		#endregion

		#region IDBObjectAPI Members

		public void Lock(IContext context, DBObject obj)
		{
			using (IDbCommand cmd = base.GetCommand(context, QueryType.Lock, obj))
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

		public DBObject GetItem(IContext context, object key)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public DBObject GetItem(IContext context, IDataRecord row)
		{
			// Builds a DBForm straight from the current record, for example one row of the reader
			// returned by GetDataReader.
			return new DBForm(context, row);
		}

		public void Create(IContext context, DBObject obj)
		{
			using (IDbCommand cmd = GetCommand(context, QueryType.Insert, obj))
			{
				cmd.ExecuteNonQuery();
			}
		}

		public void Delete(IContext context, DBObject obj)
		{
			using (IDbCommand cmd = GetCommand(context, QueryType.Delete, obj))
			{
				cmd.ExecuteNonQuery();
			}
		}
		#endregion
		#region IDBObjectAPI Members

		/// <summary>
		/// These explicit IDBObjectAPI members forward to the inherited helper methods of the same
		/// names, which exposes them through the interface.
		/// </summary>
		string IDBObjectAPI.GetBindField(string member)
		{
			return GetBindField(member);
		}

		string IDBObjectAPI.GetBindMember(string field)
		{
			return GetBindMember(field);
		}

		object IDBObjectAPI.GetKey(IContext context, DBObject obj)
		{
			return GetKey(context, obj);
		}

		#endregion
	}
}
