using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Windows_Mobile_Wiki
{
    /// <summary>
    /// Navigator is a component of the Desktop Wiki, that lists all
    /// the pages and allows to choose one by double clicking on it.
    /// </summary>
    public class NavigatorPanel : UserControl, IPageMonitor, ILocationMonitor
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ListBox pageList;

        private DesktopWiki callback;
        private String searchString;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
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
            this.groupBox1.Text = "Page Navigator";
            // 
            // pageList
            // 
            this.pageList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageList.FormattingEnabled = true;
            this.pageList.Location = new System.Drawing.Point(3, 16);
            this.pageList.Name = "pageList";
            this.pageList.Size = new System.Drawing.Size(381, 524);
            this.pageList.Sorted = true;
            this.pageList.TabIndex = 1;
            // 
            // NavigatorPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "NavigatorPanel";
            this.Size = new System.Drawing.Size(387, 545);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The construction of the Navigator. It initialises the graphics and the lists
        /// </summary>
        public NavigatorPanel(DesktopWiki gui)
        {

            InitializeComponent();
            callback = gui;
            
            populateList();

            this.pageList.KeyDown += new KeyEventHandler(pageList_KeyDown);
            this.pageList.KeyPress += new KeyPressEventHandler(pageList_KeyPress);
            this.pageList.MouseDoubleClick += new MouseEventHandler(pageList_MouseDoubleClick);
            InitialiseSearch();
        }

        /// <summary>
        /// Initialises the FindPage incremental search function on the Navigation tab.
        /// This assumes the list is already populated before it's called.
        /// </summary>
        private void InitialiseSearch()
        {
            //Set the search string to be empty
            searchString = "";
        }

        /// <summary>
        /// When the form is closed, it deregisters itself from the various monitor mechnisms.
        /// </summary>
        public void NavigatorForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            callback.deregisterPageMonitor(this);
            callback.deregisterLocationMonitors(this);
        }

        private void populateList()
        {
            pageList.Items.Clear();

            
            WikiCommonServices.SetCursor(Cursors.WaitCursor);
            pageList.SuspendLayout();
            

            String[] wikiPaths = WikiCommonServices.getWCS().getWikiPagePaths();
            for (int i = 0; i < wikiPaths.Length; i++)
            {
                pageList.Items.Add(WikiCommonServices.getWCS().fullPathToFriendly(wikiPaths[i], WikiCommonServices.WIKI_PAGE_EXTENSION));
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
                searchString += e.KeyChar;
                e.Handled = true;
                HandleSearchStringChange();
            }

        }



        /// <summary>
        /// Handles the display updates after the FindPage string changes.
        /// Basically just sees if we can find a page that fits the string.
        /// </summary>
        private void HandleSearchStringChange()
        {
            String candidate = null;

            //Lets search
            foreach (String page in pageList.Items)
            {
                if (page.StartsWith(searchString, StringComparison.CurrentCultureIgnoreCase))
                {
                    candidate = page;
                    break;
                }
            }

            pageList.SelectedItem = candidate;
        }

        private void pageList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            openPage();
        }

        private void openPage()
        {
            if (pageList.SelectedItem != null)
            {
                string pageName = pageList.SelectedItem.ToString();
                pageName = WikiCommonServices.getUnfriendlyName(pageName);
                WikiCommonServices.getWCS().goToPage(pageName);
                InitialiseSearch();
            }
        }


        #region ILocationMonitor Members

        //If the location is added or deleted from the launch menu, we don't particularly care about that,
        //but we need to implement them to satisfy the interface.
        public void locationAdded(String wikiloc)
        {
        }

        public void locationDeleted(String wikiloc)
        {
        }

        //If location activated, that means we need to point to another page
        public void locationActivated(String wikiloc)
        {
            populateList();
        }

        #endregion

        #region IPageMonitor Members

        //If a page is deleted, we need to remove it from our list if it's in the activeWikiPath directory
        public void pageDeleted(String wikiloc, String pagename)
        {
            if (wikiloc.Equals(WikiCommonServices.getWCS().getWikiDirPath()))
            {
                pageList.Items.Remove(WikiCommonServices.getFriendlyName(pagename));
            }
        }

        //If a page is created, we need to add it to our list
        public void pageCreated(String wikiloc, String pagename)
        {
            if (wikiloc.Equals(WikiCommonServices.getWCS().getWikiDirPath()))
            {
                pageList.Items.Add(WikiCommonServices.getFriendlyName(pagename));
            }
        }

        public void pageRenamed(String wikiloc, String oldpagename, String newpagename)
        {
            if (wikiloc.Equals(WikiCommonServices.getWCS().getWikiDirPath()))
            {
                pageList.Items.Remove(WikiCommonServices.getFriendlyName(oldpagename));
                pageList.Items.Add(WikiCommonServices.getFriendlyName(newpagename));
            }
        }

        //These functions are part of the interface, but aren't of use here.
        public void pageActivated(String wikiloc, String pagename)
        {

        }
        public void pageModified(String wikiloc, String pagename)
        {

        }
        #endregion

    }
}
