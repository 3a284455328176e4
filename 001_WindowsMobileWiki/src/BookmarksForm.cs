/*
 * Lists the saved bookmarks from the bookmarks file and lets the user delete, reorder or open one.
 * The file stores entries as pairs of lines, and the list box shows one row per complete pair, so
 * row n matches the nth pair. Each edit reads the whole file, writes a changed copy over it and
 * then reloads the rows with populateList, which keeps rows and pairs in step. Opening hands the
 * selected row number to the parent WikiForm and closes the dialog.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Windows.Forms;

namespace Windows_Mobile_Wiki
{
    public class BookmarksForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem deleteSoftKey;
        private System.Windows.Forms.MenuItem gotoSoftKey;
        private System.Windows.Forms.ListBox lstboxBookmarks;
        private WikiForm gui;

        private System.Windows.Forms.Button btnMoveUp;
        private System.Windows.Forms.Button btnMoveDown;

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

        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.deleteSoftKey = new System.Windows.Forms.MenuItem();
            this.gotoSoftKey = new System.Windows.Forms.MenuItem();
            this.lstboxBookmarks = new System.Windows.Forms.ListBox();
            this.btnMoveUp = new System.Windows.Forms.Button();
            this.btnMoveDown = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.deleteSoftKey);
            this.mainMenu1.MenuItems.Add(this.gotoSoftKey);
            // 
            // deleteSoftKey
            // 
            this.deleteSoftKey.Text = "Delete";
            this.deleteSoftKey.Click += new System.EventHandler(this.deleteSoftKey_Click);
            // 
            // gotoSoftKey
            // 
            this.gotoSoftKey.Text = "Go to";
            this.gotoSoftKey.Click += new System.EventHandler(this.gotoSoftKey_Click);
            // 
            // lstboxBookmarks
            // 
            this.lstboxBookmarks.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstboxBookmarks.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lstboxBookmarks.Location = new System.Drawing.Point(0, 0);
            this.lstboxBookmarks.Name = "lstboxBookmarks";
            this.lstboxBookmarks.Size = new System.Drawing.Size(240, 236);
            this.lstboxBookmarks.TabIndex = 0;
            // 
            // btnMoveUp
            // 
            this.btnMoveUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMoveUp.Location = new System.Drawing.Point(47, 245);
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.Size = new System.Drawing.Size(92, 20);
            this.btnMoveUp.TabIndex = 1;
            this.btnMoveUp.Text = "Move up";
            this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
            // 
            // btnMoveDown
            // 
            this.btnMoveDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMoveDown.Location = new System.Drawing.Point(145, 245);
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.Size = new System.Drawing.Size(92, 20);
            this.btnMoveDown.TabIndex = 2;
            this.btnMoveDown.Text = "Move down";
            this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
            // 
            // BookmarksForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.btnMoveDown);
            this.Controls.Add(this.btnMoveUp);
            this.Controls.Add(this.lstboxBookmarks);
            this.Menu = this.mainMenu1;
            this.Name = "BookmarksForm";
            this.Text = "Bookmarks";
            this.ResumeLayout(false);

        }

        public BookmarksForm(WikiForm parent)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            this.gui = parent;
            populateList();
        }

        private void populateList()
        {
            // Clears first so repeated calls do not stack rows; if the file is missing, the list
            // stays empty.
            lstboxBookmarks.Items.Clear();

            if (File.Exists(WikiMobileHelper.BOOKMARKS_FILE_PATH))
            {
                lstboxBookmarks.BeginUpdate();

                StreamReader bookmarkFile = new StreamReader(WikiMobileHelper.BOOKMARKS_FILE_PATH);

                for (; ; )
                {
                    string wikiLocation = bookmarkFile.ReadLine();
                    string pageName = bookmarkFile.ReadLine();
                    // Stops at end of file; a trailing unpaired line is ignored.
                    if (wikiLocation == null || pageName == null)
                        break;

                    // Row text is the friendly form of the second line, then the friendly form of
                    // the first in parentheses.
                    this.lstboxBookmarks.Items.Add(
                        WikiCommonServices.getFriendlyName(pageName)
                      + "      ("
                      + WikiCommonServices.getFriendlyName(wikiLocation)
                      + ")");
                }
                bookmarkFile.Close();

                lstboxBookmarks.EndUpdate();
            }
        }

        private void deleteSoftKey_Click(object sender, System.EventArgs e)
        {
            int selectedIndex = lstboxBookmarks.SelectedIndex;

            // -1 means nothing is selected, and the file is not touched.
            if (selectedIndex == -1)
                return;

            int i = 0;
            StringBuilder final = new StringBuilder();

            StreamReader input = new StreamReader(WikiMobileHelper.BOOKMARKS_FILE_PATH);
            for (; ; )
            {
                string wikiLocation = input.ReadLine();
                string pageName = input.ReadLine();

                if (wikiLocation == null || pageName == null)
                    break;

                // Copies every pair except the selected one, with newline endings; with pairs A,
                // B, C and row 1 selected, the file becomes A, C.
                if (i != selectedIndex)
                {
                    final.Append(wikiLocation);
                    final.Append("\n");

                    final.Append(pageName);
                    final.Append("\n");
                }

                ++i;
            }

            input.Close();

            StreamWriter file = new StreamWriter(WikiMobileHelper.BOOKMARKS_FILE_PATH, false);
            file.Write(final.ToString());
            file.Flush();
            file.Close();
            // Reloads so the rows match the rewritten file again; this also clears the selection.
            populateList();
        }

        private void gotoSoftKey_Click(object sender, System.EventArgs e)
        {
            int selectedIndex = lstboxBookmarks.SelectedIndex;
            // The selected row, or -1 if there is none, is passed on unchecked, and the result is
            // OK either way.
            this.DialogResult = DialogResult.OK;

            gui.setNextBookmark(selectedIndex);

            this.Close();
        }

        private void btnMoveUp_Click(object sender, System.EventArgs e)
        {
            int currentIndex = this.lstboxBookmarks.SelectedIndex;

            // Row 0 cannot move up, and -1 (no selection) also fails this test.
            if (currentIndex > 0)
            {
                int idx1 = currentIndex - 1;
                int idx2 = currentIndex;

                int i = 0;
                StringBuilder first = new StringBuilder();
                StringBuilder whole = new StringBuilder();
                string wikiLocation, pageName;

                StreamReader input = new StreamReader(WikiMobileHelper.BOOKMARKS_FILE_PATH);
                for (; ; )
                {
                    wikiLocation = input.ReadLine();
                    pageName = input.ReadLine();

                    if (wikiLocation == null || pageName == null)
                        break;

                    // Swaps pairs current-1 and current by holding the earlier pair in first and
                    // appending it right after the later one. With A, B, C and row 1 selected, A
                    // is held, then B is written followed by A, then C, giving B, A, C.
                    if (i < idx1 || i > idx2)
                    {
                        whole.Append(wikiLocation);
                        whole.Append("\n");

                        whole.Append(pageName);
                        whole.Append("\n");
                    }
                    else if (i == idx2)
                    {
                        whole.Append(wikiLocation);
                        whole.Append("\n");
                        whole.Append(pageName);
                        whole.Append("\n");
                        whole.Append(first.ToString());
                    }
                    else
                    {
                        first.Append(wikiLocation);
                        first.Append("\n");
                        first.Append(pageName);
                        first.Append("\n");
                    }

                    ++i;
                }

                input.Close();

                StreamWriter file = new StreamWriter(WikiMobileHelper.BOOKMARKS_FILE_PATH, false);
                file.Write(whole.ToString());
                file.Flush();
                file.Close();

                populateList();

                // Reselects after populateList, which clears the selection, so the moved row stays
                // selected.
                lstboxBookmarks.SelectedIndex = currentIndex - 1;

            }
        }

        private void btnMoveDown_Click(object sender, System.EventArgs e)
        {
            int currentIndex = this.lstboxBookmarks.SelectedIndex;

            // With no selection (-1) and at least one row, this test passes: idx1 is 0, nothing is
            // held, the file is rewritten unchanged and row 0 becomes selected.
            if (currentIndex < this.lstboxBookmarks.Items.Count - 1)
            {
                int idx1 = currentIndex + 1;
                int idx2 = currentIndex;

                int i = 0;
                StringBuilder first = new StringBuilder();
                StringBuilder whole = new StringBuilder();
                string wikiLocation, pageName;

                StreamReader input = new StreamReader(WikiMobileHelper.BOOKMARKS_FILE_PATH);
                for (; ; )
                {
                    wikiLocation = input.ReadLine();
                    pageName = input.ReadLine();

                    if (wikiLocation == null || pageName == null)
                        break;

                    // Mirrors btnMoveUp_Click with idx1 as the later pair: the current pair is
                    // held in first and written after pair current+1.
                    if (i > idx1 || i < idx2)
                    {
                        whole.Append(wikiLocation);
                        whole.Append("\n");

                        whole.Append(pageName);
                        whole.Append("\n");
                    }
                    else if (i == idx1)
                    {
                        whole.Append(wikiLocation);
                        whole.Append("\n");
                        whole.Append(pageName);
                        whole.Append("\n");
                        whole.Append(first.ToString());
                    }
                    else
                    {
                        first.Append(wikiLocation);
                        first.Append("\n");
                        first.Append(pageName);
                        first.Append("\n");
                    }

                    ++i;
                }

                input.Close();

                StreamWriter file = new StreamWriter(WikiMobileHelper.BOOKMARKS_FILE_PATH, false);
                file.Write(whole.ToString());
                file.Flush();
                file.Close();

                populateList();
                lstboxBookmarks.SelectedIndex = currentIndex + 1;

            }
        }
    }
}
