/*
 * Edits the list of wiki folders and chooses the folder to open, creating it when it does not
 * exist. The list box is loaded from PreferencesStore and reordered or pruned in place.
 * UpdateLocationOrder then writes it back to both the preferences object and the locations file.
 * OK picks the typed folder, or the selected entry if the box is empty, saves the list and makes
 * that folder current. Cancel still saves reorders and deletions, but adds no new entry.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;          // DllImport
using System.IO;

namespace Windows_Mobile_Wiki
{ 
    public class CustomLocationForm : Form
    {
        #region Windows Form Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem okSoftKey;
        private System.Windows.Forms.MenuItem cancelSoftKey;
        private System.Windows.Forms.Button btnDeleteLoc;
        private System.Windows.Forms.Button btnMoveUp;
        private System.Windows.Forms.Button btnMoveDown;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtNewCustomLocation;
        private System.Windows.Forms.Button btnLaunchDirDialog;
        private System.Windows.Forms.ListBox wikiLocDropDown;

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
            this.okSoftKey = new System.Windows.Forms.MenuItem();
            this.cancelSoftKey = new System.Windows.Forms.MenuItem();
            this.btnDeleteLoc = new System.Windows.Forms.Button();
            this.btnMoveUp = new System.Windows.Forms.Button();
            this.btnMoveDown = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtNewCustomLocation = new System.Windows.Forms.TextBox();
            this.btnLaunchDirDialog = new System.Windows.Forms.Button();
            this.wikiLocDropDown = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.okSoftKey);
            this.mainMenu1.MenuItems.Add(this.cancelSoftKey);
            // 
            // okSoftKey
            // 
            this.okSoftKey.Text = "OK";
            this.okSoftKey.Click += new System.EventHandler(this.okSoftKey_Click);
            // 
            // cancelSoftKey
            // 
            this.cancelSoftKey.Text = "Cancel";
            this.cancelSoftKey.Click += new System.EventHandler(this.cancelSoftKey_Click);
            // 
            // btnDeleteLoc
            // 
            this.btnDeleteLoc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDeleteLoc.Location = new System.Drawing.Point(3, 250);
            this.btnDeleteLoc.Name = "btnDeleteLoc";
            this.btnDeleteLoc.Size = new System.Drawing.Size(56, 17);
            this.btnDeleteLoc.TabIndex = 5;
            this.btnDeleteLoc.Text = "Delete";
            this.btnDeleteLoc.Click += new System.EventHandler(this.btnDeleteLoc_Click);
            // 
            // btnMoveUp
            // 
            this.btnMoveUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMoveUp.Location = new System.Drawing.Point(69, 250);
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.Size = new System.Drawing.Size(83, 17);
            this.btnMoveUp.TabIndex = 6;
            this.btnMoveUp.Text = "Move up";
            this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
            // 
            // btnMoveDown
            // 
            this.btnMoveDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMoveDown.Location = new System.Drawing.Point(154, 250);
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.Size = new System.Drawing.Size(83, 17);
            this.btnMoveDown.TabIndex = 7;
            this.btnMoveDown.Text = "Move down";
            this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(0, 1);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 16);
            this.label2.Text = "New:";
            // 
            // txtNewCustomLocation
            // 
            this.txtNewCustomLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNewCustomLocation.Location = new System.Drawing.Point(35, 0);
            this.txtNewCustomLocation.Name = "txtNewCustomLocation";
            this.txtNewCustomLocation.Size = new System.Drawing.Size(178, 21);
            this.txtNewCustomLocation.TabIndex = 9;
            // 
            // btnLaunchDirDialog
            // 
            this.btnLaunchDirDialog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLaunchDirDialog.Location = new System.Drawing.Point(217, 0);
            this.btnLaunchDirDialog.Name = "btnLaunchDirDialog";
            this.btnLaunchDirDialog.Size = new System.Drawing.Size(21, 21);
            this.btnLaunchDirDialog.TabIndex = 11;
            this.btnLaunchDirDialog.Text = "...";
            this.btnLaunchDirDialog.Click += new System.EventHandler(this.btnLaunchDirDialog_Click);
            // 
            // wikiLocDropDown
            // 
            this.wikiLocDropDown.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wikiLocDropDown.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.wikiLocDropDown.Location = new System.Drawing.Point(0, 22);
            this.wikiLocDropDown.Name = "wikiLocDropDown";
            this.wikiLocDropDown.Size = new System.Drawing.Size(240, 223);
            this.wikiLocDropDown.TabIndex = 15;
            // 
            // CustomLocationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.wikiLocDropDown);
            this.Controls.Add(this.btnLaunchDirDialog);
            this.Controls.Add(this.txtNewCustomLocation);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnMoveDown);
            this.Controls.Add(this.btnMoveUp);
            this.Controls.Add(this.btnDeleteLoc);
            this.KeyPreview = true;
            this.Menu = this.mainMenu1;
            this.Name = "CustomLocationForm";
            this.Text = "Identify custom location ...";
            this.ResumeLayout(false);
        }
        #endregion Windows Form Designer generated code

        #region Form code
        /// <summary>
        /// Owned by the caller and changed in place, so the caller sees the new list and last
        /// location after the dialog closes.
        /// </summary>
        private PreferencesStore preferences;

        public CustomLocationForm(PreferencesStore prefs)
        {
            InitializeComponent();

            this.preferences = prefs;

            // BeginUpdate and EndUpdate keep the list from redrawing once per added entry; the
            // first entry is selected so the move and delete buttons have a target.
            wikiLocDropDown.BeginUpdate();
            foreach (string location in preferences.getWikiLocations())
            {
                wikiLocDropDown.Items.Add(location);
            }
            if (wikiLocDropDown.Items.Count > 0)
            {
                wikiLocDropDown.SelectedIndex = 0;
            }
            wikiLocDropDown.EndUpdate();
            wikiLocDropDown.Focus();          
        }

        private void cancelSoftKey_Click(object sender, EventArgs e)
        {
            // Passing false saves the reordered and pruned list but leaves out anything typed in
            // the text box.
            this.UpdateLocationOrder(false);
            Close();
        }

        private void okSoftKey_Click(object sender, EventArgs e)
        {
            // Typed text wins over the list selection; with both empty the click does nothing.
            string newLoc = txtNewCustomLocation.Text.Trim();
            if (newLoc.Length == 0)
            {
                newLoc = wikiLocDropDown.Text.Trim();
            }
            if (newLoc.Length == 0)
            {
                return;
            }

            // Ensures a trailing separator, e.g. \Storage Card\Wiki becomes \Storage Card\Wiki\,
            // which later code relies on when it appends file names directly.
            if(!newLoc.EndsWith("\\"))
            {
                newLoc += "\\";
            }

            // check directory exists
            if (!Directory.Exists(newLoc))
            {
                DialogResult res = MessageBox.Show("Directory does not exist. Are you creating a new wiki?", "lanmeRio Wiki", MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                // No and Cancel both return with the dialog still open and nothing saved.
                if(res != DialogResult.Yes)
                {
                    return;
                }
                // else create directory
                try
                {
                    Directory.CreateDirectory(newLoc);
                }
                catch(Exception exceptionCPD)
                {
                    // On failure nothing is saved and the dialog stays open so the entry can be
                    // changed.
                    MessageBox.Show("Unable to create this directory. Please alter entry.", "ERROR");
                    return;
                }
            }

            // write entries out to file, a typed one with its separator, as it is opened
            if (txtNewCustomLocation.Text.Trim().Length > 0)
            {
                txtNewCustomLocation.Text = newLoc;
            }
            this.UpdateLocationOrder(true);

            // update current location
            preferences.setLastKnownLocation(newLoc);
            WikiCommonServices.getWCS().setWikiDirPath(newLoc);
            // DialogResult is set only on this path, so the caller can tell a chosen location from
            // Cancel.
            this.DialogResult = DialogResult.OK;

            Close();
        }

        /// <summary>
        /// Rebuilds both stores from the list box in its current order, so the file order, the
        /// preferences order and the on-screen order stay the same.
        /// </summary>
        private void UpdateLocationOrder(bool appendNewItem)
        {
            // wipe locations
            preferences.ResetLocations();

            // write entries out to file
            StreamWriter customLocWriter = new StreamWriter(WikiMobileHelper.WIKILOCATIONSLIST, false);
            // The false argument above overwrites the file instead of appending, so deleted
            // entries disappear from it.
            foreach(Object item in wikiLocDropDown.Items)
            {
                customLocWriter.WriteLine(item);
                preferences.addLocation((string)item);
            }
            // The typed location is appended last, after all listed entries, unless listed already.
            if (appendNewItem && txtNewCustomLocation.Text.Trim().Length > 0 && !wikiLocDropDown.Items.Contains(txtNewCustomLocation.Text.Trim()))
            {
                customLocWriter.WriteLine(txtNewCustomLocation.Text.Trim());
                preferences.addLocation(txtNewCustomLocation.Text.Trim());
            }
            customLocWriter.Flush(); customLocWriter.Close();
        }

        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            int index = wikiLocDropDown.SelectedIndex;
            // SelectedIndex is -1 with no selection and 0 for the top item; both are left alone.
            // With index 2, items 2 and 1 swap and the selection follows to 1.
            if (index > 0)
            {
                WikiCommonServices.swapArrayListItems(wikiLocDropDown.Items, index, index - 1);
                wikiLocDropDown.SelectedIndex = index - 1;
            }
        }

        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            int index = wikiLocDropDown.SelectedIndex;
            // Does nothing for no selection or the last item; with three items and index 2 it is a
            // no-op.
            if (index >= 0 && index < wikiLocDropDown.Items.Count - 1)
            {
                WikiCommonServices.swapArrayListItems(wikiLocDropDown.Items, index, index + 1);
                wikiLocDropDown.SelectedIndex = index + 1;
            }
        }

        private void btnDeleteLoc_Click(object sender, EventArgs e)
        {
            int index = wikiLocDropDown.SelectedIndex;
            if (index >= 0)
            {
                // After removal no entry is reselected, so Move up or Move down does nothing until
                // the user selects again.
                wikiLocDropDown.Items.RemoveAt(index);
            }
        }

        private void btnLaunchDirDialog_Click(object sender, EventArgs e)
        {
            DirectoryBrowser browse = new DirectoryBrowser();
            if (browse.ShowDialog() == DialogResult.OK)
            {
                // Only a confirmed choice fills the text box; the browser is disposed whatever the
                // result.
                txtNewCustomLocation.Text = browse.SelectedDirectory();
            }
            browse.Dispose();
        }
        #endregion
    }
}
