/*
 * Tests for reading and writing form metadata as XML. A report is opened and saved back, the form
 * collection is edited and filtered by date, and a form description is copied and round-tripped
 * through a memory stream. Dictionaries are read from a form file and queried for codes, values
 * and rendered terms. ReadForm and Reload are the shared path: Reload writes a form out and feeds
 * the bytes back through ReadForm, so every round trip uses the same reader setup.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using Belrenix.MetaData;
using Belrenix.MetaData.XML;
using Xunit;

namespace MetaData.Tests
{
    public class XmlTests
    {
        /// <summary>
        /// The form file is looked up in a data folder next to the test assembly, so it has to be
        /// copied to the output directory.
        /// </summary>
        static readonly string FormFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "xml-form.xml");

        // The form's XML description read from a stream, as the form list reads a metaForm file.
        static XmlForm ReadForm(Stream stream)
        {
            XmlReader reader = XmlReader.Create(stream);
            // Skips anything before the first metaForm element, so the form is read starting at
            // that element.
            reader.ReadToFollowing("metaForm");
            return new XmlForm(reader, DateTime.Now);
        }

        static XmlForm Reload(XmlForm form)
        {
            var stream = new MemoryStream();
            // Disposing the writer at the end of the using block flushes the whole form into the
            // stream before it is rewound.
            using (XmlWriter writer = XmlWriter.Create(stream))
                form.Save(writer);
            // Without rewinding, the reader would start at the end of the stream and find no
            // metaForm element.
            stream.Position = 0;
            return ReadForm(stream);
        }

        [Fact]
        public void MultyRowWhoseGrvHasAnEmptyEntryIsReadAndWrittenBack()
        {
            // The row carries a c1 attribute besides its code, so the saved row must keep both for
            // the XPath below to find column 1 with its value 7.
            var context = MetaDataTests.Open(@"<report code=""2217"" year=""2024"" period=""3"">
  <title><item name=""okpo"" value=""12345678""/></title>
  <sections><section code=""1""><row code=""30"" c1=""02""><col code=""1"">7</col></row></section></sections>
</report>");
            var saved = new XmlDocument();
            saved.Load(new MemoryStream(MetaDataTests.Save(context)));
            Assert.Equal("7", saved.SelectSingleNode("*/sections/section[@code='1']/row[@code='30'][@c1='02']/col[@code='1']").InnerText);
        }

        [Fact]
        public void FormCollectionTakesBackAndRemovesItsOwnItems()
        {
            var forms = new XmlFormCollection(MetaDataTests.Open(null));
            int count = forms.Count;
            IFormDescription item = forms.First();
            // The item taken from the collection is the one removed and added back, so Remove and
            // Add have to recognise the collection's own item objects.
            Assert.True(forms.Remove(item));
            Assert.Equal(count - 1, forms.Count);
            forms.Add(item);
            Assert.Contains(item, forms);
        }

        [Fact]
        public void FormCollectionKeepsOnlyFormsNewerThanDateFrom()
        {
            var forms = new XmlFormCollection(MetaDataTests.Open(null));
            // Setting DateFrom to the newest form's date must leave nothing, so a form dated
            // exactly at DateFrom is dropped too: the filter is strict.
            forms.DateFrom = forms.Max(f => f.Date);
            Assert.Empty(forms);
        }

        [Fact]
        public void FormConvertedSavedAndReadBackKeepsItsParts()
        {
            XmlForm form;
            using (Stream file = File.OpenRead(FormFile))
                form = ReadForm(file);
            // Saved under a culture whose decimal separator is a comma.
            CultureInfo culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("ru-RU");
            try
            {
                // Saving a copy rather than the form read from the file means the test covers both
                // the copy constructor and writing. The checks cover settings, section codes, a
                // control's delta, dictionary extra fields and the title.
                XmlForm saved = Reload(new XmlForm(form));
                Assert.Equal("prompt", saved.Settings["validation"]);
                Assert.Equal(new long[] { 1, 2 }, saved.Sections.Select(s => s.Code));
                // The value 0.5 must come back as 0.5 even though the current culture formats it
                // as 0,5.
                Assert.Equal(0.5m, saved.Controls.Single().Delta);
                IMetaDictionary dic = saved.Dics.Single(d => d.ID == "s_sort");
                Assert.Equal(new[] { "01" }, dic["3"].AddFields);
                // A term without extra fields reads back as null, not as an empty array.
                Assert.Null(dic["4"].AddFields);
                // A second round trip gives the same title.
                Assert.Equal(new[] { "okpo", "leader_fio", "responsible_post", "responsible_fio", "phone" },
                    Reload(saved).Title.Select(t => t.Field));
            }
            finally
            {
                // Restores the culture even when an assertion fails, so later tests run under the
                // original culture.
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void FormWithNothingAfterItsRootIsRead()
        {
            // Read apart, so that a reader stuck at the end of the input fails the test instead of hanging it.
            var read = Task.Run(() => ReadForm(new MemoryStream(Encoding.UTF8.GetBytes(@"<metaForm code=""2218"" name=""Пустая""></metaForm>"))));
            // A false result means the read did not finish within ten seconds.
            Assert.True(read.Wait(10000));
            Assert.Empty(read.Result.Sections);
        }

        [Fact]
        public void DictionaryCollectionIsReadFromAReaderStandingOnIt()
        {
            using (XmlReader reader = XmlReader.Create(FormFile))
            {
                // The collection is built from a reader already standing on the dics element, and
                // the form file holds four dictionaries there.
                reader.ReadToFollowing("dics");
                Assert.Equal(4, new XmlMetaDictionaryCollection(reader).Count);
            }
        }

        [Fact]
        public void DictionaryTermsKeepTheirOwnTextAndFields()
        {
            var context = MetaDataTests.Open(null);
            MetaForm form = MetaDataEngine.GetFormCode(context, "2217");
            // This is the cell in section 1, row 20, column 2. With null as the last argument all
            // four terms come back, and with "02" only term 2 does.
            MetaCell cell = form.Sections[1].Rows[20].Cells["2"];
            IMetaDictionary dic = form.GetDictionary(context, cell, null);
            Assert.Equal(new[] { "1", "2", "3", "4" }, dic.GetCodes());
            // Term 3 keeps its own empty text and term 4 its own word, each taken from that term
            // alone.
            Assert.Equal("", dic["3"].Value);
            Assert.Equal("Пшеничный", dic["4"].Value);
            // Term 2 names its fields in another order than term 1.
            Assert.Equal(new[] { "2" }, form.GetDictionary(context, cell, "02").GetCodes());
        }

        [Fact]
        public void DictionaryWithExtraFieldsRendersTheTermsOfACodeFilter()
        {
            var context = MetaDataTests.Open(null);
            MetaForm form = MetaDataEngine.GetFormCode(context, "2217");
            IMetaDictionary dic = form.GetDictionary(context, form.Sections[1].Rows[20].Cells["2"], null);
            var text = new StringWriter();
            using (var writer = new XmlTextWriter(text))
                dic.RenderHTML(MetaDataTests.Post("codeFilter", "2"), writer, context, null);
            Assert.Equal(new[] { "2" }, XElement.Parse(text.ToString()).Elements("term").Select(t => (string)t.Attribute("id")));
        }
    }
}
