/*
 * Runs database operations for DBCell records on MSSQL. Each method asks the MSSQLHelper base for
 * a command of one QueryType, bound to the list or object passed in, then executes the command and
 * disposes it. The base receives this assembly and the MSSQLAPI.xml resource name.
 */
using System;
using System.Data;
using System.Reflection;

using Belrenix.Common;
using Belrenix.Common.DB;
using Belrenix.Common.DB.API;
using Belrenix.Common.DB.API.MSSQL;

namespace Belrenix.MetaData.DB.API.MSSQL
{
	internal class DBCellAPIMSSQL: MSSQLHelper, IDBCellAPI
	{
		public DBCellAPIMSSQL(IEnvironment env): base(env, Assembly.GetExecutingAssembly(), "Belrenix.MetaData.Resources.MSSQLAPI.xml")
		{
		}

		public int GetCount(IContext context, DBList<DBCell> list)
		{
			using(IDbCommand cmd = GetCommand(context, QueryType.SelectCount, list))
			{
				// The scalar must come back as a boxed int. Any other type, DBNull included, makes
				// the cast throw.
				return (int)cmd.ExecuteScalar();
			}
		}

		public IDataReader GetDataReader(IContext context, DBList<DBCell> list)
		{
			using(IDbCommand cmd = GetCommand(context, QueryType.SelectAll, list))
			{
				// Only the command is disposed here. The open reader passes to the caller, who
				// must close it.
				return cmd.ExecuteReader();
			}
		}

		public void DeleteAll(IContext context, DBList<DBCell> list)
		{
			using(IDbCommand cmd = GetCommand(context, QueryType.DeleteAll, list))
			{
				cmd.ExecuteNonQuery();
			}
		}

		public void Lock(IContext context, DBObject obj)
		{
			// The LockSelect query runs as a non-query, so any rows it selects are discarded.
			using(IDbCommand cmd = GetCommand(context, QueryType.LockSelect, obj))
			{
				cmd.ExecuteNonQuery();
			}
		}

		public void Update(IContext context, DBObject obj)
		{
			using(IDbCommand cmd = GetCommand(context, QueryType.Update, obj))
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
			// Builds a DBCell from the record the reader is positioned on.
			return new DBCell(context, row);
		}

		public void Create(IContext context, DBObject obj)
		{
			using(IDbCommand cmd = GetCommand(context, QueryType.Create, obj))
			{
				cmd.ExecuteNonQuery();
			}
		}
		public void Delete(IContext context, DBObject obj)
		{
			using(IDbCommand cmd = GetCommand(context, QueryType.Delete, obj))
			{
				cmd.ExecuteNonQuery();
			}
		}
		
		/// <summary>
		/// These explicit IDBObjectAPI members forward to the MSSQLHelper base methods of the same
		/// name.
		/// </summary>
		string IDBObjectAPI.GetBindField(string member)
		{
			return base.GetBindField(member);
		}

		string IDBObjectAPI.GetBindMember(string field)
		{
			return base.GetBindMember(field);
		}

		object IDBObjectAPI.GetKey(IContext context, DBObject obj)
		{
			return base.GetKey(context, obj);
		}
	}
}
