using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using Belrenix.Applications.Environment;
using Belrenix.Applications.Environment.XML;
using Belrenix.Common;
using Belrenix.MetaData;
using Xunit;

namespace MetaData.Tests
{
    public class MetaDataTests
    {
        static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
        static readonly string Report = File.ReadAllText(Path.Combine(Dir, "report.xml"));
        static readonly InternalEnvironment Env = new InternalEnvironment();

        static MetaDataTests()
        {
            // The program's environment, its forms read from the data folder beside the tests (the
            // test host's StartupPath is not the program's).
            typeof(InternalEnvironment).GetField("_metaFileManager", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(Env, new XmlFileManager(Path.Combine(Dir, "data"), "*.xml", "metaForm"));
        }

        // A new session's context, with the report opened in it as the program opens a file.
        internal static InternalXmlContext Open(string report)
        {
            var context = (InternalXmlContext)new InternalSession(Env).DefaultContext;
            if (report != null)
                context.Open(new MemoryStream(Encoding.UTF8.GetBytes(report)));
            return context;
        }

        static UserData Data(IContext context)
        {
            return (UserData)context.Session["UserData"];
        }

        // Saves the session's data through the context into a stream of the test's own.
        internal static byte[] Save(InternalXmlContext context)
        {
            var file = new MemoryStream();
            context.SetFile(file);
            Data(context).SaveData(context, null);
            return file.ToArray();
        }

        internal static NameValueCollection Post(params string[] pairs)
        {
            var post = new NameValueCollection();
            for (int i = 0; i < pairs.Length; i += 2)
                post.Add(pairs[i], pairs[i + 1]);
            return post;
        }

        [Fact]
        public void FormLoadsWithSectionsRowsColumnsTitleAndDictionaries()
        {
            var context = Open(null);
            MetaForm form = MetaDataEngine.GetFormCode(context, "1002");

            Assert.Equal("Тестовая форма", form.Name);
            Assert.Equal(FormValidationType.Always, form.ValidationType);
            Assert.Equal(new long[] { 1 }, ((IEnumerable<MetaSection>)form.Sections).Select(s => s.Kod));
            MetaSection section = form.Sections[1];
            Assert.Equal(new[] { "A", "B", "1", "2", "3" }, ((IEnumerable<MetaColumn>)section.Columns).Select(c => c.KodName));
            Assert.Equal(MetaRow.RowType.Fix, section.Rows[20].Type);
            Assert.Equal(MetaRow.RowType.Multy, section.Rows[30].Type);
            Assert.Equal(new[] { "okpo", "name" }, form.Title.Select(t => t.Field));
            // The dictionary of row 10, column 2, as the report window asks for it by input name.
            IMetaDictionary dic = form.GetDictionary(context, section.Rows[10].Cells["2"].GetRenderedName());
            Assert.Equal("s_prod", dic.ID);
            Assert.Equal(new[] { "01", "02" }, dic.Keys);
            Assert.Equal("Молоко", dic["02"].Value);
        }

        [Fact]
        public void DependentDictionaryIsFilteredByTheValueOfItsCell()
        {
            var context = Open(null);
            MetaForm form = MetaDataEngine.GetFormCode(context, "1002");
            MetaCell cell = form.Sections[1].Rows[20].Cells["2"];
            Assert.Equal(new[] { "1" }, form.GetDictionary(context, cell, "01").GetCodes());
        }

        [Fact]
        public void ReportIsReadAndWrittenBackWithTheSameValues()
        {
            var context = Open(Report);
            Assert.Equal(12345678, Data(context).Obj);
            byte[] file = Save(context);
            var saved = new XmlDocument();
            saved.Load(new MemoryStream(file));

            Func<string, string> at = path => saved.SelectSingleNode(path).InnerText;
            Assert.Equal("1002", at("*/@code"));
            Assert.Equal("3", at("*/@period"));
            Assert.Equal("12345678", at("*/title/item[@name='okpo']/@value"));
            Assert.Equal("ООО Ромашка", at("*/title/item[@name='name']/@value"));
            Assert.Equal("100", at("*/sections/section[@code='1']/row[@code='10']/col[@code='1']"));
            Assert.Equal("01", at("*/sections/section[@code='1']/row[@code='10']/col[@code='2']"));
            Assert.Equal("50.5", at("*/sections/section[@code='1']/row[@code='20']/col[@code='1']"));
            Assert.Equal("7", at("*/sections/section[@code='1']/row[@code='30'][@c1='02']/col[@code='1']"));

            // A second file read into the same data replaces the first one.
            context.Open(new MemoryStream(file));
            Assert.Equal(file, Save(context));
        }

        [Fact]
        public void CheckPassesOnDataThatKeepTheControl()
        {
            var context = Open(Report);
            Assert.True(Data(context).Form.ParsePostBack(Post("noupdatereport", "1", "check", "1"), context));
            Assert.True(Data(context).Clear);
        }

        [Fact]
        public void CheckNamesTheControlThatTheDataBreak()
        {
            var context = Open(Report.Replace(">50.5<", ">150.5<"));
            var ex = Assert.Throws<MetaInputException>(
                () => Data(context).Form.ParsePostBack(Post("noupdatereport", "1", "check", "1"), context));
            Assert.True(ex.IsLogicError);
            Assert.Contains("Стр.20 не больше стр.10 по гр.1", ex.Select(i => i.Message));
            Assert.False(Data(context).Clear);
        }

        [Fact]
        public void PostedInvalidValueIsReportedOnItsCell()
        {
            var context = Open(Report);
            MetaSection section = Data(context).Form.Sections[1];
            Func<int, string, string> name = (row, col) => section.Rows[row].Cells[col].GetRenderedName();
            var ex = Assert.Throws<MetaInputException>(() => Data(context).Form.ParsePostBack(
                Post(name(10, "1"), "12x", name(20, "1"), "5", name(30, "3"), "01", name(30, "1"), "3"), context));
            string message;
            Assert.True(ex.CheckCell("1", "10", "1", out message));
            Assert.False(ex.CheckCell("1", "20", "1", out message));
        }

        [Theory]
        [InlineData(ReportType.PDF)]
        [InlineData(ReportType.DOC)]
        public void ExportHoldsTheFormNameAndAReportValue(ReportType type)
        {
            var context = Open(Report);
            var stream = new MemoryStream();
            MetaDataEngine.GetReportGenerator("report", type).Generate(stream, context);
            string text = type == ReportType.PDF ? TextOf.Pdf(stream.ToArray()) : TextOf.Rtf(stream.ToArray());
            Assert.Contains("Тестовая форма", text);
            Assert.Contains("12345678", text);
        }

        [Fact]
        public void CellRemovedByValueAloneLeavesTheOtherCellsUnderTheirColumns()
        {
            MetaCellCollection cells = MetaDataEngine.GetFormCode(Open(null), "1002").Sections[1].Rows[10].Cells;
            MetaCell second = cells["2"];
            Assert.True(((ICollection<KeyValuePair<string, MetaCell>>)cells).Remove(new KeyValuePair<string, MetaCell>(null, cells["1"])));
            Assert.Null(cells["1"]);
            Assert.Same(second, cells["2"]);
        }

        [Fact]
        public void TheSameTermOfTwoLoadsOfTheFormIsOneInASet()
        {
            var context = Open(null);
            Func<MetaForm, MetaDictionaryRow> term = form => form.GetDictionary(context, form.Sections[1].Rows[10].Cells["2"].GetRenderedName())["02"];
            MetaDictionaryRow first = term(MetaDataEngine.GetFormCode(context, "1002")), again = term(MetaDataEngine.GetFormCode(context, "1002"));
            Assert.NotSame(first, again);
            Assert.Contains(again, new HashSet<MetaDictionaryRow> { first });
        }

        [Fact]
        public void FullFormClosesItsElement()
        {
            var context = Open(Report);
            var text = new StringWriter();
            using (var writer = new XmlTextWriter(text))
            {
                writer.WriteStartElement("page");
                MetaDataEngine.GetMetaControl("fullForm", context).RenderHTML(new NameValueCollection(), writer, context, null);
                writer.WriteElementString("end", "");
            }
            var page = new XmlDocument();
            page.LoadXml(text.ToString());
            Assert.NotNull(page.SelectSingleNode("page/end"));
        }

        [Fact]
        public void TitlePostedWithThePeriodAloneKeepsTheYear()
        {
            var context = Open(Report);
            Assert.True(Data(context).Form.Title.ParsePostBack(Post("okpo", "12345678", "name", "ООО Ромашка", "period", "2"), context));
            Assert.Equal(2024, Data(context).Year);
            Assert.Equal(2, Data(context).Period);
        }

        [Fact]
        public void NewReportIsSavedBeforeItsPagesAreShown()
        {
            var context = Open(null);
            Assert.True(MetaDataEngine.GetMetaControl("MetaFormCollection", context).ParsePostBack(Post("selform", "1002"), context));
            Data(context).ReadData(context);
            var saved = new XmlDocument();
            saved.Load(new MemoryStream(Save(context)));
            Assert.Equal("1002", saved.SelectSingleNode("*/@code").Value);
        }

        [Fact]
        public void DateCellTakesADate()
        {
            var context = Open(Report);
            MetaSection section = Data(context).Form.Sections[1];
            Assert.True(Data(context).Form.ParsePostBack(Post(section.Rows[20].Cells["1"].GetRenderedName(), "5",
                section.Rows[40].Cells["1"].GetRenderedName(), "2024-03-25"), context));
            Assert.Equal("2024-03-25", ((UserData.SimplyValue)Data(context).Get(1, 40, 1)).Value);
        }

        [Fact]
        public void ReportCopiedFromThePreviousOneKeepsItsLinesAndIsEditedAlone()
        {
            // The previous report is the local copy under the config folder: here, the test folder's.
            string config = System.Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            System.Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Dir, "config"));
            try
            {
                Directory.CreateDirectory(InternalEnvironment.LocalApplicationFolder + "data\\1002");
                File.WriteAllText(InternalEnvironment.LocalApplicationFolder + "data\\1002\\12345678_2024_2.xml",
                    Report.Replace("period=\"3\"", "period=\"2\"").Replace(">100<", ">80<").Replace(">7<", ">9<"));
                var context = Open(Report);
                MetaForm form = Data(context).Form;
                Assert.True(form.ParsePostBack(Post("noupdatereport", "1", "copy", "1"), context));
                var copy = new XmlDocument();
                Data(context).GetXML(copy, false);
                Assert.Equal("80", copy.SelectSingleNode("*/sections/section/row[@code='10']/col[@code='1']").InnerText);
                Assert.Equal("9", copy.SelectSingleNode("*/sections/section/row[@code='30'][@c1='02']/col[@code='1']").InnerText);
                MetaSection section = form.Sections[1];
                form.ParsePostBack(Post(section.Rows[10].Cells["1"].GetRenderedName(), "5", section.Rows[20].Cells["1"].GetRenderedName(), "5"), context);
                Assert.Equal("80", ((UserData.SimplyValue)Data(context).Previous.Get(1, 10, 1)).Value);
            }
            finally
            {
                System.Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
            }
        }
    }
}
