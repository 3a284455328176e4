namespace Windows_Mobile_Wiki
{
    partial class DesktopWiki
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DesktopWiki));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportWholeWikiToHTMLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportWikiForMovingToNewMachineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.showInBrowserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.preferencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.encryptThisLocationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unencryptThisLocationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.togglemodeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.findToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.findNextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.replaceAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wordwrapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.generateWikiTableOfContentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.generateListOfLinksToThisPageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.generateListOfSectionsInThisPageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomInToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomOutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.goToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.forwardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.homeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertTimestampToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertLinkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertNewOutlookTaskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wikiMarkupToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.boldToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.italicToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.underlineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.strikethroughToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.codeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rawHTMLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ignoreAllMarkupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.linkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.headingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.numberListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bulletListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.blockquoteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.escapeSpecialCharactersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.tableOfContentsautogeneratedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listOfSectionsautogeneratedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listOfPagesLinkingHereautogeneratedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pageNavigatorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.searchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backlinksToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.orphansToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteThisPageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deletePagesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.movePagesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.locateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bookmarksToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addLocationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.manageLocationsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addBookmarkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.manageBookmarksToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.backMenuItem = new System.Windows.Forms.ToolStripButton();
            this.forwardMenuItem = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.toggleModeBtn = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.browseView = new System.Windows.Forms.WebBrowser();
            this.editView = new System.Windows.Forms.TextBox();
            this.rightDock = new System.Windows.Forms.TabControl();
            this.navigatorTab = new System.Windows.Forms.TabPage();
            this.searchTab = new System.Windows.Forms.TabPage();
            this.backlinksTab = new System.Windows.Forms.TabPage();
            this.historyTab = new System.Windows.Forms.TabPage();
            this.modifiedTab = new System.Windows.Forms.TabPage();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.rightDock.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.goToolStripMenuItem,
            this.insertToolStripMenuItem,
            this.wikiMarkupToolStripMenuItem1,
            this.toolsToolStripMenuItem,
            this.locateMenuItem,
            this.bookmarksToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(800, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportToolStripMenuItem,
            this.exportWholeWikiToHTMLToolStripMenuItem,
            this.exportWikiForMovingToNewMachineToolStripMenuItem,
            this.toolStripSeparator1,
            this.showInBrowserToolStripMenuItem,
            this.printToolStripMenuItem,
            this.toolStripSeparator2,
            this.preferencesToolStripMenuItem,
            this.toolStripSeparator3,
            this.encryptThisLocationToolStripMenuItem,
            this.unencryptThisLocationToolStripMenuItem,
            this.toolStripSeparator4,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "&File";
            this.fileToolStripMenuItem.DropDownOpening += new System.EventHandler(this.fileToolStripMenuItem_DropDownOpening);
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.Text = "Export page to HTML...";
            this.exportToolStripMenuItem.Click += new System.EventHandler(this.exportToolStripMenuItem_Click);
            // 
            // exportWholeWikiToHTMLToolStripMenuItem
            // 
            this.exportWholeWikiToHTMLToolStripMenuItem.Name = "exportWholeWikiToHTMLToolStripMenuItem";
            this.exportWholeWikiToHTMLToolStripMenuItem.Text = "Export whole wiki to HTML...";
            this.exportWholeWikiToHTMLToolStripMenuItem.Click += new System.EventHandler(this.exportWholeWikiToHTMLToolStripMenuItem_Click);
            // 
            // exportWikiForMovingToNewMachineToolStripMenuItem
            // 
            this.exportWikiForMovingToNewMachineToolStripMenuItem.Name = "exportWikiForMovingToNewMachineToolStripMenuItem";
            this.exportWikiForMovingToNewMachineToolStripMenuItem.Text = "Export wiki for moving to a new machine...";
            this.exportWikiForMovingToNewMachineToolStripMenuItem.Click += new System.EventHandler(this.exportWikiForMovingToNewMachineToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // showInBrowserToolStripMenuItem
            // 
            this.showInBrowserToolStripMenuItem.Name = "showInBrowserToolStripMenuItem";
            this.showInBrowserToolStripMenuItem.Text = "Show in browser";
            this.showInBrowserToolStripMenuItem.Click += new System.EventHandler(this.showInBrowserToolStripMenuItem_Click);
            // 
            // printToolStripMenuItem
            // 
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            this.printToolStripMenuItem.Text = "Print...";
            this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // preferencesToolStripMenuItem
            // 
            this.preferencesToolStripMenuItem.Name = "preferencesToolStripMenuItem";
            this.preferencesToolStripMenuItem.Text = "Preferences...";
            this.preferencesToolStripMenuItem.Click += new System.EventHandler(this.preferencesToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // encryptThisLocationToolStripMenuItem
            // 
            this.encryptThisLocationToolStripMenuItem.Name = "encryptThisLocationToolStripMenuItem";
            this.encryptThisLocationToolStripMenuItem.Text = "Encrypt this location...";
            this.encryptThisLocationToolStripMenuItem.Click += new System.EventHandler(this.encryptThisLocationToolStripMenuItem_Click);
            // 
            // unencryptThisLocationToolStripMenuItem
            // 
            this.unencryptThisLocationToolStripMenuItem.Name = "unencryptThisLocationToolStripMenuItem";
            this.unencryptThisLocationToolStripMenuItem.Text = "Unencrypt this location...";
            this.unencryptThisLocationToolStripMenuItem.Click += new System.EventHandler(this.unencryptThisLocationToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.togglemodeToolStripMenuItem,
            this.toolStripSeparator5,
            this.findToolStripMenuItem,
            this.findNextToolStripMenuItem,
            this.replaceAllToolStripMenuItem,
            this.wordwrapToolStripMenuItem,
            this.toolStripSeparator6,
            this.generateWikiTableOfContentsToolStripMenuItem,
            this.generateListOfLinksToThisPageToolStripMenuItem,
            this.generateListOfSectionsInThisPageToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Text = "&Edit";
            // 
            // togglemodeToolStripMenuItem
            // 
            this.togglemodeToolStripMenuItem.Name = "togglemodeToolStripMenuItem";
            this.togglemodeToolStripMenuItem.Text = "Edit / View";
            this.togglemodeToolStripMenuItem.Click += new System.EventHandler(this.toggleModeBtn_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // findToolStripMenuItem
            // 
            this.findToolStripMenuItem.Name = "findToolStripMenuItem";
            this.findToolStripMenuItem.Text = "Find...";
            this.findToolStripMenuItem.Click += new System.EventHandler(this.findToolStripMenuItem_Click);
            // 
            // findNextToolStripMenuItem
            // 
            this.findNextToolStripMenuItem.Name = "findNextToolStripMenuItem";
            this.findNextToolStripMenuItem.Text = "Find next";
            this.findNextToolStripMenuItem.Click += new System.EventHandler(this.findNextToolStripMenuItem_Click);
            // 
            // replaceAllToolStripMenuItem
            // 
            this.replaceAllToolStripMenuItem.Name = "replaceAllToolStripMenuItem";
            this.replaceAllToolStripMenuItem.Text = "Replace all...";
            this.replaceAllToolStripMenuItem.Click += new System.EventHandler(this.replaceAllToolStripMenuItem_Click);
            // 
            // wordwrapToolStripMenuItem
            // 
            this.wordwrapToolStripMenuItem.Name = "wordwrapToolStripMenuItem";
            this.wordwrapToolStripMenuItem.Text = "Word wrap";
            this.wordwrapToolStripMenuItem.Click += new System.EventHandler(this.wordwrapToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            // 
            // generateWikiTableOfContentsToolStripMenuItem
            // 
            this.generateWikiTableOfContentsToolStripMenuItem.Name = "generateWikiTableOfContentsToolStripMenuItem";
            this.generateWikiTableOfContentsToolStripMenuItem.Text = "Generate wiki table of contents";
            this.generateWikiTableOfContentsToolStripMenuItem.Click += new System.EventHandler(this.generateWikiTableOfContentsToolStripMenuItem_Click);
            // 
            // generateListOfLinksToThisPageToolStripMenuItem
            // 
            this.generateListOfLinksToThisPageToolStripMenuItem.Name = "generateListOfLinksToThisPageToolStripMenuItem";
            this.generateListOfLinksToThisPageToolStripMenuItem.Text = "Generate list of links to this page";
            this.generateListOfLinksToThisPageToolStripMenuItem.Click += new System.EventHandler(this.generateListOfLinksToThisPageToolStripMenuItem_Click);
            // 
            // generateListOfSectionsInThisPageToolStripMenuItem
            // 
            this.generateListOfSectionsInThisPageToolStripMenuItem.Name = "generateListOfSectionsInThisPageToolStripMenuItem";
            this.generateListOfSectionsInThisPageToolStripMenuItem.Text = "Generate list of sections in this page";
            this.generateListOfSectionsInThisPageToolStripMenuItem.Click += new System.EventHandler(this.generateListOfSectionsInThisPageToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zoomInToolStripMenuItem,
            this.zoomOutToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Text = "&View";
            // 
            // zoomInToolStripMenuItem
            // 
            this.zoomInToolStripMenuItem.Name = "zoomInToolStripMenuItem";
            this.zoomInToolStripMenuItem.Text = "Zoom in";
            this.zoomInToolStripMenuItem.Click += new System.EventHandler(this.zoomInToolStripMenuItem_Click);
            // 
            // zoomOutToolStripMenuItem
            // 
            this.zoomOutToolStripMenuItem.Name = "zoomOutToolStripMenuItem";
            this.zoomOutToolStripMenuItem.Text = "Zoom out";
            this.zoomOutToolStripMenuItem.Click += new System.EventHandler(this.zoomOutToolStripMenuItem_Click);
            // 
            // goToolStripMenuItem
            // 
            this.goToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.backToolStripMenuItem,
            this.forwardToolStripMenuItem,
            this.homeToolStripMenuItem});
            this.goToolStripMenuItem.Name = "goToolStripMenuItem";
            this.goToolStripMenuItem.Text = "&Go";
            // 
            // backToolStripMenuItem
            // 
            this.backToolStripMenuItem.Name = "backToolStripMenuItem";
            this.backToolStripMenuItem.Text = "Back";
            this.backToolStripMenuItem.Click += new System.EventHandler(this.backMenuItem_Click);
            // 
            // forwardToolStripMenuItem
            // 
            this.forwardToolStripMenuItem.Name = "forwardToolStripMenuItem";
            this.forwardToolStripMenuItem.Text = "Forward";
            this.forwardToolStripMenuItem.Click += new System.EventHandler(this.forwardMenuItem_Click);
            // 
            // homeToolStripMenuItem
            // 
            this.homeToolStripMenuItem.Name = "homeToolStripMenuItem";
            this.homeToolStripMenuItem.Text = "Home";
            this.homeToolStripMenuItem.Click += new System.EventHandler(this.homeToolStripMenuItem_Click);
            // 
            // insertToolStripMenuItem
            // 
            this.insertToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertTimestampToolStripMenuItem,
            this.insertLinkToolStripMenuItem,
            this.insertImageToolStripMenuItem,
            this.insertNewOutlookTaskToolStripMenuItem});
            this.insertToolStripMenuItem.Name = "insertToolStripMenuItem";
            this.insertToolStripMenuItem.Text = "&Insert";
            // 
            // insertTimestampToolStripMenuItem
            // 
            this.insertTimestampToolStripMenuItem.Name = "insertTimestampToolStripMenuItem";
            this.insertTimestampToolStripMenuItem.Text = "Timestamp";
            this.insertTimestampToolStripMenuItem.Click += new System.EventHandler(this.insertTimestampToolStripMenuItem_Click);
            // 
            // insertLinkToolStripMenuItem
            // 
            this.insertLinkToolStripMenuItem.Name = "insertLinkToolStripMenuItem";
            this.insertLinkToolStripMenuItem.Text = "Link...";
            this.insertLinkToolStripMenuItem.Click += new System.EventHandler(this.insertLinkToolStripMenuItem_Click);
            // 
            // insertImageToolStripMenuItem
            // 
            this.insertImageToolStripMenuItem.Name = "insertImageToolStripMenuItem";
            this.insertImageToolStripMenuItem.Text = "Image...";
            this.insertImageToolStripMenuItem.Click += new System.EventHandler(this.insertImageToolStripMenuItem_Click);
            // 
            // insertNewOutlookTaskToolStripMenuItem
            // 
            this.insertNewOutlookTaskToolStripMenuItem.Name = "insertNewOutlookTaskToolStripMenuItem";
            this.insertNewOutlookTaskToolStripMenuItem.Text = "New Outlook task...";
            this.insertNewOutlookTaskToolStripMenuItem.Click += new System.EventHandler(this.insertNewOutlookTaskToolStripMenuItem_Click);
            // 
            // wikiMarkupToolStripMenuItem1
            // 
            this.wikiMarkupToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.boldToolStripMenuItem,
            this.italicToolStripMenuItem,
            this.underlineToolStripMenuItem,
            this.strikethroughToolStripMenuItem,
            this.codeToolStripMenuItem,
            this.rawHTMLToolStripMenuItem,
            this.ignoreAllMarkupToolStripMenuItem,
            this.linkToolStripMenuItem,
            this.imageToolStripMenuItem,
            this.toolStripSeparator7,
            this.headingToolStripMenuItem,
            this.numberListToolStripMenuItem,
            this.bulletListToolStripMenuItem,
            this.blockquoteToolStripMenuItem,
            this.toolStripSeparator8,
            this.escapeSpecialCharactersToolStripMenuItem,
            this.toolStripSeparator9,
            this.tableOfContentsautogeneratedToolStripMenuItem,
            this.listOfSectionsautogeneratedToolStripMenuItem,
            this.listOfPagesLinkingHereautogeneratedToolStripMenuItem});
            this.wikiMarkupToolStripMenuItem1.Name = "wikiMarkupToolStripMenuItem1";
            this.wikiMarkupToolStripMenuItem1.Text = "Wiki &markup";
            // 
            // boldToolStripMenuItem
            // 
            this.boldToolStripMenuItem.Name = "boldToolStripMenuItem";
            this.boldToolStripMenuItem.Text = "Bold";
            this.boldToolStripMenuItem.Click += new System.EventHandler(this.boldToolStripMenuItem_Click);
            // 
            // italicToolStripMenuItem
            // 
            this.italicToolStripMenuItem.Name = "italicToolStripMenuItem";
            this.italicToolStripMenuItem.Text = "Italic";
            this.italicToolStripMenuItem.Click += new System.EventHandler(this.italicToolStripMenuItem_Click);
            // 
            // underlineToolStripMenuItem
            // 
            this.underlineToolStripMenuItem.Name = "underlineToolStripMenuItem";
            this.underlineToolStripMenuItem.Text = "Underline";
            this.underlineToolStripMenuItem.Click += new System.EventHandler(this.underlineToolStripMenuItem_Click);
            // 
            // strikethroughToolStripMenuItem
            // 
            this.strikethroughToolStripMenuItem.Name = "strikethroughToolStripMenuItem";
            this.strikethroughToolStripMenuItem.Text = "Strikethrough";
            this.strikethroughToolStripMenuItem.Click += new System.EventHandler(this.strikethroughToolStripMenuItem_Click);
            // 
            // codeToolStripMenuItem
            // 
            this.codeToolStripMenuItem.Name = "codeToolStripMenuItem";
            this.codeToolStripMenuItem.Text = "Code";
            this.codeToolStripMenuItem.Click += new System.EventHandler(this.codeToolStripMenuItem_Click);
            // 
            // rawHTMLToolStripMenuItem
            // 
            this.rawHTMLToolStripMenuItem.Name = "rawHTMLToolStripMenuItem";
            this.rawHTMLToolStripMenuItem.Text = "Raw HTML";
            this.rawHTMLToolStripMenuItem.Click += new System.EventHandler(this.rawHTMLToolStripMenuItem_Click);
            // 
            // ignoreAllMarkupToolStripMenuItem
            // 
            this.ignoreAllMarkupToolStripMenuItem.Name = "ignoreAllMarkupToolStripMenuItem";
            this.ignoreAllMarkupToolStripMenuItem.Text = "Ignore all markup";
            this.ignoreAllMarkupToolStripMenuItem.Click += new System.EventHandler(this.ignoreAllMarkupToolStripMenuItem_Click);
            // 
            // linkToolStripMenuItem
            // 
            this.linkToolStripMenuItem.Name = "linkToolStripMenuItem";
            this.linkToolStripMenuItem.Text = "Link";
            this.linkToolStripMenuItem.Click += new System.EventHandler(this.linkToolStripMenuItem_Click);
            // 
            // imageToolStripMenuItem
            // 
            this.imageToolStripMenuItem.Name = "imageToolStripMenuItem";
            this.imageToolStripMenuItem.Text = "Image";
            this.imageToolStripMenuItem.Click += new System.EventHandler(this.imageToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            // 
            // headingToolStripMenuItem
            // 
            this.headingToolStripMenuItem.Name = "headingToolStripMenuItem";
            this.headingToolStripMenuItem.Text = "Heading";
            this.headingToolStripMenuItem.Click += new System.EventHandler(this.headingToolStripMenuItem_Click);
            // 
            // numberListToolStripMenuItem
            // 
            this.numberListToolStripMenuItem.Name = "numberListToolStripMenuItem";
            this.numberListToolStripMenuItem.Text = "Number list";
            this.numberListToolStripMenuItem.Click += new System.EventHandler(this.numberListToolStripMenuItem_Click);
            // 
            // bulletListToolStripMenuItem
            // 
            this.bulletListToolStripMenuItem.Name = "bulletListToolStripMenuItem";
            this.bulletListToolStripMenuItem.Text = "Bullet list";
            this.bulletListToolStripMenuItem.Click += new System.EventHandler(this.bulletListToolStripMenuItem_Click);
            // 
            // blockquoteToolStripMenuItem
            // 
            this.blockquoteToolStripMenuItem.Name = "blockquoteToolStripMenuItem";
            this.blockquoteToolStripMenuItem.Text = "Blockquote";
            this.blockquoteToolStripMenuItem.Click += new System.EventHandler(this.blockquoteToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            // 
            // escapeSpecialCharactersToolStripMenuItem
            // 
            this.escapeSpecialCharactersToolStripMenuItem.Name = "escapeSpecialCharactersToolStripMenuItem";
            this.escapeSpecialCharactersToolStripMenuItem.Text = "Escape special characters";
            this.escapeSpecialCharactersToolStripMenuItem.Click += new System.EventHandler(this.escapeSpecialCharactersToolStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            // 
            // tableOfContentsautogeneratedToolStripMenuItem
            // 
            this.tableOfContentsautogeneratedToolStripMenuItem.Name = "tableOfContentsautogeneratedToolStripMenuItem";
            this.tableOfContentsautogeneratedToolStripMenuItem.Text = "Table of contents (autogenerated)";
            this.tableOfContentsautogeneratedToolStripMenuItem.Click += new System.EventHandler(this.tableOfContentsautogeneratedToolStripMenuItem_Click);
            // 
            // listOfSectionsautogeneratedToolStripMenuItem
            // 
            this.listOfSectionsautogeneratedToolStripMenuItem.Name = "listOfSectionsautogeneratedToolStripMenuItem";
            this.listOfSectionsautogeneratedToolStripMenuItem.Text = "List of sections (autogenerated)";
            this.listOfSectionsautogeneratedToolStripMenuItem.Click += new System.EventHandler(this.listOfSectionsautogeneratedToolStripMenuItem_Click);
            // 
            // listOfPagesLinkingHereautogeneratedToolStripMenuItem
            // 
            this.listOfPagesLinkingHereautogeneratedToolStripMenuItem.Name = "listOfPagesLinkingHereautogeneratedToolStripMenuItem";
            this.listOfPagesLinkingHereautogeneratedToolStripMenuItem.Text = "List of pages linking here (autogenerated)";
            this.listOfPagesLinkingHereautogeneratedToolStripMenuItem.Click += new System.EventHandler(this.listOfPagesLinkingHereautogeneratedToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pageNavigatorToolStripMenuItem,
            this.searchToolStripMenuItem,
            this.backlinksToolStripMenuItem,
            this.orphansToolStripMenuItem,
            this.toolStripSeparator10,
            this.deleteToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Text = "&Tools";
            // 
            // pageNavigatorToolStripMenuItem
            // 
            this.pageNavigatorToolStripMenuItem.Name = "pageNavigatorToolStripMenuItem";
            this.pageNavigatorToolStripMenuItem.Text = "Page navigator...";
            this.pageNavigatorToolStripMenuItem.Click += new System.EventHandler(this.pageNavigatorToolStripMenuItem_Click);
            // 
            // searchToolStripMenuItem
            // 
            this.searchToolStripMenuItem.Name = "searchToolStripMenuItem";
            this.searchToolStripMenuItem.Text = "Search...";
            this.searchToolStripMenuItem.Click += new System.EventHandler(this.searchToolStripMenuItem_Click);
            // 
            // backlinksToolStripMenuItem
            // 
            this.backlinksToolStripMenuItem.Name = "backlinksToolStripMenuItem";
            this.backlinksToolStripMenuItem.Text = "Backlinks...";
            this.backlinksToolStripMenuItem.Click += new System.EventHandler(this.backlinksToolStripMenuItem_Click);
            // 
            // orphansToolStripMenuItem
            // 
            this.orphansToolStripMenuItem.Name = "orphansToolStripMenuItem";
            this.orphansToolStripMenuItem.Text = "Orphans...";
            this.orphansToolStripMenuItem.Click += new System.EventHandler(this.orphansToolStripMenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteThisPageToolStripMenuItem,
            this.deletePagesToolStripMenuItem,
            this.movePagesToolStripMenuItem});
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Text = "Delete / Move";
            // 
            // deleteThisPageToolStripMenuItem
            // 
            this.deleteThisPageToolStripMenuItem.Name = "deleteThisPageToolStripMenuItem";
            this.deleteThisPageToolStripMenuItem.Text = "Delete this page";
            this.deleteThisPageToolStripMenuItem.Click += new System.EventHandler(this.deleteThisPageToolStripMenuItem_Click);
            // 
            // deletePagesToolStripMenuItem
            // 
            this.deletePagesToolStripMenuItem.Name = "deletePagesToolStripMenuItem";
            this.deletePagesToolStripMenuItem.Text = "Delete pages...";
            this.deletePagesToolStripMenuItem.Click += new System.EventHandler(this.deletePagesToolStripMenuItem_Click);
            // 
            // movePagesToolStripMenuItem
            // 
            this.movePagesToolStripMenuItem.Name = "movePagesToolStripMenuItem";
            this.movePagesToolStripMenuItem.Text = "Move pages...";
            this.movePagesToolStripMenuItem.Click += new System.EventHandler(this.movePagesToolStripMenuItem_Click);
            // 
            // locateMenuItem
            // 
            this.locateMenuItem.Name = "locateMenuItem";
            this.locateMenuItem.Text = "&Locate wiki";
            // 
            // bookmarksToolStripMenuItem
            // 
            this.bookmarksToolStripMenuItem.Name = "bookmarksToolStripMenuItem";
            this.bookmarksToolStripMenuItem.Text = "&Bookmarks";
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showHelpToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // showHelpToolStripMenuItem
            // 
            this.showHelpToolStripMenuItem.Name = "showHelpToolStripMenuItem";
            this.showHelpToolStripMenuItem.Text = "Help";
            this.showHelpToolStripMenuItem.Click += new System.EventHandler(this.showHelpToolStripMenuItem_Click);
            // 
            // addLocationToolStripMenuItem
            // 
            this.addLocationToolStripMenuItem.Name = "addLocationToolStripMenuItem";
            this.addLocationToolStripMenuItem.Text = "Add location...";
            this.addLocationToolStripMenuItem.Click += new System.EventHandler(this.addLocationToolStripMenuItem_Click);
            // 
            // manageLocationsToolStripMenuItem
            // 
            this.manageLocationsToolStripMenuItem.Name = "manageLocationsToolStripMenuItem";
            this.manageLocationsToolStripMenuItem.Text = "Manage locations...";
            this.manageLocationsToolStripMenuItem.Click += new System.EventHandler(this.manageLocationsToolStripMenuItem_Click);
            // 
            // addBookmarkToolStripMenuItem
            // 
            this.addBookmarkToolStripMenuItem.Name = "addBookmarkToolStripMenuItem";
            this.addBookmarkToolStripMenuItem.Text = "Add bookmark";
            this.addBookmarkToolStripMenuItem.Click += new System.EventHandler(this.addBookmarkToolStripMenuItem_Click);
            // 
            // manageBookmarksToolStripMenuItem
            // 
            this.manageBookmarksToolStripMenuItem.Name = "manageBookmarksToolStripMenuItem";
            this.manageBookmarksToolStripMenuItem.Text = "Manage bookmarks...";
            this.manageBookmarksToolStripMenuItem.Click += new System.EventHandler(this.manageBookmarksToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.backMenuItem,
            this.forwardMenuItem,
            this.toolStripSeparator11,
            this.toggleModeBtn});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(800, 25);
            this.toolStrip1.TabIndex = 1;
            // 
            // backMenuItem
            // 
            this.backMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.backMenuItem.Name = "backMenuItem";
            this.backMenuItem.Text = "Back";
            this.backMenuItem.Click += new System.EventHandler(this.backMenuItem_Click);
            // 
            // forwardMenuItem
            // 
            this.forwardMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.forwardMenuItem.Name = "forwardMenuItem";
            this.forwardMenuItem.Text = "Forward";
            this.forwardMenuItem.Click += new System.EventHandler(this.forwardMenuItem_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            // 
            // toggleModeBtn
            // 
            this.toggleModeBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toggleModeBtn.Name = "toggleModeBtn";
            this.toggleModeBtn.Text = "Edit";
            this.toggleModeBtn.Click += new System.EventHandler(this.toggleModeBtn_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(0, 49);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.browseView);
            this.splitContainer1.Panel1.Controls.Add(this.editView);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.rightDock);
            this.splitContainer1.Size = new System.Drawing.Size(800, 551);
            this.splitContainer1.SplitterDistance = 560;
            this.splitContainer1.TabIndex = 2;
            // 
            // browseView
            // 
            this.browseView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browseView.Location = new System.Drawing.Point(0, 0);
            this.browseView.Name = "browseView";
            this.browseView.Size = new System.Drawing.Size(560, 551);
            this.browseView.TabIndex = 0;
            // 
            // editView
            // 
            this.editView.AcceptsReturn = true;
            this.editView.AcceptsTab = true;
            this.editView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editView.Location = new System.Drawing.Point(0, 0);
            this.editView.Multiline = true;
            this.editView.Name = "editView";
            this.editView.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.editView.Size = new System.Drawing.Size(560, 551);
            this.editView.TabIndex = 1;
            this.editView.Visible = false;
            this.editView.WordWrap = false;
            // 
            // rightDock
            // 
            this.rightDock.Controls.Add(this.navigatorTab);
            this.rightDock.Controls.Add(this.searchTab);
            this.rightDock.Controls.Add(this.backlinksTab);
            this.rightDock.Controls.Add(this.historyTab);
            this.rightDock.Controls.Add(this.modifiedTab);
            this.rightDock.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rightDock.Location = new System.Drawing.Point(0, 0);
            this.rightDock.Name = "rightDock";
            this.rightDock.SelectedIndex = 0;
            this.rightDock.Size = new System.Drawing.Size(236, 551);
            this.rightDock.TabIndex = 0;
            // 
            // navigatorTab
            // 
            this.navigatorTab.Name = "navigatorTab";
            this.navigatorTab.Text = "Navigator";
            this.navigatorTab.UseVisualStyleBackColor = true;
            // 
            // searchTab
            // 
            this.searchTab.Name = "searchTab";
            this.searchTab.Text = "Search";
            this.searchTab.UseVisualStyleBackColor = true;
            // 
            // backlinksTab
            // 
            this.backlinksTab.Name = "backlinksTab";
            this.backlinksTab.Text = "Backlinks";
            this.backlinksTab.UseVisualStyleBackColor = true;
            // 
            // historyTab
            // 
            this.historyTab.Name = "historyTab";
            this.historyTab.Text = "History";
            this.historyTab.UseVisualStyleBackColor = true;
            // 
            // modifiedTab
            // 
            this.modifiedTab.Name = "modifiedTab";
            this.modifiedTab.Text = "Modified";
            this.modifiedTab.UseVisualStyleBackColor = true;
            // 
            // DesktopWiki
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "DesktopWiki";
            this.Text = WikiCommonServices.APP_NAME;
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.rightDock.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem exportWholeWikiToHTMLToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem exportWikiForMovingToNewMachineToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        public System.Windows.Forms.ToolStripMenuItem showInBrowserToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem preferencesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem encryptThisLocationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unencryptThisLocationToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem togglemodeToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        public System.Windows.Forms.ToolStripMenuItem findToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem findNextToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem replaceAllToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem wordwrapToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        public System.Windows.Forms.ToolStripMenuItem generateWikiTableOfContentsToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem generateListOfLinksToThisPageToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem generateListOfSectionsInThisPageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomInToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomOutToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem goToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem backToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem forwardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem homeToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem insertToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem insertTimestampToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem insertLinkToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem insertImageToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem insertNewOutlookTaskToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem wikiMarkupToolStripMenuItem1;
        public System.Windows.Forms.ToolStripMenuItem boldToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem italicToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem underlineToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem strikethroughToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem codeToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem rawHTMLToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem ignoreAllMarkupToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem linkToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem imageToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        public System.Windows.Forms.ToolStripMenuItem headingToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem numberListToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem bulletListToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem blockquoteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        public System.Windows.Forms.ToolStripMenuItem escapeSpecialCharactersToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        public System.Windows.Forms.ToolStripMenuItem tableOfContentsautogeneratedToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem listOfSectionsautogeneratedToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem listOfPagesLinkingHereautogeneratedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem pageNavigatorToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem searchToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem backlinksToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem orphansToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        public System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteThisPageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deletePagesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem movePagesToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem locateMenuItem;
        public System.Windows.Forms.ToolStripMenuItem bookmarksToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showHelpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addLocationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem manageLocationsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addBookmarkToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem manageBookmarksToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip1;
        public System.Windows.Forms.ToolStripButton backMenuItem;
        public System.Windows.Forms.ToolStripButton forwardMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        public System.Windows.Forms.ToolStripButton toggleModeBtn;
        private System.Windows.Forms.SplitContainer splitContainer1;
        public System.Windows.Forms.WebBrowser browseView;
        public System.Windows.Forms.TextBox editView;
        private System.Windows.Forms.TabControl rightDock;
        private System.Windows.Forms.TabPage navigatorTab;
        private System.Windows.Forms.TabPage searchTab;
        private System.Windows.Forms.TabPage backlinksTab;
        private System.Windows.Forms.TabPage historyTab;
        private System.Windows.Forms.TabPage modifiedTab;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
    }
}
