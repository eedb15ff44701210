/*
 * Data access for section records over MSSQL. Every operation asks the inherited GetCommand for a
 * command built from a QueryType and either a section list or a single object, runs it and
 * disposes it. The constructor gives the helper the executing assembly and an embedded resource
 * name, which the helper uses for its setup. Rows read through GetDataReader are turned into
 * DBSection objects by GetItem(IContext, IDataRecord).
 */
using System;
using Belrenix.Common.DB.API.MSSQL;
using Belrenix.Common;
using System.Data;
using Belrenix.Common.DB.API;
using System.Reflection;
using Belrenix.Common.DB;

namespace Belrenix.MetaData.DB.API.MSSQL
{
	class DBSectionAPIMSSQL : MSSQLHelper, IDBSectionAPI 
	{
		public DBSectionAPIMSSQL(IEnvironment env)
			: base(env, Assembly.GetExecutingAssembly(), "Belrenix.MetaData.Resources.MSSQLAPI.xml")
		{ }

		public int GetCount(IContext context, DBList<DBSection> list)
		{
			int result;
			using (IDbCommand command = GetCommand(context,
					QueryType.GetCount,
					list)
					)
			{
				// The unboxing cast needs the scalar to be a boxed int; a null, DBNull or long
				// result throws InvalidCastException.
				result = (int)command.ExecuteScalar();
			}
			return result;
		}

		public IDataReader GetDataReader(IContext context, DBList<DBSection> list)
		{
			using (IDbCommand command = GetCommand(context,
					QueryType.GetList,
					list)
					)
			{
				return command.ExecuteReader();
			}
		}

		public void DeleteAll(IContext context, DBList<DBSection> list)
		{
			using (IDbCommand command = GetCommand(context,
					QueryType.DeleteList,
					list)
					)
			{
				command.ExecuteNonQuery();
			}
		}

		public void Lock(IContext context, DBObject obj)
		{
			using (IDbCommand command = GetCommand(context, QueryType.LockItem, obj))
			{
				command.ExecuteNonQuery();
			}
		}

		public void Update(IContext context, DBObject obj)
		{
			using (IDbCommand command = GetCommand(context, QueryType.UpdateItem, obj))
			{
				command.ExecuteNonQuery();
			}
		}

		public DBObject GetItem(IContext context, object key)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Builds a section straight from the current row of a reader, so it fits the loop over the
		/// reader that GetDataReader returns.
		/// </summary>
		public DBObject GetItem(IContext context, IDataRecord row)
		{
			return new DBSection(context, row);
		}

		public void Create(IContext context, DBObject obj)
		{
			using (IDbCommand command = GetCommand(context, QueryType.InsertItem, obj))
			{
				command.ExecuteNonQuery();
			}
		}

		public void Delete(IContext context, DBObject obj)
		{
			using (IDbCommand command = GetCommand(context, QueryType.DeleteItem, obj))
			{
				command.ExecuteNonQuery();
			}
		}

		#region IDBObjectAPI Members
		/// <summary>
		/// These explicit members satisfy IDBObjectAPI by forwarding to the inherited helper
		/// methods of the same names.
		/// </summary>
		string IDBObjectAPI.GetBindField(string member) { return GetBindField(member); }
		string IDBObjectAPI.GetBindMember(string field) { return GetBindMember(field); }

		object IDBObjectAPI.GetKey(IContext context, DBObject obj) { return GetKey(context, obj); }
		#endregion
	}
}
