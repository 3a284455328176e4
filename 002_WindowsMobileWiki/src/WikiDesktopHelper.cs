/*
 * Supplies the desktop side of IWikiCode: file locations, the browser and edit views, menu state,
 * zoom, and page creation for the DesktopWiki window. setupLocationVars has to run first. It sets
 * the static settings path and every preferences, page and home path built from it, and those
 * getters return null until it runs. When gui is null, as in the console export, canGoForward,
 * canGoBackwards and wikiLocationChanged return early. New pages and location changes are passed
 * on to the window's monitor notifications.
 */
using System;

using System.IO;
using System.Windows.Forms;
using System.Drawing;

namespace Windows_Mobile_Wiki
{
    class WikiDesktopHelper : IWikiCode
    {
        DesktopWiki gui;

        // Note: Setting the appdata path should have no effect, I just want it here to illustrate the path
        // that the program tries to write to.
        static String SETTINGSPATH = @"C:\Program Files\Windows_Mobile_Wiki\";
        /// <summary>
        /// Both paths are static, so every helper instance shares them. setupLocationVars
        /// overwrites both, setting the install path to the executable's folder, which has no
        /// trailing separator, unlike the settings path.
        /// </summary>
        static String INSTALLPATH = @"C:\Program Files\Windows_Mobile_Wiki\";

        /// <summary>
        /// These fields stay null until setupLocationVars fills them from the settings path.
        /// </summary>
        public Uri HOMEPAGE;
        public String WEBPAGE_MINUS_ID;
        public String WEBPAGE_PATH; //inside [appdata]bLADE Wiki
        public Uri NULLPAGE;
        public static String PREFERENCES_FILE_PATH; //inside [appdata]bLADE Wiki

        public WikiDesktopHelper(DesktopWiki parent)
        {
            gui = parent;
        }

        public Uri getHomePage()
        {
            return this.HOMEPAGE;
        }

        public String getPreferencesStorePath()
        {
            return WikiDesktopHelper.PREFERENCES_FILE_PATH;
        }

        public String getSettingsPath()
        {
            return SETTINGSPATH;
        }

        /// <summary>
        /// Returns a folder, not a file. It prefers a wikistyle.css inside the current wiki folder
        /// and otherwise falls back to the settings folder.
        /// </summary>
        public String getStylesheetPath()
        {
            String wikistyledir = WikiCommonServices.getWCS().getWikiDirPath();
            if (wikistyledir != null && File.Exists(wikistyledir + "wikistyle.css"))
                return wikistyledir;
            else
                return getSettingsPath();
        }

        public String getInstallPath()
        {
            return INSTALLPATH;
        }

        /// <summary>
        /// Based on the process's current directory, which can differ from INSTALLPATH when the
        /// program is started from another folder.
        /// </summary>
        public String getExecutionPath()
        {
            return Environment.CurrentDirectory + Path.DirectorySeparatorChar;
        }

        public String getWebpagePath()
        {
            return this.WEBPAGE_PATH; //inside [appdata]bLADE Wiki
        }

        public String getWebpagePathWithoutId()
        {
            return this.WEBPAGE_MINUS_ID;
        }

        public Uri getNullPath()
        {
            return this.NULLPAGE;
        }

        public void handleShutdown() // called when the program is about to exit
        {
            // The wait cursor stays up while the page, the preferences and the cache file are
            // dealt with. An open edit is saved before the preferences are written.
            WikiCommonServices.SetCursor(Cursors.WaitCursor);
            if (WikiCommonServices.inEditMode)
                WikiCommonServices.getWCS().savePage();

            // save preferences
            WikiCommonServices.getWCS().getPreferencesStore().writePreferencesToFile();

            // File.Delete does not throw for a missing file, so this catch covers other I/O
            // failures, such as the cached page being in use.
            try
            {
                // attempt to delete the cached version of the page from the file store
                // upon exit to be secure. We do this since it is possible that this page
                // contains data that the user wants to keep secure.
                File.Delete(this.WEBPAGE_PATH);
            }
            catch (IOException) { /* may or may not be there */ }
            WikiCommonServices.SetCursor(Cursors.Default);
        }


        /// <summary>
        /// In portable mode the settings live in the folder the program runs from. Otherwise they
        /// live in a "bLADE Wiki" folder under LocalApplicationData, which is created if it is
        /// missing. A null gui always takes the second branch.
        /// </summary>
        public void setupLocationVars()
        {
            if (gui != null && gui.runAsPortableApp)
            {
                // run the program in 'portable app' mode where the settings are stored in the
                // folder where the program is executed
                SETTINGSPATH = Environment.CurrentDirectory + Path.DirectorySeparatorChar;
            }
            else
            {
                // normal mode - settings are stored in the local application data folder
                SETTINGSPATH = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)
                    + Path.DirectorySeparatorChar + "bLADE Wiki" + Path.DirectorySeparatorChar;
                if (!Directory.Exists(SETTINGSPATH))
                {
                    Directory.CreateDirectory(SETTINGSPATH);
                }
            }

            INSTALLPATH = Application.StartupPath;
            PREFERENCES_FILE_PATH = SETTINGSPATH + "preferences.txt";
            WEBPAGE_MINUS_ID = "file://" + SETTINGSPATH + "wikipage.htm?id=";
            NULLPAGE = new Uri("file://" + SETTINGSPATH + "wikipage.htm");
            HOMEPAGE = new Uri(WEBPAGE_MINUS_ID + "homepage");
            WEBPAGE_PATH = SETTINGSPATH + "wikipage.htm";
        }

        public String getNewline()
        {
            return Environment.NewLine;
        }

        /// <summary>
        /// Switches the window between edit and view mode. It shows either the text box or the
        /// browser, labels the toggle button with the mode it will switch to, and flips the menus.
        /// Every menu item set in one branch is set to the opposite value in the other, so a new
        /// item needs a line in both. Only the view branch resets the back and forward controls.
        /// </summary>
        public void enableGUIControls(Boolean toEditMode)
        {
            if (toEditMode == true)
            {
                /* now editing */
                // we are now ready to edit
                gui.toggleModeBtn.Text = "View"; // look like usual Window CE shortcut for edit menu item
                getBrowseView().Visible = false;
                getEditView().Visible = true;

                // change the menu options to reflect editing
                gui.goToolStripMenuItem.Enabled = false;
                gui.exportToolStripMenuItem.Enabled = false;
                gui.exportWholeWikiToHTMLToolStripMenuItem.Enabled = false;
                gui.exportWikiForMovingToNewMachineToolStripMenuItem.Enabled = false;
                gui.showInBrowserToolStripMenuItem.Enabled = false;
                gui.locateMenuItem.Enabled = false;
                gui.printToolStripMenuItem.Enabled = false;
                gui.generateWikiTableOfContentsToolStripMenuItem.Enabled = true;
                gui.generateListOfLinksToThisPageToolStripMenuItem.Enabled = true;
                gui.generateListOfSectionsInThisPageToolStripMenuItem.Enabled = true;
                gui.insertToolStripMenuItem.Enabled = true;
                gui.insertTimestampToolStripMenuItem.Enabled = true;
                gui.bookmarksToolStripMenuItem.Enabled = false;
                gui.deleteToolStripMenuItem.Enabled = false;
                gui.searchToolStripMenuItem.Enabled = false;
                gui.replaceAllToolStripMenuItem.Enabled = true;
                gui.wordwrapToolStripMenuItem.Enabled = true;
                gui.insertLinkToolStripMenuItem.Enabled = true;
                gui.insertImageToolStripMenuItem.Enabled = true;
                gui.insertNewOutlookTaskToolStripMenuItem.Enabled = true;

                gui.pageNavigatorToolStripMenuItem.Enabled = false;
                gui.wikiMarkupToolStripMenuItem1.Enabled = true;
                gui.boldToolStripMenuItem.Enabled = true;
                gui.italicToolStripMenuItem.Enabled = true;
                gui.underlineToolStripMenuItem.Enabled = true;
                gui.strikethroughToolStripMenuItem.Enabled = true;
                gui.codeToolStripMenuItem.Enabled = true;
                gui.rawHTMLToolStripMenuItem.Enabled = true;
                gui.ignoreAllMarkupToolStripMenuItem.Enabled = true;
                gui.escapeSpecialCharactersToolStripMenuItem.Enabled = true;
                gui.headingToolStripMenuItem.Enabled = true;
                gui.findToolStripMenuItem.Enabled = true;
                gui.findNextToolStripMenuItem.Enabled = true;
                gui.linkToolStripMenuItem.Enabled = true;
                gui.imageToolStripMenuItem.Enabled = true;
                gui.tableOfContentsautogeneratedToolStripMenuItem.Enabled = true;
                gui.listOfSectionsautogeneratedToolStripMenuItem.Enabled = true;
                gui.listOfPagesLinkingHereautogeneratedToolStripMenuItem.Enabled = true;
                gui.numberListToolStripMenuItem.Enabled = true;
                gui.bulletListToolStripMenuItem.Enabled = true;
                gui.blockquoteToolStripMenuItem.Enabled = true;

            }
            else
            {

                /* now viewing */
                gui.toggleModeBtn.Text = "Edit"; // look like usual Window CE shortcut for edit menu item
                getBrowseView().Visible = true;
                getEditView().Visible = false;

                WikiCommonServices.getWCS().resetBackControls();
                WikiCommonServices.getWCS().resetForwardControls();

                // change the menu options to reflect viewing
                gui.goToolStripMenuItem.Enabled = true;
                gui.exportToolStripMenuItem.Enabled = true;
                gui.exportWholeWikiToHTMLToolStripMenuItem.Enabled = true;
                gui.exportWikiForMovingToNewMachineToolStripMenuItem.Enabled = true;
                gui.showInBrowserToolStripMenuItem.Enabled = true;
                gui.locateMenuItem.Enabled = true;
                gui.printToolStripMenuItem.Enabled = true;

                gui.generateWikiTableOfContentsToolStripMenuItem.Enabled = false;
                gui.generateListOfLinksToThisPageToolStripMenuItem.Enabled = false;
                gui.generateListOfSectionsInThisPageToolStripMenuItem.Enabled = false;
                gui.insertToolStripMenuItem.Enabled = false;
                gui.insertTimestampToolStripMenuItem.Enabled = false;
                gui.insertNewOutlookTaskToolStripMenuItem.Enabled = false;

                gui.bookmarksToolStripMenuItem.Enabled = true;
                gui.deleteToolStripMenuItem.Enabled = true;
                gui.searchToolStripMenuItem.Enabled = true;

                gui.replaceAllToolStripMenuItem.Enabled = false;
                gui.wordwrapToolStripMenuItem.Enabled = false;
                gui.insertLinkToolStripMenuItem.Enabled = false;
                gui.insertImageToolStripMenuItem.Enabled = false;

                gui.pageNavigatorToolStripMenuItem.Enabled = true;
                gui.wikiMarkupToolStripMenuItem1.Enabled = false;
                gui.boldToolStripMenuItem.Enabled = false;
                gui.italicToolStripMenuItem.Enabled = false;
                gui.underlineToolStripMenuItem.Enabled = false;
                gui.strikethroughToolStripMenuItem.Enabled = false;
                gui.codeToolStripMenuItem.Enabled = false;
                gui.rawHTMLToolStripMenuItem.Enabled = false;
                gui.ignoreAllMarkupToolStripMenuItem.Enabled = false;
                gui.escapeSpecialCharactersToolStripMenuItem.Enabled = false;
                gui.headingToolStripMenuItem.Enabled = false;

                gui.findToolStripMenuItem.Enabled = false;
                gui.findNextToolStripMenuItem.Enabled = false;
                gui.linkToolStripMenuItem.Enabled = false;
                gui.imageToolStripMenuItem.Enabled = false;

                gui.tableOfContentsautogeneratedToolStripMenuItem.Enabled = false;
                gui.listOfSectionsautogeneratedToolStripMenuItem.Enabled = false;
                gui.listOfPagesLinkingHereautogeneratedToolStripMenuItem.Enabled = false;
                gui.numberListToolStripMenuItem.Enabled = false;
                gui.bulletListToolStripMenuItem.Enabled = false;
                gui.blockquoteToolStripMenuItem.Enabled = false;
            }
        }

        public WebBrowser getBrowseView()
        {
            return gui.browseView;
        }

        public TextBox getEditView()
        {
            return gui.editView;
        }

        public void updateTitleBar(String newTitle)
        {
            gui.Text = newTitle;
        }

        public void launchHelp()
        {
            HelpForm hf = new HelpForm();
            hf.Show();
        }

        /// <summary>
        /// Keeps both forward controls in the same state; canGoBackwards does the same for the two
        /// back controls.
        /// </summary>
        public void canGoForward(bool newval)
        {
            if (gui == null) return; // -export runs without the window
            gui.forwardMenuItem.Enabled = newval;
            gui.forwardToolStripMenuItem.Enabled = newval;
        }

        public void canGoBackwards(bool newval)
        {
            if (gui == null) return; // -export runs without the window
            gui.backMenuItem.Enabled = newval;
            gui.backToolStripMenuItem.Enabled = newval;
        }

        public void handleKeyPresses(object sender, KeyEventArgs e)
        {
            // on Windows Mobile this handles the 'installation' of the case-insensitive
            // backlinks to existing pages. On the Desktop version this is handled by the
            // use of the PageNavigator dialog.
        }

        // returns the current zoom level of the browser
        private int getBrowserCurrentFontSize()
        {
            // get hook onto the IE object.
            SHDocVw.InternetExplorer browser = (SHDocVw.InternetExplorer)getBrowseView().ActiveXInstance;
            object automation = null; // no automation
            object fontSize = null;  // if null is passed, we query the font size from IE
            // OLECMDID_ZOOM with an empty input asks the browser's ActiveX control for its current
            // text-size level. The level comes back through the second ref argument and is unboxed
            // as an int.
            browser.ExecWB(SHDocVw.OLECMDID.OLECMDID_ZOOM, SHDocVw.OLECMDEXECOPT.OLECMDEXECOPT_DONTPROMPTUSER,
                ref automation, ref fontSize);
            return (int)fontSize;
        }

        private void setBrowserFontSize(int fontSize)
        {
            // get hook onto the IE object.
            SHDocVw.InternetExplorer ie = (SHDocVw.InternetExplorer)getBrowseView().ActiveXInstance;
            // Here the new level is the input, and the output argument is ignored.
            object automation = fontSize; // change the font size
            object ptr = null;
            ie.ExecWB(SHDocVw.OLECMDID.OLECMDID_ZOOM, SHDocVw.OLECMDEXECOPT.OLECMDEXECOPT_DONTPROMPTUSER,
                ref automation, ref ptr);
        }

        /// <summary>
        /// Applies the stored editor font first and then the stored zoom on top of it. A stored
        /// zoom of -1 keeps the font's own size.
        /// </summary>
        public void restoreZoomLevels()
        {
            getEditView().Font =
                WikiCommonServices.getWCS().getPreferencesStore().GetEditViewFont();

            float previousEditorFontSize = WikiCommonServices.getWCS().getPreferencesStore().getEditorZoomLevel();
            if (previousEditorFontSize != -1)
            {
                WikiCommonServices.getWCS().setEditorFontSize(previousEditorFontSize);
            }
        }

        /// <summary>
        /// In edit mode the editor font size grows by one, with no upper limit checked here. In
        /// view mode the browser level rises one step only while it is below 4, so a level of 3
        /// becomes 4 and further calls do nothing. SHDocVw is used only inside the two helper
        /// methods, so a missing interop assembly shows up as the FileNotFoundException caught
        /// here.
        /// </summary>
        public void zoomIn()
        {
            if (WikiCommonServices.inEditMode)
            {
                // zooming in the editor
                float editorFontSize = WikiCommonServices.getWCS().getEditorCurrentFontSize() + 1;
                WikiCommonServices.getWCS().setEditorFontSize(editorFontSize);
            }
            else
            {
                // zooming in the browser
                try
                {
                    int browserFontSize = getBrowserCurrentFontSize();
                    if (browserFontSize < 4)
                    {
                        browserFontSize++;
                        setBrowserFontSize(browserFontSize);
                    }
                }
                catch (FileNotFoundException)
                {
                    MessageBox.Show("Zoom functionality for 'View' mode requires Interop.SHDocVw.dll\n"
                        + "This DLL could not be found.", "ERROR");
                }
            }
        }

        /// <summary>
        /// Mirrors zoomIn. The editor font size drops by one with no lower limit checked here. The
        /// browser level drops one step while it is above 0, so zoomIn and zoomOut together keep it
        /// between 0 and 4.
        /// </summary>
        public void zoomOut()
        {
            if (WikiCommonServices.inEditMode)
            {
                // zooming in the editor
                float editorFontSize = WikiCommonServices.getWCS().getEditorCurrentFontSize() - 1;
                WikiCommonServices.getWCS().setEditorFontSize(editorFontSize);
            }
            else
            {
                // zooming in the browser
                try
                {
                    int browserFontSize = getBrowserCurrentFontSize();
                    if (browserFontSize > 0)
                    {
                        browserFontSize--;
                        setBrowserFontSize(browserFontSize);
                    }
                }
                catch (FileNotFoundException)
                {
                    MessageBox.Show("Zoom functionality for 'View' mode requires Interop.SHDocVw.dll\n"
                        + "This DLL could not be found.", "ERROR");
                }
            }
        }

        /// <summary>
        /// Writes the template as the whole content of the new page file through
        /// WikiCommonServices' writer and closer. It then announces the page to the window's page
        /// monitors with NOTIFY_CREATE and the current wiki directory.
        /// </summary>
        public void createNewPage(String pagefile, String pagename, String template)
        {
            WikiCommonServices wcs = WikiCommonServices.getWCS();
            StreamWriter stream;
            stream = wcs.GetPageWriter(pagefile);
            stream.Write(template);
            wcs.ClosePageWriter(stream);

            gui.notifyPageMonitors(WikiCommonServices.NOTIFY_CREATE,
            wcs.getWikiDirPath(), pagename);
        }

        public void wikiLocationChanged(string newloc)
        {
            // Announces the new location as activated to the window's location monitors.
            if (gui == null) return; // -export runs without the window
            this.gui.notifyLocationMonitors(
                 WikiCommonServices.NOTIFY_ACTIVE, newloc);

        }

        public void notifyPageMonitors(int cmd, String wikiloc, String pagename)
        {
            gui.notifyPageMonitors(cmd, wikiloc, pagename);
        }

        /// <summary>
        /// fileext is passed as the search pattern over the folder and all its subfolders, so it
        /// needs a wildcard such as "*" to match more than one exact name.
        /// </summary>
        public String[] GetFiles(String path, String fileext)
        {
            return Directory.GetFiles(path, fileext, SearchOption.AllDirectories);
        }

        public void EnableEditControls(bool en)
        {
            // The toolbar button and the menu item both switch modes, so they are enabled or
            // disabled together.
            gui.toggleModeBtn.Enabled = en;
            gui.togglemodeToolStripMenuItem.Enabled = en;
        }

    }
}
