/*
 * Moves the selected pages of the current wiki into another stored wiki location. The page list
 * holds friendly names of the current wiki's pages. The location drop-down holds every stored
 * location except the current wiki's directory path. OK stays disabled until a location is chosen.
 * Clicking it calls movePage for each selected page and sends the parent two page notifications
 * per page, then closes the form. As a page and location monitor, the form patches or rebuilds
 * both lists while open, and it deregisters itself from the parent when it closes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Windows_Mobile_Wiki
{
	public class PageMoverForm : Form, IPageMonitor, ILocationMonitor
	{
		private DesktopWiki callback;
		private System.ComponentModel.IContainer components;
		private ListBox pageList;
		private ComboBox locationList;
		private Button movePagesBtn;
		private Label label1;
		private Label label2;

		public PageMoverForm(DesktopWiki gui)
		{
			InitializeComponent();
			callback = gui;

			this.initialiseLocationsList();
			populateList();

			// Wired after the initial fill, so filling the drop-down does not enable OK.
			locationList.SelectedIndexChanged += new EventHandler(locationList_SelectedIndexChanged);
            FormClosed += new FormClosedEventHandler(PageMoverForm_FormClosed);
		}

        private void PageMoverForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            callback.deregisterLocationMonitors(this);
            callback.deregisterPageMonitor(this);
        }

        private void initialiseLocationsList()
        {
		    locationList.BeginUpdate();
            locationList.Items.Clear();
            movePagesBtn.Enabled = false; // clearing leaves no selection and raises no selection change

            WikiCommonServices wcs = WikiCommonServices.getWCS();
            ArrayList wikiLocations = wcs.getPreferencesStore().getWikiLocations();
            foreach (String wikiLoc in wikiLocations)
            {
                // String.Equals is an ordinal, case-sensitive comparison, so only an identical
                // path string is left out.
                if ( !wikiLoc.Equals(wcs.getWikiDirPath()) ) //remove currentTab's section from the top of the locationList
                {
                    locationList.Items.Add(wikiLoc); //The top portion of the list is the current wiki; we don't want to show it
                }
            }
            locationList.EndUpdate();
        }

        private void populateList()
        {
            WikiCommonServices wcs = WikiCommonServices.getWCS();
            pageList.Items.Clear();
            String[] pages = wcs.getWikiPagePaths();
            String extension = WikiCommonServices.WIKI_PAGE_EXTENSION;
            pageList.BeginUpdate();
            for(int i =0; i < pages.Length; i++)
            {
                // Rows hold friendly names rather than paths. Because pageList is sorted, row
                // order can differ from the order of the pages array.
                String pageName = wcs.fullPathToFriendly(pages[i], extension);
                pageList.Items.Add(pageName);
            }
            pageList.EndUpdate();
        }

        private void locationList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // OK is enabled while a location is selected, and disabled when the selected one is removed.
            movePagesBtn.Enabled = locationList.SelectedItem != null; //can only click for pages when a wiki to move them to has been selected.
        }

        private void movePagesBtn_Click(object sender, EventArgs e)
        {
            WikiCommonServices wcs = WikiCommonServices.getWCS();
            String currentWikiLocation_Full = wcs.getWikiDirPath();
            String otherWikiLocation_Full = (String)locationList.SelectedItem;
            // The selected names are copied out first, so the loop does not enumerate
            // SelectedItems while monitor callbacks, including this form's own, may change
            // pageList.
            String[] pagenames = new String[pageList.SelectedItems.Count];
            pageList.SelectedItems.CopyTo(pagenames, 0);
            foreach (String pagename in pagenames)
            {
                // movePage receives the friendly name shown in the list, while the notifications
                // below receive it converted back with getUnfriendlyName.
                WikiCommonServices.movePage(pagename, currentWikiLocation_Full, otherWikiLocation_Full);
                // Each page produces two notifications: NOTIFY_DELETE with the current location, then
                // NOTIFY_CREATE with the target location.
                callback.notifyPageMonitors(WikiCommonServices.NOTIFY_DELETE, currentWikiLocation_Full, WikiCommonServices.getUnfriendlyName(pagename));
                callback.notifyPageMonitors(WikiCommonServices.NOTIFY_CREATE, otherWikiLocation_Full, WikiCommonServices.getUnfriendlyName(pagename));
            }
            // The form also closes when no pages were selected; in that case the loop does
            // nothing.
            this.Close();
        }

	    public void locationAdded(string wikiloc)
	    {
	        // The added location is appended without being compared to the current wiki.
	        locationList.Items.Add(wikiloc);
	    }

	    public void locationDeleted(string wikiloc)
	    {
	        // Remove does nothing if the location is not in the list.
	        locationList.Items.Remove(wikiloc);
	    }

	    public void locationActivated(string wikiloc)
	    {
	        // The current wiki has changed, so the drop-down is rebuilt to exclude the new current
	        // path, and the page list is refilled with the new wiki's pages.
	        initialiseLocationsList();
            populateList();
	    }

	    public void pageDeleted(string wikiloc, string pagename)
	    {
	        // The list only ever shows pages of the current wiki, so events for other locations
	        // are ignored.
	        if (wikiloc.Equals(WikiCommonServices.getWCS().getWikiDirPath()))
	        {
	            pageList.Items.Remove(WikiCommonServices.getFriendlyName(pagename));
	        }
	    }

	    public void pageRenamed(string wikiloc, string oldpagename, string newpagename)
	    {
            if (wikiloc.Equals(WikiCommonServices.getWCS().getWikiDirPath()))
            {
                pageList.Items.Remove(WikiCommonServices.getFriendlyName(oldpagename));
                // pageList is sorted, so the new name lands in alphabetical position rather than
                // where the old one was.
                pageList.Items.Add(WikiCommonServices.getFriendlyName(newpagename));
            }
	    }

	    public void pageCreated(string wikiloc, string pagename)
	    {
            if (wikiloc.Equals(WikiCommonServices.getWCS().getWikiDirPath()))
            {
                pageList.Items.Add(WikiCommonServices.getFriendlyName(pagename));
            }
	    }

	    public void pageActivated(string wikiloc, string pagename)
	    {
	        
	    }

	    public void pageModified(string wikiloc, string pagename)
	    {
	        
	    }

	    protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageMoverForm));
			this.pageList = new System.Windows.Forms.ListBox();
			this.locationList = new System.Windows.Forms.ComboBox();
			this.movePagesBtn = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// pageList
			// 
			this.pageList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.pageList.FormattingEnabled = true;
			this.pageList.Location = new System.Drawing.Point(12, 25);
			this.pageList.Name = "pageList";
			this.pageList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.pageList.Size = new System.Drawing.Size(235, 329);
			this.pageList.Sorted = true;
			this.pageList.TabIndex = 0;
			// 
			// locationList
			// 
			this.locationList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.locationList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.locationList.FormattingEnabled = true;
			this.locationList.Location = new System.Drawing.Point(253, 25);
			this.locationList.Name = "locationList";
			this.locationList.Size = new System.Drawing.Size(327, 21);
			this.locationList.TabIndex = 1;
			// 
			// movePagesBtn
			// 
			this.movePagesBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.movePagesBtn.Enabled = false;
			this.movePagesBtn.Location = new System.Drawing.Point(505, 331);
			this.movePagesBtn.Name = "movePagesBtn";
			this.movePagesBtn.Size = new System.Drawing.Size(75, 23);
			this.movePagesBtn.TabIndex = 2;
			this.movePagesBtn.Text = "OK";
			this.movePagesBtn.UseVisualStyleBackColor = true;
			this.movePagesBtn.Click += new System.EventHandler(this.movePagesBtn_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(107, 13);
			this.label1.TabIndex = 3;
			this.label1.Text = "Move these pages ...";
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(253, 9);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(65, 13);
			this.label2.TabIndex = 4;
			this.label2.Text = "...to this wiki";
			// 
			// PageMoverForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(592, 366);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.movePagesBtn);
			this.Controls.Add(this.locationList);
			this.Controls.Add(this.pageList);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "PageMoverForm";
			this.Text = "Move pages to a different wiki";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
