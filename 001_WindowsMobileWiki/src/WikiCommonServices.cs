using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;

namespace Windows_Mobile_Wiki
{
    class WikiCommonServices
    {
        public static bool inEditMode = false;
        private static int cursorLocation = -1;

        private string newPageName = "homepage";
        private string newPageFile = "homepage";
        private readonly string[] IMG_FILEEXTS = new string[]{"*.gif","*.jpg","*.bmp","*.png"};   //Supported image types (extensions) - what about *.jpeg?

        private string lastsearchstring;
        private bool lastsearchcasematch;
        
        private string[] searchStrings = null;

        private string wikiDirPath;

        private const string VERSION_NUM = "3.4.12";

        public const string APP_NAME = "bLADE Wiki";

        public const string DEL_PAGE_EXTENSION = ".del";
        public static string WIKI_PAGE_EXTENSION = ".txt";
        public static string WIKI_PAGE_EXTENSION_WILDCARD = "*.txt";

        public const string TEMPLATE_FILENAME = "template.mod";
        public static string templateText = "";

        public static bool ignorePageChange = true;  //Because it decides when to add back onto the stack...

        private static Stack<string> backStack = new Stack<string>();
        private static Stack<string> forwardStack = new Stack<string>();

        private static WikiCommonServices singleton = null;

        private static PreferencesStore preferences = null;

        private const string ENCRYPTEDFLAG_FILENAME = ".wikidataenc";

        public bool IsCurrentWikiLocationEncrypted;

        private static char[] ANCHOR_PREFIX_CHARS = new char[] { ' ', '+' };

        private CryptoStreamFactory cryptoStreamGenerator;

        private IWikiCode pcs;

        private System.Windows.Forms.Timer autosaveTimer = null;

        public const string SEARCH_URI_LABEL = "search";
        public const string SEARCH_URI_DELIMITER = "&search";
        public const string SEARCH_URI_DELIMITER_ALT = "%26search";
        public const string SEARCH_URI_DELIMIM_PREFIX = "&";
        public const string SEARCH_URI_DELIMIM_PREFIX_ALT = "%26";
        public const string WIKILOCATION_URI_DELIMITER = "%7C";

        public const char WIKI_TAG_OPEN_LINK = '[';
        public const char WIKI_TAG_CLOSE_LINK = ']';

        public const string EMPTY_STRING = "";

        private const int ACCESS_STOP = 0;
        private const int ACCESS_START = 1;
        private const int ACCESS_TICK = 2;
        private const int ACCESS_INIT = 3;

        public WikiCommonServices(IWikiCode platformSpecificHelper)
        {
            this.pcs = platformSpecificHelper;
            singleton = this;
        }

        /// <summary>
        /// Converts a url-encoded version of a page file name to its 
        /// original form
        /// </summary>
        /// <param name="pagename">The page file name</param>
        /// <returns>The page file name with special URL characters restored</returns>
        public static string getFriendlyName(string pagename)
        {
            //we don't want '+' turned to space here because '+' can be both the space sign and an actual '+'
            pagename = Uri.UnescapeDataString(pagename);
            return pagename;
        }

        /// <summary>
        /// Converts a page name to a version of a page file name
        /// </summary>
        /// <param name="pagename">The page file name</param>
        /// <returns>The page file name with special URL characters escaped</returns>
        public static string getUnfriendlyName(string pagename)
        {            
            pagename = Uri.EscapeDataString(pagename);
            pagename = EscapeDataString(pagename);
            return pagename;
        }

        public static string EscapeDataString(string pagename)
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

        public static string removeExtension(string original, string extension)
        {
            int extstart = original.LastIndexOf(extension);
            if (extstart != -1)
            {
                original = original.Remove(extstart, extension.Length);
            }
            return original;
        }

        /// <summary>
        /// Toggles between Editing and Viewing modes of the program
        /// </summary>
        public void toggleGUIMode()
        {
            toggleGUIMode(true);
        }

        /// <summary>
        /// Toggles between Editing and Viewing modes of the program, optionally saving changes made in Editor mode to Viewer mode
        /// </summary>
        /// <param name="savechanges">Whether or not to persist changes made in Editor mode</param>
        public void toggleGUIMode(bool savechanges)
        {
            if (inEditMode)
            {
                //We're going to view-mode
                stopAutosaveTimer();
                cursorLocation = pcs.getEditView().SelectionStart;
                if (savechanges)
                {
                    savePage();
                    
                    //We must ignore the next page change because we already know what the page is that we're viewing
                    ignorePageChange = true;

                    //Now change the browser's page
                    pcs.getBrowseView().Url = new Uri(pcs.getWebpagePathWithoutId() + newPageName);
                }
                pcs.enableGUIControls(false);
                pcs.getBrowseView().Focus();
                inEditMode = false;
            }
            else
            {
                //We're going to edit mode, unless the page cannot be read
                if (!openInEditor())
                {
                    return;
                }

                //Get the cursor back into the last location it was at
                if (cursorLocation == -1)
                { //Just set it to the end of the document
                    if (pcs.getEditView().Text.Length != 0)
                    {
                        cursorLocation = pcs.getEditView().Text.Length - pcs.getNewline().Length;
                    }
                    if (cursorLocation < 0)
                    {
                        cursorLocation = 0;
                    }
                }
                pcs.getEditView().Select(cursorLocation, 0);

                pcs.enableGUIControls(true);
                pcs.getEditView().Focus();

                //GUI thinks we're in edit mode now
                inEditMode = true;

                if (preferences.isAutoSaveEnabled())
                {
                    startAutosaveTimer();
                }
            }

        }

        /// <summary>
        /// Gets the full path to the directory where wiki pages are stored
        /// </summary>
        /// <returns>The full path to the wiki directory</returns>
        public string getWikiDirPath()
        {
            return wikiDirPath;
        }

        /// <summary>
        /// Sets the wiki directory path to the specified path
        /// </summary>
        /// <param name="newPath">The full path to the new wiki directory</param>
        public void setWikiDirPath(string newPath)
        {
            this.wikiDirPath = newPath;
            
            //Drop out any crypto generator we might have had, ready to create a new one for this wiki
            if (cryptoStreamGenerator != null)
                cryptoStreamGenerator.Close();  //This will wipe the password - otherwise we'd use it as the default
            cryptoStreamGenerator = null;
            
            //Figure out if we're encrypted
            IsCurrentWikiLocationEncrypted = File.Exists(wikiDirPath + Path.DirectorySeparatorChar + ENCRYPTEDFLAG_FILENAME);

            loadTemplate();
            backStack = new Stack<string>(); //wipe the backwards history
            forwardStack = new Stack<string>();
            pcs.canGoBackwards(false); //can't go anywhere else yet
            pcs.canGoForward(false);
            ignorePageChange = true;  //because of all that we're just wiped
            pcs.wikiLocationChanged(newPath);
        }

        /// <summary>
        /// Creates a CryptoStreamFactory using a password prompted for by the OS
        /// </summary>
        /// <returns>true if we successfully got a stream generator, false otherwise</returns>
        private bool CreateCryptoGenerator()
        {
            bool success = true;
            PasswordPrompt prompt = new PasswordPrompt(getWikiDirPath());
            DialogResult res = prompt.ShowDialog();
            if (res == DialogResult.OK)
            {
                cryptoStreamGenerator = new CryptoStreamFactory(prompt.Password);
            }
            else
            {
                cryptoStreamGenerator = null;
                success = false;
            }
            prompt.Dispose();
            return success;
        }

        /// <summary>
        /// Returns the correct kind of TextWriter for the current setup,
        /// i.e. (plain or encrypted)
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public StreamWriter GetPageWriter(string path)
        {
            if (IsCurrentWikiLocationEncrypted)
            {
                bool okay = true;
                if (cryptoStreamGenerator == null) //prompt for decryption
                {
                    okay = CreateCryptoGenerator();
                }
                if (okay) //get the crypto stream we want
                {
                    return cryptoStreamGenerator.CreateEncrypterStream(path);
                }
            }
            //Else, fall back here and return the default case
            return new StreamWriter(path);
        }

        /// <summary>
        /// Automatically uses the correct close semantics for the crypto stream,
        /// if appropriate
        /// </summary>
        /// <param name="sw"></param>
        public void ClosePageWriter(StreamWriter sw)
        {
            if (IsCurrentWikiLocationEncrypted)
            {
                if (cryptoStreamGenerator != null)
                    cryptoStreamGenerator.CloseEncryptor();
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

        /// <summary>
        /// Returns the correct kind of TextReader for the current setup,
        /// i.e. (plain or encrypted)
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public StreamReader GetPageReader(string path)
        {
            if (IsCurrentWikiLocationEncrypted)
            {
                bool okay = true;
                if (cryptoStreamGenerator == null) //prompt for decryption
                {
                    okay = CreateCryptoGenerator();
                }
                if (okay)
                {
                    StreamReader reader = cryptoStreamGenerator.CreateDecrypterStream(path);
                    if (reader != null)
                    {
                        EnableEdits(true);
                        return reader;
                    }
                    //else user gave incorrect password - fall back to unencrypted view of text...
                    EnableEdits(false);
                    MessageBox.Show("Incorrect password. Pages will be displayed in their encrypted form, but edits will be disabled to prevent corruption. " + pcs.getNewline()
                        + "If you want to try again, you can re-select this wiki location from the menu", APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
                else
                {
                    EnableEdits(false);
                    MessageBox.Show("Failed to create crypto generator. Edits will be disabled", APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
            }
            else
                EnableEdits(true);


            return new StreamReader(path);
        }

        /// <summary>
        /// Automatically uses the right close semantics for the crypto stream if
        /// appropriate
        /// </summary>
        /// <param name="sr"></param>
        public void ClosePageReader(StreamReader sr)
        {
            if (IsCurrentWikiLocationEncrypted)
            {
                if (cryptoStreamGenerator != null)
                    cryptoStreamGenerator.CloseDecryptor();
                else
                    sr.Close();
            }
            else
                sr.Close();
        }

        /// <summary>
        /// Encrypt a wiki location from a plaintext form. Bit of a pain - have to
        /// extract all content, overwrite it in the files.
        /// </summary>
        public void EncryptWikiLocation()
        {
            bool okay = true;
            if (cryptoStreamGenerator == null) //prompt for decryption
            {
                okay = CreateCryptoGenerator();
            }
            if (okay)
            {
                List<string> successfulEncryptions = new List<string>();
                List<string> allPages = new List<string>(this.getWikiPagePaths());
                allPages.AddRange(Directory.GetFiles(this.getWikiDirPath(), "*" + WikiCommonServices.DEL_PAGE_EXTENSION));
                foreach (string path in allPages) //this includes .del, too
                {
                    bool retry = true;
                    while (retry)
                    {
                        retry = false;
                        bool success = EncryptFile(path);
                        if (!success) //file not encrypted because of an error
                        {
                            DialogResult res = MessageBox.Show("Failed to encrypt " + path, APP_NAME, MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button3);
                            if (res == DialogResult.Abort)
                            {
                                //Un-encrypt the ones we encrypted successfully
                                MessageBox.Show("Pages that were successfully encrypted so far will now be decrypted...", APP_NAME);
                                foreach (string successfulpath in successfulEncryptions)
                                {
                                    if (!DecryptFile(successfulpath))
                                    {
                                        MessageBox.Show("Unable to decrypt " + successfulpath, APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                    }
                                }
                                //drop out of this encryption
                                string filepath = wikiDirPath + Path.DirectorySeparatorChar + ENCRYPTEDFLAG_FILENAME;
                                if (File.Exists(filepath))
                                {
                                    File.Delete(filepath);
                                }
                                IsCurrentWikiLocationEncrypted = false;
                                return;
                            }
                            else if (res == DialogResult.Retry)
                            {
                                retry = true; //try this file again
                            }
                            //else, the user selected to skip this page
                        }
                        else //add this path to the list of successfully encrypted paths
                            successfulEncryptions.Add(path);
                    }
                }
                //Finished encrypting... create our flag file
                File.Create(wikiDirPath + Path.DirectorySeparatorChar + ENCRYPTEDFLAG_FILENAME).Close();
                IsCurrentWikiLocationEncrypted = true;
            }
            else
            {
                MessageBox.Show("Encryption cancelled. Wiki location left unencrypted.", APP_NAME);
                //still left unencrypted - remove the flag file in case it's in there 
                string filepath = wikiDirPath + Path.DirectorySeparatorChar + ENCRYPTEDFLAG_FILENAME;
                if (File.Exists(filepath))
                {
                    File.Delete(filepath);
                }
                IsCurrentWikiLocationEncrypted = false;
            }
        }

        /// <summary>
        /// Encrypt and rewrite all content in a single file. Prompt for a password if not already input
        /// </summary>
        /// <param name="path"></param>
        /// <returns>false if no password could be obtained</returns>
        private bool EncryptFile(string path)
        {
            if (cryptoStreamGenerator == null)
            {
                //no password - prompt
                if (!CreateCryptoGenerator())
                {
                    //failed to prompt
                    return false;
                }
            }

            StreamReader reader = new StreamReader(path);
            string content = reader.ReadToEnd();
            reader.Close();
            StreamWriter writer = cryptoStreamGenerator.CreateEncrypterStream(path);
            writer.Write(content);
            writer.Flush();
            cryptoStreamGenerator.CloseEncryptor();

            return true;
        }

        /// <summary>
        /// Decrypt and rewrite all content in a single file. Prompt for a password if not already input.
        /// </summary>
        /// <param name="path"></param>
        /// <returns>false if no password could be obtained or the file could not be decrypted</returns>
        private bool DecryptFile(string path)
        {
            if (cryptoStreamGenerator == null)
            {
                //no password - prompt
                if (!CreateCryptoGenerator())
                {
                    //failed to prompt
                    return false;
                }
            }

            StreamReader reader = cryptoStreamGenerator.CreateDecrypterStream(path);
            if (reader == null) //something went wrong
                return false;

            string content = reader.ReadToEnd();
            cryptoStreamGenerator.CloseDecryptor();
            StreamWriter writer = new StreamWriter(path);
            writer.Write(content);
            writer.Flush();
            writer.Close();

            return true;
        }

        /// <summary>
        /// Decrypt a wiki location from an encrypted form. Bit of a pain - have to
        /// extract all content, overwrite it in the files.
        /// </summary>
        public void UnencryptWikiLocation()
        {
            bool okay = true;
            if (cryptoStreamGenerator == null) //prompt for decryption
            {
                okay = CreateCryptoGenerator();
            }
            if (okay)
            {
                List<string> successfulDecryptions = new List<string>();
                List<string> allPages = new List<string>(this.getWikiPagePaths());
                allPages.AddRange(Directory.GetFiles(this.getWikiDirPath(), "*" + WikiCommonServices.DEL_PAGE_EXTENSION));
                foreach (string path in allPages) //this includes .del, too
                {
                    bool retry = true;
                    while (retry)
                    {
                        retry = false;
                        bool success = DecryptFile(path);
                        if (!success) //file not decrypted because of an error
                        {
                            DialogResult res = MessageBox.Show("Failed to decrypt " + path, APP_NAME, MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button3);
                            if (res == DialogResult.Abort)
                            {
                                //Re-encrypt the ones we decrypted successfully
                                MessageBox.Show("Pages that were successfully decrypted so far will now be re-encrypted...", APP_NAME);
                                foreach (string successfulpath in successfulDecryptions)
                                {
                                    if (!EncryptFile(successfulpath))
                                    {
                                        MessageBox.Show("Unable to encrypt " + successfulpath, APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                    }
                                }
                                //still encrypted - create the flag file if necessary
                                File.Create(wikiDirPath + Path.DirectorySeparatorChar + ENCRYPTEDFLAG_FILENAME).Close();
                                IsCurrentWikiLocationEncrypted = true;
                                return;
                            }
                            else if (res == DialogResult.Retry)
                            {
                                retry = true; //try this file again
                            }
                            //else, the user selected to skip this page
                        }
                        else //add this path to the list of successfully decrypted paths
                            successfulDecryptions.Add(path);
                    }
                }
                //Finished decrypting... drop the flag file
                File.Delete(wikiDirPath + Path.DirectorySeparatorChar + ENCRYPTEDFLAG_FILENAME);
                IsCurrentWikiLocationEncrypted = false;
                //might as well drop out of prompting ability here - now plain text only
                cryptoStreamGenerator.Close();
                cryptoStreamGenerator = null;
                return;
            }
            else
            {
                MessageBox.Show("Decryption cancelled. Wiki location left encrypted.", APP_NAME);
                //everything should still be encrypted - so just re-apply the flag file in case it's gone
                File.Create(wikiDirPath + Path.DirectorySeparatorChar + ENCRYPTEDFLAG_FILENAME).Close();
                IsCurrentWikiLocationEncrypted = true;
            }
        }

        /// <summary>
        /// Shows the current page in the native browser
        /// </summary>
        public void showPageInExternalBrowser()
        {
            System.Diagnostics.Process.Start(pcs.getWebpagePath(), "");
        }

        /// <summary>
        /// Generates the HTML file for the current page and makes it
        /// ready to view in a browser
        /// </summary>
        public void openInBrowser()
        {
            StreamWriter sw;
            sw = new StreamWriter(pcs.getWebpagePath());
            sw.Write(WikiMarkupParser.parseWikiPage(newPageFile, preferences, pcs, -1, searchStrings, WikiMarkupParser.EXPORT_OFF));
            sw.Flush();
            sw.Close();
        }

        /// <summary>
        /// Exports the currently being viewed page as a standalone HTML
        /// file.
        /// </summary>
        public void exportSinglePage()
        {
            FileDialogX fd = new FileDialogX();
            fd.AllowNewFiles = true;
            string filename = getFriendlyName(getCurrentPageName());
            //common sense as illegal chars do not throw exceptions
            foreach (char c in Path.GetInvalidPathChars()) {
                filename = filename.Replace(c, ' ');
            }
            //at least on Win32
            filename = filename.Replace(':', ' ');
            
            fd.FileName = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal)
                + Path.DirectorySeparatorChar + filename + ".html";
            DialogResult res = fd.ShowDialog();

            if (res == DialogResult.OK)
            {
                SetCursor(Cursors.WaitCursor);
                string exportFilename = fd.FileName;
                string basedir = getBaseDir(exportFilename);
                if (!Directory.Exists(basedir))
                {
                    Directory.CreateDirectory(basedir);
                }

                //copy across any image files used

                StreamReader sr = GetPageReader(newPageFile);
                string pagetext = sr.ReadToEnd();
                ClosePageReader(sr); //stream no longer needed

                foreach (string ext in IMG_FILEEXTS)
                {
                    string[] imgfiles = pcs.GetFiles(getWikiDirPath(), ext);
                    foreach (string imgfile in imgfiles)
                    {
                        //relative path from wiki root to pass image file
                        string relpath = imgfile.Replace(getWikiDirPath(), "");

                        //if this file path is referenced in the text, copy it across...
                        if (pagetext.IndexOf(relpath.Replace(Path.DirectorySeparatorChar, '\\').TrimStart('\\')) != -1)
                        {
                            try
                            {
                                Directory.CreateDirectory(Path.GetDirectoryName(basedir + relpath));
                                File.Copy(imgfile, basedir + relpath, true);
                            }
                            catch (Exception e)
                            {
                                MessageBox.Show("Failed to export " + relpath + " (" + e.Message + ")", "ERROR");
                            }
                        }
                    }
                }
                //get hold of the smileys as well if necessary
                if (getPreferencesStore().areSmileysEnabled())
                {
                    string smileysrc = pcs.getInstallPath() + @"\smileys\";
                    if (pagetext.IndexOf(":-)") != -1)
                    {
                        if (File.Exists(smileysrc + "happy.gif"))
                            File.Copy(smileysrc + "happy.gif", basedir + @"\happy.gif", true);
                    }
                    if (pagetext.IndexOf(":-(") != -1)
                    {
                        if (File.Exists(smileysrc + "sad.gif"))
                            File.Copy(smileysrc + "sad.gif", basedir + @"\sad.gif", true);
                    }
                    if (pagetext.IndexOf(":-D") != -1)
                    {
                        if (File.Exists(smileysrc + "grin.gif"))
                            File.Copy(smileysrc + "grin.gif", basedir + @"\grin.gif", true);
                    }
                    if (pagetext.IndexOf(":-O") != -1)
                    {
                        if (File.Exists(smileysrc + "shock.gif"))
                            File.Copy(smileysrc + "shock.gif", basedir + @"\shock.gif", true);
                    }
                    if (pagetext.IndexOf(":-P") != -1)
                    {
                        if (File.Exists(smileysrc + "tongue.gif"))
                            File.Copy(smileysrc + "tongue.gif", basedir + @"\tongue.gif", true);
                    }
                }

                StreamWriter sw; //don't use GetPageWriter because it's an export...
                sw = new StreamWriter(exportFilename);
                sw.Write(WikiMarkupParser.parseWikiPage(newPageFile, preferences, pcs, -1, searchStrings, WikiMarkupParser.EXPORT_SINGLEPAGE));
                sw.Flush();
                sw.Close();
                SetCursor(Cursors.Default);
            }
        }




        /// <summary>
        /// This is called when the browser decides it wants to navigate to a new page. This can include
        /// clicking a user link, browse back or forward, typing in the URL etc... All contained within navigatecontext.
        /// </summary>
        /// <param name="sender">The object that wishes to change the page</param>
        /// <param name="e">Context of the navigation. Contains the destination URL in e.Url</param>
        public void handlePageChange(object sender, WebBrowserNavigatingEventArgs e)
        {
            SetCursor(Cursors.WaitCursor);

            if (e.Url.IsFile)
            {
                //Push back-stack forward if appropriate
                if (ignorePageChange)
                {
                    ignorePageChange = false;
                }
                else
                {
                    backStack.Push(newPageName);
                    pcs.canGoBackwards(true);
                    forwardStack.Clear();
                    pcs.canGoForward(false);
                }

                //Which page do we have to render?
                //First, get the argument data here...
                string pagename = e.Url.AbsolutePath + e.Url.Query.Replace("?", "%3F");
                int querystart = pagename.IndexOf("%3Fid=");
                if (querystart == -1) //default to homepage
                {
                    pagename = "homepage";
                    searchStrings = new string[0]; //no search
                }
                else //get the parameters from the ?id format
                {
                    pagename = pagename.Substring(querystart + 6);
                    if (pagename.Length == 0)
                    {
                        SetCursor(Cursors.Default);
                        return;
                    }
                    string delim = SEARCH_URI_DELIMITER_ALT; //defaulting to get it...
                    string delimprefix = SEARCH_URI_DELIMIM_PREFIX_ALT;

                    int searchstart = pagename.IndexOf(SEARCH_URI_DELIMITER_ALT);
                    if (searchstart == -1) //try a native string...
                    {
                        searchstart = pagename.IndexOf(SEARCH_URI_DELIMITER);
                        delim = SEARCH_URI_DELIMITER;
                        delimprefix = SEARCH_URI_DELIMIM_PREFIX;
                    }
                    if (searchstart == -1) //still -1, so fall back entirely...
                    {
                        searchStrings = new string[0]; //no search
                    }
                    else //we have a search string to process as well
                    {
                        string searchargs = pagename.Substring(searchstart);
                        pagename = pagename.Substring(0, searchstart);
                        searchStrings = convertSearchArgsToArray(searchargs, delim, delimprefix);
                    }

                    pagename = EscapeDataString(pagename);
                }
                if (!pagename.Equals(""))
                {
                    newPageName = pagename;
                }

                //check for a request to change wiki before proceding with a page change
                int wikiLocationDelim = newPageName.IndexOf(WikiCommonServices.WIKILOCATION_URI_DELIMITER);
                if (wikiLocationDelim > 0) //it's included
                {
                    //have a look at the location we want
                    string friendlyWiki = newPageName.Substring(0, wikiLocationDelim);
                    string newPage = newPageName.Substring(wikiLocationDelim + WikiCommonServices.WIKILOCATION_URI_DELIMITER.Length);

                    friendlyWiki = getFriendlyName(friendlyWiki);
                    //then check it's known - if not, this link was from an older session
                    friendlyWiki = preferences.ConvertShortnameToWikilocation(friendlyWiki);
                    if (friendlyWiki != null)
                    {
                        //new wiki - change all data structures
                        setWikiDirPath(friendlyWiki);
                        //don't ignore the change - the page must be shown on the new wiki
                        ignorePageChange = false;
                    }
                    //else leave things as they are and go to the wrong place...

                    //reset the newPageName (will be non-null as we got this variable correctly, even though the wiki may have changed
                    newPageName = newPage;
                }
                try
                {
                    pcs.updateTitleBar(WikiCommonServices.getFriendlyName(newPageName) + " - " + APP_NAME);
                }
                catch (UriFormatException) //seems to be thrown somewhere inside the call above on a SmartPhone...
                {
                    //we need to stop us piling into a load more uri navigations...
                    e.Cancel = true;
                    goHome();
                    return;
                }


                newPageFile = wikiDirPath + newPageName + WikiCommonServices.WIKI_PAGE_EXTENSION;
                if (!System.IO.File.Exists(newPageFile))
                {
                    pcs.createNewPage(newPageFile, newPageName, templateText);
                }
                openInBrowser();

                //Figure out whether we should remember this back position...
                if (backStack.Count > 0)
                {
                    string prevpage = backStack.Peek();
                    if (!prevpage.Equals(newPageName)) //remember back
                    {
                        cursorLocation = -1;
                    }
                }
            }
            else //It's an external page URL, so open externally
            {
                e.Cancel = true;
                System.Diagnostics.Process.Start(e.Url.ToString(), "");
            }
            SetCursor(Cursors.Default);
        }


        public void loadTemplate()
        {
            try
            {
                StreamReader sr = new StreamReader(wikiDirPath + TEMPLATE_FILENAME);
                templateText = sr.ReadToEnd();
                sr.Close();
            }
            catch (System.IO.FileNotFoundException)
            {
                templateText = "";
            }
            catch (DirectoryNotFoundException)
            {
                //new wiki path set - this will become the wiki when we're ready...
                templateText = "";
            }
        }


        /// <summary>
        /// Saves any changes in from the wikiTextBox view back to the page file
        /// </summary>
        public void savePage()
        {
            if (pcs.getEditView().Modified)
            {

                if (preferences.isArchivingEnabled() && File.Exists(newPageFile))
                {
                    //Check whether to archive the file...
                    DateTime modifyplus = (File.GetLastWriteTime(newPageFile)).Add(preferences.getArchiveInterval());
                    int compare = modifyplus.CompareTo(DateTime.Now);
                    if (compare < 0) //file is too old!
                    {
                        renameFile(getWikiDirPath() + newPageName, WikiCommonServices.WIKI_PAGE_EXTENSION, WikiCommonServices.DEL_PAGE_EXTENSION);
                    }
                }

                StreamWriter sw = GetPageWriter(newPageFile);
                sw.Write(pcs.getEditView().Text);
                ClosePageWriter(sw);
            }
        }

        /// <summary>
        /// Reads in the current page file, and sets wikiTextBox's text to it
        /// </summary>
        /// <returns>false if the page could not be read</returns>
        public bool openInEditor()
        {
            try
            {
                StreamReader sr = GetPageReader(newPageFile);
                pcs.getEditView().Text = sr.ReadToEnd();
                ClosePageReader(sr);
                return true;
            }
            catch (Exception e)
            { //Presumably an invalid page...
                MessageBox.Show("Failed to open " + getFriendlyName(newPageName) + " for editing (" + e.Message + ")", "ERROR");
                return false;
            }
        }

        /// <summary>
        /// Creates the needed structures to work with the wiki store
        /// </summary>
        public void initialiseStore()
        {
            if (!System.IO.Directory.Exists(wikiDirPath))
            {
                System.IO.Directory.CreateDirectory(wikiDirPath);
            }
        }

        public string getVersionNumber()
        {
            return VERSION_NUM;
        }

        /// <summary>
        /// Undoes a character in the editor view
        /// </summary>
        public void doUndo()
        {
            if (inEditMode)
            {
                pcs.getEditView().Undo();
            }
        }

        /// <summary>
        /// Clears the history of pages, shutting all the back and forward views down
        /// </summary>
        public void resetHistory()
        {
            backStack.Clear();
            forwardStack.Clear();
        }

        /// <summary>
        /// Load the previous page
        /// </summary>
        public void goBack()
        {
            if (inEditMode)
            {
                toggleGUIMode();
            }
            if (!ignorePageChange)
            {
                forwardStack.Push(newPageName);
                pcs.canGoForward(true);
                ignorePageChange = true;
            }
            string currpage = backStack.Pop();
            goToPage(currpage);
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
            pcs.canGoBackwards(canGoBack());
        }

        /// <summary>
        /// Load the next page
        /// </summary>
        public void goForward()
        {
            if (inEditMode)
            {
                toggleGUIMode();
            }
            backStack.Push(newPageName);
            pcs.canGoBackwards(true);

            string currpage = forwardStack.Pop();
            ignorePageChange = true;
            goToPage(currpage);

            resetForwardControls();
        }

        /// <summary>
        /// Disables forward controls if appropriate
        /// </summary>
        public void resetForwardControls()
        {
            if (forwardStack.Count == 0)
            {
                pcs.canGoForward(false);
                return;
            }
            pcs.canGoForward(true);
        }

        /// <summary>
        /// Load the home page
        /// </summary>
        public void goHome()
        {
            if (inEditMode)
            {
                toggleGUIMode();
            }
            //Don't stick the home page on either stack!
            pcs.getBrowseView().Url = pcs.getHomePage();
        }

        /// <summary>
        /// Load the specified page
        /// </summary>
        public void goToPage(string pagename)
        {
            if (inEditMode)
            {
                toggleGUIMode();
            }
            pcs.getBrowseView().Url = new Uri(pcs.getWebpagePathWithoutId() + pagename);
        }

        /// <summary>
        /// Load the specified page with additional arguments (currently it's just used for internal search searching)
        /// </summary>
        /// <param name="pagename"></param>
        /// <param name="args"></param>
        public void goToPage(string pagename, string args)
        {
            if (inEditMode)
            {
                toggleGUIMode();
            }
            pcs.getBrowseView().Url = new Uri(pcs.getWebpagePathWithoutId() + pagename + "&" + args);
        }

        /// <summary>
        /// Examines the wiki, find references to this page, and adds them as a hanging bullet list
        /// </summary>
        public void generateBacklinks()
        {
            //In this case, the string needs to contain some user-visible text...
            try
            {
                string searchstring = WIKI_TAG_OPEN_LINK + getFriendlyName(getCurrentPageName()) + WIKI_TAG_CLOSE_LINK;
                string[] all = getWikiPagePaths();
                //Sort array so it's listed ascending order
                Array.Sort(all);
                StringBuilder backlinkstring = new StringBuilder();
                foreach (string curr in all)
                {
                    StreamReader sr = GetPageReader(curr);
                    string filetext = sr.ReadToEnd();
                    ClosePageReader(sr);

                    if (filetext.IndexOf(searchstring, StringComparison.CurrentCultureIgnoreCase) != -1)
                    {
                        string basefile = getBaseFileName(curr);
                        backlinkstring.Append("- " + WIKI_TAG_OPEN_LINK);   //Hanging bullet point
                        backlinkstring.Append(getFriendlyName(basefile));
                        backlinkstring.Append(WIKI_TAG_CLOSE_LINK);
                        backlinkstring.Append(pcs.getNewline());
                    }
                }
                pcs.getEditView().SelectedText = backlinkstring.ToString();
                pcs.getEditView().Modified = true;
            }
            catch (Exception)
            {
                //couldn't parse link successfully
            }
        }

        /// <summary>
        /// Generates a list of all pages in the wiki and embeds them in the current document at the current co-ordinates
        /// </summary>
        public void generateIndex()
        {
            try
            {
                string[] all = this.getWikiPagePaths();

                Array.Sort(all);
                StringBuilder indexstring = new StringBuilder();
                for (int i = 0; i < all.Length; i++)
                {
                    string basefile = getBaseFileName(all[i]);
                    indexstring.Append("- " + WIKI_TAG_OPEN_LINK);  //Hanging bullet point
                    indexstring.Append(getFriendlyName(basefile));
                    indexstring.Append(WIKI_TAG_CLOSE_LINK);
                    indexstring.Append(pcs.getNewline());
                }

                //Insert the string at the current editor location

                pcs.getEditView().SelectedText = indexstring.ToString();

                //mark the page as dirty...
                pcs.getEditView().Modified = true;
            }
            catch (Exception)
            {
                //Couldn't create the file or something - so do nothing
            }
        }

        public static string GenerateIndexMarkup(string wikiDirPath)
        {
            //Temp index that'll be binned anyway
            StreamWriter sw = getWCS().GetPageWriter(".tmp.index.bld");
            try
            {
                string[] all = getWikiPagePaths(wikiDirPath);
                Array.Sort(all);
                for (int i = 0; i < all.Length; i++)
                {
                    string basefile = getBaseFileName(all[i]);
                    sw.Write("- " + WIKI_TAG_OPEN_LINK);   //Hanging bullet point
                    sw.Write(getFriendlyName(basefile));
                    sw.Write(WIKI_TAG_CLOSE_LINK);
                    sw.Write("\r\n");
                }
            }
            catch (Exception)
            {
            }
            getWCS().ClosePageWriter(sw);
            return ".tmp.index.bld";
        }

        /// <summary>
        /// Generates a list of all anchors in the current page and embeds them in the current document at the current co-ordinates
        /// </summary>
        public void GenerateAnchorsList()
        {
            StringReader sr = new StringReader(pcs.getEditView().Text);
            StringBuilder currstring = new StringBuilder();
            string workstring = null;
            while ((workstring = sr.ReadLine()) != null)
            {
                string tabs = "";
                if (workstring.StartsWith("+"))
                {
                    if (workstring.StartsWith("++++++"))
                        tabs = "------";
                    else if (workstring.StartsWith("+++++"))
                        tabs = "-----";
                    else if (workstring.StartsWith("++++"))
                        tabs = "----";
                    else if (workstring.StartsWith("+++"))
                        tabs = "---";
                    else if (workstring.StartsWith("++"))
                        tabs = "--";
                    else
                        tabs = "-";

                    workstring = workstring.TrimStart(ANCHOR_PREFIX_CHARS);
                    workstring = workstring.Trim();
                    currstring.Append(tabs);
                    currstring.Append("[#");
                    currstring.Append(workstring);
                    currstring.Append("]");
                    currstring.Append(pcs.getNewline());
                }
            }
            pcs.getEditView().SelectedText = currstring.ToString();
            //mark the page as dirty...
            pcs.getEditView().Modified = true;
        }

        public static string GenerateAnchorsListMarkup(string pagepath)
        {
            StreamReader sr = getWCS().GetPageReader(pagepath);
            StreamWriter sw = getWCS().GetPageWriter(".tmp.anchors.bld");
            string workstring = null;
            while ((workstring = sr.ReadLine()) != null)
            {
                string tabs = "";
                if (workstring.StartsWith("+"))
                {
                    if (workstring.StartsWith("++++++"))
                        tabs = "------";
                    else if (workstring.StartsWith("+++++"))
                        tabs = "-----";
                    else if (workstring.StartsWith("++++"))
                        tabs = "----";
                    else if (workstring.StartsWith("+++"))
                        tabs = "---";
                    else if (workstring.StartsWith("++"))
                        tabs = "--";
                    else
                        tabs = "-";
                  
                    workstring = workstring.TrimStart(ANCHOR_PREFIX_CHARS);
                    workstring = workstring.Trim();
                    sw.Write(tabs);
                    sw.Write("[#");
                    sw.Write(workstring);
                    sw.Write("]");
                    sw.Write("\r\n");
                }
            }
            getWCS().ClosePageReader(sr);
            getWCS().ClosePageWriter(sw);
            return ".tmp.anchors.bld";
        }

        /// <summary>
        /// Generates an ordered list of backlinks to current page
        /// </summary>
        public static string GenerateBacklinksMarkup(WikiCommonServices wcs, string destpagename)
        {
            //In this case, the string needs to contain some user-visible text...
            StreamWriter sw = getWCS().GetPageWriter(".tmp.backlinks.bld");
            try
            {
                string searchstring = WIKI_TAG_OPEN_LINK + getFriendlyName(destpagename) + WIKI_TAG_CLOSE_LINK;
                string[] all = getWikiPagePaths(wcs.getWikiDirPath());
                //Sort array so it's listed ascending order
                Array.Sort(all);
                foreach (string curr in all)
                {
                    StreamReader sr = wcs.GetPageReader(curr);
                    string filetext = sr.ReadToEnd();
                    wcs.ClosePageReader(sr);

                    if (filetext.IndexOf(searchstring, StringComparison.CurrentCultureIgnoreCase) != -1)
                    {
                        string basefile = getBaseFileName(curr);
                        sw.Write("- " + WIKI_TAG_OPEN_LINK);   //Hanging bullet point
                        sw.Write(getFriendlyName(basefile));
                        sw.Write(WIKI_TAG_CLOSE_LINK);
                        sw.Write("\r\n");
                    }
                }
            }
            catch (Exception)
            {
            }
            getWCS().ClosePageWriter(sw);
            return ".tmp.backlinks.bld";
        }

        public static WikiCommonServices getWCS()
        {
            return singleton;
        }

        /// <summary>
        /// Registers common event handlers that each platform-specific class requires
        /// </summary>
        public void registerCommonListeners()
        {
            pcs.getEditView().KeyDown += new KeyEventHandler(pcs.handleKeyPresses);
        }

        public float getEditorCurrentFontSize()
        {
            return pcs.getEditView().Font.Size;
        }

        /// <summary>
        /// Set the editor's font size
        /// </summary>
        /// <param name="fontSize"></param>
        public void setEditorFontSize(float fontSize)
        {
            Font fnt = new Font(pcs.getEditView().Font.Name, fontSize, pcs.getEditView().Font.Style);
            pcs.getEditView().Font = fnt;
            getPreferencesStore().setEditorZoomLevel(fontSize);
        }

        public string getCurrentPageName()
        {
            return newPageName;
        }

        public string getCurrentPageFile()
        {
            return newPageFile;
        }

        /// <summary>
        /// Generates the base file name (no path / extension) of a full path
        /// </summary>
        /// <param name="fullpath"></param>
        /// <returns></returns>
        public static String getBaseFileName(String fullpath)
        {
            return System.IO.Path.GetFileNameWithoutExtension(fullpath);
        }

        /// <summary>
        /// Generates the base directory of a full path
        /// </summary>
        /// <param name="fullpath"></param>
        /// <returns></returns>
        public static string getBaseDir(string fullpath)
        {
            int slashpos = fullpath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
            string basedir = fullpath.Substring(0, slashpos + 1);
            return basedir;
        }

        public static string GenerateTimestamp()
        {
            string month, day, hour, min, sec, result;
            DateTime now = DateTime.Now; // read once, so that all parts are of the same moment

            month = (now.Month).ToString();
            if ((now.Month) < 10)
            {
                month = "0" + month;
            }
            day = (now.Day).ToString();
            if ((now.Day) < 10)
            {
                day = "0" + day;
            }
            hour = (now.Hour).ToString();
            if ((now.Hour) < 10)
            {
                hour = "0" + hour;
            }
            min = (now.Minute).ToString();
            if ((now.Minute) < 10)
            {
                min = "0" + min;
            }
            sec = (now.Second).ToString();
            if ((now.Second) < 10)
            {
                sec = "0" + sec;
            }

            result = now.Year.ToString() + month + day + hour + min + sec;

            return result;

        }

        public static void renameFile(string basename, string extensionBefore, string extensionAfter)
        {
            if (File.Exists(basename + extensionBefore))
            { //Move the old one away...
                if (File.Exists(basename + extensionAfter))
                { //Need to timestamp an old one
                    string timestamp = GenerateTimestamp();

                    File.Move(basename + extensionAfter, basename + "_" + timestamp + extensionAfter);
                }
                File.Move(basename + extensionBefore, basename + extensionAfter);
            }
        }

        public static void movePage(string pageName, string locationBefore, string locationAfter)
        {
            string filename = getUnfriendlyName(pageName); //it needs to be a valid filename...
            if (File.Exists(locationBefore + filename + WIKI_PAGE_EXTENSION))
            {
                if (File.Exists(locationAfter + filename + WIKI_PAGE_EXTENSION))
                {
                    //clash in new location
                    pseudoDeletePage(pageName, locationAfter); //move away the old one...there's archived page support now...
                }

                File.Move(locationBefore + filename + WIKI_PAGE_EXTENSION, locationAfter + filename + WIKI_PAGE_EXTENSION);
            }
        }

        /// <summary>
        /// Page deletion. Works in the current wiki location...
        /// </summary>
        /// <param name="pageName"></param>
        public static void pseudoDeletePage(string pageName)
        {
            pseudoDeletePage(pageName, getWCS().getWikiDirPath());
        }

        /// <summary>
        /// Page deletion in the given wiki location
        /// </summary>
        /// <param name="pageName"></param>
        public static void pseudoDeletePage(string pageName, string pageLocation)
        {
            pageName = getUnfriendlyName(pageName); //it needs to be a valid filename...
            string filepath = pageLocation + pageName;
            renameFile(filepath, WIKI_PAGE_EXTENSION, DEL_PAGE_EXTENSION);
        }

        /// <summary>
        /// Merely a convenience method to save doing things like this in the future
        /// </summary>
        /// <param name="pageName"></param>
        public static void restorePseudoDeletedPage(string pageName)
        {
            pageName = getUnfriendlyName(pageName);
            pageName = getWCS().getWikiDirPath() + pageName;
            renameFile(pageName, DEL_PAGE_EXTENSION, WIKI_PAGE_EXTENSION);
        }

        /// <summary>
        /// Convert a file path to its human-readable page name, with special
        /// characters unescaped and the extension removed.
        /// </summary>
        /// <param name="path">Path of file to convert (name is extracted)</param>
        /// <returns>The human-readable name</returns>
        public string fullPathToFriendly(string path, string extension)
        {
            path = getBaseFileName(path); //strip off the excess path
            path = getFriendlyName(path); //unescape special characters
            path = removeExtension(path, extension); //remove the extension (e.g. .bld)
            return path;
        }

        /// <summary>
        /// Convert human name, in URL safe form (no file extension) with all special characters to
        /// its absolute path to the file.
        /// </summary>
        /// <param name="name">Name of file</param>
        /// <returns>The absolute path to the file in the wiki</returns>
        public string friendlyNameToFullPath(string name, string extension)
        {
            name = getUnfriendlyName(name);
            name = name + extension;
            name = getWCS().getWikiDirPath() + name;
            return name;
        }

        /// <summary>
        /// Inserts text at the current cursor or selection point, replacing whatever
        /// selection is there
        /// </summary>
        /// <param name="newtext"></param>
        public void insertText(string newtext)
        {
            if (inEditMode)
            {
                pcs.getEditView().SelectedText = newtext;
                //mark the page as dirty...
                pcs.getEditView().Modified = true;
                pcs.getEditView().Focus();
            }
        }

        /// <summary>
        /// Inserts text around the current cursor or selection point
        /// </summary>
        /// <param name="newtagpair"></param>
        public void insertTag(string newtagpair)
        {

            if (inEditMode)
            {

                pcs.getEditView().Focus();

                //Cursor position
                int linkStart = pcs.getEditView().SelectionStart;
                int selLen = 0;
                if (pcs.getEditView().SelectionLength == 0)
                { //No selection - just drop the tag in
                    pcs.getEditView().Text = pcs.getEditView().Text.Insert(linkStart, newtagpair);
                    //Put the cursor between the two halves of the tag
                    pcs.getEditView().SelectionStart = linkStart + (newtagpair.Length / 2);
                }
                else
                { //There's a selection to work around
                    string newtext = pcs.getEditView().Text;
                    selLen = pcs.getEditView().SelectionLength;
                    //Start with the back bit
                    newtext = newtext.Insert(linkStart + selLen, newtagpair.Substring(newtagpair.Length / 2));
                    //Followed inevitably by the front
                    newtext = newtext.Insert(linkStart, newtagpair.Substring(0, newtagpair.Length / 2));
                    pcs.getEditView().Text = newtext;

                    //grab from start, hop over match and back bit of tag
                    pcs.getEditView().Select(linkStart + selLen + newtagpair.Length, 0);
                }

                //mark the page as dirty...
                pcs.getEditView().Modified = true;
                pcs.getEditView().ScrollToCaret();
            }
        }

        /// <summary>
        /// Inserts a full line at the cursor location prefixed with the text supplied
        /// </summary>
        /// <param name="prefixTxt"></param>
        public void prefixLine(string prefixTxt)
        {

            if (inEditMode)
            {

                pcs.getEditView().Focus();
                //Cursor position
                int linkStart = pcs.getEditView().SelectionStart;
                int linkEnd = linkStart + pcs.getEditView().SelectedText.Length;
                if (pcs.getEditView().SelectionStart == pcs.getEditView().Text.Length)
                { //Special case when we're on the last line :-(
                    pcs.getEditView().Text += prefixTxt;
                }
                else
                {
                    int linelen = pcs.getNewline().Length;
                    pcs.getEditView().Focus();
                    string workstring = pcs.getEditView().Text;
                    //Let's walk to the right line
                    int pos = -linelen;   //so that the first step leaves it on 0
                    int last = pos;
                    while (pos < linkStart)
                    {
                        last = pos;
                        pos = workstring.IndexOf(pcs.getNewline(),
                            last + linelen);
                        if (pos == -1)
                        {
                            break;
                        }
                    }
                    //last has the index of the previous newline, so step past it to the line's beginning
                    int goodposn = last + linelen;
                    //Stop it going too far...
                    if (goodposn >= workstring.Length)
                    {
                        goodposn = workstring.Length - pcs.getNewline().Length;
                    }
                    if (goodposn < 0)
                    {
                        goodposn = 0;
                    }
                    //Insert the prefix, which moves the selection's end
                    workstring = workstring.Insert(goodposn, prefixTxt);
                    linkEnd += prefixTxt.Length;

                    pos = workstring.IndexOf(pcs.getNewline(),
                        goodposn + prefixTxt.Length);
                    //Do it for all lines that are a part of the selection
                    while (pos < linkEnd)
                    {
                        if (pos == -1)
                        {
                            break;
                        }
                        pos += linelen;
                        workstring = workstring.Insert(pos, prefixTxt);
                        linkEnd += prefixTxt.Length;
                        pos = workstring.IndexOf(pcs.getNewline(), pos); //because pos will contain the new chars

                    }

                    pcs.getEditView().Text = workstring;
                }
                //mark the page as dirty...
                pcs.getEditView().Modified = true;
                pcs.getEditView().Select(linkStart + prefixTxt.Length, 0);
                pcs.getEditView().ScrollToCaret();
            }
        }

        public void EscapeSpecialChars()
        {
            int start = pcs.getEditView().SelectionStart;
            string text = pcs.getEditView().SelectedText;
            //Blindly double the characters. This way it escapes
            //odd-numbered occurrences of a run, and applying it again
            //simply doubles them once more.
            text = text.Replace("*", "**");
            text = text.Replace("-", "--");
            text = text.Replace("_", "__");
            text = text.Replace("=", "==");
            pcs.getEditView().SelectedText = text;
            pcs.getEditView().Modified = true;
            pcs.getEditView().SelectionStart = start;
        }

        /// <summary>
        /// Convert the named file to a deleted version
        /// </summary>
        /// <param name="pageName">Name of the file to convert in Editing mode</param>
        public void deletePage(string pageName)
        {
            renameFile(getWikiDirPath() + pageName, WIKI_PAGE_EXTENSION, DEL_PAGE_EXTENSION);
            ignorePageChange = true;
        }

        /// <summary>
        /// Launches the dialog to insert a page link
        /// </summary>
        public void launchInsertLinkDialog()
        {
            InsertPageLink ipl = new InsertPageLink(pcs.getEditView().SelectedText);
            //form will not return until the user has made a decision
            ipl.ShowDialog();
            ipl.Dispose();
        }

        public void launchInsertImageDialog()
        {
            InsertImage ii = new InsertImage(pcs.getEditView().SelectedText);
            //form will not return until the user has made a decision
            ii.ShowDialog();
            ii.Dispose();
        }

        private static string[] convertSearchArgsToArray(string input, string searchdelim, string searchdelimprefix)
        {
            int count = 0;
            while (input.IndexOf(searchdelim + (count++) + "=") != -1) ;
            count--;

            string[] results = new string[count];
            for (int i = 0; i < count; i++)
            {
                string searchprefix = searchdelim + i + "=";
                int len = searchprefix.Length;
                int start = input.IndexOf(searchprefix) + len;
                int end = input.IndexOf(searchdelimprefix, start);
                results[i] = input.Substring(start, end - start);
            }
            return results;
        }


        /// <summary>
        /// Sets the store for the wiki's programmable preferences
        /// </summary>
        /// <param name="newprefstore">The new preferences store</param>
        public void setPreferencesStore(PreferencesStore newprefstore)
        {
            preferences = newprefstore;
        }

        /// <summary>
        /// Grab the programmable preferences set for the wiki
        /// </summary>
        /// <returns>The preferences store</returns>
        public PreferencesStore getPreferencesStore()
        {
            return preferences;
        }

        /// <summary>
        /// Toggles the ability to edit the wiki
        /// </summary>
        /// <param name="en">true for allow, false for deny</param>
        public void EnableEdits(bool en)
        {
            if (!en && inEditMode)
            {
                //In edit mode, and asked to switch to lock-down mode. Give them a chance to save the file, and then pull 'em back to safety
                toggleGUIMode();
            }
            pcs.EnableEditControls(en);
        }

        /// <summary>
        /// Swaps two items of a list
        /// </summary>
        /// <param name="collection">The list to work on</param>
        /// <param name="idx1">Index of the first item</param>
        /// <param name="idx2">Index of the second item</param>
        public static void swapArrayListItems(IList collection, int idx1, int idx2)
        {
            Object temp = collection[idx1];
            collection[idx1] = collection[idx2];
            collection[idx2] = temp;
        }

        /// <summary>
        /// Inserts a timestamp at the current cursor point
        /// </summary>
        public void insertTimestamp()
        {
            if (inEditMode)
            {
                pcs.getEditView().Focus();
                //Cursor position
                int timestampStart = pcs.getEditView().SelectionStart;
                DateTime now = DateTime.Now;
                string timestamp = now.ToShortDateString() + " " + now.ToShortTimeString();
                pcs.getEditView().Text = pcs.getEditView().Text.Insert(timestampStart, timestamp);
                pcs.getEditView().Select(timestampStart + timestamp.Length, 0);
                //mark the page as dirty...
                pcs.getEditView().Modified = true;
                pcs.getEditView().ScrollToCaret();
            }
        }

        public string GetSettingsPath()
        {
            return pcs.getSettingsPath();
        }

        public string[] getWikiPagePaths()
        {
            return getWikiPagePaths(getWikiDirPath());
        }

        public static string[] getWikiPagePaths(string wikiloc)
        {
            if (!Directory.Exists(wikiloc))
            {
                Directory.CreateDirectory(wikiloc);
            }
            return Directory.GetFiles(wikiloc, WIKI_PAGE_EXTENSION_WILDCARD);
        }

        public void LaunchFind()
        {
            FindForm f = new FindForm(lastsearchstring, pcs.getEditView());
            DialogResult found = f.ShowDialog();
            if (found == DialogResult.OK)
            {
                lastsearchstring = f.GetSearchString();
                lastsearchcasematch = f.GetMatchCase();
            }
            f.Dispose();
        }

        public void LaunchFindNext()
        {
            if (lastsearchstring != null)
            {
                FindForm.FindNext(pcs.getEditView(), lastsearchstring, lastsearchcasematch);
            }
        }

        public void updateFileExtension()
        {
            WIKI_PAGE_EXTENSION = "." + preferences.getPageFileExtension();
            WIKI_PAGE_EXTENSION_WILDCARD = "*" + WIKI_PAGE_EXTENSION;
        }

        /// <summary>
        /// Don't call this until the preferences have been set
        /// </summary>
        public void initialiseAutosave()
        {
            autosaveTimer = new System.Windows.Forms.Timer();

            //Load the interval
            reloadAutosaveInterval();

            autosaveTimer.Tick += new EventHandler(autosaveTimer_Tick);
        }

        public void reloadAutosaveInterval()
        {
            accessTimer(ACCESS_INIT);
        }

        /// <summary>
        /// This is what is called when the timer expires. 
        /// </summary>
        private void autosaveTimer_Tick(Object sender, EventArgs e)
        {
            accessTimer(ACCESS_TICK);
        }

        public void startAutosaveTimer()
        {
            accessTimer(ACCESS_START);
        }

        public void stopAutosaveTimer()
        {
            accessTimer(ACCESS_STOP);
        }

        /// <summary>
        /// This shouldn't be public because of the guards that it 
        /// may have to keep up, though since it has to be shared by 
        /// two threads (timer management and the save thread) I'm exposing
        /// public API functions for these 'access types'.
        /// </summary>
        /// <param name="accesstype"></param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void accessTimer(int accesstype)
        {
            switch (accesstype)
            {
                case ACCESS_START:
                    //(Re)start the countdown...
                    autosaveTimer.Enabled = false;
                    autosaveTimer.Enabled = true;
                    break;
                case ACCESS_STOP:
                    autosaveTimer.Enabled = false;
                    break;
                case ACCESS_TICK:
                    //only worry about saving in edit mode with changes...
                    if (inEditMode && pcs.getEditView().Modified)
                    {
                        SetCursor(Cursors.WaitCursor);
                        //This thread can stop ticking until resave is done...
                        autosaveTimer.Enabled = false;

                        savePage();

                        //Now start ticking again
                        autosaveTimer.Enabled = true;
                        SetCursor(Cursors.Default);
                    }
                    break;
                case ACCESS_INIT:
                    autosaveTimer.Interval = preferences.getAutosaveInterval() * 1000 * 60; //getAutoSaveInterval returns minutes
                    //Don't touch the timer's 'enabled' state...
                    break;
            }
        }

        /// <summary>
        /// Replaces all occurences of original with replacement (case-sensitive).
        /// </summary>
        /// <param name="original"></param>
        /// <param name="replacement"></param>
        public void ReplaceAll(string original, string replacement)
        {
            if (inEditMode)
            {
                int curpos = pcs.getEditView().SelectionStart;
                pcs.getEditView().Text = pcs.getEditView().Text.Replace(original, replacement);
                pcs.getEditView().Modified = true;
                pcs.getEditView().Select(curpos, 0); //this'll scroll into the right place if it's beyond the current window
            }
        }

        /// <summary>
        /// Named by the linked parser for its edit-position anchor. This edition passes the parser
        /// a cursorLocation of -1, so it places no anchor and never calls this.
        /// </summary>
        public string GetUniqueEditIdentifier()
        {
            return EMPTY_STRING;
        }

        /// <summary>
        /// Sets the app cursor to the specified cursor form.
        /// On desktop the cursor automatically reverts to the default when it changes control;
        /// on the device it won't, so provide a static convenience method to do it for us.
        /// </summary>
        /// <param name="newcursor"></param>
        public static void SetCursor(System.Windows.Forms.Cursor newcursor)
        {
            System.Windows.Forms.Cursor.Current = newcursor;
        }

        /// <summary>
        /// Removes all characters that are not letters/digits
        /// </summary>
        /// <returns></returns>
        public static string SanitiseImageName(string pagename)
        {
            StringBuilder sb = new StringBuilder(pagename.Length);
            foreach (char c in pagename)
            {
                if (Char.IsLetterOrDigit(c))
                    sb.Append(c);
            }
            return sb.ToString();
        }
    }
}
