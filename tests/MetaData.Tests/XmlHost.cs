using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using Belrenix.Common;
using Belrenix.Common.Xml;
using Belrenix.MetaData;
using Belrenix.MetaData.XML;

namespace MetaData.Tests
{
    // The tests' own host of the library, shaped as the program's environment, session and XML
    // context: the metaForm comes from Data/form.xml, a report is read from and saved to memory.
    class XmlHost : AbstractFactory, IEnvironment, ISession, IXmlContext, IXmlFile, IFactoryMethod<IFormCollection>
    {
        readonly Dictionary<string, object> _session = new Dictionary<string, object>();
        readonly Dictionary<string, string> _context = new Dictionary<string, string>();
        Stream _file;
        public MemoryStream Saved;
        public readonly XmlUserData Data;

        public XmlHost(string report = null)
        {
            Data = new XmlUserData(this);
            _session["UserData"] = Data;
            _context["UserData"] = "UserData";
            if (report != null)
            {
                SetFile(new MemoryStream(Encoding.UTF8.GetBytes(report)));
                Data.ReadData(this);
            }
        }

        public static string Text(string name)
        {
            using (var r = new StreamReader(typeof(XmlHost).Assembly.GetManifestResourceStream(name)))
                return r.ReadToEnd();
        }

        IFormCollection IFactoryMethod<IFormCollection>.Create(IContext context) { return new XmlFormCollection(context); }

        public XmlNamespaceManager NamespaceManager { get { return null; } }
        public IAbstractFactory Factory { get { return this; } }
        public SSOLevel Level { get { return SSOLevel.Metadata; } }
        public bool IsDesktopApplication { get { return true; } }

        object ISession.this[string name]
        {
            get { object v; return _session.TryGetValue(name, out v) ? v : null; }
            set { _session[name] = value; }
        }
        public IContext DefaultContext { get { return this; } }
        public IEnvironment Env { get { return this; } }
        public ICollection<string> Keys { get { return _session.Keys; } }

        public IEnvironment Environment { get { return this; } }
        public ISession Session { get { return this; } }
        string IContext.this[string key]
        {
            get { string v; return _context.TryGetValue(key, out v) ? v : null; }
            set { _context[key] = value; }
        }
        public string DefaultName { get { return "report.xml"; } }
        public XmlReader DefaultReader
        {
            get { _file.Position = 0; return XmlReader.Create(_file, new XmlReaderSettings { CloseInput = false }); }
        }
        public XmlWriter DefaultWriter { get { return XmlWriter.Create(Saved = new MemoryStream()); } }
        public IEnumerable<IXmlFile> GetXmlFilesList(string tag) { return new IXmlFile[] { this }; }
        public bool IsFileOpen { get { return _file != null; } }
        public void SetFile(Stream file) { _file = file; }
        public void Dispose() { }

        public string Name { get { return "form.xml"; } }
        public IDictionary<string, string> Attributes
        {
            get { return new Dictionary<string, string> { { "code", "1001" }, { "name", "Тестовая форма" } }; }
        }
        public DateTime Date { get { return new DateTime(2024, 1, 1); } }
        public XmlReader Reader { get { return XmlReader.Create(new StringReader(Text("form.xml"))); } }
    }
}
