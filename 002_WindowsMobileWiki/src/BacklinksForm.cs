/*
 * Shows, in its own window, the pages of the current wiki whose text contains the current page's
 * friendly name in square brackets, compared case-insensitively. Every page is read to build the
 * list. The list is rebuilt at construction, when a location is activated, when any page is
 * activated or modified, and when a page is created in the current wiki; deletions and renames
 * of backlinks in it are patched in place. Letters and digits typed into the list form a prefix
 * search, Backspace shortens it, and Enter or double-click opens the selected row. On closing,
 * the form removes itself from the parent's page and location monitors.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace Windows_Mobile_Wiki
{
	public class BacklinksForm : System.Windows.Forms.Form, IPageMonitor, ILocationMonitor
	{
		private System.Windows.Forms.ListBox pageList;
		private DesktopWiki callback;
		/// <summary>
		/// Accumulates the typed search prefix; it is only cleared at construction.
		/// </summary>
		private string searchString;
		private System.ComponentModel.IContainer components;


		public BacklinksForm(DesktopWiki gui)
		{
			// 
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			callback = gui;

			populateList();
			// The form wires its own close handler, so deregistration happens however the window
			// is closed.
			this.FormClosed += new FormClosedEventHandler(this.BacklinksForm_FormClosed);
			this.pageList.KeyDown += new KeyEventHandler(this.pageList_KeyDown);
			this.pageList.KeyPress += new KeyPressEventHandler(this.pageList_KeyPress);
			this.pageList.MouseDoubleClick += new MouseEventHandler(this.pageList_MouseDoubleClick);
			InitialiseSearch();
		}

		private void InitialiseSearch()
		{
			searchString = "";
		}

		private void BacklinksForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			callback.deregisterPageMonitor(this);
			callback.deregisterLocationMonitors(this);
		}

		private void populateList()
		{
            pageList.Items.Clear();
            // The cursor is reset after the try block, which is always reached because all
            // exceptions are swallowed.
            WikiCommonServices.SetCursor(Cursors.WaitCursor);
            WikiCommonServices wcs = WikiCommonServices.getWCS();
		    try
		    {
                // For example, a current page whose friendly name is "Home" gives the search text
                // "[Home]".
                String currentPageName = "[" + WikiCommonServices.getFriendlyName(wcs.getCurrentPageName()) + "]";
                String[] pages = wcs.getWikiPagePaths();
                foreach (String page in pages)
                {
                    // Each reader is closed before the test. A page that cannot be read is
                    // skipped, and the scan goes on with the next one.
                    String pageContents;
                    try
                    {
                        StreamReader pageReader = wcs.GetPageReader(page);
                        pageContents = pageReader.ReadToEnd();
                        wcs.ClosePageReader(pageReader);
                    }
                    catch (Exception) { continue; }
                    // The bracketed name may appear anywhere in the text and in any letter case.
                    if (pageContents.IndexOf(currentPageName, StringComparison.CurrentCultureIgnoreCase) != -1)
                    {
                        String pageName = WikiCommonServices.getBaseFileName(page);
                        pageList.Items.Add(WikiCommonServices.getFriendlyName(pageName));
                    }
                }
            }
		    catch (Exception) {}

		    WikiCommonServices.SetCursor(Cursors.Default);
		}

		private void pageList_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				openPage();
			}
			else if (e.KeyCode == Keys.Back)
			{
                if (searchString.Length > 0)
                {
                    // Removes one character from the end; for example, "abc" becomes "ab", and the
                    // selection follows the shorter prefix.
                    searchString = searchString.Remove(searchString.Length - 1, 1);
                    HandleSearchStringChange();
                }
			}
		}

		private void pageList_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Only letters and digits extend the search; any other key reaches the list box
			// unchanged.
			if (char.IsLetterOrDigit(e.KeyChar))
			{
				searchString += e.KeyChar;
				e.Handled = true; //char has been dealt with here, don't pass it on to list for it's handling (resulting in it scrolling back to the top again
				HandleSearchStringChange();
			}
		}


		private void HandleSearchStringChange()
		{
			String match = null;
			// The list is sorted, so the first matching row in alphabetical order is selected. If
			// nothing matches, match stays null and the selection is cleared.
			foreach (String s in pageList.Items)
			{
				if (s.StartsWith(searchString, StringComparison.CurrentCultureIgnoreCase))
				{
					match = s;
					break;
				}
			}
			pageList.SelectedItem = match;
		}

		private void pageList_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			openPage();
		}

		private void openPage()
		{
			if (pageList.SelectedItem == null)
			{
				return;
			}
			String pageName = pageList.SelectedItem.ToString();
			// Rows show friendly names, so the name is converted back with getUnfriendlyName
			// before goToPage.
			pageName = WikiCommonServices.getUnfriendlyName(pageName);
			WikiCommonServices.getWCS().goToPage(pageName);
			InitialiseSearch();
		}

		public void locationAdded(string wikiloc)
		{
			
		}

		public void locationDeleted(string wikiloc)
		{
		
		}

		public void locationActivated(string wikiloc)
		{
			// Activating a location replaces the current wiki, so all of its pages are scanned
			// again.
			populateList();
		}

		public void pageDeleted(string wikiloc, string pagename)
		{
			// Events from other locations do not affect a list of current-wiki pages.
			if (wikiloc.Equals(WikiCommonServices.getWCS().getWikiDirPath()))
			{
				pageList.Items.Remove(WikiCommonServices.getFriendlyName(pagename));
			}
		}

		public void pageCreated(string wikiloc, string pagename)
		{
			// A new page's text may or may not link here, so every page is read again.
			if (wikiloc.Equals(WikiCommonServices.getWCS().getWikiDirPath()))
			{
				populateList();
			}
		}

		public void pageRenamed(string wikiloc, string oldpagename, string newpagename)
		{
			// A renamed page keeps its text, so it is listed only if it was a backlink before.
			if (wikiloc.Equals(WikiCommonServices.getWCS().getWikiDirPath())
				&& pageList.Items.Contains(WikiCommonServices.getFriendlyName(oldpagename)))
			{
				pageList.Items.Remove(WikiCommonServices.getFriendlyName(oldpagename));
				// The list is sorted, so the renamed entry is placed alphabetically.
				pageList.Items.Add(WikiCommonServices.getFriendlyName(newpagename));
			}
		}

		public void pageActivated(string wikiloc, string pagename)
		{
			// The searched-for name depends on the current page, so any activation forces a full
			// rescan.
			populateList();
		}

		public void pageModified(string wikiloc, string pagename)
		{
			// A modification may add or remove a link, so every page is read again.
			populateList();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BacklinksForm));
			this.pageList = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// pageList
			// 
			this.pageList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pageList.FormattingEnabled = true;
			this.pageList.Location = new System.Drawing.Point(0, 0);
			this.pageList.Name = "pageList";
			this.pageList.Size = new System.Drawing.Size(292, 407);
			this.pageList.Sorted = true;
			this.pageList.TabIndex = 0;
			// 
			// BacklinksForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(292, 416);
			this.Controls.Add(this.pageList);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "BacklinksForm";
			this.Text = "Backlinks - links to this page";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
