using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Belrenix.Common;
using Belrenix.MetaData;
using Belrenix.Applications;
using Belrenix.Applications.Environment;
using WeifenLuo.WinFormsUI.Docking;

namespace Belrenix.Windows.Forms
{
    /// <summary>
    /// Main MDI window. It is created before the environment (Program.Main), so nothing here reads
    /// App.Environment until a command runs. Reports merge their menu and tool strip into it.
    /// </summary>
    public class MainWindow2 : Form
    {
        private ErrorWindow _errorWindow;

        public MainWindow2()
        {
            InitializeComponent();
            // The dock panel sizes the MDI client to its document area; under Mono it also draws
            // over it, so the client goes in front.
            foreach (Control control in Controls)
            {
                if (control is MdiClient)
                    control.BringToFront();
            }
        }

        /// <summary>
        /// Tool strip into which the active report merges its own.
        /// </summary>
        public ToolStrip ToolStrip
        {
            get { return toolStrip; }
        }

        /// <summary>
        /// Shows the errors in the error window, docked at the bottom.
        /// </summary>
        public void ShowError(MetaInputException error)
        {
            if (_errorWindow == null)
                _errorWindow = new ErrorWindow(error);
            else
                _errorWindow.ShowError(error);
            _errorWindow.Show(dockPanel, DockState.DockBottom);
            // Under Mono the panel's auto-hide strip would draw over the docked window.
            dockPanel.DockWindows[DockState.DockBottom].BringToFront();
        }

        public void HideError()
        {
            if (_errorWindow != null)
                _errorWindow.Hide();
        }

        /// <summary>
        /// Opens a report window on the session as an MDI child.
        /// </summary>
        internal Report ShowReport(ISession session)
        {
            Report report = new Report(session);
            report.MdiParent = this;
            report.Show();
            return report;
        }

        /// <summary>
        /// Shows the list of forms for a new report in a new session.
        /// </summary>
        internal NewReportWindow NewReport()
        {
            NewReportWindow window = new NewReportWindow(new InternalSession(App.Environment));
            window.MdiParent = this;
            window.Show();
            return window;
        }

        /// <summary>
        /// Opens a report file in a new session. The file stays open for reading and writing, since
        /// saving in place truncates and rewrites it. A file that is not a report throws
        /// (UserDataException, XmlException); one whose form is not installed is reported by
        /// InternalXmlContext.Open, and null is returned.
        /// </summary>
        internal Report OpenReport(string fileName)
        {
            InternalSession session = new InternalSession(App.Environment);
            InternalXmlContext context = (InternalXmlContext)session.DefaultContext;
            try
            {
                context.Open(new FileStream(fileName, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite));
            }
            catch
            {
                session.Dispose();
                throw;
            }
            if (!context.IsFileOpen)
            {
                session.Dispose();
                return null;
            }
            return ShowReport(session);
        }

        private void newReport_Click(object sender, EventArgs e)
        {
            NewReport();
        }

        private void openReport_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog(this) != DialogResult.OK)
                return;
            try
            {
                OpenReport(openFileDialog.FileName);
            }
            catch (Exception ex) when (ex is UserDataException || ex is XmlException)
            {
                MessageBox.Show(string.Format("Не удалось открыть файл. Ошибка:\r\n{0}", ex.Message), "Ошибка");
            }
        }

        private void exit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void mainMenu_Layout(object sender, LayoutEventArgs e)
        {
            // Mono reverts a report's menu (on each activation, and when the last report closes) but
            // leaves the File drop-down merged with its placeholders hidden, so the next merge skips
            // it. Once "Действие" is back the report's menu is out: revert the File drop-down too.
            if (mainMenu.Items.Contains(actionMenu) && !fileMenu.DropDownItems.Contains(saveMenuItem))
                ToolStripManager.RevertMerge(fileMenu.DropDown);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.mainMenu = new System.Windows.Forms.MenuStrip();
            this.fileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.newMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.saveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pdfMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.docMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.actionMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.windowsMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.newButton = new System.Windows.Forms.ToolStripButton();
            this.openButton = new System.Windows.Forms.ToolStripButton();
            this.toolSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.saveButton = new System.Windows.Forms.ToolStripButton();
            this.controlButton = new System.Windows.Forms.ToolStripButton();
            this.dockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.mainMenu.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenu,
            this.actionMenu,
            this.windowsMenu});
            this.mainMenu.MdiWindowListItem = this.windowsMenu;
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.Layout += new System.Windows.Forms.LayoutEventHandler(this.mainMenu_Layout);
            // 
            // fileMenu: a report replaces the save and print items and inserts a separator at 5
            // 
            this.fileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newMenuItem,
            this.openMenuItem,
            this.fileSeparator1,
            this.saveMenuItem,
            this.saveAsMenuItem,
            this.pdfMenuItem,
            this.docMenuItem,
            this.fileSeparator2,
            this.exitMenuItem});
            this.fileMenu.Name = "fileMenu";
            this.fileMenu.Text = "&Файл";
            this.newMenuItem.Name = "newMenuItem";
            this.newMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.newMenuItem.Text = "&Новый отчет ...";
            this.newMenuItem.Click += new System.EventHandler(this.newReport_Click);
            this.openMenuItem.Name = "openMenuItem";
            this.openMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.openMenuItem.Text = "&Открыть отчет ...";
            this.openMenuItem.Click += new System.EventHandler(this.openReport_Click);
            this.saveMenuItem.Enabled = false;
            this.saveMenuItem.Name = "saveMenuItem";
            this.saveMenuItem.Text = "&Сохранить";
            this.saveAsMenuItem.Enabled = false;
            this.saveAsMenuItem.Name = "saveAsMenuItem";
            this.saveAsMenuItem.Text = "Со&хранить как ...";
            this.pdfMenuItem.Enabled = false;
            this.pdfMenuItem.Name = "pdfMenuItem";
            this.pdfMenuItem.Text = "Печать в PDF ...";
            this.docMenuItem.Enabled = false;
            this.docMenuItem.Name = "docMenuItem";
            this.docMenuItem.Text = "Печать в Word ...";
            this.exitMenuItem.Name = "exitMenuItem";
            this.exitMenuItem.Text = "В&ыход";
            this.exitMenuItem.Click += new System.EventHandler(this.exit_Click);
            // 
            // actionMenu: replaced by the report's own
            // 
            this.actionMenu.Enabled = false;
            this.actionMenu.Name = "actionMenu";
            this.actionMenu.Text = "&Действие";
            this.windowsMenu.Name = "windowsMenu";
            this.windowsMenu.Text = "&Окна";
            // 
            // toolStrip: a report replaces "Сохранить" and "Контроль" and inserts at 4, 5 and 6
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newButton,
            this.openButton,
            this.toolSeparator,
            this.saveButton,
            this.controlButton});
            this.toolStrip.Name = "toolStrip";
            this.newButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.newButton.Name = "newButton";
            this.newButton.Text = "Новый отчет";
            this.newButton.Click += new System.EventHandler(this.newReport_Click);
            this.openButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.openButton.Name = "openButton";
            this.openButton.Text = "Открыть отчет";
            this.openButton.Click += new System.EventHandler(this.openReport_Click);
            this.saveButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.saveButton.Enabled = false;
            this.saveButton.Name = "saveButton";
            this.saveButton.Text = "Сохранить";
            this.controlButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.controlButton.Enabled = false;
            this.controlButton.Name = "controlButton";
            this.controlButton.Text = "Контроль";
            // 
            // dockPanel: reports are plain MDI children, the error window docks at the bottom
            // 
            this.dockPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockPanel.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.SystemMdi;
            this.dockPanel.Name = "dockPanel";
            this.dockPanel.Theme = new DockTheme();
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "xml";
            this.openFileDialog.Filter = "Файлы отчета (*.xml)|*.xml";
            this.openFileDialog.RestoreDirectory = true;
            this.openFileDialog.Title = "Открыть отчет";
            // 
            // MainWindow2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.dockPanel);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.mainMenu);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.mainMenu;
            this.Name = "MainWindow2";
            this.Text = "Belrenix";
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip mainMenu;
        private System.Windows.Forms.ToolStripMenuItem fileMenu;
        private System.Windows.Forms.ToolStripMenuItem newMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openMenuItem;
        private System.Windows.Forms.ToolStripSeparator fileSeparator1;
        private System.Windows.Forms.ToolStripMenuItem saveMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pdfMenuItem;
        private System.Windows.Forms.ToolStripMenuItem docMenuItem;
        private System.Windows.Forms.ToolStripSeparator fileSeparator2;
        private System.Windows.Forms.ToolStripMenuItem exitMenuItem;
        private System.Windows.Forms.ToolStripMenuItem actionMenu;
        private System.Windows.Forms.ToolStripMenuItem windowsMenu;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton newButton;
        private System.Windows.Forms.ToolStripButton openButton;
        private System.Windows.Forms.ToolStripSeparator toolSeparator;
        private System.Windows.Forms.ToolStripButton saveButton;
        private System.Windows.Forms.ToolStripButton controlButton;
        private WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
    }
}
