/*
 * Searches every wiki page for the words typed by the user, lists the names of matching pages,
 * then opens a chosen hit. The search handler reads each page in sorted path order and counts how
 * many search terms appear in its name, its content or both. It keeps the pages that meet the
 * chosen all, any or exact rule. The terms of the last search are kept in a field, so opening a
 * result can pass them to the page view as numbered parameters. The Go to key stays disabled until
 * a result is selected and is disabled again at the start of each search.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;

namespace Windows_Mobile_Wiki
{
    /// <summary>
    /// For searching the wiki entries.
    /// </summary>
    public class SearchForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private MainMenu mainMenu1;
        private MenuItem startSearchBtn;
        private MenuItem goToSoftKey;
        private TextBox searchString;
        private ComboBox searchType;
        private CheckBox caseSensitive;
        private ListBox searchResults;
        private ComboBox searchFields;
        /// <summary>
        /// Terms of the most recent search, already lowercased when Match case is off; null until
        /// the first search runs.
        /// </summary>
        private string[] lastSearchStrings;

        private static char[] SEARCHSTRINGDELIMS = { ' ' };
       
        /// <summary>
        /// These option strings are both the combo box text and the values the search code compares
        /// SelectedItem against, so the two must stay identical.
        /// </summary>
        public static string SEARCHTYPE_ALL = "Search for ALL";
        public static string SEARCHTYPE_ANY = "Search for ANY";
        public static string SEARCHTYPE_EXACT = "Search for EXACT";

        public static string SEARCH_ALL = "search page names and contents";
        public static string SEARCH_NAMES = "search page names only";
        public static string SEARCH_DATA = "search page contents only";

        // used in enabling edit view for context menu
        [DllImport("aygshell.dll")]
        private static extern int SHInitExtraControls();

        [DllImport("coredll.dll")]
        private static extern IntPtr CreateWindowEx(uint dwExStyle, string lpClassName, string lpWindowName, uint dwStyle, int x, int y, int nWidth, int nHeight, IntPtr hWndParent, IntPtr hMenu, IntPtr hInstance, IntPtr lpParam);
        private static readonly string WC_SIPPREF = "SIPPREF";
        private static readonly uint WS_CHILD = 0x40000000;


        // <summary> 
        // Clean up any resources being used.
        // </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        // <summary>
        // Required method for Designer support - do not modify 
        // the contents of this method with the code editor.
        // </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.startSearchBtn = new System.Windows.Forms.MenuItem();
            this.goToSoftKey = new System.Windows.Forms.MenuItem();
            this.searchString = new System.Windows.Forms.TextBox();
            this.searchType = new System.Windows.Forms.ComboBox();
            this.caseSensitive = new System.Windows.Forms.CheckBox();
            this.searchResults = new System.Windows.Forms.ListBox();
            this.searchFields = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.startSearchBtn);
            this.mainMenu1.MenuItems.Add(this.goToSoftKey);
            // 
            // startSearchBtn
            // 
            this.startSearchBtn.Text = "Search";
            this.startSearchBtn.Click += new System.EventHandler(this.startSearchBtn_Click);
            // 
            // goToSoftKey
            // 
            this.goToSoftKey.Enabled = false;
            this.goToSoftKey.Text = "Go to";
            this.goToSoftKey.Click += new System.EventHandler(this.goToSoftKey_Click);
            // 
            // searchString
            // 
            this.searchString.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.searchString.Location = new System.Drawing.Point(1, 1);
            this.searchString.Name = "searchString";
            this.searchString.Size = new System.Drawing.Size(238, 21);
            this.searchString.TabIndex = 0;
            // 
            // searchType
            // 
            this.searchType.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.searchType.Location = new System.Drawing.Point(3, 25);
            this.searchType.Name = "searchType";
            this.searchType.Size = new System.Drawing.Size(143, 20);
            this.searchType.TabIndex = 1;
            // 
            // caseSensitive
            // 
            this.caseSensitive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.caseSensitive.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.caseSensitive.Location = new System.Drawing.Point(149, 25);
            this.caseSensitive.Name = "caseSensitive";
            this.caseSensitive.Size = new System.Drawing.Size(88, 20);
            this.caseSensitive.TabIndex = 2;
            this.caseSensitive.Text = "Match case";
            // 
            // searchResults
            // 
            this.searchResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.searchResults.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.searchResults.Location = new System.Drawing.Point(3, 70);
            this.searchResults.Name = "searchResults";
            this.searchResults.Size = new System.Drawing.Size(234, 197);
            this.searchResults.TabIndex = 3;
            // 
            // searchFields
            // 
            this.searchFields.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.searchFields.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.searchFields.Location = new System.Drawing.Point(3, 46);
            this.searchFields.Name = "searchFields";
            this.searchFields.Size = new System.Drawing.Size(234, 20);
            this.searchFields.TabIndex = 4;
            // 
            // SearchForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.searchFields);
            this.Controls.Add(this.searchResults);
            this.Controls.Add(this.caseSensitive);
            this.Controls.Add(this.searchType);
            this.Controls.Add(this.searchString);
            this.Menu = this.mainMenu1;
            this.Name = "SearchForm";
            this.Text = "Search";
            this.ResumeLayout(false);
        }
        #endregion

        public SearchForm() : base()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // add the valid options for the drop down menus
            this.searchType.Items.Add(SEARCHTYPE_ALL);
            this.searchType.Items.Add(SEARCHTYPE_ANY);
            this.searchType.Items.Add(SEARCHTYPE_EXACT);
            this.searchType.SelectedIndex = 0;

            this.searchFields.Items.Add(SEARCH_ALL);
            this.searchFields.Items.Add(SEARCH_NAMES);
            this.searchFields.Items.Add(SEARCH_DATA);
            this.searchFields.SelectedIndex = 0;

            // Pressing Return in the search box runs the same handler as the Search key.
            this.searchString.KeyDown += new KeyEventHandler(searchString_KeyDown);
            this.searchResults.SelectedValueChanged += new EventHandler(searchResults_SelectedValueChanged);
            enableEditViewContextMenu();
        }

        private void searchResults_SelectedValueChanged(object sender, EventArgs e)
        {
            this.goToSoftKey.Enabled = true;
        }

        private void searchString_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.startSearchBtn_Click(sender, e);
            }
        }

        private void startSearchBtn_Click(object sender, EventArgs e)
        {
            // The Search key is disabled, and old results and the Go to key are cleared, while the
            // pages are scanned inside this click handler.
            this.startSearchBtn.Enabled = false;
            this.searchResults.Items.Clear();
            this.goToSoftKey.Enabled = false;
            Cursor.Current = Cursors.WaitCursor;

            string searchText = this.searchString.Text;
            if (!this.caseSensitive.Checked)
            {
                searchText = searchText.ToLower();
            }
            // Exact mode keeps the whole text, spaces included, as one term. The other modes split
            // on spaces, so "red  fox" yields "red" and "fox". An empty term would be found in any
            // text, so an empty search has no terms and finds nothing.
            if (this.searchType.SelectedItem.Equals(SEARCHTYPE_EXACT))
            {
                this.lastSearchStrings = searchText.Length > 0 ? new string[] { searchText } : new string[0];
            }
            else
            {
                lastSearchStrings = searchText.Split(SEARCHSTRINGDELIMS, StringSplitOptions.RemoveEmptyEntries);
            }

            WikiCommonServices wcs = WikiCommonServices.getWCS();
            string[] pagePaths = wcs.getWikiPagePaths();
            System.Array.Sort(pagePaths);
            for (int i = 0; i < pagePaths.Length; i++)
            {
                // Each page is read whole, and its reader is handed back to the services object
                // before matching starts.
                StreamReader pageIn = wcs.GetPageReader(pagePaths[i]);
                string pageData = pageIn.ReadToEnd();
                wcs.ClosePageReader(pageIn);
                string pagename = wcs.fullPathToFriendly(pagePaths[i], WikiCommonServices.WIKI_PAGE_EXTENSION);
                string pagenameForSearching = pagename;

                if (!this.caseSensitive.Checked)
                {
                    pageData = pageData.ToLower();
                    pagenameForSearching = pagename.ToLower();
                }

                // find out how many times found the search strings in 
                // either the pagename or the pagedata
                int numFound = 0;
                // Each term counts at most once per page, because continue skips the name check
                // once the content has matched. With the terms "red fox", "red" in the content and
                // "fox" in the name gives numFound 2.
                for (int j = 0; j < lastSearchStrings.Length; j++)
                {
                    if (this.searchFields.SelectedItem.Equals(SEARCH_ALL) || this.searchFields.SelectedItem.Equals(SEARCH_DATA))
                    {
                        if (pageData.IndexOf(lastSearchStrings[j]) != -1)
                        {
                            numFound++;
                            continue;
                        }
                    }
                    if (this.searchFields.SelectedItem.Equals(SEARCH_ALL) || this.searchFields.SelectedItem.Equals(SEARCH_NAMES))
                    {
                        if (pagenameForSearching.IndexOf(lastSearchStrings[j]) != -1)
                        {
                            numFound++;
                            continue;
                        }
                    }
                    
                }

                // if the results satisfy the search parameters, add the page
                // to the list box
                if ((this.searchType.SelectedItem.Equals(SEARCHTYPE_ALL) && numFound > 0 && numFound >= lastSearchStrings.Length) ||
                    (this.searchType.SelectedItem.Equals(SEARCHTYPE_ANY) && numFound > 0) ||
                    (this.searchType.SelectedItem.Equals(SEARCHTYPE_EXACT) && numFound > 0))
                {
                    this.searchResults.Items.Add(pagename);
                }                
            }

            Cursor.Current = Cursors.Default;
            this.startSearchBtn.Enabled = true;
        }

        private void goToSoftKey_Click(object sender, EventArgs e)
        {
            openSearchResult();
        }

        private void openSearchResult()
        {
            // Only reached from Go to, which is enabled only after a result is selected, so
            // SelectedItem is set here.
            string page = this.searchResults.SelectedItem.ToString();

            string navParams = "";
            // With the terms "red" and "fox" this builds "search0=red&search1=fox&", using the
            // terms as stored, which means lowercased when Match case was off.
            for (int i = 0; i < this.lastSearchStrings.Length; i++)
            {
                navParams += ("search" + i + "=" + this.lastSearchStrings[i] + "&");
            }

            // The list holds the friendly name shown to the user; it is passed through
            // getUnfriendlyName before goToPage.
            page = WikiCommonServices.getUnfriendlyName(page);
            Cursor.Current = Cursors.WaitCursor;
            WikiCommonServices.getWCS().goToPage(page, navParams);
            Cursor.Current = Cursors.Default;            
            this.Close();
        }

        /// <summary>
        /// this will allow the text box context menu to work if it is supported on this device
        /// </summary>
        private void enableEditViewContextMenu()
        {
            // (first initialize the extra controls dll)
            SHInitExtraControls();
            // After SHInitExtraControls, a zero-size child window of the SIPPREF class is created
            // with this form as its parent. Reading Handle forces the form's native window to
            // exist during construction.
            CreateWindowEx(0, WC_SIPPREF, "", WS_CHILD, 0, 0, 0, 0, this.Handle, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
        }

    }
}
