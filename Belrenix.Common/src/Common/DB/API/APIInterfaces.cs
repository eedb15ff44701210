using System;
using System.Data;

namespace Belrenix.Common.DB.API
{
    /// <summary>
    /// Stores and reads one kind of DBObject.
    /// </summary>
    public interface IDBObjectAPI
    {
        string GetBindField(string member);
        string GetBindMember(string field);
        object GetKey(IContext context, DBObject obj);
        DBObject GetItem(IContext context, IDataRecord row);
        DBObject GetItem(IContext context, object key);
        void Create(IContext context, DBObject obj);
        void Update(IContext context, DBObject obj);
        void Delete(IContext context, DBObject obj);
    }

    /// <summary>
    /// Stores and reads the lists of one kind of DBObject.
    /// </summary>
    public interface IDBListAPI<T> : IDBObjectAPI where T : DBObject
    {
        int GetCount(IContext context, DBList<T> list);
        IDataReader GetDataReader(IContext context, DBList<T> list);
        void DeleteAll(IContext context, DBList<T> list);
    }

    /// <summary>
    /// The names of the queries of an API XML; the list and item kinds can also be generated
    /// from its table definition.
    /// </summary>
    public enum QueryType
    {
        SelectList, CountList, DeleteList,
        SelectItem, LockItem, InsertItem, UpdateItem, DeleteItem,
        Count, Create, Delete, DeleteAll, GetCount, GetList, GetObjects, Insert, Lock,
        LockSelect, Select, SelectAll, SelectCount, SelectOne, Update
    }

    /// <summary>
    /// Names the DBObject type whose API an interface or class is.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
    public class APIAttribute : Attribute
    {
        Type _type;

        public APIAttribute(Type type)
        {
            _type = type;
        }

        public Type Type { get { return _type; } }
    }
}
