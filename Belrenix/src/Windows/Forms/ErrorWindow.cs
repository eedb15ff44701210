/*
 * Shows the details of a MetaInputException in a dockable list that hides on close. ShowError
 * clears the list and adds rows for each detail. A detail with coordinate sets gets one row per
 * set, with coordinates as sub-items. A detailed detail without coordinates gets a row whose text
 * has its section, row, column and index appended. Anything else gets a bare message row. The
 * constructor builds the layout before filling it, and a resize handler keeps the message column
 * as wide as the list.
 */
using System;

using Belrenix.Windows.Forms;
using Belrenix.MetaData;

namespace Belrenix.Windows.Forms
{
	public class ErrorWindow : WeifenLuo.WinFormsUI.Docking.DockContent
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListView details;
        private System.Windows.Forms.ColumnHeader columnHeader1;


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.details = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // details
            // 
            this.details.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.details.Dock = System.Windows.Forms.DockStyle.Fill;
            this.details.FullRowSelect = true;
            this.details.Location = new System.Drawing.Point(0, 0);
            this.details.Name = "details";
            this.details.Size = new System.Drawing.Size(587, 151);
            this.details.TabIndex = 0;
            this.details.UseCompatibleStateImageBehavior = false;
            this.details.View = System.Windows.Forms.View.Details;
            this.details.Resize += new System.EventHandler(this.details_Resize);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Сообщение";
            this.columnHeader1.Width = 337;
            // 
            // ErrorWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(587, 151);
            this.Controls.Add(this.details);
            this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)(25));
            this.HideOnClose = true;
            this.Name = "ErrorWindow";
            this.TabText = "Ошибка заполнения формы";
            this.Text = "Ошибка заполнения формы";
            this.ResumeLayout(false);

		}
		#endregion

		
		/// <summary>
		/// Collapses a range whose ends are equal. ("3","3") gives "3", and ("3","5") gives "3,5".
		/// </summary>
		private string GetCoordString(string first, string last)
		{
			if (first == last)
				return first;
			return first + "," + last;
		}
	

		public void ShowError(MetaInputException error)
		{
			details.SuspendLayout();			
			details.Items.Clear();
		
			foreach (MetaInputDetailInfo detail in error)
			{
				System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem(detail.Message);
				string[][][] coord = detail.Info;
				if (null != coord)
				{
					if (coord.Length > 0)
					{
						// Each coordinate set becomes its own row carrying the same message.
						for (int i = 0; i < coord.Length; i++)
						{
							details.Items.Add(item);
							
							string[][] st = coord[i];

							// A two-array set pairs first and last values by position. Positions 0
							// to 2 only add blank sub-items, and positions 3 onward are joined as
							// ranges. Example: {a,b,c,"1","4"} and {a,b,c,"1","6"} give three
							// blanks, then "1, 4,6". Sets of any other length get a row with no
							// sub-items.
							if (st.Length == 2)
							{
								int lx = st[0].Length;
								int ly = st[1].Length;
								if (lx >= 1 && ly >= 1)
								{
									item.SubItems.Add("");	
									if (lx >= 2 && ly >= 2)
									{
										item.SubItems.Add("");
										if (lx >= 3 && ly >= 3)
										{
											item.SubItems.Add("");
											if (lx >= 4 && ly >= 4)
											{
												string str = "";
												for (int j = 3; j < lx && j < ly; j++)
												{
													string separator = ", ";
													if (str.Length == 0)
													{
														separator = "";
													}
													str = str + separator + GetCoordString(st[0][j], st[1][j]);
												}
												item.SubItems.Add(str);
											}
										}
									}
									
									
								}
							}
							else if (st.Length == 1)
							{
								int lx = st[0].Length;
								if (lx >= 1)
								{
									item.SubItems.Add(st[0][0]);
									if (lx >= 2)
									{
										item.SubItems.Add(st[0][1]);
										if (lx >= 3)
										{
											item.SubItems.Add(st[0][2]);
											if (lx >= 4)
											{
												string str = "";
												for (int j = 3; j < lx; j++)
												{
													str= str + (j > 3 ? ", " : "") + st[0][j];
												}
												item.SubItems.Add(str);
											}
										}
									}
								}
							}
							// A fresh item is made for the next set because a ListViewItem can be
							// in a list only once.
							item = new System.Windows.Forms.ListViewItem(detail.Message);
						}
					}
					else
					{
						// An empty coordinate array still yields one row for the message.
						details.Items.Add(item);			
					}
				}
				else if (detail.IsDetailed)
				{
					details.Items.Add(item);			
					item.Text += "  (Раздел: " + detail.Section;
					item.Text += "  Строка: " + detail.Row;
					item.Text += "  Графа: " + detail.Column;
					// The stored index is zero-based and is shown one-based.
					item.Text += "  Индекс строки: " + (detail.Index + 1) + ")";						
				}
				else
				{
					details.Items.Add(item);							
				}
			}
			details.ResumeLayout(false);
		}


		public ErrorWindow(MetaInputException error)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			ShowError(error);
		}

		private void details_Resize(object sender, System.EventArgs e)
		{
            // Keeps the single message column filling the list's visible width.
            details.Columns[0].Width = details.ClientSize.Width;
		}
	}
}
