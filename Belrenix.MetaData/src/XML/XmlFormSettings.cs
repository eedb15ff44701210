/*
 * Keeps form settings as name and value pairs and moves them to and from a settings element whose
 * child elements are named by key and hold the value as text.
 */
using System.Xml;
using System.Collections.Specialized;

namespace Belrenix.MetaData.XML
{
	public class XmlFormSettings : IFormSettings
	{
		#region Private Variables 

		private const string collectionName = "settings";
		private NameValueCollection _params;
		#endregion

		#region Ctors 

		public XmlFormSettings() {
			_params = new NameValueCollection();
		}

		public XmlFormSettings(XmlReader reader) {
			_params = new NameValueCollection();
			// Skips to the first element; if it is not named settings, the collection stays empty.
			// A repeated child name overwrites the earlier value.
			if (reader.Read()) {
				while (reader.NodeType != XmlNodeType.Element && reader.Read()) { }
				if (reader.Name == collectionName) {
					using (XmlReader subReader = reader.ReadSubtree()) {
						if (subReader.Read()) {
							while (subReader.Read()) {
								if (subReader.NodeType == XmlNodeType.Element) {
									string value = subReader.ReadString();
									string name = subReader.Name;
									_params[name] = value;
								}
							}
						}
					}
				}
			}
		}

		#endregion

		#region Interface implementation 

		public void Save(XmlWriter writer) {
			// No settings element is written when the collection is empty.
			if (_params.Count > 0) {
				writer.WriteStartElement(collectionName);
				string value;
				foreach (string name in _params) {
					value = _params[name];
					writer.WriteStartElement(name);
						writer.WriteString(value);
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
		}
		#endregion

		/// <summary>
		/// The getter returns null for a key that was never set.
		/// </summary>
		public string this[string key] {
			get { return _params[key]; }
			set { _params[key] = value; }
		}
	}
}
