/*
 * Dialog that builds a wiki link from a page chosen in a combo box plus optional display text,
 * inserts it through WikiCommonServices.insertText, and then closes. At construction the combo is
 * filled with the friendly names of all pages, and it opens its drop-down when the form loads. The
 * File button instead puts a file URL into the combo. Pressing Enter in the form, the combo or the
 * text box inserts the link just as the Insert link button does.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Windows_Mobile_Wiki
{
    public class InsertPageLink : Form
    {
        private System.Windows.Forms.ComboBox pageList;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox friendlyText;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button btnLaunchBrowse;

        protected override void Dispose(Boolean disposing)
        {
            if (disposing && components != null) { components.Dispose(); }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InsertPageLink));
            this.pageList = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.friendlyText = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.btnLaunchBrowse = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // pageList
            // 
            this.pageList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pageList.FormattingEnabled = true;
            this.pageList.Location = new System.Drawing.Point(93, 12);
            this.pageList.MaxDropDownItems = 12;
            this.pageList.Name = "pageList";
            this.pageList.Size = new System.Drawing.Size(289, 21);
            this.pageList.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Page to link to";
            // 
            // friendlyText
            // 
            this.friendlyText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.friendlyText.Location = new System.Drawing.Point(93, 39);
            this.friendlyText.Name = "friendlyText";
            this.friendlyText.Size = new System.Drawing.Size(331, 20);
            this.friendlyText.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(75, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Text to display";
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Location = new System.Drawing.Point(349, 65);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 4;
            this.button1.Text = "Insert link";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.insert_Click);
            // 
            // btnLaunchBrowse
            // 
            this.btnLaunchBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLaunchBrowse.Location = new System.Drawing.Point(388, 11);
            this.btnLaunchBrowse.Name = "btnLaunchBrowse";
            this.btnLaunchBrowse.Size = new System.Drawing.Size(36, 23);
            this.btnLaunchBrowse.TabIndex = 5;
            this.btnLaunchBrowse.Text = "File ...";
            this.btnLaunchBrowse.UseVisualStyleBackColor = true;
            this.btnLaunchBrowse.Click += new System.EventHandler(this.btnLaunchBrowse_Click);
            // 
            // InsertPageLink
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(432, 96);
            this.Controls.Add(this.btnLaunchBrowse);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.friendlyText);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pageList);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InsertPageLink";
            this.Text = "Insert a link to an existing page";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public InsertPageLink(string prefill)
        {
            InitializeComponent();
            populateList();

            if (prefill != null)
            { friendlyText.Text = prefill; }

            // The same handler is attached to the form and to both inputs, so Return inserts the
            // link from either field.
            this.KeyDown += new KeyEventHandler(handleKeyPresses);

            pageList.KeyDown += new KeyEventHandler(handleKeyPresses);
            friendlyText.KeyDown += new KeyEventHandler(handleKeyPresses);
            this.Load += new EventHandler(InsertPageLink_Load);
        }

        private void InsertPageLink_Load(object sender, EventArgs e)
        {
            pageList.DroppedDown = true;
        }

        private void handleKeyPresses(Object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) { insert_Click(null, null); }
        }

        private void populateList()
        {
            WikiCommonServices wcs = WikiCommonServices.getWCS();
            pageList.Items.Clear();

            string[] wikiPageArray = null;
                wikiPageArray = wcs.getWikiPagePaths();

            // Paths are sorted as full paths before they are converted to friendly names.
            Array.Sort(wikiPageArray);

            pageList.BeginUpdate();
            for (int i = 0; i < wikiPageArray.Length; i++)
            {
                string friendlyname = wcs.fullPathToFriendly(wikiPageArray[i], WikiCommonServices.WIKI_PAGE_EXTENSION);
                pageList.Items.Add(friendlyname);
            }
            pageList.EndUpdate();
        }

        private void insert_Click(object sender, EventArgs e)
        {
            WikiCommonServices wcs = WikiCommonServices.getWCS();

            // With blank display text, page "Home" gives "[Home]". With display text "start" it
            // gives "[[Home][start]]". The page name is trimmed, but the display text is inserted
            // as typed.
            if (friendlyText.Text.Trim().Equals(""))
            { wcs.insertText('[' + pageList.Text.Trim() + ']'); }
            else
            { wcs.insertText("[[" + pageList.Text.Trim() + ']' + '[' + friendlyText.Text + ']' + ']'); }

            Close();
        }

        private void cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnLaunchBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Multiselect = false;
            ofd.InitialDirectory = WikiCommonServices.getWCS().getWikiDirPath();

            DialogResult result = ofd.ShowDialog();
            
            if (result == DialogResult.OK)
            {
                string selectedFile = ofd.FileName;
                selectedFile = selectedFile.Replace(WikiCommonServices.getWCS().getWikiDirPath(), "$");
                pageList.Text = "file:///" + selectedFile;
            }
            
            ofd.Dispose();
        }

    }
}
