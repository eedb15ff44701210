/*
 * Holds one form's metadata as an XML-backed IForm: codes, names, settings, title items, sections,
 * controls and dictionaries. It is built either by copying another IForm or by reading the
 * attributes of an XmlReader's current element and then its child parts. Save writes the same
 * attribute names and the same order of parts that the reading constructor consumes. The MetaForm
 * model is not stored on load; it is built from this object on first access to Form.
 */
using System;
using System.Xml;
using Belrenix.Common.DB;
using Belrenix.Common;
using System.Globalization;
using System.Xml.XPath;

namespace Belrenix.MetaData.XML
{
    public class XmlForm : IForm, IFormDescription, IDicCache
    {
        int _idf;
        string _shifr;
        long _formCode;
        string _name;
        MetaForm _form;
        string _obj;
        string _OKUD;
        int _idp;
        DateTime _dt;
        string _version = null;
        string _formatVersion = null;

        XmlTitleItemCollection _title;
        XmlSectionCollection _sections;
        XmlControlCollection _controls;
        XmlMetaDictionaryCollection _dics;

        XmlFormSettings _settings;

        #region IForm Members

        public IFormSettings Settings
        {
            get { return _settings; }
        }

        public IMetaDictionaryCollection Dics
        {
            get
            {
                // Only the copy constructor can leave _dics null, when its source is not an
                // IDicCache. The first read then creates an empty collection, and Save writes
                // dictionaries only after that has happened.
                if (_dics == null)
                {
                    _dics = new XmlMetaDictionaryCollection();
                }
                return _dics;
            }
        }

        public ITitleItemCollection Title
        {
            get { return _title; }
        }

        public MetaForm Form
        {
            get
            {
                // Built once under a lock on this object. The outer check avoids locking after
                // creation, and _form is assigned only after ReadData has finished filling the new
                // MetaForm.
                if (_form == null)
                {
                    lock (this)
                    {
                        if (_form != null) return _form; // второй поток после ожидания может дождаться, когда другой поток уже создаст объекьт
                        MetaForm form = new MetaForm();
                        form.ReadData(this);
                        _form = form;
                    }
                }

                return _form;
            }
        }

        public long FormCode
        {
            get { return _formCode; }
        }

        public string Name
        {
            get { return _name; }
        }

        public string Obj
        {
            get { return _obj; }
        }

        public string OKUD
        {
            get { return _OKUD; }
        }

        /// <summary>
        /// Fixed values: Idp_name, MultiKO and WH are neither read from nor written to the XML.
        /// </summary>
        public string Idp_name
        {
            get { return ""; }
        }

        public bool MultiKO
        {
            get { return false; }
        }

        public int Idp
        {
            get { return _idp; }
        }

        public int Code
        {
            get { return _idf; }
        }

        public string Shifr
        {
            get { return _shifr; }
        }

        public DateTime Date
        {
            get { return _dt; }
        }

        public ISectionCollection Sections
        {
            get { return _sections; }
        }

        public IControlCollection Controls
        {
            get { return _controls; }
        }

        public string WH
        {
            get { return null; }
        }

        #endregion



        /// <summary>
        /// Copies every member this class saves from another form; dictionaries are taken only when
        /// the source also implements IDicCache.
        /// </summary>
        public XmlForm(IForm form)
        {
            _dt = form.Date;
            _idf = form.Code;
            _shifr = form.Shifr;
            _formCode = form.FormCode;
            _name = form.Name;
            _obj = form.Obj;
            _OKUD = form.OKUD;
            _idp = form.Idp;
            _settings = new XmlFormSettings();
            // Only the sign, draft and validation settings are carried over, and only those whose
            // value is not null; any other setting of the source is dropped.
            if (form.Settings != null)
                foreach (string key in new[] { "sign", "draft", "validation" })
                    if (form.Settings[key] != null)
                        _settings[key] = form.Settings[key];
            _title = new XmlTitleItemCollection(form.Title);
            _sections = new XmlSectionCollection(form.Sections);
            _controls = new XmlControlCollection(form.Controls);
            _version = form.Version;
            _formatVersion = form.FormatVersion;
            var dicCache = form as IDicCache;
            if (dicCache != null)
            {
                _dics = new XmlMetaDictionaryCollection(dicCache.Dics);
            }
        }

        /// <summary>
        /// A missing or non-numeric code, idp or idf attribute leaves that field at 0, because the
        /// TryParse results are ignored.
        /// </summary>
        public XmlForm(XmlReader reader, DateTime date)
        {
            _dt = date;

            long.TryParse(reader.GetAttribute("code"), NumberStyles.Integer, CultureInfo.InvariantCulture, out _formCode);
            int.TryParse(reader.GetAttribute("idp"), NumberStyles.Integer, CultureInfo.InvariantCulture, out _idp);
            int.TryParse(reader.GetAttribute("idf"), NumberStyles.Integer, CultureInfo.InvariantCulture, out _idf);
            _shifr = reader.GetAttribute("shifr");
            _name = reader.GetAttribute("name");
            _obj = reader.GetAttribute("obj");
            _OKUD = reader.GetAttribute("OKUD");

            // The version attribute is read only when format-version is present, so a form without
            // format-version keeps both values null.
            string formatVersion = reader.GetAttribute("format-version");
            if (!string.IsNullOrEmpty(formatVersion))
            {
                // Example: if CurrentFormatVersion is 2.1, format-version 3.0 is rejected, while
                // 2.0 or 2.1 load. A malformed string makes the Version constructor throw.
                Version fv = new Version(formatVersion);
                if (fv > MetaForm.CurrentFormatVersion)
                {
                    throw new NotSupportedException("Данная форма содержит более новый формат, который не поддерживаниеся приложением");
                }
                _formatVersion = formatVersion;
                string version = reader.GetAttribute("version");
                if (!string.IsNullOrEmpty(version))
                {
                    _version = version;
                }
            }

            // These parts share one reader and are read in the order Save writes them: settings,
            // title, sections, controls, dictionaries. Title, sections and controls also receive
            // the form code parsed above.
            _settings = new XmlFormSettings(reader);
            _title = new XmlTitleItemCollection(reader, _formCode);
            _sections = new XmlSectionCollection(reader, _formCode);
            _controls = new XmlControlCollection(reader, _formCode);

            _dics = new XmlMetaDictionaryCollection(reader);
        }

        public string Version
        {
            get { return _version; }
        }

        public string FormatVersion
        {
            get { return _formatVersion; }
        }

        /// <summary>
        /// Writes one metaForm element whose attribute names and child order are the ones the
        /// XmlReader constructor reads back.
        /// </summary>
        public void Save(XmlWriter writer)
        {

            writer.WriteStartElement("metaForm");
            writer.WriteAttributeString("code", _formCode.ToString());
            writer.WriteAttributeString("idp", _idp.ToString());
            writer.WriteAttributeString("idf", _idf.ToString());
            writer.WriteAttributeString("shifr", _shifr);
            writer.WriteAttributeString("name", _name);
            writer.WriteAttributeString("obj", _obj);
            writer.WriteAttributeString("OKUD", _OKUD);
            writer.WriteAttributeString("format-version", _formatVersion);
            writer.WriteAttributeString("version", _version);

            _settings.Save(writer);

            _title.Save(writer);
            _sections.Save(writer);
            _controls.Save(writer);

            if (_dics != null)
                _dics.Save(writer);

            writer.WriteEndElement();
        }

    }
}
