/*
 * Shows the device filesystem as a tree rooted at "\" and loads each directory's contents only
 * when it is first opened. Each directory node gets a single "*" child so it shows an expand sign.
 * Opening the node, or walking to it through TreeSelect, replaces that child with real entries
 * through PopulateSubTree. Selecting a node writes its full path, plus any preselected file name
 * after a directory, into the text box, and OK copies that text into FileName. Callers set
 * FileName and AllowNewFiles before showing the form. Load then either expands the root or walks
 * to the given path, and Activated makes the text box read-only when new files are not allowed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;


namespace Windows_Mobile_Wiki
{
	public class FileDialogX : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.TextBox textBox;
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
			this.textBox = new System.Windows.Forms.TextBox();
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
			// textBox
			// 
			this.textBox.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.textBox.Location = new System.Drawing.Point(3, 3);
			this.textBox.Name = "textBox";
			this.textBox.Size = new System.Drawing.Size(234, 21);
			this.textBox.TabIndex = 1;
			// 
			// treeView
			// 
			this.treeView.Anchor = ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.treeView.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.treeView.Location = new System.Drawing.Point(0, 27);
			this.treeView.Name = "treeView";
			this.treeView.Size = new System.Drawing.Size(240, 241);
			this.treeView.TabIndex = 0;
			// 
			// FileDialogX
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.treeView);
			this.Controls.Add(this.textBox);
			this.Menu = this.mainMenu1;
			this.Name = "FileDialogX";
			this.Text = "Choose file";
			this.Load += new System.EventHandler(this.FileDialogX_Load);
			this.ResumeLayout(false);
		}
		private const string ROOT = @"\";
		/// <summary>
		/// Text of the dummy child. A node whose only child has this text has not been loaded yet.
		/// </summary>
		private const string PLACEHOLDER = "*";
		/// <summary>
		/// Last segment of the starting FileName. It is appended to whatever directory the user
		/// selects afterwards.
		/// </summary>
		private string PreSelectedFileName;
		/// <summary>
		/// Input as the starting path and, after OK, the trimmed text box contents. The default "\"
		/// means the dialog opens with the root expanded.
		/// </summary>
		public string FileName = ROOT;
		public bool AllowNewFiles = true;
		
		// constructor
		public FileDialogX()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The select handler is attached only after the initial expansion and TreeSelect, so that
		/// programmatic navigation does not trigger it. For that reason TreeSelect sets the text
		/// box itself. The expand handler comes first, so each directory TreeSelect opens is loaded.
		/// </summary>
		private void FileDialogX_Load(object sender, System.EventArgs e)
		{
			treeView.Nodes.Add(ROOT);
			PopulateSubTree(treeView.Nodes[0]);
			treeView.AfterExpand += new TreeViewEventHandler(treeView_AfterExpand);
			if (FileName.Equals(ROOT))
			{
				treeView.Nodes[0].Expand();
			}
			else
			{
				TreeSelect(FileName);
			}
			treeView.AfterSelect += new TreeViewEventHandler(treeView_AfterSelect);
			this.Activated +=new EventHandler(FileDialogX_Activated);

		}

		private void softkeyCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Rejects existing directories but accepts any other text, including a path that does not
		/// exist yet. This is how a new file name typed into an editable text box is returned.
		/// </summary>
		private void softkeyOK_Click(object sender, System.EventArgs e)
		{
			FileName= textBox.Text.Trim();
			if (Directory.Exists(FileName)) {
				MessageBox.Show("You have selected a directory. Please choose a file","No file selected");
				return;
			}
			DialogResult = System.Windows.Forms.DialogResult.OK;
			Close();
		}

		
		/// <summary>
		/// Appends the directory and file entries for the path of the given node. Callers must
		/// remove the placeholder first, or it stays among the real children. Directories come
		/// before files, and each group is ordered by its comparer.
		/// </summary>
		private void PopulateSubTree(TreeNode node)
		{
			// Show an Wait cursor while the tree is being populated.
			Cursor.Current = Cursors.WaitCursor;
	
			// Get the path represented by the node.
			string fullPath = GetFullPath(node);
	
			// Get subdirectories and sort them.
			DirectoryInfo directoryInfo = new DirectoryInfo(fullPath);
			DirectoryInfo[] directories = directoryInfo.GetDirectories();
			Array.Sort(directories, new DirectorySort());

			// Get files and sort them.
			FileInfo[] files = directoryInfo.GetFiles();
			Array.Sort(files, new FileSort());
	
			// Add directories and files to the node.  Nodes are
			// sorted alphabetically first by directory.
			// Make sure that nodes are not added between nodes that are
			// being processed by BeginUpdate and EndUpdate.
			treeView.BeginUpdate();
			foreach (DirectoryInfo dir in directories)
			{
				TreeNode childNode = new TreeNode(dir.Name);
				node.Nodes.Add(childNode);
				// Add an empty subnode so we get a '+' sign
				childNode.Nodes.Add(PLACEHOLDER);
			}
			foreach (FileInfo file in files)
			{
				TreeNode childNode = new TreeNode(file.Name);
				node.Nodes.Add(childNode);
				
			}
			treeView.EndUpdate();
			
			// Restore the current cursor.
			Cursor.Current = Cursors.Default;
		}

		// Construct the full path of a node.
		private string GetFullPath(TreeNode node)
		{
			//Start with the simpler pure WinCE root
			string path =node.Text;
			//Recursivly find parents and connect them together with directory separators
			while( node.Parent != null) 
			{
				node = node.Parent;
				// Joins node texts upward. For root "\", child "Docs" and grandchild "a.txt", this
				// builds "\\Docs\a.txt".
				path = node.Text + System.IO.Path.DirectorySeparatorChar + path;
			}
			// Trim off the directory separators at the front if any.
			// Strips the doubled separator contributed by the root's own "\" text, so the example
			// becomes "\Docs\a.txt" after the prefix is added back. The root alone gives "" and
			// then "\".
			path=path.TrimStart('\\', System.IO.Path.DirectorySeparatorChar);
			// Always return with a single \ at front (the parser allows ommiting backslashes at front. We want uniformity.
			return System.IO.Path.DirectorySeparatorChar + path;
		}

		// Handles after-expand event of parent tree node.
		private void treeView_AfterExpand(object sender, TreeViewEventArgs e)
		{
			// A node is loaded only on its first expansion. Later expansions keep the existing
			// children, so files created afterwards do not appear.
			TreeNodeCollection nodeCollection = e.Node.Nodes;
			//if placeholder node is there, then remove it and expand node lazyloaded
			if (nodeCollection.Count==1 && nodeCollection[0].Text.Equals(PLACEHOLDER) )
			{
				nodeCollection.Remove(nodeCollection[0]);
				try
				{
					PopulateSubTree(e.Node);
				}
				catch (Exception ex)
				{
					// the directory cannot be listed: it stays empty
					Cursor.Current = Cursors.Default;
					MessageBox.Show(ex.Message, "ERROR");
				}
			}
		}

		private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			//Update textbox
			textBox.Text=GetFullPath(e.Node);
			//Append name of preselected file if any, to a directory
			if (PreSelectedFileName!=null && Directory.Exists(textBox.Text))
			{
				// Root paths already end with a separator. With "note.txt" preselected, the root
				// gives "\note.txt" and "\Docs" gives "\Docs\note.txt".
				if (textBox.Text.Equals(ROOT)) 
				{
					textBox.Text+= PreSelectedFileName;
				}
				else {
					textBox.Text+= System.IO.Path.DirectorySeparatorChar + PreSelectedFileName;
				}
			}
		}
		
		private void FileDialogX_Activated(object sender, EventArgs e)
		{
			// Reapplied on every activation from the public AllowNewFiles flag.
			textBox.ReadOnly = !(AllowNewFiles);
		}

		/// <summary>
		/// "\Docs\note.txt" splits into "", "Docs" and "note.txt". The walk starts at index 1 from
		/// the root, expanding each match and ending on the "note.txt" node. Segments with no
		/// matching node are skipped, and the walk continues from the last match. A path without a
		/// separator, such as "note.txt", gives one segment, so the root is expanded and no file
		/// name is preselected.
		/// </summary>
		private void TreeSelect(string path)
		{
			PreSelectedFileName=Path.GetFileName(path);
			string[] subpaths = path.Split(System.IO.Path.DirectorySeparatorChar); 
			if (subpaths.Length>1) {
				TreeNode curNode=treeView.Nodes[0];
				for (int i=1;i<subpaths.Length;i++)
				{
					TreeNode selectedNode=GetTreeNode(curNode,subpaths[i]);
					if (selectedNode!=null)
					{
						selectedNode.Expand();
						curNode=selectedNode;
					}
				}
				treeView.SelectedNode= curNode;
				textBox.Text=path;
			}
			else 
			{ //Select root and expand all
				PreSelectedFileName=null;
				treeView.Nodes[0].Expand();
			}

		}

		/// <summary>
		/// Loads the parent first if it still holds only the placeholder. The match on node text is
		/// exact and case-sensitive.
		/// </summary>
		private TreeNode GetTreeNode(TreeNode parent, string child)
		{
			TreeNodeCollection nodeCollection = parent.Nodes;
			//if placeholder node is there, then remove it and expand node lazyloaded
			if (nodeCollection.Count==1 && nodeCollection[0].Text.Equals(PLACEHOLDER) )
			{
				nodeCollection.Remove(nodeCollection[0]);
				PopulateSubTree(parent);
			}
			//Find child amongst children (brute force - slow but gets the job done)
			foreach (TreeNode node in nodeCollection) 
			{
				if (node.Text.Equals(child))
				{
					return node;
				}
			}
			return null;
		}

	}
}
