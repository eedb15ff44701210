/*
 * Runs database operations for DBRow records on MSSQL. For each call, the MSSQLHelper base
 * supplies a command for the chosen QueryType and the given list or object, and the command is
 * executed and disposed here. The base is constructed with this assembly and the MSSQLAPI.xml
 * resource name.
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
	internal class DBRowAPIMSSQL: MSSQLHelper, IDBRowAPI
	{
		public DBRowAPIMSSQL(IEnvironment env): base(env, Assembly.GetExecutingAssembly(), "Belrenix.MetaData.Resources.MSSQLAPI.xml")
		{
		}

		public int GetCount(IContext context, DBList<DBRow> list)
		{
			using(IDbCommand cmd = GetCommand(context, QueryType.SelectCount, list))
			{
				// Works only if the query returns a boxed int. Any other scalar type, or DBNull,
				// fails the cast.
				return (int)cmd.ExecuteScalar();
			}
		}

		public IDataReader GetDataReader(IContext context, DBList<DBRow> list)
		{
			using(IDbCommand cmd = GetCommand(context, QueryType.SelectAll, list))
			{
				// The command is disposed on return while the reader stays open, so closing the
				// reader falls to the caller.
				return cmd.ExecuteReader();
			}
		}

		public void DeleteAll(IContext context, DBList<DBRow> list)
		{
			using(IDbCommand cmd = GetCommand(context, QueryType.DeleteAll, list))
			{
				cmd.ExecuteNonQuery();
			}
		}

		public void Lock(IContext context, DBObject obj)
		{
			// Executes the LockSelect query without reading its rows.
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
			// Creates a DBRow from the current record of the reader.
			return new DBRow(context, row);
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
		/// These explicit IDBObjectAPI members forward to the base's bind-name and key methods.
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
