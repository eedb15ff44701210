/*
 * Modal dialog for picking one signature module from a list. OK is enabled only while an item is
 * selected. Double-clicking an item accepts it at once. SelectedModule returns the choice.
 * RefreshRowEventArgs, declared alongside, just carries an HTML input element object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using St.Signature;

namespace Belrenix.Windows.Forms
{
	public class SignAddinSelector : Form 
	{
		private ISignatureModule _module;
		private System.ComponentModel.IContainer components;
		private ListBox _addinsList;
		private Button _okButton;
		private Button _cancelButton;

		public ISignatureModule SelectedModule
		{
			get { return _module; }
		}

		public SignAddinSelector(List<ISignatureModule> list)
		{
			InitializeComponent();
			_addinsList.DataSource = list;
			// Clears the selection that data binding sets, so nothing is preselected and OK stays
			// disabled until the user picks.
			_addinsList.SelectedItem = null;
		}

		private void _addinsList_DoubleClick(object sender, EventArgs e)
		{
			MouseEventArgs args = e as MouseEventArgs;
			if (args != null)
			{
				// A double-click on empty space returns -1 and is ignored.
				int index = _addinsList.IndexFromPoint(args.Location);
				if(index != -1)
				{
					_module = (ISignatureModule)_addinsList.SelectedItem;
					DialogResult = DialogResult.OK;
					Close();
				} 
			}
		}

		private void _addinsList_SelectedValueChanged(object sender, EventArgs e)
		{
			// The field follows every selection change, so after Cancel it may still hold the last
			// highlighted module. Callers should check DialogResult.
			_module = (ISignatureModule) _addinsList.SelectedItem;
			if (_addinsList.SelectedItem != null)
			    _okButton.Enabled = true;
			else 
			    _okButton.Enabled = false;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this._addinsList = new System.Windows.Forms.ListBox();
			this._okButton = new System.Windows.Forms.Button();
			this._cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// _addinsList
			// 
			this._addinsList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this._addinsList.DisplayMember = "Name";
			this._addinsList.FormattingEnabled = true;
			this._addinsList.Location = new System.Drawing.Point(12, 12);
			this._addinsList.Name = "_addinsList";
			this._addinsList.Size = new System.Drawing.Size(268, 132);
			this._addinsList.TabIndex = 0;
			this._addinsList.DoubleClick += new System.EventHandler(this._addinsList_DoubleClick);
			this._addinsList.SelectedValueChanged += new System.EventHandler(this._addinsList_SelectedValueChanged);
			// 
			// _okButton
			// 
			this._okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this._okButton.Enabled = false;
			this._okButton.Location = new System.Drawing.Point(124, 153);
			this._okButton.Name = "_okButton";
			this._okButton.Size = new System.Drawing.Size(75, 23);
			this._okButton.TabIndex = 1;
			this._okButton.Text = "OK";
			this._okButton.UseVisualStyleBackColor = true;
			// 
			// _cancelButton
			// 
			this._cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._cancelButton.Location = new System.Drawing.Point(205, 153);
			this._cancelButton.Name = "_cancelButton";
			this._cancelButton.Size = new System.Drawing.Size(75, 23);
			this._cancelButton.TabIndex = 2;
			this._cancelButton.Text = "Отмена";
			this._cancelButton.UseVisualStyleBackColor = true;
			// 
			// SignAddinSelector
			// 
			this.AcceptButton = this._okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this._cancelButton;
			this.ClientSize = new System.Drawing.Size(292, 189);
			this.Controls.Add(this._cancelButton);
			this.Controls.Add(this._okButton);
			this.Controls.Add(this._addinsList);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SignAddinSelector";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Выберите тип подписи";
			this.ResumeLayout(false);

		}


	}

    public class RefreshRowEventArgs : System.EventArgs
    {
        private object _html;
        public RefreshRowEventArgs(object htmlInputElement)
        {
            _html = htmlInputElement;
        }

        public object HtmlInputElement
        {
            get { return _html; }
        }
    }
}
