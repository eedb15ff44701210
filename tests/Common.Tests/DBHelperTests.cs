/*
 * Tests the DB layer's SQL command building and record binding without a server. Item, ItemList
 * and two MSSQLHelper subclasses read their SQL from API XML embedded in this test assembly. The
 * test class itself serves as the IEnvironment and IDBContext handed to them. Its constructor
 * loads the API schema from the common library's resources and maps the prefix sql to it. Each
 * test either asks an API for the command of one QueryType and checks its text and parameters, or
 * maps a one-row DataTable onto an Item.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;
using Belrenix.Common;
using Belrenix.Common.DB;
using Belrenix.Common.DB.API;
using Belrenix.Common.DB.API.MSSQL;
using Belrenix.DB.DBFiles;
using Xunit;

/// <summary>
/// Only fields marked DBBind take part; _name starts as unset, so a test can tell whether binding
/// wrote it.
/// </summary>
public class Item : DBObject
{
    [DBBind] int _id;
    [DBBind] string _name = "unset";
    [DBBind] byte _kind;

    public Item(IContext context) : base(context) { }
    /// <summary>
    /// Used by ItemAPI.GetItem to fill the fields from the current record.
    /// </summary>
    public Item(IContext context, IDataRecord record) : base(context, record) { }
    public int Id { get { return _id; } set { _id = value; } }
    public string Name { get { return _name; } set { _name = value; } }
    public byte Kind { get { return _kind; } }
}

public class ItemList : DBList<Item>
{
    [DBBind] int _parent = 7;
    public ItemList(IContext context) : base(context) { }
    protected override bool CacheAll { get { return false; } }
}

/// <summary>
/// Only GetItem(record) and Command are used by the tests; every other member throws
/// NotSupportedException.
/// </summary>
public class ItemAPI : MSSQLHelper, IDBListAPI<Item>
{
    /// <summary>
    /// The SQL is read from the embedded resource ItemAPI.xml of this assembly.
    /// </summary>
    public ItemAPI(IEnvironment env) : base(env, typeof(ItemAPI).Assembly, "ItemAPI.xml") { }
    /// <summary>
    /// Makes the protected GetCommand callable from the tests.
    /// </summary>
    public IDbCommand Command(IContext c, QueryType t, IDBBindable o) { return GetCommand(c, t, o); }
    public int GetCount(IContext c, DBList<Item> l) { throw new NotSupportedException(); }
    public IDataReader GetDataReader(IContext c, DBList<Item> l) { throw new NotSupportedException(); }
    public void DeleteAll(IContext c, DBList<Item> l) { throw new NotSupportedException(); }
    public DBObject GetItem(IContext c, IDataRecord row) { return new Item(c, row); }
    public DBObject GetItem(IContext c, object key) { throw new NotSupportedException(); }
    public void Create(IContext c, DBObject o) { throw new NotSupportedException(); }
    public void Update(IContext c, DBObject o) { throw new NotSupportedException(); }
    public void Delete(IContext c, DBObject o) { throw new NotSupportedException(); }
}

// Items of ItemAPI's table keyed by their name.
public class NameKeyAPI : MSSQLHelper
{
    public NameKeyAPI(IEnvironment env) : base(env, typeof(NameKeyAPI).Assembly, "NameKeyAPI.xml") { }
    public IDbCommand Command(IContext c, QueryType t, IDBBindable o) { return GetCommand(c, t, o); }
}

public class DBHelperTests : IEnvironment, IDBContext
{
    readonly XmlNamespaceManager _nsm;
    readonly XmlSchemaSet _xsds = new XmlSchemaSet();
    readonly ItemAPI _api;

    public DBHelperTests()
    {
        // As the program's environment does at its start, from the schema in Belrenix.Common.
        using (var stream = typeof(IContext).Assembly.GetManifestResourceStream("Belrenix.Common.DB.API.Schema.APIXML.xsd"))
            _xsds.Add("urn:nipi.gks.ru/XML/XSD/DB/API.xsd", XmlReader.Create(stream));
        // The manager shares the schema set's name table.
        _nsm = new XmlNamespaceManager(_xsds.NameTable);
        _nsm.AddNamespace("sql", "urn:nipi.gks.ru/XML/XSD/DB/API.xsd");
        // Created only after _nsm is set, so the environment it is given already answers
        // NamespaceManager.
        _api = new ItemAPI(this);
    }

    [Fact]
    public void SchemaDescribesTheApiXml()
    {
        // Reading to the end validates the whole document; any schema error throws and fails the
        // test.
        var settings = new XmlReaderSettings { ValidationType = ValidationType.Schema, Schemas = _xsds };
        using (var reader = XmlReader.Create(typeof(ItemAPI).Assembly.GetManifestResourceStream("ItemAPI.xml"), settings))
            while (reader.Read()) { }
    }

    [Fact]
    public void ListSelectTakesConditionFromTheListFields()
    {
        IDbCommand cmd = _api.Command(this, QueryType.SelectList, new ItemList(this));
        Assert.Equal("select * from items where parent=@PARENT order by name", cmd.CommandText);
        // Expected to be 7, the default of ItemList's _parent field.
        Assert.Equal(7, ((SqlParameter)cmd.Parameters["@PARENT"]).Value);
        // The command must use the context's own SqlConnection instance.
        Assert.Same(Connection, cmd.Connection);
    }

    [Fact]
    public void ItemInsertIsClosedSql()
    {
        Item item = new Item(this) { Id = 3, Name = null };
        IDbCommand cmd = _api.Command(this, QueryType.InsertItem, item);
        Assert.Equal("insert into items(id,name,kind) values(@ID,@NAME,@KIND)", cmd.CommandText);
        // A null string field is sent as DBNull.Value.
        Assert.Equal(DBNull.Value, ((SqlParameter)cmd.Parameters["@NAME"]).Value);
    }

    static DataTableReader Record(object name)
    {
        // Column types differ from the fields (long for int, int for byte), and one column has no
        // field, so binding has to convert and skip columns.
        DataTable table = new DataTable();
        table.Columns.Add("id", typeof(long));
        table.Columns.Add("name", typeof(string));
        table.Columns.Add("kind", typeof(int));
        table.Columns.Add("unmapped", typeof(string));
        table.Rows.Add(5L, name, 2, "x");
        DataTableReader reader = table.CreateDataReader();
        // The reader is moved onto its only row first, since GetItem reads the current record.
        reader.Read();
        return reader;
    }

    [Fact]
    public void ObjectFillsItsFieldsFromARecord()
    {
        Item item = (Item)_api.GetItem(this, Record("five"));
        Assert.Equal(5, item.Id);
        Assert.Equal("five", item.Name);
        Assert.Equal((byte)2, item.Kind);
        // DBNull in the record yields null and overwrites the default unset.
        Assert.Null(((Item)_api.GetItem(this, Record(DBNull.Value))).Name);
    }

    [Fact]
    public void NamedUpdateSendsOnlyChangedFields()
    {
        Item item = (Item)_api.GetItem(this, Record("five"));
        item.Name = "six";
        IDbCommand cmd = _api.Command(this, QueryType.Update, item);
        Assert.Equal("upd_item", cmd.CommandText);
        Assert.Equal("six", ((SqlParameter)cmd.Parameters["@NAME"]).Value);
        // Name goes from five to six, so @NAME carries six; kind is unchanged, so @KIND is DBNull
        // and @KIND_CHANGED is a tinyint 0.
        Assert.Equal(DBNull.Value, ((SqlParameter)cmd.Parameters["@KIND"]).Value);
        SqlParameter changed = (SqlParameter)cmd.Parameters["@KIND_CHANGED"];
        Assert.Equal(SqlDbType.TinyInt, changed.SqlDbType);
        Assert.Equal((byte)0, changed.Value);
    }

    [Fact]
    public void ChangedKeyIsMatchedByItsOldValue()
    {
        Item item = (Item)_api.GetItem(this, Record("five"));
        item.Id = 9;
        IDbCommand cmd = _api.Command(this, QueryType.DeleteItem, item);
        Assert.Equal("delete from items where id=@ID_OLD", cmd.CommandText);
        // Id goes from 5 to 9, so the delete matches the stored row by @ID_OLD, which is 5.
        Assert.Equal(5, ((SqlParameter)cmd.Parameters["@ID_OLD"]).Value);
    }

    [Fact]
    public void UnchangedNullKeyIsMatchedWithIsNull()
    {
        Item item = (Item)_api.GetItem(this, Record(DBNull.Value));
        IDbCommand cmd = new NameKeyAPI(this).Command(this, QueryType.DeleteItem, item);
        // A null key that has not changed is matched with is null and adds no parameter; the
        // expected text ends with a space.
        Assert.Equal("delete from items where name is null ", cmd.CommandText);
        Assert.Equal(0, cmd.Parameters.Count);
    }

    [Fact]
    public void ReadAtTheEndOfAFileGivesNoBytes()
    {
        using (DBFileStream stream = new DBFileStream(Connection, null, FileAccess.Read, 0, "files", "content", new byte[16], 0))
            Assert.Equal(0, stream.Read(new byte[10], 0, 10));
    }

    // The tests' own environment and database context; no connection is opened.
    public XmlNamespaceManager NamespaceManager { get { return _nsm; } }
    /// <summary>
    /// The members below give fixed answers; BeginTransaction throws, so any path that opens a
    /// transaction fails the test.
    /// </summary>
    public IAbstractFactory Factory { get { return null; } }
    public SSOLevel Level { get { return SSOLevel.Server; } }
    public bool IsDesktopApplication { get { return false; } }
    readonly SqlConnection _connection = new SqlConnection();
    public SqlConnection Connection { get { return _connection; } }
    public IDbTransaction Transaction { get { return null; } }
    public IDbTransaction BeginTransaction() { throw new NotSupportedException(); }
    public void Rollback() { }
    /// <summary>
    /// Returns the one ItemAPI for every type asked for.
    /// </summary>
    public object GetObjectAPI(Type type) { return _api; }
    public string WorkCode { get { return null; } }
    public IEnvironment Environment { get { return this; } }
    public ISession Session { get { return null; } }
    /// <summary>
    /// Every key reads as null, and writes are ignored.
    /// </summary>
    public string this[string key] { get { return null; } set { } }
    public void Dispose() { }
}
