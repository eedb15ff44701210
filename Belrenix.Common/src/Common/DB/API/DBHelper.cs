/*
 * Builds ADO.NET commands for one data class from an XML resource. The constructor picks the
 * sql:class section whose name is the runtime class name and whose db matches the class's
 * DatabaseTypeAttribute, and keeps that section's optional table definition. GetCommand by query
 * type first looks for a hand-written sql:query named after the type, and only falls back to the
 * subclass's generated SQL when none exists. Named queries take their parameters from the XML,
 * with values read from the bound object's marked fields. Subclasses supply the provider-specific
 * pieces: command and parameter creation, type and size setting, and query generation.
 */
using System;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Xml;

namespace Belrenix.Common.DB.API
{
    /// <summary>
    /// Summary description for DBHelper.
    /// </summary>
    public abstract class DBHelper
    {
        IEnvironment _env;
        System.Xml.XmlNode _section;
        /// <summary>
        /// Null when the section has no sql:definition. GetBindField, GetBindMember, fieldupd
        /// parameters and the generated queries all read it, so a section without one can only
        /// serve named queries.
        /// </summary>
        protected TableDefinition _definition;

        #region Database flavor abstract methods

        /// <summary>
        /// Each provider maps a type name from the XML onto its own parameter type; MSSQLHelper
        /// parses it as a SqlDbType.
        /// </summary>
        protected abstract void SetDBType(IDataParameter par, string type);
        protected abstract void SetDBSize(IDataParameter par, int size);
        protected abstract IDbCommand CreateCommand();
        protected abstract IDataParameter AddParameter(IDataParameterCollection paramlist, string name);

        /// <summary>
        /// Generated SQL is used only when no sql:query with the query type's name exists.
        /// GetCommand attaches the connection and transaction to the returned command.
        /// </summary>
        protected abstract IDbCommand GenerateObjQuery(IDBObject obj, QueryType type);
        protected abstract IDbCommand GenerateListQuery(IDBBindable obj, QueryType type);

        #endregion

        /// <summary>
        /// The concrete class must carry DatabaseTypeAttribute, directly or through a base class,
        /// because the attribute lookup follows inheritance and its Type goes into the section
        /// query.
        /// </summary>
        protected DBHelper(IEnvironment env, Assembly assembly, string path)
        {
            _env = env;

            XmlDocument document = new XmlDocument(env.NamespaceManager.NameTable);
            // With no resolver, references in the resource to external DTDs or entities are not
            // fetched while loading.
            document.XmlResolver = null;

            // GetManifestResourceStream returns null when no resource has this path. The stream is
            // only needed while the document loads.
            using (Stream file = assembly.GetManifestResourceStream(path))
            {
                document.Load(file);

                DatabaseTypeAttribute dbAttr = 
                    (DatabaseTypeAttribute)Attribute.GetCustomAttribute(GetType(), typeof(DatabaseTypeAttribute));

                // Example: a subclass named FooAPI marked MSSQL selects
                // /sql:api/sql:class[@name='FooAPI' and @db='MSSQL'], because the enum value is
                // formatted by its name.
                _section = document.SelectSingleNode(
                    string.Format("/sql:api/sql:class[@name='{0}' and @db='{1}']", GetType().Name, dbAttr.Type), env.NamespaceManager);

                if (_section == null)
                    throw new DBHelperException(string.Format("Cannot load section for {0}", GetType().Name));

                // definition
                XmlNode definition = _section.SelectSingleNode("./sql:definition", env.NamespaceManager);

                if (definition != null)
                    _definition = new TableDefinition(definition, env.NamespaceManager);
            }
        }

        /// <summary>
        /// Resolution order: a named query wins, then list types go to GenerateListQuery and item
        /// types go to GenerateObjQuery. Any other QueryType value returns null. Both generated
        /// paths attach the context's connection and transaction.
        /// </summary>
        protected IDbCommand GetCommand(IContext context, QueryType type, IDBBindable obj)
        {
            IDbCommand command = GetCommand(context, type.ToString(), obj);

            if (command != null)
                return command;

            // This point is reached only when no named query exists; the named path makes the same
            // check itself.
            if (!(context is IDBContext))
                throw new Exception("not is IDBContext");

            IDBContext dbContext = (IDBContext)context;

            switch (type)
            {
                case QueryType.SelectList:
                case QueryType.CountList:
                case QueryType.DeleteList:

                    command = this.GenerateListQuery(obj, type);
                    command.Connection = dbContext.Connection;
                    command.Transaction = dbContext.Transaction;
                    return command;

                case QueryType.SelectItem:
                case QueryType.LockItem:
                case QueryType.InsertItem:
                case QueryType.UpdateItem:
                case QueryType.DeleteItem:

                    // Item queries rely on change tracking and old values, which only IDBObject
                    // offers.
                    if (!(obj is IDBObject))
                        throw new DBHelperException("Cannot generate sql-query");

                    command = this.GenerateObjQuery((IDBObject)obj, type);
                    command.Connection = dbContext.Connection;
                    command.Transaction = dbContext.Transaction;
                    return command;
            }
            return null;
        }

        /// <summary>
        /// Returns null when the section has no sql:query with this name, so the caller can fall
        /// back. The command text comes from sql:text, and type SP makes the command a stored
        /// procedure. Each sql:parameter becomes a provider parameter, in document order.
        /// </summary>
        protected IDbCommand GetCommand(IContext context, string name, IDBBindable obj)
        {
            XmlNode query = _section.SelectSingleNode(
                string.Format("sql:query[@name='{0}']", name), _env.NamespaceManager);

            if (query == null)
                return null;

            if (!(context is IDBContext))
                throw new Exception("not is IDBContext");

            IDBContext dbContext = (IDBContext)context;
            IDbCommand command = CreateCommand();

            command.Connection = dbContext.Connection;
            command.CommandText = query.SelectSingleNode("sql:text", _env.NamespaceManager).InnerText;
            command.Transaction = dbContext.Transaction;

            XmlNode attr = query.Attributes.GetNamedItem("type");
            if (attr != null && attr.Value == "SP")
                command.CommandType = CommandType.StoredProcedure;

            XmlNodeList parameters = query.SelectNodes("sql:parameters/sql:parameter", _env.NamespaceManager);

            ulong bitEnabler = 0;
            IDataParameter paramBitEnabler = null;
            
            foreach (XmlNode paramNode in parameters)
            {
                // name
                string paramName = paramNode.Attributes.GetNamedItem("name").Value;
                // The provider creates the parameter with its default type (Int for MSSQLHelper)
                // until a type attribute overrides it.
                IDataParameter par = AddParameter(command.Parameters, paramName);

                // type
                attr = paramNode.Attributes.GetNamedItem("type");
                if (attr != null)
                    SetDBType(par, attr.Value);

                // size
                attr = paramNode.Attributes.GetNamedItem("size");
                // size must be an integer, because int.Parse throws on any other text.
                // ParamDefinition, by contrast, ignores a bad size.
                if (attr != null)
                    SetDBSize(par, int.Parse(attr.Value));

                // direction
                attr = paramNode.Attributes.GetNamedItem("direction");
                // Direction names match case-insensitively, so output and Output both work; an
                // unknown name throws.
                if (attr != null)
                    par.Direction = (ParameterDirection)Enum.Parse(typeof(ParameterDirection), attr.Value, true);
                else
                    par.Direction = ParameterDirection.Input;

                // value
                if (obj != null)
                {
                    // Without a bound object or a field attribute, the parameter gets no value
                    // here, and only fieldupd below can still set one.
                    attr = paramNode.Attributes.GetNamedItem("field");
                    if (attr != null)
                    {
                        string fieldName = attr.Value;

                        attr = paramNode.Attributes.GetNamedItem("upd");
                        bool changed = true;
                        // BindField throws IndexOutOfRangeException when the object has no
                        // [DBBind] field with this name.
                        FieldInfo fieldInfo = obj.BindField(fieldName);
        
                        // upd=1 sends the value only if the member was changed, and an unchanged
                        // member goes as NULL. The flag is ignored for bindables that are not
                        // IDBObject; those always count as changed.
                        if (attr != null && attr.Value == "1" && obj is IDBObject)
                        {
                            changed = ((IDBObject)obj).IsFieldUpdated(fieldInfo.Name);
                        }

                        if (changed)
                        {
                            object value = obj.GetFieldValue(fieldInfo.Name);
                            // A null member is sent as DBNull so the parameter carries SQL NULL.
                            if (value == null)
                                par.Value = DBNull.Value;
                            else
                                par.Value = value;
                        } 
                        else
                        {
                            par.Value = DBNull.Value;
                        }


                        attr = paramNode.Attributes.GetNamedItem("bit");

                        if (attr != null)
                        {
                            // bit sets one bit per changed member in a 64-bit mask. For example,
                            // bit=3 on a changed member adds 1 << 3 = 8, while an unchanged member
                            // adds 0. A number outside 0 to 63 throws.
                            int bit = int.Parse(attr.Value);

                            if (bit > 63 || bit < 0)
                                throw new DBHelperException("Error bit num");

                            bitEnabler = bitEnabler | ((changed ? (ulong)1 : (ulong)0) << bit);
                        }
                    }
                }
                
                // fieldupd sends a tinyint 1 or 0 showing whether the mapped member was changed,
                // overwriting any type and value set above.
                attr = paramNode.Attributes.GetNamedItem("fieldupd");
                // The fieldupd value names a column, which is turned back into a member through
                // the table definition before the change check. Bindables that are not IDBObject
                // keep the parameter as set above.
                if (attr != null && obj is IDBObject)
                {
                    SetDBType(par, "TinyInt");
                    par.Value = (byte)
                        (((IDBObject)obj).IsFieldUpdated(_definition.GetMemberName(attr.Value))? 1: 0);
                }
            }

            if (paramBitEnabler != null)
                paramBitEnabler.Value = bitEnabler;

            return command;
        }

        /// <summary>
        /// Searches the mapping linearly in document order, and the first entry whose member
        /// matches wins. Null means the member is unmapped.
        /// </summary>
        public string GetBindField(string memberName)
        {
            for (int i = 0, length = _definition.Mapping.Length; i < length; i++)
            {
                if (_definition.Mapping[i].Member == memberName)
                    return _definition.Mapping[i].Field;
            }
            return null;
        }

        /// <summary>
        /// Works as the reverse of GetBindField: the first mapping whose column matches gives its
        /// member, and null means the column is unmapped.
        /// </summary>
        public string GetBindMember(string fieldName)
        {
            for (int i = 0, length = _definition.Mapping.Length; i < length; i++)
            {
                if (_definition.Mapping[i].Field == fieldName)
                    return _definition.Mapping[i].Member;
            }

            return null;
        }

        public object GetKey(IContext context, DBObject obj)
        {
            throw new NotSupportedException("Get key not working yet");
        }
    }
}
