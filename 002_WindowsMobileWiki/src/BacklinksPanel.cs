/*
 * Lists the pages of the current wiki that contain the current page's friendly name in square
 * brackets, matched case-insensitively. Each page is found by reading its full text. The list is
 * fully rebuilt at construction, when a location is activated, whenever any page is activated or
 * modified, and when a page is created in the current wiki. Deletions and renames of backlinks in
 * it are patched into the list in place instead. Typing builds a prefix search that selects the
 * first matching row, and Enter or double-click opens the selected page through goToPage.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace Windows_Mobile_Wiki
{
	public class BacklinksPanel : System.Windows.Forms.UserControl, IPageMonitor, ILocationMonitor
	{
		private System.Windows.Forms.GroupBox Backlinks;
		private System.Windows.Forms.ListBox pageList;
		private DesktopWiki callback;
		/// <summary>
		/// Holds the letters and digits typed so far. It is only reset at construction, not when
		/// the list is rebuilt.
		/// </summary>
		private string searchString;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public BacklinksPanel(DesktopWiki gui)
		{
			// 
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			callback = gui;

			populateList();
			this.pageList.KeyDown += new KeyEventHandler(this.pageList_KeyDown);
			this.pageList.KeyPress += new KeyPressEventHandler(this.pageList_KeyPress);
			this.pageList.MouseDoubleClick += new MouseEventHandler(this.pageList_MouseDoubleClick);
			InitialiseSearch();
		}

		private void InitialiseSearch()
		{
			searchString = "";
		}

		/// <summary>
		/// Public so that a hosting form's FormClosed event can be wired to it; it removes this
		/// panel from both of the parent's monitor lists.
		/// </summary>
		public void NavigatorForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			callback.deregisterPageMonitor(this);
			callback.deregisterLocationMonitors(this);
		}

		private void populateList()
		{
		    pageList.Items.Clear();
            // The wait cursor is restored after the try, which is always reached because every
            // exception is caught.
            WikiCommonServices.SetCursor(Cursors.WaitCursor);
            WikiCommonServices wcs = WikiCommonServices.getWCS();
		    try
		    {
		        // For example, if the current page's friendly name is "Home", the text searched
		        // for is "[Home]".
		        String currentPageName = "[" + WikiCommonServices.getFriendlyName(wcs.getCurrentPageName()) + "]";
                String[] pages = wcs.getWikiPagePaths();

                // Paired with the ResumeLayout in finally, so layout resumes even if a page read
                // fails.
                pageList.SuspendLayout();
                foreach (String page in pages)
		        {
                    // Each page is read completely and its reader closed before testing. A page
                    // that cannot be read is skipped, and the scan goes on with the next one.
                    String pageContents;
                    try
                    {
                        StreamReader pageReader = wcs.GetPageReader(page);
                        pageContents = pageReader.ReadToEnd();
                        wcs.ClosePageReader(pageReader);
                    }
                    catch (Exception) { continue; }
		            // This is a substring test, so the bracketed name counts anywhere in the text,
		            // in any letter case.
		            if (pageContents.IndexOf(currentPageName, StringComparison.CurrentCultureIgnoreCase) != -1)
		            {
		                String pageName = WikiCommonServices.getBaseFileName(page);
                        pageList.Items.Add(WikiCommonServices.getFriendlyName(pageName));
		            }
		        }
            }
		    catch (Exception) {}
		    finally
		    {
		        pageList.ResumeLayout();
		    }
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
                    // Drops the last typed character; for example, "ab" becomes "a".
                    searchString = searchString.Remove(searchString.Length - 1, 1);
                    HandleSearchStringChange();
                }
			}
		}

		private void pageList_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Other characters, such as spaces or punctuation, are left to the list box's own
			// handling.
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
			// Items are enumerated in sorted order, so the alphabetically first prefix match is
			// chosen. An empty search string matches the first row. With no match, the selection
			// is set to null, which clears it.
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
			// Rows hold friendly names; goToPage is given the name converted back with
			// getUnfriendlyName.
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
			// A new current wiki means a different set of pages, so every page is read again.
			populateList();
		}

		public void pageDeleted(string wikiloc, string pagename)
		{
			// Only pages of the current wiki are listed, so events elsewhere are ignored.
			if (wikiloc.Equals(WikiCommonServices.getWCS().getWikiDirPath()))
			{
				pageList.Items.Remove(WikiCommonServices.getFriendlyName(pagename));
			}
		}

		public void pageCreated(string wikiloc, string pagename)
		{
			// Whether the new page links here depends on its text, so every page is read again.
			if (wikiloc.Equals(WikiCommonServices.getWCS().getWikiDirPath()))
			{
				populateList();
			}
		}

		public void pageRenamed(string wikiloc, string oldpagename, string newpagename)
		{
			// The text is unchanged by a rename, so only a page that was a backlink is listed.
			if (wikiloc.Equals(WikiCommonServices.getWCS().getWikiDirPath())
				&& pageList.Items.Contains(WikiCommonServices.getFriendlyName(oldpagename)))
			{
				pageList.Items.Remove(WikiCommonServices.getFriendlyName(oldpagename));
				pageList.Items.Add(WikiCommonServices.getFriendlyName(newpagename));
			}
		}

		public void pageActivated(string wikiloc, string pagename)
		{
			// Activating another page changes which bracketed name is searched for, so the whole
			// list is rebuilt.
			populateList();
		}

		public void pageModified(string wikiloc, string pagename)
		{
			// An edit can add or remove a link, so the whole list is rebuilt rather than checking
			// just the modified page.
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Backlinks = new System.Windows.Forms.GroupBox();
			this.pageList = new System.Windows.Forms.ListBox();
			this.Backlinks.SuspendLayout();
			this.SuspendLayout();
			// 
			// Backlinks
			// 
			this.Backlinks.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.Backlinks.Controls.Add(this.pageList);
			this.Backlinks.Location = new System.Drawing.Point(3, 3);
			this.Backlinks.Name = "Backlinks";
			this.Backlinks.Size = new System.Drawing.Size(281, 414);
			this.Backlinks.TabIndex = 0;
			this.Backlinks.TabStop = false;
			this.Backlinks.Text = "Backlinks - links to this page";
			// 
			// pageList
			// 
			this.pageList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pageList.FormattingEnabled = true;
			this.pageList.Location = new System.Drawing.Point(3, 16);
			this.pageList.Name = "pageList";
			this.pageList.Size = new System.Drawing.Size(275, 394);
			this.pageList.Sorted = true;
			this.pageList.TabIndex = 1;
			// 
			// BacklinksPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.Backlinks);
			this.Name = "BacklinksPanel";
			this.Size = new System.Drawing.Size(287, 420);
			this.Backlinks.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
