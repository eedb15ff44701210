/*
 * Lists the available forms in a MetaControl bound to the session it is given, and on a successful
 * submit hands that session to MainWindow2.ShowReport. The window owns the session until the
 * hand-over, and its FormClosed handler disposes whatever it still owns. The window therefore
 * expects its MdiParent to be a MainWindow2.
 */
using System;
using System.Windows.Forms;
using Belrenix.Common;
using Belrenix.MetaData;

namespace Belrenix.Windows.Forms
{
    /// <summary>
    /// MDI child listing the forms (MetaFormCollection rendered in a MetaControl); "Создать" posts
    /// the chosen form (selform) and opens the report on the session.
    /// </summary>
    public class NewReportWindow : Form
    {
        private ISession _session;

        public NewReportWindow(ISession session)
        {
            InitializeComponent();
            _session = session;
            formList.Session = session;
            formList.Template = "FormList.xslt";
            formList.CSS = "InputForms.css";
            formList.Control = MetaDataEngine.GetMetaControl("MetaFormCollection", session.DefaultContext);
        }

        /// <summary>
        /// The form list page.
        /// </summary>
        public MetaControl FormList
        {
            get { return formList; }
        }

        private void createButton_Click(object sender, EventArgs e)
        {
            // When Submit returns false the window stays open and keeps owning the session.
            if (formList.Submit())
            {
                // The session now belongs to the report window.
                ISession session = _session;
                // Clearing the field before Close matters, because Close raises FormClosed, and
                // that handler would otherwise dispose the session the new report now uses.
                _session = null;
                ((MainWindow2)MdiParent).ShowReport(session);
                Close();
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void NewReportWindow_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Reached on Cancel, on Escape through CancelButton, or when the window is closed any
            // other way before a report took the session.
            if (_session != null)
                ((IDisposable)_session).Dispose();
            _session = null;
        }

        private void InitializeComponent()
        {
            this.formList = new Belrenix.Windows.Forms.MetaControl();
            this.buttonPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.cancelButton = new System.Windows.Forms.Button();
            this.createButton = new System.Windows.Forms.Button();
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // formList
            // 
            this.formList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.formList.Name = "formList";
            // 
            // buttonPanel
            // 
            this.buttonPanel.AutoSize = true;
            this.buttonPanel.Controls.Add(this.cancelButton);
            this.buttonPanel.Controls.Add(this.createButton);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonPanel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.buttonPanel.Name = "buttonPanel";
            this.cancelButton.AutoSize = true;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Text = "Отмена";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            this.createButton.AutoSize = true;
            this.createButton.Name = "createButton";
            this.createButton.Text = "Создать";
            this.createButton.Click += new System.EventHandler(this.createButton_Click);
            // 
            // NewReportWindow
            // 
            this.AcceptButton = this.createButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(500, 350);
            this.Controls.Add(this.formList);
            this.Controls.Add(this.buttonPanel);
            this.Name = "NewReportWindow";
            this.Text = "Новый отчет: выберите форму";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.NewReportWindow_FormClosed);
            this.buttonPanel.ResumeLayout(false);
            this.buttonPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Belrenix.Windows.Forms.MetaControl formList;
        private System.Windows.Forms.FlowLayoutPanel buttonPanel;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button createButton;
    }
}
