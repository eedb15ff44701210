using System.Windows.Forms;

namespace Belrenix.Windows.Forms
{
    public partial class Dic : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        Belrenix.Common.ISession _session = null;
        Belrenix.MetaData.IMetaDictionary _metaDictionary = null;
        object _htmlInputElement = null;
        MetaControl metaControl1;

        #region construction/destruction

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.metaControl1 = new MetaControl();
            this.SuspendLayout();
            // 
            // metaControl1
            // 
            this.metaControl1.Control = null;
            this.metaControl1.CSS = null;
            this.metaControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.metaControl1.Location = new System.Drawing.Point(0, 0);
            this.metaControl1.Name = "metaControl1";
            this.metaControl1.Session = null;
            this.metaControl1.Size = new System.Drawing.Size(395, 344);
            this.metaControl1.TabIndex = 0;
            this.metaControl1.Template = null;
            // 
            // Dic
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(395, 344);
            this.Controls.Add(this.metaControl1);
            this.Name = "Dic";
            this.ShowInTaskbar = false;
            this.Text = "Dic";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
