using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Collections;
using System.Threading;
using System.Runtime.CompilerServices;

namespace Windows_Mobile_Wiki
{
	//This class implements the common functionality necessary between the
	//general bLADE Wiki program and the windows mobile edition
	class WikiCommonServices
	{
		#region Constant Values
		//Please update this whenever you add a new release!
		private static readonly String VERSION_NUM = "3.7.4";

		public const String APP_NAME = "bLADE Wiki";
		public const String DEL_PAGE_EXTENSION = ".del";
		public const String TEMPLATE_FILENAME = "template.mod";

		//Hidden file, the existance of which indicates that a wiki location is encrypted
		private const String ENCRYPTEDFLAG_FILENAME = ".wikidataenc";

		public const String SEARCH_URI_LABEL = "search";
		public const String SEARCH_URI_DELIMITER = "&search";
		public const String SEARCH_URI_DELIMITER_ALT = "%26search";
		public const String SEARCH_URI_DELIMIM_PREFIX = "&";
		public const String SEARCH_URI_DELIMIM_PREFIX_ALT = "%26";

		public const String WIKILOCATION_URI_DELIMITER = "%7C";
		public const String PATH_SEP = "\\";
		public const char WIKI_TAG_OPEN_LINK = '[';
		public const char WIKI_TAG_CLOSE_LINK = ']';
		public const String EMPTY_STRING = "";
		#endregion Constant Values

		#region Notification Constant Values
		public const int NOTIFY_DELETE = 1;
		public const int NOTIFY_CREATE = 2;
		public const int NOTIFY_ACTIVE = 3;
		public const int NOTIFY_RENAME = 4;
		public const int NOTIFY_MODIFY = 5;
		#endregion Notification Constant Values

		// possible values for function accessTimer
		private const int ACCESS_STOP = 0;
		private const int ACCESS_START = 1;
		private const int ACCESS_TICK = 2;
		private const int ACCESS_INIT = 3;

		#region Vars
		private string lastsearchstring;
		private bool lastsearchcasematch;
		private string[] searchStrings;
		public static bool inEditMode = false;
		private string wikiDirPath;
		private static int cursorLocation = -1;
		public static String WIKI_PAGE_EXTENSION = ".txt";
		public static String WIKI_PAGE_EXTENSION_WILDCARD = "*.txt";
		public String IMG_EXT = "*.gif";
		private static WikiCommonServices singleton = null;

		public static String templateText = "";

		/**
		 * We have to maintain a global preferences store so that we can check the 
		 * user's preferences even when the wikiCommonServices is not available 
		 * (specifically in the static functions where getWiki... is invoked).
		 * Inevitably, the preferences will be saved in the wikiCommonServices 
		 * before any of the functions are used. Hence we keep them in sync.
		 */
		private static PreferencesStore preferences = null;

		public static bool ignorePageChange = true; //prevents page history from double-tracking

		//Encrypted wiki locations
		public bool IsCurrentWikiLocationEncrypted=false;
		private CryptoStreamFactory cryptoStreamGenerator = null;

		private IWikiCode pcs;
		private System.Windows.Forms.Timer autosaveTimer;
		private static Stack<String> backStack = new Stack<String>();
		private static Stack<String> forwardStack = new Stack<String>();
		private static Char[] ANCHOR_PREFIX_CHARS = { ' ', '+' };
		private String newPageName = "homepage";
		private String newPageFile = "homepage";
		private readonly String[] IMG_FILEEXTS = new String[] { "*.gif", "*.jpg", "*.bmp", "*.png" };
		private static FileWriteTimeComparer fileTimeComparer = null;
		#endregion Vars

		#region Static Methods

		public static String getFriendlyName(String pagename)
		{
			pagename = Uri.UnescapeDataString(pagename);
			return pagename;
		}

		public static String getUnfriendlyName(String pagename)
		{
			pagename = Uri.EscapeDataString(pagename);
			pagename = EscapeDataString(pagename);
			return pagename;
		}

		public static String EscapeDataString(String pagename)
		{
			pagename = pagename.Replace(SEARCH_URI_DELIMIM_PREFIX, SEARCH_URI_DELIMIM_PREFIX_ALT);
			pagename = pagename.Replace("*", "%2A");
			pagename = pagename.Replace("/", "%2F");
			pagename = pagename.Replace(":", "%3A");
			pagename = pagename.Replace("@", "%40");
			pagename = pagename.Replace("=", "%3D");
			pagename = pagename.Replace("+", "%2B");
			pagename = pagename.Replace(",", "%2C");
			return pagename;
		}

		public static String removeExtension(String original, String extension)
		{
			int extpos = original.LastIndexOf(extension);
			if (extpos != -1)
			{
				original = original.Remove(extpos, extension.Length);
			}
			return original;
		}
		#endregion

		#region ConstructorAndSingleton
		public WikiCommonServices(IWikiCode platformSpecificHelper)
		{
			this.pcs = platformSpecificHelper;
			WikiCommonServices.singleton = this;
		}
		#endregion

		#region EditMode
		public void toggleGUIMode()
		{
			toggleGUIMode(true);
		}

		public void toggleGUIMode(bool savechanges)
		{
			if (inEditMode)
			{
				stopAutosaveTimer();
				cursorLocation = pcs.getEditView().SelectionStart;
				if (savechanges)
				{
					//Save existing Edits if any
					savePage();
					//prevent a page change from being registered when the browser updates the browser text
					WikiCommonServices.ignorePageChange = true;

					//HACK: when the cursorlocation, to determine the position to scroll to (using an anchor)
					// we need to ensure that the page really does get reloaded, and that the anchor actually has
					// an effect. To do both, modify the page URL to include uniqueIdentifier then iterate the unique identifier
					// so that future attempts to scroll to the same location also have the anchor effect
					this.pcs.getBrowseView().Url = new Uri(this.pcs.getWebpagePathWithoutId() + newPageName + "#" + GetUniqueEditIdentifier());
					IncrementEditIdentifier();
					//Reload the page from the browser (whilst preserving Scroll location)
					this.pcs.getBrowseView().Refresh();
				}
				pcs.enableGUIControls(false);
				inEditMode = false;
			}
			else
			{
				//First transfer the relevant page onto the editor
				openInEditor();
				//Ensure cursor is positioned appropriately
				if (cursorLocation == -1)
				{
					cursorLocation = pcs.getEditView().Text.Length;
				}
				pcs.getEditView().Select(cursorLocation, 0);
				//Set the state so that text inputs are actually changed in the editor rather than the browser.
				cursorLocation = -1;
				pcs.enableGUIControls(true);
				pcs.getEditView().Focus();
				inEditMode = true;
				if (preferences.isAutoSaveEnabled())
				{
					startAutosaveTimer();
				}
				pcs.getEditView().ScrollToCaret();
			}
		}
		#endregion

		#region WikiDirPath
		public String getWikiDirPath()
		{
			return wikiDirPath;
		}

		public void setWikiDirPath(String newPath)
		{
			//Clear any old encryption references
			wikiDirPath = newPath;
			if (cryptoStreamGenerator != null) cryptoStreamGenerator.Close();
			cryptoStreamGenerator = null;

			//Enable/Disable encryption
			IsCurrentWikiLocationEncrypted = File.Exists(wikiDirPath + Path.DirectorySeparatorChar + ENCRYPTEDFLAG_FILENAME);

			loadTemplate();
			backStack = new Stack<String>();
			forwardStack = new Stack<String>();
			pcs.canGoBackwards(false);
			pcs.canGoForward(false);
			ignorePageChange = true;
			cursorLocation = -1;
			pcs.wikiLocationChanged(newPath);
		}
		#endregion

		#region Pagestream Read/Write Wrappers
		/// <summary>
		/// Creates a password prompt and generates a CryptoStreamFactory
		/// </summary>
		/// <returns>True if valid crypto params were entered, false if cancel pressed</returns>
		private bool CreateCryptoGenerator()
		{
			return CreateCryptoGenerator(false);
		}

		/// <summary>
		/// Creates a password prompt and generates a CryptoStreamFactory
		/// </summary>
		/// <param name="requireNewPassword">Whether to use a "new password" prompt
		/// rather than the normal password prompt - this starts with a blank password
		/// and has a password verification field</param>
		/// <returns>True if valid crypto params were entered, false if cancel pressed</returns>
		private bool CreateCryptoGenerator(bool requireNewPassword)
		{
			bool validparams = true;
			if (requireNewPassword)
			{
				PasswordPromptNew pp = new PasswordPromptNew(getWikiDirPath());
				DialogResult dr = pp.ShowDialog();
				if (dr == DialogResult.OK)
				{
					cryptoStreamGenerator = new CryptoStreamFactory(pp.Password);
				}
				else
				{
					cryptoStreamGenerator = null;
					validparams = false;
				}
				pp.Dispose();
			}
			else
			{
				PasswordPrompt pp = new PasswordPrompt(getWikiDirPath());
				DialogResult dr = pp.ShowDialog();
				if (dr == DialogResult.OK)
				{
					cryptoStreamGenerator = new CryptoStreamFactory(pp.Password);
				}
				else
				{
					cryptoStreamGenerator = null;
					validparams = false;
				}
				pp.Dispose();
			}

			return validparams;
		}

		public StreamWriter GetPageWriter(String path)
		{
			if (IsCurrentWikiLocationEncrypted)
			{
				bool validparams = true;
				if (cryptoStreamGenerator == null)
				{
					validparams = CreateCryptoGenerator();
				}
				if (validparams)
				{
					return (cryptoStreamGenerator.CreateEncrypterStream(path));
				}
			}

			//If we reach this point, then either the wiki location is not encrypted, or something
			//went wrong in the encryption process. Just treat the files normally
			return (new StreamWriter(path));
		}

		public void ClosePageWriter(StreamWriter sw)
		{
			if (IsCurrentWikiLocationEncrypted)
			{
				if (cryptoStreamGenerator != null)
				{
					cryptoStreamGenerator.CloseEncryptor();
				}
				else
				{
					sw.Flush();
					sw.Close();
				}
			}
			else
			{
				sw.Flush();
				sw.Close();
			}
		}

		public StreamReader GetPageReader(String path)
		{
			if (IsCurrentWikiLocationEncrypted)
			{
				bool validparams = true;

				if (cryptoStreamGenerator == null)
				{
					validparams = CreateCryptoGenerator();
				}
				if (validparams)
				{
					StreamReader sr = cryptoStreamGenerator.CreateDecrypterStream(path);
					if (sr != null)
					{
						EnableEdits(true);
						return sr;
					}
					else
					{
						EnableEdits(false);
						MessageBox.Show("Incorrect password. Pages will be displayed in their encrypted form, but edits will be disabled to prevent corruption. "
							+ Environment.NewLine + "If you want to try again, you can re-select this wiki location from the menu",
							APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
				else
				{
					EnableEdits(false);
					MessageBox.Show("Failed to create crypto generator. Edits will be disabled",
					APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			else
			{
				EnableEdits(true);
			}

			//If we reach this point, then either the wiki location is not encrypted, or something
			//went wrong in the decryption process. Just treat the file normally
			return (new StreamReader(path));
		}

		public void ClosePageReader(StreamReader sr)
		{
			if (IsCurrentWikiLocationEncrypted)
			{
				if (cryptoStreamGenerator != null)
				{
					cryptoStreamGenerator.CloseDecryptor(sr);
				}
				else
				{
					sr.Close();
				}
			}
			else
			{
				sr.Close();
			}
		}

		public void EncryptWikiLocation()
		{
			bool validparams = true;
			if (cryptoStreamGenerator == null)
			{
				validparams = CreateCryptoGenerator(true);
			}
			if (validparams)
			{
				List<String> encryptedpages = new List<String>();
				List<String> pagestoencrypt = new List<String>(getWikiPagePaths());
				pagestoencrypt.AddRange(Directory.GetFiles(this.getWikiDirPath(), "*.del"));

				foreach (String path in pagestoencrypt)
				{
					while (true)
					{
						bool success = EncryptFile(path);
						if (success)
						{
							encryptedpages.Add(path);
							break;
						}
						else
						{
							DialogResult result = MessageBox.Show("Failed to encrypt " + path,
							APP_NAME, MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button3);

							switch (result)
							{
								case DialogResult.Abort:
									MessageBox.Show("Pages that were successfully encrypted so far will now be decrypted...",
										APP_NAME);
									foreach (String encpath in encryptedpages)
									{
										if (!DecryptFile(encpath))
										{
											MessageBox.Show("Unable to decrypt " + encpath,
											APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
										}
									}
									String encfilepath = wikiDirPath + Path.DirectorySeparatorChar + ENCRYPTEDFLAG_FILENAME;
									if (File.Exists(encfilepath))
									{
										File.Delete(encfilepath);
									}
									IsCurrentWikiLocationEncrypted = false;

									return;
								case DialogResult.Retry:
									continue;
								case DialogResult.Ignore:
									break;
							}
							break;
						}
					}
				}
				//New File Creation
				File.Create(wikiDirPath + Path.DirectorySeparatorChar + ENCRYPTEDFLAG_FILENAME).Close();
				IsCurrentWikiLocationEncrypted = true;
			}
			else
			{
				MessageBox.Show("Encryption cancelled. Wiki location left unencrypted.",
				APP_NAME);

				String encfilepath = wikiDirPath + Path.DirectorySeparatorChar + ENCRYPTEDFLAG_FILENAME;
				if (File.Exists(encfilepath))
				{
					File.Delete(encfilepath);
				}
				IsCurrentWikiLocationEncrypted = false;
			}
		}

		private bool EncryptFile(String path)
		{
			if (cryptoStreamGenerator == null)
			{
				if (!CreateCryptoGenerator())
				{
					return false;
				}
			}
			StreamReader sr = new StreamReader(path);
			String text = sr.ReadToEnd();
			sr.Close();
			StreamWriter sw = cryptoStreamGenerator.CreateEncrypterStream(path);
			sw.Write(text);
			sw.Flush();
			cryptoStreamGenerator.CloseEncryptor();
			return true;
		}

		private bool DecryptFile(String path)
		{
			if (cryptoStreamGenerator == null)
			{
				if (!CreateCryptoGenerator())
				{
					return false;
				}
			}

			StreamReader sr = cryptoStreamGenerator.CreateDecrypterStream(path);
			if (sr == null)
			{
				return false;
			}
			String text = sr.ReadToEnd();
			cryptoStreamGenerator.CloseDecryptor(sr);

			StreamWriter sw = new StreamWriter(path);
			sw.Write(text);
			sw.Flush();
			sw.Close();

			return true;
		}

		public void UnencryptWikiLocation()
		{
			bool validparams = true;
			if (cryptoStreamGenerator == null)
			{
				validparams = CreateCryptoGenerator();
			}
			if (validparams)
			{

				List<String> decryptedpages = new List<String>();
				List<String> pagestodecrypt = new List<String>(getWikiPagePaths());
				pagestodecrypt.AddRange(Directory.GetFiles(this.getWikiDirPath(), "*.del"));

				foreach (String path in pagestodecrypt)
				{
					while (true)
					{
						bool success = DecryptFile(path);
						if (success)
						{
							decryptedpages.Add(path);
							break;
						}
						else
						{
							DialogResult result = MessageBox.Show("Failed to decrypt " + path,
							APP_NAME, MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button3);
							switch (result)
							{
								case DialogResult.Abort:
									MessageBox.Show("Pages that were successfully decrypted so far will now be re-encrypted...",
										APP_NAME);
									foreach (String encpath in decryptedpages)
									{
										if (!EncryptFile(encpath))
										{
											MessageBox.Show("Unable to encrypt " + encpath,
											APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
										}
									}
									File.Create(wikiDirPath + Path.DirectorySeparatorChar + ENCRYPTEDFLAG_FILENAME).Close();
									IsCurrentWikiLocationEncrypted = true;

									return;
								case DialogResult.Retry:
									continue;
								case DialogResult.Ignore:
									break;
							}
							break;
						}
					}
				}
				File.Delete(wikiDirPath + Path.DirectorySeparatorChar + ENCRYPTEDFLAG_FILENAME);
				IsCurrentWikiLocationEncrypted = false;
				cryptoStreamGenerator.Close();
				cryptoStreamGenerator = null;
				return;
			}
			MessageBox.Show("Decryption cancelled. Wiki location left encrypted.",
				APP_NAME);
			File.Create(wikiDirPath + Path.DirectorySeparatorChar + ENCRYPTEDFLAG_FILENAME).Close();
			IsCurrentWikiLocationEncrypted = true;
		}
		#endregion

		#region Code Generation and BuildPad
		public void showPageInExternalBrowser()
		{
			System.Diagnostics.Process.Start(pcs.getWebpagePath(), "");
		}

		public void openInBrowser()
		{
			StreamWriter sw = new StreamWriter(pcs.getWebpagePath());
			sw.Write(WikiMarkupParser.parseWikiPage(newPageFile, preferences, pcs, pcs.getEditView().SelectionStart, searchStrings, WikiMarkupParser.EXPORT_OFF));
			sw.Flush();
			sw.Close();
		}

		public static String SanitiseFileName(String input)
		{
			foreach (char invalidchar in System.IO.Path.GetInvalidFileNameChars())
			{
				input = input.Replace(invalidchar, ' ');
			}
			input = input.Replace(':', ' ');
			input = input.Replace('/', ' ');
			return input;
		}

		public void exportSinglePage()
		{
			SaveFileDialog saveDialog = new SaveFileDialog();
			saveDialog.Filter = "HTML file|*.htm";
			String exportName = getFriendlyName(getCurrentPageName());
			saveDialog.FileName = SanitiseFileName(exportName) + ".htm";
			DialogResult dr = saveDialog.ShowDialog();
			if (dr == DialogResult.OK)
			{
				SetCursor(Cursors.WaitCursor);
				String selectedFileName = saveDialog.FileName;
				String basedir = getBaseDir(selectedFileName);
				if (!Directory.Exists(basedir))
				{
					Directory.CreateDirectory(basedir);
				}
				//We'll save this to avoid having to reload
				StreamReader sr = GetPageReader(newPageFile);
				String pagetext = sr.ReadToEnd();
				ClosePageReader(sr);

				//Copy all image files that appear to be referenced into the output
				//folder (to avoid capturing files multiple times).
				//Only does so if they appear to be referenced (i.e. put them on diet)
				foreach (String extn in IMG_FILEEXTS)
				{
					String[] gifpaths = pcs.GetFiles(getWikiDirPath(), extn);
					foreach (String gifpath in gifpaths)
					{
						//The GIF path begins with the absolute file path. To be portable, we'll remove the
						//"legacy absolute paths" to make it a relative path that works in other OSes/Computers
						String gifname = gifpath.Replace(getWikiDirPath(), "");

						//Using the relative gif filename, check to see if it's present in the body of the text.
						if (pagetext.IndexOf(gifname.Replace(Path.DirectorySeparatorChar, '\\')) != -1)
						{
							//If it is, then copy it to the relevant output destination
							try
							{
								Directory.CreateDirectory(Path.GetDirectoryName(basedir + gifname));
								System.IO.File.Copy(gifpath, basedir + gifname, true);
							}
							catch (Exception ex)
							{
								MessageBox.Show("Failed to export " + gifname + " (" + ex.Message + ")", "ERROR");
							}
						}
					}
				}

				if (getPreferencesStore().areSmileysEnabled())
				{
					//Copy the various Smiley pictures across if they are used

					String smileyDir = pcs.getInstallPath() + @"\smileys\";
					
					if (pagetext.IndexOf(":-)") != -1 && File.Exists(smileyDir + "happy.gif"))
						File.Copy(smileyDir + "happy.gif", basedir + @"\happy.gif", true);
					if (pagetext.IndexOf(":-(") != -1 && File.Exists(smileyDir + "sad.gif"))
						File.Copy(smileyDir + "sad.gif", basedir + @"\sad.gif", true);
					if (pagetext.IndexOf(":-D") != -1 && File.Exists(smileyDir + "grin.gif"))
						File.Copy(smileyDir + "grin.gif", basedir + @"\grin.gif", true);
					if (pagetext.IndexOf(":-O") != -1 && File.Exists(smileyDir + "shock.gif"))
						File.Copy(smileyDir + "shock.gif", basedir + @"\shock.gif", true);
					if (pagetext.IndexOf(":-P") != -1 && File.Exists(smileyDir + "tongue.gif"))
						File.Copy(smileyDir + "tongue.gif", basedir + @"\tongue.gif", true);
				}

				//Create the exported file
				StreamWriter sw = new StreamWriter(selectedFileName);
				sw.Write(WikiMarkupParser.parseWikiPage(newPageFile, preferences, pcs, -1, searchStrings, WikiMarkupParser.EXPORT_SINGLEPAGE));
				sw.Flush();
				sw.Close();
				SetCursor(Cursors.Default);
			}
		}

		public void handlePageChange(Object sender, WebBrowserNavigatingEventArgs e)
		{
			SetCursor(Cursors.WaitCursor);
			if (e.Url.IsFile)
			{
				//We only want to add to the backstack and clear the forwards stack if
				// this change was initiated by the user and not by a page modification.
				if (WikiCommonServices.ignorePageChange)
				{
					WikiCommonServices.ignorePageChange = false;
				}
				else
				{
					//Add existing page to backstack
					backStack.Push(newPageName);
					this.pcs.canGoBackwards(true);

					//Clear existing forward stack (typically we're moving to an entirely new page,
					//whose following pages have not yet been determined)
					forwardStack.Clear();
					this.pcs.canGoForward(false);
				}

				//Sometime we need to use the query delimiter more than once.
				//All future queries past the first would have the forms ?id=term?id=term2 etc.
				//We're going to treat the text past the first ? that is in the URI as the search query term,
				//and will use find the search terms from there. Fail expected behaviour.
				//ASSERT: The page is already loaded
				String destPath = e.Url.AbsolutePath + e.Url.Query.Replace("?", "%3F");

				int uriQuerystart = destPath.IndexOf("%3Fid=");

				if (uriQuerystart == -1)
				{
					destPath = "homepage";// Not searching for any pagename
					searchStrings = new String[0];
				}
				else
				{
					//Update the destination path to remove the "file://" and "?id="
					destPath = destPath.Substring(uriQuerystart + 6);
					if (destPath.Length == 0)
					{
						SetCursor(Cursors.Default);
						return;
					}

					//We've now removed the "?id=" prefix. It's also possible that we've searched for content within
					//another search result.
					//Search result destinations are of the form		SourcePagename?search=SearchTerm&search=SearchTerm2
					//These search tokens must then be turned into separate elements in the search Bar Array
					//If this page was loaded using a browser (Which always encodes "&" as "%26"), we need to
					//check the %26.
					String delim = SEARCH_URI_DELIMITER_ALT;
					String prefix = SEARCH_URI_DELIMIM_PREFIX_ALT;
					int searchpoint = destPath.IndexOf(SEARCH_URI_DELIMITER_ALT);
					if (searchpoint == -1)
					{
						searchpoint = destPath.IndexOf(SEARCH_URI_DELIMITER);
						delim = SEARCH_URI_DELIMITER;
						prefix = SEARCH_URI_DELIMIM_PREFIX;
					}

					//Now split the search request if there are actually parameters to do so.
					if (searchpoint == -1)
					{
						searchStrings = new String[0];
					}
					else
					{
						String searchargs = destPath.Substring(searchpoint);
						destPath = destPath.Substring(0, searchpoint);

						//Next, process the searchargs into an array
						searchStrings = convertSearchArgsToArray(searchargs, delim, prefix);
					}
					destPath = EscapeDataString(destPath);
				}

				if (!destPath.Equals("") && !this.newPageName.Equals(destPath))
				{
					cursorLocation = -1;
					this.newPageName = destPath;
				}

				//Check whether the new wiki is in a different wiki location,
				//and switch to that wiki location if necessary
				int shortNameStart = newPageName.IndexOf(WIKILOCATION_URI_DELIMITER);
				if (shortNameStart > 0)
				{
					String shortName = newPageName.Substring(0, shortNameStart);
					String pageName = newPageName.Substring(shortNameStart + 3);

					shortName = getFriendlyName(shortName);

					String newwikipath = preferences.ConvertShortnameToWikilocation(shortName);
					if (newwikipath != null)
					{
						setWikiDirPath(newwikipath);
						ignorePageChange = false;
					}
					newPageName = pageName;
				}

				try
				{
					this.pcs.updateTitleBar(getFriendlyName(newPageName) + " - " + APP_NAME);
				}
				catch (UriFormatException)
				{
					e.Cancel = true;
					goHome();
					return;
				}
				newPageFile = wikiDirPath + newPageName + WIKI_PAGE_EXTENSION;
				if (!File.Exists(newPageFile))
				{
					this.pcs.createNewPage(newPageFile, newPageName, templateText);
				}
				openInBrowser();
			}
			else
			{
				e.Cancel = true;
				//Hand over the handling of it to the system's default handler.
				System.Diagnostics.Process.Start(e.Url.ToString(), "");
			}
			SetCursor(Cursors.Default);
			this.pcs.getBrowseView().Focus();
			try
			{
				this.pcs.getBrowseView().Document?.ActiveElement?.Focus();
			}
			catch (NullReferenceException)
			{
				//a renderer without a document of its own (the stand-in) has no element to focus
			}
		}

		public void loadTemplate()
		{
			try
			{
				StreamReader sr = new StreamReader(wikiDirPath + TEMPLATE_FILENAME);
				templateText = sr.ReadToEnd();
				sr.Close();
			}
			catch (FileNotFoundException)
			{
				templateText = "";
			}
			catch (DirectoryNotFoundException)
			{
				templateText = "";
			}
		}

		public void savePage()
		{
			if (pcs.getEditView().Modified)
			{
				//If archiving is enabled, decide if archive is needed, and if so, perform it
				if (preferences.isArchivingEnabled() && File.Exists(newPageFile))
				{
					DateTime lastarchived = File.GetLastWriteTime(newPageFile).Add(preferences.getArchiveInterval());
					int compare = lastarchived.CompareTo(DateTime.Now);
					if (compare < 0)
					{
						renameFile(getWikiDirPath() + newPageName, WIKI_PAGE_EXTENSION, DEL_PAGE_EXTENSION);
					}
				}
				StreamWriter sw = GetPageWriter(newPageFile);
				sw.Write(pcs.getEditView().Text);
				ClosePageWriter(sw);
				this.pcs.notifyPageMonitors(NOTIFY_MODIFY, getWikiDirPath(), newPageName);
			}
		}


		public void openInEditor()
		{
			//Pull the contents of the current page (+unsaved changes) into the editor.
			try
			{
				//This would fail if we are onto a new page that doesn't exist, but in those cases we don't require a population..

				StreamReader sr = GetPageReader(newPageFile);
				pcs.getEditView().Text = sr.ReadToEnd();
				ClosePageReader(sr);
			}
			catch (Exception)
			{
			}
		}

		public void initialiseStore()
		{
			if (!Directory.Exists(wikiDirPath))
			{
				Directory.CreateDirectory(wikiDirPath);
			}
		}

		public string getVersionNumber()
		{
			return VERSION_NUM;
		}

		public void doUndo()
		{
			if (inEditMode)
			{
				pcs.getEditView().Undo();
			}
		}

		public void resetHistory()
		{
			backStack.Clear();
			forwardStack.Clear();
		}

		public void goBack()
		{
			if (inEditMode)
			{
				toggleGUIMode();
			}
			//If we're just going back (as opposed to forwards and back),
			//we'll probably need to track the forwards pages
			if (!WikiCommonServices.ignorePageChange)
			{
				forwardStack.Push(newPageName);
				this.pcs.canGoForward(true);
				WikiCommonServices.ignorePageChange = true;
			}
			String destination = backStack.Pop();
			goToPage(destination);
			resetBackControls();
		}

		public bool canGoBack()
		{
			if (backStack.Count == 0)
			{
				return false;
			}
			return true;
		}

		public void resetBackControls()
		{
			this.pcs.canGoBackwards(canGoBack());
		}

		public void goForward()
		{
			if (inEditMode)
			{
				toggleGUIMode();
			}
			backStack.Push(newPageName);
			this.pcs.canGoBackwards(true);

			String destination = forwardStack.Pop();
			WikiCommonServices.ignorePageChange = true;
			goToPage(destination);
			resetForwardControls();
		}

		public void resetForwardControls()
		{
			if (forwardStack.Count == 0)
			{
				this.pcs.canGoForward(false);
			}
			else
			{
				this.pcs.canGoForward(true);
			}
		}

		public void goHome()
		{
			if (inEditMode)
			{
				toggleGUIMode();
			}
			pcs.getBrowseView().Url = pcs.getHomePage();
		}

		public void goToPage(String pagename)
		{
			cursorLocation = -1;
			if (inEditMode)
			{
				toggleGUIMode();
			}
			//We need to jump to the wanted page on the second web browser.
			//since we overwrite this upon output, we need to put it back in.
			this.pcs.getBrowseView().Url = new Uri(this.pcs.getWebpagePathWithoutId() + pagename);
}

		public void goToPage(String pagename, String args)
		{
			cursorLocation = -1;
			if (inEditMode)
			{
				toggleGUIMode();
			}
			//We need to jump to the wanted page on the second web browser.
			//since we overwrite this upon output, we need to put it back in.
			pcs.getBrowseView().Url = new Uri(pcs.getWebpagePathWithoutId() + pagename + SEARCH_URI_DELIMIM_PREFIX + args);
		}
		#endregion

		#region GenerationOfAutomaticContent
		public void generateBacklinks()
		{
			try
			{
				String pagename = "[" + getFriendlyName(getCurrentPageName()) + "]";
				String[] pagenames = this.getWikiPagePaths();
				Array.Sort(pagenames);
				StringBuilder newtext = new StringBuilder();
				foreach (String path in pagenames)
				{
					StreamReader sr = GetPageReader(path);
					String temp = sr.ReadToEnd();
					ClosePageReader(sr);

					if (temp.IndexOf(pagename, StringComparison.CurrentCultureIgnoreCase) != -1)
					{
						String friendlyname = getBaseFileName(path);
						newtext.Append("- [");
						newtext.Append(getFriendlyName(friendlyname));
						newtext.Append("]");
						newtext.Append(pcs.getNewline());
					}
				}
				this.pcs.getEditView().SelectedText = newtext.ToString();
				this.pcs.getEditView().Modified = true;
			}
			catch (Exception)
			{
				//Do Nothing.
			}
		}

		public void generateIndex()
		{
			try
			{
				String[] paths = this.getWikiPagePaths();
				Array.Sort(paths);
				StringBuilder newtext = new StringBuilder();
				for (int i = 0; i < paths.Length; i++)
				{
					String path = getBaseFileName(paths[i]);
					newtext.Append("- [");
					newtext.Append(getFriendlyName(path));
					newtext.Append("]");
					newtext.Append(pcs.getNewline());
				}
				this.pcs.getEditView().SelectedText = newtext.ToString();
				this.pcs.getEditView().Modified = true;
			}
			catch (Exception)
			{
				//Do Nothing.
			}
		}

		public static String GenerateIndexMarkup(String wikiDirPath)
		{
			StreamWriter sw = getWCS().GetPageWriter(".tmp.index.bld");
			try
			{
				String[] paths = getWikiPagePaths(wikiDirPath);
				Array.Sort(paths);
				for (int i = 0; i < paths.Length; i++)
				{
					String path = getBaseFileName(paths[i]);
					sw.Write("- [");
					sw.Write(getFriendlyName(path));
					sw.Write("]");
					sw.Write(Environment.NewLine);
				}
			}
			catch (Exception)
			{
				//Do Nothing.
			}
			getWCS().ClosePageWriter(sw);

			return ".tmp.index.bld";
		}

		public void GenerateAnchorsList()
		{
			StringReader sr = new StringReader(pcs.getEditView().Text);
			StringBuilder newtext = new StringBuilder();

			String line = null;
			while ((line = sr.ReadLine()) != null)
			{
				String headingprefix = "";
				if (line.StartsWith("+"))
				{
					if (line.StartsWith("++++++"))
					{
						headingprefix = "------";
					}
					else if (line.StartsWith("+++++"))
					{
						headingprefix = "-----";
					}
					else if (line.StartsWith("++++"))
					{
						headingprefix = "----";
					}
					else if (line.StartsWith("+++"))
					{
						headingprefix = "---";
					}
					else if (line.StartsWith("++"))
					{
						headingprefix = "--";
					}
					else
					{
						headingprefix = "-";
					}

					//Trim all heading markup digits and spaces, as anchor names don't count them
					line = line.TrimStart(ANCHOR_PREFIX_CHARS);
					line = line.Trim();
					//Write the list entry
					newtext.Append(headingprefix);
					newtext.Append("[#");
					newtext.Append(line);
					newtext.Append("]");
					newtext.Append(pcs.getNewline());
				}
			}
			this.pcs.getEditView().SelectedText = newtext.ToString();
			this.pcs.getEditView().Modified = true;
		}

		public static String GenerateAnchorsListMarkup(String pagepath)
		{
			String tempfilename = ".tmp.anchors.bld";

			StreamReader sr = getWCS().GetPageReader(pagepath);
			StreamWriter sw = getWCS().GetPageWriter(tempfilename);

			String line = null;
			while ((line = sr.ReadLine()) != null)
			{
				String headingprefix = "";
				if (line.StartsWith("+"))
				{
					if (line.StartsWith("++++++"))
					{
						headingprefix = "------";
					}
					else if (line.StartsWith("+++++"))
					{
						headingprefix = "-----";
					}
					else if (line.StartsWith("++++"))
					{
						headingprefix = "----";
					}
					else if (line.StartsWith("+++"))
					{
						headingprefix = "---";
					}
					else if (line.StartsWith("++"))
					{
						headingprefix = "--";
					}
					else
					{
						headingprefix = "-";
					}

					//Trim all heading markup digits and spaces, as anchor names don't count them
					line = line.TrimStart(ANCHOR_PREFIX_CHARS);
					line = line.Trim();
					//Write the list entry
					sw.Write(headingprefix);
					sw.Write("[#");
					sw.Write(line);
					sw.Write("]");
					sw.Write(Environment.NewLine);
				}
			}
			getWCS().ClosePageReader(sr);
			getWCS().ClosePageWriter(sw);

			return tempfilename;
		}

		public static String GenerateBacklinksMarkup(WikiCommonServices wcs, String destpagename)
		{
			StreamWriter sw = getWCS().GetPageWriter(".tmp.backlinks.bld");
			try
			{
				String destpagecode = "[" + getFriendlyName(destpagename) + "]";

				//Load all wiki pagenames (friendly names) into path
				String[] pagenames = getWikiPagePaths(wcs.getWikiDirPath());
				Array.Sort(pagenames);

				foreach (String path in pagenames)
				{
					//Load in each page and discover if it contains the destpagename literal
					StreamReader sr = wcs.GetPageReader(path);
					String pagetxt = sr.ReadToEnd();
					wcs.ClosePageReader(sr);

					if (pagetxt.IndexOf(destpagecode, StringComparison.CurrentCultureIgnoreCase) != -1)
					{
						String friendlyname = getBaseFileName(path);
						sw.Write("- [");
						sw.Write(getFriendlyName(friendlyname));
						sw.Write("]");
						sw.Write(Environment.NewLine);
					}
				}
			}
			catch (Exception)
			{
				//Do Nothing.
			}
			getWCS().ClosePageWriter(sw);

			return ".tmp.backlinks.bld";
		}

		#region GlobalAccessibilityMethods
		//This static method allows non-ICS objects to access wikiCommonServices
		//without having to add type restrictions.
		public static WikiCommonServices getWCS()
		{
			return singleton;
		}

		public void registerCommonListeners()
		{
			this.pcs.getEditView().KeyDown += new KeyEventHandler(this.pcs.handleKeyPresses);
		}

		public float getEditorCurrentFontSize()
		{
			return this.pcs.getEditView().Font.Size;
		}

		public void setEditorFontSize(float fontSize)
		{
			this.pcs.getEditView().Font = new System.Drawing.Font(this.pcs.getEditView().Font.Name, fontSize, this.pcs.getEditView().Font.Style);
			this.getPreferencesStore().setEditorZoomLevel(fontSize);
		}

		public String getCurrentPageName()
		{
			return this.newPageName;
		}

		public String getCurrentPageFile()
		{
			return this.newPageFile;
		}

		public static String getBaseFileName(String fullpath)
		{
			return System.IO.Path.GetFileNameWithoutExtension(fullpath);
		}

		public static String getBaseDir(String fullpath)
		{
			int lastdirsep = fullpath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
			String outstring = fullpath.Substring(0, lastdirsep + 1);
			return outstring;
		}

		public static String GenerateTimestamp()
		{
			String month, day, hour, minute, second, timestamp;
			DateTime now = DateTime.Now; // read once, so that all parts are of the same moment
			month = (now.Month).ToString();
			if (now.Month < 10)
				month = "0" + month;

			day = (now.Day).ToString();
			if (now.Day < 10)
				day = "0" + day;

			hour = (now.Hour).ToString();
			if (now.Hour < 10)
				hour = "0" + hour;

			minute = (now.Minute).ToString();
			if (now.Minute < 10)
				minute = "0" + minute;

			second = (now.Second).ToString();
			if (now.Second < 10)
				second = "0" + second;

			timestamp = now.Year.ToString() + month + day + hour + minute + second;
			return timestamp;
		}

		/** 
		 *  Renames the specified file if it exists. Backs up existing Files if necessary
		 *  basename - the common part of the file paths 
		 *  extensionBefore - the file extension for the file that WILL get renamed
		 *  extensionAfter - the file extension for the file that WILL be created
		 */
		public static void renameFile(String basename, String extensionBefore, String extensionAfter)
		{
			if (File.Exists(basename + extensionBefore))
			{
				if (File.Exists(basename + extensionAfter))
				{
					// backup the deleted files by including the system time.
					//Or append the datetime to the end of the file.
					String timestamp = GenerateTimestamp();
					File.Move(basename + extensionAfter, basename + "_" + timestamp + extensionAfter);
				}
				File.Move(basename + extensionBefore, basename + extensionAfter);
			}
		}

		/**
		 *Moves the specified final destination. We'll assume that the desination location is correct.
		 *pageName - Friendly name of the page to move. This doesn't contain the full path
		 *locationBefore - file path of the page to be moved BEFORE THE MOVE
		 *locationAfter - file path of the page to be moved AFTER THE MOVE
		 */
		public static void movePage(String pageName, String locationBefore, String locationAfter)
		{
			String unfriendlyname = getUnfriendlyName(pageName);

			if (File.Exists(locationBefore + unfriendlyname + WIKI_PAGE_EXTENSION))
			{
				if (File.Exists(locationAfter + unfriendlyname + WIKI_PAGE_EXTENSION))
				{
					//if the file already exists, we'll treat it as a pseudodelete.
					//We'll pseudodelete existing file specified by the second path.
					pseudoDeletePage(pageName, locationAfter);
				}

				File.Move(locationBefore + unfriendlyname + WIKI_PAGE_EXTENSION, locationAfter + unfriendlyname + WIKI_PAGE_EXTENSION);
			}
		}

		public static void pseudoDeletePage(String pageName)
		{
			pseudoDeletePage(pageName, getWCS().getWikiDirPath());
		}

		public static void pseudoDeletePage(String pageName, String pageLocation)
		{
			pageName = getUnfriendlyName(pageName);
			String destPath = pageLocation + pageName;
			renameFile(destPath, WIKI_PAGE_EXTENSION, DEL_PAGE_EXTENSION);
		}

		/**
		 *Restore a pseudodeleted file form the current wikidirpath (waking undeletepage easier)
		 *pageName - the plain name of the file - path is not included. Extension is omitted.
		 */
		public static void restorePseudoDeletedPage(String pageName)
		{
			pageName = getUnfriendlyName(pageName);
			pageName = getWCS().getWikiDirPath() + pageName;
			renameFile(pageName, DEL_PAGE_EXTENSION, WIKI_PAGE_EXTENSION);
		}

		public String fullPathToFriendly(String path, String extension)
		{
			path = getBaseFileName(path);
			path = getFriendlyName(path);
			path = removeExtension(path, extension);
			return path;
		}

		public String friendlyNameToFullPath(String name, String extension)
		{
			name = getUnfriendlyName(name);
			name += extension;
			name = getWCS().getWikiDirPath() + name;
			return name;
		}

		public void insertText(String newtext)
		{
			if (!WikiCommonServices.inEditMode)
			{
				//We could probably do without this, but it's good for idiot-proofing
				return;
			}

			this.pcs.getEditView().SelectedText = newtext;
			this.pcs.getEditView().Modified = true;
			this.pcs.getEditView().Focus();
		}

		public void insertTag(String newtagpair)
		{
			if (!WikiCommonServices.inEditMode)
			{
				//We could probably do without this, but it's good for idiot-proofing
				return;
			}

			this.pcs.getEditView().Focus();
			int selindex = this.pcs.getEditView().SelectionStart;
			//if Nothing is selected, insert the whole tag. If text IS selected, insert the opening tag at the start of the selection
			//and the closing tag at the end of the selection
			int selectionLength = 0;
			if (this.pcs.getEditView().SelectionLength == 0)
			{
				//Nothing is selected. Insert the whole tag and place the cursor in the middle
				this.pcs.getEditView().Text = this.pcs.getEditView().Text.Insert(selindex, newtagpair);
				this.pcs.getEditView().SelectionStart = selindex + (newtagpair.Length / 2);
			}
			else
			{
				//Text is selected. We will insert the first half of the tag at the start of the selection and the other half at the end.
				//note: we need to write the first half first, since inasmuch as we may be writing to the string, it does NOT update in real time.
				String existingtext = this.pcs.getEditView().Text;
				selectionLength = this.pcs.getEditView().SelectionLength;
				existingtext = existingtext.Insert(selindex + selectionLength, newtagpair.Substring(newtagpair.Length / 2));
				existingtext = existingtext.Insert(selindex, newtagpair.Substring(0, newtagpair.Length / 2));
				this.pcs.getEditView().Text = existingtext;
				//put the cursor after the selection
				this.pcs.getEditView().Select(selindex + selectionLength + newtagpair.Length, 0);
			}
			this.pcs.getEditView().Modified = true;
			this.pcs.getEditView().ScrollToCaret();
		}

		public void prefixLine(String prefixTxt)
		{
			if (inEditMode)
			{
				pcs.getEditView().Focus();
				int selindex = this.pcs.getEditView().SelectionStart;
				int endindex = selindex + this.pcs.getEditView().SelectionLength;
				if (this.pcs.getEditView().SelectionStart == this.pcs.getEditView().Text.Length)
				{
					//If the cursor is at the end, just append the text.
					this.pcs.getEditView().Text += prefixTxt;
				}
				else
				{
					//We need newlineLength to offset and find the start of the current line,
					//in a way that works on different platforms
					int newlineLength = this.pcs.getNewline().Length;

					this.pcs.getEditView().Focus();
					String etext = this.pcs.getEditView().Text;

					//Go through the existing newlines looking for position of insertion
					// When we have gone past it, backtrack one newline length to find the start of the line
					int nextindex = -newlineLength;
					int prevpos = nextindex;
					while (nextindex < selindex)
					{
						prevpos = nextindex;
						nextindex = etext.IndexOf(this.pcs.getNewline(), prevpos + newlineLength);
						if (nextindex == -1)
						{
							//We've reached the end. There's no more line termination characters
							break;
						}
					}
					int startpos = prevpos + newlineLength;
					//If we're inserting before the first character, then make sure to insert before the first character
					if (startpos >= etext.Length)
					{
						startpos = etext.Length - pcs.getNewline().Length;
					}
					if (startpos < 0)
					{
						startpos = 0;
					}
					//Insert the specified characters
					etext = etext.Insert(startpos, prefixTxt);

					prevpos = etext.IndexOf(this.pcs.getNewline(), startpos + prefixTxt.Length);
					//We'll now continue going until we've exceeded the endindex.
					while (prevpos < endindex)
					{
						if (prevpos == -1)
						{
							//We've reached the end. There's no more line termination characters
							break;
						}
						prevpos += newlineLength;
						etext = etext.Insert(prevpos, prefixTxt);
						prevpos = etext.IndexOf(this.pcs.getNewline(), prevpos);
					}

					this.pcs.getEditView().Text = etext;
				}
				this.pcs.getEditView().Modified = true;
				//update the cursor location (arbitrary? maybe we should keep it in the same place).
				this.pcs.getEditView().Select(selindex + prefixTxt.Length, 0);
				pcs.getEditView().ScrollToCaret();
			}
		}

		public void EscapeSpecialChars()
		{
			int selindex = pcs.getEditView().SelectionStart;
			String seltext = pcs.getEditView().SelectedText;
			seltext = seltext.Replace("*", "**");
			seltext = seltext.Replace("-", "--");
			seltext = seltext.Replace("_", "__");
			seltext = seltext.Replace("=", "==");
			pcs.getEditView().SelectedText = seltext;
			pcs.getEditView().Modified = true;
			pcs.getEditView().SelectionStart = selindex;
		}

		public void deletePage(String pageName)
		{
			renameFile(getWikiDirPath() + pageName, WIKI_PAGE_EXTENSION, DEL_PAGE_EXTENSION);
			WikiCommonServices.ignorePageChange = true;
		}

		public void launchInsertLinkDialog()
		{
			InsertPageLink ipl = new InsertPageLink(pcs.getEditView().SelectedText);
			ipl.ShowDialog();
			ipl.Dispose();
		}

		public void launchInsertImageDialog()
		{
			InsertImage ii = new InsertImage(pcs.getEditView().SelectedText);
			ii.ShowDialog();
			ii.Dispose();
		}
		#endregion GlobalAccessibilityMethods

		/// <summary>
		/// This function takes a page search query and
		///  converts it into a more palatable data structure
		///  that is more readily consumable to the WikiParser.
		/// </summary>
		/// <param name="input">the query to parse. 
		///  All searches are prefixed by &search to distinguish from regular android browser query strings</param>
		/// <returns></returns>
		private static String[] convertSearchArgsToArray(String input, String searchdelim, String searchdelimprefix)
		{
			int argcount = 0;
			//First count the number of search terms
			while (input.IndexOf(searchdelim + argcount + "=") != -1)
			{
				argcount++;
			}

			String[] searches = new String[argcount];
			for (int i = 0; i < argcount; i++)
			{
				String searchprefix = searchdelim + i + "=";
				int searchprefixlen = searchprefix.Length;
				int sterm_start = input.IndexOf(searchprefix) + searchprefixlen;
				int sterm_end = input.IndexOf(searchdelimprefix, sterm_start);

				//Don't check for -1. If we got this far, and the prefix was found,
				//then the search end HAS to be at that point
				searches[i] = input.Substring(sterm_start, sterm_end - sterm_start);
			}
			return searches;
		}

		/**
		 * Using this method, we dynamically load preferences from the program,
		 * so that we can access preferences from static functions
		 */
		public void setPreferencesStore(PreferencesStore newprefstore)
		{
			preferences = newprefstore;
		}

		public PreferencesStore getPreferencesStore()
		{
			return preferences;
		}

		public void EnableEdits(bool en)
		{
			try
			{
				//If the mode is in edit mode, and we can't allow edits, then return to browse mode.
				if (!en && WikiCommonServices.inEditMode)
				{
					toggleGUIMode();
				}
				pcs.EnableEditControls(en);
			}
			catch (Exception)
			{
				//Fail silently if the specific user interface doesn't support write access disabling
			}
		}

		#region FileMethods
		public static void swapArrayListItems(System.Collections.IList collection, int idx1, int idx2)
		{
			//Swap Backing File
			Object temp = collection[idx1];
			collection[idx1] = collection[idx2];
			collection[idx2] = temp;
		}

		public void insertTimestamp()
		{
			if (WikiCommonServices.inEditMode)
			{
				pcs.getEditView().Focus();
				int selindex = this.pcs.getEditView().SelectionStart;

				String timestamp;
				DateTime now = DateTime.Now;
				timestamp = now.ToShortDateString() + " " + now.ToShortTimeString();
				this.pcs.getEditView().Text = this.pcs.getEditView().Text.Insert(selindex, timestamp);
				this.pcs.getEditView().Select(selindex + timestamp.Length, 0);

				this.pcs.getEditView().Modified = true;
				pcs.getEditView().ScrollToCaret();
			}
		}

		public void insertOutlookTask()
		{
			OutlookTaskCreator otc = new OutlookTaskCreator();
			DialogResult dr = otc.ShowDialog();
			if (dr == DialogResult.OK)
			{
				insertText("[[Outlook:" + otc.newTaskId + "][" + otc.newTaskDescription + "]]");
			}
			otc.Dispose();
		}

		public String GetSettingsPath()
		{
			return pcs.getSettingsPath();
		}

		public String[] getWikiPagePaths()
		{
			return getWikiPagePaths(getWikiDirPath());
		}
		public static String[] getWikiPagePaths(String wikiloc)
		{
			if (!Directory.Exists(wikiloc))
			{
				Directory.CreateDirectory(wikiloc);
			}
			return Directory.GetFiles(wikiloc, WIKI_PAGE_EXTENSION_WILDCARD);
		}

		public FileInfo[] getWikiPageFiles()
		{
			return getWikiPageFiles(getWikiDirPath());
		}

		//We'll use this method for software that requires pages be sorted by updated time
		public static FileInfo[] getWikiPageFiles(String wikiloc)
		{
			if (!Directory.Exists(wikiloc))
			{
				Directory.CreateDirectory(wikiloc);
			}
			if (fileTimeComparer == null)
			{
				fileTimeComparer = new FileWriteTimeComparer();
			}
			DirectoryInfo directoryInfo = new DirectoryInfo(wikiloc);
			FileInfo[] fileInfo = directoryInfo.GetFiles(WIKI_PAGE_EXTENSION_WILDCARD);
			Array.Sort(fileInfo, fileTimeComparer);
			return fileInfo;
		}
		#endregion

		public void LaunchFind()
		{
			FindForm ff = new FindForm(lastsearchstring,this.pcs.getEditView());
			DialogResult dr = ff.ShowDialog();
			if (dr == DialogResult.OK)
			{
				this.lastsearchstring = ff.GetSearchString();
				this.lastsearchcasematch = ff.GetMatchCase();
			}
			ff.Dispose();
		}

		public void LaunchFindNext()
		{
			if (lastsearchstring != null)
			{
				FindForm.FindNext(this.pcs.getEditView(), lastsearchstring, lastsearchcasematch);
			}
		}

		/**
		 * This function will in future become wiki specific. For now, we'll use the 
		 * override to configure the file extensions ourselves. In some future time we're
		 * likely to start caching the wiki path onto the Environment, which will allow this
		 * functionality
		 */
		public void updateFileExtension()
		{
			WikiCommonServices.WIKI_PAGE_EXTENSION = "." + preferences.getPageFileExtension();
			WikiCommonServices.WIKI_PAGE_EXTENSION_WILDCARD = "*" + WIKI_PAGE_EXTENSION;
		}

		#region Autosave
		/**
		 * Autosave methods are synched so that there is no race confition between
		 * the Autosave thread and the activity thread. Stop() must synchronously kill
		 * off any pending autosaves.
		 */
		public void initialiseAutosave()
		{
			autosaveTimer = new System.Windows.Forms.Timer();
			reloadAutosaveInterval();
			autosaveTimer.Tick += new EventHandler(autosaveTimer_Tick);
		}

		public void reloadAutosaveInterval()
		{
			accessTimer(ACCESS_INIT);
		}

		private void autosaveTimer_Tick(object sender, EventArgs e)
		{
			this.accessTimer(ACCESS_TICK);
		}

		public void startAutosaveTimer()
		{
			accessTimer(ACCESS_START);
		}

		public void stopAutosaveTimer()
		{
			accessTimer(ACCESS_STOP);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		private void accessTimer(int accesstype)
		{
			switch (accesstype)
			{
				case ACCESS_START:
					autosaveTimer.Enabled = false;//reset the autosave interval.
					autosaveTimer.Enabled = true;
					break;

				case ACCESS_STOP:
					autosaveTimer.Enabled = false;
					break;

				case ACCESS_TICK:
					if (!inEditMode)
					{
						//This shouldn't HAPPEN ever with the new mechanism being used, but as a check we'll still perform it
						return;
					}
					if (pcs.getEditView().Modified)
					{
						SetCursor(Cursors.WaitCursor);
						autosaveTimer.Enabled = false;
						savePage();
						autosaveTimer.Enabled = true;
						SetCursor(Cursors.Default);
					}
					break;
				case ACCESS_INIT:
					autosaveTimer.Interval = preferences.getAutosaveInterval() * 1000 * 60;//Min to Seconds to Miliseconds
					break;
			}
		}
		#endregion Autosave

		#region Searching
		public static String[] SearchPageNames(String searchstring)
		{
			String[] pagenames = getWCS().getWikiPagePaths();

			//First convert the string to lower case
			searchstring = searchstring.ToLowerInvariant();
			List<String> matches = new List<String>();
			//Then we'll go through and see if it's ~roughly in the searched names.
			//I'm sorry that it's so inefficient and REALLY needs work put into it.
			for (int i = 0; i < pagenames.Length; i++)
			{
				String friendlyname = getWCS().fullPathToFriendly(pagenames[i], WIKI_PAGE_EXTENSION);
				String lcpagename = friendlyname.ToLowerInvariant();
				if (lcpagename.IndexOf(searchstring) != -1)
				{
					matches.Add(friendlyname);
				}
			}
			return matches.ToArray();
		}
		#endregion Searching

		/**Finds and replaces all instances of a string within an edit*/
		public void ReplaceAll(String original, String replacement)
		{
			if (inEditMode)
			{
				int selectedStart = pcs.getEditView().SelectionStart;

				pcs.getEditView().Text =
				pcs.getEditView().Text.Replace(original, replacement);

				pcs.getEditView().Modified = true;
				pcs.getEditView().Select(selectedStart, 0);
			}
		}

		public static void SetCursor(Cursor newcursor)
		{
			Cursor.Current = newcursor;
		}

		/**
		 * Removes unwanted characters from image filenames inside wiki pages
		 * Whilst this is done in the markup parsers, it's best to expose it
		 * to the underlying program, so that we can override this behaviour on a
		 * deployment-by-deployment basis if desired]
		 */
		public static String SanitiseImageName(String pagename)
		{
			StringBuilder sb = new StringBuilder(pagename.Length);
			foreach (char c in pagename)
			{
				if (Char.IsLetterOrDigit(c))
				{
					sb.Append(c);
				}
			}
			return sb.ToString();
		}

		/**
		 * This method's purpose is to prevent filcache from overwriting the URL requested
		 * for edit mode (since it doesn't override for loads of caches, and since we can't
		 * use the native cache either)
		 */
		public String GetUniqueEditIdentifier()
		{
			return "bldwikieditpos" + uniqueEditIdentifier.ToString();
		}

		/** Increments the unique command identifier */
		public void IncrementEditIdentifier()
		{
			uniqueEditIdentifier++;
		}
		private int uniqueEditIdentifier = 0; //Used to identify the position in the file, past the current cache
		#endregion
	}
}
