/*
 * Drives the title block of a report form: the title fields, the optional batch number and the
 * reporting year and month. RenderHTML writes a header with form attributes, an optional error
 * message, one item per field, and the year and month dictionaries. Each field's value comes from
 * the failed post while an input error is shown, and from the user's stored footer otherwise.
 * ParsePostBack checks a posted title into a fresh footer dictionary and collects all problems in
 * one MetaInputException through AddException. Only after the checks does it copy the footer,
 * year, month and desktop object code into the shared UserData. Both methods record a posted
 * isPrevious flag in the context.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Xml;
using Belrenix.Common;

namespace Belrenix.MetaData
{
    public class MetaTitle : IMetaControl, IEnumerable<ITitleItem>
    {
        private List<ITitleItem> _list;
        private MetaForm _form;

        /// <summary>
        /// Exposes the internal list itself, so changes made through it affect what is rendered and
        /// parsed.
        /// </summary>
        public IList<ITitleItem> List
        {
            get { return _list; }
        }

        public bool IsFieldReadOnly(IContext context, UserData data, string field)
        {
            // && binds tighter than ||, so the result is true whenever the user data is read-only.
            // Otherwise it is true only for the object-name field, outside the desktop
            // application, once the object is not being created or already has a nonzero code.
            return !context.Environment.IsDesktopApplication && field == data.ObjName && (!data.IsCreating || data.Obj != 0) || data.IsReadOnly;
        }

        public void RenderHTML(NameValueCollection param, XmlTextWriter writer, IContext context, MetaInputException error)
        {
            if (param["isPrevious"] != null)
                context["prevPeriod"] = param["isPrevious"];

            UserData user = Core.GetUserData(context);
            int count = _list.Count;
            string staticPeriod = context["database"];

            writer.WriteStartElement("header");
            if (context.Environment.Level != SSOLevel.Standalone)
                writer.WriteAttributeString("staticPeriod", "1");
            writer.WriteAttributeString("okud", _form.OKUD);
            writer.WriteAttributeString("name", _form.Name);
            writer.WriteAttributeString("objName", _form.Obj);
            if (!String.IsNullOrEmpty(staticPeriod)) {
                writer.WriteAttributeString("s", staticPeriod);
            }

            // A missing flag is written as Boolean.FalseString, so the attribute is always
            // present.
            if (param["isPrevious"] != null)
                writer.WriteAttributeString("isPrevious", param["isPrevious"]);
            else
                writer.WriteAttributeString("isPrevious", System.Boolean.FalseString);

            if (user.Obj != 0) {
                writer.WriteAttributeString("ko", user.Obj.ToString());
            }

            writer.WriteAttributeString("sectionCount", _form.Sections.CountVisible.ToString());
            if (user.IsReadOnly) {
                writer.WriteAttributeString("readonly", "1");
            }

            if (error != null) {
                writer.WriteStartElement("error-message");

                writer.WriteStartElement("message");
                writer.WriteString(error.Message);
                writer.WriteEndElement();

                writer.WriteEndElement();
            }

            writer.WriteStartElement("list");

            string errMsg;

            // The batch item appears only outside standalone mode for users with a batch, and it
            // comes before the title fields. Its value is the rejected post while errors are
            // shown, otherwise the stored footer value, otherwise empty.
            if (context.Environment.Level != SSOLevel.Standalone && user.HasBatch) {
                writer.WriteStartElement("item");
                writer.WriteAttributeString("name", "batch");
                writer.WriteAttributeString("title", "Пачка");

                string post = "";

                if (error != null && error.IsError) {
                    if (error.CheckCell("", "batch", "", out errMsg))
                    {
                        writer.WriteAttributeString("class", "error-input");
                        writer.WriteAttributeString("comment", errMsg);
                    }
                    post = error.Post["batch"];
                }
                else if (user.Footer.ContainsKey("batch"))
                    post = user.Footer["batch"];

                writer.WriteAttributeString("value", post);

                writer.WriteEndElement();
            }

            for (int i = 0; i < count; i++) {
                writer.WriteStartElement("item");
                ITitleItem item = _list[i];
                writer.WriteAttributeString("name", item.Field);
                writer.WriteAttributeString("title", item.Name);
                bool isReadOnly = IsFieldReadOnly(context, user, item.Field);
                // Read-only fields are rendered as static and never get the dictionary flag, even
                // when they have a dictionary.
                if (isReadOnly) {
                    writer.WriteAttributeString("type", "static");
                }
                if (!isReadOnly && !string.IsNullOrEmpty(item.Dictionary)) {
                    writer.WriteAttributeString("dictionary", "true");
                }

                if (error != null && error.IsError)
                {
                    if (error.CheckCell("", item.Field, "", out errMsg))
                    {
                        writer.WriteAttributeString("class", "error-input");
                        writer.WriteAttributeString("comment", errMsg);
                    }
                    string value = "";

                    // For the locked object-name field, the stored footer value is shown instead
                    // of the post. When the object exists and the form is not MultiKO, the user's
                    // object code replaces that value.
                    if (item.Field == user.ObjName && IsFieldReadOnly(context, user, item.Field)) {
                        if (user.Footer  != null) {
                            user.Footer.TryGetValue(item.Field, out value);
                        }

                        if ((!user.IsCreating || user.Obj != 0) && !user.Form.MultiKO)
                            value = user.Obj.ToString();
                    }
                    else
                    {
                        value = error.Post[item.Field];
                    }

                    writer.WriteAttributeString("value", value);
                }
                else if (user.Footer != null && user.Footer.ContainsKey(item.Field))
                {
                    // When no error is shown, only fields present in the footer get a value
                    // attribute.
                    writer.WriteAttributeString("value", user.Footer[item.Field]);
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            writer.WriteStartElement("dics");

            // One parameter collection is reused for both dictionaries. 'current' holds the year
            // while the year list is rendered, and is then overwritten by a nonzero period before
            // the month list.
            NameValueCollection period = new NameValueCollection();
            if (param != null) {
                period.Add(param);
            }

            if (user.Year != 0) {
                period["current"] = user.Year.ToString();
            }
            
            IMetaDictionary year = _form.GetDictionary(context, "s_god");
            if (year != null) {
                // With no year chosen and a dictionary holding a single entry, that only key is
                // preselected as current.
                if (user.Year == 0 && year.Count == 1) {
                    foreach (string key in year.Keys) {
                        period["current"] = key;
                        break;
                    }
                }
                year.RenderHTML(period, writer, context, error);
            }

            if (user.Period != 0) {
                period["current"] = user.Period.ToString();
            }

            IMetaDictionary month = _form.GetDictionary(context, "s_mes");
            if (month != null) {
                if (user.Period == 0 && month.Count == 1) {
                    foreach (string key in month.Keys) {
                        period["current"] = key;
                        break;
                    }
                }

                month.RenderHTML(period, writer, context, error);
            }

            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        /// <summary>
        /// Creates the exception on the first error with the posted values and that first message,
        /// then appends every later error, so all problems are reported together.
        /// </summary>
        private void AddException(ref MetaInputException exception, NameValueCollection param, string message, string key)
        {
            if (exception == null)
            {
                exception = new MetaInputException(param, message, true);
                exception.AddError("", key, "", message);
            }
            else
            {
                exception.AddError("", key, "", message);
            }
        }

        public bool ParsePostBack(NameValueCollection post, IContext context)
        {
            if (post["isPrevious"] != null)
                context["prevPeriod"] = post["isPrevious"];

            UserData user = Core.GetUserData(context);
            // Read-only data skips all title processing; only the selected section below is still
            // applied.
            if (!user.IsReadOnly)
            {
                long nextKO = 0;
                bool hasError = false;
                MetaInputException exception = null;

                Dictionary<string, string> footer = new Dictionary<string, string>();

                // An empty batch is stored as empty text. A non-integer batch is reported and left
                // out of the footer.
                if (context.Environment.Level != SSOLevel.Standalone && user.HasBatch) {
                    string batch = post["batch"];
                    if (String.IsNullOrEmpty(batch)) {
                        batch = "";
                    }
                    else {
                        int t;
                        if (!int.TryParse(batch, out t)) {
                            AddException(ref exception, post, "Неправильно задана пачка", "batch");
                            hasError = true;
                        }
                    }

                    if (!hasError) {
                        footer.Add("batch", batch);
                    }
                }

                int count = _list.Count;
                for (int i = 0; i < count; i++)
                {
                    ITitleItem item = _list[i];
                    string value = post[item.Field];
                    if (value != null) {
                        value = value.Trim();
                    }
                    // Outside the desktop application, the object-name field of an existing object
                    // keeps its stored footer value. Unless the form is MultiKO, the user's object
                    // code then replaces that value.
                    if (!context.Environment.IsDesktopApplication && item.Field == user.ObjName)
                    {
                        if ((!user.IsCreating || user.Obj != 0) && user.Footer != null)
                        {
                            user.Footer.TryGetValue(item.Field, out value);
                        }
                    }

                    if (!context.Environment.IsDesktopApplication && (!user.IsCreating || user.Obj != 0) && !user.Form.MultiKO)
                    {
                        if (item.Field == user.ObjName)
                        {
                            value = user.Obj.ToString();
                        }
                    }
                    else
                    {
                        long res;
                        // In the desktop application, on a MultiKO form, or while creating a new
                        // object, a posted integer object name becomes the candidate object code.
                        if (item.Field == user.ObjName && Int64.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out res))
                        {
                            nextKO = res;
                        }
                    }

                    if (string.IsNullOrEmpty(value))
                        value = "";

                    // An existing key is overwritten, so a field named like the batch entry
                    // replaces it instead of making Add throw on a duplicate key.
                    if (footer.ContainsKey(item.Field)) {
                        footer[item.Field] = value;
                    }
                    else {
                        footer.Add(item.Field, value);
                    }
                }

                string year = post["year"];
                string month = post["period"];

                hasError = false;
                // In standalone mode both the year and the period must be posted.
                if ((String.IsNullOrEmpty(year) || String.IsNullOrEmpty(month)) && context.Environment.Level == SSOLevel.Standalone)
                {
                    AddException(ref exception, post, "Не установлен отчетный период", "period");
                    hasError = true;
                }

                // -9999 marks "not posted"; TryParse sets 0 on failure, so a value that does not
                // parse gets the marker back.
                int intYear = -9999, intPeriod = -9999;
                bool newYear = false, newMonth = false;

                bool yearChanged = Int32.TryParse(year, NumberStyles.Integer, CultureInfo.InvariantCulture, out intYear);
                bool periodChanged = Int32.TryParse(month, NumberStyles.Integer, CultureInfo.InvariantCulture, out intPeriod);
                if (!yearChanged)
                    intYear = -9999;
                if (!periodChanged)
                    intPeriod = -9999;

                // IsChangeYear and IsChangePeriod narrow the flags to real changes. Only then are
                // the report-existence and period checkers consulted, each only if the factory
                // provides it, and the period checker runs only when no existing report was found.
                if (!hasError && (yearChanged || periodChanged))
                {
                    yearChanged &= user.IsChangeYear(intYear);
                    periodChanged &= user.IsChangePeriod(intPeriod);

                    if (yearChanged || periodChanged)
                    {
                        IAbstractFactory fabric = context.Environment.Factory;

                        if (fabric.IsProduct<IReportChecker>())
                        {
                            IReportChecker checker = fabric.Create<IReportChecker>(context);
                            if (checker.CheckExists(intYear, intPeriod))
                            {
                                AddException(ref exception, post, "Отчет за указанный период уже существует", "period");
                                hasError = true;
                            }
                        }

                        if (!hasError && fabric.IsProduct<IPeriodChecker>())
                        {
                            IPeriodChecker checker = fabric.Create<IPeriodChecker>(context);

                            string error;
                            if (checker != null && !checker.CheckPeriod(intYear, intPeriod, out error)){
                                AddException(ref exception, post, error, "period");
                                hasError = true;
                            }
                        }

                        // The flags are set whenever a value was posted; applying them waits until
                        // after the error check below.
                        newYear = intYear != -9999;
                        newMonth = intPeriod != -9999;
                    }
                    else
                    {
                        // When neither value counts as a change, a posted value that still differs
                        // from the stored one is taken without running the checkers.
                        if (intYear != -9999 && user.Year != intYear)
                            newYear = true;

                        if (intPeriod != -9999 && user.Period != intPeriod)
                            newMonth = true;
                    }
                }

                // Outside standalone mode, every dictionary field except the form's object field
                // must hold a key known to its dictionary. Every item field was already added to
                // the footer, so the lookup cannot miss.
                if (context.Environment.Level != SSOLevel.Standalone) {
                    foreach (ITitleItem item in _list) {
                        if (!String.IsNullOrEmpty(item.Dictionary) && item.Field != _form.Obj) {
                            string value = footer[item.Field];
                            if (!(user.CheckDicKey(context, item.Dictionary, value))) {
                                AddException(ref exception, post, "Некорректное значение поля", item.Field);
                            }
                        }
                    }
                }

                if (exception == null || !exception.IsError)
                {
                    // On MultiKO forms or while creating, the footer is checked against existing
                    // objects with CheckNotExists. A false answer ends the post-back with false
                    // and nothing applied. An engine exception becomes an error on the object-name
                    // field.
                    if (user.Form.MultiKO || user.IsCreating)
                    {
                        try
                        {
                            if (!user.CheckNotExists(context, footer))
                            {
                                return false;
                            }
                        }
                        catch (MetaDataEngineException ex)
                        {
                            AddException(ref exception, post, ex.Message, user.ObjName);
                        }
                    }
                }

                // The collected errors are thrown here, before any change to UserData, so a
                // rejected post leaves the stored title as it was.
                if (exception != null && exception.IsError)
                    throw exception;

                if (newYear)
                    user.Year = intYear;

                if (newMonth)
                    user.Period = intPeriod;

                // Merges rather than replaces, so stored footer keys that were not posted in this
                // title keep their values.
                foreach (string key in footer.Keys)
                {
                    if (user.Footer.ContainsKey(key))
                        user.Footer[key] = footer[key];
                    else
                        user.Footer.Add(key, footer[key]);
                }

                // In the desktop application the object code always follows the post, and falls to
                // 0 when no integer object name was posted.
                if (context.Environment.IsDesktopApplication) {
                    user.Obj = nextKO;
                }
            }

            // The selected section is applied even for read-only data; a non-integer value returns
            // false.
            if (post["selectedSection"] != null) {
                if (Int32.TryParse(post["selectedSection"], NumberStyles.Integer, CultureInfo.InvariantCulture, out int sect)) {
                    user.Section = sect;
                }
                else {
                    return false;
                }
            }

            return true;
        }

        public MetaTitle(ITitleItemCollection collection, MetaForm form)
        {
            _form = form;

            // Copies the item references into a private list, so later changes to the source
            // collection do not affect this title.
            _list = new List<ITitleItem>();
            foreach (ITitleItem item in collection)
                _list.Add(item);
        }

        #region IEnumerable<ITitleItem> Members

        public IEnumerator<ITitleItem> GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
