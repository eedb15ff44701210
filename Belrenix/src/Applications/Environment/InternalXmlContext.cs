using System;
using System.Collections.Generic;
using System.Text;

using Belrenix.Common;
using Belrenix.Common.Xml;
using System.Collections.Specialized;
using System.Xml;
using System.IO;
using Belrenix.MetaData.XML;
using System.Windows.Forms;
using Belrenix.MetaData;
using Belrenix.Applications.Environment.XML;

namespace Belrenix.Applications.Environment
{
    class InternalXmlContext : Common.IXmlContext
    {
        private bool _shadowCopy;

        /// <summary>
        /// Признак работы лоадера.
        /// </summary>
        public bool ShadowCopy
        {
            get
            {
                return _shadowCopy;
            }
            set
            {
                _shadowCopy = value;
            }
        }

        #region Environment

        private NameValueCollection _params = new NameValueCollection();

        private InternalEnvironment _env;

        private InternalSession _session;

        /// <summary>
        /// Текущий файл.
        /// </summary>
        private Stream _file;
        
        #endregion

        public XmlReader GetReader(string fileName)
        {
            XmlTextReader reader = new XmlTextReader(fileName);
            reader.XmlResolver = null;

            return reader;
        }

        public XmlWriter GetWriter(string fileName)
        {
            return new XmlTextWriter(fileName, Encoding.UTF8);
        }

        public XmlReader DefaultReader
        {
            get
            {
                // work with the file document
                if (_file != null)
                {
                    // создание документа
                    // необходимо указывать, что не надо закрывать поток
                    _file.Position = 0;
                    XmlReaderSettings settings = new XmlReaderSettings();
                    settings.CloseInput = false;
                    // settings is not passed to Create, so CloseInput=false does not take effect
                    // here.
                    return XmlReader.Create(_file);
                }
                return null;
            }
        }

        public XmlWriter DefaultWriter
        {
            get 
            {
                if (_file != null)
                {
                    _file.Position = 0;
                    // The stream is truncated before writing, so a shorter document leaves no
                    // trailing bytes from the previous content.
                    _file.SetLength(0);
                    return new XmlReportWriter(_file, this);
                }
                return null;
            }
        }

        public IEnumerable<IXmlFile> GetXmlFilesList(string tag)
        {
            IEnumerable<IXmlFile> items = _env.FileManager.GetList(tag);

            // For metaForm, files are grouped by their "code" attribute and only the first file of
            // each code is returned. Files without a code are dropped from the result.
            if (tag == "metaForm")
            {
                Dictionary<string, List<IXmlFile>> dict = new Dictionary<string, List<IXmlFile>>();
                
                string val;
                List<IXmlFile> files;
                foreach (IXmlFile file in items)
                {
                    if (file.Attributes.TryGetValue("code", out val))
                    {
                        if (dict.ContainsKey(val))
                        {
                            dict[val].Add(file);
                        }
                        else
                        {
                            files = new List<IXmlFile>();
                            files.Add(file);
                            dict.Add(val, files);
                        }
                    }
                }
                
                StringBuilder sb = new StringBuilder("Обнаружены следующие дублирующиеся формы:\r\n");

                int fileCount;
                IXmlFile item;
                bool errorsFound = false;
                List<IXmlFile> result = new List<IXmlFile>();
                foreach (List<IXmlFile> filesList in dict.Values)
                {
                    fileCount = filesList.Count;
                    for (int i = 0; i < fileCount; i++)
                    {
                        item = filesList[i];
                        if (i == 0)
                        {
                            result.Add(item);
                        }
                        else
                        {
                            // The file that is kept is listed only once, when the first duplicate
                            // of its code is found.
                            if (i == 1)
                            {
                                IXmlFile file = filesList[0];
                                sb.AppendFormat("Идентификатор: {0}, Название: {1}, Файл: {2}.xml (Используется).\r\n",
                                    file.Attributes["code"],
                                    file.Attributes["name"],
                                    file.Name);
                            }
                            
                            sb.AppendFormat("Идентификатор: {0}, Название: {1}, Файл: {2}.xml  (Не используется).\r\n",
                                item.Attributes["code"],
                                item.Attributes["name"],
                                item.Name);
                            errorsFound = true;
                        }
                    }
                }

                if (errorsFound)
                {
                    sb.Append("\r\nЧтобы в дальнейшем не получать это сообщение, удалите дублирующиеся формы.");
                    // Shown on every call that finds duplicates, until the extra files are
                    // deleted.
                    MessageBox.Show(sb.ToString(), "Ошибка");
                }

                return result;
            }

            return items;
        }

        private UserData Data
        {
            get
            {
                return (UserData)_session["UserData"];
            }
        }

        
        #region работа с файлом данных. Открытие, сохранение, закрытие

        public InternalXmlContext(InternalEnvironment env, InternalSession session)
        {
            _env = env;
            _session = session;

            // параметры
            _params["UserData"] = "UserData";

        }
        
        /// <summary>
        /// Открывает файл.
        /// Проходит проверку полноты данных. Выдает исключение если не хватает полей.
        /// </summary>
        public void Open(Stream file)
        {
            _session.File = file;
            _file = file;

            // загрузка файла
            UserData data = Data;
            if (data != null)
                try
                {
                    data.ReadData(this);
                }
                catch (MetaDataEngineException ex)
                {
                    MessageBox.Show(string.Format("Не удалось открыть файл. Ошибкa:\r\n{0}", ex.Message), "Ошибка");
                    _file.Close();
                    _file = null;
                    _session.File = null;
                }
        }

        /// <summary>
        /// Имя файла по умолчанию.
        /// </summary>
        public string DefaultName
        {
            get
            {
                UserData data = Data;

                string suffix = "";
                if (data.Footer != null)
                {
                    // SortedDictionary orders the footer keys, so the name suffix is the same
                    // however the footer was filled. For example, keys a="1.2" and b="x_y" give
                    // the suffix "_1-2_x-y".
                    SortedDictionary<string, string> dict = new SortedDictionary<string, string>(data.Footer);                    
                    string s;
                    foreach (string key in dict.Keys)
                        if (key != data.Form.Obj)
                        {
                            // Names, posts and phone are left out of the file name, and so are
                            // empty values.
                            switch (key)
                            {
                                case "name":
                                case "leader_fio":
                                case "responsible_post":
                                case "responsible_fio":
                                case "phone":
                                    break;
                                default:
                                    s = dict[key];
                                    if (!string.IsNullOrEmpty(s))
                                        suffix += "_" + s.Replace('_', '-').Replace('.', '-');
                                    break;

                            }
                            
                        }
                }
                
                MetaForm metaForm = data.Form;

                // Pattern: OKUD_Idf_IDP_Obj_Year_Period followed by the footer suffix, then .xml.
                return string.Format("{0}_{1}_{2}_{3}_{4}_{5}{6}.xml", metaForm.OKUD, metaForm.Idf, 
                    metaForm.IDP, data.Obj, data.Year, data.Period, suffix);
            }
        }

        public void SetFile(Stream file)
        {
            _session.File = file;
            _file = file;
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
        public string FileName { 
            get{
                FileStream f = _file as FileStream;
                if (f != null)
                {
                    // Returns an empty string for streams that are not files, for example memory
                    // streams.
                    return Path.GetFileName(f.Name);
                }
                return "";
            }
        }
        
        #endregion

        public IEnvironment Environment
        {
            get { return _env; }
        }

        public ISession Session
        {
            get { return _session; }
        }

        public bool FormAllowSign
        {
            get
            {
                return Data!=null && Data.Form.AllowSign;
            }
        }

        public string this[string key]
        {
            get
            {
                return _params[key];
            }
            set
            {
                _params[key] = value;
            }
        }

        public void Dispose()
        {
        }
    }
}
