using System;
using Belrenix.Common.DB;
using Belrenix.Common;
using System.Data;
using System.Globalization;

namespace Belrenix.MetaData.DB
{
    /// <summary>
    /// Доступ к метаданным формы, хранящимся в БД.
    /// </summary>
    public class DBForm : DBObject, IForm, IFormDescription
    {
        #region private
        [DBBind]
        int _idf;

        [DBBind]
        string _name;

        [DBBind]
        string _obj;

        [DBBind]
        int _multy_ko;

        [DBBind]
        string _OKUD;

        [DBBind]
        string _idpName;

        [DBBind]
        short _idp;

        [DBBind]
        string _wh;

        [DBBind]
        string _prilObj;

        private long _formCode;

        #endregion

        #region IFormDescription Members

        /// <summary>
        /// Возвращает код формы.
        /// </summary>
        public long FormCode
        {
            get
            {
                // Computed once and cached; zero marks it as not computed yet. A non-numeric OKUD
                // leaves the prefix as 0.
                if (_formCode == 0)
                {
                    long formCode = 0;
                    int formPref;
                    if (int.TryParse(_OKUD, NumberStyles.Integer, CultureInfo.InvariantCulture, out formPref))
                    {
                        formCode = formPref;
                    }
                    // Packs OKUD, the last three digits of _idf and _idp into one number: OKUD
                    // 609, _idf 1234, _idp 5 give 609234005. _idp above 999 spills into the digits
                    // before it.
                    formCode *= 1000;
                    formCode += _idf % 1000;
                    formCode *= 1000;
                    formCode += _idp;
                    _formCode = formCode;
                }
                return _formCode;
            }
        }

        /// <summary>
        /// Возвращает внутренний код формы.
        /// </summary>
        public int Code
        {
            get { return _idf; }
        }

        /// <summary>
        /// Возвращает название формы.
        /// </summary>
        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Возвращает код учреждения форм.
        /// </summary>
        public string Obj
        {
            get { return _obj; }
        }

        /// <summary>
        /// Возвращает код ОКУД.
        /// </summary>
        public string OKUD
        {
            get { return _OKUD; }
        }

        /// <summary>
        /// Возвращает признак возможности работы с формой сразу по нескольким территориям.
        /// </summary>
        public bool MultiKO
        {
            get { return _multy_ko != 0; }
        }

        /// <summary>
        /// Возвращает название программы для обработки формы.
        /// </summary>
        public string Idp_name
        {
            get
            {
                if (string.IsNullOrEmpty(_idpName))
                {
                    return "pr_main";
                }
                return _idpName;
            }
        }

        /// <summary>
        /// Возвращает код формы в программе.
        /// </summary>
        public int Idp
        {
            get { return _idp; }
        }

        /// <summary>
        /// Возвращает шифр работы.
        /// </summary>
        public string Shifr
        {
            get { return ((IDBContext)Context).WorkCode; }
        }

        /// <summary>
        /// Дата актуализации.
        /// </summary>
        public DateTime Date
        {
            get { return DateTime.Now; }
        }

        /// <summary>
        /// Варианты утверждения формы (если не пустой, то множество значений показателей, разделенных ';').
        /// </summary>
        public string WH
        {
            get
            {
                if (_wh != null)
                {
                    return _wh.Trim();
                }
                return _wh;
            }
        }

        /// <summary>
        /// Приложения формы (если не пустой, то множество кодов приложений в таблице frm_obj_prl, разделенных с ';').
        /// </summary>
        public string PrilObj
        {
            get
            {
                if (_prilObj != null)
                {
                    return _prilObj.Trim();
                }
                return _prilObj;
            }
        }

        #endregion

        public DBForm(Common.IContext context)
            : base(context)
        {
        }

        public DBForm(Common.IContext context, IDataRecord record)
            : base(context, record)
        {
        }

        private MetaForm m_form;
        /// <summary>
        /// Возвращает объект, определяющий метаданные формы
        /// </summary>
        public MetaForm Form
        {
            get
            {
                if (m_form == null)
                {
                    // Double-checked so only one thread builds and reads the MetaForm.
                    lock (this)
                    {
                        if (m_form != null)
                        {
                            return m_form;
                        }
                        MetaForm form = new MetaForm();
                        form.ReadData(this);
                        m_form = form;
                        return m_form;
                    }
                }
                return m_form;
            }
        }

        public IFormSettings Settings
        {
            get { return null; }
        }

        public ISectionCollection Sections
        {
            get { return new DBSectionCollection(Context, _idf, FormCode); }
        }

        public IControlCollection Controls
        {
            get
            {
                return new DBControlCollection(Context, _idf, FormCode);
            }
        }

        public ITitleItemCollection Title
        {
            get { return new DBTitleItemCollection(Context, _idf, FormCode); }
        }

        /// <summary>
        /// The version is today's date, so it changes every day.
        /// </summary>
        public string Version
        {
            get { return DateTime.Now.ToString("dd-MM-yyyy"); }
        }

        public string FormatVersion
        {
            get { return MetaForm.CurrentFormatVersion.ToString(); }
        }

    }
}
