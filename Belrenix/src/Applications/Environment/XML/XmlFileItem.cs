/*
 * Opens an XML file and keeps its stream open for the item's lifetime. The constructor peeks at
 * the first element, records its name and attributes, then rewinds; malformed XML leaves the tag
 * and attributes empty. Reader hands out text readers over that same stream, each starting from
 * the beginning. Dispose closes the last reader handed out and the stream.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Collections;
using System.Collections.Generic;

using Belrenix.Common.Xml;

namespace Belrenix.Applications.Environment.XML
{
	public class XmlFileItem : IXmlFile, IDisposable
	{
		private readonly Dictionary<string, string> _attributes = new Dictionary<string, string>();
		private string _extension;
		private string _name;
		private string _dir;
		private Stream _file;
		private string _rootTag;
		private DateTime _date;
		private XmlReader _reader;
		
		public string Name
		{
			get { return _name; }
		}

		public string Directory
		{
			get { return _dir; }
		}
		
		public string Extension
		{
			get { return _extension; }
		}

		public string Tag
		{
			get { return _rootTag; }
		}

		public IDictionary<string, string> Attributes
		{
			get { return _attributes; }
		}

		public DateTime Date
		{
			get { return _date; }
		}

		public XmlFileItem(string fileName)
		{
			FileInfo fileInfo = new FileInfo(fileName);

			// Only the immediate folder's name is kept, not its full path.
			_dir = fileInfo.Directory.Name;
			_extension = fileInfo.Extension;
			// Example: "form1.xml" gives extension ".xml" and name "form1".
			_name = fileInfo.Name.Substring(0, fileInfo.Name.Length - _extension.Length);
			_date = fileInfo.LastWriteTime;
			_file = fileInfo.OpenRead();
			try
			{
				XmlReaderSettings settings = new XmlReaderSettings();
				settings.Reset();
				settings.IgnoreComments = true;
				settings.IgnoreWhitespace = true;

				// After Reset, CloseInput is false, so disposing this peek reader leaves _file
				// open for later readers.
				using (XmlReader reader = XmlReader.Create(_file, settings))
				{
					// Reads node by node until the first element is found or the reader stops.
					while (reader.ReadState != ReadState.Error && reader.ReadState != ReadState.Closed && reader.ReadState != ReadState.EndOfFile && reader.NodeType != XmlNodeType.Element)
					{
						if (!reader.Read()) break;
						if (reader.NodeType == XmlNodeType.Element)
						{
							// Первый тег может быть корневым
							_rootTag = reader.Name;
							while (reader.MoveToNextAttribute())
							{
								_attributes.Add(reader.Name, reader.Value);
							}
							break;
						}
					}
				}
			}
			catch (XmlException)
			{
				// Игнорируем файлы, содержащие некорректный XML
			}
			// Rewinds after the peek so the first reader handed out starts at the file's
			// beginning.
			_file.Position = 0;
		}

		public void Dispose()
		{
			if (_reader != null) _reader.Close();
			_file.Close();
		}

		public XmlReader Reader
		{
			get
			{
				// Every call hands out a new reader over the file from its start, so the file can be
				// read again; the item keeps only the last one to close it on Dispose.
				_file.Position = 0;
				return new XmlFileReader(this);
			}
		}

		private class XmlFileReader : XmlTextReader, IDisposable
		{
			private readonly XmlFileItem _xmlFileItem;

			public XmlFileReader(XmlFileItem item) : base(item._file)
			{
				WhitespaceHandling = WhitespaceHandling.None;
				// With no resolver, external DTDs and entities are not fetched.
				XmlResolver = null;
				// Registers itself as the item's current reader so the item's Dispose can close
				// it.
				item._reader = this;
				_xmlFileItem = item;
			}

			/// <summary>
			/// Because the class re-lists IDisposable, a using block or IDisposable call reaches
			/// this method. It rewinds the shared stream instead of closing it, so the item can
			/// hand out another reader.
			/// </summary>
			public new void Dispose()
			{
				_xmlFileItem._file.Position = 0;
			}
		}
	}
}
