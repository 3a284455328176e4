namespace Windows_Mobile_Wiki
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System.IO;
    using Microsoft.WindowsCE.Forms;
    using Microsoft.WindowsMobile.Forms;

    /// <summary>
    /// This is the main form.
    /// </summary>
    public class WikiForm : Form
    {
        private const string LOC_SDCARD = "sdcard";

        /// <summary>
        /// Location of the wiki pages in the phone's main memory.
        /// </summary>
        public static string LOC_PHONE = String.Concat(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "\\WM_Wiki_Pages\\");

        private IWikiCode pcs;
        private WikiCommonServices wcs;
        public bool visibleSymbolsBar;
        public bool visibleButtonsBar;
        private InputPanel inputPanel1;
        public MenuItem customLocSoftKey;
        private int nxtBookmark = -1;

        /// <summary>
        /// Constructor for main WikiForm panel. See the
        /// InitializeComponent() method for constructor code
        /// in C#, although all of this information was set
        /// up WYSIWYG style.
        /// </summary>
        /// <param name="args">The command line arguments by which
        /// this program was launched.</param>
        public WikiForm(String[] args)
        {
            String dir = null, pageName = null;
            if (args.Length > 0)
            {
                String pageFile = "";
                foreach (String s in args)
                    pageFile += s + " ";
                pageFile = pageFile.TrimEnd(new char[] { ' ' });
                if (System.IO.File.Exists(pageFile))
                {
                    dir = WikiCommonServices.getBaseDir(pageFile);
                    pageName = WikiCommonServices.getBaseFileName(pageFile);                   
                }
            }

            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();

            // Enable the MenuItem for toggling the input panel.
            this.inputPanel1 = new InputPanel();

            this.enableEditViewContextMenu();

            //
            // Setup phone helper and wiki helper
            //
            this.pcs = new WikiMobileHelper(this);
			this.wcs = new WikiCommonServices(this.pcs);

            this.pcs.setupLocationVars();
            this.wcs.setPreferencesStore(new PreferencesStore(this.pcs.getPreferencesStorePath()));
            this.identifyStore();

            this.wcs.updateFileExtension();
            this.restoreSymbolsBarPreference();
            this.pcs.restoreZoomLevels();

            this.registerListeners();

            if (dir == null || pageName == null)
                this.browseView.Navigate(this.pcs.getHomePage());
            else
            {
                this.wcs.setWikiDirPath(dir);
                this.browseView.Url = new Uri(pcs.getWebpagePathWithoutId() + pageName);
            }

            this.wcs.initialiseAutosave();

            this.editView.Visible = false;
            this.symbolsPanel.Visible = false;

            this.pcs.getBrowseView().Focus();
        }

        bool formactive = true;
        
        /**
         * Method that identifies storage locations and sets the correct page store for the wiki.
         */
        private void identifyStore() {
            String last = this.wcs.getPreferencesStore().getLastKnownLocation();
            MenuItem lastItem = null;
            String[] storages = identifyRemovableStorage();
            foreach (String storage in storages)
            {
                // get current store.
                MenuItem mi = new MenuItem();
                mi.Text = storage;
                mi.Click += new EventHandler(useRemovableStorage_Click);
                this.locateSoftKey.MenuItems.Add(mi);
                if (last.Equals(storage))
                    lastItem = mi;  
            }
            // Always add an extra "custom" location as an option.
            this.customLocSoftKey = new MenuItem();
            this.customLocSoftKey.Text = "Custom...";
            this.customLocSoftKey.Click += new EventHandler(customLocSoftKey_Click);
            this.locateSoftKey.MenuItems.Add(this.customLocSoftKey);

            // if this is first time, always use main storage by default
            if (last.Trim().Length == 0)
                this.srcPhoneSoftKey_Click(null, null);
            else if (last.Equals(WikiForm.LOC_PHONE))
                this.srcPhoneSoftKey_Click(null, null);
            // otherwise, set store to last known location
            else if (lastItem != null)
                this.useRemovableStorage_Click(lastItem, null);
            else
            {
                // this is custom or somewhere not container in the storage cards
                this.wcs.setWikiDirPath(last);
                this.setCustomDir();
            }
        }

        /**
         * Register key event listeners to the main screen.
         */
        private void registerListeners() {
            this.wcs.registerCommonListeners();

            this.browseView.Navigating += new WebBrowserNavigatingEventHandler(this.handlePageChange);
            this.KeyDown += new KeyEventHandler(this.pcs.handleKeyPresses);

            // Determines the size of the browse and edit views based on if the SIP is shown or not.
            this.inputPanel1.EnabledChanged += new EventHandler(this.inputPanel1_EnabledChanged);
            Activated += new EventHandler(WikiForm_Activated);
            Closing += new CancelEventHandler(WikiForm_Closing);
        }

        /**
         * Save all pages we have edited before this program is about to exit.
         */
        private void WikiForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            pcs.handleShutdown();
        }

        /**
         * When this form is activated, pretend as if the SIP has just changed state.
         */
        private void WikiForm_Activated(object sender, EventArgs e)
        {
            inputPanel1_EnabledChanged(sender, e);
        }

        /// <summary>
        /// If the page, has changed, that is, if a new URL 
        /// has been loaded in the Internet Explorer control, 
        /// then this method will intercept the URL being loaded.
        /// </summary>
        /// <param name="args">The event arguments which includes the URL.</param>
        public void handlePageChange(object sender, WebBrowserNavigatingEventArgs e)
        {
            this.wcs.handlePageChange(sender, e);
        }

        /// <summary>
        /// Toggles the editview.
        /// </summary>
        /// <param name="sender">Object calling this event handler method.</param>
        /// <param name="args">Unused event arguments for this handler.</param>
        private void leftSoftKey_Click(object sender, EventArgs e)
        {
            this.wcs.toggleGUIMode();
        }

        /// <summary>
        /// Displays the TemplatePanel.
        /// </summary>
        /// <param name="sender">Object displaying this event</param>
        /// <param name="args">Unused event arguments for this handler</param>
        private void templateMenuItem_Click(object sender, EventArgs e)
        {
            this.formactive = false;
            TemplateEditor te = new TemplateEditor();
            te.ShowDialog();
            te.Dispose();
            this.formactive = true;
        }

        /// <summary>
        /// Goes back one page in the browseview history.
        /// </summary>
        /// <param name="sender">Object displaying this event</param>
        /// <param name="args">Unused event arguments for this handler</param>
        private void backMenuItem_Click(object sender, EventArgs e)
        {
            this.wcs.goBack();
        }

        /// <summary>
        /// Goes forward one page in the browseview history.
        /// </summary>
        /// <param name="sender">Object displaying this event</param>
        /// <param name="args">Unused event arguments for this handler</param>
        private void forwardMenuItem_Click(object sender, EventArgs e)
        {
            this.wcs.goForward();
        }

        /// <summary>
        /// Goes to the home page.
        /// </summary>
        /// <param name="sender">Object displaying this event</param>
        /// <param name="args">Unused event arguments for this handler</param>
        private void homeMenuItem_Click(object sender, EventArgs e)
        {
            this.wcs.goHome();
        }

        /// <summary>
        /// Exit the application.
        /// </summary>
        /// <param name="sender">Object engaging this event, in this case, the exit 
        /// menu option.</param>
        /// <param name="args">Unused event arguments for this handler.</param>
        private void exitSoftKey_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Redirects the wiki directory to files stored in the phone's main memory.
        /// </summary>
        /// <param name="sender">Object engaging this event, in this case, the 
        /// source phone menu option.</param>
        /// <param name="args">Unused event arguments for this handler.</param>
        private void srcPhoneSoftKey_Click(object sender, EventArgs e)
        {
            this.wcs.setWikiDirPath(WikiForm.LOC_PHONE);
            this.wcs.initialiseStore();
            this.browseView.Url = this.pcs.getHomePage();
            foreach (MenuItem m in this.locateSoftKey.MenuItems)
                if (m.Text.Equals("Main memory"))
                    m.Checked = true; // Set check
                else
                    m.Checked = false;
            // If attempting to locate phone, store the option in storage configuration
            if (sender != null)
                this.wcs.getPreferencesStore().setLastKnownLocation(WikiForm.LOC_PHONE);
        }

        /// <summary>
        /// Redirects the wiki directory to files stored in 
        /// a memory card.
        /// </summary>
        /// <param name="sender">Object engaging this event, in this 
        /// case, the memory card menu option.</param>
        /// <param name="args">Unused event arguments 
        /// for this handler.</param>
        private void useRemovableStorage_Click(object sender, EventArgs e)
        {
            MenuItem m = (MenuItem)sender;
            this.wcs.setWikiDirPath(m.Text + "\\WM_Wiki_Pages\\");
            if (this.wcs.getWikiDirPath() == null) // folder does NOT exist
            {
                this.wcs.getPreferencesStore().setLastKnownLocation(WikiForm.LOC_PHONE);
                this.wcs.setWikiDirPath(WikiForm.LOC_PHONE);
                foreach (MenuItem mi in this.locateSoftKey.MenuItems)
                    if (mi.Text.Equals("Main memory"))
                        mi.Checked = true; // Set check box
                    else
                        mi.Checked = false;
            }
            else // folder exists
            {
                this.wcs.getPreferencesStore().setLastKnownLocation(m.Text);
                // If attempting to locate a memory card, store the option in storage configuration
                foreach (MenuItem mi in this.locateSoftKey.MenuItems)
                    if (mi == m)
                        mi.Checked = true; // Set check box
                    else
                        mi.Checked = false;
            }
            this.wcs.initialiseStore();
            this.browseView.Url = this.pcs.getHomePage();
        }

        /// <summary>
        /// Display the about form.
        /// </summary>
        /// <param name="sender">Object engaging this event, in this 
        /// case, the about this build menu option.</param>
        /// <param name="args">Unused event arguments for this handler.</param>
        private void showAboutSoftKey_Click(object sender, EventArgs e)
        {
            this.formactive = false;
            AboutForm af = new AboutForm();
            af.ShowDialog();
            af.Dispose();
            this.formactive = true;
        }

        /// <summary>
        /// Undo the last edit.
        /// </summary>
        /// <param name="sender">Object engaging this event, in this 
        /// case, the undo edit view menu option.</param>
        /// <param name="args">Unused event arguments for this handler.</param>
        private void undoSoftKey_Click(object sender, EventArgs e)
        {
            this.wcs.doUndo();
        }

        /// <summary>
        /// Generates an index page.
        /// </summary>
        /// <param name="sender">Object engaging this event, in this 
        /// case, the index softkey.</param>
        /// <param name="args">Unused event arguments for this handler.</param>
        private void indexSoftKey_Click(object sender, EventArgs e)
        {
            this.wcs.generateIndex();
        }
        
        /// <summary>
        /// Activates the menu option that lets the user browse a locaiton for
        /// the wiki to store files.
        /// </summary>
        /// <param name="sender">Object engaging this event, in this 
        /// case, the custom location option.</param>
        /// <param name="args">Unused event arguments for this handler.</param>
        private void customLocSoftKey_Click(object sender, EventArgs e)
        {
            this.formactive = false;
            // check if the form changed the location
            CustomLocationForm clf = new CustomLocationForm(this.wcs.getPreferencesStore());
            if (clf.ShowDialog() == DialogResult.OK)
                this.setCustomDir();
            clf.Dispose();
            this.formactive = true;
        }

        /**
         * Update the display to show the custom location is enabled.
         */
        public void setCustomDir()
        {
            foreach (MenuItem m in this.locateSoftKey.MenuItems)
                if (m == this.customLocSoftKey)
                    m.Checked = true; // Set check box
                else
                    m.Checked = false;
            this.wcs.initialiseStore();
            this.pcs.getBrowseView().Url = this.pcs.getHomePage();
        }

        /// <summary>
        /// Zooms in the browse view.
        /// </summary>
        /// <param name="sender">Object engaging this event, in this 
        /// case, the zoom in option.</param>
        /// <param name="args">Unused event arguments for this handler.</param>
        private void btnZoomIn_Click(object sender, EventArgs e)
        {
            this.pcs.zoomIn();
        }

        /// <summary>
        /// Zooms out the browse view.
        /// </summary>
        /// <param name="sender">Object engaging this event, in this 
        /// case, the zoom out option.</param>
        /// <param name="args">Unused event arguments for this handler.</param>
        private void btnZoomOut_Click(object sender, EventArgs e)
        {
            this.pcs.zoomOut();
        }

        /// <summary>
        /// Set the next bookmark in the bookmarks list to open.
        /// </summary>
        /// <param name="idx">The index of the bookmark</param>
        public void setNextBookmark(int idx)
        {
            this.nxtBookmark = idx;
        }

        /// <summary>
        /// Go to the bookmarked page and idx line in the bookmarks file.
        /// </summary>
        /// <param name="idx">The index of the bookmark.</param>
        private void GoToBookmark(int idx)
        {
            if (File.Exists(WikiMobileHelper.BOOKMARKS_FILE_PATH))
            {
                StreamReader sr = new StreamReader(WikiMobileHelper.BOOKMARKS_FILE_PATH);
                String dir = null;
                String file = null;
                for (int i = 0; i <= idx; i++)
                {
                    dir = sr.ReadLine();
                    file = sr.ReadLine();
                    if (dir == null || file == null)
                        break;
                }
                sr.Close();
                if (dir != null && file != null)
                {
                    this.wcs.setWikiDirPath(dir);
                    this.browseView.Url = new Uri(this.pcs.getWebpagePathWithoutId() + file);
                    foreach (MenuItem m in this.locateSoftKey.MenuItems)
                        if (m == this.customLocSoftKey)
                            m.Checked = true; // Set check box
                        else
                            m.Checked = false;
                }
            }
        }

        /// <summary>
        /// Create a new bookmark to the currently displayed 
        /// page in the wiki.
        /// </summary>
        /// <param name="sender">Object engaging this event, 
        /// in this case, the new bookmark option.</param>
        /// <param name="args">Unused event arguments for this handler.</param>
        private void newBookmarkSoftkey_Click(object sender, EventArgs e)
        {
            String dir = this.wcs.getWikiDirPath();
            String pageName = this.wcs.getCurrentPageName();

            // Check for exisiting bookmarks for the page first
            bool found = false;
            if (File.Exists(WikiMobileHelper.BOOKMARKS_FILE_PATH))
            {
                StreamReader sr = new StreamReader(WikiMobileHelper.BOOKMARKS_FILE_PATH);
                for (; ;)
                {
                    String dirvar = sr.ReadLine();
                    String pageNamevar = sr.ReadLine();
            
                    if (dirvar == null)
                        break;
                    if (pageNamevar == null)
                        break;
                    if (dirvar.Equals(dir) && pageNamevar.Equals(pageName))
                    {
                        found = true;
                        break;
                    }
                }
                sr.Close();
			}

            // Add the bookmark
			if (!found)
			{
				StreamWriter sw = new StreamWriter(WikiMobileHelper.BOOKMARKS_FILE_PATH, true);
				sw.WriteLine(this.wcs.getWikiDirPath());
				sw.WriteLine(this.wcs.getCurrentPageName());
				sw.Flush();
				sw.Close();
			}
        }

        /// <summary>
        /// Open the form from which the user can choose which 
        /// bookmark to go to.
        /// </summary>
        /// <param name="sender">Object engaging this event, in this 
        /// case, the show bookmarks option.</param>
        /// <param name="args">Unused event arguments for this handler.</param>
        private void openBookmarksSoftKey_Click(object sender, EventArgs e)
        {
            this.nxtBookmark = -1;

            this.formactive = false;
            BookmarksForm bf = new BookmarksForm(this);
            if (bf.ShowDialog() == DialogResult.OK)
                this.GoToBookmark(this.nxtBookmark);
            else
                this.nxtBookmark = -1;
            bf.Dispose();
            this.formactive = true;
        }

        /// <summary>
        /// Open the form from which the user can choose which page to delete
        /// from the wiki.
        /// </summary>
        /// <param name="sender">Object engaging this event, in this 
        /// case, the delete page option.</param>
        /// <param name="args">Unused event arguments for this handler.</param>
        private void showDeleteFormSoftKey_Click(object sender, EventArgs e)
        {
            this.formactive = false;
            DeletePageForm dpf = new DeletePageForm();
            dpf.ShowDialog();

            // need to redirect to the home page if just deleted current page
            if (dpf.movedCurrentPage())
                this.wcs.goHome();
            dpf.Dispose();
            this.formactive = true;
        }

        /// <summary>
        /// Open the form from which the user can choose which page to rename
        /// in the wiki.
        /// </summary>
        /// <param name="sender">Object engaging this event, in this 
        /// case, the rename page option.</param>
        /// <param name="args">Unused event arguments for this handler.</param>
        private void renamePageSoftKey_Click(object sender, EventArgs e)
        {
            this.formactive = false;
            RenamePageForm rpf = new RenamePageForm();
            rpf.ShowDialog();
            if (rpf.okayToRename)
                rpf.performRename();
            rpf.Dispose();
            this.formactive = true;
        }

        /// <summary>
        /// Deletes the current page (as well as the current page in the internet 
        /// explorer control).
        /// </summary>
        /// <param name="sender">Object engaging this event, in this 
        /// case, the delete current page option.</param>
        /// <param name="args">Unused event arguments for this handler.</param>
        private void delCurrentPageSoftKey_Click(object sender, EventArgs e)
        {
            string page = this.wcs.getCurrentPageName();
            this.wcs.deletePage(page);
            if (this.wcs.canGoBack())
                this.wcs.goBack();
            else
                this.wcs.goHome();
        }

        /// <summary>
        /// Handle when the SIP is displayed or closed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void inputPanel1_EnabledChanged(object sender, EventArgs e)
        {
            if (this.formactive)
            {
                this.SIPPanel.Visible = this.inputPanel1.Enabled;
                this.SIPPanel.Height = this.inputPanel1.Bounds.Height;
            }   
        }

        /// <summary>
        /// Toggle the display for the symbols bar
        /// </summary>
        private void toggleSymbolsBar()
        {
            this.visibleSymbolsBar = !this.visibleSymbolsBar;
            this.symbolsPanel.Visible = this.visibleSymbolsBar;
            this.symbolsSoftKey.Checked = this.visibleSymbolsBar;
            this.wcs.getPreferencesStore().setSymbolsBarEnabled(this.visibleSymbolsBar);
            
        }

        /**
         * Toggle the display for the buttons bar
         */
        private void toggleButtonsBar()
        {
            this.visibleButtonsBar = !this.visibleButtonsBar;
            this.buttonsPanel.Visible = this.visibleButtonsBar;
            this.buttonsSoftKey.Checked = this.visibleButtonsBar;
            this.wcs.getPreferencesStore().setButtonsBarEnabled(this.visibleButtonsBar);
        }

        /**
         * Restore toggle state for the symbols bar and buttons bar on the display.
         */
        private void restoreSymbolsBarPreference()
        {
            this.visibleButtonsBar = this.wcs.getPreferencesStore().isButtonsBarEnabled();
            this.visibleSymbolsBar = this.wcs.getPreferencesStore().isSymbolsBarEnabled();
            this.buttonsPanel.Visible = this.visibleButtonsBar;
            this.buttonsSoftKey.Checked = this.visibleButtonsBar;
            this.symbolsSoftKey.Checked = this.visibleSymbolsBar;
        }

        /// <summary>
        /// Display help
        /// </summary>
        /// <param name="sender">Object engaging this event, in this 
        /// case, the show help option.</param>
        /// <param name="args">Unused event arguments for this handler.</param>
        private void launchHelp_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, this.pcs.getInstallPath() + "help.htm");
        }

        /// <summary>
        /// Display the insert link dialog
        /// </summary>
        /// <param name="sender">Object engaging this event, in this 
        /// case, the insert link option.</param>
        /// <param name="args">Unused event arguments for this handler.</param>
        private void insertLinkSoftKey_Click(object sender, EventArgs e)
        {
            this.wcs.launchInsertLinkDialog();
        }

        /// <summary>
        /// Display the insert image dialog
        /// </summary>
        /// <param name="sender">Object engaging this event, in this 
        /// case, the insert image option.</param>
        /// <param name="args">Unused event arguments for this handler.</param>
        private void insertImageSoftKey_Click(object sender, EventArgs e)
        {
            this.wcs.launchInsertImageDialog();
        }

        /// <summary>
        /// Displays or hides the symbols bar.
        /// </summary>
        /// <param name="sender">Object engaging this event, in this 
        /// case, the symbols bar option.</param>
        /// <param name="args">Unused event arguments for this handler.</param>
        private void symbolsSoftKey_Click(object sender, EventArgs e)
        {
            this.toggleSymbolsBar();
        }

        /// <summary>
        /// Adds link inerstion characters into the page.
        /// </summary>
        /// <param name="sender">Object displaying this event</param>
        /// <param name="args">Unused event arguments for this handler</param>
        private void linkBtn_Click(object sender, EventArgs e)
        {
            this.wcs.insertTag("[]");
        }

        /// <summary>
        /// Adds bold effect to the selected text or inserts 
        /// bold formatting().
        /// </summary>
        /// <param name="sender">Object displaying this event</param>
        /// <param name="args">Unused event arguments for this handler</param>
        private void boldBtn_Click(object sender, EventArgs e)
        {
            this.wcs.insertTag("**");
        }

        /// <summary>
        /// Adds underline effect to the selected text or inserts 
        /// underline formatting().
        /// </summary>
        /// <param name="sender">Object displaying this event</param>
        /// <param name="args">Unused event arguments for this handler</param>
        private void underlineBtn_Click(object sender, EventArgs e)
        {
            if (this.editView.SelectionLength > 0)
                this.wcs.insertTag("__");
            else
                this.wcs.insertText("_");
        }

        /// <summary>
        /// Adds italic effect to the selected text or inserts 
        /// italic formatting().
        /// </summary>
        /// <param name="sender">Object displaying this event</param>
        /// <param name="args">Unused event arguments for this handler</param>
        private void italicBtn_Click(object sender, EventArgs e)
        {
            this.wcs.insertTag("==");
        }

        /// <summary>
        /// Adds a headingto the selected text.
        /// </summary>
        /// <param name="sender">Object displaying this event</param>
        /// <param name="args">Unused event arguments for this handler</param>
        private void headingBtn_Click(object sender, EventArgs e)
        {
            this.wcs.prefixLine("+");
        }

        /// <summary>
        /// Adds a bullet to the selected text.
        /// </summary>
        /// <param name="sender">Object displaying this event</param>
        /// <param name="args">Unused event arguments for this handler</param>
        private void bulletBtn_Click(object sender, EventArgs e)
        {
            this.wcs.prefixLine("-");
        }

        /// <summary>
        /// Adds a number, bullet(#) to the selected text.
        /// </summary>
        /// <param name="sender">Object displaying this event</param>
        /// <param name="args">Unused event arguments for this handler</param>
        private void nbrBtn_Click(object sender, EventArgs e)
        {
            this.wcs.prefixLine("#");
        }

        /// <summary>
        /// Adds a table divider to the selected text.
        /// </summary>
        /// <param name="sender">Object displaying this event</param>
        /// <param name="args">Unused event arguments for this handler</param>
        private void tableBtn_Click(object sender, EventArgs e)
        {
            this.wcs.insertText("|");
        }

        /// <summary>
        /// Inserts the image marker (^) into the text.
        /// </summary>
        /// <param name="sender">Object displaying this event</param>
        /// <param name="args">Unused event arguments for this handler</param>
        private void insertBtn_Click(object sender, EventArgs e)
        {
            this.wcs.insertText("^");
        }

        /// <summary>
        /// Displays search form.
        /// </summary>
        /// <param name="sender">Object displaying this event</param>
        /// <param name="args">Unused event arguments for this handler</param>
        private void searchSoftKey_Click(object sender, EventArgs e)
        {
            SearchForm sf = new SearchForm();
            sf.Show();
        }

        private void movePageSoftKey_Click(object sender, EventArgs e)
        {
            this.formactive = false;
            PageMoverForm pmf = new PageMoverForm();
            pmf.ShowDialog();
            if (pmf.movedCurrentPage())
                WikiCommonServices.getWCS().goHome();
            pmf.Dispose();
            this.formactive = true;
        }

        /// <summary>
        /// Brings up dialog to save page when exporting a single page
        /// </summary>
        /// <param name="sender">Object displaying this event</param>
        /// <param name="args">Unused event arguments for this handler</param>
        private void exportSoftKey_Click(object sender, EventArgs e)
        {
            this.formactive = false;
            this.wcs.exportSinglePage();
            this.formactive = true;
        }

        /// <summary>
        /// Displays the page navigator.
        /// </summary>
        /// <param name="sender">Object displaying this event</param>
        /// <param name="args">Unused event arguments for this handler</param>
        private void pageNavigatorSoftKey_Click(object sender, EventArgs e)
        {   
            NavigatorForm nf = new NavigatorForm();
            nf.Show();
        }

        /// <summary>
        /// Displays the backlinks form.
        /// </summary>
        /// <param name="sender">Object displaying this event</param>
        /// <param name="args">Unused event arguments for this handler</param>
        private void backlinksFormSoftKey_Click(object sender, EventArgs e)
        {   
            BacklinksForm bf = new BacklinksForm();
            bf.Show();
        }

        /// <summary>
        /// Displays the preferences.
        /// </summary>
        /// <param name="sender">Object displaying this event</param>
        /// <param name="args">Unused event arguments for this handler</param>
        private void softKeyPreferences_Click(object sender, EventArgs e)
        {
            this.formactive = false;
            Preferences pf = new Preferences(this.wcs.getPreferencesStore());
            DialogResult result = pf.ShowDialog();
            if (result.Equals(DialogResult.OK))
            {
                this.wcs.goToPage(this.wcs.getCurrentPageName());
                this.wcs.reloadAutosaveInterval();
                this.editView.Font = this.wcs.getPreferencesStore().GetEditViewFont();
            }
            pf.Dispose();
            this.formactive = true;
        }

        /// <summary>
        /// Displays the current page in the external browse.
        /// </summary>
        /// <param name="sender">Object displaying this event</param>
        /// <param name="args">Unused event arguments for this handler</param>
        private void showInBrowserMenuItem_Click(object sender, EventArgs e)
        {
            this.wcs.showPageInExternalBrowser();
        }

        /// <summary>
        /// Displays the backlinks for the current page.
        /// </summary>
        /// <param name="sender">Object displaying this event</param>
        /// <param name="args">Unused event arguments for this handler</param>
        private void backlinksSoftKey_Click(object sender, EventArgs e)
        {
            this.wcs.generateBacklinks();
        }

        /// <summary>
        /// Generates a list of links for the page's anchors.
        /// </summary>
        /// <param name="sender">Object displaying this event</param>
        /// <param name="args">Unused event arguments for this handler</param>
        private void contentsSoftKey_Click(object sender, EventArgs e)
        {
            this.wcs.GenerateAnchorsList();
        }

        /// <summary>
        /// Toggles Fullscreen mode.
        /// </summary>
        /// <param name="sender">Object displaying this event</param>
        /// <param name="args">Unused event arguments for this handler</param>
        private void softKeyFullscreenToggle_Click(object sender, EventArgs e)
        {
            if (this.softKeyFullscreenToggle.Checked)
            {
                this.MinimizeBox = true;
                this.ControlBox = true;
                this.WindowState = FormWindowState.Normal;
                this.TopMost = false;
                this.softKeyFullscreenToggle.Checked = false;
            }
            else
            {
                this.MinimizeBox = false;
                this.ControlBox = false;
                this.WindowState = FormWindowState.Maximized;
                this.TopMost = true;
                this.softKeyFullscreenToggle.Checked = true;
            }
        }

        /// <summary>
        /// Toggles the buttons bar.
        /// </summary>
        /// <param name="sender">Object displaying this event</param>
        /// <param name="args">Unused event arguments for this handler</param>
        private void buttonsSoftKey_Click(object sender, EventArgs e)
        {
            this.toggleButtonsBar();
        }

        /// <summary>
        /// Switch to custom wiki dir.
        /// </summary>
        /// <param name="sender">Object displaying this event</param>
        /// <param name="args">Unused event arguments for this handler</param>
        private void btnSwitchWikiLoc_Click(object sender, EventArgs e)
        {
            this.customLocSoftKey_Click(null, null);
        }

        /// <summary>
        /// Go to bookmarks form.
        /// </summary>
        /// <param name="sender">Object displaying this event</param>
        /// <param name="args">Unused event arguments for this handler</param>
        private void btnShowBookmarks_Click(object sender, EventArgs e)
        {
            this.openBookmarksSoftKey_Click(null, null);
        }

        /// <summary>
        /// Go back to previous page.
        /// </summary>
        /// <param name="sender">Object displaying this event</param>
        /// <param name="args">Unused event arguments for this handler</param>
        private void btnGoBack_Click(object sender, EventArgs e)
        {
            this.wcs.goBack();
        }

        /// <summary>
        /// Go to next page.
        /// </summary>
        /// <param name="sender">Object displaying this event</param>
        /// <param name="args">Unused event arguments for this handler</param>
        private void btnGoForward_Click(object sender, EventArgs e)
        {
            this.wcs.goForward();
        }

        /// <summary>
        /// Go to home.
        /// </summary>
        /// <param name="sender">Object displaying this event</param>
        /// <param name="args">Unused event arguments for this handler</param>
        private void btnGoHome_Click(object sender, EventArgs e)
        {
            this.wcs.goHome();
        }

        /// <summary>
        /// Open the page navigator.
        /// </summary>
        /// <param name="sender">Object displaying this event</param>
        /// <param name="args">Unused event arguments for this handler</param>
        private void btnOpenPageNavigator_Click(object sender, EventArgs e)
        {
            this.pageNavigatorSoftKey_Click(null, null);
        }

        /// <summary>
        /// Open the search form.
        /// </summary>
        /// <param name="sender">Object displaying this event</param>
        /// <param name="args">Unused event arguments for this handler</param>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            this.searchSoftKey_Click(null, null);
        }

        /// <summary>
        /// Insert a timestamp.
        /// </summary>
        /// <param name="sender">Object displaying this event</param>
        /// <param name="args">Unused event arguments for this handler</param>
        private void insertTimestampSoftkey_Click(object sender, EventArgs e)
        {
            this.wcs.insertTimestamp();
        }

        /// <summary>
        /// Show a dialog box for creating a new page.
        /// </summary>
        /// <param name="sender">Object displaying this event</param>
        /// <param name="args">Unused event arguments for this handler</param>
        private void btnNewPage_Click(object sender, EventArgs e)
        {
            this.formactive = false;
            AddNewPage anp = new AddNewPage();
            DialogResult result = anp.ShowDialog();
            if (result == DialogResult.OK)
            {
                String page = anp.getNewPageName().Trim();
                if (page.Length > 0)
                    this.wcs.goToPage(page);
            }
            anp.Dispose();
            this.formactive = true;
        }

        /// <summary>
        /// When user chooses Find... from the menu
        /// </summary>
        private void softKeyFind_Click(object sender, EventArgs e)
        {
            this.wcs.LaunchFind();
        }

        /// <summary>
        /// When user chooses Find Next from the menu
        /// </summary>
        private void softKeyFindNext_Click(object sender, EventArgs e)
        {
            this.wcs.LaunchFindNext();
        }

        /// <summary>
        /// Used to determine memory cards/removable storage mounted in the storage area.
        /// </summary>
        /// <returns>An array of memory cards or removable storage mounted in the storage area.</returns>
        public static String[] identifyRemovableStorage()
        {
            List<String> storages = new List<String>();
            String[] dirs = Directory.GetDirectories(Path.DirectorySeparatorChar.ToString());
            foreach (String dir in dirs)
            {
                DirectoryInfo di = new DirectoryInfo(dir);
                if ((di.Attributes & FileAttributes.Temporary) == FileAttributes.Temporary)
                    storages.Add(dir);
            }
            return storages.ToArray(); 
        }

        #region SIPPREF related imports

        [DllImport("aygshell.dll")]
        static extern Int32 SHInitExtraControls();

        static readonly String WC_SIPPREF = "SIPPREF";
        static readonly uint WS_CHILD = 0x40000000;
        [DllImport("coredll.dll")]
        extern static IntPtr CreateWindowEx(
            uint dwExStyle, string lpClassName, string lpWindowName, uint dwStyle,
            int x, int y, int nWidth, int nHeight, IntPtr hWndParent, IntPtr hMenu,
            IntPtr hInstance, IntPtr lpParam
            );
        #endregion

        /// <summary>
        /// This code will enable the context menu when using the Edit View
        /// TextField in the application. Without it, the context menu would
        /// commit suicide upon being called (throw an exception).
        /// </summary>
        private void enableEditViewContextMenu()
        {
            // Initialize SIP
            SHInitExtraControls();

            // Create SIPPREF window
            CreateWindowEx(0, WC_SIPPREF, "", WS_CHILD, 0, 0, 0, 0, this.Handle, System.IntPtr.Zero, System.IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// Displays the replace all dialog.
        /// </summary>
        /// <param name="sender">Object displaying this event</param>
        /// <param name="args">Unused event arguments for this handler</param>
        private void softKeyReplaceAll_Click(object sender, EventArgs e)
        {
            this.formactive = false;
            ReplaceAllForm raf = new ReplaceAllForm();
            DialogResult result = raf.ShowDialog();
            if (result == DialogResult.OK)
                this.wcs.ReplaceAll(raf.GetSearchString(), raf.GetReplaceString());
            raf.Dispose();
            this.formactive = true;
        }

        /// <summary>
        /// Fires if the user wants to abort editing by pressing the
        /// "leave editor" button. Will only revert to viewing mode.
        /// </summary>
        /// <param name="sender">Object displaying this event</param>
        /// <param name="args">Unused event arguments for this handler</param>
        private void cancelSoftkey_Click(object sender, EventArgs e)
        {
            this.wcs.toggleGUIMode(false);
        }

        /// <summary>
        /// Fires if the user wants to toggle word-wrapping
        /// </summary>
        /// <param name="sender">Object displaying this event</param>
        /// <param name="args">Unused event arguments for this handler</param>
        private void softkeyWordwrap_Click(object sender, EventArgs e)
        {
            this.editView.WordWrap = !this.softkeyWordwrap.Checked;
            // toggle the option
            this.softkeyWordwrap.Checked = !this.softkeyWordwrap.Checked;
        }

        /// <summary>
        /// Fires when the menu item is selected to insert a drawing compoent
        /// into the wiki.
        /// </summary>
        /// <param name="sender">Object displaying this event</param>
        /// <param name="args">Unused event arguments for this handler</param>
        private void insertCanvasSoftKey_Click(object sender, EventArgs e)
        {
            Canvas c = new Canvas(this.wcs.getCurrentPageName(), this.wcs.getWikiDirPath());
            DialogResult result = c.ShowDialog();
            if (result == DialogResult.OK)
            {
                this.wcs.insertText('[' + "$imgs\\" + c.FilePath + "$" + ']');
            }
            c.Dispose();
        }

        /// <summary>
        /// Launches camera and inserts available image.
        /// </summary>
        /// <param name="sender">Object displaying this event</param>
        /// <param name="args">Unused event arguments for this handler</param>
        private void insertCamerapicSoftKey_Click(object sender, EventArgs e)
        {
            // setup initial dir and check if it exists
            String imgPath = this.wcs.getWikiDirPath() + "\\imgs";
            if (!Directory.Exists(imgPath))
                Directory.CreateDirectory(imgPath);

            // set the file name for the picture taken
            String filename = WikiCommonServices.SanitiseImageName(this.wcs.getCurrentPageName()) + "_" + WikiCommonServices.GenerateTimestamp() + ".jpg";

            // settup up camera
            CameraCaptureDialog ccd = new CameraCaptureDialog();
            ccd.DefaultFileName = filename;
            ccd.InitialDirectory = imgPath;
            ccd.Mode = CameraCaptureMode.Still;
            ccd.StillQuality = CameraCaptureStillQuality.High;

            // when done, insert the image to the page
            DialogResult result = ccd.ShowDialog();
            if (result == DialogResult.OK)
            {
                this.wcs.insertText('[' + "$imgs\\" + filename + "$" + ']');
            }
            ccd.Dispose();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem rightSoftKey;
        private System.Windows.Forms.MenuItem menuItem5;
        private System.Windows.Forms.MenuItem exitSoftKey;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem showAboutSoftKey;
        private System.Windows.Forms.MenuItem menuItem3;
        public System.Windows.Forms.MenuItem srcPhoneSoftKey;
        public System.Windows.Forms.WebBrowser browseView;
        public System.Windows.Forms.TextBox editView;
        public System.Windows.Forms.MenuItem leftSoftKey;
        public System.Windows.Forms.MenuItem templateMenuItem;
        public System.Windows.Forms.MenuItem backMenuItem;
        public System.Windows.Forms.MenuItem forwardMenuItem;
        public System.Windows.Forms.MenuItem homeMenuItem;
        public System.Windows.Forms.MenuItem undoSoftKey;
        public System.Windows.Forms.MenuItem indexSoftKey;
        public System.Windows.Forms.MenuItem locateSoftKey;
        private System.Windows.Forms.MenuItem menuItem6;
        public System.Windows.Forms.MenuItem btnZoomIn;
        public System.Windows.Forms.MenuItem btnZoomOut;
        public System.Windows.Forms.MenuItem btnZoom;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem7;
        private System.Windows.Forms.MenuItem newBookmarkSoftkey;
        private System.Windows.Forms.MenuItem openBookmarksSoftKey;
        public System.Windows.Forms.MenuItem bookmarksMainSoftKey;
        public System.Windows.Forms.MenuItem toolsMenuSoftKey;
        private System.Windows.Forms.MenuItem delCurrentPageSoftKey;
        private System.Windows.Forms.MenuItem showDeleteFormSoftKey;
        private System.Windows.Forms.MenuItem helpMain;
        private System.Windows.Forms.MenuItem launchHelp;
        public System.Windows.Forms.MenuItem insertLinkSoftKey;
        private System.Windows.Forms.MenuItem menuItem8;
        public System.Windows.Forms.MenuItem symbolsSoftKey;
        private System.Windows.Forms.Button linkBtn;
        private System.Windows.Forms.Button italicBtn;
        private System.Windows.Forms.Button underlineBtn;
        private System.Windows.Forms.Button boldBtn;
        private System.Windows.Forms.Button nbrBtn;
        private System.Windows.Forms.Button bulletBtn;
        private System.Windows.Forms.Button headingBtn;
        private System.Windows.Forms.Button tableBtn;
        private System.Windows.Forms.MenuItem menuItem10;
        public System.Windows.Forms.MenuItem searchSoftKey;
        private System.Windows.Forms.MenuItem menuItem9;
        public System.Windows.Forms.MenuItem movePageSoftKey;
        private System.Windows.Forms.MenuItem menuItem11;
        public System.Windows.Forms.MenuItem exportSoftKey;
        private System.Windows.Forms.SaveFileDialog savePageDialog;
        public System.Windows.Forms.MenuItem pageNavigatorSoftKey;
        private System.Windows.Forms.MenuItem menuItem13;
        private System.Windows.Forms.MenuItem softKeyPreferences;
        private System.Windows.Forms.MenuItem showInBrowserMenuItem;
        private System.Windows.Forms.MenuItem renamePageSoftKey;
        private System.Windows.Forms.MenuItem menuItem15;
        public System.Windows.Forms.MenuItem backlinksSoftKey;
        private System.Windows.Forms.MenuItem menuItem16;
        private System.Windows.Forms.MenuItem menuItem17;
        private System.Windows.Forms.MenuItem softKeyFullscreenToggle;
        private System.Windows.Forms.MenuItem menuItem14;
        private System.Windows.Forms.Button btnSwitchWikiLoc;
        private System.Windows.Forms.Button btnShowBookmarks;
        private System.Windows.Forms.Button btnGoHome;
        private System.Windows.Forms.MenuItem menuItem18;
        public System.Windows.Forms.MenuItem buttonsSoftKey;
        public System.Windows.Forms.Panel symbolsPanel;
        public System.Windows.Forms.Panel buttonsPanel;
        public System.Windows.Forms.Button btnGoBack;
        public System.Windows.Forms.Button btnGoForward;
        private System.Windows.Forms.Button btnOpenPageNavigator;
        private System.Windows.Forms.Button btnSearch;
        public System.Windows.Forms.MenuItem insertTimestampSoftkey;
        private System.Windows.Forms.Button btnNewPage;
        private System.Windows.Forms.MenuItem backlinksFormSoftKey;
        public System.Windows.Forms.MenuItem softKeyFind;
        public System.Windows.Forms.MenuItem softKeyFindNext;
        private System.Windows.Forms.MenuItem menuItem19;
        public System.Windows.Forms.MenuItem contentsSoftKey;
        private System.Windows.Forms.Panel SIPPanel;
        public System.Windows.Forms.MenuItem softKeyReplaceAll;
        public System.Windows.Forms.MenuItem cancelSoftkey;
        private System.Windows.Forms.Button insertBtn;
        public System.Windows.Forms.MenuItem insertImageSoftKey;
        private System.Windows.Forms.MenuItem menuItem20;
        public System.Windows.Forms.MenuItem softkeyWordwrap;
        public System.Windows.Forms.MenuItem insertCanvasSoftKey;
        public System.Windows.Forms.MenuItem insertCamerapicSoftKey;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WikiForm));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.leftSoftKey = new System.Windows.Forms.MenuItem();
            this.rightSoftKey = new System.Windows.Forms.MenuItem();
            this.backMenuItem = new System.Windows.Forms.MenuItem();
            this.forwardMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.homeMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.undoSoftKey = new System.Windows.Forms.MenuItem();
            this.cancelSoftkey = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.softKeyFind = new System.Windows.Forms.MenuItem();
            this.softKeyFindNext = new System.Windows.Forms.MenuItem();
            this.softKeyReplaceAll = new System.Windows.Forms.MenuItem();
            this.menuItem20 = new System.Windows.Forms.MenuItem();
            this.softkeyWordwrap = new System.Windows.Forms.MenuItem();
            this.menuItem19 = new System.Windows.Forms.MenuItem();
            this.indexSoftKey = new System.Windows.Forms.MenuItem();
            this.contentsSoftKey = new System.Windows.Forms.MenuItem();
            this.backlinksSoftKey = new System.Windows.Forms.MenuItem();
            this.menuItem16 = new System.Windows.Forms.MenuItem();
            this.insertLinkSoftKey = new System.Windows.Forms.MenuItem();
            this.insertCanvasSoftKey = new System.Windows.Forms.MenuItem();
            this.insertImageSoftKey = new System.Windows.Forms.MenuItem();
            this.insertTimestampSoftkey = new System.Windows.Forms.MenuItem();
            this.templateMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.symbolsSoftKey = new System.Windows.Forms.MenuItem();
            this.toolsMenuSoftKey = new System.Windows.Forms.MenuItem();
            this.searchSoftKey = new System.Windows.Forms.MenuItem();
            this.menuItem10 = new System.Windows.Forms.MenuItem();
            this.delCurrentPageSoftKey = new System.Windows.Forms.MenuItem();
            this.showDeleteFormSoftKey = new System.Windows.Forms.MenuItem();
            this.menuItem9 = new System.Windows.Forms.MenuItem();
            this.renamePageSoftKey = new System.Windows.Forms.MenuItem();
            this.menuItem15 = new System.Windows.Forms.MenuItem();
            this.movePageSoftKey = new System.Windows.Forms.MenuItem();
            this.menuItem11 = new System.Windows.Forms.MenuItem();
            this.pageNavigatorSoftKey = new System.Windows.Forms.MenuItem();
            this.backlinksFormSoftKey = new System.Windows.Forms.MenuItem();
            this.menuItem13 = new System.Windows.Forms.MenuItem();
            this.exportSoftKey = new System.Windows.Forms.MenuItem();
            this.showInBrowserMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem14 = new System.Windows.Forms.MenuItem();
            this.softKeyPreferences = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.btnZoom = new System.Windows.Forms.MenuItem();
            this.btnZoomIn = new System.Windows.Forms.MenuItem();
            this.btnZoomOut = new System.Windows.Forms.MenuItem();
            this.menuItem17 = new System.Windows.Forms.MenuItem();
            this.softKeyFullscreenToggle = new System.Windows.Forms.MenuItem();
            this.menuItem18 = new System.Windows.Forms.MenuItem();
            this.buttonsSoftKey = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.locateSoftKey = new System.Windows.Forms.MenuItem();
            this.srcPhoneSoftKey = new System.Windows.Forms.MenuItem();
            this.bookmarksMainSoftKey = new System.Windows.Forms.MenuItem();
            this.newBookmarkSoftkey = new System.Windows.Forms.MenuItem();
            this.openBookmarksSoftKey = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.helpMain = new System.Windows.Forms.MenuItem();
            this.showAboutSoftKey = new System.Windows.Forms.MenuItem();
            this.launchHelp = new System.Windows.Forms.MenuItem();
            this.exitSoftKey = new System.Windows.Forms.MenuItem();
            this.browseView = new System.Windows.Forms.WebBrowser();
            this.editView = new System.Windows.Forms.TextBox();
            this.symbolsPanel = new System.Windows.Forms.Panel();
            this.insertBtn = new System.Windows.Forms.Button();
            this.tableBtn = new System.Windows.Forms.Button();
            this.nbrBtn = new System.Windows.Forms.Button();
            this.bulletBtn = new System.Windows.Forms.Button();
            this.headingBtn = new System.Windows.Forms.Button();
            this.italicBtn = new System.Windows.Forms.Button();
            this.underlineBtn = new System.Windows.Forms.Button();
            this.boldBtn = new System.Windows.Forms.Button();
            this.linkBtn = new System.Windows.Forms.Button();
            this.savePageDialog = new System.Windows.Forms.SaveFileDialog();
            this.buttonsPanel = new System.Windows.Forms.Panel();
            this.btnNewPage = new System.Windows.Forms.Button();
            this.btnSearch = new System.Windows.Forms.Button();
            this.btnOpenPageNavigator = new System.Windows.Forms.Button();
            this.btnSwitchWikiLoc = new System.Windows.Forms.Button();
            this.btnShowBookmarks = new System.Windows.Forms.Button();
            this.btnGoForward = new System.Windows.Forms.Button();
            this.btnGoHome = new System.Windows.Forms.Button();
            this.btnGoBack = new System.Windows.Forms.Button();
            this.SIPPanel = new System.Windows.Forms.Panel();
            this.insertCamerapicSoftKey = new System.Windows.Forms.MenuItem();
            this.symbolsPanel.SuspendLayout();
            this.buttonsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.leftSoftKey);
            this.mainMenu1.MenuItems.Add(this.rightSoftKey);
            // 
            // leftSoftKey
            // 
            this.leftSoftKey.Text = "Edit";
            this.leftSoftKey.Click += new System.EventHandler(this.leftSoftKey_Click);
            // 
            // rightSoftKey
            // 
            this.rightSoftKey.MenuItems.Add(this.backMenuItem);
            this.rightSoftKey.MenuItems.Add(this.forwardMenuItem);
            this.rightSoftKey.MenuItems.Add(this.menuItem5);
            this.rightSoftKey.MenuItems.Add(this.homeMenuItem);
            this.rightSoftKey.MenuItems.Add(this.menuItem2);
            this.rightSoftKey.MenuItems.Add(this.menuItem1);
            this.rightSoftKey.MenuItems.Add(this.toolsMenuSoftKey);
            this.rightSoftKey.MenuItems.Add(this.menuItem6);
            this.rightSoftKey.MenuItems.Add(this.btnZoom);
            this.rightSoftKey.MenuItems.Add(this.menuItem3);
            this.rightSoftKey.MenuItems.Add(this.locateSoftKey);
            this.rightSoftKey.MenuItems.Add(this.bookmarksMainSoftKey);
            this.rightSoftKey.MenuItems.Add(this.menuItem4);
            this.rightSoftKey.MenuItems.Add(this.helpMain);
            this.rightSoftKey.MenuItems.Add(this.exitSoftKey);
            this.rightSoftKey.Text = "Menu";
            // 
            // backMenuItem
            // 
            this.backMenuItem.Enabled = false;
            this.backMenuItem.Text = "Back";
            this.backMenuItem.Click += new System.EventHandler(this.backMenuItem_Click);
            // 
            // forwardMenuItem
            // 
            this.forwardMenuItem.Enabled = false;
            this.forwardMenuItem.Text = "Forward";
            this.forwardMenuItem.Click += new System.EventHandler(this.forwardMenuItem_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Text = "-";
            // 
            // homeMenuItem
            // 
            this.homeMenuItem.Text = "Home";
            this.homeMenuItem.Click += new System.EventHandler(this.homeMenuItem_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "-";
            // 
            // menuItem1
            // 
            this.menuItem1.MenuItems.Add(this.undoSoftKey);
            this.menuItem1.MenuItems.Add(this.cancelSoftkey);
            this.menuItem1.MenuItems.Add(this.menuItem7);
            this.menuItem1.MenuItems.Add(this.softKeyFind);
            this.menuItem1.MenuItems.Add(this.softKeyFindNext);
            this.menuItem1.MenuItems.Add(this.softKeyReplaceAll);
            this.menuItem1.MenuItems.Add(this.menuItem20);
            this.menuItem1.MenuItems.Add(this.softkeyWordwrap);
            this.menuItem1.MenuItems.Add(this.menuItem19);
            this.menuItem1.MenuItems.Add(this.indexSoftKey);
            this.menuItem1.MenuItems.Add(this.contentsSoftKey);
            this.menuItem1.MenuItems.Add(this.backlinksSoftKey);
            this.menuItem1.MenuItems.Add(this.menuItem16);
            this.menuItem1.MenuItems.Add(this.insertLinkSoftKey);
            this.menuItem1.MenuItems.Add(this.insertImageSoftKey);
            this.menuItem1.MenuItems.Add(this.insertCanvasSoftKey);
            this.menuItem1.MenuItems.Add(this.insertCamerapicSoftKey);
            this.menuItem1.MenuItems.Add(this.insertTimestampSoftkey);
            this.menuItem1.MenuItems.Add(this.templateMenuItem);
            this.menuItem1.MenuItems.Add(this.menuItem8);
            this.menuItem1.MenuItems.Add(this.symbolsSoftKey);
            this.menuItem1.Text = "Edit";
            // 
            // undoSoftKey
            // 
            this.undoSoftKey.Enabled = false;
            this.undoSoftKey.Text = "Undo";
            this.undoSoftKey.Click += new System.EventHandler(this.undoSoftKey_Click);
            // 
            // cancelSoftkey
            // 
            this.cancelSoftkey.Enabled = false;
            this.cancelSoftkey.Text = "Cancel changes";
            this.cancelSoftkey.Click += new System.EventHandler(this.cancelSoftkey_Click);
            // 
            // menuItem7
            // 
            this.menuItem7.Text = "-";
            // 
            // softKeyFind
            // 
            this.softKeyFind.Enabled = false;
            this.softKeyFind.Text = "Find ...";
            this.softKeyFind.Click += new System.EventHandler(this.softKeyFind_Click);
            // 
            // softKeyFindNext
            // 
            this.softKeyFindNext.Enabled = false;
            this.softKeyFindNext.Text = "Find Next";
            this.softKeyFindNext.Click += new System.EventHandler(this.softKeyFindNext_Click);
            // 
            // softKeyReplaceAll
            // 
            this.softKeyReplaceAll.Enabled = false;
            this.softKeyReplaceAll.Text = "Replace All ...";
            this.softKeyReplaceAll.Click += new System.EventHandler(this.softKeyReplaceAll_Click);
            // 
            // menuItem20
            // 
            this.menuItem20.Text = "-";
            // 
            // softkeyWordwrap
            // 
            this.softkeyWordwrap.Checked = true;
            this.softkeyWordwrap.Enabled = false;
            this.softkeyWordwrap.Text = "Word-wrap";
            this.softkeyWordwrap.Click += new System.EventHandler(this.softkeyWordwrap_Click);
            // 
            // menuItem19
            // 
            this.menuItem19.Text = "-";
            // 
            // indexSoftKey
            // 
            this.indexSoftKey.Enabled = false;
            this.indexSoftKey.Text = "Generate index";
            this.indexSoftKey.Click += new System.EventHandler(this.indexSoftKey_Click);
            // 
            // contentsSoftKey
            // 
            this.contentsSoftKey.Enabled = false;
            this.contentsSoftKey.Text = "Generate contents";
            this.contentsSoftKey.Click += new System.EventHandler(this.contentsSoftKey_Click);
            // 
            // backlinksSoftKey
            // 
            this.backlinksSoftKey.Enabled = false;
            this.backlinksSoftKey.Text = "Generate backlinks";
            this.backlinksSoftKey.Click += new System.EventHandler(this.backlinksSoftKey_Click);
            // 
            // menuItem16
            // 
            this.menuItem16.Text = "-";
            // 
            // insertLinkSoftKey
            // 
            this.insertLinkSoftKey.Enabled = false;
            this.insertLinkSoftKey.Text = "Insert link ...";
            this.insertLinkSoftKey.Click += new System.EventHandler(this.insertLinkSoftKey_Click);
            // 
            // insertCanvasSoftKey
            // 
            this.insertCanvasSoftKey.Enabled = false;
            this.insertCanvasSoftKey.Text = "Insert a drawing ...";
            this.insertCanvasSoftKey.Click += new System.EventHandler(this.insertCanvasSoftKey_Click);
            // 
            // insertImageSoftKey
            // 
            this.insertImageSoftKey.Enabled = false;
            this.insertImageSoftKey.Text = "Insert image ...";
            this.insertImageSoftKey.Click += new System.EventHandler(this.insertImageSoftKey_Click);
            // 
            // insertTimestampSoftkey
            // 
            this.insertTimestampSoftkey.Enabled = false;
            this.insertTimestampSoftkey.Text = "Insert timestamp";
            this.insertTimestampSoftkey.Click += new System.EventHandler(this.insertTimestampSoftkey_Click);
            // 
            // templateMenuItem
            // 
            this.templateMenuItem.Text = "Template...";
            this.templateMenuItem.Click += new System.EventHandler(this.templateMenuItem_Click);
            // 
            // menuItem8
            // 
            this.menuItem8.Text = "-";
            // 
            // symbolsSoftKey
            // 
            this.symbolsSoftKey.Enabled = false;
            this.symbolsSoftKey.Text = "Symbols bar";
            this.symbolsSoftKey.Click += new System.EventHandler(this.symbolsSoftKey_Click);
            // 
            // toolsMenuSoftKey
            // 
            this.toolsMenuSoftKey.MenuItems.Add(this.searchSoftKey);
            this.toolsMenuSoftKey.MenuItems.Add(this.menuItem10);
            this.toolsMenuSoftKey.MenuItems.Add(this.delCurrentPageSoftKey);
            this.toolsMenuSoftKey.MenuItems.Add(this.showDeleteFormSoftKey);
            this.toolsMenuSoftKey.MenuItems.Add(this.menuItem9);
            this.toolsMenuSoftKey.MenuItems.Add(this.renamePageSoftKey);
            this.toolsMenuSoftKey.MenuItems.Add(this.menuItem15);
            this.toolsMenuSoftKey.MenuItems.Add(this.movePageSoftKey);
            this.toolsMenuSoftKey.MenuItems.Add(this.menuItem11);
            this.toolsMenuSoftKey.MenuItems.Add(this.pageNavigatorSoftKey);
            this.toolsMenuSoftKey.MenuItems.Add(this.backlinksFormSoftKey);
            this.toolsMenuSoftKey.MenuItems.Add(this.menuItem13);
            this.toolsMenuSoftKey.MenuItems.Add(this.exportSoftKey);
            this.toolsMenuSoftKey.MenuItems.Add(this.showInBrowserMenuItem);
            this.toolsMenuSoftKey.MenuItems.Add(this.menuItem14);
            this.toolsMenuSoftKey.MenuItems.Add(this.softKeyPreferences);
            this.toolsMenuSoftKey.Text = "Tools";
            // 
            // searchSoftKey
            // 
            this.searchSoftKey.Text = "Search ...";
            this.searchSoftKey.Click += new System.EventHandler(this.searchSoftKey_Click);
            // 
            // menuItem10
            // 
            this.menuItem10.Text = "-";
            // 
            // delCurrentPageSoftKey
            // 
            this.delCurrentPageSoftKey.Text = "Delete this page";
            this.delCurrentPageSoftKey.Click += new System.EventHandler(this.delCurrentPageSoftKey_Click);
            // 
            // showDeleteFormSoftKey
            // 
            this.showDeleteFormSoftKey.Text = "Delete / Undelete ...";
            this.showDeleteFormSoftKey.Click += new System.EventHandler(this.showDeleteFormSoftKey_Click);
            // 
            // menuItem9
            // 
            this.menuItem9.Text = "-";
            // 
            // renamePageSoftKey
            // 
            this.renamePageSoftKey.Text = "Rename this page ...";
            this.renamePageSoftKey.Click += new System.EventHandler(this.renamePageSoftKey_Click);
            // 
            // menuItem15
            // 
            this.menuItem15.Text = "-";
            // 
            // movePageSoftKey
            // 
            this.movePageSoftKey.Text = "Move pages ...";
            this.movePageSoftKey.Click += new System.EventHandler(this.movePageSoftKey_Click);
            // 
            // menuItem11
            // 
            this.menuItem11.Text = "-";
            // 
            // pageNavigatorSoftKey
            // 
            this.pageNavigatorSoftKey.Text = "Page Navigator ...";
            this.pageNavigatorSoftKey.Click += new System.EventHandler(this.pageNavigatorSoftKey_Click);
            // 
            // backlinksFormSoftKey
            // 
            this.backlinksFormSoftKey.Text = "Backlinks ...";
            this.backlinksFormSoftKey.Click += new System.EventHandler(this.backlinksFormSoftKey_Click);
            // 
            // menuItem13
            // 
            this.menuItem13.Text = "-";
            // 
            // exportSoftKey
            // 
            this.exportSoftKey.Text = "Export to HTML ...";
            this.exportSoftKey.Click += new System.EventHandler(this.exportSoftKey_Click);
            // 
            // showInBrowserMenuItem
            // 
            this.showInBrowserMenuItem.Text = "Show in browser";
            this.showInBrowserMenuItem.Click += new System.EventHandler(this.showInBrowserMenuItem_Click);
            // 
            // menuItem14
            // 
            this.menuItem14.Text = "-";
            // 
            // softKeyPreferences
            // 
            this.softKeyPreferences.Text = "Preferences ...";
            this.softKeyPreferences.Click += new System.EventHandler(this.softKeyPreferences_Click);
            // 
            // menuItem6
            // 
            this.menuItem6.Text = "-";
            // 
            // btnZoom
            // 
            this.btnZoom.MenuItems.Add(this.btnZoomIn);
            this.btnZoom.MenuItems.Add(this.btnZoomOut);
            this.btnZoom.MenuItems.Add(this.menuItem17);
            this.btnZoom.MenuItems.Add(this.softKeyFullscreenToggle);
            this.btnZoom.MenuItems.Add(this.menuItem18);
            this.btnZoom.MenuItems.Add(this.buttonsSoftKey);
            this.btnZoom.Text = "View";
            // 
            // btnZoomIn
            // 
            this.btnZoomIn.Enabled = false;
            this.btnZoomIn.Text = "Zoom in";
            this.btnZoomIn.Click += new System.EventHandler(this.btnZoomIn_Click);
            // 
            // btnZoomOut
            // 
            this.btnZoomOut.Enabled = false;
            this.btnZoomOut.Text = "Zoom out";
            this.btnZoomOut.Click += new System.EventHandler(this.btnZoomOut_Click);
            // 
            // menuItem17
            // 
            this.menuItem17.Text = "-";
            // 
            // softKeyFullscreenToggle
            // 
            this.softKeyFullscreenToggle.Text = "Fullscreen";
            this.softKeyFullscreenToggle.Click += new System.EventHandler(this.softKeyFullscreenToggle_Click);
            // 
            // menuItem18
            // 
            this.menuItem18.Text = "-";
            // 
            // buttonsSoftKey
            // 
            this.buttonsSoftKey.Text = "Buttons Bar";
            this.buttonsSoftKey.Click += new System.EventHandler(this.buttonsSoftKey_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Text = "-";
            // 
            // locateSoftKey
            // 
            this.locateSoftKey.MenuItems.Add(this.srcPhoneSoftKey);
            this.locateSoftKey.Text = "Locate wiki";
            // 
            // srcPhoneSoftKey
            // 
            this.srcPhoneSoftKey.Text = "Main memory";
            this.srcPhoneSoftKey.Click += new System.EventHandler(this.srcPhoneSoftKey_Click);
            // 
            // bookmarksMainSoftKey
            // 
            this.bookmarksMainSoftKey.MenuItems.Add(this.newBookmarkSoftkey);
            this.bookmarksMainSoftKey.MenuItems.Add(this.openBookmarksSoftKey);
            this.bookmarksMainSoftKey.Text = "Bookmarks";
            // 
            // newBookmarkSoftkey
            // 
            this.newBookmarkSoftkey.Text = "Add to bookmarks";
            this.newBookmarkSoftkey.Click += new System.EventHandler(this.newBookmarkSoftkey_Click);
            // 
            // openBookmarksSoftKey
            // 
            this.openBookmarksSoftKey.Text = "Show/Delete bookmarks";
            this.openBookmarksSoftKey.Click += new System.EventHandler(this.openBookmarksSoftKey_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Text = "-";
            // 
            // helpMain
            // 
            this.helpMain.MenuItems.Add(this.showAboutSoftKey);
            this.helpMain.MenuItems.Add(this.launchHelp);
            this.helpMain.Text = "Help";
            // 
            // showAboutSoftKey
            // 
            this.showAboutSoftKey.Text = "About";
            this.showAboutSoftKey.Click += new System.EventHandler(this.showAboutSoftKey_Click);
            // 
            // launchHelp
            // 
            this.launchHelp.Text = "Show Help";
            this.launchHelp.Click += new System.EventHandler(this.launchHelp_Click);
            // 
            // exitSoftKey
            // 
            this.exitSoftKey.Text = "Exit";
            this.exitSoftKey.Click += new System.EventHandler(this.exitSoftKey_Click);
            // 
            // browseView
            // 
            this.browseView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browseView.Location = new System.Drawing.Point(0, 0);
            this.browseView.Name = "browseView";
            this.browseView.Size = new System.Drawing.Size(240, 222);
            // 
            // editView
            // 
            this.editView.AcceptsReturn = true;
            this.editView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editView.Font = new System.Drawing.Font("Courier New", 8F, System.Drawing.FontStyle.Regular);
            this.editView.Location = new System.Drawing.Point(0, 0);
            this.editView.Multiline = true;
            this.editView.Name = "editView";
            this.editView.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.editView.Size = new System.Drawing.Size(240, 222);
            this.editView.TabIndex = 1;
            // 
            // symbolsPanel
            // 
            this.symbolsPanel.BackColor = System.Drawing.Color.LightGray;
            this.symbolsPanel.Controls.Add(this.insertBtn);
            this.symbolsPanel.Controls.Add(this.tableBtn);
            this.symbolsPanel.Controls.Add(this.nbrBtn);
            this.symbolsPanel.Controls.Add(this.bulletBtn);
            this.symbolsPanel.Controls.Add(this.headingBtn);
            this.symbolsPanel.Controls.Add(this.italicBtn);
            this.symbolsPanel.Controls.Add(this.underlineBtn);
            this.symbolsPanel.Controls.Add(this.boldBtn);
            this.symbolsPanel.Controls.Add(this.linkBtn);
            this.symbolsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.symbolsPanel.Location = new System.Drawing.Point(0, 222);
            this.symbolsPanel.Name = "symbolsPanel";
            this.symbolsPanel.Size = new System.Drawing.Size(240, 18);
            // 
            // insertBtn
            // 
            this.insertBtn.Font = new System.Drawing.Font("Courier New", 8F, System.Drawing.FontStyle.Regular);
            this.insertBtn.Location = new System.Drawing.Point(218, 1);
            this.insertBtn.Name = "insertBtn";
            this.insertBtn.Size = new System.Drawing.Size(22, 16);
            this.insertBtn.TabIndex = 9;
            this.insertBtn.Text = "^";
            this.insertBtn.Click += new System.EventHandler(this.insertBtn_Click);
            // 
            // tableBtn
            // 
            this.tableBtn.Font = new System.Drawing.Font("Courier New", 8F, System.Drawing.FontStyle.Regular);
            this.tableBtn.Location = new System.Drawing.Point(192, 1);
            this.tableBtn.Name = "tableBtn";
            this.tableBtn.Size = new System.Drawing.Size(22, 16);
            this.tableBtn.TabIndex = 8;
            this.tableBtn.Text = "|";
            this.tableBtn.Click += new System.EventHandler(this.tableBtn_Click);
            // 
            // nbrBtn
            // 
            this.nbrBtn.Font = new System.Drawing.Font("Courier New", 8F, System.Drawing.FontStyle.Regular);
            this.nbrBtn.Location = new System.Drawing.Point(165, 1);
            this.nbrBtn.Name = "nbrBtn";
            this.nbrBtn.Size = new System.Drawing.Size(22, 16);
            this.nbrBtn.TabIndex = 7;
            this.nbrBtn.Text = "#";
            this.nbrBtn.Click += new System.EventHandler(this.nbrBtn_Click);
            // 
            // bulletBtn
            // 
            this.bulletBtn.Font = new System.Drawing.Font("Courier New", 8F, System.Drawing.FontStyle.Regular);
            this.bulletBtn.Location = new System.Drawing.Point(138, 1);
            this.bulletBtn.Name = "bulletBtn";
            this.bulletBtn.Size = new System.Drawing.Size(22, 16);
            this.bulletBtn.TabIndex = 6;
            this.bulletBtn.Text = "-";
            this.bulletBtn.Click += new System.EventHandler(this.bulletBtn_Click);
            // 
            // headingBtn
            // 
            this.headingBtn.Font = new System.Drawing.Font("Courier New", 8F, System.Drawing.FontStyle.Regular);
            this.headingBtn.Location = new System.Drawing.Point(111, 1);
            this.headingBtn.Name = "headingBtn";
            this.headingBtn.Size = new System.Drawing.Size(22, 16);
            this.headingBtn.TabIndex = 5;
            this.headingBtn.Text = "+";
            this.headingBtn.Click += new System.EventHandler(this.headingBtn_Click);
            // 
            // italicBtn
            // 
            this.italicBtn.Font = new System.Drawing.Font("Courier New", 8F, System.Drawing.FontStyle.Regular);
            this.italicBtn.Location = new System.Drawing.Point(84, 1);
            this.italicBtn.Name = "italicBtn";
            this.italicBtn.Size = new System.Drawing.Size(22, 16);
            this.italicBtn.TabIndex = 4;
            this.italicBtn.Text = "=";
            this.italicBtn.Click += new System.EventHandler(this.italicBtn_Click);
            // 
            // underlineBtn
            // 
            this.underlineBtn.Font = new System.Drawing.Font("Courier New", 8F, System.Drawing.FontStyle.Regular);
            this.underlineBtn.Location = new System.Drawing.Point(57, 1);
            this.underlineBtn.Name = "underlineBtn";
            this.underlineBtn.Size = new System.Drawing.Size(22, 16);
            this.underlineBtn.TabIndex = 3;
            this.underlineBtn.Text = "_";
            this.underlineBtn.Click += new System.EventHandler(this.underlineBtn_Click);
            // 
            // boldBtn
            // 
            this.boldBtn.Font = new System.Drawing.Font("Courier New", 8F, System.Drawing.FontStyle.Regular);
            this.boldBtn.Location = new System.Drawing.Point(30, 1);
            this.boldBtn.Name = "boldBtn";
            this.boldBtn.Size = new System.Drawing.Size(22, 16);
            this.boldBtn.TabIndex = 2;
            this.boldBtn.Text = "*";
            this.boldBtn.Click += new System.EventHandler(this.boldBtn_Click);
            // 
            // linkBtn
            // 
            this.linkBtn.Font = new System.Drawing.Font("Courier New", 8F, System.Drawing.FontStyle.Regular);
            this.linkBtn.Location = new System.Drawing.Point(3, 1);
            this.linkBtn.Name = "linkBtn";
            this.linkBtn.Size = new System.Drawing.Size(22, 16);
            this.linkBtn.TabIndex = 1;
            this.linkBtn.Text = "[]";
            this.linkBtn.Click += new System.EventHandler(this.linkBtn_Click);
            // 
            // savePageDialog
            // 
            this.savePageDialog.Filter = "HTML file|*.html";
            // 
            // buttonsPanel
            // 
            this.buttonsPanel.BackColor = System.Drawing.Color.LightGray;
            this.buttonsPanel.Controls.Add(this.btnNewPage);
            this.buttonsPanel.Controls.Add(this.btnSearch);
            this.buttonsPanel.Controls.Add(this.btnOpenPageNavigator);
            this.buttonsPanel.Controls.Add(this.btnSwitchWikiLoc);
            this.buttonsPanel.Controls.Add(this.btnShowBookmarks);
            this.buttonsPanel.Controls.Add(this.btnGoForward);
            this.buttonsPanel.Controls.Add(this.btnGoHome);
            this.buttonsPanel.Controls.Add(this.btnGoBack);
            this.buttonsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonsPanel.Location = new System.Drawing.Point(0, 240);
            this.buttonsPanel.Name = "buttonsPanel";
            this.buttonsPanel.Size = new System.Drawing.Size(240, 18);
            // 
            // btnNewPage
            // 
            this.btnNewPage.Font = new System.Drawing.Font("Courier New", 8F, System.Drawing.FontStyle.Regular);
            this.btnNewPage.Location = new System.Drawing.Point(177, 1);
            this.btnNewPage.Name = "btnNewPage";
            this.btnNewPage.Size = new System.Drawing.Size(22, 16);
            this.btnNewPage.TabIndex = 7;
            this.btnNewPage.Text = "N";
            this.btnNewPage.Click += new System.EventHandler(this.btnNewPage_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.Font = new System.Drawing.Font("Courier New", 8F, System.Drawing.FontStyle.Regular);
            this.btnSearch.Location = new System.Drawing.Point(150, 1);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(22, 16);
            this.btnSearch.TabIndex = 6;
            this.btnSearch.Text = "S";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnOpenPageNavigator
            // 
            this.btnOpenPageNavigator.Font = new System.Drawing.Font("Courier New", 8F, System.Drawing.FontStyle.Regular);
            this.btnOpenPageNavigator.Location = new System.Drawing.Point(94, 1);
            this.btnOpenPageNavigator.Name = "btnOpenPageNavigator";
            this.btnOpenPageNavigator.Size = new System.Drawing.Size(22, 16);
            this.btnOpenPageNavigator.TabIndex = 4;
            this.btnOpenPageNavigator.Text = "J";
            this.btnOpenPageNavigator.Click += new System.EventHandler(this.btnOpenPageNavigator_Click);
            // 
            // btnSwitchWikiLoc
            // 
            this.btnSwitchWikiLoc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSwitchWikiLoc.Font = new System.Drawing.Font("Courier New", 8F, System.Drawing.FontStyle.Regular);
            this.btnSwitchWikiLoc.Location = new System.Drawing.Point(208, 1);
            this.btnSwitchWikiLoc.Name = "btnSwitchWikiLoc";
            this.btnSwitchWikiLoc.Size = new System.Drawing.Size(22, 16);
            this.btnSwitchWikiLoc.TabIndex = 8;
            this.btnSwitchWikiLoc.Text = "L";
            this.btnSwitchWikiLoc.Click += new System.EventHandler(this.btnSwitchWikiLoc_Click);
            // 
            // btnShowBookmarks
            // 
            this.btnShowBookmarks.Font = new System.Drawing.Font("Courier New", 8F, System.Drawing.FontStyle.Regular);
            this.btnShowBookmarks.Location = new System.Drawing.Point(123, 1);
            this.btnShowBookmarks.Name = "btnShowBookmarks";
            this.btnShowBookmarks.Size = new System.Drawing.Size(22, 16);
            this.btnShowBookmarks.TabIndex = 5;
            this.btnShowBookmarks.Text = "B";
            this.btnShowBookmarks.Click += new System.EventHandler(this.btnShowBookmarks_Click);
            // 
            // btnGoForward
            // 
            this.btnGoForward.Font = new System.Drawing.Font("Courier New", 8F, System.Drawing.FontStyle.Regular);
            this.btnGoForward.Location = new System.Drawing.Point(59, 1);
            this.btnGoForward.Name = "btnGoForward";
            this.btnGoForward.Size = new System.Drawing.Size(22, 16);
            this.btnGoForward.TabIndex = 3;
            this.btnGoForward.Text = ">";
            this.btnGoForward.Click += new System.EventHandler(this.btnGoForward_Click);
            // 
            // btnGoHome
            // 
            this.btnGoHome.Font = new System.Drawing.Font("Courier New", 8F, System.Drawing.FontStyle.Regular);
            this.btnGoHome.Location = new System.Drawing.Point(31, 1);
            this.btnGoHome.Name = "btnGoHome";
            this.btnGoHome.Size = new System.Drawing.Size(22, 16);
            this.btnGoHome.TabIndex = 2;
            this.btnGoHome.Text = "H";
            this.btnGoHome.Click += new System.EventHandler(this.btnGoHome_Click);
            // 
            // btnGoBack
            // 
            this.btnGoBack.Font = new System.Drawing.Font("Courier New", 8F, System.Drawing.FontStyle.Regular);
            this.btnGoBack.Location = new System.Drawing.Point(3, 1);
            this.btnGoBack.Name = "btnGoBack";
            this.btnGoBack.Size = new System.Drawing.Size(22, 16);
            this.btnGoBack.TabIndex = 1;
            this.btnGoBack.Text = "<";
            this.btnGoBack.Click += new System.EventHandler(this.btnGoBack_Click);
            // 
            // SIPPanel
            // 
            this.SIPPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.SIPPanel.Location = new System.Drawing.Point(0, 258);
            this.SIPPanel.Name = "SIPPanel";
            this.SIPPanel.Size = new System.Drawing.Size(240, 10);
            // 
            // insertCamerapicSoftKey
            // 
            this.insertCamerapicSoftKey.Enabled = false;
            this.insertCamerapicSoftKey.Text = "Insert photo ...";
            this.insertCamerapicSoftKey.Click += new System.EventHandler(this.insertCamerapicSoftKey_Click);
            // 
            // WikiForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.browseView);
            this.Controls.Add(this.editView);
            this.Controls.Add(this.symbolsPanel);
            this.Controls.Add(this.buttonsPanel);
            this.Controls.Add(this.SIPPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu1;
            this.Name = "WikiForm";
            this.Text = "lanmeRio Wiki";
            this.symbolsPanel.ResumeLayout(false);
            this.buttonsPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
