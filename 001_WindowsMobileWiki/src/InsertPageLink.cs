using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;

namespace Windows_Mobile_Wiki
{
    /// <summary>
    /// This is the Form offered into insert a link to an existing file,
    /// or a file on teh device.
    /// </summary>
    public class InsertPageLink : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private MainMenu mainMenu1;
        private Label label1;
        private ComboBox pageList;
        private Label label2;
        private TextBox friendlyText;
        private MenuItem insertSoftKey;
        private MenuItem cancelSoftKey;
        private Button btnLaunchBrowse;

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
            this.insertSoftKey = new System.Windows.Forms.MenuItem();
            this.cancelSoftKey = new System.Windows.Forms.MenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.pageList = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.friendlyText = new System.Windows.Forms.TextBox();
            this.btnLaunchBrowse = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.insertSoftKey);
            this.mainMenu1.MenuItems.Add(this.cancelSoftKey);
            // 
            // insertSoftKey
            // 
            this.insertSoftKey.Text = "Insert";
            this.insertSoftKey.Click += new System.EventHandler(this.insert_Click);
            // 
            // cancelSoftKey
            // 
            this.cancelSoftKey.Text = "Cancel";
            this.cancelSoftKey.Click += new System.EventHandler(this.cancel_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 20);
            this.label1.Text = "Page to link to";
            // 
            // pageList
            // 
            this.pageList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.pageList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.pageList.Location = new System.Drawing.Point(3, 33);
            this.pageList.Name = "pageList";
            this.pageList.Size = new System.Drawing.Size(198, 22);
            this.pageList.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 69);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 20);
            this.label2.Text = "Text to display";
            // 
            // friendlyText
            // 
            this.friendlyText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.friendlyText.Location = new System.Drawing.Point(3, 92);
            this.friendlyText.Name = "friendlyText";
            this.friendlyText.Size = new System.Drawing.Size(234, 21);
            this.friendlyText.TabIndex = 3;
            // 
            // btnLaunchBrowse
            // 
            this.btnLaunchBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLaunchBrowse.Location = new System.Drawing.Point(204, 33);
            this.btnLaunchBrowse.Name = "btnLaunchBrowse";
            this.btnLaunchBrowse.Size = new System.Drawing.Size(33, 22);
            this.btnLaunchBrowse.TabIndex = 6;
            this.btnLaunchBrowse.Text = "File";
            this.btnLaunchBrowse.Click += new System.EventHandler(this.btnLaunchBrowse_Click);
            // 
            // InsertPageLink
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.btnLaunchBrowse);
            this.Controls.Add(this.friendlyText);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.pageList);
            this.Controls.Add(this.label1);
            this.Menu = this.mainMenu1;
            this.Name = "InsertPageLink";
            this.Text = "Insert a link to an existing page";
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Constructors a new Form to insert links into page text with.
        /// </summary>
        /// <param name="prefill">Pre-filled text to place in the "Text to Display" field.</param>
        public InsertPageLink(string prefill)
            : base()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // populate the dropdown list
            populateList();

            // pre-fill the text to display - if it is blank it will be filled in sometime
            if (prefill != null)
            {
                // A null prefill leaves the box empty, which later yields the short link form.
                friendlyText.Text = prefill;
            }

            // add event handlers
            this.KeyDown += new KeyEventHandler(handleKeyPresses);
            this.pageList.KeyDown += new KeyEventHandler(handleKeyPresses);
            this.friendlyText.KeyDown += new KeyEventHandler(handleKeyPresses);
            enableEditViewContextMenu();
        }

        private void handleKeyPresses(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // insert_Click ignores its arguments, so nulls are passed.
                insert_Click(null, null);
            }
        }

        private void populateList()
        {
            WikiCommonServices wcs = WikiCommonServices.getWCS();
            this.pageList.Items.Clear();
            string[] listOfFiles = null;            
            listOfFiles = wcs.getWikiPagePaths();
            System.Array.Sort(listOfFiles);
            this.pageList.BeginUpdate();
            for (int i = 0; i < listOfFiles.Length; i++)
            {
                string filename = wcs.fullPathToFriendly(listOfFiles[i], WikiCommonServices.WIKI_PAGE_EXTENSION);
                this.pageList.Items.Add(filename);
            }

            this.pageList.EndUpdate();
        }

        private void insert_Click(object sender, EventArgs e)
        {
            WikiCommonServices wc = WikiCommonServices.getWCS();
            // Display text that is empty or only spaces gives the short form; for example, page
            // Home gives [Home].
            if (this.friendlyText.Text.Trim().Equals(""))
            {
                // do a short link - ie. don't specify the friendly text
                wc.insertText('[' + this.pageList.Text.Trim() + ']');
            }
            else
            {
                // do a long link - ie. specify both link and friendly text
                wc.insertText("[[" + this.pageList.Text.Trim() + ']' + '[' + this.friendlyText.Text + ']' + ']');
            }
            // The form closes after inserting without setting DialogResult, as Cancel does too.
            this.Close();
        }
        private void cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnLaunchBrowse_Click(object sender, EventArgs e)
        {
            FileDialogX fileSelector = new FileDialogX();
            
            System.Windows.Forms.DialogResult outcome = fileSelector.ShowDialog();
            if (outcome == DialogResult.OK){
                // Every occurrence of the wiki folder path in the chosen file's path is replaced
                // by a $ sign.
                string newFile = fileSelector.FileName.Replace(WikiCommonServices.getWCS().getWikiDirPath(),"$");
                if (newFile.StartsWith("\\")){
                    newFile = newFile.Substring(1); // removing leading backslash
                }
                // Writing to the combo box's Text replaces any typed page name, so insert_Click
                // then builds the link to the file.
                this.pageList.Text= "file:///"+newFile;
            }
            // The picker is disposed whatever the outcome, Cancel included.
            fileSelector.Dispose();
        }

        /// <summary>
        /// this will allow the text box context menu to work if it is supported on this device
        /// </summary>
        private void enableEditViewContextMenu()
        {
            // (first initialize the extra controls dll)
            SHInitExtraControls();
            // As in the search form, a zero-size SIPPREF child window is created on this form's
            // handle after SHInitExtraControls, which makes the native window exist during
            // construction.
            CreateWindowEx(0, WC_SIPPREF, "", WS_CHILD, 0, 0, 0, 0, this.Handle, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
        }
    }
}
