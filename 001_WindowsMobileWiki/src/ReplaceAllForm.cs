/*
 * Asks for a search string and its replacement. Replace All closes with DialogResult.OK only when
 * the search string is not empty; the caller then hands both strings to
 * WikiCommonServices.ReplaceAll. Both editions show it.
 */
using System;
using System.Windows.Forms;

namespace Windows_Mobile_Wiki
{
	public class ReplaceAllForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem btnOK;
		private System.Windows.Forms.MenuItem btnCancel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtSearchString;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtReplaceString;
		/// <summary>
		/// InitializeComponent never assigns this, so the null check in Dispose always skips it
		/// here.
		/// </summary>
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
			this.label2 = new System.Windows.Forms.Label();
			this.txtReplaceString = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.btnOK);
			this.mainMenu1.MenuItems.Add(this.btnCancel);
			// 
			// btnOK
			// 
			this.btnOK.Text = "Replace All";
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
			this.txtSearchString.Location = new System.Drawing.Point(3, 27);
			this.txtSearchString.Name = "txtSearchString";
			this.txtSearchString.Size = new System.Drawing.Size(234, 21);
			this.txtSearchString.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(3, 56);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 20);
			this.label2.Text = "Replace with:";
			// 
			// txtReplaceString
			// 
			this.txtReplaceString.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.txtReplaceString.Location = new System.Drawing.Point(3, 79);
			this.txtReplaceString.Name = "txtReplaceString";
			this.txtReplaceString.Size = new System.Drawing.Size(234, 21);
			this.txtReplaceString.TabIndex = 2;
			// 
			// ReplaceAllForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.txtReplaceString);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtSearchString);
			this.Controls.Add(this.label1);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "ReplaceAllForm";
			this.Text = "Replace All";
			this.ResumeLayout(false);
		}

		public ReplaceAllForm()
		{
			InitializeComponent();
		}

		public String GetSearchString()
		{
			// Returned as typed, without trimming, so leading and trailing spaces are part of the
			// search.
			return txtSearchString.Text;
		}

		public String GetReplaceString()
		{
			// May be empty, since the OK handler checks only the search box.
			return txtReplaceString.Text;
		}

		/// <summary>
		/// An empty search string leaves the dialog open: String.Replace throws on one.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Length counts spaces, so a search string of a single space passes; only a
			// zero-length string is refused.
			if (txtSearchString.Text.Length > 0)
			{
				// Set before Close so that ShowDialog returns OK to the caller, who then reads
				// both strings.
				DialogResult = System.Windows.Forms.DialogResult.OK;
				this.Close();
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e) {
			// Set explicitly so the caller can tell a cancel from an accepted replacement.
			DialogResult = DialogResult.Cancel;
			this.Close();
		}
	}
}
