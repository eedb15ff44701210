using System;
using System.Collections.Specialized;
using System.IO;
using System.Xml;
using Belrenix.Applications;
using Belrenix.Applications.Environment;
using Belrenix.MetaData;
using Belrenix.Windows.Forms;
using Xunit;

namespace ProgramTests
{
    /// <summary>
    /// A MetaControl's page goes into the WebBrowser (under Mono the stand-in engine mono-webkit)
    /// and comes back through ParsePost: a report's pages, submitted unchanged, give back the
    /// values they were rendered with.
    /// </summary>
    public class MetaControlTests
    {
        static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;

        static MetaControlTests()
        {
            System.Environment.SetEnvironmentVariable("MONO_BROWSER_ENGINE", "webkit");
        }

        /// <summary>
        /// Opens report1001.xml in a new session, as MainWindow2.OpenReport does, in an environment
        /// whose forms are the sample data beside the tests; gives its data as report XML.
        /// </summary>
        static InternalSession OpenReport(out string data)
        {
            AppTests.Env();
            InternalSession session = new InternalSession(App.Environment);
            ((InternalXmlContext)session.DefaultContext).Open(new MemoryStream(File.ReadAllBytes(Path.Combine(Dir, "report1001.xml"))));
            data = Data(session);
            return session;
        }

        static string Data(InternalSession session)
        {
            XmlDocument doc = new XmlDocument();
            ((UserData)session["UserData"]).GetXML(doc, true);
            return doc.OuterXml;
        }

        /// <summary>
        /// A page as Report sets one up; assigning the control renders it.
        /// </summary>
        static MetaControl Page(InternalSession session, string template, IMetaControl control)
        {
            MetaControl page = new MetaControl();
            page.Session = session;
            page.CSS = "InputForms.css";
            page.Template = template;
            page.Control = control;
            return page;
        }

        [Fact]
        public void SectionPagesPostBackTheValuesTheyWereRenderedWith()
        {
            string before;
            InternalSession session = OpenReport(out before);
            using (MetaControl page = Page(session, "MetaForm.xslt",
                (MetaForm)MetaDataEngine.GetMetaControl("MetaForm", session.DefaultContext)))
            {
                // Section 1 (fixed rows) is posted on the way to section 2, as a tab change does;
                // section 2's multi row is rebuilt from the posted lines alone.
                Assert.True(page.Submit(new NameValueCollection { { "selectedSection", "2" } }, false));
                page.RenderControl();
                Assert.True(page.Submit());
            }
            Assert.Contains("c1=\"02\"", before);
            Assert.Equal(before, Data(session));
        }

        [Fact]
        public void TitlePagePostsBackFooterYearAndPeriod()
        {
            string before;
            InternalSession session = OpenReport(out before);
            MetaForm form = (MetaForm)MetaDataEngine.GetMetaControl("MetaForm", session.DefaultContext);
            using (MetaControl page = Page(session, "KO.xslt", form.Title))
            {
                // The footer comes back from text inputs, the year and period (dropped here after
                // rendering) from the selected options of two SELECTs.
                UserData data = (UserData)session["UserData"];
                data.Year = 0;
                data.Period = 0;
                // A modal dialog disables and enables the window, which reloads the page on Mono.
                page.Enabled = false;
                page.Enabled = true;
                Assert.True(page.Submit());
            }
            Assert.Equal(before, Data(session));
        }
    }
}
