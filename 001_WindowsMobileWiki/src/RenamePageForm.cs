/*
 * Lets the user choose a new name for the open wiki page, then carries out the rename when the
 * caller asks for it. The form itself only validates: OK checks the typed name against the wiki
 * folder, stores the accepted name and folder, sets okayToRename and closes. The caller then reads
 * okayToRename and calls performRename. performRename rewrites links in every page file and in the
 * shared template text, moves the page file and opens the renamed page. Names are kept in friendly
 * form and passed through getUnfriendlyName wherever a file name is built.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;          // DllImport
using System.IO;

namespace Windows_Mobile_Wiki
{
    public class RenamePageForm : Form
    {
        #region Windows Form Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem btnOK;
        private System.Windows.Forms.MenuItem btnCancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtNewPageName;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.btnOK = new System.Windows.Forms.MenuItem();
            this.btnCancel = new System.Windows.Forms.MenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.txtNewPageName = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.btnOK);
            this.mainMenu1.MenuItems.Add(this.btnCancel);
            // 
            // btnOK
            // 
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 20);
            this.label1.Text = "New page name:";
            // 
            // txtNewPageName
            // 
            this.txtNewPageName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNewPageName.Location = new System.Drawing.Point(3, 33);
            this.txtNewPageName.Name = "txtNewPageName";
            this.txtNewPageName.Size = new System.Drawing.Size(234, 21);
            this.txtNewPageName.TabIndex = 1;
            // 
            // RenamePageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.txtNewPageName);
            this.Controls.Add(this.label1);
            this.KeyPreview = true;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "RenamePageForm";
            this.Text = "Rename the current page";
            this.ResumeLayout(false);
        }
        #endregion Windows Form Designer generated code

        #region Code to activate 'Edit > SIP' menu

        /// <summary>
        /// SHInitExtraControls registers the extra shell control classes, so it must run before
        /// CreateWindowEx can create a window of the SIPPREF class.
        /// </summary>
        [DllImport("aygshell.dll")]
        private static extern int SHInitExtraControls();

        [DllImport("coredll.dll")]
        private static extern IntPtr CreateWindowEx(uint dwExStyle,
                                                    string lpClassName,
                                                    string lpWindowName,
                                                    uint dwStyle,
                                                    int x, int y,
                                                    int nWidth, int nHeight,
                                                    IntPtr hWndParent,
                                                    IntPtr hMenu,
                                                    IntPtr hInstance,
                                                    IntPtr lpParam);

        /// <summary>
        /// Window class name passed to CreateWindowEx; a child window of this class, given the form
        /// as parent, controls the input panel for the form's edit boxes.
        /// </summary>
        private static readonly string WC_SIPPREF = "SIPPREF";
        private static readonly uint WS_CHILD = 0x40000000;

        #endregion

        #region Form code
        /// <summary>
        /// Field initialisers run before the constructor body, so this captures the friendly name
        /// of whatever page is current when the form is constructed; performRename later renames
        /// this name, not the page current at that time.
        /// </summary>
        private string openPageName = WikiCommonServices.getFriendlyName(WikiCommonServices.getWCS().getCurrentPageName());
        /// <summary>
        /// Set only by btnOK_Click after validation succeeds, so both stay empty unless
        /// okayToRename is true.
        /// </summary>
        private string validatedNewname = "";
        private string validatedDir = "";

        /// <summary>
        /// Read by the caller after the dialog closes; performRename should run only when this is
        /// true, because it relies on the validated fields.
        /// </summary>
        public bool okayToRename = false;

        public RenamePageForm()
        {
            InitializeComponent();

            // Pre-fills the box with the current name, fully selected, so typing replaces it
            // outright.
            txtNewPageName.Text = openPageName;
            txtNewPageName.SelectAll();
            txtNewPageName.KeyDown += new KeyEventHandler(txtNewPageName_KeyDown);

            enableEditViewContextMenu();
        }

        /// <summary>
        /// Enter in the text box acts like the OK soft key, including the same validation.
        /// </summary>
        private void txtNewPageName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                btnOK_Click(null, null);
            }
        }
       
        /// <summary>
        /// Shows an error box and returns false on the first failed check, in order: bad path
        /// characters, existing file, then each forbidden page-name character.
        /// </summary>
        private bool validateNewPageName(string newPageName, string directory)
        {
            // The file path uses the unfriendly form of the name, so the clash and path checks
            // test the actual file name the rename would create.
            string newPagePath = directory + "\\" + WikiCommonServices.getUnfriendlyName(newPageName) + WikiCommonServices.WIKI_PAGE_EXTENSION;

            try
            {
                // The result is discarded; the call serves only to throw for a path containing
                // characters the file system rejects.
                string checkbadFilePath = Path.GetDirectoryName(newPagePath);
            }
            catch (Exception exc)
            {
                MessageBox.Show("Page has not been renamed ('" + newPageName + "' contains invalid characters)", "Error");
                return false;
            }

            // A clash with any existing page file rejects the name, including one that differs
            // from the typed text only once converted by getUnfriendlyName.
            if (File.Exists(newPagePath))
            {
                MessageBox.Show("Page has not been renamed (page name '" + WikiCommonServices.getUnfriendlyName(newPageName) + "' already in use)", "Error");
                return false;
            }            

            // check for invalid pagename chars - notes: the directory check above catches a lot of these as well
            //                                             invalid chars are ( [, ? ,*, :, <, >... etc) and forward-slash (used for links between pages)
            for (int i = 0; i < WikiMarkupParser.INVALID_PAGENAME_CHARS.Length; i++)
            {
                char charToCheck = WikiMarkupParser.INVALID_PAGENAME_CHARS[i];
                // This check runs on the friendly name as typed, so a character that
                // getUnfriendlyName would convert is still rejected.
                if (newPageName.IndexOf(charToCheck) != -1)
                {
                    MessageBox.Show("Page has not been renamed because '" + charToCheck + "' cannot be used in the page name", "Error");
                    return false;
                }
            }
            
            return true;
        }

        /// <summary>
        /// Links are rewritten everywhere before the file is moved, so if reading or writing any
        /// page throws, the page file still has its old name.
        /// </summary>
        private void renamePage(string currentPageName, string newPageName, string directory)
        {
            // Link strings are built from the friendly names before they are converted below, so
            // page text is matched in the form users write. For example, renaming Home to Start
            // turns [Home] into [Start] and [^Home] into [^Start].
            string wikiBraceCurPage = "[" + currentPageName + "]";
            string notWikiBraceCurPage = "[^" + currentPageName + "]";

            string wikiBraceNewPage = "[" + newPageName + "]";
            string notWikiBraceNewPage = "[^" + newPageName + "]";

            WikiCommonServices wcs = WikiCommonServices.getWCS();
            // From here on both names are file names, used only to build the paths for File.Move.
            currentPageName = WikiCommonServices.getUnfriendlyName(currentPageName);
            newPageName = WikiCommonServices.getUnfriendlyName(newPageName);

            // get list of pages
            string[] allPages = Directory.GetFiles(directory, WikiCommonServices.WIKI_PAGE_EXTENSION_WILDCARD);

            // read through them looking for all instances of old pageName and changing as necessary
            for (int i = 0; i < allPages.Length; i++)
            {
                if (!(allPages[i].Equals(currentPageName)))
                {
                    // get the data
                    StreamReader reader = wcs.GetPageReader(allPages[i]);
                    // Each file is read completely and its reader closed before a writer is opened
                    // on the same path, so one file is never held open for reading and writing at
                    // once.
                    string data = reader.ReadToEnd();
                    wcs.ClosePageReader(reader);

                    // update it as necessary
                    data = data.Replace(wikiBraceCurPage, wikiBraceNewPage);
                    data = data.Replace(notWikiBraceCurPage, notWikiBraceNewPage);

                    // write it - forcing an overwrite of the file
                    StreamWriter writer = wcs.GetPageWriter(allPages[i]);
                    writer.Write(data);
                    wcs.ClosePageWriter(writer);
                }
            }

            // update template
            WikiCommonServices.templateText = WikiCommonServices.templateText.Replace(wikiBraceCurPage, wikiBraceNewPage);
            WikiCommonServices.templateText = WikiCommonServices.templateText.Replace(notWikiBraceCurPage, notWikiBraceNewPage);
            
            // write out modified template
            StreamWriter mtplWriter = new StreamWriter(wcs.getWikiDirPath() + WikiCommonServices.TEMPLATE_FILENAME);
            mtplWriter.Write(WikiCommonServices.templateText); mtplWriter.Flush(); mtplWriter.Close();

            // change pagename
            File.Move(directory + "\\" + currentPageName + WikiCommonServices.WIKI_PAGE_EXTENSION, directory + "\\" + newPageName + WikiCommonServices.WIKI_PAGE_EXTENSION);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Removes a trailing page extension, validates against the current wiki folder and only
        /// then records the result and closes; a failed check leaves the dialog open for another
        /// try.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string newPageName = txtNewPageName.Text;

            // if user accidently specified '.wiki' extension then remove it
            if (newPageName.EndsWith(WikiCommonServices.WIKI_PAGE_EXTENSION))
            {
                // Cuts off exactly the extension's length, so Notes followed by the page extension
                // becomes Notes.
                newPageName = newPageName.Substring(0, newPageName.Length - WikiCommonServices.WIKI_PAGE_EXTENSION.Length);
            }

            string dir = WikiCommonServices.getWCS().getWikiDirPath();
            if (validateNewPageName(newPageName, dir))
            {
                okayToRename = true;
                validatedNewname = newPageName;
                validatedDir = dir;
                this.Close();
            }
        }

        /// <summary>
        /// Must follow a successful OK, since it uses validatedNewname and validatedDir; the wait
        /// cursor is shown while every page file is rewritten.
        /// </summary>
        public void performRename()
        {
            Cursor.Current = Cursors.WaitCursor;
            WikiCommonServices wcs = WikiCommonServices.getWCS();
            // Set before the rename and navigation so that the page change they cause is treated
            // differently from an ordinary one.
            WikiCommonServices.ignorePageChange = true;
            this.renamePage(openPageName, validatedNewname, validatedDir);
            // don't perform a save as the current page is moved as part of the rename page operation
            wcs.goToPage(validatedNewname);
            Cursor.Current = Cursors.Default;
        }

        private void enableEditViewContextMenu()
        {
            SHInitExtraControls();

            // Zero size and child style make the SIPPREF window invisible; it only needs to exist
            // as a child of this form's handle.
            CreateWindowEx(0,
                           WC_SIPPREF,
                           "",
                           WS_CHILD,
                           0, 0, 0, 0,
                           this.Handle,
                           IntPtr.Zero,
                           IntPtr.Zero,
                           IntPtr.Zero);
        }
        #endregion
    }
}
