/*
 * Lists either the wiki's pages or its recycle bin, chosen in the combo box, and lets the user
 * move pages to the recycle bin, restore them, or remove them for good. populateList rebuilds the
 * list from the files in the wiki directory. The buttons act on the list selection and announce
 * moves to the parent DesktopWiki. The page and location callbacks keep the current-pages list up
 * to date when pages change elsewhere. Typed letters and digits build a prefix that selects the
 * first matching page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Collections;

namespace Windows_Mobile_Wiki
{
    class FileWriteTimeComparer : IComparer
    {
        /// <summary>
        /// Sorts FileInfo objects newest first, because y's write time is compared before x's.
        /// Equal write times give 0, and an argument that is not a FileInfo fails the cast.
        /// </summary>
        public int Compare(object x, object y)
        {
            return DateTime.Compare(((FileInfo)y).LastWriteTime, ((FileInfo)x).LastWriteTime);
        }
    }

    public class DeletePageForm : Form, IPageMonitor, ILocationMonitor
    {
        private const string CURRENTPAGES = "Pages in the wiki";
        private const string DELETEDPAGES = "Recycle bin";

        private IContainer components;
        private ComboBox cmbPageType;
        private ListBox fileList;
        private Button restoreSoftKey;
        private Button deleteSoftKey;

        // callback
        private DesktopWiki callback;

        // for making the search box work
        private string searchString;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The list allows Shift/Ctrl multi-selection and is Sorted, so names added later by
        /// pageCreated or pageRenamed take their alphabetical place. Restore starts disabled to
        /// match the first combo entry, which the constructor selects.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(DeletePageForm));
            this.cmbPageType = new ComboBox();
            this.fileList = new ListBox();
            this.restoreSoftKey = new Button();
            this.deleteSoftKey = new Button();
            base.SuspendLayout();
            this.cmbPageType.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            this.cmbPageType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPageType.FormattingEnabled = true;
            this.cmbPageType.Location = new Point(12, 12);
            this.cmbPageType.Name = "cmbPageType";
            this.cmbPageType.Size = new Size(368, 0x15);
            this.cmbPageType.TabIndex = 0;
            this.fileList.Anchor = (((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right);
            this.fileList.FormattingEnabled = true;
            this.fileList.Location = new Point(12, 0x27);
            this.fileList.Name = "fileList";
            this.fileList.SelectionMode = SelectionMode.MultiExtended;
            this.fileList.Size = new Size(368, 0x18a);
            this.fileList.Sorted = true;
            this.fileList.TabIndex = 1;
            this.restoreSoftKey.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            this.restoreSoftKey.Enabled = false;
            this.restoreSoftKey.Location = new Point(12, 0x1b7);
            this.restoreSoftKey.Name = "restoreSoftKey";
            this.restoreSoftKey.Size = new Size(0xac, 0x17);
            this.restoreSoftKey.TabIndex = 2;
            this.restoreSoftKey.Text = "Restore";
            this.restoreSoftKey.UseVisualStyleBackColor = true;
            this.restoreSoftKey.Click += new EventHandler(this.restoreSoftKey_Click);
            this.deleteSoftKey.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            this.deleteSoftKey.Location = new Point(0xd0, 0x1b7);
            this.deleteSoftKey.Name = "deleteSoftKey";
            this.deleteSoftKey.Size = new Size(0xac, 0x17);
            this.deleteSoftKey.TabIndex = 3;
            this.deleteSoftKey.Text = "Delete";
            this.deleteSoftKey.UseVisualStyleBackColor = true;
            this.deleteSoftKey.Click += new EventHandler(this.deleteSoftKey_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x188, 466);
            base.Controls.Add(this.deleteSoftKey);
            base.Controls.Add(this.restoreSoftKey);
            base.Controls.Add(this.fileList);
            base.Controls.Add(this.cmbPageType);
            base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
            base.Name = "DeletePageForm";
            this.Text = "Delete wiki pages";
            base.ResumeLayout(false);
        }

        public DeletePageForm(DesktopWiki parent)
        {
            this.InitializeComponent();
            this.callback = parent;

            // Add options to Pages view comboBox (currently viewing pages or deleted pages)
            cmbPageType.Items.Add(CURRENTPAGES);
            cmbPageType.Items.Add(DELETEDPAGES);
            // The first entry must be selected before populateList runs, because populateList
            // reads SelectedItem. The SelectedIndexChanged handler is attached only afterwards, so
            // this initial selection does not cause a second reload.
            cmbPageType.SelectedIndex = 0;
            populateList();

            cmbPageType.SelectedIndexChanged += new EventHandler(cmbPageType_SelectedIndexChanged);
            fileList.KeyDown += new KeyEventHandler(fileList_KeyDown);
            fileList.KeyPress += new KeyPressEventHandler(fileList_KeyPress);
            FormClosed += new FormClosedEventHandler(DeletePageForm_FormClosed);

            InitialiseSearch();
        }

        private void InitialiseSearch()
        {
            this.searchString = "";
        }

        /// <summary>
        /// Backspace shortens the prefix and does nothing once it is empty. Delete acts like the
        /// Delete button, including its confirmation in the recycle bin view.
        /// </summary>
        private void fileList_KeyDown(object sender, KeyEventArgs e)
        {
            if (fileList.Focused)
            {
                if (e.KeyCode == Keys.Back)
                {
                    if (searchString.Length > 0)
                    {
                        searchString = searchString.Remove(searchString.Length - 1, 1);
                        HandleSearchStringChange();
                    }
                }
                else if (e.KeyCode == Keys.Delete)
                {
                    deleteSoftKey_Click(null, null);
                }
            }
        }
        private void fileList_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (fileList.Focused)
            {
                if (Char.IsLetterOrDigit(e.KeyChar))
                {
                    this.searchString = this.searchString + e.KeyChar;
                    // Marking the key handled stops the ListBox's own one-letter jump, so the
                    // whole prefix decides the selection. The prefix lasts for the life of the
                    // form, across list reloads, until Backspace trims it.
                    e.Handled = true;
                    HandleSearchStringChange();
                }
            }
        }
        /// <summary>
        /// Takes the first item, in sorted order, that starts with the prefix ignoring case, and
        /// makes it the only selection. With "Apple", "Banana", "Bread" and prefix "br", "Bread" is
        /// chosen. With "bz" nothing matches and no item stays selected. An empty prefix matches
        /// every name, so the first item is selected.
        /// </summary>
        private void HandleSearchStringChange()
        {
            String match = null;
            foreach (String s in fileList.Items)
            {
                if (s.StartsWith(searchString, StringComparison.CurrentCultureIgnoreCase))
                {
                    match = s;
                    break;
                }
            }

            // Clearing first matters in MultiExtended mode, where setting SelectedItem adds to the
            // existing selection rather than replacing it.
            fileList.ClearSelected();
            fileList.SelectedItem = match;
        }

        private void DeletePageForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            callback.deregisterLocationMonitors(this);
            callback.deregisterPageMonitor(this);
        }

        // Display appropriate items when 'recycle bin' vs normal page is selected in the comboBox
        private void cmbPageType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbPageType.SelectedItem.Equals(DELETEDPAGES))
            {
                restoreSoftKey.Enabled = true;
            }
            else
            {
                restoreSoftKey.Enabled = false;
            }
            populateList();
        }

        /// <summary>
        /// Lists only files directly inside the wiki directory, not in subfolders. Depending on the
        /// view, these are the files ending in the page extension or the deleted-page extension,
        /// and each full path is shown by its friendly name. BeginUpdate/EndUpdate suppress
        /// redrawing while the items are added.
        /// </summary>
        void populateList()
        {
            WikiCommonServices wcs = WikiCommonServices.getWCS();

            fileList.Items.Clear();
            string[] allpages = null;
            string ext;
            bool newestFirst = false;

            // Display correct file types based on option selected in the comboBox
            if (cmbPageType.SelectedItem.Equals(CURRENTPAGES))
            {
                ext = WikiCommonServices.WIKI_PAGE_EXTENSION;
            }
            else  // Deleted page
            {
                ext = WikiCommonServices.DEL_PAGE_EXTENSION;
                newestFirst = true;
            }

            // Load the filenames into the list
            allpages = System.IO.Directory.GetFiles(WikiCommonServices.getWCS().getWikiDirPath(), "*" + ext);
            fileList.BeginUpdate();
            for (int i = 0; i < allpages.Length; i++)
            {
                string friendlyName = wcs.fullPathToFriendly(allpages[i], ext);

                if (newestFirst)
                {
                    fileList.Items.Add(friendlyName);
                }
                else
                {
                    fileList.Items.Add(friendlyName);
                }
            }
            fileList.EndUpdate();
        }

        /// <summary>
        /// Restore is enabled only in the recycle bin view. Each selected name is restored and
        /// announced as a created page under its unfriendly name. Walking the live selection works
        /// because pageCreated ignores notices outside the current-pages view, so nothing removes
        /// items mid-loop. The final populateList then drops the restored names from the recycle
        /// bin list.
        /// </summary>
        private void restoreSoftKey_Click(object sender, EventArgs e)
        {
            if (fileList.SelectedItems == null)
                return;

            WikiCommonServices wcs = WikiCommonServices.getWCS();
            String parentDirLoc = wcs.getWikiDirPath();

            IEnumerator list = fileList.SelectedItems.GetEnumerator();

            while (list.MoveNext())
            {
                // restore the selected page
                string item = (string)list.Current;
                WikiCommonServices.restorePseudoDeletedPage(item);

                callback.notifyPageMonitors(
                    WikiCommonServices.NOTIFY_CREATE, parentDirLoc, WikiCommonServices.getUnfriendlyName(item));
            }

            populateList();
        }

        private void deleteSoftKey_Click(object sender, EventArgs e)
        {
            if (fileList.SelectedItems == null)
                return;

            if (cmbPageType.SelectedItem.Equals(DELETEDPAGES))
            {
                // Button2 makes No the default, and one answer covers the whole selection.
                DialogResult result = MessageBox.Show("Are you sure you want to permanently delete this page?", "WARNING", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                if (result == DialogResult.Yes)
                {
                    // even if the user has selected multiple items, we can only delete them
                    // one at a time since the order of the list selection in the ListBox may
                    // not correspond to the sort order of the result of the enumeration here.
                    string[] items = new string[fileList.SelectedItems.Count];
                    fileList.SelectedItems.CopyTo(items, 0);
                    foreach (string item in items)
                    {
                        // No monitors are notified, since recycle bin files are in no
                        // current-pages list; populateList afterwards rebuilds this view.
                        string pageFile = WikiCommonServices.getWCS().friendlyNameToFullPath(item, WikiCommonServices.DEL_PAGE_EXTENSION);
                        File.Delete(pageFile);
                    }

                    populateList();
                }
            }
            else
            {
                WikiCommonServices wcs = WikiCommonServices.getWCS();
                String parentDirLoc = wcs.getWikiDirPath();

                // The snapshot keeps the loop intact if a notification removes items from the
                // list, as pageDeleted does in this view. This branch does not call populateList
                // itself.
                string[] items = new string[fileList.SelectedItems.Count];
                fileList.SelectedItems.CopyTo(items, 0);
                foreach (string item in items)
                {
                    // pseudo delete the selected page
                    WikiCommonServices.pseudoDeletePage(item);

                    callback.notifyPageMonitors(
                        WikiCommonServices.NOTIFY_DELETE, parentDirLoc, WikiCommonServices.getUnfriendlyName(item));
                }
            }
        }



        // interface methods of ILocationMonitor and IPageMonitor

        public void locationAdded(string wikiloc) { }

        public void locationDeleted(string wikiloc) { }

        public void locationActivated(string wikiloc)
        {
            populateList();
        }

        public void pageActivated(string wikiloc, string pagename) { }

        public void pageModified(string wikiloc, string pagename) { }
        /// <summary>
        /// Acts only for the wiki directory now open and only in the current-pages view. The page
        /// name is turned into the friendly form that populateList uses, and removing a name that
        /// is not listed does nothing. pageRenamed and pageCreated use the same guard, and the
        /// Sorted list places added names.
        /// </summary>
        public void pageDeleted(string wikiloc, string pagename)
        {
            if (wikiloc.Equals(WikiCommonServices.getWCS().getWikiDirPath()) == false ||
                cmbPageType.SelectedItem.Equals(CURRENTPAGES) == false)
                return;

            fileList.Items.Remove(WikiCommonServices.getFriendlyName(pagename));
        }

        public void pageRenamed(string wikiloc, string oldpagename, string newpagename)
        {
            if (wikiloc.Equals(WikiCommonServices.getWCS().getWikiDirPath()) == false ||
                cmbPageType.SelectedItem.Equals(CURRENTPAGES) == false)
                return;

            fileList.Items.Remove(WikiCommonServices.getFriendlyName(oldpagename));
            fileList.Items.Add(WikiCommonServices.getFriendlyName(newpagename));
        }

        public void pageCreated(string wikiloc, string pagename)
        {
            if (wikiloc.Equals(WikiCommonServices.getWCS().getWikiDirPath()) == false ||
                cmbPageType.SelectedItem.Equals(CURRENTPAGES) == false)
                return;

            fileList.Items.Add(WikiCommonServices.getFriendlyName(pagename));
        }
    }
}
