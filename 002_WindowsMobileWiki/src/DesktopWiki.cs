namespace Windows_Mobile_Wiki
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// This is the main window of the desktop edition.
    /// </summary>
    public partial class DesktopWiki : Form
    {
        private const string PORTABLE_ARG = "-portable";

        /// <summary>
        /// True when the program was started with -portable: the settings are then
        /// kept in the folder the program runs from.
        /// </summary>
        public bool runAsPortableApp;

        private IWikiCode pcs;
        private WikiCommonServices wcs;
        private List<IPageMonitor> pageMonitors = new List<IPageMonitor>();
        private List<ILocationMonitor> locationMonitors = new List<ILocationMonitor>();

        /// <summary>
        /// Constructor for the main window. See the
        /// InitializeComponent() method for the menus and controls.
        /// </summary>
        /// <param name="args">The command line arguments by which
        /// this program was launched: -portable, or a page file to open.</param>
        public DesktopWiki(String[] args)
        {
            String dir = null, pageName = null;
            String pageFile = "";
            foreach (String s in args)
            {
                if (s.Equals(PORTABLE_ARG))
                    this.runAsPortableApp = true;
                else
                    pageFile += s + " ";
            }
            pageFile = pageFile.TrimEnd(new char[] { ' ' });
            if (File.Exists(pageFile))
            {
                dir = WikiCommonServices.getBaseDir(pageFile);
                pageName = WikiCommonServices.getBaseFileName(pageFile);
            }

            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();

            //
            // Setup desktop helper and wiki helper
            //
            this.pcs = new WikiDesktopHelper(this);
            this.wcs = new WikiCommonServices(this.pcs);

            this.pcs.setupLocationVars();
            this.wcs.setPreferencesStore(new PreferencesStore(this.pcs.getPreferencesStorePath()));
            installStylesheet(this.pcs);
            this.wcs.updateFileExtension();
            this.identifyStore(dir);

            this.initialiseLocations();
            this.initialiseBookmarks();
            this.pcs.restoreZoomLevels();
            this.restoreWindowLayout();
            this.createPanels();

            this.registerListeners();

            this.wcs.initialiseAutosave();

            this.pcs.enableGUIControls(false);
            if (dir == null || pageName == null)
                this.browseView.Navigate(this.pcs.getHomePage());
            else
                this.browseView.Url = new Uri(this.pcs.getWebpagePathWithoutId() + pageName);

            if (this.wcs.getPreferencesStore().areAutoUpdatesEnabled())
                UpdateChecker.IsUpdateAvailableAsync();
        }

        /// <summary>
        /// Tells if a file is a wiki page, by its extension.
        /// </summary>
        /// <param name="path">Path of the file.</param>
        /// <returns>true for a file with the wiki page extension.</returns>
        public static bool IsAWikiMarkupPage(String path)
        {
            return path.EndsWith(WikiCommonServices.WIKI_PAGE_EXTENSION);
        }

        /// <summary>
        /// Copies the stylesheet shipped with the program into the settings folder,
        /// where the pages link it, when that folder has none.
        /// </summary>
        /// <param name="pcs">The helper whose settings and install paths are set up.</param>
        internal static void installStylesheet(IWikiCode pcs)
        {
            String stylesheet = pcs.getSettingsPath() + "wikistyle.css";
            if (!File.Exists(stylesheet))
                File.Copy(Path.Combine(pcs.getInstallPath(), "wikistyle.css"), stylesheet);
        }

        /// <summary>
        /// Sets the wiki location: the folder of the page given as argument, else the
        /// last known location, else a Wiki folder in the settings folder.
        /// </summary>
        /// <param name="dir">Folder of the page given as argument, or null.</param>
        private void identifyStore(String dir)
        {
            String location = this.wcs.getPreferencesStore().getLastKnownLocation();
            if (dir != null)
                location = dir;
            else if (location.Trim().Length == 0)
                location = this.pcs.getSettingsPath() + "Wiki" + Path.DirectorySeparatorChar;
            this.wcs.setWikiDirPath(location);
            this.wcs.initialiseStore();
        }

        /// <summary>
        /// Restores the window's bounds, state and right dock tab from the preferences.
        /// </summary>
        private void restoreWindowLayout()
        {
            PreferencesStore ps = this.wcs.getPreferencesStore();
            this.StartPosition = FormStartPosition.Manual;
            this.Bounds = ps.GetLastDimensions();
            this.WindowState = ps.GetWindowState();
            this.rightDock.SelectedIndex = ps.GetRightDockContents();
        }

        /// <summary>
        /// Creates the panels of the right dock and registers them as monitors.
        /// They read the page list, so the wiki location must be set first.
        /// </summary>
        private void createPanels()
        {
            NavigatorPanel navigatorPanel = new NavigatorPanel(this);
            this.registerPageMonitor(navigatorPanel);
            this.registerLocationMonitor(navigatorPanel);
            this.dockPanel(navigatorPanel, this.navigatorTab);

            SearchPanel searchPanel = new SearchPanel(this);
            this.registerPageMonitor(searchPanel);
            this.registerLocationMonitor(searchPanel);
            this.dockPanel(searchPanel, this.searchTab);

            BacklinksPanel backlinksPanel = new BacklinksPanel(this);
            this.registerPageMonitor(backlinksPanel);
            this.registerLocationMonitor(backlinksPanel);
            this.dockPanel(backlinksPanel, this.backlinksTab);

            HistoryPanel historyPanel = new HistoryPanel(this);
            this.registerPageMonitor(historyPanel);
            this.registerLocationMonitor(historyPanel);
            this.dockPanel(historyPanel, this.historyTab);

            ModifiedHistoryPanel modifiedHistoryPanel = new ModifiedHistoryPanel(this);
            this.registerPageMonitor(modifiedHistoryPanel);
            this.registerLocationMonitor(modifiedHistoryPanel);
            this.dockPanel(modifiedHistoryPanel, this.modifiedTab);
        }

        /// <summary>
        /// Fills a tab of the right dock with a panel.
        /// </summary>
        private void dockPanel(UserControl panel, TabPage tab)
        {
            panel.Dock = DockStyle.Fill;
            tab.Controls.Add(panel);
        }

        /**
         * Register event listeners to the main window.
         */
        private void registerListeners()
        {
            this.wcs.registerCommonListeners();

            this.browseView.Navigating += new WebBrowserNavigatingEventHandler(this.handlePageChange);
            this.FormClosing += new FormClosingEventHandler(this.DesktopWiki_FormClosing);
        }

        /**
         * Keep the window layout and location, and save all pages we have edited,
         * before this program is about to exit.
         */
        private void DesktopWiki_FormClosing(object sender, FormClosingEventArgs e)
        {
            PreferencesStore ps = this.wcs.getPreferencesStore();
            if (this.WindowState == FormWindowState.Normal)
                ps.SetLastDimensions(this.Bounds);
            ps.SetWindowState(this.WindowState);
            ps.SetRightDockContents(this.rightDock.SelectedIndex);
            ps.setLastKnownLocation(this.wcs.getWikiDirPath());
            UpdateChecker.StopAsync();
            this.pcs.handleShutdown();
        }

        /// <summary>
        /// If the page has changed, that is, if a new URL
        /// has been loaded in the browser control,
        /// then this method will intercept the URL being loaded,
        /// and tell the monitors which page is now shown.
        /// </summary>
        /// <param name="args">The event arguments which includes the URL.</param>
        public void handlePageChange(object sender, WebBrowserNavigatingEventArgs e)
        {
            this.wcs.handlePageChange(sender, e);
            if (!e.Cancel)
                this.notifyPageMonitors(WikiCommonServices.NOTIFY_ACTIVE, this.wcs.getWikiDirPath(), this.wcs.getCurrentPageName());
        }

        #region Monitors

        private void registerPageMonitor(IPageMonitor monitor)
        {
            this.pageMonitors.Add(monitor);
        }

        private void registerLocationMonitor(ILocationMonitor monitor)
        {
            this.locationMonitors.Add(monitor);
        }

        public void deregisterPageMonitor(IPageMonitor monitor)
        {
            this.pageMonitors.Remove(monitor);
        }

        public void deregisterLocationMonitors(ILocationMonitor monitor)
        {
            this.locationMonitors.Remove(monitor);
        }

        /// <summary>
        /// Tells each page monitor that a page was deleted, created, shown or modified.
        /// </summary>
        /// <param name="cmd">One of WikiCommonServices.NOTIFY_DELETE, NOTIFY_CREATE, NOTIFY_ACTIVE, NOTIFY_MODIFY.</param>
        /// <param name="wikiloc">The wiki location of the page.</param>
        /// <param name="pagename">The name of the page.</param>
        public void notifyPageMonitors(int cmd, String wikiloc, String pagename)
        {
            // a monitor may deregister itself while it is told
            foreach (IPageMonitor monitor in new List<IPageMonitor>(this.pageMonitors))
            {
                switch (cmd)
                {
                    case WikiCommonServices.NOTIFY_DELETE:
                        monitor.pageDeleted(wikiloc, pagename);
                        break;
                    case WikiCommonServices.NOTIFY_CREATE:
                        monitor.pageCreated(wikiloc, pagename);
                        break;
                    case WikiCommonServices.NOTIFY_ACTIVE:
                        monitor.pageActivated(wikiloc, pagename);
                        break;
                    case WikiCommonServices.NOTIFY_MODIFY:
                        monitor.pageModified(wikiloc, pagename);
                        break;
                }
            }
        }

        /// <summary>
        /// Tells each location monitor that a wiki location was deleted, added or activated.
        /// </summary>
        /// <param name="cmd">One of WikiCommonServices.NOTIFY_DELETE, NOTIFY_CREATE, NOTIFY_ACTIVE.</param>
        /// <param name="wikiloc">The wiki location.</param>
        public void notifyLocationMonitors(int cmd, String wikiloc)
        {
            foreach (ILocationMonitor monitor in new List<ILocationMonitor>(this.locationMonitors))
            {
                switch (cmd)
                {
                    case WikiCommonServices.NOTIFY_DELETE:
                        monitor.locationDeleted(wikiloc);
                        break;
                    case WikiCommonServices.NOTIFY_CREATE:
                        monitor.locationAdded(wikiloc);
                        break;
                    case WikiCommonServices.NOTIFY_ACTIVE:
                        monitor.locationActivated(wikiloc);
                        break;
                }
            }
        }

        #endregion

        #region Locations and bookmarks

        /// <summary>
        /// Rebuilds the Locate wiki menu: one item per stored location,
        /// then adding and managing locations.
        /// </summary>
        public void initialiseLocations()
        {
            this.locateMenuItem.DropDownItems.Clear();
            foreach (String location in this.wcs.getPreferencesStore().getWikiLocations())
            {
                ToolStripMenuItem mi = new ToolStripMenuItem(location);
                mi.Click += new EventHandler(this.locationItem_Click);
                this.locateMenuItem.DropDownItems.Add(mi);
            }
            this.locateMenuItem.DropDownItems.Add(new ToolStripSeparator());
            this.locateMenuItem.DropDownItems.Add(this.addLocationToolStripMenuItem);
            this.locateMenuItem.DropDownItems.Add(this.manageLocationsToolStripMenuItem);
        }

        /// <summary>
        /// Rebuilds the Bookmarks menu: adding and managing bookmarks,
        /// then one item per bookmark.
        /// </summary>
        public void initialiseBookmarks()
        {
            this.bookmarksToolStripMenuItem.DropDownItems.Clear();
            this.bookmarksToolStripMenuItem.DropDownItems.Add(this.addBookmarkToolStripMenuItem);
            this.bookmarksToolStripMenuItem.DropDownItems.Add(this.manageBookmarksToolStripMenuItem);
            this.bookmarksToolStripMenuItem.DropDownItems.Add(new ToolStripSeparator());
            foreach (PreferencesStore.Bookmark mark in this.wcs.getPreferencesStore().getWikiBookmarks())
            {
                ToolStripMenuItem mi = new ToolStripMenuItem(WikiCommonServices.getFriendlyName(mark.pageName) +
                                                             " (" + mark.wikiLocation + ")");
                mi.Tag = mark;
                mi.Click += new EventHandler(this.bookmarkItem_Click);
                this.bookmarksToolStripMenuItem.DropDownItems.Add(mi);
            }
        }

        /// <summary>
        /// Switches to the wiki location named by the menu item and shows its home page.
        /// </summary>
        private void locationItem_Click(object sender, EventArgs e)
        {
            String location = ((ToolStripMenuItem)sender).Text;
            this.wcs.setWikiDirPath(location);
            this.wcs.initialiseStore();
            this.wcs.getPreferencesStore().setLastKnownLocation(location);
            this.browseView.Url = this.pcs.getHomePage();
        }

        /// <summary>
        /// Adds a folder chosen by the user to the wiki locations.
        /// </summary>
        private void addLocationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                String location = this.folderBrowserDialog.SelectedPath;
                if (!location.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    location += Path.DirectorySeparatorChar;
                this.wcs.getPreferencesStore().addLocation(location);
                this.notifyLocationMonitors(WikiCommonServices.NOTIFY_CREATE, location);
                this.initialiseLocations();
            }
        }

        /// <summary>
        /// Displays the form that deletes, renames and orders the wiki locations.
        /// </summary>
        private void manageLocationsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ManageLocationsForm mlf = new ManageLocationsForm(this);
            mlf.ShowDialog();
            mlf.Dispose();
        }

        /// <summary>
        /// Bookmarks the page on show.
        /// </summary>
        private void addBookmarkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.wcs.getPreferencesStore().addBookmark(this.wcs.getCurrentPageName(), this.wcs.getWikiDirPath());
            this.initialiseBookmarks();
        }

        /// <summary>
        /// Displays the form that deletes and orders the bookmarks.
        /// </summary>
        private void manageBookmarksToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ManageBookmarksForm mbf = new ManageBookmarksForm(this);
            mbf.ShowDialog();
            mbf.Dispose();
        }

        /// <summary>
        /// Go to the bookmarked page, in its wiki location.
        /// </summary>
        private void bookmarkItem_Click(object sender, EventArgs e)
        {
            PreferencesStore.Bookmark mark = (PreferencesStore.Bookmark)((ToolStripMenuItem)sender).Tag;
            this.wcs.setWikiDirPath(mark.wikiLocation);
            this.browseView.Url = new Uri(this.pcs.getWebpagePathWithoutId() + mark.pageName);
        }

        #endregion

        #region File menu

        /// <summary>
        /// Brings up dialog to save page when exporting a single page
        /// </summary>
        private void exportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.wcs.exportSinglePage();
        }

        /// <summary>
        /// Writes the current wiki location as HTML into a chosen folder, with the
        /// program's own -export run as a child process.
        /// </summary>
        private void exportWholeWikiToHTMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                WikiCommonServices.SetCursor(Cursors.WaitCursor);
                ProcessStartInfo psi = new ProcessStartInfo(typeof(DesktopWiki).Assembly.Location,
                    "-export \"" + this.wcs.getWikiDirPath().TrimEnd(Path.DirectorySeparatorChar) + "\" \"" + this.folderBrowserDialog.SelectedPath + "\"");
                psi.UseShellExecute = false;
                psi.RedirectStandardOutput = true;
                Process export = Process.Start(psi);
                String result = export.StandardOutput.ReadToEnd();
                export.WaitForExit();
                WikiCommonServices.SetCursor(Cursors.Default);
                MessageBox.Show(result, WikiCommonServices.APP_NAME);
            }
        }

        /// <summary>
        /// Copies every file of the current wiki location, and the stylesheet in use,
        /// into a chosen folder.
        /// </summary>
        private void exportWikiForMovingToNewMachineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                WikiCommonServices.SetCursor(Cursors.WaitCursor);
                String source = this.wcs.getWikiDirPath();
                String destination = this.folderBrowserDialog.SelectedPath + Path.DirectorySeparatorChar;
                foreach (String file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
                {
                    String copy = destination + file.Substring(source.Length);
                    Directory.CreateDirectory(Path.GetDirectoryName(copy));
                    File.Copy(file, copy, true);
                }
                File.Copy(this.pcs.getStylesheetPath() + "wikistyle.css", destination + "wikistyle.css", true);
                WikiCommonServices.SetCursor(Cursors.Default);
            }
        }

        /// <summary>
        /// Displays the current page in the external browser.
        /// </summary>
        private void showInBrowserToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.wcs.showPageInExternalBrowser();
        }

        /// <summary>
        /// Prints the current page.
        /// </summary>
        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.browseView.ShowPrintDialog();
        }

        /// <summary>
        /// Displays the preferences.
        /// </summary>
        private void preferencesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Preferences pf = new Preferences(this.wcs.getPreferencesStore());
            DialogResult result = pf.ShowDialog();
            if (result.Equals(DialogResult.OK))
            {
                this.wcs.goToPage(this.wcs.getCurrentPageName());
                this.wcs.reloadAutosaveInterval();
                this.pcs.restoreZoomLevels();
            }
            pf.Dispose();
        }

        /// <summary>
        /// Offers encryption or unencryption, whichever the current wiki location can have.
        /// </summary>
        private void fileToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            this.encryptThisLocationToolStripMenuItem.Enabled = !this.wcs.IsCurrentWikiLocationEncrypted;
            this.unencryptThisLocationToolStripMenuItem.Enabled = this.wcs.IsCurrentWikiLocationEncrypted;
        }

        /// <summary>
        /// Encrypts the pages of the current wiki location.
        /// </summary>
        private void encryptThisLocationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.wcs.EncryptWikiLocation();
        }

        /// <summary>
        /// Unencrypts the pages of the current wiki location.
        /// </summary>
        private void unencryptThisLocationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.wcs.UnencryptWikiLocation();
        }

        /// <summary>
        /// Exit the application.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region Edit, View, Go and Help menus

        /// <summary>
        /// Toggles the editview.
        /// </summary>
        private void toggleModeBtn_Click(object sender, EventArgs e)
        {
            this.wcs.toggleGUIMode();
        }

        /// <summary>
        /// When user chooses Find... from the menu
        /// </summary>
        private void findToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.wcs.LaunchFind();
        }

        /// <summary>
        /// When user chooses Find Next from the menu
        /// </summary>
        private void findNextToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.wcs.LaunchFindNext();
        }

        /// <summary>
        /// Displays the replace all dialog.
        /// </summary>
        private void replaceAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ReplaceAllForm raf = new ReplaceAllForm();
            DialogResult result = raf.ShowDialog();
            if (result == DialogResult.OK)
                this.wcs.ReplaceAll(raf.GetSearchString(), raf.GetReplaceString());
            raf.Dispose();
        }

        /// <summary>
        /// Fires if the user wants to toggle word-wrapping
        /// </summary>
        private void wordwrapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.wordwrapToolStripMenuItem.Checked = !this.wordwrapToolStripMenuItem.Checked;
            this.editView.WordWrap = this.wordwrapToolStripMenuItem.Checked;
        }

        /// <summary>
        /// Generates an index of the wiki's pages.
        /// </summary>
        private void generateWikiTableOfContentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.wcs.generateIndex();
        }

        /// <summary>
        /// Generates a list of the pages linking to this page.
        /// </summary>
        private void generateListOfLinksToThisPageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.wcs.generateBacklinks();
        }

        /// <summary>
        /// Generates a list of links for the page's anchors.
        /// </summary>
        private void generateListOfSectionsInThisPageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.wcs.GenerateAnchorsList();
        }

        /// <summary>
        /// Zooms in the browse view or the editor.
        /// </summary>
        private void zoomInToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.pcs.zoomIn();
        }

        /// <summary>
        /// Zooms out the browse view or the editor.
        /// </summary>
        private void zoomOutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.pcs.zoomOut();
        }

        /// <summary>
        /// Goes back one page in the browseview history.
        /// </summary>
        private void backMenuItem_Click(object sender, EventArgs e)
        {
            this.wcs.goBack();
        }

        /// <summary>
        /// Goes forward one page in the browseview history.
        /// </summary>
        private void forwardMenuItem_Click(object sender, EventArgs e)
        {
            this.wcs.goForward();
        }

        /// <summary>
        /// Goes to the home page.
        /// </summary>
        private void homeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.wcs.goHome();
        }

        /// <summary>
        /// Display help
        /// </summary>
        private void showHelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.pcs.launchHelp();
        }

        #endregion

        #region Insert and Wiki markup menus

        /// <summary>
        /// Insert a timestamp.
        /// </summary>
        private void insertTimestampToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.wcs.insertTimestamp();
        }

        /// <summary>
        /// Display the insert link dialog
        /// </summary>
        private void insertLinkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.wcs.launchInsertLinkDialog();
        }

        /// <summary>
        /// Display the insert image dialog
        /// </summary>
        private void insertImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.wcs.launchInsertImageDialog();
        }

        /// <summary>
        /// Display the dialog that creates an Outlook task and links it.
        /// </summary>
        private void insertNewOutlookTaskToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.wcs.insertOutlookTask();
        }

        private void boldToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.wcs.insertTag("**");
        }

        private void italicToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.wcs.insertTag("==");
        }

        private void underlineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.wcs.insertTag("__");
        }

        private void strikethroughToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.wcs.insertTag("--");
        }

        private void codeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.wcs.insertTag("[||]");
        }

        private void rawHTMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.wcs.insertTag("[<>]");
        }

        private void ignoreAllMarkupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.wcs.insertTag("[{}]");
        }

        private void linkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.wcs.insertTag("[]");
        }

        private void imageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.wcs.insertTag("[$$]");
        }

        private void headingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.wcs.prefixLine("+");
        }

        private void numberListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.wcs.prefixLine("#");
        }

        private void bulletListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.wcs.prefixLine("-");
        }

        private void blockquoteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.wcs.prefixLine(">");
        }

        private void escapeSpecialCharactersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.wcs.EscapeSpecialChars();
        }

        private void tableOfContentsautogeneratedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.wcs.insertText("[^" + WikiMarkupParser.MACRO_INDEX + "]");
        }

        private void listOfSectionsautogeneratedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.wcs.insertText("[^" + WikiMarkupParser.MACRO_SECTIONS + "]");
        }

        private void listOfPagesLinkingHereautogeneratedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.wcs.insertText("[^" + WikiMarkupParser.MACRO_BACKLINKS + "]");
        }

        #endregion

        #region Tools menu

        /// <summary>
        /// Displays the page navigator.
        /// </summary>
        private void pageNavigatorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NavigatorForm nf = new NavigatorForm(this);
            this.registerPageMonitor(nf);
            this.registerLocationMonitor(nf);
            nf.Show();
        }

        /// <summary>
        /// Displays search form.
        /// </summary>
        private void searchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SearchForm sf = new SearchForm(this);
            this.registerPageMonitor(sf);
            this.registerLocationMonitor(sf);
            sf.Show();
        }

        /// <summary>
        /// Displays the backlinks form.
        /// </summary>
        private void backlinksToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BacklinksForm bf = new BacklinksForm(this);
            this.registerPageMonitor(bf);
            this.registerLocationMonitor(bf);
            bf.Show();
        }

        /// <summary>
        /// Displays the pages that no page links to.
        /// </summary>
        private void orphansToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OrphansForm of = new OrphansForm(this);
            this.registerPageMonitor(of);
            this.registerLocationMonitor(of);
            of.Show();
        }

        /// <summary>
        /// Deletes the current page, then goes back, or home.
        /// </summary>
        private void deleteThisPageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string page = this.wcs.getCurrentPageName();
            this.wcs.deletePage(page);
            this.notifyPageMonitors(WikiCommonServices.NOTIFY_DELETE, this.wcs.getWikiDirPath(), page);
            if (this.wcs.canGoBack())
                this.wcs.goBack();
            else
                this.wcs.goHome();
        }

        /// <summary>
        /// Open the form from which the user can choose which pages to delete
        /// from the wiki.
        /// </summary>
        private void deletePagesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeletePageForm dpf = new DeletePageForm(this);
            this.registerPageMonitor(dpf);
            this.registerLocationMonitor(dpf);
            dpf.ShowDialog();
            dpf.Dispose();
            this.leaveRemovedPage();
        }

        /// <summary>
        /// Open the form that moves pages to another wiki location.
        /// </summary>
        private void movePagesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PageMoverForm pmf = new PageMoverForm(this);
            this.registerPageMonitor(pmf);
            this.registerLocationMonitor(pmf);
            pmf.ShowDialog();
            pmf.Dispose();
            this.leaveRemovedPage();
        }

        /// <summary>
        /// need to redirect to the home page if a form just deleted or moved the current page
        /// </summary>
        private void leaveRemovedPage()
        {
            if (!File.Exists(this.wcs.getCurrentPageFile()))
                this.wcs.goHome();
        }

        #endregion
    }
}
