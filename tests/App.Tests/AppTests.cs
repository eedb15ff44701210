/*
 * Tests drive the desktop program end to end under xUnit, one at a time, because Windows Forms
 * runs under Mono. Most tests first call Env, which swaps a forms manager over the sample data
 * into the static App environment by reflection, then show a MainWindow2 and assert on the windows
 * and report data it produces. Report text comes from report1001.xml beside the tests, and Copy
 * writes each variant to its own file. Env reuses an environment that already lists forms, so the
 * tests share one environment across the run.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Belrenix.Applications;
using Belrenix.Applications.Environment;
using Belrenix.Applications.Environment.XML;
using Belrenix.MetaData;
using Belrenix.MetaData.XML;
using Belrenix.Windows.Forms;
using Xunit;

// Windows Forms under Mono: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ProgramTests
{
    public class AppTests
    {
        /// <summary>
        /// Folder the sample data is copied to, and where every temporary report file and the
        /// config folder are created.
        /// </summary>
        static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Runs before any test of the class, so the engine is chosen before the first window with
        /// a browser is built.
        /// </summary>
        static AppTests()
        {
            System.Environment.SetEnvironmentVariable("MONO_BROWSER_ENGINE", "webkit");
        }

        /// <summary>
        /// The environment as Program.Main creates it, its forms read from the sample data copied
        /// beside the tests (the test host's StartupPath is not the program's).
        /// </summary>
        internal static void Env()
        {
            // An environment without forms, such as the one Main builds in the first test, is
            // replaced rather than reused.
            if (App.Environment != null && App.Environment.FileManager.GetList("metaForm").Any())
                return;
            // Built directly rather than through Main, so no main window or message loop is
            // started.
            InternalEnvironment env = new InternalEnvironment();
            // Replaces the private forms manager with one over Dir/data, its *.xml files, and the
            // list name metaForm, which is what the check above asks GetList for.
            typeof(InternalEnvironment).GetField("_metaFileManager", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(env, new XmlFileManager(Path.Combine(Dir, "data"), "*.xml", "metaForm"));
            // Setting App's private static field makes App.Environment return this environment for
            // all later calls.
            typeof(App).GetField("_env", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, env);
        }

        static string Copy(string text)
        {
            // A 32-digit hex GUID gives each call its own file, so a test never reuses or
            // overwrites another test's report.
            string file = Path.Combine(Dir, Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(file, text);
            return file;
        }

        static string Report1001
        {
            // Read from disk on every use, so a test can edit its own copy with Replace without
            // affecting the others.
            get { return File.ReadAllText(Path.Combine(Dir, "report1001.xml")); }
        }

        [Fact]
        public void StartCreatesMainWindowAndEnvironment()
        {
            // These are filled inside the idle handler and only checked after Main has returned.
            MainWindow2 shown = null;
            InternalEnvironment env = null;
            EventHandler idle = null;
            // Declared as null first so the anonymous method can refer to itself and unsubscribe.
            idle = delegate
            {
                // Unsubscribing first means the handler runs only on the first idle of the message
                // loop, even though closing the window raises more idle events.
                Application.Idle -= idle;
                shown = Application.OpenForms.OfType<MainWindow2>().Single();
                env = App.Environment;
                shown.Close();
            };
            Application.Idle += idle;
            // Main is private and takes the usual string array, so it is invoked by reflection
            // with no arguments; the call returns only after the handler has closed the window.
            typeof(App).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new string[0] });

            Assert.NotNull(shown);
            Assert.True(shown.IsMdiContainer);
            Assert.NotNull(env);
            // The environment Main builds must already have a signer when its window is first
            // idle.
            Assert.NotNull(env.Signer);
        }

        [Fact]
        public void NewReportListsFormAndOpensItsSections()
        {
            Env();
            using (MainWindow2 mw = new MainWindow2())
            {
                mw.Show();
                NewReportWindow list = mw.NewReport();
                // The new-report list must preselect form 1001 from the sample data before
                // anything is clicked.
                XmlNode item = list.FormList.XmlDoc.SelectSingleNode("list/item[@name='selform']");
                Assert.Equal("1001", item.Attributes["value"].Value);

                ((Button)list.AcceptButton).PerformClick();

                // Accepting the list must close it and open exactly one Report child.
                Report report = mw.MdiChildren.OfType<Report>().Single();
                Assert.True(list.IsDisposed);
                // Title and tab texts come from the form's description in the sample data: a title
                // page and two sections.
                Assert.Equal("Сведения о производстве продукции", report.TabText);
                Assert.Equal(new[] { "Общая информация", "Раздел 1. Производство", "Раздел 2. Продукция по видам" },
                    report.Controls.OfType<TabControl>().Single().TabPages.Cast<TabPage>().Select(t => t.Text));
            }
        }

        [Fact]
        public void OpenReportReadsItsData()
        {
            Env();
            using (MainWindow2 mw = new MainWindow2())
            {
                mw.Show();
                // The report's parsed data is kept in its session under the key UserData.
                UserData data = (UserData)mw.OpenReport(Copy(Report1001)).Session["UserData"];

                Assert.Equal(1001, data.Form.Kod);
                Assert.Equal(2025, data.Year);
                Assert.Equal(3, data.Period);
                Assert.Equal("ООО Ромашка", data.Footer["name"]);
                // Get is passed three numbers that pick one cell of the report; its value stays a
                // string.
                Assert.Equal("80.5", ((UserData.SimplyValue)data.Get(1, 20, 1)).Value);
            }
        }

        [Fact]
        public void OpenReportMergesItsFileItemsIntoTheMainMenu()
        {
            // The report's enabled items replace the main window's disabled placeholders.
            Env();
            using (MainWindow2 mw = new MainWindow2())
            {
                mw.Show();
                mw.OpenReport(Copy(Report1001));

                // The first top-level item is the File menu; disabled placeholders and separators,
                // whose text is empty, are filtered out below.
                ToolStripMenuItem file = (ToolStripMenuItem)mw.MainMenuStrip.Items[0];
                Assert.Equal(new[] { "&Новый отчет ...", "&Открыть отчет ...", "&Сохранить", "Со&хранить как ...", "Печать в PDF ...", "Печать в Word ...", "В&ыход" },
                    file.DropDownItems.Cast<ToolStripItem>().Where(i => i.Enabled && i.Text != "").Select(i => i.Text));
            }
        }

        [Fact]
        public void SecondReportOfTheSameFormOpens()
        {
            // The form file is parsed again for each report.
            Env();
            using (MainWindow2 mw = new MainWindow2())
            {
                mw.Show();
                mw.OpenReport(Copy(Report1001));
                mw.OpenReport(Copy(Report1001));
                // Two separate Report windows are expected, not one reused window.
                Assert.Equal(2, mw.MdiChildren.OfType<Report>().Count());
            }
        }

        [Fact]
        public void FileThatIsNotAReportOpensNothingAndIsClosed()
        {
            Env();
            // A well-formed file whose root is metaForm, a form description with no report data,
            // must be rejected as NotReport.
            string file = Copy("<?xml version=\"1.0\"?><metaForm code=\"1001\" name=\"x\"/>");
            using (MainWindow2 mw = new MainWindow2())
            {
                mw.Show();
                XmlUserDataException ex = Assert.Throws<XmlUserDataException>(() => mw.OpenReport(file));

                Assert.Equal(XmlLoadErrorType.NotReport, ex.Type);
                Assert.Empty(mw.MdiChildren);
                // Opening the file exclusively and closing it again fails the test if OpenReport
                // left its handle open after throwing.
                File.Open(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
            }
        }

        [Fact]
        public void PreviousReportIsTheLocalCopyOfTheLastPeriodOfThePreviousYear()
        {
            Env();
            // Local report copies go under the config folder: here, the test folder's.
            string config = System.Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            System.Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Dir, "config"));
            try
            {
                // The rewritten copy below has year 2024, period 12, and its 100 changed to 7, so
                // reading 7 later proves the data came from this file.
                Directory.CreateDirectory(InternalEnvironment.LocalApplicationFolder + "data\\1001");
                File.WriteAllText(InternalEnvironment.LocalApplicationFolder + "data\\1001\\12345678_2024_12.xml",
                    Report1001.Replace("year=\"2025\" period=\"3\"", "year=\"2024\" period=\"12\"").Replace(">100<", ">7<"));
                using (MainWindow2 mw = new MainWindow2())
                {
                    mw.Show();
                    // With period 1, the period before the opened report falls in the previous
                    // year, so the lookup has to leave 2025.
                    UserData data = (UserData)mw.OpenReport(Copy(Report1001.Replace("period=\"3\"", "period=\"1\""))).Session["UserData"];

                    UserData previous = data.Previous;

                    Assert.Equal(2024, previous.Year);
                    Assert.Equal(12, previous.Period);
                    Assert.Equal("7", ((UserData.SimplyValue)previous.Get(1, 10, 1)).Value);
                }
            }
            finally
            {
                // Restoring it even when an assertion fails keeps the other tests' local copies
                // out of this test's config folder.
                System.Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
            }
        }
    }
}
