/*
 * Describes one form kept as an XML file. The form code and name are read from the file's
 * attributes at construction. The full MetaForm is parsed from the file's "metaForm" element only
 * on first access to Form and is then cached. Date comes from the file.
 */
using System;
using Belrenix.Common.Xml;
using System.Xml;

namespace Belrenix.MetaData.XML
{
	public class XmlFormDescription : IFormDescription
	{
		private MetaForm _form;
		private long _formCode;
		private string _name;
		private IXmlFile _file;
		private object _syncObject = new object();

		public XmlFormDescription(IXmlFile file)
		{
			_file = file;

			// A missing code attribute, non-numeric text or a value outside the Int64 range all
			// surface as the same XmlException.
			try
			{
				_formCode = Int64.Parse(_file.Attributes["code"]);
				_name = file.Attributes["name"];
			}
			catch (ArgumentNullException)
			{
				throw new XmlException("Структура формы не корректная");
			}
			catch (FormatException)
			{
				throw new XmlException("Структура формы не корректная");
			}
			catch (OverflowException)
			{
				throw new XmlException("Структура формы не корректная");
			}
		}

		#region IFormDescription Members

		public DateTime Date
		{
			get { return _file.Date; }
		}

		public long FormCode
		{
			get { return _formCode; }
		}

		public string Name
		{
			get { return _name; }
		}

		public MetaForm Form
		{
			get
			{
				// This is double-checked locking, so concurrent first reads parse the file only
				// once. If the file has no "metaForm" element, _form stays null and the next read
				// tries again.
				if (_form == null)
				{
					// параноидальная синхронизация, т.к. в ВЕБ 
					// страница обладает общим состоянием
					lock (_syncObject)
					{
						if (_form == null)
						{
							// The reader is disposed once parsing ends, whether or not a form was
							// found.
							using (XmlReader reader = _file.Reader)
							{
								if (reader.ReadToFollowing("metaForm"))
								{
									XmlForm form = new XmlForm(reader, this.Date);
									_form = form.Form;
								}
							}
						}
					}
				}
				return _form;
			}
		}
		#endregion
	}
}
