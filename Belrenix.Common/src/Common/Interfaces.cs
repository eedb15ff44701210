using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Xml;

using Belrenix.Common.Xml;

namespace Belrenix.Common
{
    /// <summary>
    /// A unit of work over one data source, with named string values.
    /// </summary>
    public interface IContext : IDisposable
    {
        IEnvironment Environment { get; }
        ISession Session { get; }
        string this[string key] { get; set; }
    }

    /// <summary>
    /// A context whose data are XML files.
    /// </summary>
    public interface IXmlContext : IContext
    {
        string DefaultName { get; }
        XmlReader DefaultReader { get; }
        XmlWriter DefaultWriter { get; }
        IEnumerable<IXmlFile> GetXmlFilesList(string tag);
        bool IsFileOpen { get; }
        void SetFile(Stream file);
    }

    /// <summary>
    /// A context whose data are in a database reached through an open connection.
    /// </summary>
    public interface IDBContext : IContext
    {
        SqlConnection Connection { get; }
        IDbTransaction Transaction { get; }
        IDbTransaction BeginTransaction();
        void Rollback();
        object GetObjectAPI(Type type);
        string WorkCode { get; }
    }

    /// <summary>
    /// The values one user keeps between requests.
    /// </summary>
    public interface ISession
    {
        object this[string name] { get; set; }
        IContext DefaultContext { get; }
        IEnvironment Env { get; }
        ICollection<string> Keys { get; }
    }

    /// <summary>
    /// What the hosting application gives every context.
    /// </summary>
    public interface IEnvironment
    {
        XmlNamespaceManager NamespaceManager { get; }
        IAbstractFactory Factory { get; }
        SSOLevel Level { get; }
        bool IsDesktopApplication { get; }
    }

    public interface IAbstractFactory
    {
        T Create<T>(IContext context);
        bool IsProduct<T>();
    }

    public interface IFactoryMethod<T>
    {
        T Create(IContext context);
    }

    /// <summary>
    /// How far the host signs users on, which decides where forms and reports come from.
    /// </summary>
    public enum SSOLevel
    {
        A0,
        Anonymous,
        Metadata,
        Server,
        Standalone
    }
}
