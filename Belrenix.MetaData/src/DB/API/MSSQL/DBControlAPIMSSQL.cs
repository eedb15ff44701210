using System.Data;
using System.Reflection;

using Belrenix.Common;
using Belrenix.Common.DB;
using Belrenix.Common.DB.API;
using Belrenix.Common.DB.API.MSSQL;

namespace Belrenix.MetaData.DB.API.MSSQL
{
    /// <summary>
    /// MS Sql реализация IControlAPI.
    /// </summary>
    internal class DBControlAPIMSSQL : MSSQLHelper, IDBControlAPI
    {
        /// <summary>
        /// Создает новый экземпляр DBControlAPIMSSQL.
        /// </summary>
        /// <param name="env">окружение в котором работает класс.</param>
        public DBControlAPIMSSQL(IEnvironment env)
            :base(env, Assembly.GetExecutingAssembly(), "Belrenix.MetaData.Resources.MSSQLAPI.xml")
        {
        }

        /// <summary>
        /// Возвращает количество элементов списка
        /// </summary>
        /// <param name="context">Контекст, в котором выполняется команда</param>
        /// <param name="list">Список.</param>
        /// <returns></returns>
        public int GetCount(IContext context, DBList<DBControl> list)
        {
            // The SelectCount query is expected to return a single integer; the cast throws if the
            // scalar is null or of another numeric type.
            using (IDbCommand command = GetCommand(context, QueryType.SelectCount, list))
            {
                return (int)command.ExecuteScalar();
            }
        }

        /// <summary>
        /// Возвращает всю коллекцию.
        /// </summary>
        /// <param name="context">Контекст, в котором выполняется команда</param>
        /// <param name="list">Список.</param>
        /// <returns></returns>
        public IDataReader GetDataReader(IContext context, DBList<DBControl> list)
        {
            // The reader is returned after the command is disposed, so the caller owns the reader
            // and must close it.
            using (IDbCommand command = GetCommand(context, QueryType.SelectAll, list))
            {
                return command.ExecuteReader();
            }
        }

        /// <summary>
        /// Удаляет все обьекты коллекции
        /// </summary>
        /// <param name="context">Контекст, в котором выполняется команда</param>
        /// <param name="list">Список.</param>
        public void DeleteAll(IContext context, DBList<DBControl> list)
        {
            using (IDbCommand command = GetCommand(context, QueryType.DeleteAll, list))
            {
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs the Lock query for the object; how long the lock lasts depends on the surrounding
        /// transaction in the context.
        /// </summary>
        public void Lock(IContext context, DBObject obj)
        {
            using (IDbCommand command = GetCommand(context, QueryType.Lock, obj))
            {
                command.ExecuteNonQuery();
            }
        }

        public void Update(IContext context, DBObject obj)
        {
            using (IDbCommand command = GetCommand(context, QueryType.Update, obj))
            {
                command.ExecuteNonQuery();
            }
        }

        public DBObject GetItem(IContext context, object key)
        {
            // Loading by key is unsupported here; items come only from data records.
            throw new System.Exception("The method or operation is not implemented.");
        }

        public DBObject GetItem(IContext context, IDataRecord row)
        {
            // Builds the control straight from the current reader row.
            return new DBControl(context, row);
        }

        public void Create(IContext context, DBObject obj)
        {
            using (IDbCommand command = GetCommand(context, QueryType.Create, obj))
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
        /// Explicit interface members forward to the helper's own binding lookups.
        /// </summary>
        string IDBObjectAPI.GetBindField(string member)
        {
            return GetBindField(member);
        }

        string IDBObjectAPI.GetBindMember(string field)
        {
            return GetBindMember(field);
        }

        object IDBObjectAPI.GetKey(IContext context,DBObject obj)
        {
        return GetKey (context, obj);
        }

        #endregion
    }
}
