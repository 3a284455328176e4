/*
 * Lets the user reorder and delete saved bookmarks. populateList builds one row per bookmark, in
 * the same order as the preferences store's bookmark ArrayList. Because of that, the list box's
 * selected index is used directly as the bookmark index. A delete removes the bookmark from the
 * store and then rebuilds the list, while a move swaps the same two positions in both the store
 * and the list. When the form closes, it calls the parent's initialiseBookmarks.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Windows_Mobile_Wiki
{
	public class ManageBookmarksForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox lstboxBookmarks;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnMoveUp;
		private System.Windows.Forms.Button btnMoveDown;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private DesktopWiki gui;
	
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManageBookmarksForm));
			this.lstboxBookmarks = new System.Windows.Forms.ListBox();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnMoveUp = new System.Windows.Forms.Button();
			this.btnMoveDown = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lstboxBookmarks
			// 
			this.lstboxBookmarks.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lstboxBookmarks.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.lstboxBookmarks.FormattingEnabled = true;
			this.lstboxBookmarks.HorizontalScrollbar = true;
			this.lstboxBookmarks.ItemHeight = 15;
			this.lstboxBookmarks.Location = new System.Drawing.Point(0, 0);
			this.lstboxBookmarks.Name = "lstboxBookmarks";
			this.lstboxBookmarks.Size = new System.Drawing.Size(400, 364);
			this.lstboxBookmarks.TabIndex = 0;
			// 
			// btnDelete
			// 
			this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDelete.Location = new System.Drawing.Point(404, 5);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(84, 26);
			this.btnDelete.TabIndex = 1;
			this.btnDelete.Text = "Delete";
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnMoveUp
			// 
			this.btnMoveUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnMoveUp.Location = new System.Drawing.Point(404, 69);
			this.btnMoveUp.Name = "btnMoveUp";
			this.btnMoveUp.Size = new System.Drawing.Size(84, 26);
			this.btnMoveUp.TabIndex = 2;
			this.btnMoveUp.Text = "Move up";
			this.btnMoveUp.UseVisualStyleBackColor = true;
			this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
			// 
			// btnMoveDown
			// 
			this.btnMoveDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnMoveDown.Location = new System.Drawing.Point(404, 101);
			this.btnMoveDown.Name = "btnMoveDown";
			this.btnMoveDown.Size = new System.Drawing.Size(84, 26);
			this.btnMoveDown.TabIndex = 3;
			this.btnMoveDown.Text = "Move down";
			this.btnMoveDown.UseVisualStyleBackColor = true;
			this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
			// 
			// ManageBookmarksForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(492, 366);
			this.Controls.Add(this.btnMoveDown);
			this.Controls.Add(this.btnMoveUp);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.lstboxBookmarks);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ManageBookmarksForm";
			this.Text = "Manage bookmarks";
			this.ResumeLayout(false);

		}
		#endregion

		public ManageBookmarksForm(DesktopWiki parent)
		{
			InitializeComponent();
		    gui = parent;
            populateList();
            // Attached after the first populateList, so the handler runs only for the close
            // itself.
            this.FormClosing += new FormClosingEventHandler(ManageBookmarksForm_FormClosing);
		}

	    private void ManageBookmarksForm_FormClosing(object sender, FormClosingEventArgs e)
	    {
            // Runs on every close, whatever the reason and even when nothing was changed.
            gui.initialiseBookmarks();
	    }

	    private void populateList()
		{
		    lstboxBookmarks.Items.Clear();
            lstboxBookmarks.BeginUpdate();
            ArrayList bookmarks = WikiCommonServices.getWCS().getPreferencesStore().getWikiBookmarks();
            foreach (PreferencesStore.Bookmark mark in bookmarks)
            {
                // Row i corresponds to bookmarks[i]; the delete and move handlers depend on this
                // match. Each row is the page's friendly name, then a tab, then the location's
                // friendly name in brackets.
                lstboxBookmarks.Items.Add(WikiCommonServices.getFriendlyName(mark.pageName) +
                                           " \t(" +
                                           WikiCommonServices.getFriendlyName(mark.wikiLocation) +
                                           ")"
                    );
            }
            lstboxBookmarks.EndUpdate();
		}

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when no row is selected.
            int curridx = lstboxBookmarks.SelectedIndex;
            if (curridx != -1)
            {
                // Deleting shifts every later bookmark down by one, so the list is rebuilt from
                // the store rather than edited in place.
                WikiCommonServices.getWCS().getPreferencesStore().deleteBookmark(curridx);
                this.populateList();
            }
        }

        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            int curridx = lstboxBookmarks.SelectedIndex;
            // Excludes both "no selection" (-1) and the top row (0), which has nothing above it.
            if (curridx > 0) 
            {
                // The store and the list are swapped with the same pair of indices so that row i
                // still matches bookmark i. For example, with row 2 selected, items 2 and 1 are
                // swapped and row 1 becomes the selection.
                WikiCommonServices.swapArrayListItems(WikiCommonServices.getWCS().getPreferencesStore().getWikiBookmarks(), 
                                                      curridx, 
                                                      curridx-1);
                WikiCommonServices.swapArrayListItems(lstboxBookmarks.Items,
                                                      curridx,
                                                      curridx-1);
                // The index is set while the box allows only one selection, so the moved row is
                // the only one selected. The box is then left in MultiExtended, so later clicks
                // can select several rows, but only SelectedIndex is acted on.
                lstboxBookmarks.SelectionMode = SelectionMode.One;
                lstboxBookmarks.SelectedIndex = curridx-1;
                lstboxBookmarks.SelectionMode = SelectionMode.MultiExtended;
            }
        }

        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            int curridx = lstboxBookmarks.SelectedIndex;
            // With 5 rows, index 4 is the last row and is not moved; -1 means no selection.
            if (curridx != -1 && curridx < lstboxBookmarks.Items.Count - 1)
            {
                WikiCommonServices.swapArrayListItems(WikiCommonServices.getWCS().getPreferencesStore().getWikiBookmarks(),
                                                      curridx,
                                                      curridx + 1);
                WikiCommonServices.swapArrayListItems(lstboxBookmarks.Items,
                                                      curridx,
                                                      curridx + 1);
                lstboxBookmarks.SelectionMode = SelectionMode.One;
                lstboxBookmarks.SelectedIndex = curridx + 1;
                lstboxBookmarks.SelectionMode = SelectionMode.MultiExtended;
            }
        }
    }
}
