/*
 * Tests the DB-backed metadata collections and DBForm, using the test class as their database
 * context. GetObjectAPI builds a new API<T> for each requested type. Each API reports _rows as the
 * count and returns _rows one-column records. It also appends Create, Update, Delete, GetItem and
 * DeleteAll calls to _log and runs _onRead before each read. AddFindRemove checks that add,
 * contains and remove on a collection reach the API as Update, GetItem and Delete, in that order.
 * The threading test uses _onRead to ask for the form from a second thread while the first thread
 * is still reading it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using Belrenix.Common;
using Belrenix.Common.DB;
using Belrenix.Common.DB.API;
using Belrenix.MetaData;
using Belrenix.MetaData.DB;
using Belrenix.MetaData.DBXML;
using Xunit;

namespace MetaData.Tests
{
    // The DB lists and forms in a database context of the tests' own; its API stands in for the
    // server: every list reads _rows empty records, and what is stored is logged.
    public class DBTests : IEnvironment, IDBContext
    {
        readonly List<string> _log = new List<string>();
        int _rows = 1;
        /// <summary>
        /// Hook run at the start of every GetDataReader, used to act in the middle of a read.
        /// </summary>
        Action _onRead;

        class API<T> : IDBListAPI<T> where T : DBObject
        {
            readonly DBTests _t;
            public API(DBTests t) { _t = t; }
            public int GetCount(IContext c, DBList<T> l) { return _t._rows; }
            public IDataReader GetDataReader(IContext c, DBList<T> l)
            {
                if (_t._onRead != null)
                    _t._onRead();
                DataTable table = new DataTable();
                // Each record has the single column none with the value x, so an item built from
                // it is read from a row that none of its fields match.
                table.Columns.Add("none");
                for (int i = 0; i < _t._rows; i++)
                    table.Rows.Add("x");
                return table.CreateDataReader();
            }
            public void DeleteAll(IContext c, DBList<T> l) { _t._log.Add("DeleteAll"); }
            public string GetBindField(string member) { return null; }
            public string GetBindMember(string field) { return null; }
            /// <summary>
            /// Every object has key 1.
            /// </summary>
            public object GetKey(IContext c, DBObject o) { return 1; }
            /// <summary>
            /// T must have a constructor taking the context and a record; it is found at run time,
            /// so a missing one fails only when it is called.
            /// </summary>
            public DBObject GetItem(IContext c, IDataRecord row) { return (DBObject)Activator.CreateInstance(typeof(T), c, row); }
            public DBObject GetItem(IContext c, object key) { _t._log.Add("GetItem"); return (DBObject)Activator.CreateInstance(typeof(T), c); }
            public void Create(IContext c, DBObject o) { _t._log.Add("Create"); }
            public void Update(IContext c, DBObject o) { _t._log.Add("Update"); }
            public void Delete(IContext c, DBObject o) { _t._log.Add("Delete"); }
        }

        void AddFindRemove<I>(ICollection<I> list)
        {
            // First needs at least one item, which the default _rows of 1 provides.
            I item = list.First();
            list.Add(item);
            Assert.True(list.Contains(item));
            Assert.True(list.Remove(item));
            // The exact order is asserted, and the log is cleared so the next collection starts
            // empty.
            Assert.Equal(new[] { "Update", "GetItem", "Delete" }, _log);
            _log.Clear();
        }

        [Fact]
        public void CollectionsStoreTheirItemsThroughTheList()
        {
            DBForm form = new DBForm(this);
            AddFindRemove<IColumn>(new DBColumnCollection(this, 1));
            AddFindRemove<IRow>(new DBRowCollection(this, 1));
            AddFindRemove(form.Controls);
            AddFindRemove(form.Title);
            AddFindRemove<IFormDescription>(new DBFormCollection(this));
            AddFindRemove<IFormDescription>(new DBXmlFormCollection(this));
        }

        [Fact]
        public async Task FormReachesOtherThreadsOnlyWhenRead()
        {
            DBForm form = new DBForm(this);
            Task<MetaForm> other = null;
            bool early = false;
            // With no records, the read finishes without building any items.
            _rows = 0;
            // While the form is being read, another thread asks for it.
            _onRead = () =>
            {
                // Only the first read starts the second thread; any later read inside form.Form
                // skips this.
                if (other == null)
                {
                    other = Task.Run(() => form.Form);
                    // Waiting 200 ms inside the read: if the other thread got the form by then, it
                    // got it before the read finished.
                    early = other.Wait(200);
                }
            };
            MetaForm read = form.Form;
            Assert.False(early);
            // Both threads must get the same MetaForm instance.
            Assert.Same(read, await other);
        }

        // The tests' own environment and database context; no connection is opened.
        public XmlNamespaceManager NamespaceManager { get { return null; } }
        public IAbstractFactory Factory { get { return null; } }
        public SSOLevel Level { get { return SSOLevel.Server; } }
        public bool IsDesktopApplication { get { return false; } }
        readonly SqlConnection _connection = new SqlConnection();
        public SqlConnection Connection { get { return _connection; } }
        public IDbTransaction Transaction { get { return null; } }
        public IDbTransaction BeginTransaction() { throw new NotSupportedException(); }
        void IDBContext.Rollback() { }
        /// <summary>
        /// A new API&lt;T&gt; is built on each call, closed over the requested type, and bound to
        /// this context.
        /// </summary>
        public object GetObjectAPI(Type type) { return Activator.CreateInstance(typeof(API<>).MakeGenericType(type), this); }
        public string WorkCode { get { return null; } }
        public IEnvironment Environment { get { return this; } }
        public ISession Session { get { return null; } }
        public string this[string key] { get { return null; } set { } }
        public void Dispose() { }
    }
}
