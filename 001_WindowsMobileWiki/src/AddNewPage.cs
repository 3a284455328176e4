/*
 * Asks for the name of a new page. OK refuses an empty name and a name holding a character that
 * page names cannot hold, as RenamePageForm does; otherwise it closes with DialogResult.OK. The
 * caller reads getNewPageName and goes to that page, and the navigation creates it from the
 * template.
 */
using System;
using System.Windows.Forms;

namespace Windows_Mobile_Wiki
{
    public class AddNewPage : Form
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
            // AddNewPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.txtNewPageName);
            this.Controls.Add(this.label1);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "AddNewPage";
            this.Text = "Create a new page";
            this.ResumeLayout(false);
        }
        #endregion Windows Form Designer generated code

        #region Form code
        public AddNewPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The name as typed; the caller trims it.
        /// </summary>
        public string getNewPageName()
        {
            return txtNewPageName.Text;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// An empty name leaves the dialog open; a forbidden character shows an error box and
        /// leaves it open for another try.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string newPageName = txtNewPageName.Text.Trim();
            if (newPageName.Length == 0)
            {
                return;
            }
            foreach (char charToCheck in WikiMarkupParser.INVALID_PAGENAME_CHARS)
            {
                if (newPageName.IndexOf(charToCheck) != -1)
                {
                    MessageBox.Show("Page has not been created because '" + charToCheck + "' cannot be used in the page name", "Error");
                    return;
                }
            }
            DialogResult = DialogResult.OK;
            this.Close();
        }
        #endregion
    }
}
