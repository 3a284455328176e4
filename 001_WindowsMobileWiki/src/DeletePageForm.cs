/*
 * Lets the user move wiki pages to a recycle bin, restore them, or remove them for good, with a
 * combo box switching between the two views. populateList rebuilds the list from the wiki
 * directory by file extension whenever the view changes or a page is moved or deleted. It reads
 * cmbPageType.SelectedItem, so the combo box must already have a selection. Typed letters and
 * digits build a prefix that jumps to the first matching page. The changedCurrentPage flag records
 * whether the page currently open in the wiki was affected, and movedCurrentPage exposes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace Windows_Mobile_Wiki
{
	/// <summary>
	/// Summary description for DeletePageForm.
	/// </summary>
	public class DeletePageForm : System.Windows.Forms.Form
	{

		/// <summary>
		/// Combo box entries; the handlers compare SelectedItem against these exact strings to
		/// decide which view is shown.
		/// </summary>
		const string CURRENTPAGES = "Pages in the wiki";
		const string DELETEDPAGES = "Recycle bin";


		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.ComboBox cmbPageType;
		private System.Windows.Forms.ListBox pageList;
		private System.Windows.Forms.MenuItem restoreSoftKey;
		private System.Windows.Forms.MenuItem deleteSoftKey;
		/// <summary>
		/// Type-ahead prefix built by the key handlers; it is not cleared when the list is
		/// repopulated.
		/// </summary>
		private string searchString = "";
		/// <summary>
		/// Set when a delete or restore hits the page that is currently open; nothing in this form
		/// resets it to false.
		/// </summary>
		bool changedCurrentPage = false;
	

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		override protected void Dispose( bool disposing )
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


		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.restoreSoftKey = new System.Windows.Forms.MenuItem();
			this.deleteSoftKey = new System.Windows.Forms.MenuItem();
			this.cmbPageType = new System.Windows.Forms.ComboBox();
			this.pageList = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.restoreSoftKey);
			this.mainMenu1.MenuItems.Add(this.deleteSoftKey);
			// 
			// restoreSoftKey
			// 
			this.restoreSoftKey.Enabled = false;
			this.restoreSoftKey.Text = "Restore";
			this.restoreSoftKey.Click += new System.EventHandler(this.restoreSoftKey_Click);
			// 
			// deleteSoftKey
			// 
			this.deleteSoftKey.Text = "Delete";
			this.deleteSoftKey.Click += new System.EventHandler(this.deleteSoftKey_Click);
			// 
			// cmbPageType
			// 
			this.cmbPageType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbPageType.Location = new System.Drawing.Point(3, 3);
			this.cmbPageType.Name = "cmbPageType";
			this.cmbPageType.Size = new System.Drawing.Size(234, 22);
			this.cmbPageType.TabIndex = 0;
			// 
			// pageList
			// 
			this.pageList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pageList.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.pageList.Location = new System.Drawing.Point(3, 31);
			this.pageList.Name = "pageList";
			this.pageList.Size = new System.Drawing.Size(234, 223);
			this.pageList.TabIndex = 1;
			// 
			// DeletePageForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.pageList);
			this.Controls.Add(this.cmbPageType);
			this.KeyPreview = true;
			this.Menu = this.mainMenu1;
			this.Name = "DeletePageForm";
			this.Text = "Delete pages";
			this.ResumeLayout(false);

		}



		public DeletePageForm()
		{
			InitializeComponent();
			this.cmbPageType.Items.Add(CURRENTPAGES);
			this.cmbPageType.Items.Add(DELETEDPAGES);
			// Index 0 is selected before the SelectedIndexChanged handler is attached, so the list
			// is filled once by the explicit call below rather than twice, and populateList finds
			// a selection.
			this.cmbPageType.SelectedIndex = 0;
			this.populateList();
			this.cmbPageType.SelectedIndexChanged +=new EventHandler(cmbPageType_SelectedIndexChanged);

			this.pageList.KeyDown += new KeyEventHandler(pageList_KeyDown);
			this.pageList.KeyPress += new KeyPressEventHandler(pageList_KeyPress);
		}

		private void pageList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Back)
			{
				if (this.searchString.Length > 0)
				{
					this.searchString = this.searchString.Remove(this.searchString.Length-1, 1);
					this.HandleSearchStringChange();
				}
			}
		}

		private void pageList_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (Char.IsLetterOrDigit(e.KeyChar))
			{
				this.searchString = this.searchString + e.KeyChar;
				e.Handled = true;
				this.HandleSearchStringChange();
			}
		}

		/// <summary>
		/// Selects the first list item that starts with searchString, ignoring case; with items
		/// "Apple" and "Banana", typing "b" selects "Banana", and "bx" matches nothing, so the
		/// selection is cleared to null.
		/// </summary>
		private void HandleSearchStringChange()
		{
			String foundString = null;
			foreach (String itemText in this.pageList.Items)
			{
				if (itemText.StartsWith(this.searchString, StringComparison.CurrentCultureIgnoreCase))
				{
					foundString = itemText;
					break;
				}
			}
			this.pageList.SelectedItem = foundString;
		}


		private void cmbPageType_SelectedIndexChanged(object sender, EventArgs e) 
		{
			if (this.cmbPageType.SelectedItem.Equals(DELETEDPAGES)) 
			{
				this.restoreSoftKey.Enabled = true;
			} 
			else 
			{
				this.restoreSoftKey.Enabled = false;
			}				
			this.populateList();
		}

		private void populateList() 
		{
			WikiCommonServices wcs = WikiCommonServices.getWCS();

			this.pageList.Items.Clear();
			String[] allpages = null;

			String extension;
				
			// current pages
			bool deleted = false;
			// Both views read the same directory and differ only in the file extension they match.
			if ( this.cmbPageType.SelectedItem.Equals(CURRENTPAGES) ) 
			{
				extension = WikiCommonServices.WIKI_PAGE_EXTENSION;
				deleted = false;
			}
			else 
			{
				// Deleted pages
				extension = WikiCommonServices.DEL_PAGE_EXTENSION;
				deleted = true;
			}
			allpages = Directory.GetFiles(WikiCommonServices.getWCS().getWikiDirPath(), "*" + extension);			
			// Sorting full paths from one directory orders the entries by file name.
			Array.Sort(allpages);
			this.pageList.BeginUpdate();
			for (int i = 0; i < allpages.Length; i++)
			{
				String friendlyName = wcs.fullPathToFriendly(allpages[i], extension);

				if (deleted) 
				{
					this.pageList.Items.Add(friendlyName);
				} 
				else 
				{
					this.pageList.Items.Add(friendlyName);
				}
			}
			this.pageList.EndUpdate();
		}


		private void restoreSoftKey_Click(object sender, System.EventArgs e)
		{
			if (pageList.SelectedItem == null)
				return;

			WikiCommonServices wcs = WikiCommonServices.getWCS();
			// Compared in friendly form because the list holds friendly names.
			String currentPageName = WikiCommonServices.getFriendlyName(wcs.getCurrentPageName());
			String selectedPageName = (String)pageList.SelectedItem;

			WikiCommonServices.restorePseudoDeletedPage(selectedPageName);
			if (selectedPageName.Equals(currentPageName)) 
			{
				this.changedCurrentPage = true;
			}
			this.populateList();
		}

		private void deleteSoftKey_Click(object sender, System.EventArgs e)
		{
			if (pageList.SelectedItem == null)
				return;

			// If in the recycle bin, permanently delete via the file system:
			if (this.cmbPageType.SelectedItem.Equals(DELETEDPAGES)) 
			{
				// Button2 (No) is the default, so only an explicit Yes deletes the file.
				DialogResult dr = MessageBox.Show("Are you sure you want to permanently delete this page?",
					"WARNING", MessageBoxButtons.YesNo,
					MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
				if (dr == System.Windows.Forms.DialogResult.No)
					return;

				String selectedPageName = (String)pageList.SelectedItem;
				// Recycle-bin entries are stored with the deleted-page extension, so the friendly
				// name is turned back into a path with that extension.
				String filePath = WikiCommonServices.getWCS().friendlyNameToFullPath(selectedPageName, WikiCommonServices.DEL_PAGE_EXTENSION);
				File.Delete(filePath);
			} 
			else 
			{
				WikiCommonServices wcs = WikiCommonServices.getWCS();
				String currentPageName = WikiCommonServices.getFriendlyName(wcs.getCurrentPageName());
				String selectedPageName = (String)pageList.SelectedItem;

				WikiCommonServices.pseudoDeletePage(selectedPageName);
				if (selectedPageName.Equals(currentPageName)) 
				{
					this.changedCurrentPage = true;
				}
			}
			this.populateList();
		}

		public bool movedCurrentPage() 
		{
			return this.changedCurrentPage;
		}


	}
}
