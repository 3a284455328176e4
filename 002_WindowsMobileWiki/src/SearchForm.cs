/*
 * Provides a search window over the pages of the current wiki. The constructor fills the two
 * drop-downs and wires the keyboard and mouse handlers. A click on the search button reads every
 * page through WikiCommonServices and counts how many search terms appear in the chosen fields. It
 * then lists the friendly names of the pages that match. Opening a result passes the remembered
 * terms to goToPage as a query string. As a page and location monitor, the form keeps the list in
 * step with renames and deletes and clears it when another location is activated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Windows_Mobile_Wiki;

namespace Windows_Mobile_Wiki
{
    public class SearchForm : Form, IPageMonitor, ILocationMonitor
    {
        /// <summary>
        /// Each text is both shown in the drop-down and used as the key that startSearchBtn_Click
        /// compares SelectedItem against, so the mode checks rely on these exact strings.
        /// </summary>
        public static string SEARCHTYPE_ALL = "Pages containing ALL search terms";
        public static string SEARCHTYPE_ANY = "Pages containing ANY search terms";
        public static string SEARCHTYPE_EXACT = "Pages containing EXACT search term";

        /// <summary>
        /// Same pattern as the search types: the displayed text decides which fields, content or
        /// page name or both, each term is checked in.
        /// </summary>
        public static string SEARCH_ALL = "search page names and contents";
        public static string SEARCH_NAMES = "search page names only";
        public static string SEARCH_DATA = "search page contents only";

        /// <summary>
        /// Used here only to deregister this form from the page and location monitor lists when it
        /// closes.
        /// </summary>
        private DesktopWiki callback;

        /// <summary>
        /// Terms of the most recent search, already lowercased when case-insensitive;
        /// openSearchResult reuses them, and results only appear after a search has set this.
        /// </summary>
        private string[] lastSearchStrings;

        /// <summary>
        /// Only the space character splits terms, so a tab stays inside a term.
        /// </summary>
        private static char[] SEARCHSTRINGDELIMS = new char[] { ' ' };

        private IContainer components;

        private TextBox searchString;

        private ComboBox searchType;


        private Button startSearchBtn;

        private ListBox searchResults;

        private Label label1;

        private CheckBox caseSensitive;

        private ComboBox searchFields;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchForm));
            this.searchString = new System.Windows.Forms.TextBox();
            this.searchType = new System.Windows.Forms.ComboBox();
            this.startSearchBtn = new System.Windows.Forms.Button();
            this.searchResults = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.caseSensitive = new System.Windows.Forms.CheckBox();
            this.searchFields = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // searchString
            // 
            this.searchString.Location = new System.Drawing.Point(12, 12);
            this.searchString.Name = "searchString";
            this.searchString.Size = new System.Drawing.Size(334, 20);
            this.searchString.TabIndex = 0;
            // 
            // searchType
            // 
            this.searchType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.searchType.FormattingEnabled = true;
            this.searchType.Location = new System.Drawing.Point(12, 38);
            this.searchType.Name = "searchType";
            this.searchType.Size = new System.Drawing.Size(203, 21);
            this.searchType.TabIndex = 1;
            // 
            // startSearchBtn
            // 
            this.startSearchBtn.Location = new System.Drawing.Point(365, 12);
            this.startSearchBtn.Name = "startSearchBtn";
            this.startSearchBtn.Size = new System.Drawing.Size(75, 23);
            this.startSearchBtn.TabIndex = 2;
            this.startSearchBtn.Text = "Search";
            this.startSearchBtn.UseVisualStyleBackColor = true;
            this.startSearchBtn.Click += new System.EventHandler(this.startSearchBtn_Click);
            // 
            // searchResults
            // 
            this.searchResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.searchResults.FormattingEnabled = true;
            this.searchResults.Location = new System.Drawing.Point(13, 110);
            this.searchResults.Name = "searchResults";
            this.searchResults.Size = new System.Drawing.Size(427, 225);
            this.searchResults.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 92);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Pages found";
            // 
            // caseSensitive
            // 
            this.caseSensitive.AutoSize = true;
            this.caseSensitive.Location = new System.Drawing.Point(237, 38);
            this.caseSensitive.Name = "caseSensitive";
            this.caseSensitive.Size = new System.Drawing.Size(94, 17);
            this.caseSensitive.TabIndex = 5;
            this.caseSensitive.Text = "Case-sensitive";
            this.caseSensitive.UseVisualStyleBackColor = true;
            // 
            // searchFields
            // 
            this.searchFields.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.searchFields.FormattingEnabled = true;
            this.searchFields.Location = new System.Drawing.Point(12, 65);
            this.searchFields.Name = "searchFields";
            this.searchFields.Size = new System.Drawing.Size(203, 21);
            this.searchFields.TabIndex = 6;
            // 
            // SearchForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(452, 339);
            this.Controls.Add(this.searchFields);
            this.Controls.Add(this.caseSensitive);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.searchResults);
            this.Controls.Add(this.startSearchBtn);
            this.Controls.Add(this.searchType);
            this.Controls.Add(this.searchString);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SearchForm";
            this.Text = "Search";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Selecting index 0 in both DropDownList combos means SelectedItem is never null when a
        /// search runs, since the user cannot type a value that is not listed.
        /// </summary>
        public SearchForm(DesktopWiki gui)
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
            this.FormClosed += new FormClosedEventHandler(SearchForm_FormClosed);
        }

        /// <summary>
        /// Deregistering on close stops the wiki from sending page and location events to a
        /// disposed form.
        /// </summary>
        private void SearchForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            callback.deregisterPageMonitor(this);
            callback.deregisterLocationMonitors(this);
        }

        /// <summary>
        /// Enter in the search box runs the same search as the button.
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
            // The scan runs on the UI thread, so the button is disabled and the wait cursor shown
            // until the loop finishes.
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
                // Exact mode keeps the whole text, spaces included, as one term: "foo bar" gives
                // ["foo bar"], while the other modes give ["foo","bar"]. Empty text gives no
                // terms, so count stays 0 and no page is listed.
                lastSearchStrings = search.Length > 0 ? new string[] { search } : new string[0];
            }
            else
            {
                // RemoveEmptyEntries drops the empty pieces that double spaces would make; an
                // empty term would match every page, because IndexOf("") returns 0.
                lastSearchStrings = search.Split(SEARCHSTRINGDELIMS, StringSplitOptions.RemoveEmptyEntries);
            }
            WikiCommonServices commonServices = WikiCommonServices.getWCS();
            String[] pages = commonServices.getWikiPagePaths();
            for (int i = 0; i < pages.Length; i++)
            {
                System.IO.StreamReader sr = commonServices.GetPageReader(pages[i]);
                string pageData = sr.ReadToEnd();
                commonServices.ClosePageReader(sr);
                // The friendly name is both what gets listed and what the name search looks in.
                string page = commonServices.fullPathToFriendly(pages[i], WikiCommonServices.WIKI_PAGE_EXTENSION);
                string pagenameForSearching = page;
                // case insensitive
                if (!caseSensitive.Checked)
                {
                    // Lowercasing the page as well as the terms makes the ordinal IndexOf checks
                    // below ignore case.
                    pageData = pageData.ToLowerInvariant();
                    pagenameForSearching = page.ToLowerInvariant();
                }
                // Counts how many distinct terms were found in at least one of the selected
                // fields.
                int count = 0;
                for (int j = 0; j < lastSearchStrings.Length; j++)
                {
                    if (searchFields.SelectedItem.Equals(SEARCH_ALL) || searchFields.SelectedItem.Equals(SEARCH_DATA))
                    {
                        // continue makes a term found in both the content and the name count once,
                        // so count never exceeds the number of terms.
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
                // ALL needs every term found, and count > 0 excludes an empty term list. ANY and
                // EXACT need just one. With terms ["foo","bar"] and a page holding only foo, count
                // is 1: ANY lists the page, ALL does not.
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
        /// Builds a query such as "search0=foo&amp;search1=bar&amp;", with a trailing ampersand. It
        /// turns the listed friendly name back into a page name and navigates there.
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
        /// Activation, modification and creation leave the result list unchanged.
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
        /// Acts only for the current wiki directory and only when the old name is listed; the new
        /// name is appended at the end instead of taking the old position.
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
        /// Removes the friendly name when the event concerns the current wiki; a name that is not
        /// listed leaves the list unchanged.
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
        /// Results belong to the previous location, so they are cleared.
        /// </summary>
        public void locationActivated(string wikiloc)
        {
            searchResults.Items.Clear();
        }
    }
}
