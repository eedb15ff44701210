/*
 * Implements list and object persistence for DBXmlReportDescription on MSSQL on top of
 * MSSQLHelper, whose query texts come from the MSSQLAPI.xml resource embedded in this assembly.
 * Each operation asks the helper for a command built for a QueryType and the given list or object,
 * runs it, and disposes the command. Rows read through GetDataReader are turned into objects by
 * GetItem(IContext, IDataRecord). The explicit IDBObjectAPI members pass key and binding lookups
 * straight to the base helper.
 */
using System;
using System.Data;
using System.Reflection;

using Belrenix.Common;
using Belrenix.Common.DB;
using Belrenix.Common.DB.API;
using Belrenix.Common.DB.API.MSSQL;

namespace Belrenix.MetaData.DBXML.API.MSSQL
{
	internal class DBXmlReportDescriptionAPIMSSQL: MSSQLHelper, IDBXmlReportDescriptionAPI
	{
		#region Constructors 
    	public DBXmlReportDescriptionAPIMSSQL(IEnvironment env) : base(env, Assembly.GetExecutingAssembly(), "Belrenix.MetaData.Resources.MSSQLAPI.xml") {}
		#endregion 

		#region IDBListAPI<DBXmlReportDescription> Members 
		public int GetCount(IContext context, DBList<DBXmlReportDescription> list)
		{
			// The scalar is unboxed directly to int, so a query returning another numeric type or
			// DBNull throws InvalidCastException.
			using(IDbCommand cmd = GetCommand(context, QueryType.SelectCount, list))
				return (int)cmd.ExecuteScalar();
		}

		public IDataReader GetDataReader(IContext context, DBList<DBXmlReportDescription> list)
		{
			// The returned reader belongs to the caller, who must dispose it.
			using(IDbCommand cmd = GetCommand(context, QueryType.Select, list))
				return cmd.ExecuteReader();
		}

		public void DeleteAll(IContext context, DBList<DBXmlReportDescription> list)
		{
			// Runs the DeleteAll query text as a non-query, as the other lists' DeleteAll does.
			using(IDbCommand cmd = GetCommand(context, QueryType.DeleteAll, list))
				cmd.ExecuteNonQuery();
		}
		#endregion 

		#region IDBObjectAPI Members 

		public void Lock(IContext context, DBObject obj)
		{
			using(IDbCommand cmd = GetCommand(context, QueryType.SelectOne, obj))
				cmd.ExecuteNonQuery();
		}

		public void Update(IContext context, DBObject obj)
		{
			using(IDbCommand cmd = GetCommand(context, QueryType.Update, obj))
                                        cmd.ExecuteNonQuery();
		}

		public DBObject GetItem(IContext context, object key)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public DBObject GetItem(IContext context, IDataRecord row)
		{
			// Builds the object from the record the reader is currently positioned on; the caller
			// advances the reader.
			return new DBXmlReportDescription(context, row);
		}

		public void Create(IContext context, DBObject obj)
		{
			using(IDbCommand cmd = GetCommand(context, QueryType.Insert, obj))
                                        cmd.ExecuteNonQuery();
		}

		public void Delete(IContext context, DBObject obj)
		{
			using(IDbCommand cmd = GetCommand(context, QueryType.Delete, obj))
                                        cmd.ExecuteNonQuery();
		}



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

		#endregion 
	}
}
