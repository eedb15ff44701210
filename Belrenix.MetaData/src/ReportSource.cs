/*
 * Builds an in-memory DataSet with one table per form section and moves a report's rows between it
 * and SQL Server. Each table gets key columns ko, st and gr, one column per section spec, and a
 * value column zn. The MSSQL subclass builds one adapter per table. ReadData and SaveData bind
 * every adapter to the context's connection and transaction, work table by table, and unbind in
 * finally.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Belrenix.Common;
using System.Data.SqlClient;
using Belrenix.Common.DB;

namespace Belrenix.MetaData
{
	public abstract class ReportSource : DataSet
	{
		private MetaForm _form;
		
		public abstract void ReadData(IContext context, long KO);
		public abstract void SaveData(IContext context, long KO);

		public ReportSource(IContext context, MetaForm form):this(context,form,false){}
		/// <summary>
		/// When previous is true every table name gets the suffix _p, so prior-report tables get
		/// distinct names.
		/// </summary>
		public ReportSource(IContext context, MetaForm form, bool previous):base("report")
		{
			foreach (MetaSection section in form.Sections)
			{
				String srcName = previous?section.Source + "_p":section.Source;

				// Two sections sharing one source would give duplicate table names and throw here.
				if (Tables.Contains(srcName)) throw new Exception("Already exists such table in DataSet");

				DataTable table = Tables.Add(srcName);

				table.Columns.Add("ko", typeof(long));
				table.Columns.Add("st", typeof(short));
				table.Columns.Add("gr", typeof(short));

				int fldCount = section.GetSpecCount();
				for (int i = 0; i < fldCount; i++)
				{
					MetaColumn col = section.GetSpecByIndex(i);
					Type type = typeof(long);
					MetaCell cell = col.DefaultCell;
					// Spec columns are long unless the default cell is of Char type, which makes
					// them string; this type later picks the SQL parameter type.
					if (cell != null && cell.CellType == CellType.Char)
						type = typeof(string);
					table.Columns.Add(col.Fld, type);
				}
				
				table.Columns.Add("zn", typeof(double));
			}
		}
	}

	public class ReportSourceMSSQL : ReportSource
	{
		/// <summary>
		/// Adapters are keyed by table name, which carries the _p suffix for previous data, while
		/// _sources maps the same names back to the unsuffixed section source used in SQL.
		/// </summary>
		private Dictionary<string, SqlDataAdapter> _adapters;
		private Dictionary<string, string> _sources = new Dictionary<string, string>();
		public ReportSourceMSSQL(IContext context, MetaForm form, bool previous)
			: base(context, form, previous)
		{
			if (!(context is Belrenix.Common.IDBContext))
				throw new Exception("Должно быть IDBContext");

			_adapters = new Dictionary<string, SqlDataAdapter>();

			int tableCount = Tables.Count;
			for (int j = 0; j < tableCount; j++)
			{
				DataTable table = Tables[j];
				string source = form.Sections.GetIndexValue(j).Source;
				_sources.Add(table.TableName, source);
				SqlDataAdapter adapter = new SqlDataAdapter();

				// select
				adapter.SelectCommand = new SqlCommand();
				adapter.SelectCommand.CommandText = string.Format("select * from {0} where ko=@KO",source);
				adapter.SelectCommand.Parameters.Add("@KO", SqlDbType.BigInt, 0, "ko");
				
				AdditionalParamCollection param = new AdditionalParamCollection(table.Columns);
				// insert
				adapter.InsertCommand = new SqlCommand();
				// For a source t with spec fields a and b this yields insert t(ko,st,gr,a,b,zn)
				// values(@KO,@ST,@GR,@A,@B,@ZN); FieldList and ParamList each end with a comma so
				// zn follows directly.
				adapter.InsertCommand.CommandText = 
					string.Format("insert {0}(ko,st,gr,{1}zn) values(@KO,@ST,@GR,{2}@ZN)"
					                            , source
												,param.FieldList
												, param.ParamList);
				adapter.InsertCommand.Parameters.Add("@KO", SqlDbType.BigInt, 0, "ko");
				adapter.InsertCommand.Parameters.Add("@ST", SqlDbType.SmallInt, 0, "st");
				adapter.InsertCommand.Parameters.Add("@GR", SqlDbType.SmallInt, 0, "gr");
				// Parameters builds fresh SqlParameter objects on each read, which is needed since
				// a parameter can belong to only one command's collection.
				adapter.InsertCommand.Parameters.AddRange(param.Parameters);
				adapter.InsertCommand.Parameters.Add("@ZN", SqlDbType.Float, 0, "zn");

				// delete
				adapter.DeleteCommand = new SqlCommand();
				// Delete and update match a row on ko, st, gr and every spec field, each appended
				// as and field=@FIELD, so spec fields act as part of the row key and only zn is
				// updated.
				adapter.DeleteCommand.CommandText = string.Format("delete {0} where ko=@KO and st=@ST and gr=@GR {1}"
																, source, param.Condition);
				adapter.DeleteCommand.Parameters.Add("@KO", SqlDbType.BigInt, 0, "ko");
				adapter.DeleteCommand.Parameters.Add("@ST", SqlDbType.SmallInt, 0, "st");
				adapter.DeleteCommand.Parameters.Add("@GR", SqlDbType.SmallInt, 0, "gr");
				adapter.DeleteCommand.Parameters.AddRange(param.Parameters);

				// update
				adapter.UpdateCommand = new SqlCommand();
				adapter.UpdateCommand.CommandText = string.Format("update {0} set zn=@ZN where ko=@KO and st=@ST and gr=@GR {1}"
																, source, param.Condition);
				adapter.UpdateCommand.Parameters.Add("@KO", SqlDbType.BigInt, 0, "ko");
				adapter.UpdateCommand.Parameters.Add("@ST", SqlDbType.SmallInt, 0, "st");
				adapter.UpdateCommand.Parameters.Add("@GR", SqlDbType.SmallInt, 0, "gr");
				adapter.UpdateCommand.Parameters.AddRange(param.Parameters);
				adapter.UpdateCommand.Parameters.Add("@ZN", SqlDbType.Float, 0, "zn");

				_adapters.Add(table.TableName, adapter);
			}
		}

		/// <summary>
		/// Attaches the context's connection and transaction to all four commands of every adapter;
		/// the transaction is cast to SqlTransaction and fails if it is another kind.
		/// </summary>
		public void Bound(IDBContext context)
		{
			foreach (SqlDataAdapter adapter in _adapters.Values)
			{
				if (adapter.SelectCommand!=null)
				{
					adapter.SelectCommand.Connection = context.Connection;
					adapter.SelectCommand.Transaction = (SqlTransaction)context.Transaction;
				}
				if (adapter.UpdateCommand!=null)
				{
					adapter.UpdateCommand.Connection = context.Connection;
					adapter.UpdateCommand.Transaction = (SqlTransaction)context.Transaction;
				}
				if (adapter.InsertCommand!=null)
				{
					adapter.InsertCommand.Connection = context.Connection;
					adapter.InsertCommand.Transaction = (SqlTransaction)context.Transaction;
				}
				if (adapter.DeleteCommand!=null)
				{
					adapter.DeleteCommand.Connection = context.Connection;
					adapter.DeleteCommand.Transaction = (SqlTransaction)context.Transaction;
				}
			}
		}

		/// <summary>
		/// Detaches connection and transaction from every command so the DataSet keeps no reference
		/// to them after a call.
		/// </summary>
		public void Unbound()
		{
			foreach (SqlDataAdapter adapter in _adapters.Values)
			{
				if (adapter.SelectCommand != null)
				{
					adapter.SelectCommand.Connection = null;
					adapter.SelectCommand.Transaction = null;
				}
				if (adapter.UpdateCommand != null)
				{
					adapter.UpdateCommand.Connection = null;
					adapter.UpdateCommand.Transaction = null;
				}
				if (adapter.InsertCommand != null)
				{
					adapter.InsertCommand.Connection = null;
					adapter.InsertCommand.Transaction = null;
				}
				if (adapter.DeleteCommand != null)
				{
					adapter.DeleteCommand.Connection = null;
					adapter.DeleteCommand.Transaction = null;
				}
			}
		}

		/// <summary>
		/// чтение данных по ко
		/// </summary>
		public override void ReadData(IContext context, long KO)
		{
			if (!(context is Belrenix.Common.IDBContext))
				throw new Exception("Должно быть IDBContext");

			Bound((Belrenix.Common.IDBContext)context);
			
			try
			{
				int tableCount = Tables.Count;
				for (int j = 0; j < tableCount; j++)
				{
					DataTable table = Tables[j];
					SqlDataAdapter adapter = _adapters[table.TableName];
					adapter.SelectCommand.Parameters["@KO"].Value = KO;
					
					// Fill appends to rows already in the table, so reading twice without clearing
					// holds both sets.
					adapter.Fill(table);
				}
			}
			finally
			{
				Unbound();
			}
		}

		/// <summary>
		/// Describes the spec columns of one table, everything except ko, st, gr and zn, and
		/// renders them as SQL field lists, parameter lists, WHERE conditions and parameters.
		/// </summary>
		private class AdditionalParamCollection
		{
			private class AdditionalParam
			{
				public string fieldName;
				public string paramName;
				public SqlDbType type;
				public int size;
			}
			private List<AdditionalParam> _list;
			public AdditionalParamCollection(DataColumnCollection columns)
			{
				this._list = new List<AdditionalParam>();
				foreach (DataColumn column in columns)
				{
					if (column.ColumnName != "ko" && column.ColumnName != "st" && column.ColumnName != "gr" && column.ColumnName != "zn")
					{
						AdditionalParam param = new AdditionalParam();
						param.fieldName = column.ColumnName;
						// Parameter names are the upper-cased column name, so column a maps to @A.
						param.paramName = '@' + column.ColumnName.ToUpper();
						// Non-string columns are sent as Decimal with size 5; string columns as
						// VarChar of 50.
						param.type = SqlDbType.Decimal;
						param.size = 5;
						if (column.DataType == typeof(string))
						{
							param.type = SqlDbType.VarChar;
							param.size = 50;
						}
						_list.Add(param);
					}
				}
			}

			private string _fieldList;
			public string FieldList
			{
				get
				{
					// The three text properties are built on first use and cached; the list is
					// fixed after construction, so the cache stays valid.
					if (_fieldList == null)
					{
						_fieldList = "";
						int count = _list.Count;
						for (int i = 0; i < count; i++)
						{
							_fieldList += _list[i].fieldName + ',';
						}
					}
					return _fieldList;
				}
			}

			private string _paramList;
			public string ParamList
			{
				get
				{
					if (_paramList == null)
					{
						_paramList = "";
						int count = _list.Count;
						for (int i = 0; i < count; i++)
						{
							_paramList += _list[i].paramName + ',';
						}
					}
					return _paramList;
				}
			}

			private string _conditionList;
			public string Condition
			{
				get
				{
					if (_conditionList == null)
					{
						_conditionList = "";
						int count = _list.Count;
						for (int i = 0; i < count; i++)
						{
							AdditionalParam param = _list[i];
							_conditionList += " and " + param.fieldName + "=" + param.paramName;
						}
					}
					return _conditionList;
				}
			}

			public SqlParameter[] Parameters
			{
				get
				{
					SqlParameter[] parameters = new SqlParameter[_list.Count];
					int count = _list.Count;
					for (int i = 0; i < count; i++)
					{
						AdditionalParam param = _list[i];
						SqlParameter sqlPar = new SqlParameter(param.paramName
											, param.type, param.size, param.fieldName);
						sqlPar.Size = param.size;
						parameters[i] = sqlPar;
					}

					return parameters;
				}
			}


		}


		/// <summary>
		/// Сохранение данных в БД
		/// </summary>
		public override void SaveData(IContext context, long KO)
		{
			// Saving replaces the report: each table's existing rows for KO are deleted first,
			// then all in-memory rows are inserted.
			if (!(context is Belrenix.Common.IDBContext))
				throw new Exception("Должно быть IDBContext");

			Bound((Belrenix.Common.IDBContext)context);
			
			try
			{
				int tableCount = Tables.Count;
				for (int j = 0; j < tableCount; j++)
				{
					DataTable table = Tables[j];
					SqlDataAdapter adapter = _adapters[table.TableName];
					// без учета строк, которы уже лежат в БД.
					using (SqlCommand cmd = new SqlCommand())
					{
						// The delete borrows the connection and transaction set by Bound, so it
						// commits or rolls back with the inserts.
						cmd.Connection = adapter.DeleteCommand.Connection;
						cmd.Transaction = adapter.DeleteCommand.Transaction;
						cmd.CommandText = string.Format("delete from {0} where ko=@KO", _sources[table.TableName]);
						cmd.Parameters.Add("@KO", SqlDbType.BigInt).Value = KO;
						cmd.ExecuteNonQuery();
					}
					// Every row is inserted anew, as the rows of KO were all deleted above.
					table.AcceptChanges();
					// AcceptChanges drops rows deleted in memory and resets states so that
					// SetAdded, which needs an unchanged row, can mark every remaining row for
					// insert.
					foreach (DataRow row in table.Rows)
						row.SetAdded();
					adapter.Update(table);
				}
			}
			finally
			{
				Unbound();
			}
		}
	}
}
