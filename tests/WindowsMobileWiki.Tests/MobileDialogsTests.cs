/*
 * Drives the mobile edition's dialogs and main window by calling their private click handlers
 * through reflection. Each dialog is answered by an Application.Idle hook that WhenShown registers
 * before the handler that opens it, because that handler returns only after the dialog's loop
 * ends. Every test works in its own GUID-named temp folder. OpenWiki resets the static state that
 * outlives a window: current directory, edit mode, the preferences file and LOC_PHONE. Results are
 * read back from files in the folder, from the wikipage.htm beside the executable, or from control
 * text.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Windows_Mobile_Wiki;
using Xunit;
using static Mobile;

namespace WindowsMobileWiki.Tests
{
    /// <summary>
    /// The mobile edition's dialogs, the parser join and the mends of Exit, word wrap and the
    /// drawing canvas, driven through WikiForm's own menu handlers.
    /// </summary>
    public class MobileDialogsTests
    {
        /// <summary>
        /// The trailing slash lets callers build paths by plain concatenation, as dir +
        /// "Fresh.txt".
        /// </summary>
        static string NewWikiDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "mdt" + Guid.NewGuid().ToString("N")) + "/";
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>Opens the main window for the first time, its main memory folder moved to dir.</summary>
        static WikiForm OpenWiki(string dir)
        {
            Environment.CurrentDirectory = "/";
            // inEditMode is static, so a test that left the editor open would otherwise start the
            // next window in edit mode.
            WikiCommonServices.inEditMode = false;
            // Removing the preferences file makes the window start with defaults; File.Delete does
            // nothing when the file is absent.
            File.Delete(BinFile("preferences.txt"));
            // LOC_PHONE is static and is read by the constructor, so it has to be set before the
            // window is built.
            WikiForm.LOC_PHONE = dir;
            return new WikiForm(new string[0]);
        }

        [Fact]
        public void NewPageIsCreatedFromTheTemplate()
        {
            string dir = NewWikiDir();
            File.WriteAllText(dir + "template.mod", "from the template");
            WikiForm wf = OpenWiki(dir);
            // The page name typed here decides the file checked below, Fresh.txt, whose text has
            // to come from template.mod.
            WhenShown<AddNewPage>(f => { Field<TextBox>(f, "txtNewPageName").Text = "Fresh"; Call(f, "btnOK_Click"); });
            Call(wf, "btnNewPage_Click");
            Assert.Equal("from the template", File.ReadAllText(dir + "Fresh.txt"));
        }

        [Fact]
        public void AboutShowsNameAndVersion()
        {
            WikiForm wf = OpenWiki(NewWikiDir());
            string shown = null;
            // Only the form's direct controls are read, as Controls does not include nested ones.
            WhenShown<AboutForm>(f => { shown = string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text)); Call(f, "btnOK_Click"); });
            Call(wf, "showAboutSoftKey_Click");
            Assert.Contains(WikiCommonServices.APP_NAME, shown);
            Assert.Contains(WikiCommonServices.getWCS().getVersionNumber(), shown);
        }

        [Fact]
        public void TemplateEditorSavesTheTemplateForTheNextNewPage()
        {
            string dir = NewWikiDir();
            WikiForm wf = OpenWiki(dir);
            WhenShown<TemplateEditor>(f => { Field<TextBox>(f, "txtTemplate").Text = "new template"; Call(f, "btnSave_Click"); });
            Call(wf, "templateMenuItem_Click");
            Assert.Equal("new template", File.ReadAllText(dir + WikiCommonServices.TEMPLATE_FILENAME));
            // Going to a page that does not exist yet creates it, so Next.txt shows which template
            // the creation used.
            WikiCommonServices.getWCS().goToPage("Next");
            Assert.Equal("new template", File.ReadAllText(dir + "Next.txt"));
        }

        [Fact]
        public void ReplaceAllReplacesInTheEditorAndRefusesAnEmptySearch()
        {
            WikiForm wf = OpenWiki(NewWikiDir());
            WikiCommonServices.getWCS().toggleGUIMode();
            wf.editView.Text = "a cat and a cat";
            WhenShown<ReplaceAllForm>(f => { Field<TextBox>(f, "txtSearchString").Text = "cat"; Field<TextBox>(f, "txtReplaceString").Text = "dog"; Call(f, "btnOK_Click"); });
            Call(wf, "softKeyReplaceAll_Click");
            Assert.Equal("a dog and a dog", wf.editView.Text);

            // Abort starts as a value the dialog would not leave, so the assert proves the result
            // was read after OK.
            DialogResult afterEmptySearch = DialogResult.Abort;
            // An empty search leaves the dialog open with DialogResult None, so Cancel has to
            // close it or the handler call would not return.
            WhenShown<ReplaceAllForm>(f => { Call(f, "btnOK_Click"); afterEmptySearch = f.DialogResult; Call(f, "btnCancel_Click"); });
            Call(wf, "softKeyReplaceAll_Click");
            Assert.Equal(DialogResult.None, afterEmptySearch);
        }

        [Fact]
        public void DirectoryBrowserReturnsTheChosenFolderToCustomLocationForm()
        {
            // The text box is expected to hold the folder without its trailing slash.
            string dir = NewWikiDir().TrimEnd('/');
            CustomLocationForm clf = new CustomLocationForm(new PreferencesStore(NewWikiDir() + "prefs.txt"));
            WhenShown<DirectoryBrowser>(f =>
            {
                TreeNode node = Field<TreeView>(f, "treeView").Nodes[0];
                // A rooted path such as "/tmp/mdtX" splits into "", "tmp" and "mdtX"; the empty
                // first part is the root node itself, so it is skipped.
                foreach (string part in dir.Split('/').Skip(1))
                {
                    node.Expand();
                    node = node.Nodes.Cast<TreeNode>().First(n => n.Text == part);
                }
                node.TreeView.SelectedNode = node;
                Call(f, "softkeyOK_Click");
            });
            Call(clf, "btnLaunchDirDialog_Click");
            Assert.Equal(dir, Field<TextBox>(clf, "txtNewCustomLocation").Text);
        }

        [Fact]
        public void FileDialogListsFilesInNameOrder()
        {
            string dir = NewWikiDir();
            string[] names = { "d.txt", "b.txt", "e.txt", "a.txt", "c.txt" };
            foreach (string name in names)
                File.WriteAllText(dir + name, "");
            FileDialogX fd = new FileDialogX();
            // The dialog is loaded on a folder without being shown; the folder's node is then
            // expected to be the selected one.
            fd.FileName = dir;
            Call(fd, "FileDialogX_Load");
            TreeNode folder = Field<TreeView>(fd, "treeView").SelectedNode;
            // Ordinal order turns d, b, e, a, c into a.txt through e.txt.
            Assert.Equal(names.OrderBy(n => n, StringComparer.Ordinal), folder.Nodes.Cast<TreeNode>().Select(n => n.Text));
        }

        [Fact]
        public void FileDialogOpenedOnAFileGivesAnotherFilePickedInTheTree()
        {
            string dir = NewWikiDir();
            File.WriteAllText(dir + "a.txt", "");
            File.WriteAllText(dir + "b.txt", "");
            FileDialogX fd = new FileDialogX();
            fd.FileName = dir + "a.txt";
            WhenShown<FileDialogX>(f =>
            {
                TreeView tree = Field<TreeView>(f, "treeView");
                // Opened on a.txt, the selected node starts on it; its next sibling in name order
                // is b.txt, which OK must give back in FileName.
                tree.SelectedNode = tree.SelectedNode.NextNode;
                Call(f, "softkeyOK_Click");
            });
            fd.ShowDialog();
            Assert.Equal(dir + "b.txt", fd.FileName);
        }

        [Fact]
        public void ParserJoinRendersAndExportsAPage()
        {
            string dir = NewWikiDir();
            File.WriteAllText(dir + "homepage.txt", "*bold* [Other]");
            WikiForm wf = OpenWiki(dir);
            // Opening the window already writes the homepage's HTML, so the page can be checked
            // without any navigation.
            string page = File.ReadAllText(BinFile("wikipage.htm"));
            Assert.Contains("<strong>bold</strong>", page);
            Assert.Contains("class=\"internal\"", page);

            // export embeds the shipped stylesheet, read through the path the page links
            WhenShown<FileDialogX>(f => { Field<TextBox>(f, "textBox").Text = dir + "out.html"; Call(f, "softkeyOK_Click"); });
            Call(wf, "exportSoftKey_Click");
            Assert.Contains("span.searchresult", File.ReadAllText(dir + "out.html"));
        }

        [Fact]
        public void ExitClosesTheWindowAndSavesThePreferences()
        {
            WikiForm wf = OpenWiki(NewWikiDir());
            // The window is shown so that Exit has a live window to close.
            wf.Show();
            // The file is deleted after opening, so a non-empty one afterwards can only have been
            // written by Exit.
            File.Delete(BinFile("preferences.txt"));
            Call(wf, "exitSoftKey_Click");
            Assert.True(wf.IsDisposed);
            Assert.NotEqual(0, new FileInfo(BinFile("preferences.txt")).Length);
        }

        [Fact]
        public void WordWrapFollowsItsCheckMark()
        {
            WikiForm wf = OpenWiki(NewWikiDir());
            Assert.Equal(wf.softkeyWordwrap.Checked, wf.editView.WordWrap);
            // Two clicks turn wrap to the other state and back again, checking that the check mark
            // and the editor agree both times.
            for (int i = 0; i < 2; i++)
            {
                Call(wf, "softkeyWordwrap_Click");
                Assert.Equal(wf.softkeyWordwrap.Checked, wf.editView.WordWrap);
            }
        }

        [Fact]
        public void CanvasPaintsAfterASingleTap()
        {
            Canvas c = new Canvas("page", NewWikiDir());
            MouseEventArgs tap = new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0);
            // One down and one up at the same point make a tap with no stroke; the test passes if
            // painting afterwards raises nothing.
            Call(c, "pictureBox_MouseDown", null, tap);
            Call(c, "pictureBox_MouseUp", null, tap);
            using (Bitmap b = new Bitmap(20, 20))
            using (Graphics g = Graphics.FromImage(b))
                Call(c, "pictureBox_Paint", null, new PaintEventArgs(g, new Rectangle(0, 0, 20, 20)));
        }

        [Fact]
        public void AddNewPageRefusesAnEmptyNameOrAForbiddenCharacter()
        {
            // " " trims to an empty name; the others contain '#', '\' or '"'.
            foreach (string name in new[] { " ", "a#b", "a\\b", "a\"b" })
            {
                AddNewPage anp = new AddNewPage();
                Field<TextBox>(anp, "txtNewPageName").Text = name;
                // No box is answered for the blank name, so the handler has to refuse it without
                // showing one, or the call would not return.
                if (name.Trim().Length > 0)
                    WhenShown<Form>(f => f.Close());    // the error box
                Call(anp, "btnOK_Click");
                Assert.NotEqual(DialogResult.OK, anp.DialogResult);
            }
        }
    }
}
