/*
 * Shows the current wiki's pages by friendly name in a sorted list and opens the selected page on
 * Enter or double-click. Typing letters or digits builds a prefix that selects the first page
 * starting with it, case-insensitively, and Backspace trims it. The list is filled at construction
 * and rebuilt when a location is activated. Page create, delete and rename notifications patch it
 * only for the current wiki directory. On close the form deregisters itself from the DesktopWiki
 * it was given.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Windows_Mobile_Wiki; 

namespace Windows_Mobile_Wiki
{
    public class NavigatorForm : Form, IPageMonitor, ILocationMonitor
    {
        private IContainer components;
        private ListBox pageList;
        /// <summary>
        /// Used only on close, to deregister this form as a page and location monitor.
        /// </summary>
        private DesktopWiki callback;
        /// <summary>
        /// Prefix typed so far. It is never null once the constructor has run, and it is cleared
        /// after a page opens.
        /// </summary>
        private string searchString;

        protected override void Dispose( bool disposing )
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( NavigatorForm ) );
            this.pageList = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // pageList
            // 
            this.pageList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageList.FormattingEnabled = true;
            this.pageList.Location = new System.Drawing.Point( 0, 0 );
            this.pageList.Name = "pageList";
            this.pageList.Size = new System.Drawing.Size( 292, 407 );
            this.pageList.Sorted = true;
            this.pageList.TabIndex = 0;
            // 
            // NavigatorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 292, 416 );
            this.Controls.Add( this.pageList );
            this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
            this.Name = "NavigatorForm";
            this.Text = "Page Navigator";
            this.ResumeLayout( false );
        }

        public NavigatorForm( DesktopWiki gui )
            : base()
        {
            // This must run before populateList, because it creates pageList.
            InitializeComponent();
            callback = gui;
            populateList();
            this.FormClosed += new FormClosedEventHandler( NavigatorForm_FormClosed );
            this.pageList.KeyDown += new KeyEventHandler( pageList_KeyDown );
            this.pageList.KeyPress += new KeyPressEventHandler( pageList_KeyPress );
            this.pageList.MouseDoubleClick += new MouseEventHandler( pageList_MouseDoubleClick );
            InitialiseSearch();
        }

        /*
         * Initialise state needed by the search logic
         */
        private void InitialiseSearch()
        {
            searchString = "";
        }

        private void NavigatorForm_FormClosed( object sender, FormClosedEventArgs e )
        {
            callback.deregisterPageMonitor( this );
            callback.deregisterLocationMonitors( this );
        }

        private void populateList()
        {
            pageList.Items.Clear();
            // The wait cursor covers the page enumeration and is restored after the loop.
            WikiCommonServices.SetCursor( Cursors.WaitCursor );
            string[] pageNames = WikiCommonServices.getWCS().getWikiPagePaths();
            for ( int i = 0; i < pageNames.Length; i++ )
            {
                pageList.Items.Add( WikiCommonServices.getWCS().fullPathToFriendly( pageNames[ i ], WikiCommonServices.WIKI_PAGE_EXTENSION ) );
            }
            WikiCommonServices.SetCursor( Cursors.Default );
        }

        private void pageList_KeyDown( object sender, KeyEventArgs e )
        {
            if ( e.KeyCode == Keys.Return )
            {
                openPage();
            }
            else
                if ( e.KeyCode == Keys.Back )
                {
                    // Backspace on an empty prefix does nothing; otherwise "ab" becomes "a" and
                    // the search reruns.
                    if ( searchString.Length > 0 )
                    {
                        searchString = searchString.Remove( searchString.Length - 1, 1 );
                        HandleSearchStringChange();
                    }
                }
        }

        private void pageList_KeyPress( object sender, KeyPressEventArgs e )
        {
            if ( char.IsLetterOrDigit( e.KeyChar ) )
            {
                // Only letters and digits extend the prefix; other characters keep the ListBox's
                // default handling.
                searchString = searchString + e.KeyChar;
                e.Handled = true; // Suppress the sound effect
                HandleSearchStringChange();
            }
        }

        private void HandleSearchStringChange()
        {
            // Because the list is sorted, the first match is the alphabetically first one. With
            // "Apple" and "Banana", prefix "ba" selects "Banana", while "bz" leaves this null and
            // clears the selection.
            string matchedItem = null;
            //Perform case-insensitive search
            foreach (string item in pageList.Items) {
                if (item.StartsWith(searchString, StringComparison.CurrentCultureIgnoreCase)) {
                    matchedItem = item;
                    break;
                }
            }
            pageList.SelectedItem = matchedItem;
        }

        private void pageList_MouseDoubleClick( object sender, MouseEventArgs e )
        {
            openPage();
        }

        private void openPage()
        {
            // With no selection nothing opens and the prefix is kept.
            if ( pageList.SelectedItem != null )
            {
                string page = pageList.SelectedItem.ToString();
                // Converts the display name back to the form goToPage expects.
                page = WikiCommonServices.getUnfriendlyName( page );
                WikiCommonServices.getWCS().goToPage( page );
                // Resets the prefix so the next typing starts a fresh search.
                InitialiseSearch();
            }
        }

        #region ILocationMonitor Members

        /// <summary>
        /// Adding or deleting a location leaves the shown list unchanged.
        /// </summary>
        public void locationAdded( string wikiloc )
        {
        }

        public void locationDeleted( string wikiloc )
        {
        }

        public void locationActivated( string wikiloc )
        {
            // Rebuilds the whole list for the newly active location.
            populateList();
        }

        #endregion

        #region IPageMonitor Members

        public void pageDeleted( string wikiloc, string pagename )
        {
            // Events from other wiki directories are ignored.
            if ( wikiloc.Equals( WikiCommonServices.getWCS().getWikiDirPath() ) )
            {
                pageList.Items.Remove( WikiCommonServices.getFriendlyName( pagename ) );
            }
        }

        public void pageCreated( string wikiloc, string pagename )
        {
            if ( wikiloc.Equals( WikiCommonServices.getWCS().getWikiDirPath() ) )
            {
                // Because Sorted is true, the new name is placed in alphabetical order.
                pageList.Items.Add( WikiCommonServices.getFriendlyName( pagename ) );
            }
        }

        public void pageRenamed( string wikiloc, string oldpagename,
                string newpagename )
        {
            if ( wikiloc.Equals( WikiCommonServices.getWCS().getWikiDirPath() ) )
            {
                // A rename is a remove plus an add, so the new name lands in its sorted place.
                pageList.Items.Remove( WikiCommonServices.getFriendlyName( oldpagename ) );
                pageList.Items.Add( WikiCommonServices.getFriendlyName( newpagename ) );
            }
        }

        /// <summary>
        /// Activating or modifying a page does not change any names, so these handlers do nothing.
        /// </summary>
        public void pageActivated( string wikiloc, string pagename )
        {
        }

        public void pageModified( string wikiloc, string pagename )
        {
        }

        #endregion
    }
}
