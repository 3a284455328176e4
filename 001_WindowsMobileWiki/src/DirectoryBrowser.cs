/*
 * Lets the user pick a folder from a tree of the filesystem's folders, rooted at "\". Each folder
 * node holds its full path in Tag and gets a single "*" child so it shows an expand sign; its first
 * expansion replaces that child with its subfolders. OK, once a folder is selected, keeps its path
 * for SelectedDirectory and closes with DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace Windows_Mobile_Wiki
{
	public class DirectoryBrowser : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.TreeView treeView;
		private System.Windows.Forms.MenuItem softkeyOK;
		private System.Windows.Forms.MenuItem softkeyCancel;

		private System.ComponentModel.IContainer components;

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

		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.softkeyOK = new System.Windows.Forms.MenuItem();
			this.softkeyCancel = new System.Windows.Forms.MenuItem();
			this.treeView = new System.Windows.Forms.TreeView();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.softkeyOK);
			this.mainMenu1.MenuItems.Add(this.softkeyCancel);
			// 
			// softkeyOK
			// 
			this.softkeyOK.Text = "OK";
			this.softkeyOK.Click += new System.EventHandler(this.softkeyOK_Click);
			// 
			// softkeyCancel
			// 
			this.softkeyCancel.Text = "Cancel";
			this.softkeyCancel.Click += new System.EventHandler(this.softkeyCancel_Click);
			// 
			// treeView
			// 
			this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.treeView.Location = new System.Drawing.Point(0, 0);
			this.treeView.Name = "treeView";
			this.treeView.Size = new System.Drawing.Size(240, 268);
			this.treeView.TabIndex = 0;
			this.treeView.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterExpand);
			// 
			// DirectoryBrowser
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.treeView);
			this.Menu = this.mainMenu1;
			this.Name = "DirectoryBrowser";
			this.Text = "Choose folder";
			this.ResumeLayout(false);
		}
		private const string ROOT = @"\";
		/// <summary>
		/// Text of the dummy child. A node whose only child has this text has not been loaded yet.
		/// </summary>
		private const string PLACEHOLDER = "*";
		/// <summary>
		/// Path of the folder selected when OK was chosen; null until then.
		/// </summary>
		private string selectedDirectory;

		public DirectoryBrowser()
		{
			InitializeComponent();
			TreeNode rootNode = new TreeNode(ROOT);
			rootNode.Tag = ROOT;
			rootNode.Nodes.Add(PLACEHOLDER);
			treeView.Nodes.Add(rootNode);
			rootNode.Expand();
		}

		public string SelectedDirectory()
		{
			return selectedDirectory;
		}

		private void softkeyCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Does nothing until a folder is selected.
		/// </summary>
		private void softkeyOK_Click(object sender, System.EventArgs e)
		{
			if (treeView.SelectedNode != null)
			{
				selectedDirectory = (string)treeView.SelectedNode.Tag;
				DialogResult = System.Windows.Forms.DialogResult.OK;
				Close();
			}
		}

		/// <summary>
		/// A folder is loaded only on its first expansion; its subfolders are ordered by
		/// DirectorySort.
		/// </summary>
		private void treeView_AfterExpand(object sender, TreeViewEventArgs e)
		{
			TreeNodeCollection nodeCollection = e.Node.Nodes;
			if (nodeCollection.Count == 1 && nodeCollection[0].Text.Equals(PLACEHOLDER))
			{
				nodeCollection.Clear();
				DirectoryInfo[] directories = new DirectoryInfo((string)e.Node.Tag).GetDirectories();
				Array.Sort(directories, new DirectorySort());
				foreach (DirectoryInfo dir in directories)
				{
					TreeNode childNode = new TreeNode(dir.Name);
					childNode.Tag = dir.FullName;
					childNode.Nodes.Add(PLACEHOLDER);
					nodeCollection.Add(childNode);
				}
			}
		}
	}
}
