/*
 * Searches a caller-supplied text box for the entered string and selects the next match after the
 * current selection. The constructor optionally prefills the search box, attaches its handlers,
 * and runs the text-changed handler once so Find Next starts in the right enabled state. Find
 * Next, from the menu or the Enter key, calls the static FindNext and then closes the form,
 * setting OK only when a match was selected. Callers can also call FindNext directly to repeat a
 * search without showing the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Windows_Mobile_Wiki
{
	/// <summary>
	/// Summary description for FindForm.
	/// </summary>
	public class FindForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem btnOK;
		private System.Windows.Forms.MenuItem btnCancel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtSearchString;
		private System.Windows.Forms.CheckBox chkMatchCase;
		private System.ComponentModel.IContainer components;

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

		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.btnOK = new System.Windows.Forms.MenuItem();
			this.btnCancel = new System.Windows.Forms.MenuItem();
			this.label1 = new System.Windows.Forms.Label();
			this.txtSearchString = new System.Windows.Forms.TextBox();
			this.chkMatchCase = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.btnOK);
			this.mainMenu1.MenuItems.Add(this.btnCancel);
			// 
			// btnOK
			// 
			this.btnOK.Text = "Find Next";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(3, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 20);
			this.label1.Text = "Find what:";
			// 
			// txtSearchString
			// 
			this.txtSearchString.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.txtSearchString.Font = new System.Drawing.Font("Tahoma", 15F, System.Drawing.FontStyle.Regular);
			this.txtSearchString.Location = new System.Drawing.Point(3, 27);
			this.txtSearchString.Name = "txtSearchString";
			this.txtSearchString.Size = new System.Drawing.Size(234, 31);
			this.txtSearchString.TabIndex = 1;
			// 
			// chkMatchCase
			// 
			this.chkMatchCase.Location = new System.Drawing.Point(3, 77);
			this.chkMatchCase.Name = "chkMatchCase";
			this.chkMatchCase.Size = new System.Drawing.Size(100, 20);
			this.chkMatchCase.TabIndex = 2;
			this.chkMatchCase.Text = "Match case";
			// 
			// FindForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.chkMatchCase);
			this.Controls.Add(this.txtSearchString);
			this.Controls.Add(this.label1);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "FindForm";
			this.Text = "Find";
			this.ResumeLayout(false);
		}


		/// <summary>
		/// The handlers are attached after the prefill, so the explicit call at the end sets the
		/// Find Next state. SelectAll makes the first keystroke replace the prefilled text.
		/// </summary>
		public FindForm(String prefill, TextBox searchtarget)
		{
			InitializeComponent();
			source = searchtarget;
			if (prefill != null)
			{
				txtSearchString.Text = prefill;
				txtSearchString.SelectAll();
			}
			txtSearchString.TextChanged += new EventHandler(txtSearchString_TextChanged);
			txtSearchString.KeyDown += new KeyEventHandler(txtSearchString_KeyDown);
			txtSearchString_TextChanged(null, null);
		}

		private void txtSearchString_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			if (e.KeyCode == Keys.Return)
				btnOK_Click(null,null);
		}
		/// <summary>
		/// Keeps the Find Next menu item disabled while the box is empty; the Enter key path calls
		/// btnOK_Click without checking this.
		/// </summary>
		private void txtSearchString_TextChanged(object sender, System.EventArgs e) {
			if (txtSearchString.Text.Length == 0) {
				this.btnOK.Enabled = false;
			}
			else {
				this.btnOK.Enabled = true;			
			}
		}

		public String GetSearchString()
		{
			return txtSearchString.Text;
		}

		public bool GetMatchCase()
		{
			return chkMatchCase.Checked;
		}

		/// <summary>
		/// The caller sees DialogResult.OK only when FindNext selected a match; the form closes in
		/// both cases.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if (FindNext(source,txtSearchString.Text,chkMatchCase.Checked)) {
				DialogResult = System.Windows.Forms.DialogResult.OK;
			}
			this.Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e) {
			DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// Text box being searched, whose selection FindNext moves to each match.
		/// </summary>
		private TextBox source;

		/// <summary>
		/// The search starts just past the current selection, so repeated calls step through the
		/// matches: in "abcabc" with "abc" selected at 0, the search begins at 3 and selects 3..5.
		/// Case-insensitive mode lowercases both strings. The search does not wrap around; when
		/// nothing is found after the selection, it shows a message and returns false, and the
		/// selection is left unchanged.
		/// </summary>
		public static bool FindNext(TextBox source, String srchstring, bool matchCase)
		{
			String fulltext = source.Text;
			String searchstr = srchstring;

			if (matchCase == false)
			{
				searchstr = searchstr.ToLower();
				fulltext = fulltext.ToLower();
			}
			int pos = fulltext.IndexOf(searchstr,source.SelectionStart + source.SelectionLength );
			if (pos == -1)
			{
				MessageBox.Show("Cannot find \"" + srchstring + "\"", "bLADE Wiki", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
				return false;
			}
			else
			{
				source.SelectionStart = pos;
				source.SelectionLength = searchstr.Length;
				source.ScrollToCaret();
				return true;
			}
		}

	}
}
