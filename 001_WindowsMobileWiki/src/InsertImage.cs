/*
 * Inserts an image link into the page being edited, built from a path typed or picked with a file
 * browser. When the picked file lies outside the current wiki folder it is copied into an imgs
 * subfolder, and the text box gets a path relative to the wiki folder. Insert, or Enter, wraps the
 * text box contents in image markup and hands it to WikiCommonServices.insertText before closing.
 * The confirmation label shows only when the last browse copied a file.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;          // DllImport
using System.IO;

namespace Windows_Mobile_Wiki
{
    public class InsertImage : Form
    {
        #region Windows Form Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.MenuItem insertSoftKey;
        private System.Windows.Forms.MenuItem cancelSoftKey;
        private System.Windows.Forms.Button btnLaunchBrowse;
        private System.Windows.Forms.TextBox txtImageName;
        private System.Windows.Forms.Label lblImageCopyConfirm;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InsertImage));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.insertSoftKey = new System.Windows.Forms.MenuItem();
            this.cancelSoftKey = new System.Windows.Forms.MenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.btnLaunchBrowse = new System.Windows.Forms.Button();
            this.txtImageName = new System.Windows.Forms.TextBox();
            this.lblImageCopyConfirm = new System.Windows.Forms.Label();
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
            this.label1.Size = new System.Drawing.Size(172, 20);
            this.label1.Text = "Image to include:";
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
            // txtImageName
            // 
            this.txtImageName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtImageName.Location = new System.Drawing.Point(3, 33);
            this.txtImageName.Name = "txtImageName";
            this.txtImageName.Size = new System.Drawing.Size(195, 21);
            this.txtImageName.TabIndex = 9;
            // 
            // lblImageCopyConfirm
            // 
            this.lblImageCopyConfirm.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblImageCopyConfirm.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Italic);
            this.lblImageCopyConfirm.Location = new System.Drawing.Point(3, 93);
            this.lblImageCopyConfirm.Name = "lblImageCopyConfirm";
            this.lblImageCopyConfirm.Size = new System.Drawing.Size(234, 63);
            this.lblImageCopyConfirm.Text = "Image has been copied to the \'imgs\' folder in the current wiki location";
            this.lblImageCopyConfirm.Visible = false;
            // 
            // InsertImage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.lblImageCopyConfirm);
            this.Controls.Add(this.txtImageName);
            this.Controls.Add(this.btnLaunchBrowse);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu1;
            this.Name = "InsertImage";
            this.Text = "Insert an image";
            this.ResumeLayout(false);
        }
        #endregion Windows Form Designer generated code

        #region Code to activate 'Edit > SIP' menu

        /// <summary>
        /// Registers the extra shell control classes; it must run before CreateWindowEx creates the
        /// SIPPREF window.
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
        /// Window class of the child created in enableEditViewContextMenu, which controls the input
        /// panel for this form's edit box.
        /// </summary>
        private static readonly string WC_SIPPREF = "SIPPREF";
        private static readonly uint WS_CHILD = 0x40000000;

        #endregion

        #region Form code

        /// <summary>
        /// A null prefill leaves the box empty; any other value is shown as is.
        /// </summary>
        public InsertImage(string prefill)
        {
            InitializeComponent();

            if (prefill != null)
            {
                txtImageName.Text = prefill;
            }

            // Enter is caught on both the form and the text box, so it triggers insert wherever
            // focus is.
            this.KeyDown += new KeyEventHandler(this.handleKeyPresses);
            txtImageName.KeyDown += new KeyEventHandler(this.handleKeyPresses);

            enableEditViewContextMenu();
        }

        private void handleKeyPresses(Object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                insert_Click(null, null);
            }
        }

        private void insert_Click(object sender, EventArgs e)
        {
            WikiCommonServices wcs = WikiCommonServices.getWCS(); 
            // The trimmed text is wrapped as [$...$], e.g. imgs\cat.jpg becomes [$imgs\cat.jpg$];
            // an empty box still inserts the markers with nothing between them.
            wcs.insertText("[" + "$" + txtImageName.Text.Trim() + "$" + "]");
            Close();
        }

        private void cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnLaunchBrowse_Click(object sender, EventArgs e)
        {
            // reset
            lblImageCopyConfirm.Visible = false;

            // browse
            string curDirectory = WikiCommonServices.getWCS().getWikiDirPath().Replace('\\', Path.DirectorySeparatorChar).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            FileDialogX fileBrowser = new FileDialogX();
            DialogResult result = fileBrowser.ShowDialog();
            if (result == DialogResult.OK)
            {
                string fileSelected = fileBrowser.FileName;
                // Prefix test only: a file whose path starts with the wiki folder path is treated
                // as already inside the wiki and is not copied.
                if (!(fileSelected.StartsWith(curDirectory)))
                {
                    // copy file to appropriate location
                    string locnToCopy = curDirectory + System.IO.Path.DirectorySeparatorChar + "imgs" + System.IO.Path.DirectorySeparatorChar;
                    if (!(Directory.Exists(locnToCopy)))
                    {
                        Directory.CreateDirectory(locnToCopy);
                    }

                    try
                    {
                        // File.Copy without overwrite throws if imgs already holds a file of that
                        // name. On any exception fileSelected keeps the full selected path and the
                        // label stays hidden.
                        File.Copy(fileSelected, locnToCopy + Path.GetFileName(fileSelected));
                        // The link uses a path relative to the wiki folder, e.g. imgs\cat.jpg.
                        fileSelected = "imgs" + "\\" + Path.GetFileName(fileSelected);
                        lblImageCopyConfirm.Visible = true;
                    }
                    catch (Exception ex)
                    { }
                }
                else
                {
                    // Removes the wiki folder path to leave a relative path: with folder \Wiki\
                    // and file \Wiki\pics\a.jpg the result is pics\a.jpg.
                    fileSelected = fileSelected.Replace(curDirectory, "").Replace(Path.DirectorySeparatorChar, '\\');
                }

                // update form
                txtImageName.Text = fileSelected;
            }
            // Disposed whether or not a file was chosen.
            fileBrowser.Dispose();
        }

        private void enableEditViewContextMenu()
        {
            SHInitExtraControls();

            // Zero size and child style keep the SIPPREF window invisible; it needs only to exist
            // as a child of this form.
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
