/*
 * Lists the stored reports for a chosen form and loads or creates the report data a user works on,
 * keeping it in the session. RenderHTML and ParsePostBack both require that selform parses as a
 * number, names a known form and passes any FormChecker in the session. ParsePostBack then creates
 * new data or loads the posted year and period, and registers it through AddUserData.
 * GetPreviousReport steps back one period using the s_mes dictionary codes and returns that report
 * only when it was saved.
 */
using System;
using System.Xml;
using Belrenix.Common;
using System.Collections.Specialized;
using Belrenix.MetaData.XML;
using System.Globalization;
using Belrenix.Common.DB;

namespace Belrenix.MetaData.DBXML
{
    /// <summary>
    /// Хранилище данных - объект который содержит все предусмотренные отчеты.
    /// Выводит данные на страницу, работает как расширение бланка при работе с данными.
    /// </summary>
    public class DBXmlReportStorage : DBList<DBXmlReportDescription>, IReportStorage, IMetaControl
    {
        #region private
        /// <summary>
        /// Written by RenderHTML and ParsePostBack from the posted selform; TryParse sets it to 0
        /// when parsing fails.
        /// </summary>
        [DBBind]
        private long _form;

        [DBBind]
        private long _obj;

        IContext _context;
        #endregion

        public DBXmlReportStorage(IContext context) : base(context)
        {
            // The (long) cast unboxes, so the session UserCode must be a boxed long; a null or a
            // value of another type throws here.
            _obj = (long)context.Session["UserCode"];
            _context = context;
        }

        protected override bool CacheAll
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Finds mes among the ordered period codes and moves to the one before it. Stepping back
        /// from the first code wraps to the last and lowers the year. For example, with keys
        /// {"1","2","3","4"}, god 5 and mes 1, the index is 0, so i becomes 3, god becomes 4 and
        /// mes becomes 4. If the period is not found or the key is not numeric, both values are
        /// reset to 0.
        /// </summary>
        private void GetPreviousPeriod(ref int god, ref int mes, string[] keys)
        {
            int i = Array.IndexOf(keys, mes.ToString());
            if (i < 0)
            {
                god = 0;
                mes = 0;
                return;
            }
            if (i == 0)
            {
                i = keys.Length - 1;
                god -= 1;
            }
            else
            {
                --i;
            }
            if (!int.TryParse(keys[i], NumberStyles.Integer, CultureInfo.InvariantCulture, out mes))
            {
                mes = 0;
                god = 0;
            }
        }

        /// <summary>
        /// Before building new data, reuses any UserData already in the session whose form code,
        /// year and period match. In that case the session object is returned as is and nothing is
        /// read again. Otherwise it reads a fresh DBXmlUserData for the current user.
        /// </summary>
        private UserData LoadData(short year, short period, long form)
        {
            foreach (string udname in _context.Session.Keys)
            {
                UserData ud = _context.Session[udname] as UserData;
                if (ud != null && ud.Form != null && ud.Form.Kod == form && ud.Year == year && ud.Period == period)
                {
                    return ud;
                }
            }
            // This object is not stored in the session here; ParsePostBack does that through
            // AddUserData.
            DBXmlUserData newData = new DBXmlUserData(_context.Session, true);
            newData.Obj = _obj;
            newData.SetForm(MetaDataEngine.GetFormCode(_context, form.ToString()));
            newData.Year = year;
            newData.Period = period;
            newData.ReadData(_context);
            return newData;
        }

        /// <summary>
        /// Returns null when there is no current user data. It also returns null for DBXmlUserData
        /// that is not IsSaved, so a freshly read empty object does not count as a previous report.
        /// Other UserData types found in the session are returned unchanged.
        /// </summary>
        public UserData GetPreviousReport()
        {
			var data = Core.GetUserData(_context, false);
			if (data == null)
			{
				return null;
			}
            int god = data.Year;
            int mes = data.Period;
            IMetaDictionary dic = data.Form.GetDictionary(_context, "s_mes");
            // If the current period is not in the dictionary, god and mes become 0 and LoadData is
            // called for year 0, period 0.
            GetPreviousPeriod(ref god, ref mes, dic.GetCodes());
            var ud = LoadData((short)god, (short)mes, data.Form.Kod);
            var dbData = ud as DBXmlUserData;
            if (dbData != null)
            {
                if (!dbData.IsSaved)
                {
                    return null;
                }
                return dbData;
            }
            else
            {
                return ud;
            }
        }

        #region Рендер бланка
        /// <summary>
        /// Выводит данные в XML формате для последующего конвертирования в HTML
        /// </summary>
        public void RenderHTML(System.Collections.Specialized.NameValueCollection param, XmlTextWriter writer, IContext context, MetaInputException error)
        {
            string sform = param["selform"];
            
            writer.WriteStartElement("reports");
           
            if (long.TryParse(sform, NumberStyles.Integer, CultureInfo.InvariantCulture, out _form))
            {
                // Reformatting normalizes the text, so "007" becomes "7" before the forms lookup
                // and the checker.
                sform = _form.ToString();

                bool showReports = true;
				if (!MetaDataEngine.Forms.ContainsKey(sform, context))
				{
                    showReports = false;
                }
                // A FormChecker in the session can reject the form; without one, any known form is
                // shown.
                IFormChecker formChecker = context.Session["FormChecker"] as IFormChecker;
                if (formChecker != null)
                {
                    if (!formChecker.CheckForm(_form))
                        showReports = false;
                }
                if (showReports)
                {
                    writer.WriteAttributeString("obj", context.Session["UserCode"].ToString());
                    writer.WriteAttributeString("name", context.Session["UserName"].ToString());
                    writer.WriteAttributeString("form", _form.ToString());
                    IMetaDictionary dicmes = MetaDataEngine.Forms.GetForm(sform, context).Form.GetDictionary(context, "s_mes");
                    foreach (var desc in this)
                    {
                        writer.WriteStartElement("report");
                        writer.WriteAttributeString("form", desc.FormCode.ToString());
                        writer.WriteAttributeString("god", desc.God.ToString());
                        writer.WriteAttributeString("periodCode", desc.Period.ToString());
                        string periodName=null;
                        // periodName falls back to the period code when the dictionary lookup
                        // throws, and stays null when the form has no s_mes dictionary.
                        if(dicmes!=null)
                        {
                            try
                            {
                                periodName=dicmes[desc.Period.ToString()].Value;
                            }
                            catch
                            {
                                periodName=desc.Period.ToString();
                            }
                        }
                        writer.WriteAttributeString("periodName", periodName);
                        writer.WriteAttributeString("statusCode", desc.Status.ToString());
                        writer.WriteAttributeString("statusName", desc.StatusName);
                        writer.WriteAttributeString("obj", desc.Obj.ToString());
                        writer.WriteAttributeString("dt", desc.Date.ToString());
                        writer.WriteEndElement();
                    }
                }
            }
            writer.WriteEndElement();
        }
        #endregion

        #region Парсинг    
        /// <summary>
        /// Returns false without touching the session when selform is not a number, the form is
        /// unknown or rejected by the checker, or neither create nor both god and period are
        /// posted.
        /// </summary>
        public bool ParsePostBack(System.Collections.Specialized.NameValueCollection post, IContext context)
        {
            string sform = post["selform"];
            if (!long.TryParse(sform, NumberStyles.Integer, CultureInfo.InvariantCulture, out _form))
            {
                return false;
            }
            sform = _form.ToString();
			if (!MetaDataEngine.Forms.ContainsKey(sform, context))
			{
                return false;
            }
            IFormChecker formChecker = context.Session["FormChecker"] as IFormChecker;
            if (formChecker != null)
            {
                if (!formChecker.CheckForm(_form))
                    return false;
            }
            // Any non-empty create value starts a new report for the current user; god and period
            // are ignored.
            if (!string.IsNullOrEmpty(post["create"]))
            {
                DBXmlUserData data = new DBXmlUserData(context.Session);
                data.Obj = _obj;
                MetaForm form = MetaDataEngine.GetFormCode(context, sform);
                data.SetForm(form);
                AddUserData(context, data);
                string name = (string)context.Session["UserName"];
                if (!string.IsNullOrEmpty(name))
                {
                    data.Footer.Add("name", name);
                }
                data.Footer.Add(data.ObjName, data.Obj.ToString());
                return true;
            }
            else
            {
                string sgod = post["god"];
                string speriod = post["period"];
                if (!string.IsNullOrEmpty(sgod) && !string.IsNullOrEmpty(speriod))
                {
                    short god, period;
                    // Year and period must fit in a short, so a posted 40000 fails parsing and
                    // returns false.
                    if (!short.TryParse(sgod, NumberStyles.Integer, CultureInfo.InvariantCulture, out god))
                    {
                        return false;
                    }
                    if (!short.TryParse(speriod, NumberStyles.Integer, CultureInfo.InvariantCulture, out period))
                    {
                        return false;
                    }
                    UserData data = LoadData(god, period, _form);
                    AddUserData(context, data);
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// The session holds the data object under its own name, while the context keeps only that
        /// name under UserData.
        /// </summary>
        private void AddUserData(IContext context, UserData data)
        {
            context.Session[data.Name] = data;
            context["UserData"] = data.Name;
        }
        #endregion       
    }
}
