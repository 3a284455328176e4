/*
 * Lists the wiki pages that link to the current page. It reads every page file in the wiki
 * directory and keeps those whose text contains the current page's friendly name in square
 * brackets, compared without regard to case. The scan runs once, in the constructor. "Go to"
 * converts the chosen name back with getUnfriendlyName, asks the shared services to navigate
 * there, and closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Windows_Mobile_Wiki
{
	/// <summary>
	/// Summary description for BacklinksForm.
	/// </summary>
	public class BacklinksForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.ListBox pageList;
		private System.Windows.Forms.MenuItem cancelSoftKey;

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
			this.pageList.Location = new System.Drawing.Point(0, 0);
			this.pageList.Name = "pageList";
			this.pageList.Size = new System.Drawing.Size(240, 268);
			this.pageList.TabIndex = 0;
			// 
			// BacklinksForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.pageList);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "BacklinksForm";
			this.Text = "Backlinks Navigator";
			this.ResumeLayout(false);
		}

		public BacklinksForm()
		{
			InitializeComponent();
			
			pageList.Items.Clear();
			
			Cursor.Current = Cursors.WaitCursor;
			
			// go through all the pages in the wiki database directory,
			// loading each one and checking it contains the page name.
			WikiCommonServices cs = WikiCommonServices.getWCS();
			
			try
			{
				// The search token is the bracketed friendly name. A page matches when this token
				// appears anywhere in its text, in any letter case.
				string currentpagename = "[" + WikiCommonServices.getFriendlyName(cs.getCurrentPageName()) + "]";

				// Files are sorted by their full path strings, which sets the list order. Each
				// file is read whole.
				String[] pagesInDir = System.IO.Directory.GetFiles(cs.getWikiDirPath(), 
					WikiCommonServices.WIKI_PAGE_EXTENSION_WILDCARD);
				System.Array.Sort(pagesInDir);

				foreach (String pagepath in pagesInDir) 
				{
					System.IO.StreamReader source = new System.IO.StreamReader(pagepath);
					String pagetext = source.ReadToEnd();
					source.Close();
			
					if (pagetext.IndexOf(currentpagename, System.StringComparison.CurrentCultureIgnoreCase) != -1)
					{
						String pagename = WikiCommonServices.getBaseFileName(pagepath);
						pageList.Items.Add(WikiCommonServices.getFriendlyName(pagename));	
					}
				}
			}
			catch (System.Exception e)
			{
				MessageBox.Show("Failed to scan the pages for backlinks (" + e.Message + ")", "ERROR");
			}
			Cursor.Current = Cursors.Default;
		}

		private void openPage()
		{
			// Does nothing when no page is selected.
			if (pageList.SelectedItem == null)
				return;
			String pagename = pageList.SelectedItem.ToString();
			pagename = WikiCommonServices.getUnfriendlyName(pagename);
			WikiCommonServices.getWCS().goToPage(pagename);
			this.Close();
		}

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			openPage();
		}

		private void cancelSoftKey_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
