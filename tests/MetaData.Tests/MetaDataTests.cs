using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using Belrenix.MetaData;
using Xunit;

namespace MetaData.Tests
{
    public class MetaDataTests
    {
        static readonly string Report = XmlHost.Text("report.xml");

        static NameValueCollection Post(params string[] pairs)
        {
            var post = new NameValueCollection();
            for (int i = 0; i < pairs.Length; i += 2)
                post.Add(pairs[i], pairs[i + 1]);
            return post;
        }

        [Fact]
        public void FormLoadsWithSectionsRowsColumnsTitleAndDictionaries()
        {
            var host = new XmlHost();
            MetaForm form = MetaDataEngine.GetFormCode(host, "1001");

            Assert.Equal("Тестовая форма", form.Name);
            Assert.Equal(FormValidationType.Always, form.ValidationType);
            Assert.Equal(new long[] { 1 }, ((IEnumerable<MetaSection>)form.Sections).Select(s => s.Kod));
            MetaSection section = form.Sections[1];
            Assert.Equal(new[] { "A", "B", "1", "2", "3" }, ((IEnumerable<MetaColumn>)section.Columns).Select(c => c.KodName));
            Assert.Equal(MetaRow.RowType.Fix, section.Rows[20].Type);
            Assert.Equal(MetaRow.RowType.Multy, section.Rows[30].Type);
            Assert.Equal(new[] { "okpo", "name" }, form.Title.Select(t => t.Field));
            // The dictionary of row 10, column 2, as the report window asks for it by input name.
            IMetaDictionary dic = form.GetDictionary(host, section.Rows[10].Cells["2"].GetRenderedName());
            Assert.Equal("s_prod", dic.ID);
            Assert.Equal(new[] { "01", "02" }, dic.Keys);
            Assert.Equal("Молоко", dic["02"].Value);
        }

        [Fact]
        public void DependentDictionaryIsFilteredByTheValueOfItsCell()
        {
            var host = new XmlHost();
            MetaForm form = MetaDataEngine.GetFormCode(host, "1001");
            MetaCell cell = form.Sections[1].Rows[20].Cells["2"];
            Assert.Equal(new[] { "1" }, form.GetDictionary(host, cell, "01").GetCodes());
        }

        [Fact]
        public void ReportIsReadAndWrittenBackWithTheSameValues()
        {
            var host = new XmlHost(Report);
            Assert.Equal(12345678, host.Data.Obj);
            host.Data.SaveData(host, null);
            var saved = new XmlDocument();
            saved.Load(new MemoryStream(host.Saved.ToArray()));

            Func<string, string> at = path => saved.SelectSingleNode(path).InnerText;
            Assert.Equal("1001", at("*/@code"));
            Assert.Equal("3", at("*/@period"));
            Assert.Equal("12345678", at("*/title/item[@name='okpo']/@value"));
            Assert.Equal("ООО Ромашка", at("*/title/item[@name='name']/@value"));
            Assert.Equal("100", at("*/sections/section[@code='1']/row[@code='10']/col[@code='1']"));
            Assert.Equal("01", at("*/sections/section[@code='1']/row[@code='10']/col[@code='2']"));
            Assert.Equal("50.5", at("*/sections/section[@code='1']/row[@code='20']/col[@code='1']"));
            Assert.Equal("7", at("*/sections/section[@code='1']/row[@code='30'][@c1='02']/col[@code='1']"));

            // A second file read into the same data replaces the first one.
            host.SetFile(new MemoryStream(host.Saved.ToArray()));
            host.Data.ReadData(host);
            host.Data.SaveData(host, null);
            Assert.Equal(saved.OuterXml, Encoding.UTF8.GetString(host.Saved.ToArray()).TrimStart('\uFEFF'));
        }

        [Fact]
        public void CheckPassesOnDataThatKeepTheControl()
        {
            var host = new XmlHost(Report);
            MetaForm form = host.Data.Form;
            Assert.True(form.ParsePostBack(Post("noupdatereport", "1", "check", "1"), host));
            Assert.True(host.Data.Clear);
        }

        [Fact]
        public void CheckNamesTheControlThatTheDataBreak()
        {
            var host = new XmlHost(Report.Replace(">50.5<", ">150.5<"));
            var ex = Assert.Throws<MetaInputException>(
                () => host.Data.Form.ParsePostBack(Post("noupdatereport", "1", "check", "1"), host));
            Assert.True(ex.IsLogicError);
            Assert.Contains("Стр.20 не больше стр.10 по гр.1", ex.Select(i => i.Message));
            Assert.False(host.Data.Clear);
        }

        [Fact]
        public void PostedInvalidValueIsReportedOnItsCell()
        {
            var host = new XmlHost(Report);
            MetaSection section = host.Data.Form.Sections[1];
            Func<int, string, string> name = (row, col) => section.Rows[row].Cells[col].GetRenderedName();
            var ex = Assert.Throws<MetaInputException>(() => host.Data.Form.ParsePostBack(
                Post(name(10, "1"), "12x", name(20, "1"), "5", name(30, "3"), "01", name(30, "1"), "3"), host));
            string message;
            Assert.True(ex.CheckCell("1", "10", "1", out message));
            Assert.False(ex.CheckCell("1", "20", "1", out message));
        }

        [Theory]
        [InlineData(ReportType.PDF)]
        [InlineData(ReportType.DOC)]
        public void ExportHoldsTheFormNameAndAReportValue(ReportType type)
        {
            var host = new XmlHost(Report);
            var stream = new MemoryStream();
            MetaDataEngine.GetReportGenerator("report", type).Generate(stream, host);
            string text = type == ReportType.PDF ? TextOf.Pdf(stream.ToArray()) : TextOf.Rtf(stream.ToArray());
            Assert.Contains("Тестовая форма", text);
            Assert.Contains("12345678", text);
        }
    }
}
