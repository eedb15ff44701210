/*
 * Holds one form's metadata, filled once by ReadData from an IForm: header values, settings flags,
 * title cells, sections, control rules and dictionaries. RenderHTML writes the user's current
 * section and its navigation as XML, using user data obtained from Core. ParsePostBack applies a
 * posted page, moves between sections and runs check, save or copy. Control rules are prepared
 * once, either on a background thread started by CompileRules or on demand inside CheckData, and
 * then run by CheckData. FindCell resolves rendered cell IDs through the object number registry
 * kept by GetObjectIndex, and GetDictionary looks up a cell's dictionary in the form's cache or in
 * the database.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading;
using System.Xml;
using Belrenix.Common;

using St.Controls;

using Belrenix.MetaData.DB;
using Belrenix.MetaData.Controls;

namespace Belrenix.MetaData
{
    /// <summary>
    /// Класс метаданных бланка. 
    /// </summary>
    public class MetaForm : IMetaControl
    {
        /// <summary>
        /// Gives each distinct object a 1-based number, keeps 0 for null, and returns the same
        /// number on later calls. FindCell turns these numbers back into sections and rows through
        /// GetObjectByIndex.
        /// </summary>
        internal Int32 GetObjectIndex(Object obj)
        {
            if (obj == null)
                return 0;

            Int32 res;
            // This first read takes the lock too, as another thread may be adding under it.
            bool known;
            lock (_syncObject)
                known = _objectCodes.TryGetValue(obj, out res);
            if (!known)
            {
                // The lookup is repeated inside the lock, so two threads that both missed the
                // first lookup do not add the same object twice.
                lock (_syncObject)
                {
                    if (!_objectCodes.TryGetValue(obj, out res))
                    {
                        _listObjects.Add(obj);
                        // The count after adding becomes the new number. The first object gets 1
                        // and sits at _listObjects[0].
                        res = _listObjects.Count;
                        _objectCodes.Add(obj, res);
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Reverses GetObjectIndex. An index of 0 gives null, and n reads _listObjects[n-1]. A
        /// negative number, or one never handed out, makes the list throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        internal Object GetObjectByIndex(Int32 index)
        {
            if (index == 0)
                return null;

            return _listObjects[index-1];
        }
		
		/// <summary>
		/// Both structures stay in step: the object at _listObjects[n-1] maps to n in _objectCodes.
		/// Additions are made under _syncObject.
		/// </summary>
		Dictionary<Object, Int32> _objectCodes = new Dictionary<object, int>();
        List<Object> _listObjects = new List<object>();
        Object _syncObject = new Object();
        
        /// <summary>
        /// Признак возможности подписи бланка.
        /// </summary>
        public Boolean AllowSign
        {
            // Signing is allowed unless ReadSettings found "false" under the sign key.
            get { return !_restrictSign; }
        }

        /// <summary>
        /// Признак возможности сохранения бланка как черновика.
        /// </summary>
        public Boolean AllowDraft
        {
            // Drafts are allowed unless ReadSettings found "false" under the draft key.
            get { return !_restrictDraft; }
        }

        /// <summary>
        /// Признак типа валидации формы.
        /// </summary>
        public FormValidationType ValidationType
        {
            // Keeps the enum's default value unless the settings name always, prompt or skip.
            get { return _validationType; }
        }

        /// <summary>
        /// Коллекция ячеек заголовка.
        /// </summary>
        public MetaCellCollection TitleCells
        {
            get { return _titleCells; }
        }

        /// <summary>
        /// Код периодичности.
        /// </summary>
		public int IDP
		{
            get { return _idp; }
		}
        /// <summary>
        /// Шифр бланка.
        /// </summary>
        public String WH
        {
            get { return _wh; }
        }

        /// <summary>
        /// Шифр бланка.
        /// </summary>
        public String Shifr
        {
            get
            {
                return _shifr;
            }
        }
        /// <summary>
        /// Код бланка.
        /// </summary>
		public int Idf
		{
			get
			{
				return _idf;
			}
		}

        /// <summary>
        /// Периодичность переводимая.
        /// </summary>
        public String IDPeriod
        {
            get { return _idPeriod; }
        }

        /// <summary>
        /// Код формы.
        /// </summary>
        public long Kod
        {
            get { return m_kod; }
        }

        /// <summary>
        /// Наименование формы.
        /// </summary>
        public String Name
        {
            get { return m_name; }
        }

        /// <summary>
        /// Объект (проект) формы.
        /// </summary>
        public String Obj 
        {
            get { return m_obj; }
        }

        /// <summary>
        /// Код ОКУД.
        /// </summary>
        public String OKUD
        {
            get { return _OKUD; }
        }
        /// <summary>
        /// Дата.
        /// </summary>
        public DateTime Date
        {
            get { return _dt; }
        }

        /// <summary>
        /// Коллекция разделов.
        /// </summary>
        public MetaSectionCollection Sections
        {
            get { return _sections; }
        }

        /// <summary>
        /// Признак поддрежки мультиконсолидации.
        /// </summary>
        public Boolean MultiKO
        {
            get { return _multiKO; }
        }

        public String Version
        {
            get
            {
                return _version;
            }
        }

        public String FormatVersion
        {
            get
            {
                return _formatVersion;
            }
        }

        /// <summary>
        /// Создает новый экземпляр MetaForm.
        /// </summary>
        internal MetaForm()
        {
            // Both collections are created before ReadData and receive this form.
            _sections = new MetaSectionCollection(this);
            _fullForm = new MetaFullForm(this);
        }

        /// <summary>
        /// Reads the optional sign, draft and validation settings. When the form has no settings
        /// object, all three fields keep their defaults.
        /// </summary>
        private void ReadSettings(IForm form)
        {
            IFormSettings settings = form.Settings;
            if (settings != null)
            {
                String value = settings["sign"];
                // A null value becomes "" and is compared trimmed and lower-cased, so " TRUE "
                // counts as true. Any other value leaves the flag unchanged.
                switch((value??"").Trim().ToLower())
                {
                    case "true":
                        _restrictSign = false;
                        break;
                    case "false":
                        _restrictSign = true;
                        break;
                }
                value = settings["draft"];
                switch ((value??"").Trim().ToLower())
                {
                    case "true":
                        _restrictDraft = false;
                        break;
                    case "false":
                        _restrictDraft = true;
                        break;
                }

                value = settings["validation"];
                switch ((value??"").Trim().ToLower())
                {
                    case "always":
                        _validationType = FormValidationType.Always;
                        break;
                    case "prompt":
                        _validationType = FormValidationType.Prompt;
                        break;
                    case "skip":
                        _validationType = FormValidationType.Skip;
                        break;
                }
            }
        }

        /// <summary>
        /// Ячейка, соответствующая текущему году;
        /// </summary>
        public MetaCell GodCell
        {
            get { return _godCell; }
        }

        /// <summary>
        /// Ячейка, соответствующая текущему месяцу;
        /// </summary>
        public MetaCell MesCell
        {
            get { return _mesCell; }
        }

        /// <summary>
        /// Copies the header values first, then builds the title cells, sections, controls and
        /// dictionary cache, in that order. RenderHTML, FindCell and GetDictionary depend on what
        /// is built here.
        /// </summary>
        internal void ReadData(IForm form)
        {
            m_kod = form.FormCode;
            m_name = form.Name;
            m_obj = form.Obj;
            _OKUD = form.OKUD;
            _idPeriod = form.Idp_name;
            _idp = form.Idp;
            _idf = form.Code;
            _shifr = form.Shifr;
            _dt = form.Date;
            _multiKO = form.MultiKO;
            _wh = form.WH;
            _version = form.Version;
            _formatVersion = form.FormatVersion;
            ReadSettings(form);
            
            // Title cells start with the year and month surrogates; RenderHTML later asks for
            // these as s_god and s_mes. One further surrogate is added for each title item that
            // names a dictionary. Every cell is keyed by its rendered name.
            _titleCells = new MetaCellCollection(null);
            
            _godCell = new MetaCellSurrogate("s_god", "s_god", 1, null, this);
            _titleCells.Add(_godCell.GetRenderedName(), _godCell);
            
            _mesCell = new MetaCellSurrogate("s_mes", "s_mes", 1, null, this);
            _titleCells.Add(_mesCell.GetRenderedName(), _mesCell);

            _metaTitle = new MetaTitle(form.Title, this);
            // Title reads _metaTitle, so the assignment on the line above must come before this
            // loop.
            foreach (ITitleItem title in Title)
            {
                if (!String.IsNullOrEmpty(title.Dictionary))
                {
                    MetaCellSurrogate item = new
                        MetaCellSurrogate(title.Dictionary, title.Dictionary, 1, null, this);
                    _titleCells.Add(item.GetRenderedName(), item);
                }
            }

            MetaSection metaSection;
            foreach (ISection section in form.Sections)
            {
                // Each section is added under its code and only then filled from the source
                // section by Set.
                metaSection = new MetaSection(section.Code, this);
                _sections.Add(section.Code, metaSection);
                metaSection.Set(section);
            }

            
            StControl control;
            foreach (IControl item in form.Controls)
            {
                // The rules are only wrapped here; they are prepared later by
                // BackGroundCompileRules.
                control = new StControl(item.ID, item.Name, item.Rule, item.Condition,
                    item.Period, item.Delta, item.Drob);
                _controls.Add(control);
            }

            // Only forms that also implement IDicCache bring dictionaries, keyed by ID.
            // Dictionary.Add throws ArgumentException on a repeated ID. Other forms leave
            // _dicCache empty.
            if (form is IDicCache)
            {
                foreach (IMetaDictionary item in ((IDicCache)form).Dics)
                {
                    _dicCache.Add(item.ID, item);
                }
            }
        }
		
        /// <summary>
        /// Prepares every control on a low-priority background thread and sets _compiled only at
        /// the end, so calls made before it finishes can start more threads; these wait on the
        /// lock and find the rules prepared.
        /// </summary>
        void BackGroundCompileRules()
        {
		// Locking on _controls makes preparation run once. A second caller blocks until the first
		// has finished and then returns at the _compiled check.
		lock (_controls)
		{
			if (_compiled)
				return;
			Int32 count = _controls.Count;
			// One engine and one MetaFormInfo over this form serve every control in the loop.
			Engine engine = new Engine(St.Controls.Processor.Context.UserContext.BaseContext);
			MetaFormInfo info = new MetaFormInfo(this);

			for(Int32 i=0;i<count;i++)
			{
				engine.Prepare(_controls[i], info);
			}

			_compiled = true;
		}
        }

        /// <summary>
        /// Откомпилировать правила контроля формы.
        /// </summary>
        public void CompileRules()
		{
            // The flag is read here without the lock, so a thread can still start while another
            // one is preparing the rules. Such a thread returns at the check inside
            // BackGroundCompileRules.
            if (!_compiled)
			{
				Thread thread = new Thread(BackGroundCompileRules);

				// As a background thread it does not keep the process alive, and at lowest
				// priority it yields to request handling.
				thread.Priority = ThreadPriority.Lowest;
				thread.IsBackground = true;
				thread.Start();
            }
        }

        /// <summary>
        /// Runs every control rule over the user's data and throws a MetaInputException listing the
        /// failed rules. data.Clear stays false unless the check passes.
        /// </summary>
        private void CheckData(IContext context, UserData data)
        {
            data.Clear = false;
            // The rules must be prepared before they run: this waits for the background
            // compilation, or prepares them here when it has not started.
            BackGroundCompileRules();
            Engine engine = new Engine(St.Controls.Processor.Context.UserContext.BaseContext);
            ControlContext controlContext = new ControlContext(data, context);
    		St.Controls.Processor.Protocol protocol = new St.Controls.Processor.Protocol();
            Boolean calcErrors = false;
    		
			// A UserDataException from one rule is caught so the remaining rules still run. It
			// only switches the message heading and sets addControlInfo.
			foreach (StControl control in _controls)
			{
				try
				{
					engine.Calculate(controlContext, protocol, control);
				}
				catch (UserDataException)
				{
					calcErrors = true;
				}
			}

            MetaInputException exc = null;
            // The exception is created with the first protocol row, its heading chosen by
            // calcErrors, and every row adds its control's name. Two failed rules give one
            // exception carrying two names.
            foreach (St.Controls.Processor.ProtocolRow row in protocol)
            {
                if (exc == null)
                {
                    if(calcErrors)
                    {
                        exc = new MetaInputException(null, "Отменено выполнения контроля с данными предыдущих периодов в связи с изменением формы");
                        exc.AddMessage("Не прошли контроль следующие правила:", null);
                    }
                    else
                    {
                        exc = new MetaInputException(null, "Не прошли контроль следующие правила:");
                    }
                }
                exc.AddMessage(row.Control.Name, null);
            }

            // With no protocol rows exc stays null and the check passes. Otherwise it is marked as
            // a logic error and thrown, provided it reports IsError.
            if (exc != null && exc.IsError) 
            {
                exc.IsLogicError = true;
                throw exc;
            }
            data.Clear = true;
            // When a check passes but some calculations were caught, the note goes into the
            // context under addControlInfo and is not thrown.
            if (calcErrors)
                context["addControlInfo"] = "Отменено выполнения контроля с данными предыдущих периодов в связи с изменением формы";
        }

        /// <summary>
        /// Writes a MetaControl element containing optional data-source attributes, any input
        /// error, an info block, the year and month dictionaries, the body of the current section
        /// and a navigator with buttons.
        /// </summary>
        public void RenderHTML(NameValueCollection param, XmlTextWriter writer,
            IContext context, MetaInputException error)
        {
            // Data is read from its source only when it reports NeedRead, so later renders reuse
            // what is loaded.
            UserData data = Core.GetUserData(context);
			if(data.NeedRead)
				data.ReadData(context);

            Boolean isPrevious = false;

            // prevPeriod takes precedence over isPrevious. The raw value is stored in the context,
            // and Boolean.TryParse accepts only true or false in any letter case. For example, "1"
            // is stored but leaves isPrevious false.
            if (param["prevPeriod"] != null)
            {
                context["prevPeriod"] = param["prevPeriod"];
                Boolean.TryParse(param["prevPeriod"], out isPrevious);
            }
            else if (param["isPrevious"] != null)
            {
                context["prevPeriod"] = param["isPrevious"];
                Boolean.TryParse(param["isPrevious"], out isPrevious);
            }

            if (isPrevious)
            {
                // Core is asked again now that the context carries prevPeriod. When setRazdel is
                // "1", the section on screen is copied onto the data just returned.
                UserData current = data;
                data = Core.GetUserData(context);
                if (param["setRazdel"] == "1")
                {
                    data.Section = current.Section;
                }
            }

            writer.WriteStartElement("MetaControl");
            if (data.IsReadOnly)
                writer.WriteAttributeString("readonly", "1");

            String database = context["database"];
            // The data-source attributes are written only when the context names a database.
            if (!String.IsNullOrEmpty(database))
            {
                writer.WriteAttributeString("s", database);
                writer.WriteAttributeString("dataKey", context["UserData"]);
                writer.WriteAttributeString("hasPrevious", data.HasPrevious.ToString());
                writer.WriteAttributeString("isPrevious", isPrevious.ToString());
            }

            if (error != null)
            {
                error.RenderHTML(param, writer, context, error);
            }

            writer.WriteStartElement("info");
            string val;

            if (data.Footer.TryGetValue("name", out val) && !String.IsNullOrEmpty(val))
            {
                writer.WriteAttributeString("name", val);
            }

            // The obj attribute is looked up in the footer under the form's Obj value, not under a
            // fixed key.
            if (data.Footer.TryGetValue(Obj, out val) && !String.IsNullOrEmpty(val))
            {
                writer.WriteAttributeString("obj", val);
            }
            writer.WriteAttributeString("formName", Name);
            writer.WriteEndElement();

            // FindCell("s_god") splits into two parts, which is not a data ID, so it reads
            // TitleCells["s_god"]. The dictionary then renders with the user's year as current,
            // and the month dictionary does the same with the period.
            IMetaDictionary dic = GetDictionary(context, "s_god");

            NameValueCollection dicParam = new NameValueCollection();
            dicParam["current"] = data.Year.ToString();
            dic.RenderHTML(dicParam, writer, context, null);

            dic = GetDictionary(context, "s_mes");
            dicParam = new NameValueCollection();
            dicParam["current"] = data.Period.ToString();
            dic.RenderHTML(dicParam, writer, context, null);

            // Only the user's current section renders its body. The navigator below lists every
            // visible section and marks the current one.
            _sections[data.Section].RenderHTML(param, writer, context, error);

            writer.WriteStartElement("navigator");
            foreach (MetaSection section in Sections)
            {
                if(section.Visible)
                {
                    writer.WriteStartElement("section");
                    if(data.Section == section.Kod)
                        writer.WriteAttributeString("current", "1");
                    writer.WriteAttributeString("name", section.Name);
                    writer.WriteAttributeString("code", section.Kod.ToString());
                    writer.WriteEndElement();
                }
            }

            // prev is always offered. next is offered before the last visible section and save on
            // it, so a section past it gets neither.
            writer.WriteStartElement("button");
            writer.WriteAttributeString("name", "prev");
            writer.WriteEndElement();

            Int64 lastVisible = _sections.LastVisible;
            if (data.Section < lastVisible)
            {
                writer.WriteStartElement("button");
                writer.WriteAttributeString("name", "next");
                writer.WriteEndElement();
            }
            if (data.Section == lastVisible)
            {
                writer.WriteStartElement("button");
                writer.WriteAttributeString("name", "save");
                writer.WriteEndElement();
            }

            // Closes navigator and then MetaControl.
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Returns false when some request in the post could not be followed. The steps run in a
        /// fixed order: field values, selectedSection, next, prev, checkempty, then check, save and
        /// copy. Check, save and copy return true at once, whatever the result was so far.
        /// </summary>
        public Boolean ParsePostBack(NameValueCollection post, IContext context)
        {
            if(post["isPrevious"] != null)
                context["prevPeriod"] = post["isPrevious"];
            UserData data = Core.GetUserData(context);
            MetaSection section = _sections[data.Section];

            Boolean result = true;
            // Values of the current section are parsed only when noupdatereport is absent and the
            // data is writable; otherwise result stays true.
            if (post["noupdatereport"] == null && !data.IsReadOnly)
                result = section.ParsePostBack(post, context);

            Int32 selectedSection;
            if (post["selectedSection"] != null)
            {
                // Accepted only as an invariant-culture integer from 1 to the section count. "0"
                // or "abc" leave the section unchanged and make the result false.
                if (Int32.TryParse(post["selectedSection"],
                    System.Globalization.NumberStyles.Integer,
                    System.Globalization.CultureInfo.InvariantCulture, out selectedSection)
                    && selectedSection > 0
                    && selectedSection <= _sections.Count)
                {
                    data.Section = selectedSection;
                }
                else
                {
                    result = false;
                }
            }

            if (post["next"] != null)
            {
                Int64 lastVisible = _sections.LastVisible;
                if (data.Section < lastVisible)
                {
                    // Steps forward until it reaches a visible section or the last visible one.
                    // With sections 1, 2 and 3, section 2 hidden, lastVisible 3 and current 1, the
                    // loop passes 2 and stops at 3. A negative code means there is no next
                    // section, and the result becomes false.
                    for (;;)
                    {
                        Int64 nextCode = _sections.GetNextCode(data.Section);
                        if (nextCode < 0)
                        {
                            result = false;
                            break;
                        }
                        data.Section = nextCode;
                        if (data.Section >= lastVisible)
                            break;
                        if (_sections[data.Section].Visible)
                            break;
                    }
                }
                else
                {
                    result = false;
                }
            }
            
            if (post["prev"] != null)
            {
                Int64 firstVisible = _sections.FirstVisible;
                if (data.Section > firstVisible)
                {
                    // Mirror of the next loop: steps back to a visible section or the first
                    // visible one, and a negative code ends the loop with false.
                    for (;;)
                    {
                        Int64 prevCode = _sections.GetPrevCode(data.Section);
                        if (prevCode < 0)
                        {
                            result = false;
                            break;
                        }
                        data.Section = prevCode;
                        if (data.Section <= firstVisible)
                            break;
                        if (_sections[data.Section].Visible)
                            break;
                    }
                }
                else
                {
                    result = false;
                }
            }

            // Empty data posted with checkempty throws before check, save or copy can run.
            if(post["checkempty"] != null && data.IsEmpty)
            {
                throw new MetaDataEngineException("Вы пытаетесь отправить пустой отчет. " +
                    "Пожалуйста, введите данные.");
            }

            if (post["check"] != null)
            {
                CheckData(context, data);
                return true;
            }

            if (post["save"] != null)
            {
                data.SaveData(context,null);
                return true;
            }
            
            if(post["copy"] != null)
            {
                data.CopyFromPrevious();
                return true;
            }

            return result;
        }

        /// <summary>
        /// Полная форма.
        /// </summary>
        public MetaFullForm FullForm
        {
            get { return _fullForm; }
        }

        /// <summary>
        /// Заголовок формы(только данные).
        /// </summary>
    	public MetaTitle Title
    	{
    		get {
    			return _metaTitle;
    		}
    	}

        /// <summary>
        /// Handles three ID shapes. A single part other than "data" reads the "s_"-prefixed title
        /// cell, so "god" becomes "s_god". Any shape other than four parts led by "data" is looked
        /// up in the title cells as given. "data_a_b_c" resolves section number a and row number b
        /// and then matches cells by rendered name.
        /// </summary>
        public MetaCell FindCell(String cellID)
        {
            String[] splitted = cellID.Split(new Char[] {'_'}, StringSplitOptions.RemoveEmptyEntries);
            if(splitted.Length == 1 && splitted[0] != "data")
            {
                return TitleCells["s_" + cellID];
            }
            
            if (splitted.Length != 4 || splitted[0] != "data")
            {
                return TitleCells[cellID];
            }

            String sectionIndexStr = splitted[1];
            Int32 sectionIndex = Core.ParseInt(sectionIndexStr);
            // Parts two and three are numbers from GetObjectIndex. A number registered for another
            // kind of object gives null through the as cast.
            MetaSection section = GetObjectByIndex(sectionIndex) as MetaSection;
            if (section == null)
                return null;

            String rowIndexStr = splitted[2];
            Int32 rowIndex = Core.ParseInt(rowIndexStr);
            MetaRow row = GetObjectByIndex(rowIndex) as MetaRow;
            if (row == null)
                return null;

            // The whole original ID must equal the cell's name as rendered for this row.
            foreach(MetaCell metaCell in row.Cells)
            {
                if (metaCell.GetRenderedName(row) == cellID)
                    return metaCell;
            }

            return null;
        }

        public IMetaDictionary GetDictionary(IContext context, String cellID)
        {
            return GetDictionary(context, cellID, null);
        }

        public IMetaDictionary GetDictionary(IContext context, String cellID, String value)
        {
            MetaCell cell = FindCell(cellID);
            if (cell == null)
                return null;
            return GetDictionary(context, cell, value);
        }

        /// <summary>
        /// Only cells validated against references, semi-strict or strict have a dictionary. A cell
        /// without Spr also gets null.
        /// </summary>
        public IMetaDictionary GetDictionary(IContext context, MetaCell cell, String value)
        {
            if (cell == null)
                return null;

            if (cell.VldType != (Int32)MetaCell.ValidateType.References
                && cell.VldType != (Int32)MetaCell.ValidateType.SemiStrict
                && cell.VldType != (Int32)MetaCell.ValidateType.Strict)
            {
                return null;
            }

            String sprAll = cell.Spr;
            String filterName = null;


            // Strict cells narrow the dictionary by the name in Vld; References and SemiStrict
            // cells use the full dictionary named in Spr.
            if (cell.VldType == (Int32)MetaCell.ValidateType.Strict)
            {
                filterName = cell.Vld;
            }

	        if(String.IsNullOrEmpty(sprAll))
		    	return null;
            IMetaDictionary result;

            // XML contexts and anonymous users are served from the dictionaries the form was
            // loaded with, never from the database.
            if (context is IXmlContext || context.Environment.Level == SSOLevel.Anonymous)
            {
                result = null;
                IMetaDictionary fullDictionary = null;
                // The lookups run in a set order. A filter name is looked up first; the full
                // dictionary is used only when there is no filter. For a Strict cell with Spr "A"
                // and Vld "B", only _dicCache["B"] can be returned, even when "A" is cached.
                if (!String.IsNullOrEmpty(filterName) && _dicCache.ContainsKey(filterName))
                {
                    result = _dicCache[filterName];
                }

                if (result == null)
                {
                    if (_dicCache.ContainsKey(sprAll))
                    {
                        fullDictionary = _dicCache[sprAll];
                    }

                    if (String.IsNullOrEmpty(filterName) && fullDictionary != null)
                    {
                        result = fullDictionary;
                    }
                }

                if (result == null)
                {
                    // The same two lookups are repeated, this time under the lock on this form.
                    lock (this)
                    {
                        if (_dicCache.ContainsKey(sprAll))
                        {
                            fullDictionary = _dicCache[sprAll];
                        }
                    }

                    if (String.IsNullOrEmpty(filterName) && fullDictionary != null)
                    {
                        result = fullDictionary;
                    }

                    if (result == null)
                    {
                        lock (this)
                        {
                            if (!String.IsNullOrEmpty(filterName) && _dicCache.ContainsKey(filterName))
                            {
                                result = _dicCache[filterName];
                            }
                        }
                    }
                }

                if (result != null)
                {
                    // With both an expression on the cell and a value, Where narrows the cached
                    // dictionary; otherwise the dictionary is returned as it is.
                    if (cell.DicExpression != null && value != null)
                    {
                        return result.Where(cell.DicExpression, value);
                    }
                    return result;
                }

                return null;
            }
            else if (context is IDBContext)
			{
                // The database path builds a dictionary over Spr with the cell's expression and
                // value. For Strict cells it wraps that dictionary again with the filter name.
                IDBContext dbContext = (IDBContext)context;
                DBMetaDictionary dic = new DBMetaDictionary(dbContext, sprAll, cell.DicExpression, value);
                if (!String.IsNullOrEmpty(filterName))
                {
                    dic = new DBMetaDictionary(dbContext, dic, filterName);
                }
				return dic;
			}
			// Any other kind of context throws here.
			throw new NotSupportedException("Unknown type of context");
        }

        /// <summary>
        /// Длина периода.
        /// </summary>
        public int PeriodLength
        {
            // Always 1 for this form.
            get { return 1; }
        }

        /// <summary>
        /// Список разделов.
        /// </summary>
        private MetaSectionCollection _sections;

        /// <summary>
        /// Filled in ReadData and also used as the lock object that guards preparation of the
        /// rules.
        /// </summary>
        private List<StControl> _controls = new List<StControl>();
        
        /// <summary>
        /// Filled only in ReadData, from forms implementing IDicCache, and read by GetDictionary.
        /// </summary>
        private Dictionary<String, IMetaDictionary> _dicCache = new Dictionary<String, IMetaDictionary>();

        /// <summary>
        /// Версия.
        /// </summary>
        private String _version;

        private String _formatVersion;

        /// <summary>
        /// Шифр бланка.
        /// </summary>
        private String _wh = null;

        /// <summary>
        /// Признак запрета подписи бланка.
        /// </summary>
        private Boolean _restrictSign;

        /// <summary>
        /// Признак запрета сохранения бланка как черновика.
        /// </summary>
        private Boolean _restrictDraft;

        /// <summary>
        /// Стратегия валидации формы.
        /// </summary>
        private FormValidationType _validationType;

        /// <summary>
        /// Коллекция ячеек заголовка.
        /// </summary>
        private MetaCellCollection _titleCells;

        /// <summary>
        /// Код бланка.
        /// </summary>
        private int _idf;

        /// <summary>
        /// Шифр бланка.
        /// </summary>
        private String _shifr;

        /// <summary>
        /// Код периодичности.
        /// </summary>
        private int _idp;

        /// <summary>
        /// Периодичность бланка.
        /// </summary>
        private String _idPeriod;

        /// <summary>
        /// Код бланка.
        /// </summary>
        private long m_kod;

        /// <summary>
        /// Наименование формы.
        /// </summary>
        private String m_name;

        /// <summary>
        /// Объект (проект) формы.
        /// </summary>
        private String m_obj;

        /// <summary>
        /// Код ОКУД.
        /// </summary>
        private String _OKUD;

        /// <summary>
        /// Дата.
        /// </summary>
        private DateTime _dt;

        /// <summary>
        /// Ячейка, соответствующая году.
        /// </summary>
        private MetaCell _godCell;

        /// <summary>
        /// Ячейка, соответствующая месяцу.
        /// </summary>
        private MetaCell _mesCell;

        private bool _multiKO;

        /// <summary>
        /// Set to true only inside the lock on _controls, after every control has been prepared.
        /// </summary>
        private Boolean _compiled = false;
        private MetaFullForm _fullForm;
		
		private MetaTitle _metaTitle;

        public static Version CurrentFormatVersion = new Version(1, 3);
    }
}
