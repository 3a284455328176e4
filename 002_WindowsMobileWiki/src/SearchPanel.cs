/*
 * Provides the same wiki page search as SearchForm, hosted as a UserControl with its controls
 * inside one group box. The constructor fills the search-type and field drop-downs and wires Enter
 * and double-click handlers. A search reads every page through WikiCommonServices, counts the
 * terms found in the chosen fields and lists the friendly names that match. Opening a result sends
 * the remembered terms to goToPage as a query string. As a page and location monitor, the panel
 * follows renames and deletes and clears its list on location changes. Its close handler is public
 * and not attached here, so the hosting code must call it to deregister.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Windows_Mobile_Wiki;

namespace Windows_Mobile_Wiki
{
    public class SearchPanel : UserControl, IPageMonitor, ILocationMonitor
    {
        /// <summary>
        /// These texts fill the drop-down and also serve as the values that the search compares
        /// SelectedItem with.
        /// </summary>
        public static string SEARCHTYPE_ALL = "Pages containing ALL search terms";
        public static string SEARCHTYPE_ANY = "Pages containing ANY search terms";
        public static string SEARCHTYPE_EXACT = "Pages containing EXACT search term";

        /// <summary>
        /// Chooses whether each term is looked for in page contents, page names, or both.
        /// </summary>
        public static string SEARCH_ALL = "search page names and contents";
        public static string SEARCH_NAMES = "search page names only";
        public static string SEARCH_DATA = "search page contents only";

        /// <summary>
        /// Kept only so SearchForm_FormClosed can remove this panel from the monitor lists.
        /// </summary>
        private DesktopWiki callback;

        /// <summary>
        /// Terms of the last search, lowercased unless case-sensitive; openSearchResult reads them,
        /// and the list has entries only after a search has filled this.
        /// </summary>
        private string[] lastSearchStrings;

        /// <summary>
        /// Terms are split on spaces only.
        /// </summary>
        private static char[] SEARCHSTRINGDELIMS = new char[] { ' ' };

        private IContainer components;

        private GroupBox groupBox1;

        private ComboBox searchFields;

        private CheckBox caseSensitive;

        private Label label1;

        private ListBox searchResults;

        private Button startSearchBtn;

        private ComboBox searchType;

        private TextBox searchString;

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.searchFields = new System.Windows.Forms.ComboBox();
            this.caseSensitive = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.searchResults = new System.Windows.Forms.ListBox();
            this.startSearchBtn = new System.Windows.Forms.Button();
            this.searchType = new System.Windows.Forms.ComboBox();
            this.searchString = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.searchFields);
            this.groupBox1.Controls.Add(this.caseSensitive);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.searchResults);
            this.groupBox1.Controls.Add(this.startSearchBtn);
            this.groupBox1.Controls.Add(this.searchType);
            this.groupBox1.Controls.Add(this.searchString);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(315, 416);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Search";
            // 
            // searchFields
            // 
            this.searchFields.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.searchFields.FormattingEnabled = true;
            this.searchFields.Location = new System.Drawing.Point(6, 72);
            this.searchFields.Name = "searchFields";
            this.searchFields.Size = new System.Drawing.Size(203, 21);
            this.searchFields.TabIndex = 13;
            // 
            // caseSensitive
            // 
            this.caseSensitive.AutoSize = true;
            this.caseSensitive.Location = new System.Drawing.Point(215, 49);
            this.caseSensitive.Name = "caseSensitive";
            this.caseSensitive.Size = new System.Drawing.Size(94, 17);
            this.caseSensitive.TabIndex = 12;
            this.caseSensitive.Text = "Case-sensitive";
            this.caseSensitive.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 113);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "Pages found";
            // 
            // searchResults
            // 
            this.searchResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.searchResults.FormattingEnabled = true;
            this.searchResults.Location = new System.Drawing.Point(9, 133);
            this.searchResults.Name = "searchResults";
            this.searchResults.Size = new System.Drawing.Size(299, 277);
            this.searchResults.TabIndex = 10;
            // 
            // startSearchBtn
            // 
            this.startSearchBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.startSearchBtn.Location = new System.Drawing.Point(234, 19);
            this.startSearchBtn.Name = "startSearchBtn";
            this.startSearchBtn.Size = new System.Drawing.Size(75, 23);
            this.startSearchBtn.TabIndex = 9;
            this.startSearchBtn.Text = "Search";
            this.startSearchBtn.UseVisualStyleBackColor = true;
            this.startSearchBtn.Click += new System.EventHandler(this.startSearchBtn_Click);
            // 
            // searchType
            // 
            this.searchType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.searchType.FormattingEnabled = true;
            this.searchType.Location = new System.Drawing.Point(6, 45);
            this.searchType.Name = "searchType";
            this.searchType.Size = new System.Drawing.Size(203, 21);
            this.searchType.TabIndex = 8;
            // 
            // searchString
            // 
            this.searchString.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.searchString.Location = new System.Drawing.Point(6, 19);
            this.searchString.Name = "searchString";
            this.searchString.Size = new System.Drawing.Size(222, 20);
            this.searchString.TabIndex = 7;
            // 
            // SearchPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.MinimumSize = new System.Drawing.Size(323, 422);
            this.Name = "SearchPanel";
            this.Size = new System.Drawing.Size(323, 422);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Unlike SearchForm, the constructor does not subscribe to any close event. Index 0 in
        /// both DropDownList combos keeps SelectedItem non-null for the search.
        /// </summary>
        public SearchPanel(DesktopWiki gui)
        {
            InitializeComponent();
            callback = gui;
            searchType.Items.Add(SEARCHTYPE_ALL);
            searchType.Items.Add(SEARCHTYPE_ANY);
            searchType.Items.Add(SEARCHTYPE_EXACT);
            searchType.SelectedIndex = 0;
            searchFields.Items.Add(SEARCH_ALL);
            searchFields.Items.Add(SEARCH_NAMES);
            searchFields.Items.Add(SEARCH_DATA);
            searchFields.SelectedIndex = 0;
            searchString.KeyDown += new KeyEventHandler(searchString_KeyDown);
            searchResults.KeyDown += new KeyEventHandler(searchResults_KeyDown);
            searchResults.MouseDoubleClick += new MouseEventHandler(searchResults_MouseDoubleClick);
        }

        /// <summary>
        /// Removes the panel from both monitor lists; whoever hosts the panel must call this, since
        /// nothing here hooks it to an event.
        /// </summary>
        public void SearchForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            callback.deregisterPageMonitor(this);
            callback.deregisterLocationMonitors(this);
        }

        /// <summary>
        /// Enter in the text box starts a search.
        /// </summary>
        private void searchString_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                startSearchBtn_Click(sender, e);
            }
        }

        private void startSearchBtn_Click(object sender, EventArgs e)
        {
            // The button stays disabled and the cursor waits while the whole page set is read on
            // the UI thread.
            startSearchBtn.Enabled = false;
            searchResults.Items.Clear();
            WikiCommonServices.SetCursor(Cursors.WaitCursor);
            string search = searchString.Text;
            if (!caseSensitive.Checked)
            {
                search = search.ToLowerInvariant();
            }
            if (searchType.SelectedItem.Equals(SEARCHTYPE_EXACT))
            {
                // In exact mode the full text, spaces kept, is one term; empty text yields no
                // terms and so no results.
                lastSearchStrings = search.Length > 0 ? new string[] { search } : new string[0];
            }
            else
            {
                // Without RemoveEmptyEntries, "a  b" would give an empty term that IndexOf finds
                // in every page.
                lastSearchStrings = search.Split(SEARCHSTRINGDELIMS, StringSplitOptions.RemoveEmptyEntries);
            }
            WikiCommonServices commonServices = WikiCommonServices.getWCS();
            String[] pages = commonServices.getWikiPagePaths();
            for (int i = 0; i < pages.Length; i++)
            {
                System.IO.StreamReader sr = commonServices.GetPageReader(pages[i]);
                string pageData = sr.ReadToEnd();
                commonServices.ClosePageReader(sr);
                string page = WikiCommonServices.getWCS().fullPathToFriendly(pages[i], WikiCommonServices.WIKI_PAGE_EXTENSION);
                string pagenameForSearching = page;
                // case insensitive
                if (!caseSensitive.Checked)
                {
                    // The page text and name are lowercased to match the lowercased terms.
                    pageData = pageData.ToLowerInvariant();
                    pagenameForSearching = page.ToLowerInvariant();
                }
                int count = 0;
                for (int j = 0; j < lastSearchStrings.Length; j++)
                {
                    // After a content hit, continue skips the name check, so each term adds at
                    // most 1 to count.
                    if (searchFields.SelectedItem.Equals(SEARCH_ALL) || searchFields.SelectedItem.Equals(SEARCH_DATA))
                    {
                        if (pageData.IndexOf(lastSearchStrings[j]) != -1)
                        {
                            count++;
                            continue;
                        }
                    }
                    if (searchFields.SelectedItem.Equals(SEARCH_ALL) || searchFields.SelectedItem.Equals(SEARCH_NAMES))
                    {
                        if (pagenameForSearching.IndexOf(lastSearchStrings[j]) != -1)
                        {
                            count++;
                            continue;
                        }
                    }
                }
                // With terms ["wiki","mobile"] and a page containing both, count is 2, so ALL
                // accepts it; with only one term found, ANY accepts and ALL rejects. count > 0
                // keeps an empty search from listing every page under ALL.
                if (((searchType.SelectedItem.Equals(SEARCHTYPE_ALL) && count > 0 && (count >= lastSearchStrings.Length))) ||
                    ((searchType.SelectedItem.Equals(SEARCHTYPE_ANY) && (count > 0))) ||
                    ((searchType.SelectedItem.Equals(SEARCHTYPE_EXACT) && (count > 0))))
                {
                    searchResults.Items.Add(page);
                }
            }
            WikiCommonServices.SetCursor(Cursors.Default);
            startSearchBtn.Enabled = true;
        }

        private void searchResults_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            openSearchResult();
        }

        private void searchResults_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                openSearchResult();
            }
        }

        /// <summary>
        /// With no selection it does nothing. Otherwise it joins the terms as
        /// "search0=…&amp;search1=…&amp;" and converts the friendly name back to a page name for
        /// goToPage.
        /// </summary>
        private void openSearchResult()
        {
            if (searchResults.SelectedItem == null)
            {
                return;
            }
            string page = searchResults.SelectedItem.ToString();
            string querybase = "";
            for (int i = 0; i < lastSearchStrings.Length; i++)
            {
                querybase += "search" + i + "=" + lastSearchStrings[i] + "&";
            }
            page = WikiCommonServices.getUnfriendlyName(page);
            WikiCommonServices.getWCS().goToPage(page, querybase);
        }

        /// <summary>
        /// Creation, modification and activation do not affect the listed results.
        /// </summary>
        public void pageActivated(string wikiloc, string pagename)
        {
            
        }

        public void pageModified(string wikiloc, string pagename)
        {
            
        }

        public void pageCreated(string wikiloc, string pagename)
        {
            
        }

        /// <summary>
        /// Replaces the old friendly name with the new one, at the end of the list, only for the
        /// current wiki and only if the old name was a result.
        /// </summary>
        public void pageRenamed(string wikiloc, string oldpagename, string newpagename)
        {
            if (wikiloc.Equals(WikiCommonServices.getWCS().getWikiDirPath()) && searchResults.Items.Contains(WikiCommonServices.getFriendlyName(oldpagename)))
            {
                searchResults.Items.Remove(WikiCommonServices.getFriendlyName(oldpagename));
                searchResults.Items.Add(WikiCommonServices.getFriendlyName(newpagename));
            }
        }

        /// <summary>
        /// Drops a deleted page from the results when it belongs to the current wiki directory.
        /// </summary>
        public void pageDeleted(string wikiloc, string pagename)
        {
            if (wikiloc.Equals(WikiCommonServices.getWCS().getWikiDirPath()))
            {
                searchResults.Items.Remove(WikiCommonServices.getFriendlyName(pagename));
            }
        }

        public void locationAdded(string wikiloc)
        {
            
        }

        public void locationDeleted(string wikiloc)
        {
            
        }

        /// <summary>
        /// A newly activated location makes the listed results stale, so they are removed.
        /// </summary>
        public void locationActivated(string wikiloc)
        {
            searchResults.Items.Clear();
        }
    }
}
