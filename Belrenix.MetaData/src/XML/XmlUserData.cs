/*
 * Loads and stores a form's user data as an XML report document. The private ReadData parses a
 * report or draft root and checks the form code, year, period, title items and each section, row
 * and column against the form's metadata. It fills in the values and throws XmlUserDataException
 * at the first mismatch. The public ReadData overloads only load an XmlDocument, either from a
 * reader or from an IXmlContext's default reader, and pass it on. SaveData writes the document
 * back through the context's default writer. GetPrevious, ReportFolder and ReportName tell storage
 * code where reports live and how to reach the previous one.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using Belrenix.Common;
using System.Globalization;

namespace Belrenix.MetaData.XML
{
    public class XmlUserData : UserData
    {
        public override bool HasBatch
        {
            get
            {
                return false;
            }
        }

        public XmlUserData(ISession session)
            : base(session)
        {
        }

        public XmlUserData(ISession session, bool readOnly)
            : base(session, readOnly)
        {
        }

        public XmlUserData(UserData data)
            : base(data)
        {
        }

        private void ReadData(IContext context, XmlDocument xdoc)
        {
            // A report root sets Clear to true and a draft root sets it to false; any other root
            // is rejected.
            XmlNode report = xdoc.SelectSingleNode("report");
            if (report == null)
            {
                report = xdoc.SelectSingleNode("draft");
                if (report == null)
                    throw new XmlUserDataException(XmlLoadErrorType.NotReport, "Данный документ не является отчетом или черновиком");

                Clear = false;
            }
            else
            {
                Clear = true;
            }

            XmlAttribute kod = report.Attributes["code"];
            if (kod == null)
                throw new XmlUserDataException(XmlLoadErrorType.NoFormCode, "Не найден идентификатор формы");

            XmlAttribute year = report.Attributes["year"];
            if (year == null)
                throw new XmlUserDataException(XmlLoadErrorType.NoYear, "Не найден идентификатор года отчета");

            int yearValue;
            if (!(int.TryParse(year.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out yearValue)))
                throw new XmlUserDataException(XmlLoadErrorType.WrongFormatYear, "Неправильно усиановлен год отчетности");

            Year = yearValue;

            // Period is optional: a missing or non-integer attribute leaves the current Period
            // unchanged.
            XmlAttribute period = report.Attributes["period"];

            int periodValue;
            if (period != null && int.TryParse(period.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out periodValue))
                Period = periodValue;

            // The form is set first because footer keys, sections, rows and columns are all looked
            // up in Form.
            SetForm(MetaDataEngine.GetFormCode(context,kod.Value));
            m_FormRead = true;
            // Values and title items of a report read earlier into this object are dropped, so the
            // file read now replaces them instead of clashing with them.
            ClearFormData();
            Footer.Clear();

            //считывание атрибутов шапки из формы
            XmlNodeList items = report.SelectNodes("title/item");
            // Each title item becomes a footer entry, and both its name and its value attributes
            // are required.
            if (items != null)
            {
                foreach (XmlNode item in items)
                {
                    XmlAttribute nameAttribute = item.Attributes["name"];
                    if (nameAttribute == null)
                        throw new XmlUserDataException(XmlLoadErrorType.NoAttrName, "Не найден атрибут name у элемента title/item");

                    string name = nameAttribute.Value;

                    XmlAttribute valueAttribute = item.Attributes["value"];
                    if (valueAttribute == null)
                        throw new XmlUserDataException(XmlLoadErrorType.NoAttrValue, "Не найден атрибут value у элемента title/item");

                    string value = valueAttribute.Value;

                    Footer.Add(name, value);
                }
            }            

            // The object code comes from the title entry whose name is Form.Obj; without that
            // entry, Obj keeps its earlier value.
            if (Footer.ContainsKey(Form.Obj))
                Obj = Core.ParseLong(Footer[Form.Obj]);

            XmlNodeList sections = report.SelectNodes("sections/section");
            if (sections == null)
                throw new XmlUserDataException(XmlLoadErrorType.NoSectionsContainer, "Не найдены разделы отчета");

            // Поддержка трехмерных отчетов

            SortedDictionary<string, string> specifics = new SortedDictionary<string, string>(new SpecComparer());

            // One dictionary serves every row and is emptied at the start of each. SpecComparer
            // orders its keys by the number after the first character, so attributes c10 and c2
            // yield key components in the order c2, c10 rather than in ordinal string order.
            foreach (XmlNode section in sections)
            {
                kod = section.Attributes["code"];
                if (kod == null)
                    throw new XmlUserDataException(XmlLoadErrorType.NoSectionCode, "Не найден атрибут code у элемента section");

                int sectionCode;
                if (!int.TryParse(kod.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out sectionCode))
                    throw new XmlUserDataException(XmlLoadErrorType.WrongFormatSectionCode, "Атрибут code у элемента section содержит данные в неправильном формате");

                MetaSection locSection = Form.Sections[sectionCode];
                if (locSection == null)
                    throw new XmlUserDataException(XmlLoadErrorType.NoSection, "Не найдена указанная секция");

                XmlNodeList locSectionRows = section.SelectNodes("row");
                if (locSectionRows != null)
                    foreach (XmlNode sectionRow in locSectionRows)
                {
                    specifics.Clear();

                    kod = sectionRow.Attributes["code"];
                    if (kod == null)
                        throw new XmlUserDataException(XmlLoadErrorType.NoRowCode, "Не найден атрибут code у элемента row");

                    int rowCode;
                    if (!int.TryParse(kod.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out rowCode))
                        throw new XmlUserDataException(XmlLoadErrorType.WrongFormatRowCode, "Атрибут code у элемента row содержит данные в неправильном формате");

                    MetaRow locSectionRow = locSection.Rows[rowCode];
                    if (locSectionRow == null)
                        throw new XmlUserDataException(XmlLoadErrorType.NoRow, "Несоответствие очета структуре формы. Указана несуществующая строка");

                    //считывание атрибутов cXX в specifics
                    //Проверка граф каждой записи и заполнение коллекции specifics
                    if (locSectionRow.Type == MetaRow.RowType.Multy)
                    {
                        //коллекция кодов граф очередной строки с attribute.Name == c + Grv[]
                        Dictionary<string, string> specFlds = new Dictionary<string, string>();

                        // Maps each Grv column's Fld name to its column key, skipping empty Grv
                        // entries. Only row attributes named by one of these Fld values become
                        // breakdown values. Two Grv columns with the same Fld make Dictionary.Add
                        // throw.
                        foreach (string key in locSectionRow.Grv)
                        {
                            if (String.IsNullOrEmpty(key))
                                continue;

                            MetaColumn grvColumn = locSection.Columns[key];
                            specFlds.Add(grvColumn.Fld, key);
                        }

                        //добавление только граф содержащихся в Grv[]
                        foreach (XmlAttribute attribute in sectionRow.Attributes)
                        {
                            if (specFlds.ContainsKey(attribute.Name))
                            {
                                specifics.Add(attribute.Name, attribute.Value);
                            }
                        }
                    }

                    UserData.IValue data = null;
                    UserData.MultyKey mKey = null;

                    //добавление в multy key
                    if (specifics.Count > 0)
                    {
                        // Key components follow the comparer's order, so the order of attributes
                        // in the XML does not matter.
                        mKey = new MultyKey(specifics.Count);
                        int j = 0;
                        foreach (string spec in specifics.Values)
                        {
                            mKey[j] = spec;
                            j++;
                        }
                    }

                    XmlNodeList sectionRowCols = sectionRow.SelectNodes("col");

                    // Fixed rows must have no breakdown values, Multy rows need exactly one per
                    // Grv entry, and any other row type may hold no data.
                    if (locSectionRow.Type == MetaRow.RowType.Fix)
                    {
                        //Specifics для немножественной строки быть не должно
                        if (mKey != null)
                            throw new XmlUserDataException(XmlLoadErrorType.SingleRowHasSpecifics, "Несоответствие очета структуре формы. Указаны специфики для немножественной строки");
                    }
                    else if (locSectionRow.Type == MetaRow.RowType.Multy)
                    {
                        // A Multy row needs one breakdown attribute per Grv entry. With two Grv
                        // columns and only one matching attribute, mKey.Length is 1 and the row is
                        // rejected.
                        if (mKey == null)
                            throw new XmlUserDataException(XmlLoadErrorType.MultyRowHasNoSpecifics, "Несоответствие очета структуре формы. Множественной строки не указаны специфики");
                        else if (mKey.Length != locSectionRow.Grv.Length)
                            throw new XmlUserDataException(XmlLoadErrorType.WrongCountSpecifics, "Несоответствие очета структуре формы. Для множественной строки указано неверное число специфик");
                    }
                    else
                    {
                        throw new XmlUserDataException(XmlLoadErrorType.ConstRowHasData, "Несоответствие очета структуре формы. Введены данные в строку, в которой не может быть данных");
                    }

                    // A row element with no col children passes the checks above and adds no
                    // values.
                    if (sectionRowCols != null)
                    {
                        foreach (XmlNode sectionRowCol in sectionRowCols)
                        {
                            kod = sectionRowCol.Attributes["code"];
                            if (kod == null)
                                throw new XmlUserDataException(XmlLoadErrorType.NoColumnCode, "Не найден атрибут code у элемента col");

                            int columnCode;
                            if (!int.TryParse(kod.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out columnCode))
                                throw new XmlUserDataException(XmlLoadErrorType.WrongFormatColumnCode, "Атрибут code у элемента col содержит данные в неправильном формате");

                            // The column is looked up by its code converted back to text, so a
                            // code written as "07" in the file is looked up as "7".
                            MetaColumn locSectionRowCol = locSection.Columns[columnCode.ToString()];
                            if (locSectionRowCol == null)
                                throw new XmlUserDataException(XmlLoadErrorType.NoColumn, "Указана несуществущая графа");

                            // Columns of Unknown type may not carry data; every other column type
                            // accepts a value.
                            if (locSectionRowCol.Type == MetaColumn.ColumnType.Unknown)
                                throw new XmlUserDataException(XmlLoadErrorType.ConstColumnHasData, "Данные содержит графа, которая не может содержать данные");

                            if (locSectionRow.Type == MetaRow.RowType.Multy)
                            {
                                // All breakdown combinations of a Multy cell share one
                                // MultyValue, created when the cell is first seen and extended on
                                // each later row element.
                                data = Get(sectionCode, rowCode, columnCode);

                                if (data == null)
                                {
                                    data = new MultyValue(locSectionRow);
                                    this.Add(sectionCode, rowCode, columnCode, data);
                                }

                                ((MultyValue)data).Add(mKey, sectionRowCol.InnerText, this);
                            }
                            else
                            {
                                // A cell in a fixed row gets a new SimplyValue holding the raw
                                // element text. Whitespace is kept because documents are loaded
                                // with PreserveWhitespace.
                                data = new SimplyValue();
                                (data as SimplyValue).Value = sectionRowCol.InnerText;
                                this.Add(sectionCode, rowCode, columnCode, data);
                            }
                        }
                    }
                }
            }
            m_FormRead = true;
        }

        /// <summary>
        /// Loads the whole document with whitespace preserved, then parses it as a report or a
        /// draft.
        /// </summary>
        public void ReadData(IContext context, XmlReader reader)
        {
            XmlDocument xdoc = new XmlDocument();
            xdoc.PreserveWhitespace = true;
            xdoc.Load(reader);

            ReadData(context, xdoc);
        }

        public override void ReadData(IContext context)
        {
            IXmlContext ctx = context as IXmlContext;
            if (ctx == null)
                throw new Exception("Must be IXmlContext");

            // With no file open there is nothing to load, so the data is only marked as read and
            // left as it was.
            if (!ctx.IsFileOpen)
            {
                m_FormRead = true;
                return;
            }

            XmlDocument xdoc = new XmlDocument();
            xdoc.PreserveWhitespace = true;
            // The default reader is disposed once the document is loaded, before parsing starts.
            using (XmlReader reader = ctx.DefaultReader)
            {
                xdoc.Load(reader);
            }

            ReadData(ctx, xdoc);
        }

        public override void SaveData(IContext context, XmlDocument xdoc)
        {
            // An explicit document is saved as given; otherwise the current data is serialized
            // with GetXML(document, false).
            XmlDocument document;
            if (xdoc != null)
            {
                document = xdoc;
            }
            else
            {
                document = new XmlDocument();
                GetXML(document,false);
            }

            IXmlContext ctx = context as IXmlContext;
            if (ctx == null)
                throw new Exception("Must be IXmlContext");
            
            using (XmlWriter writer = ctx.DefaultWriter)
            {
                document.Save(writer);

                // The save time is this process's local clock, taken after the document has been
                // written.
                _savedTime = DateTime.Now;
            }
        }

        public override bool CheckDicKey(IContext context, MetaCell cell, string key, string value)
        {
            // Returns false when the form has no dictionary for this cell and value, and otherwise
            // whether the key is among its entries.
            IMetaDictionary dict = Form.GetDictionary(context,cell, value);
            if (dict == null)
                return false;
            return dict.ContainsKey(key);
        }

        #region компаратор для сравнения строк как целых чисел
        /// <summary>
        /// Compares spec attribute names by the integer after their first character. Names whose
        /// remainder is not an integer sort before numeric ones and tie with each other. In the
        /// sorted dictionary, two such names therefore count as the same key, and Add throws.
        /// Example: "c2" against "c10" compares 2 with 10 and returns -1.
        /// </summary>
        private class SpecComparer : IComparer<string>
        {
            public int Compare(string x, string y)
	        {
                string xSuffix = x.Substring(1);
                string ySuffix = y.Substring(1);

                int xNumber, yNumber;
                bool xIsNumber = int.TryParse(xSuffix, NumberStyles.Integer, CultureInfo.InvariantCulture, out xNumber);
                bool yIsNumber = int.TryParse(ySuffix, NumberStyles.Integer, CultureInfo.InvariantCulture, out yNumber);

                if (!xIsNumber && !yIsNumber)
                    return 0;
                else if (xIsNumber && !yIsNumber)
                    return 1;
                else if (!xIsNumber && yIsNumber)
                    return -1;

                if (xNumber > yNumber)
                    return 1;
                else if (xNumber < yNumber)
                    return -1;
                else
                    return 0;
	        }
        }
        #endregion

        /// <summary>
        /// Opens a default context for the duration of the lookup. Outside a desktop application,
        /// the context's UserData entry is set to this object's Name; DBXmlReportChecker reads that
        /// same entry to find the data in the session. The IReportStorage made by the factory then
        /// returns the previous report.
        /// </summary>
        protected override UserData GetPrevious()
        {
            using (IContext context = _session.DefaultContext)
            {
                if (!_session.Env.IsDesktopApplication)
                    context["UserData"] = Name;
                IReportStorage storage 
                    = _session.Env.Factory.Create<IReportStorage>(context);
                return storage.GetPreviousReport();
            }
        }

        /// <summary>
        /// Reports are kept per form, in a folder under data named after the form code.
        /// </summary>
        public override string ReportFolder
        {
            get { return @"data\" + Form.Kod; }
        }
        /// <summary>
        /// The file name joins object, year and period with underscores, so object 123 with period
        /// 4 gives 123_&lt;year&gt;_4.xml.
        /// </summary>
        public override string ReportName
        {
            get { return Obj.ToString () + "_" + Year + "_" + Period + ".xml"; }
        }
    }
}
