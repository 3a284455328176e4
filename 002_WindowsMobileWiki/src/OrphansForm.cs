/*
 * Window listing orphaned pages, meaning pages whose name no other page of the wiki refers to.
 * populateList reads the text of every other page for each candidate page and looks for a
 * reference to the candidate, and pages with none are added to a sorted ListBox. Every page and
 * location event triggers that full rescan. Closing the form deregisters it from the owner's
 * monitors. The list supports the same type-ahead prefix selection and Enter or double-click
 * opening as the history panels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace Windows_Mobile_Wiki
{
    public class OrphansForm : Form, IPageMonitor, ILocationMonitor
    {
        /// <summary>
        /// Owner, kept so the form can remove itself from the page and location monitor lists on
        /// close.
        /// </summary>
        private DesktopWiki callback;
        /// <summary>
        /// Type-ahead prefix, reset after a page is opened.
        /// </summary>
        private string searchString;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListBox pageList;
        private System.Windows.Forms.TextBox textBox1;

        public OrphansForm(DesktopWiki gui)
        {
            InitializeComponent();
            callback = gui;
            populateList();

            // On close the form is removed from the owner's monitor lists, so events stop
            // triggering rescans.
            this.FormClosed += new FormClosedEventHandler(OrphansForm_FormClosed);
            pageList.KeyDown += new KeyEventHandler(pageList_KeyDown);
            pageList.KeyPress += new KeyPressEventHandler(pageList_KeyPress);
            pageList.MouseDoubleClick += new MouseEventHandler(pageList_MouseDoubleClick);
            InitialiseSearch();
        }

        private void InitialiseSearch()
        {
            searchString = "";
        }

        void OrphansForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            callback.deregisterPageMonitor(this);
            callback.deregisterLocationMonitors(this);
        }

        private void populateList()
        {
            pageList.Items.Clear();

            WikiCommonServices.SetCursor(Cursors.WaitCursor);
            WikiCommonServices wcs = WikiCommonServices.getWCS();
            // The same array serves as both candidates and link sources, so for n pages a refresh
            // makes up to n × (n − 1) page reads.
            string[] paths = wcs.getWikiPagePaths();

            for (int i = 0; i < paths.Length; i++)
            {
                bool isOrphan = true;
                String friendlyname = WikiCommonServices.getWCS().fullPathToFriendly(paths[i], WikiCommonServices.WIKI_PAGE_EXTENSION);
                // Three patterns count as a reference: "[Name]", "[^Name]" and "[Name#". Each is
                // matched anywhere in the page text, ignoring case.
                String plainSearch = "[" + WikiCommonServices.getFriendlyName(friendlyname) + "]";
                String disableSearch = "[^" + WikiCommonServices.getFriendlyName(friendlyname) + "]";
                String sectionSearch = "[" + WikiCommonServices.getFriendlyName(friendlyname) + "#";
                for (int j = 0; j < paths.Length; j++)
                {
                    // A page's own text is skipped, so a page that only refers to itself is still
                    // listed as orphaned.
                    if (i != j)
                    {
                        StreamReader reader = wcs.GetPageReader(paths[j]);
                        String pagedata = reader.ReadToEnd();
                        // The reader is closed before the test, so the break below never leaves it
                        // open.
                        wcs.ClosePageReader(reader);
                        // Example: with pages Home and Notes, if Home's text contains "[notes]"
                        // then Notes is not listed. If no page contains "[Home]", "[^Home]" or
                        // "[Home#", then Home is listed.
                        if (pagedata.IndexOf(plainSearch, StringComparison.CurrentCultureIgnoreCase) != -1 || pagedata.IndexOf(disableSearch, StringComparison.CurrentCultureIgnoreCase) != -1 || pagedata.IndexOf(sectionSearch, StringComparison.CurrentCultureIgnoreCase) != -1)
                        {
                            isOrphan = false;
                            // The first referencing page settles the result, so the remaining
                            // pages are not read.
                            break;
                        }
                    }
                }
                if (isOrphan)
                {
                    // Sorted is set on the ListBox, so entries appear alphabetically whatever the
                    // order of the paths.
                    pageList.Items.Add(friendlyname);
                }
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
                    searchString = searchString.Remove(searchString.Length - 1, 1);
                    HandleSearchStringChange();
                }
            }
        }

        private void pageList_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Char.IsLetterOrDigit(e.KeyChar))
            {
                // Adding to the search string.
                searchString = searchString + e.KeyChar;
                // Marking the key handled stops the ListBox's own single-character search from
                // also changing the selection.
                e.Handled = true;
                HandleSearchStringChange();
            }
        }

        private void HandleSearchStringChange()
        {

            string foundItem = null;

            foreach (var item in pageList.Items)
            {
                if (item.ToString().StartsWith(searchString, StringComparison.CurrentCultureIgnoreCase))
                {
                    foundItem = item.ToString();
                    break;
                }
            }

            // Null when nothing matches, which clears the selection. An empty prefix selects the
            // first entry.
            pageList.SelectedItem = foundItem;
        }

        private void pageList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            openPage();
        }

        private void openPage()
        {
            // Nothing happens if no entry is selected.
            if (pageList.SelectedItem == null) { return; }
            String selectedpage = pageList.SelectedItem.ToString();
            selectedpage = WikiCommonServices.getUnfriendlyName(selectedpage);
            WikiCommonServices.getWCS().goToPage(selectedpage);
            InitialiseSearch();
        }

        #region IPageMonitor Members

        public void locationAdded(string wikiloc)
        {
            
        }

        public void locationDeleted(string wikiloc)
        {
            
        }

        public void locationActivated(string wikiloc)
        {
            populateList();
        }

        public void pageDeleted(string wikiloc, string pagename)
        {            
            // Each of these handlers, including pageActivated, rebuilds the whole list by
            // rereading every page.
            populateList();
        }

        public void pageCreated(string wikiloc, string pagename)
        {
            populateList();
        }

        public void pageActivated(string wikiloc, string pagename)
        {
            populateList();
        }

        public void pageRenamed(string wikiloc, string oldpage, string newpage)
        {
            populateList();
        }

        public void pageModified(string wikiloc, string pagename)
        {
            populateList();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) { components.Dispose(); }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrphansForm));
            this.pageList = new System.Windows.Forms.ListBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // pageList
            // 
            this.pageList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pageList.FormattingEnabled = true;
            this.pageList.Location = new System.Drawing.Point(0, 0);
            this.pageList.Name = "pageList";
            this.pageList.Size = new System.Drawing.Size(292, 381);
            this.pageList.Sorted = true;
            this.pageList.TabIndex = 0;
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.textBox1.Location = new System.Drawing.Point(0, 382);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(292, 36);
            this.textBox1.TabIndex = 1;
            this.textBox1.Text = "NOTE: Close this if the performance of the wiki suffers while this window is left open. Yes... it's badly written. :-)";
            // 
            // OrphansForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 416);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.pageList);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "OrphansForm";
            this.Text = "Orphaned Pages";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
