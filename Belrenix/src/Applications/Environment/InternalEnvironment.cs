/*
 * Supplies the desktop environment: it holds the metadata file manager for the "data" folder under
 * the startup path, a signing manager and the factory. It loads the database API schema from an
 * embedded resource and builds a namespace manager that maps the "sql" prefix to it. GetAPI finds
 * per-database API classes by reflection, creates them and caches them. GetXslt loads compiled
 * XSLT transforms from embedded resources by name and caches them. Dispose releases only the file
 * manager.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Xsl;
using System.Reflection;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;

using Belrenix.Common;
using Belrenix.Common.DB;
using Belrenix.Common.DB.API;
using Belrenix.Applications.Environment.XML;

namespace Belrenix.Applications.Environment
{
	class InternalEnvironment : IEnvironment, IDisposable
	{
		private XmlSchemaSet _xsds; 
		private XmlNamespaceManager _namespaceManager; 
		private readonly MainFactory _factory = new MainFactory();
		private readonly Dictionary<string, XslCompiledTransform> _xslts = new Dictionary<string, XslCompiledTransform>();
		private Hashtable[] _dbapi;
        private SignManager _signer;
		private XmlFileManager _metaFileManager;
		private readonly object _xsltsSyncObject = new object();
		
		public XmlFileManager FileManager
		{
			get { return _metaFileManager; }
		}

        public SignManager Signer
        {
            get { return _signer; }
        }

		internal InternalEnvironment()
		{
			_metaFileManager = new XmlFileManager(Application.StartupPath + "\\data", "*.xml", "metaForm");
            _signer = new SignManager();
			// GetAPI indexes this array by the enum's integer value, so it relies on DatabaseType
			// values running from zero to count-1. Each slot gets its own cache table.
			int count = Enum.GetValues(typeof(DatabaseType)).Length;
			_dbapi = new Hashtable[count];
			for(int i=0; i < count; i++)
			{
				_dbapi[i] = new Hashtable();
			}

			_xsds = new XmlSchemaSet();
			using (Stream stream = Assembly.GetAssembly(typeof(IContext)).GetManifestResourceStream(@"Belrenix.Common.DB.API.Schema.APIXML.xsd"))
			{
				XmlTextReader reader = new XmlTextReader(stream);
				_xsds.Add(@"urn:nipi.gks.ru/XML/XSD/DB/API.xsd", reader);
			}
			// The manager shares the schema set's name table, so names resolved through it match
			// the schema's atoms.
			_namespaceManager = new XmlNamespaceManager(_xsds.NameTable);

			_namespaceManager.AddNamespace("sql", "urn:nipi.gks.ru/XML/XSD/DB/API.xsd");
		}

		public XmlNamespaceManager NamespaceManager
		{
			get { return _namespaceManager; }
		}

		/// <summary>
		/// Only SqlConnection maps to a database type. Any other connection, including null (for
		/// which the is-test is false), throws NotSupportedException.
		/// </summary>
		public DatabaseType GetConnectionType(System.Data.IDbConnection con)
		{
			if (con is System.Data.SqlClient.SqlConnection)
			{
				return DatabaseType.MS_SQL;
			}
			throw new NotSupportedException("Not support this type of database");
		}

		/// <summary>
		/// Returns one cached instance per (database, requested type). It scans every type in the
		/// assembly that declares the requested type. A type is kept when its DatabaseTypeAttribute
		/// matches db. It also needs an APIAttribute naming the requested type, taken from the
		/// class or, if the class has none, from the first of its interfaces that has one. The
		/// match is built with this environment as its only constructor argument. If nothing
		/// matches, NotSupportedException is thrown and nothing is cached.
		/// </summary>
		public object GetAPI(DatabaseType db, Type type)
		{
			Hashtable ht = _dbapi[(int)db];
			if (ht.Contains(type)) return ht[type];
			// The first check above runs unlocked, which a Hashtable allows while at most one
			// thread writes. The re-check under the lock stops two threads both building an
			// instance and the second Add throwing on a duplicate key.
			lock (ht)
			{
				if (ht.Contains(type)) return ht[type];
				foreach (Type currType in type.Assembly.GetTypes())
				{
					DatabaseTypeAttribute DBattr = (DatabaseTypeAttribute)Attribute.GetCustomAttribute(currType, typeof(DatabaseTypeAttribute));
					if (DBattr != null && DBattr.Type == db)
					{
						Attribute[] attr = Attribute.GetCustomAttributes(currType, typeof(APIAttribute));
						if (attr == null || attr.Length == 0)
						{
							foreach (Type iface in currType.GetInterfaces())
							{
								attr = Attribute.GetCustomAttributes(iface, typeof(APIAttribute));
								if (attr != null && attr.Length != 0) break;
							}
						}

						foreach (Attribute attribute in attr)
						{
							APIAttribute APIattr = (APIAttribute)attribute;
							if (APIattr.Type == type)
							{
								object[] pars = new object[] { this };
								// The matching class needs a public constructor that accepts this
								// environment, or Activator.CreateInstance throws.
								object ret = Activator.CreateInstance(currType, pars);
								ht.Add(type, ret);
								return ret;
							}
						}
					}
				}
			}
			throw new NotSupportedException("this api is not supported");
		}

		public bool IsDesktopApplication
		{
			get { return true; }
		}

		public static string LocalApplicationFolder
		{
			// Per-user application data folder, returned with a trailing backslash so file names
			// can be appended directly.
			get { return System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\Statinform\StForm\"; }
		}

		public void Dispose()
		{
			_metaFileManager.Dispose();
		}

		public IAbstractFactory Factory
		{
			get { return _factory; }
		}

        public XslCompiledTransform GetXslt(string name)
        {
            XslCompiledTransform xslt;
            // Unlike GetAPI's Hashtable, a Dictionary may not be read while another thread adds to
            // it, so the read runs under _xsltsSyncObject too (the inner lock re-enters it).
            lock (_xsltsSyncObject)
            if (!_xslts.TryGetValue(name, out xslt))
            {
				lock (_xsltsSyncObject)
				{
					if (!_xslts.TryGetValue(name, out xslt))
					{
						xslt = new XslCompiledTransform();
						using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(string.Format("Belrenix.Windows.Forms.Resources.{0}", name)))
						using (XmlTextReader reader = new XmlTextReader(stream))
						{
							xslt.Load(reader);
							// The transform is cached only after Load succeeds, so a resource that
							// fails to load is retried on the next call instead of being stored
							// half-built.
							_xslts.Add(name, xslt);
						}
					}
				}
            }

            return xslt;
        }


		public Belrenix.Common.SSOLevel Level
		{
			// A constant: this environment always reports the metadata level.
			get { return SSOLevel.Metadata; }
		}
	}
}
