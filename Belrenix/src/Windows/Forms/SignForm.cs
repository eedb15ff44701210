/*
 * Dialog that lets the user save a report either signed or unsigned. Ticking the check box asks
 * the application's SignManager for a certificate, builds an XML document from the session's
 * UserData and signs it. On success SignedDocument holds that document and only the signed-save
 * button is enabled. The dialog closes with DialogResult.Yes for signed and No for unsigned.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Cryptography;
using St.Signature;
using Belrenix.MetaData;
using System.Xml;
using Belrenix.Applications;
using Belrenix.Applications.Environment;

namespace Belrenix.Windows.Forms
{
	public class SignForm : Form
	{
		/// <summary>
		/// Supplies the session that holds the user data to sign.
		/// </summary>
		private InternalXmlContext _context;
		private XmlDocument _xdoc;

		public XmlDocument SignedDocument
		{
			get { return _xdoc; }
		}

		internal SignForm(InternalXmlContext context)
		{
			_context = context;
			this.InitializeComponent();
		}

		private void SetEnableControls(bool enabled)
		{
			checkBox1.Enabled = enabled;
			saveNotSigned.Enabled = enabled;
		}

		private void checkBox1_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBox1.Checked)
			{
				// Any failure below sets Checked back to false, which raises this handler again
				// and runs the else branch, re-enabling the unsigned save and disabling the signed
				// one.
				ICertificate cert = App.Environment.Signer.SelectCertificate(this.Handle);
				if (cert == null)
				{
					checkBox1.Checked = false;
					return;
				}
				UserData ud = _context.Session["UserData"] as UserData;
				if (ud == null)
				{
					checkBox1.Checked = false;
					return;
				}

				_xdoc = new XmlDocument();
				// Whitespace is kept so the document text is signed as built and not reformatted.
				_xdoc.PreserveWhitespace = true;
				ud.GetXML(_xdoc, true);
				try
				{
					// Disabled while signing so the box cannot be toggled again before Sign
					// returns.
					SetEnableControls(false);
					if (!App.Environment.Signer.Sign(_xdoc, cert))
					{
						checkBox1.Checked = false;
						SetEnableControls(true);
						_xdoc = null;
						return;
					}
					SetEnableControls(true);
				}
				catch (CryptographicException ex)
				{
					MessageBox.Show(ex.Message, "Ошибка при подписывании");
					checkBox1.Checked = false;
					SetEnableControls(true);
					_xdoc = null;
					return;
				}
				
				saveSigned.Enabled = true;
				saveNotSigned.Enabled = false;
			}
			else
			{
				saveSigned.Enabled = false;
				saveNotSigned.Enabled = true;
			}
		}

		private void saveSigned_Click(object sender, EventArgs e)
		{
			// Checks the box state again so the dialog result matches what was signed; a mismatch
			// shows an error instead of closing.
			if (checkBox1.Checked)
			{
				DialogResult = DialogResult.Yes;
				this.Close();
			}
			else
				MessageBox.Show("Не пытайтесь обмануть программу!", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private void saveNotSigned_Click(object sender, EventArgs e)
		{
			if (!checkBox1.Checked)
			{
				DialogResult = DialogResult.No;
				this.Close();
			}
			else
				MessageBox.Show("Не пытайтесь обмануть программу!", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private IContainer components;
		private Label label1;
		private CheckBox checkBox1;
		private Button saveSigned;
		private Button saveNotSigned;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.label1 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.saveSigned = new System.Windows.Forms.Button();
            this.saveNotSigned = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(328, 32);
            this.label1.TabIndex = 0;
            this.label1.Text = "Для того, чтобы документ мог быть принят, его необходимо подписать.";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(114, 44);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(125, 17);
            this.checkBox1.TabIndex = 1;
            this.checkBox1.Text = "Поставить подпись";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // saveSigned
            // 
            this.saveSigned.Enabled = false;
            this.saveSigned.Location = new System.Drawing.Point(12, 77);
            this.saveSigned.Name = "saveSigned";
            this.saveSigned.Size = new System.Drawing.Size(160, 38);
            this.saveSigned.TabIndex = 2;
            this.saveSigned.Text = "Сохранить подписанный отчет";
            this.saveSigned.UseVisualStyleBackColor = true;
            this.saveSigned.Click += new System.EventHandler(this.saveSigned_Click);
            // 
            // saveNotSigned
            // 
            this.saveNotSigned.Location = new System.Drawing.Point(180, 77);
            this.saveNotSigned.Name = "saveNotSigned";
            this.saveNotSigned.Size = new System.Drawing.Size(160, 38);
            this.saveNotSigned.TabIndex = 3;
            this.saveNotSigned.Text = "Сохранить неподписанный отчет";
            this.saveNotSigned.UseVisualStyleBackColor = true;
            this.saveNotSigned.Click += new System.EventHandler(this.saveNotSigned_Click);
            // 
            // SignForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(352, 125);
            this.Controls.Add(this.saveNotSigned);
            this.Controls.Add(this.saveSigned);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SignForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Подписание документа";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
