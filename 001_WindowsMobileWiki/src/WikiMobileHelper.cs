/*
 * Implements IWikiCode for the mobile form. It holds file locations derived from the install
 * directory and exposes the form's editor, browser and soft keys to the shared wiki code.
 * setupLocationVars must run before any of the path getters, because those static fields stay null
 * until then. enableGUIControls switches every control between view and edit mode. handleShutdown
 * saves the page and preferences and deletes the temporary HTML page when the window closes. Zoom
 * changes only the editor font size, and only in edit mode.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;

namespace Windows_Mobile_Wiki
{
	/// <summary>
	/// Helper class exposing implementation-dependent functionality required by WikiCodeImplementer
	/// </summary>
	internal class WikiMobileHelper : IWikiCode
	{
		/// <summary>
		/// Main form whose controls all the GUI methods read and change.
		/// </summary>
		private WikiForm gui;
		/// <summary> Path to homepage </summary>
		public Uri HOMEPAGE;
		
		/// <summary> The base path string for the WEBPAGE_PATH variable, built from the install path. </summary>
		public string WEBPAGE_MINUS_ID;

		/// <summary> The path to the HTML version of the wikipage TEMP file, to be displayed by the web browser. </summary>
		public string WEBPAGE_PATH;

		/// <summary> Filesystem location where the bookmarks file is located. </summary>
		public static string BOOKMARKS_FILE_PATH;

		/// <summary> Filesystem path to the file containing a list of keywords and page names.</summary>
		public static string WIKILOCATIONSLIST;
	
		/// <summary> Directory the program is installed in, with a trailing backslash. </summary>
		private static string INSTALLPATH;

		/// <summary> Default stylesheet path, used when the wiki directory has no stylesheet of its own. </summary>
		private static string STYLESHEETPATH;

		/// <summary> Full path to preferences file</summary>
		public static string PREFERENCES_FILE_PATH;

		public WikiMobileHelper(WikiForm parent)
		{
			gui = parent;
		}

		#region Code from the WikiImplementationClass.js code
		
		public String getInstallPath()
		{
			return INSTALLPATH;
		}

		public String getSettingsPath()
		{
			return INSTALLPATH;
		}

		public String getStylesheetPath()
		{
			String wikilocation = WikiCommonServices.getWCS().getWikiDirPath();
			// The file name is appended directly to the directory string. When the wiki folder has
			// its own stylesheet, the method returns that folder without its leading "\", matching
			// the form of the default path.
			if (File.Exists(wikilocation + @"wikistyle.css"))
				return wikilocation.Substring(1);	//remove leading \
			else
				return STYLESHEETPATH;
		}

		public Uri getHomePage()
		{
			return HOMEPAGE;
		}
	
		public String getWebpagePath()
		{
			return WEBPAGE_PATH;
		}

		public String getWebpagePathWithoutId()
		{
			return WEBPAGE_MINUS_ID;
		}

		public String getPreferencesStorePath()
		{
			return PREFERENCES_FILE_PATH;
		}

		public String getNewline()
		{
			return Environment.NewLine;
		}
		
		/// <summary>
		/// The page is saved before preferences are written, and both happen before the window
		/// closes. Only IOException is ignored when deleting the temporary page; any other error
		/// leaves the wait cursor showing.
		/// </summary>
		public void handleShutdown()
		{
			Cursor.Current = Cursors.WaitCursor;

			if (WikiCommonServices.inEditMode)
				WikiCommonServices.getWCS().savePage();

			WikiCommonServices.getWCS().getPreferencesStore().writePreferencesToFile();

			try
			{
				File.Delete(WEBPAGE_PATH);
			}
			catch (IOException) {}	/* ignore - may occur in future if the filesystem starts behaving unexpectedly */
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// The two branches mirror each other control by control, so any control added to one
		/// branch must be set in the other. The symbols panel appears in edit mode only if
		/// visibleSymbolsBar is set, and the buttons panel appears in view mode only if
		/// visibleButtonsBar is set. The back and forward controls are reset on returning to view.
		/// </summary>
		public void enableGUIControls(bool toEditMode)
		{
			if (toEditMode)
			{
				gui.leftSoftKey.Text = "View";
				this.getBrowseView().Visible = false;
				this.getEditView().Visible = true;
				gui.buttonsPanel.Visible = false;

				if (gui.visibleSymbolsBar)
					gui.symbolsPanel.Visible = true;

				gui.undoSoftKey.Enabled = true;
				gui.cancelSoftkey.Enabled = true;
				gui.indexSoftKey.Enabled = true;
				gui.contentsSoftKey.Enabled = true;
				gui.backlinksSoftKey.Enabled = true;
				gui.insertLinkSoftKey.Enabled = true;
				gui.insertImageSoftKey.Enabled = true;
				gui.insertCanvasSoftKey.Enabled = true;
				gui.insertCamerapicSoftKey.Enabled = true;
				gui.insertTimestampSoftkey.Enabled = true;
				gui.locateSoftKey.Enabled = false;
				gui.bookmarksMainSoftKey.Enabled = false;
				gui.toolsMenuSoftKey.Enabled = false;
				gui.softKeyReplaceAll.Enabled = true;
				gui.softkeyWordwrap.Enabled = true;
				gui.searchSoftKey.Enabled = false;
				gui.symbolsSoftKey.Enabled = true;
				gui.movePageSoftKey.Enabled = false;
				gui.exportSoftKey.Enabled = false;
				gui.pageNavigatorSoftKey.Enabled = false;
				gui.buttonsSoftKey.Enabled = false;
				gui.softKeyFind.Enabled=true;
				gui.softKeyFindNext.Enabled=true;
				gui.btnZoomIn.Enabled=true;
				gui.btnZoomOut.Enabled=true;
				
				this.getEditView().Focus();	//makes pressing ctrl+A select the text, not browseview, in Windows Mobile.
			}
			else
			{
				gui.leftSoftKey.Text = "Edit";
				this.getBrowseView().Visible = true;
				this.getEditView().Visible = false;
				WikiCommonServices.getWCS().resetBackControls();
				WikiCommonServices.getWCS().resetForwardControls();

				gui.symbolsPanel.Visible=false;
				if (gui.visibleButtonsBar)
					gui.buttonsPanel.Visible = true;

				gui.undoSoftKey.Enabled = false;
				gui.cancelSoftkey.Enabled = false;
				gui.indexSoftKey.Enabled = false;
				gui.contentsSoftKey.Enabled = false;
				gui.backlinksSoftKey.Enabled = false;
				gui.insertLinkSoftKey.Enabled = false;
				gui.insertCanvasSoftKey.Enabled = false;
				gui.insertCamerapicSoftKey.Enabled = false;
				gui.insertImageSoftKey.Enabled = false;
				gui.insertTimestampSoftkey.Enabled = false;
				gui.locateSoftKey.Enabled = true;
				gui.bookmarksMainSoftKey.Enabled = true;
				gui.toolsMenuSoftKey.Enabled = true;
				gui.softKeyReplaceAll.Enabled = false;
				gui.softkeyWordwrap.Enabled = false;
				gui.searchSoftKey.Enabled = true;
				gui.symbolsSoftKey.Enabled = false;
				gui.movePageSoftKey.Enabled = true;
				gui.exportSoftKey.Enabled = true;
				gui.pageNavigatorSoftKey.Enabled = true;
				gui.buttonsSoftKey.Enabled = true;
				gui.softKeyFind.Enabled=false;
				gui.softKeyFindNext.Enabled=false;
				gui.btnZoomIn.Enabled=false;
				gui.btnZoomOut.Enabled=false;
				
				this.getBrowseView().Focus();
			}
		}
		
		public TextBox getEditView()
		{
			return gui.editView;
		}
		
		public WebBrowser getBrowseView()
		{
			return gui.browseView;
		}
		
		public void updateTitleBar(String newtitle)
		{
			gui.Text = newtitle;
		}
		
		public void setupLocationVars()
		{
			/* Determine the location of the wiki development directory */
			INSTALLPATH = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName) + "\\" ;
			BOOKMARKS_FILE_PATH = INSTALLPATH + "bookmarks.txt";
			WEBPAGE_MINUS_ID = "file://" + INSTALLPATH + "wikipage.htm?id=";
			HOMEPAGE = new Uri(WEBPAGE_MINUS_ID	+ "homepage");

			WEBPAGE_PATH = INSTALLPATH + "wikipage.htm";

			PREFERENCES_FILE_PATH = INSTALLPATH + "preferences.txt";
			WIKILOCATIONSLIST = INSTALLPATH + "locations.txt";
			// For the same install path this gives "Apps\Wiki\".
			STYLESHEETPATH = INSTALLPATH.Substring(1); //remove leading \
		}

		/// <summary>
		/// Keeps the menu item and the toolbar button in the same state.
		/// </summary>
		public void canGoForward(bool newval)
		{
			gui.forwardMenuItem.Enabled=newval;
			gui.btnGoForward.Enabled = newval;  //doesnt seem to work on the pocketpc
		}

		public void canGoBackwards(bool newval)
		{
			gui.backMenuItem.Enabled=newval;
			gui.btnGoBack.Enabled = newval;  //doesnt seem to work on the pocketpc
		}
#endregion

		/// <summary>
		/// The checks require exactly the Control modifier, so combinations such as Ctrl+Shift+F
		/// fall through untouched. Ctrl+E switches mode in either state. Ctrl+A and Ctrl+F act only
		/// in edit mode, and in view mode Ctrl+F is marked unhandled so the browser receives it.
		/// </summary>
		public void handleKeyPresses(object sender, KeyEventArgs e)
		{
			// Conflicts in the Pocket PC and handled locally, with If-statements.
			if (e.Modifiers == Keys.Control && e.KeyCode == Keys.E)
			{
				WikiCommonServices.getWCS().toggleGUIMode();
			}
			else if (e.Modifiers == Keys.Control && e.KeyCode == Keys.A)
			{
				if (WikiCommonServices.inEditMode)
					this.getEditView().SelectAll();	/* browser doesn't currently support text selection */
			}
			else if (e.Modifiers == Keys.Control && e.KeyCode == Keys.F)
			{
				if (WikiCommonServices.inEditMode)
					WikiCommonServices.getWCS().LaunchFind();
				else
				{
					e.Handled = false;	//pass the key message on to the control underneath (the web browser)
				}
			}
		}

		public void launchHelp()
		{
		}
		/// <summary>
		/// Each call changes the editor size by one point, for example 10 to 11; zoomOut does the
		/// reverse. Both do nothing in view mode.
		/// </summary>
		public void zoomIn()
		{
			if (WikiCommonServices.inEditMode)
			{	//increase the font size of the text box
				float sz = WikiCommonServices.getWCS().getEditorCurrentFontSize();
				sz ++;
				WikiCommonServices.getWCS().setEditorFontSize(sz);
			}
		}
		public void zoomOut()
		{
			if (WikiCommonServices.inEditMode)
			{	//decrease the text box font size
				float sz = WikiCommonServices.getWCS().getEditorCurrentFontSize();
				sz--;
				WikiCommonServices.getWCS().setEditorFontSize(sz);
			}
		}

		/// <summary>
		/// The stored font is applied first, so the saved zoom size replaces its size rather than
		/// the size of the previous font. A stored -1 keeps the font's own size.
		/// </summary>
		public void restoreZoomLevels()
		{
			// Get the editor font out of the preferences and set the gui to it before applying the zoom level.
			getEditView().Font = WikiCommonServices.getWCS().getPreferencesStore().GetEditViewFont();

			float sz = WikiCommonServices.getWCS().getPreferencesStore().getEditorZoomLevel();
			if (sz != -1)		//-1 means use default
				WikiCommonServices.getWCS().setEditorFontSize(sz); //need also to refresh the text box font after restoring the font!
		}

		/// <summary>
		/// Writes the template text verbatim as the whole new page, using the writer that
		/// WikiCommonServices opens and closes.
		/// </summary>
		public void createNewPage(String pagefile, String pagename, String template)
		{
			WikiCommonServices cs = WikiCommonServices.getWCS();
			
			StreamWriter destination = cs.GetPageWriter(pagefile);

			destination.Write(template);

			cs.ClosePageWriter(destination);
		}

		public void wikiLocationChanged(String newloc)
		{
			
		}

		/// <summary>
		/// Searches only the given directory and its immediate subdirectories, not deeper levels.
		/// Files in the top directory come first. For example, a.wiki, sub\b.wiki and
		/// sub\deep\c.wiki return only a and b.
		/// </summary>
		public String [] GetFiles(String path, String fileext)
		{
			List<String> filelist = new List<string>(Directory.GetFiles(path, fileext));

			String[] dirlist = Directory.GetDirectories(path);
			foreach (String dir in dirlist) 
			{
				filelist.AddRange(Directory.GetFiles(dir,fileext));
			}

			return filelist.ToArray();
		}
	/// <summary>
	/// Affects only the left soft key, which switches between Edit and View.
	/// </summary>
	public void EnableEditControls(bool en)
		{
			gui.leftSoftKey.Enabled = en;
		}
	}
}
