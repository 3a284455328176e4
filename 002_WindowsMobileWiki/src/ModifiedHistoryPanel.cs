/*
 * Lists the pages of the current wiki with the most recently edited ones moved to the top, and
 * opens the selected page on Enter or double-click. On construction and whenever a location is
 * activated, it reloads every page file of the current wiki. After that, modify events move a
 * page's friendly name to index 0, and create, delete and rename events add or remove names.
 * Events are applied only when their location equals the current wiki directory. Page activation
 * is ignored, so viewing a page does not reorder the list, and typing letters or digits selects
 * the first entry that starts with that prefix.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace Windows_Mobile_Wiki
{
    public class ModifiedHistoryPanel : UserControl, IPageMonitor, ILocationMonitor
    {

        /// <summary>
        /// Owner, used only to remove this panel from its monitor lists when the form closes.
        /// </summary>
        private DesktopWiki callback;
        /// <summary>
        /// Type-ahead prefix that KeyPress grows, Backspace shrinks, and opening a page clears.
        /// </summary>
        private string searchString;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ListBox pageList;


        public ModifiedHistoryPanel(DesktopWiki gui)
        {
            InitializeComponent();
            callback = gui;
            populateList();

            pageList.KeyDown += new KeyEventHandler(pageList_KeyDown);
            pageList.KeyPress += new KeyPressEventHandler(pageList_KeyPress);
            pageList.MouseDoubleClick += new MouseEventHandler(pageList_MouseDoubleClick);
            InitialiseSearch();
        }

        private void InitialiseSearch()
        {
            searchString = "";
        }

        public void NavigatorForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            callback.deregisterPageMonitor(this);
            callback.deregisterLocationMonitors(this);
        }

        private void populateList()
        {
            pageList.Items.Clear();
            // The wait cursor is shown while all page files are listed and added, and it is
            // restored to the default at the end.
            WikiCommonServices.SetCursor(Cursors.WaitCursor);
            pageList.SuspendLayout();
            WikiCommonServices wcs = WikiCommonServices.getWCS();
            FileInfo[] pages = wcs.getWikiPageFiles();
            foreach (FileInfo page in pages)
            {
                // Each file name is converted to a friendly name, the form that the event handlers
                // and openPage use to match entries.
                pageList.Items.Add(wcs.fullPathToFriendly(page.Name, WikiCommonServices.WIKI_PAGE_EXTENSION));
            }
            pageList.ResumeLayout();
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
                // Backspace on an empty prefix does nothing. Deleting the last character leaves an
                // empty prefix, which matches and selects the first entry.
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
                // Marking the key handled stops the ListBox from also running its own
                // single-character search.
                e.Handled = true;
                HandleSearchStringChange();
            }
        }

        private void HandleSearchStringChange()
        {

            string foundItem = null;

            // The first match in list order wins, and case is ignored. With "Home" above "HowTo",
            // the prefix "ho" selects "Home". With no match, SelectedItem becomes null and the
            // selection is cleared.
            foreach (var item in pageList.Items)
            {
                if (item.ToString().StartsWith(searchString, StringComparison.CurrentCultureIgnoreCase))
                {
                    foundItem = item.ToString();
                    break;
                }
            }

            pageList.SelectedItem = foundItem;
        }


        private void pageList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            openPage();
        }

        private void openPage()
        {
            if (pageList.SelectedItem != null)
            {
                String selectedpage = pageList.SelectedItem.ToString();
                // Turns the friendly list entry back into the page name that goToPage takes.
                selectedpage = WikiCommonServices.getUnfriendlyName(selectedpage);
                WikiCommonServices.getWCS().goToPage(selectedpage);
                InitialiseSearch();
            }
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
            if (wikiloc.Equals(WikiCommonServices.getWCS().getWikiDirPath()))
            { pageList.Items.Remove(WikiCommonServices.getFriendlyName(pagename)); }
        }

        public void pageCreated(string wikiloc, string pagename)
        {
            if (wikiloc.Equals(WikiCommonServices.getWCS().getWikiDirPath()))
            { pageList.Items.Add(WikiCommonServices.getFriendlyName(pagename)); }
        }


        public void pageRenamed(string wikiloc, string oldpagename, string newpagename)
        {
            if (wikiloc.Equals(WikiCommonServices.getWCS().getWikiDirPath()))
            { 
                pageList.Items.Remove(WikiCommonServices.getFriendlyName(oldpagename));
                // A rename appends the new name at the bottom rather than at the top.
                pageList.Items.Add(WikiCommonServices.getFriendlyName(newpagename));
            }
        }

        /// <summary>
        /// Page views leave the order of the list unchanged.
        /// </summary>
        public void pageActivated(string wikiloc, string pagename)
        {
        }

        public void pageModified(string wikiloc, string pagename)
        {
            if (!wikiloc.Equals(WikiCommonServices.getWCS().getWikiDirPath()))
                return;
            string friendly = WikiCommonServices.getFriendlyName(pagename);
            // Remove ignores a missing name and Insert then places it first, keeping one entry per
            // page. For example, [A, B, C] with C modified becomes [C, A, B].
            pageList.Items.Remove(friendly);
            pageList.Items.Insert(0, friendly);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) { components.Dispose(); }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pageList = new System.Windows.Forms.ListBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pageList);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(387, 545);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Page changes history";
            // 
            // pageList
            // 
            this.pageList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageList.FormattingEnabled = true;
            this.pageList.Location = new System.Drawing.Point(3, 16);
            this.pageList.Name = "pageList";
            this.pageList.Size = new System.Drawing.Size(381, 524);
            this.pageList.TabIndex = 1;
            // 
            // ModifiedHistoryPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "ModifiedHistoryPanel";
            this.Size = new System.Drawing.Size(387, 545);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
