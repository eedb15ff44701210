// Stand-in for System.Security.Cryptography.X509Certificates.X509Certificate2UI, Windows'
// certificate picker, which Mono does not implement (it throws NotImplementedException). It is
// compiled into the program in SignManager's own namespace, so SignManager's unchanged call binds
// to it: a small modal list of the collection's certificates (subject, issuer, expiry) that
// returns the chosen ones, or an empty collection on Cancel.
using System;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace Belrenix.Applications.Environment
{
	internal static class X509Certificate2UI
	{
		public static X509Certificate2Collection SelectFromCollection(X509Certificate2Collection certificates, string title, string message, X509SelectionFlag selectionFlag, IntPtr hwndParent)
		{
			X509Certificate2Collection selected = new X509Certificate2Collection();
			using (Form form = new Form())
			{
				form.Text = title;
				form.StartPosition = FormStartPosition.CenterParent;
				form.ClientSize = new System.Drawing.Size(560, 300);
				form.MinimizeBox = false;
				form.MaximizeBox = false;
				form.ShowInTaskbar = false;

				Label label = new Label();
				label.Text = message;
				label.Dock = DockStyle.Top;
				label.Height = 24;

				ListView list = new ListView();
				list.View = View.Details;
				list.FullRowSelect = true;
				list.HideSelection = false;
				list.MultiSelect = selectionFlag == X509SelectionFlag.MultiSelection;
				list.Dock = DockStyle.Fill;
				list.Columns.Add("Кому выдан", 200);
				list.Columns.Add("Кем выдан", 200);
				list.Columns.Add("Действителен по", 120);
				foreach (X509Certificate2 cert in certificates)
				{
					ListViewItem item = new ListViewItem(new string[] { cert.GetNameInfo(X509NameType.SimpleName, false), cert.GetNameInfo(X509NameType.SimpleName, true), cert.NotAfter.ToShortDateString() });
					item.ToolTipText = cert.Subject;
					item.Tag = cert;
					list.Items.Add(item);
				}
				if (list.Items.Count > 0)
					list.Items[0].Selected = true;

				Button ok = new Button();
				ok.Text = "OK";
				ok.DialogResult = DialogResult.OK;
				Button cancel = new Button();
				cancel.Text = "Отмена";
				cancel.DialogResult = DialogResult.Cancel;
				FlowLayoutPanel buttons = new FlowLayoutPanel();
				buttons.FlowDirection = FlowDirection.RightToLeft;
				buttons.Dock = DockStyle.Bottom;
				buttons.Height = 34;
				buttons.Controls.Add(cancel);
				buttons.Controls.Add(ok);
				list.DoubleClick += delegate { form.DialogResult = DialogResult.OK; };

				form.Controls.Add(list);
				form.Controls.Add(label);
				form.Controls.Add(buttons);
				form.AcceptButton = ok;
				form.CancelButton = cancel;

				if (form.ShowDialog(Control.FromHandle(hwndParent)) == DialogResult.OK)
				{
					foreach (ListViewItem item in list.SelectedItems)
						selected.Add((X509Certificate2)item.Tag);
				}
			}
			return selected;
		}
	}
}
