/*
 * Serves XML over one stream that is handed in from outside, and passes environment, session and
 * keyed settings through to a wrapped IContext. Open and SetFile store the stream. After that,
 * each access to DefaultReader or DefaultWriter builds a new reader or writer over that same
 * stream, and both return null until a stream is set. Dispose closes the stored stream if there is
 * one.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using Belrenix.Common;
using Belrenix.Common.Xml;

namespace Belrenix.MetaData.DBXML
{
    class DBXmlSurrogateContext : IXmlContext
    {
        /// <summary>
        /// The only data source. It is null until Open or SetFile is called, and IsFileOpen,
        /// DefaultReader, DefaultWriter and Dispose all test it for null.
        /// </summary>
        private Stream _file;

        private IContext _context;

        internal DBXmlSurrogateContext(IContext context)
        {
            _context = context;
        }

        public XmlReader GetReader(string fileName)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public XmlWriter GetWriter(string fileName)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// There is no named file, so the name is always the empty string.
        /// </summary>
        public string DefaultName
        {
            get { return ""; }
        }

        public XmlReader DefaultReader
        {
            get {
                // Reads and writes share one stream, so a reader created after writing starts at
                // whatever position the writer left behind.
                if (_file != null)
                    return XmlReader.Create(_file);

                return null;
            }
        }

        public XmlWriter DefaultWriter
        {
            get
            {
                if (_file != null)
                    return XmlWriter.Create(_file);

                return null;
            }
        }

        public bool IsFileOpen
        {
            get
            {
                if (_file != null)
                    return true;
                return false;
            }
        }

        public void SetFile(Stream file)
        {
            _file = file;
        }

        public void Open(Stream file)
        {
            _file = file;
        }

        public IEnumerable<IXmlFile> GetXmlFilesList(string tag)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public IEnvironment Environment
        {
            get { return _context.Environment; }
        }

        public ISession Session
        {
            get { return _context.Session; }
        }

        public string this[string key]
        {
            get { return _context[key]; }
            set { _context[key] = value; }
        }

        public void Dispose()
        {
            if (_file != null)
                _file.Close();
        }
    }
}
