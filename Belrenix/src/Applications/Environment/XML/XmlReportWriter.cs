/*
 * Duplicates an XML report into two outputs: every write call goes first to a primary writer on
 * the given file name or stream, then to a second store writer. When the context asks for a shadow
 * copy, the store writer creates a file named after the user's report name inside the report
 * folder under the local application folder. Otherwise it writes to Stream.Null and the copy is
 * discarded. Both writers created here with GetSettings use UTF-8 and leave a caller-supplied
 * stream open on close. WriteState answers from the primary writer only.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO;
using Belrenix.Common.Xml;
using Belrenix.MetaData;
using Belrenix.MetaData.XML;
using Belrenix.Applications.Environment;

namespace Belrenix.Applications.Environment.XML
{
    public class XmlReportWriter : XmlWriter
    {
        /// <summary>
        /// _writer produces the report for the caller; _storeWriter receives the same sequence of
        /// calls for the optional copy.
        /// </summary>
        XmlWriter _writer = null;
        XmlWriter _storeWriter = null;

        #region Helper Functions

        /// <summary>
        /// The cast runs before the ShadowCopy check, so a "UserData" entry of another type throws
        /// even when no copy is made, while a null entry only fails when ShadowCopy is set.
        /// </summary>
        void Initialize(InternalXmlContext context)
        {
            UserData userData = (UserData)context.Session["UserData"];
            if (context.ShadowCopy)
            {
                // The path is joined by plain concatenation, so LocalApplicationFolder must
                // already end with a separator, just as Logger relies on when it appends
                // "error.log".
                string folder = InternalEnvironment.LocalApplicationFolder + userData.ReportFolder;
                Directory.CreateDirectory(folder);
                // CreateDirectory does nothing if the folder exists, and the store file is created
                // fresh, replacing an earlier copy with the same report name.
                _storeWriter = XmlWriter.Create(folder + '\\' + userData.ReportName, this.GetSettings());
            }
            else
            {
                // Stream.Null discards everything, so the forwarding methods need no null checks
                // for the no-copy case.
                _storeWriter = XmlWriter.Create(Stream.Null);
            }
        }

        XmlWriterSettings GetSettings()
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            // With CloseOutput false, Close ends the XML and flushes but leaves a stream passed in
            // by the caller open for further use.
            settings.CloseOutput = false;
            settings.Encoding = Encoding.UTF8;
            return settings;
        }

        #endregion

        #region constructors

        /// <summary>
        /// The primary writer is created first; Initialize then sets up the copy from the session's
        /// user data.
        /// </summary>
        internal XmlReportWriter(string fileName, InternalXmlContext context)
            : base()
        {
            _writer = XmlWriter.Create(fileName, GetSettings());
            Initialize(context);
        }

        internal XmlReportWriter(Stream file, InternalXmlContext context)
            : base()
        {
            _writer = XmlWriter.Create(file, GetSettings());
            Initialize(context);
        }
        #endregion

        #region Overridden methods from XmlWriter

        /// <summary>
        /// The primary writer is closed before the store writer, so the copy is completed last.
        /// </summary>
        public override void Close()
        {
            _writer.Close();
            _storeWriter.Close();
        }

        public override void Flush()
        {
            _writer.Flush();
            _storeWriter.Flush();
        }

        /// <summary>
        /// The store writer's lookup result is discarded; the returned prefix comes from the
        /// primary writer.
        /// </summary>
        public override string LookupPrefix(string ns)
        {
            _storeWriter.LookupPrefix(ns);
            return _writer.LookupPrefix(ns);
        }

        public override void WriteBase64(byte[] buffer, int index, int count)
        {
            // Each write reaches the primary writer before the copy, so an exception from the
            // primary writer stops the call before the copy sees it.
            _writer.WriteBase64(buffer, index, count);
            _storeWriter.WriteBase64(buffer, index, count);
        }

        public override void WriteCData(string text)
        {
            _writer.WriteCData(text);
            _storeWriter.WriteCData(text);
        }

        public override void WriteCharEntity(char ch)
        {
            _writer.WriteCharEntity(ch);
            _storeWriter.WriteCharEntity(ch);
        }

        public override void WriteChars(char[] buffer, int index, int count)
        {
            _writer.WriteChars(buffer, index, count);
            _storeWriter.WriteChars(buffer, index, count);
        }

        public override void WriteComment(string text)
        {
            _writer.WriteComment(text);
            _storeWriter.WriteComment(text);
        }

        public override void WriteDocType(string name, string pubid, string sysid, string subset)
        {
            _writer.WriteDocType(name, pubid, sysid, subset);
            _storeWriter.WriteDocType(name, pubid, sysid, subset);
        }

        public override void WriteEndAttribute()
        {
            _writer.WriteEndAttribute();
            _storeWriter.WriteEndAttribute();
        }

        public override void WriteEndDocument()
        {
            _writer.WriteEndDocument();
            _storeWriter.WriteEndDocument();
        }

        public override void WriteEndElement()
        {
            _writer.WriteEndElement();
            _storeWriter.WriteEndElement();
        }

        public override void WriteEntityRef(string name)
        {
            _writer.WriteEntityRef(name);
            _storeWriter.WriteEntityRef(name);
        }

        public override void WriteFullEndElement()
        {
            _writer.WriteFullEndElement();
            _storeWriter.WriteFullEndElement();
        }

        public override void WriteProcessingInstruction(string name, string text)
        {
            _writer.WriteProcessingInstruction(name, text);
            _storeWriter.WriteProcessingInstruction(name, text);
        }

        public override void WriteRaw(string data)
        {
            _writer.WriteRaw(data);
            _storeWriter.WriteRaw(data);
        }

        public override void WriteRaw(char[] buffer, int index, int count)
        {
            _writer.WriteRaw(buffer, index, count);
            _storeWriter.WriteRaw(buffer, index, count);
        }

        public override void WriteStartAttribute(string prefix, string localName, string ns)
        {
            _writer.WriteStartAttribute(prefix, localName, ns);
            _storeWriter.WriteStartAttribute(prefix, localName, ns);
        }

        public override void WriteStartDocument(bool standalone)
        {
            _writer.WriteStartDocument(standalone);
            _storeWriter.WriteStartDocument(standalone);
        }

        public override void WriteStartDocument()
        {
            _writer.WriteStartDocument();
            _storeWriter.WriteStartDocument();
        }

        public override void WriteStartElement(string prefix, string localName, string ns)
        {
            _writer.WriteStartElement(prefix, localName, ns);
            _storeWriter.WriteStartElement(prefix, localName, ns);
        }

        /// <summary>
        /// Callers see the two writers as one, whose state is the primary writer's.
        /// </summary>
        public override WriteState WriteState
        {
            get 
            {
                if (_storeWriter.WriteState == WriteState.Attribute) System.Diagnostics.Debug.WriteLine("");
                return _writer.WriteState; 
            }
        }

        public override void WriteString(string text)
        {
            _writer.WriteString(text);
            _storeWriter.WriteString(text);
        }

        public override void WriteSurrogateCharEntity(char lowChar, char highChar)
        {
            _writer.WriteSurrogateCharEntity(lowChar, highChar);
            _storeWriter.WriteSurrogateCharEntity(lowChar, highChar);
        }

        public override void WriteWhitespace(string ws)
        {
            _writer.WriteWhitespace(ws);
            _storeWriter.WriteWhitespace(ws);
        }

        #endregion

    }
}
