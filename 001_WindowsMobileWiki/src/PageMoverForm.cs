/*
 * Moves wiki page files from the current wiki folder to another location chosen from a list.
 * Locations come from a text file with one folder per line, leaving out the current folder. The
 * page list shows the friendly names of the page files in the current folder. After each move the
 * page list is rebuilt, and a flag records whether the page being viewed was moved, which the
 * caller reads through movedCurrentPage.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace Windows_Mobile_Wiki
{
    /// <summary>
    /// This is the form for moving a page between locations.
    /// </summary>
	public class PageMoverForm : System.Windows.Forms.Form
	{
		#region Devices dots. Ignore
		private System.ComponentModel.IContainer components;
        private ComboBox locationList;
        private ListBox pageList;
        private MainMenu mainMenu1;
        private MenuItem menuItem1;
        private MenuItem moveSoftKey;

        /// <summary>
        /// Set once a move involves the current page and never cleared, so it reports whether any
        /// move during this form's life touched that page.
        /// </summary>
        private bool changedCurrentPage;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null)
            {
                components.Dispose();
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
            this.locationList = new System.Windows.Forms.ComboBox();
            this.pageList = new System.Windows.Forms.ListBox();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.moveSoftKey = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // locationList
            // 
            this.locationList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.locationList.Location = new System.Drawing.Point(3, 3);
            this.locationList.Name = "locationList";
            this.locationList.Size = new System.Drawing.Size(234, 22);
            this.locationList.TabIndex = 0;
            // 
            // pageList
            // 
            this.pageList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.pageList.Location = new System.Drawing.Point(3, 31);
            this.pageList.Name = "pageList";
            this.pageList.Size = new System.Drawing.Size(234, 226);
            this.pageList.TabIndex = 1;
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            this.mainMenu1.MenuItems.Add(this.moveSoftKey);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "";
            // 
            // moveSoftKey
            // 
            this.moveSoftKey.Enabled = false;
            this.moveSoftKey.Text = "Move";
            this.moveSoftKey.Click += new System.EventHandler(this.moveSoftKey_Click);
            // 
            // PageMoverForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.pageList);
            this.Controls.Add(this.locationList);
            this.Menu = this.mainMenu1;
            this.Name = "PageMoverForm";
            this.Text = "Move pages";
            this.ResumeLayout(false);
        }
        #endregion
        #endregion

        public PageMoverForm()
            : base()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // fill the locations list with locations from file
            initialiseLocationsList();

            // fill the pagelist with filenames
            populateList();

            // add the event handlers
            this.locationList.SelectedIndexChanged += new EventHandler(locationList_SelectedIndexChanged);
        }


        private void initialiseLocationsList()
        {
            // if the file doesn't exist, create it and put in the standard default installation folder locations
            if (!File.Exists(WikiMobileHelper.WIKILOCATIONSLIST))
            {
                // A missing list file is created holding the single phone location, so the reader
                // below always has a file to open.
                StreamWriter sw = new StreamWriter(WikiMobileHelper.WIKILOCATIONSLIST);
                sw.WriteLine(WikiForm.LOC_PHONE);
                sw.Flush();
                sw.Close();
            }

            // load locations from file
            this.locationList.BeginUpdate();
            this.locationList.Items.Clear();
            StreamReader rdr = new StreamReader(WikiMobileHelper.WIKILOCATIONSLIST);
            WikiCommonServices wcs = WikiCommonServices.getWCS();
            string location;
            while ((location = rdr.ReadLine()) != null)
            {
                // The current wiki folder is skipped so it can't be chosen as a destination. The
                // comparison is exact ordinal text, so the same folder written with another case
                // or a trailing separator still appears.
                if (!location.Equals(wcs.getWikiDirPath()))
                {
                    this.locationList.Items.Add(location);
                }
            }
            rdr.Close();
            this.locationList.EndUpdate();
        }

        private void populateList()
        {
            WikiCommonServices wcs = WikiCommonServices.getWCS();
            this.pageList.Items.Clear();
            string[] listOfFiles = null;
            string ext = WikiCommonServices.WIKI_PAGE_EXTENSION;
            // Only files ending in the page extension are listed, sorted by full path, which
            // within one folder orders them by file name.
            listOfFiles = Directory.GetFiles(wcs.getWikiDirPath(), "*" + ext);
            System.Array.Sort(listOfFiles);
            this.pageList.BeginUpdate();
            for (int i = 0; i < listOfFiles.Length; i++)
            {
                string filename = wcs.fullPathToFriendly(listOfFiles[i], ext);
                this.pageList.Items.Add(filename);
            }

            this.pageList.EndUpdate();
        }        

        private void locationList_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.moveSoftKey.Enabled = true;
        }

        public bool movedCurrentPage()
        {
            return changedCurrentPage;
        }

        private void moveSoftKey_Click(object sender, EventArgs e)
        {
            // Both a location and a page must be selected; otherwise the click does nothing.
            if (this.locationList.SelectedItem == null || this.pageList.SelectedItem == null)
            {
                return;
            }
            WikiCommonServices wcs = WikiCommonServices.getWCS();
            string currentPage = WikiCommonServices.getFriendlyName(wcs.getCurrentPageName());
            string oldLocation = wcs.getWikiDirPath();
            string newLocation = (string)locationList.SelectedItem;
            string pageToMove = (string)pageList.SelectedItem;

            if (pageToMove.Equals(currentPage))
            {
                this.changedCurrentPage = true;
            }

            // Destinations get a trailing separator before movePage; for example, \Storage
            // Card\Wiki becomes \Storage Card\Wiki\.
            if (!newLocation.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                newLocation += Path.DirectorySeparatorChar;
            }
            WikiCommonServices.movePage(pageToMove, oldLocation, newLocation);
            // Rebuilding the list drops the moved page; the location stays selected, so Move
            // remains enabled for the next page.
            populateList();
        }

    }
}
