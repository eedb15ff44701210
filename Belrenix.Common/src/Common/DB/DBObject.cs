using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

using Belrenix.Common.DB.API;

namespace Belrenix.Common.DB
{
    public enum DatabaseType
    {
        MSSQL,
        MS_SQL = MSSQL
    }

    public interface IDBBindable
    {
        FieldInfo BindField(string name);
        object GetFieldValue(string field);
    }

    public interface IDBObject : IDBBindable
    {
        bool IsFieldUpdated(string member);
        object GetOldValue(string member);
    }

    /// <summary>
    /// An object stored in the database; its DBBind fields are filled from a record through the
    /// column mapping of its API, and remembered so that changes can be told.
    /// </summary>
    public abstract class DBObject : IDBObject
    {
        IContext _context;
        bool _isNew;
        Dictionary<string, object> _oldValues = new Dictionary<string, object>();

        protected DBObject(IContext context)
        {
            _context = context;
            _isNew = true;
        }

        protected DBObject(IContext context, IDataRecord record)
        {
            _context = context;
            IDBObjectAPI api = API;

            for (int i = 0; i < record.FieldCount; i++)
            {
                string member = api.GetBindMember(record.GetName(i));
                if (member == null)
                    continue;

                FieldInfo fieldInfo = BindField(member);
                object value = record.GetValue(i);

                if (value == DBNull.Value)
                    value = null;
                else if (!fieldInfo.FieldType.IsInstanceOfType(value))
                    value = Convert.ChangeType(value, fieldInfo.FieldType);

                if (value != null || !fieldInfo.FieldType.IsValueType)
                    fieldInfo.SetValue(this, value);
            }

            Snapshot();
        }

        /// <summary>
        /// Remembers the stored values, against which IsFieldUpdated and GetOldValue tell changes.
        /// </summary>
        void Snapshot()
        {
            foreach (FieldInfo fieldInfo in BindFields)
                _oldValues[fieldInfo.Name] = fieldInfo.GetValue(this);
        }

        IDBObjectAPI API
        {
            get { return (IDBObjectAPI)((IDBContext)_context).GetObjectAPI(GetType()); }
        }

        protected IContext Context { get { return _context; } }

        /// <summary>
        /// Only an object of a database context can be changed and stored.
        /// </summary>
        protected bool CanEdit { get { return _context is IDBContext; } }

        public object Key { get { return API.GetKey(_context, this); } }

        /// <summary>
        /// Stores the object: a new one is created, one read from the database is updated.
        /// </summary>
        public void EndEdit()
        {
            if (_isNew)
                API.Create(_context, this);
            else
                API.Update(_context, this);

            _isNew = false;
            Snapshot();
        }

        public bool IsFieldUpdated(string member)
        {
            return _isNew || !object.Equals(GetOldValue(member), GetFieldValue(member));
        }

        public object GetOldValue(string member)
        {
            BindField(member);
            object value;
            return _oldValues.TryGetValue(member, out value) ? value : null;
        }

        public object GetFieldValue(string field)
        {
            return this.BindField(field).GetValue(this);
        }

        /// <summary>
        /// Only fields marked with DBBindAttribute match; an unknown or unmarked name throws
        /// IndexOutOfRangeException.
        /// </summary>
        public FieldInfo BindField(string name)
        {
            foreach (FieldInfo fieldInfo in this.BindFields)
            {
                if (fieldInfo.Name == name)
                    return fieldInfo;
            }

            throw new IndexOutOfRangeException("Out of range index");
        }

        BindFieldCollection BindFields
        {
            get { return new BindFieldCollection(this.GetType()); }
        }
    }
}
