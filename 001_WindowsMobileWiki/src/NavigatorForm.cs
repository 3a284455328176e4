/*
 * Shows the wiki page files, sorted, as a list of friendly names and navigates to the one the user
 * picks. The page list is read once, in the constructor, under a wait cursor. The "Go to" menu
 * item and the Return key both go through openPage, which passes the selected name to
 * WikiCommonServices.goToPage and closes the form; Cancel closes without navigating. Typed letters
 * and digits build a prefix that jumps to the first matching page, and Backspace shortens it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;


namespace Windows_Mobile_Wiki
{
	/// <summary>
	/// Summary description for NavigatorForm.
	/// </summary>
	public class NavigatorForm : System.Windows.Forms.Form
	{		
		private string searchString = "";

		public NavigatorForm()
		{
			InitializeComponent();

			// Retrieve the list of Wiki pages
			this.pageList.Items.Clear();
			Cursor.Current = Cursors.WaitCursor;
			String[] allpages = Directory.GetFiles(WikiCommonServices.getWCS().getWikiDirPath(), 
				WikiCommonServices.WIKI_PAGE_EXTENSION_WILDCARD);
			Array.Sort(allpages);
			for (int i = 0; i < allpages.Length; i++)
			{
				this.pageList.Items.Add(WikiCommonServices.getWCS().fullPathToFriendly(allpages[i], WikiCommonServices.WIKI_PAGE_EXTENSION));
			}
			Cursor.Current = Cursors.Default;

			this.pageList.KeyDown += new KeyEventHandler(pageList_KeyDown);
			this.pageList.KeyPress += new KeyPressEventHandler(pageList_KeyPress);
		}

		private void pageList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Return)
			{
				this.openPage();
			}
			else if (e.KeyCode == System.Windows.Forms.Keys.Back)
			{
				// Backspace on an empty prefix is ignored, so the current selection is left as it
				// is.
				if (this.searchString.Length > 0)
				{
					this.searchString = this.searchString.Remove(this.searchString.Length-1, 1);
					this.HandleSearchStringChange();
				}
			}
		}

		private void pageList_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (Char.IsLetterOrDigit(e.KeyChar))
			{
				this.searchString = this.searchString + e.KeyChar;
				// Marked handled so the list box does not process the character itself.
				e.Handled = true;
				this.HandleSearchStringChange();
			}
		}

		/// <summary>
		/// With items "Home" and "HowTo", the prefix "ho" selects "Home", "how" selects "HowTo",
		/// and a prefix with no match clears the selection.
		/// </summary>
		private void HandleSearchStringChange()
		{
			String foundString = null;
			foreach (String itemText in this.pageList.Items)
			{
				if (itemText.StartsWith(this.searchString, StringComparison.CurrentCultureIgnoreCase))
				{
					foundString = itemText;
					break;
				}
			}
			this.pageList.SelectedItem = foundString;
		}

		private void openPage() 
		{
			// With nothing selected, no navigation happens and the form stays open.
			if (pageList.SelectedItem != null)
			{
				String selectedPage = pageList.SelectedItem.ToString();
				// Translate any spaces to underscores
				selectedPage = WikiCommonServices.getUnfriendlyName(selectedPage);
				WikiCommonServices.getWCS().goToPage(selectedPage);
				this.Close();
			}

		}

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			this.openPage();
		}

		private void cancelSoftKey_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		override protected void Dispose( bool disposing )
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


		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.ListBox pageList;
		private System.Windows.Forms.MenuItem cancelSoftKey;


		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.cancelSoftKey = new System.Windows.Forms.MenuItem();
			this.pageList = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItem1);
			this.mainMenu1.MenuItems.Add(this.cancelSoftKey);
			// 
			// menuItem1
			// 
			this.menuItem1.Text = "Go to";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// cancelSoftKey
			// 
			this.cancelSoftKey.Text = "Cancel";
			this.cancelSoftKey.Click += new System.EventHandler(this.cancelSoftKey_Click);
			// 
			// pageList
			// 
			this.pageList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pageList.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.pageList.Location = new System.Drawing.Point(0, 0);
			this.pageList.Name = "pageList";
			this.pageList.Size = new System.Drawing.Size(240, 262);
			this.pageList.TabIndex = 0;
			// 
			// NavigatorForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.pageList);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "NavigatorForm";
			this.Text = "Page Navigator";
			this.ResumeLayout(false);

		}
	}
}
