/*
 * Runs the desktop edition end to end against throwaway folders. The Desktop fixture points
 * XDG_DATA_HOME at a fresh temp tree, seeds preferences, starts DesktopWiki and offers helpers to
 * click menus by their texts, answer modal dialogs from timers, find controls and pump the message
 * loop. Each DesktopWikiTests case then drives menus and dialogs and checks the pages, files and
 * preferences left behind. A modal dialog blocks the click that opens it, so answers are queued
 * first, and a watchdog closes any modal form seen on two consecutive ticks. Dispose closes every
 * form and deletes the tree.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Windows_Mobile_Wiki.Tests
{
    /// <summary>
    /// The real main window, shown under Xvfb, with its settings (XDG_DATA_HOME) and its wiki in a fresh temp folder.
    /// </summary>
    sealed class Desktop : IDisposable
    {
        /// <summary>
        /// A unique temp folder whose path ends in '/'; Dispose deletes it recursively.
        /// </summary>
        public readonly string Root;
        /// <summary>
        /// The application's settings folder under the redirected XDG_DATA_HOME, named after
        /// APP_NAME.
        /// </summary>
        public readonly string Settings;
        /// <summary>
        /// The default wiki folder. It is created empty, so the first Start writes homepage.txt
        /// into it.
        /// </summary>
        public readonly string Wiki;
        /// <summary>
        /// Null until Start. Start may run more than once, and each run replaces this with a new
        /// window.
        /// </summary>
        public DesktopWiki Window;
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread, so it also runs while a modal dialog's
        /// loop is active.
        /// </summary>
        private System.Windows.Forms.Timer watchdog = new System.Windows.Forms.Timer();

        public Desktop()
        {
            Root = Path.Combine(Path.GetTempPath(), "desktopwiki-" + Guid.NewGuid().ToString("N")) + "/";
            // This is set process-wide before any window is created, so the window reads its
            // settings from this tree.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Root + "data");
            Settings = Root + "data/" + WikiCommonServices.APP_NAME + "/";
            Wiki = Settings + "Wiki/";
            Directory.CreateDirectory(Wiki);
            // Seeded before Start so the first load of the window reads these preferences.
            File.WriteAllText(Settings + "preferences.txt", "[Auto Update]\nDISABLE\n");
            // the shipped one is beside the program, not beside the test runner
            File.WriteAllText(Settings + "wikistyle.css", "body { }");
            // a dialog that no test answers would hold the run: close one still open on the next tick
            Form seen = null;
            // With a 10 s interval, a dialog still open at two ticks in a row is closed. If tick 1
            // sees A, then seen becomes A; if tick 2 still sees A, A is closed. So a stuck dialog
            // lasts at most about 20 s, and one answered within 10 s is never touched.
            watchdog.Interval = 10000;
            watchdog.Tick += delegate
            {
                Form modal = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (modal != null && modal == seen)
                    modal.Close();
                seen = modal;
            };
            watchdog.Start();
        }

        /// <summary>
        /// This reads the static services object rather than going through Window, so it works
        /// before Start.
        /// </summary>
        public WikiCommonServices Wcs { get { return WikiCommonServices.getWCS(); } }

        public void Start(params string[] args)
        {
            // inEditMode is static and outlives a test, so it is reset before every new window.
            WikiCommonServices.inEditMode = false;
            Window = new DesktopWiki(args);
            Window.Show();
            // Lets the window load and show its first page before the caller asserts.
            Pump();
        }

        /// <summary>The menu item found by the texts of the menus leading to it.</summary>
        public ToolStripMenuItem Menu(params string[] path)
        {
            // Walks one menu level per text. Ampersands are stripped, so "&File" matches "File".
            // First throws InvalidOperationException when no item matches.
            ToolStripItemCollection items = Window.MainMenuStrip.Items;
            ToolStripMenuItem item = null;
            foreach (string text in path)
            {
                item = items.OfType<ToolStripMenuItem>().First(i => i.Text.Replace("&", "") == text);
                items = item.DropDownItems;
            }
            return item;
        }

        public void Click(params string[] path)
        {
            // Pump runs after the click so handlers and page loads finish first.
            Menu(path).PerformClick();
            Pump();
        }

        public string Page(string name)
        {
            // Reads the raw file, so on an encrypted location this returns ciphertext and not the
            // page text.
            return File.ReadAllText(Wiki + name + ".txt");
        }

        public void WriteFile(string name, string text)
        {
            File.WriteAllText(Wiki + name, text);
        }

        /// <summary>Answers the next dialog that matches, from a timer that runs inside its modal loop.</summary>
        public static void Answer(Func<Form, bool> match, Action<Form> act)
        {
            // Each call gets its own 100 ms timer. The timer is disposed before act runs, so it
            // answers exactly one form. Forms are copied to an array because act may close them
            // while the loop runs. The Visible check skips forms that have been created but not
            // yet shown.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (f.Visible && match(f))
                    {
                        timer.Dispose();
                        act(f);
                        return;
                    }
                }
            };
            timer.Start();
        }

        public static void Answer<T>(Action<T> act) where T : Form
        {
            // Matches by runtime type, so a subclass of T is answered too.
            Answer(f => f is T, f => act((T)f));
        }

        /// <summary>Answers the next folder dialog of the window with a folder.</summary>
        public void AnswerFolder(string folder)
        {
            // Sets the window's private folder dialog to the answer by reflection, then presses OK
            // on the form titled "Browse For Folder", which is the dialog's own window here.
            FolderBrowserDialog dialog = (FolderBrowserDialog)typeof(DesktopWiki)
                .GetField("folderBrowserDialog", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Window);
            dialog.SelectedPath = folder;
            Answer(f => f.Text == "Browse For Folder", f => ClickButton(f, "OK"));
        }

        public static void ClickButton(Control form, string text)
        {
            // Looks only at buttons that are direct children of the control, with ampersands
            // stripped, and throws if none matches.
            form.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == text).PerformClick();
        }

        /// <summary>The first control of a type inside a control.</summary>
        public static T Find<T>(Control c) where T : Control
        {
            foreach (Control child in c.Controls)
            {
                // Depth-first: each child is tested before its own descendants, so the first match
                // in control order wins. It returns null when nothing matches.
                T found = child as T ?? Find<T>(child);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>The rows of the first list box inside a control.</summary>
        public static string[] List(Control c)
        {
            // Throws when no ListBox is found or when an item is not a string.
            return Find<ListBox>(c).Items.Cast<string>().ToArray();
        }

        public string Shown { get { return Wcs.getCurrentPageName(); } }

        public void GoTo(string page)
        {
            Wcs.goToPage(page);
            Pump();
        }

        public static void Pump()
        {
            // Ten rounds of DoEvents with 10 ms sleeps give roughly 100 ms for queued messages and
            // timers to run.
            for (int i = 0; i < 10; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public void Dispose()
        {
            // Forms other than the main window are closed first, from a copy, because closing a
            // form changes OpenForms.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                if (f != Window)
                    f.Close();
            if (Window != null && !Window.IsDisposed)
            {
                Window.Close();
                Window.Dispose();
            }
            WikiCommonServices.inEditMode = false;
            watchdog.Dispose();
            // Removes the wiki, settings and any output written under Root.
            Directory.Delete(Root, true);
        }
    }

    public class DesktopWikiTests
    {
        static readonly string NL = Environment.NewLine;

        [Fact]
        public void StartsShowingTheHomepage()
        {
            using (Desktop d = new Desktop())
            {
                d.Start();
                Assert.True(File.Exists(d.Wiki + "homepage.txt"));
                // The rendered page is written to wikipage.htm in the settings folder, which later
                // tests read to check what was shown.
                Assert.True(File.Exists(d.Settings + "wikipage.htm"));
                Assert.Equal("homepage - " + WikiCommonServices.APP_NAME, d.Window.Text);
                // The first ListBox in the window is the list that holds the page names.
                Assert.Contains("homepage", Desktop.List(d.Window));
            }
        }

        [Fact]
        public void StartsOnAPageFileGivenAsArgument()
        {
            using (Desktop d = new Desktop())
            {
                string other = d.Root + "other/";
                Directory.CreateDirectory(other);
                File.WriteAllText(other + "Given.txt", "given");
                // A .txt file given as an argument makes its folder the location, and the page
                // name drops the extension.
                d.Start(other + "Given.txt");
                Assert.Equal(other, d.Wcs.getWikiDirPath());
                Assert.Equal("Given", d.Shown);
            }
        }

        [Fact]
        public void StartsPortableWithItsSettingsInTheWorkingFolder()
        {
            using (Desktop d = new Desktop())
            {
                string portable = d.Root + "portable/";
                Directory.CreateDirectory(portable);
                File.WriteAllText(portable + "wikistyle.css", "body { }");
                string cwd = Environment.CurrentDirectory;
                Environment.CurrentDirectory = portable;
                // The try/finally restores the working directory even if Start throws, so later
                // tests do not run from the portable folder.
                try
                {
                    d.Start("-portable");
                }
                finally
                {
                    Environment.CurrentDirectory = cwd;
                }
                Assert.True(File.Exists(portable + "Wiki/homepage.txt"));
                Assert.True(File.Exists(portable + "wikipage.htm"));
                // In portable mode nothing is created in the XDG settings wiki.
                Assert.False(File.Exists(d.Wiki + "homepage.txt"));
            }
        }

        [Fact]
        public void EditViewAndMarkupMenusEditAndSaveThePage()
        {
            using (Desktop d = new Desktop())
            {
                d.Start();
                d.Window.toggleModeBtn.PerformClick();
                Assert.True(d.Window.editView.Visible);
                Assert.Equal("View", d.Window.toggleModeBtn.Text);

                // Each pair is a Wiki markup menu item and the exact text it inserts into an empty
                // editor.
                string[][] inserts = {
                    new[] { "Bold", "**" }, new[] { "Italic", "==" }, new[] { "Underline", "__" },
                    new[] { "Strikethrough", "--" }, new[] { "Code", "[||]" }, new[] { "Raw HTML", "[<>]" },
                    new[] { "Ignore all markup", "[{}]" }, new[] { "Link", "[]" }, new[] { "Image", "[$$]" },
                    new[] { "Number list", "#" }, new[] { "Bullet list", "-" }, new[] { "Blockquote", ">" },
                    new[] { "Table of contents (autogenerated)", "[^%INDEX%]" },
                    new[] { "List of sections (autogenerated)", "[^%SECTIONS%]" },
                    new[] { "List of pages linking here (autogenerated)", "[^%BACKLINKS%]" },
                    new[] { "Heading", "+" } };
                foreach (string[] insert in inserts)
                {
                    d.Window.editView.Text = "";
                    d.Click("Wiki markup", insert[0]);
                    Assert.Equal(insert[1], d.Window.editView.Text);
                }
                // bold on a selection leaves the cursor after it, with nothing selected for the next insert
                d.Window.editView.Text = "word end";
                d.Window.editView.Select(0, 4);
                d.Click("Wiki markup", "Bold");
                d.Click("Wiki markup", "Table of contents (autogenerated)");
                // Trace: "word end" with 0..4 selected. Bold wraps the selection to give "*word*"
                // with the cursor after it and nothing selected. The table-of-contents insert then
                // lands at that cursor, giving "*word*[^%INDEX%] end".
                Assert.Equal("*word*[^%INDEX%] end", d.Window.editView.Text);
                d.Window.editView.Text = "";
                d.Click("Wiki markup", "Heading");
                // Switching from edit back to view saves the editor text to homepage.txt.
                d.Click("Edit", "Edit / View");
                Assert.Equal("+", d.Page("homepage"));
                Assert.Equal("Edit", d.Window.toggleModeBtn.Text);

                d.Click("Edit", "Edit / View");
                d.Window.editView.Text = "a*b";
                d.Window.editView.SelectAll();
                // The escape menu doubles the special character: "a*b" becomes "a**b".
                d.Click("Wiki markup", "Escape special characters");
                Assert.Equal("a**b", d.Window.editView.Text);
                d.Window.editView.Text = "";
                d.Click("Insert", "Timestamp");
                Assert.StartsWith(DateTime.Now.ToShortDateString(), d.Window.editView.Text);
                d.Window.editView.Text = "";
                Desktop.Answer<InsertPageLink>(f =>
                {
                    Desktop.Find<ComboBox>(f).Text = "Other";
                    Desktop.ClickButton(f, "Insert link");
                });
                d.Click("Insert", "Link...");
                Assert.Equal("[Other]", d.Window.editView.Text);
                d.Window.editView.Text = "";
                Desktop.Answer<OutlookTaskCreator>(f =>
                {
                    // The topmost TextBox of the task form takes the subject. The created link
                    // carries an Outlook entry ID, whatever that ID is.
                    f.Controls.OfType<TextBox>().OrderBy(b => b.Top).First().Text = "Call";
                    Desktop.ClickButton(f, "Create task");
                });
                d.Click("Insert", "New Outlook task...");
                Assert.Matches(@"^\[\[Outlook:.+\]\[Call\]\]$", d.Window.editView.Text);
                d.Click("Edit", "Word wrap");
                Assert.True(d.Window.editView.WordWrap && d.Window.wordwrapToolStripMenuItem.Checked);
                float size = d.Window.editView.Font.Size;
                d.Click("View", "Zoom in");
                // Zoom in grows the editor font by exactly one point.
                Assert.Equal(size + 1, d.Window.editView.Font.Size);
            }
        }

        [Fact]
        public void BackForwardAndHomeFollowTheHistory()
        {
            using (Desktop d = new Desktop())
            {
                d.Start();
                d.GoTo("Other");
                // Index 0 of the history list is the most recent page.
                Assert.Equal("Other", Desktop.List(d.Window.Controls.Find("historyTab", true)[0])[0]);
                d.Click("Go", "Back");
                Assert.Equal("homepage", d.Shown);
                Assert.True(d.Window.forwardMenuItem.Enabled);
                // Pressed directly rather than through Click, so Pump must be called separately
                // before the assert.
                d.Window.forwardMenuItem.PerformClick();
                Desktop.Pump();
                Assert.Equal("Other", d.Shown);
                d.Window.backMenuItem.PerformClick();
                d.Click("Go", "Forward");
                Assert.Equal("Other", d.Shown);
                d.Click("Go", "Home");
                Assert.Equal("homepage", d.Shown);
                // Going home adds homepage to the top of the history.
                Assert.Equal("homepage", Desktop.List(d.Window.Controls.Find("historyTab", true)[0])[0]);
            }
        }

        [Fact]
        public void SearchPanelOpensAResultWithItsTermsMarked()
        {
            using (Desktop d = new Desktop())
            {
                d.WriteFile("Other.txt", "alpha beta");
                d.Start();
                SearchPanel panel = Desktop.Find<SearchPanel>(d.Window);
                Desktop.Find<TextBox>(panel).Text = "beta";
                // The private handlers are invoked by reflection, the same way a click on the
                // search button and a choice of a result would run them.
                MethodInfo search = typeof(SearchPanel).GetMethod("startSearchBtn_Click", BindingFlags.NonPublic | BindingFlags.Instance);
                search.Invoke(panel, new object[] { null, EventArgs.Empty });
                Desktop.Find<ListBox>(panel).SelectedItem = "Other";
                typeof(SearchPanel).GetMethod("openSearchResult", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(panel, null);
                Desktop.Pump();
                Assert.Equal("Other", d.Shown);
                // The opened result is rendered with each matched term wrapped in a searchresult
                // span.
                Assert.Contains("<span class=\"searchresult\">beta</span>", File.ReadAllText(d.Settings + "wikipage.htm"));
            }
        }

        [Fact]
        public void SearchesSkipDoubledSpacesAndARenameListsNoPageThatWasNotFound()
        {
            using (Desktop d = new Desktop())
            {
                d.WriteFile("Other.txt", "alpha beta");
                d.Start();
                d.Click("Tools", "Search...");
                // The docked SearchPanel and the SearchForm window opened from Tools both have the
                // private searchType and startSearchBtn_Click members reached here, so one loop
                // body tests both.
                foreach (Control searcher in new Control[] { Desktop.Find<SearchPanel>(d.Window), Application.OpenForms.OfType<SearchForm>().Single() })
                {
                    BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
                    Action<string, string> search = (text, type) =>
                    {
                        Desktop.Find<TextBox>(searcher).Text = text;
                        ((ComboBox)searcher.GetType().GetField("searchType", flags).GetValue(searcher)).SelectedItem = type;
                        searcher.GetType().GetMethod("startSearchBtn_Click", flags).Invoke(searcher, new object[] { null, EventArgs.Empty });
                    };
                    // A doubled space and a trailing space must not create empty terms that match
                    // every page.
                    search("alpha  beta ", SearchForm.SEARCHTYPE_ANY);
                    Assert.Equal(new[] { "Other" }, Desktop.List(searcher));
                    ((IPageMonitor)searcher).pageRenamed(d.Wcs.getWikiDirPath(), "homepage", "Start");
                    Assert.Equal(new[] { "Other" }, Desktop.List(searcher));
                    // an empty search finds nothing, whether all terms are asked for or the exact text
                    search("", SearchForm.SEARCHTYPE_ALL);
                    Assert.Empty(Desktop.List(searcher));
                    search("", SearchForm.SEARCHTYPE_EXACT);
                    Assert.Empty(Desktop.List(searcher));
                }
            }
        }

        [Fact]
        public void HistoryTypingFindsAnotherPageAfterOneWasOpened()
        {
            using (Desktop d = new Desktop())
            {
                d.WriteFile("Apple.txt", "a");
                d.WriteFile("Berry.txt", "b");
                d.Start();
                d.GoTo("Apple");
                d.GoTo("Berry");
                ListBox history = Desktop.Find<ListBox>(Desktop.Find<HistoryPanel>(d.Window));
                BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
                MethodInfo press = typeof(Control).GetMethod("OnKeyPress", flags);
                // Typing 'a' selects Apple in the history list, and Return opens it.
                press.Invoke(history, new object[] { new KeyPressEventArgs('a') });
                typeof(Control).GetMethod("OnKeyDown", flags).Invoke(history, new object[] { new KeyEventArgs(Keys.Return) });
                Desktop.Pump();
                Assert.Equal("Apple", d.Shown);
                press.Invoke(history, new object[] { new KeyPressEventArgs('b') });
                // After Apple was opened, typing 'b' still finds Berry in the list.
                Assert.Equal("Berry", history.SelectedItem);
            }
        }

        [Fact]
        public void ShortnameLinkIsPairedThroughTheFormAndShowsThePageOfThatLocation()
        {
            using (Desktop d = new Desktop())
            {
                string other = d.Root + "other/";
                Directory.CreateDirectory(other);
                File.WriteAllText(other + "PageB.txt", "page b");
                d.Start();
                PreferencesStore prefs = d.Wcs.getPreferencesStore();
                prefs.addLocation(other);

                Desktop.Answer<IdentifyWikiLocationShortnameForm>(f =>
                {
                    Desktop.Find<ListBox>(f).SelectedItem = other;
                    Desktop.ClickButton(f, "OK");
                });
                // %7C is the URL encoding of '|'. The link names the page PageB under the unknown
                // shortname Other, which opens the pairing form answered above.
                d.GoTo("Other%7CPageB");
                Assert.Equal(other, d.Wcs.getWikiDirPath());
                Assert.Equal("PageB", d.Shown);
                Assert.Contains("page b", File.ReadAllText(d.Settings + "wikipage.htm"));
                // Choosing the location in that form stores Other as its shortname.
                Assert.Equal("Other", prefs.ConvertWikiLocationToShortname(other));
            }
        }

        [Fact]
        public void LocationsAreAddedSwitchedToAndManaged()
        {
            using (Desktop d = new Desktop())
            {
                d.WriteFile("Alpha.txt", "a");
                string other = d.Root + "other";
                Directory.CreateDirectory(other);
                d.Start();
                // Queued before the menu click, because the folder dialog blocks that click.
                d.AnswerFolder(other);
                d.Click("Locate wiki", "Add location...");
                // The location is stored with a trailing '/'.
                Assert.Contains(other + "/", d.Wcs.getPreferencesStore().getWikiLocations().Cast<string>());

                d.Click("Locate wiki", other + "/");
                Assert.Equal(other + "/", d.Wcs.getWikiDirPath());
                Assert.True(File.Exists(other + "/homepage.txt"));
                Assert.Equal(other + "/", d.Wcs.getPreferencesStore().getLastKnownLocation());
                // After switching, the page list shows the new location's pages only.
                Assert.DoesNotContain("Alpha", Desktop.List(d.Window));

                Desktop.Answer<ManageLocationsForm>(f =>
                {
                    Desktop.Find<DataGridView>(f).Rows[0].Selected = true;
                    Desktop.ClickButton(f, "Delete");
                    f.Close();
                });
                d.Click("Locate wiki", "Manage locations...");
                // The deleted location is also gone from the Locate wiki menu.
                Assert.DoesNotContain(d.Menu("Locate wiki").DropDownItems.Cast<ToolStripItem>(), i => i.Text == other + "/");
            }
        }

        [Fact]
        public void LocationsMoveKeepingTheirShortNamesAlsoAfterAHeaderSort()
        {
            using (Desktop d = new Desktop())
            {
                d.Start();
                PreferencesStore prefs = d.Wcs.getPreferencesStore();
                string b = d.Root + "b/", z = d.Root + "z/", m = d.Root + "m/";
                // Stored in the order b, z, m, each with its own shortname.
                foreach (string[] loc in new[] { new[] { b, "bee" }, new[] { z, "zed" }, new[] { m, "em" } })
                {
                    prefs.addLocation(loc[0]);
                    prefs.UpdateShortname(loc[1], loc[0]);
                }
                ManageLocationsForm form = new ManageLocationsForm(d.Window);
                form.Show();
                DataGridView grid = Desktop.Find<DataGridView>(form);
                grid.CurrentCell = grid.Rows[2].Cells[1];
                Desktop.ClickButton(form, "Move up");
                // Row 2 is m, so Move up gives b, m, z, and each shortname stays with its path.
                Assert.Equal(new[] { b, m, z }, prefs.getWikiLocations().Cast<string>());
                Assert.Equal("em", prefs.ConvertWikiLocationToShortname(m));
                Assert.Equal("zed", prefs.ConvertWikiLocationToShortname(z));

                // as a click on the Path header: z, m, b
                grid.Sort(grid.Columns[2], ListSortDirection.Descending);
                grid.CurrentCell = grid.Rows[0].Cells[1];
                Desktop.ClickButton(form, "Move up");
                Assert.Equal(new[] { b, z, m }, prefs.getWikiLocations().Cast<string>());
                form.Close();
            }
        }

        [Fact]
        public void BookmarksAreAddedFollowedAndManaged()
        {
            using (Desktop d = new Desktop())
            {
                d.WriteFile("Marked.txt", "m");
                string other = d.Root + "other/";
                Directory.CreateDirectory(other);
                d.Start();
                d.GoTo("Marked");
                d.Click("Bookmarks", "Add bookmark");
                // Switches the location directly, so the bookmark below must switch it back.
                d.Wcs.setWikiDirPath(other);
                d.GoTo("homepage");

                // Bookmark menu items read "page (location path)".
                d.Click("Bookmarks", "Marked (" + d.Wiki + ")");
                Assert.Equal(d.Wiki, d.Wcs.getWikiDirPath());
                Assert.Equal("Marked", d.Shown);

                Desktop.Answer<ManageBookmarksForm>(f =>
                {
                    Desktop.Find<ListBox>(f).SelectedIndex = 0;
                    Desktop.ClickButton(f, "Delete");
                    f.Close();
                });
                d.Click("Bookmarks", "Manage bookmarks...");
                // After the only bookmark is deleted, the Bookmarks menu is back to three items.
                Assert.Equal(3, d.Menu("Bookmarks").DropDownItems.Count);
            }
        }

        [Fact]
        public void BookmarksAreFoundByIndexAndByPage()
        {
            // A preferences path that does not exist yet, so the store starts without bookmarks.
            PreferencesStore prefs = new PreferencesStore(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")));
            prefs.addBookmark("First", "/wiki/");
            prefs.addBookmark("Second", "/wiki/");
            Assert.Equal("First", prefs.getWikiBookmark(0).pageName);
            Assert.Equal("Second", prefs.getWikiBookmark(1).pageName);
            Assert.True(prefs.isBookmarked("Second", "/wiki/"));
            prefs.deleteBookmark("Second", "/wiki/");
            Assert.False(prefs.isBookmarked("Second", "/wiki/"));
        }

        [Fact]
        public void ExportsWriteThePageTheWikiAndTheFilesToMove()
        {
            using (Desktop d = new Desktop())
            {
                // One page with bold text, an inclusion and an image path, so each part of the
                // export can be checked.
                d.WriteFile("homepage.txt", "*hello* [^Inner] [$imgs\\pic.png$]");
                d.WriteFile("Inner.txt", "inner text");
                d.WriteFile("Old.del", "old");
                d.WriteFile("template.mod", "new page");
                Directory.CreateDirectory(d.Wiki + "imgs");
                d.WriteFile("imgs/pic.png", "png");
                string output = d.Root + "out/";
                Directory.CreateDirectory(output + "html");
                Directory.CreateDirectory(output + "move");
                d.Start();

                Desktop.Answer(f => f.Text == "Save As", f =>
                {
                    // The Save As name box offers homepage.htm; it is replaced with a full path
                    // outside the wiki.
                    f.Controls.OfType<ComboBox>().First(c => c.Text == "homepage.htm").Text = output + "page.htm";
                    Desktop.ClickButton(f, "Save");
                });
                d.Click("File", "Export page to HTML...");
                Assert.Contains("<strong>hello</strong>", File.ReadAllText(output + "page.htm"));
                // The image named by the page is copied beside the exported page, under the same
                // relative path.
                Assert.True(File.Exists(output + "imgs/pic.png"));

                d.AnswerFolder(output + "html");
                // The whole-wiki export ends with a message box, which this answer closes.
                Desktop.Answer(f => f.GetType().Name == "MessageBoxForm", f => f.Close());
                d.Click("File", "Export whole wiki to HTML...");
                Assert.Contains("<strong>hello</strong>", File.ReadAllText(output + "html/homepage.htm"));
                Assert.Contains("inner text", File.ReadAllText(output + "html/homepage.htm"));
                Assert.True(File.Exists(output + "html/imgs/pic.png"));
                // The HTML export writes rendered pages only, never the .txt sources.
                Assert.False(File.Exists(output + "html/homepage.txt"));

                d.AnswerFolder(output + "move");
                d.Click("File", "Export wiki for moving to a new machine...");
                // The export for moving copies raw files: pages, deleted pages, templates, images
                // and the stylesheet.
                foreach (string file in new[] { "homepage.txt", "Old.del", "template.mod", "imgs/pic.png", "wikistyle.css" })
                    Assert.True(File.Exists(output + "move/" + file), file);
            }
        }

        [Fact]
        public void ExportOnAFreshAccountWritesThePagesAndWithSmileysOnCopiesTheirPictures()
        {
            // The export runs in a separate process with its own XDG_DATA_HOME, so no Desktop
            // fixture is needed and the tree is removed in the finally block.
            string root = Path.Combine(Path.GetTempPath(), "desktopexport-" + Guid.NewGuid().ToString("N")) + "/";
            Directory.CreateDirectory(root + "wiki/imgs");
            File.WriteAllText(root + "wiki/homepage.txt", "*hello* :-) [http://example.com/doc#part] [Loop]");
            // Loop includes a missing page and itself. The export must still finish and write
            // Loop.htm.
            File.WriteAllText(root + "wiki/Loop.txt", "[^Missing]\n[^Loop]");
            File.WriteAllText(root + "wiki/imgs/pic.png", "png");
            Func<string> export = () =>
            {
                // the wiki folder as the shell completes it, with a trailing separator
                ProcessStartInfo psi = new ProcessStartInfo(typeof(DesktopWiki).Assembly.Location, "-export \"" + root + "wiki/\" \"" + root + "out\"");
                psi.UseShellExecute = false;
                psi.RedirectStandardOutput = true;
                // Redirecting XDG_DATA_HOME gives the child a fresh settings folder, which the
                // first export creates.
                psi.EnvironmentVariables["XDG_DATA_HOME"] = root + "data";
                Process p = Process.Start(psi);
                string result = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return result.Trim();
            };
            try
            {
                Assert.Equal("done", export());
                string html = File.ReadAllText(root + "out/homepage.htm");
                Assert.Contains("<strong>hello</strong>", html);
                Assert.Contains("href=\"http://example.com/doc#part\"", html);
                Assert.Contains("href=\"Loop.htm\"", html);
                Assert.True(File.Exists(root + "out/Loop.htm"));
                Assert.True(File.Exists(root + "out/imgs/pic.png"));
                Assert.True(File.Exists(root + "out/wikistyle.css"));

                // Turns smileys on for the second run by overwriting the preferences the first run
                // left behind.
                File.WriteAllText(root + "data/" + WikiCommonServices.APP_NAME + "/preferences.txt", "[Smileys]\nENABLE\n");
                Assert.Equal("done", export());
                Assert.Contains("smileys\\happy.gif", File.ReadAllText(root + "out/homepage.htm"));
                Assert.True(File.Exists(root + "out/smileys/happy.gif"));
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void DeletingOrMovingThePageOnShowLeavesIt()
        {
            using (Desktop d = new Desktop())
            {
                d.WriteFile("Gone.txt", "g");
                d.WriteFile("Victim.txt", "v");
                d.WriteFile("Moved.txt", "m");
                string other = d.Root + "other/";
                Directory.CreateDirectory(other);
                d.Start();
                d.Wcs.getPreferencesStore().addLocation(other);

                d.GoTo("Gone");
                // Deleting the page on show renames it to .del, returns to homepage and drops it
                // from the page list.
                d.Click("Tools", "Delete / Move", "Delete this page");
                Assert.True(File.Exists(d.Wiki + "Gone.del"));
                Assert.Equal("homepage", d.Shown);
                Assert.DoesNotContain("Gone", Desktop.List(d.Window));

                d.GoTo("Victim");
                Desktop.Answer<DeletePageForm>(f =>
                {
                    Desktop.Find<ListBox>(f).SelectedItem = "Victim";
                    Desktop.ClickButton(f, "Delete");
                    f.Close();
                });
                d.Click("Tools", "Delete / Move", "Delete pages...");
                Assert.True(File.Exists(d.Wiki + "Victim.del"));
                Assert.Equal("homepage", d.Shown);

                d.GoTo("Moved");
                Desktop.Answer<PageMoverForm>(f =>
                {
                    Desktop.Find<ListBox>(f).SelectedItem = "Moved";
                    // The second location was added just after Start, so the move form can offer
                    // it as a target.
                    Desktop.Find<ComboBox>(f).SelectedItem = other;
                    Desktop.ClickButton(f, "OK");
                });
                d.Click("Tools", "Delete / Move", "Move pages...");
                Assert.True(File.Exists(other + "Moved.txt"));
                Assert.Equal("homepage", d.Shown);
                Assert.DoesNotContain("Moved", Desktop.List(d.Window));
            }
        }

        [Fact]
        public void RestoredPageIsListedUnderItsName()
        {
            using (Desktop d = new Desktop())
            {
                // %25 encodes '%', so this file is the deleted page named "50%50".
                d.WriteFile("50%2550.del", "fifty");
                d.Start();
                Desktop.Answer<DeletePageForm>(f =>
                {
                    // Selecting index 1 switches the form to the list where this page is found and
                    // restored.
                    Desktop.Find<ComboBox>(f).SelectedIndex = 1;
                    Desktop.Find<ListBox>(f).SelectedItem = "50%50";
                    Desktop.ClickButton(f, "Restore");
                    f.Close();
                });
                d.Click("Tools", "Delete / Move", "Delete pages...");
                Assert.True(File.Exists(d.Wiki + "50%2550.txt"));
                // The page list shows the decoded name, not the file name.
                Assert.Contains("50%50", Desktop.List(d.Window));
            }
        }

        [Fact]
        public void FindReplaceAllAndInsertImageWorkInTheEditor()
        {
            using (Desktop d = new Desktop())
            {
                d.WriteFile("homepage.txt", "one two one");
                d.Start();
                d.Click("Edit", "Edit / View");
                d.Window.editView.Select(0, 0);
                Desktop.Answer<FindForm>(f =>
                {
                    Desktop.Find<TextBox>(f).Text = "one";
                    // These forms use a menu; its first item confirms the dialog.
                    f.Menu.MenuItems[0].PerformClick();
                });
                d.Click("Edit", "Find...");
                Assert.Equal(0, d.Window.editView.SelectionStart);
                Assert.Equal(3, d.Window.editView.SelectionLength);
                d.Click("Edit", "Find next");
                // In "one two one" the second "one" starts at index 8.
                Assert.Equal(8, d.Window.editView.SelectionStart);

                Desktop.Answer<ReplaceAllForm>(f =>
                {
                    TextBox[] boxes = f.Controls.OfType<TextBox>().OrderBy(b => b.Top).ToArray();
                    boxes[0].Text = "one";
                    boxes[1].Text = "three";
                    f.Menu.MenuItems[0].PerformClick();
                });
                d.Click("Edit", "Replace all...");
                Assert.Equal("three two three", d.Window.editView.Text);

                string picture = d.Root + "picture.png";
                File.WriteAllText(picture, "png");
                d.Window.editView.Text = "";
                // Queued first, but it only matches once the File button of the image form has
                // opened this file dialog.
                Desktop.Answer<FileDialogX>(f =>
                {
                    Desktop.Find<TextBox>(f).Text = picture;
                    f.Menu.MenuItems[0].PerformClick();
                });
                Desktop.Answer<InsertImage>(f =>
                {
                    Desktop.ClickButton(f, "File");
                    f.Menu.MenuItems[0].PerformClick();
                });
                d.Click("Insert", "Image...");
                Assert.True(File.Exists(d.Wiki + "imgs/picture.png"));
                // The picture is copied into the wiki's imgs folder, and the markup names it with
                // a backslash.
                Assert.Equal("[$imgs\\picture.png$]", d.Window.editView.Text);
            }
        }

        [Fact]
        public void GeneratedIndexBacklinksAndSectionsAreInserted()
        {
            using (Desktop d = new Desktop())
            {
                d.WriteFile("Linker.txt", "see [homepage]");
                d.Start();
                d.Click("Edit", "Edit / View");
                d.Click("Edit", "Generate wiki table of contents");
                // One "- [page]" line per page, each followed by a newline.
                Assert.Equal("- [homepage]" + NL + "- [Linker]" + NL, d.Window.editView.Text);

                d.Window.editView.Text = "";
                d.Click("Edit", "Generate list of links to this page");
                Assert.Equal("- [Linker]" + NL, d.Window.editView.Text);

                d.Window.editView.Text = "+Intro" + NL + "++Part" + NL;
                // The cursor goes to the end so the generated list is inserted after the headings.
                d.Window.editView.Select(d.Window.editView.Text.Length, 0);
                d.Click("Edit", "Generate list of sections in this page");
                // One '-' per heading level: "+Intro" gives "-[#Intro]" and "++Part" gives
                // "--[#Part]".
                Assert.EndsWith("-[#Intro]" + NL + "--[#Part]" + NL, d.Window.editView.Text);
            }
        }

        [Fact]
        public void LocationIsEncryptedAndUnencrypted()
        {
            using (Desktop d = new Desktop())
            {
                d.WriteFile("homepage.txt", "plain words");
                d.Start();
                ToolStripMenuItem file = d.Menu("File");
                // The drop-down is opened so Enabled is read as the user would see it in the open
                // menu.
                file.ShowDropDown();
                Assert.True(d.Menu("File", "Encrypt this location...").Enabled);
                Assert.False(d.Menu("File", "Unencrypt this location...").Enabled);
                file.HideDropDown();

                Desktop.Answer<PasswordPromptNew>(f =>
                {
                    // Both password boxes get the same text, which makes OK enabled before it is
                    // pressed.
                    foreach (TextBox box in f.Controls.OfType<TextBox>())
                        box.Text = "secret";
                    f.AcceptButton.PerformClick();
                });
                d.Click("File", "Encrypt this location...");
                Assert.True(File.Exists(d.Wiki + ".wikidataenc"));
                Assert.DoesNotContain("plain words", d.Page("homepage"));

                file.ShowDropDown();
                Assert.True(d.Menu("File", "Unencrypt this location...").Enabled);
                file.HideDropDown();
                // No password answer is queued here, so unencrypting must run without a prompt.
                d.Click("File", "Unencrypt this location...");
                Assert.False(File.Exists(d.Wiki + ".wikidataenc"));
                Assert.Equal("plain words", d.Page("homepage"));
            }
        }

        [Fact]
        public void ToolsAndHelpOpenTheirWindowsWhichFollowThePages()
        {
            using (Desktop d = new Desktop())
            {
                d.Start();
                d.Click("Tools", "Page navigator...");
                d.Click("Tools", "Search...");
                d.Click("Tools", "Backlinks...");
                d.Click("Tools", "Orphans...");
                d.Click("Help", "Help");
                // The navigator and orphans windows are taken from this snapshot to check that
                // they follow new pages.
                Form[] open = Application.OpenForms.Cast<Form>().ToArray();
                Assert.Contains(open, f => f is SearchForm);
                Assert.Contains(open, f => f is BacklinksForm);
                Assert.Contains(open, f => f is HelpForm);

                d.GoTo("Fresh");
                Assert.Contains("Fresh", Desktop.List(open.OfType<NavigatorForm>().Single()));
                Assert.Contains("Fresh", Desktop.List(open.OfType<OrphansForm>().Single()));
                // With the navigator closed, moving to a new page must still work.
                open.OfType<NavigatorForm>().Single().Close();
                d.GoTo("Fresher");
                Assert.Contains("Fresher", Desktop.List(d.Window));
            }
        }

        [Fact]
        public void PreferencesOkReshowsThePageWithTheirFonts()
        {
            using (Desktop d = new Desktop())
            {
                d.Start();
                // Deleting the rendered page shows that OK on Preferences writes it again.
                File.Delete(d.Settings + "wikipage.htm");
                d.Window.editView.Font = new System.Drawing.Font("Courier New", 20f);
                Desktop.Answer<Preferences>(f => Desktop.ClickButton(f, "OK"));
                d.Click("File", "Preferences...");
                Assert.True(File.Exists(d.Settings + "wikipage.htm"));
                // OK resets the editor font from the preferences, undoing the 20-point font set
                // above.
                Assert.Equal(8.25f, d.Window.editView.Font.Size);
            }
        }

        [Fact]
        public void ClosingKeepsTheLayoutAndLocationForTheNextStart()
        {
            using (Desktop d = new Desktop())
            {
                d.Start();
                System.Drawing.Rectangle bounds = new System.Drawing.Rectangle(10, 20, 700, 500);
                d.Window.Bounds = bounds;
                Desktop.Find<TabControl>(d.Window).SelectedIndex = 3;
                // Exit disposes the window, removes wikipage.htm and saves the bounds, the
                // selected dock tab and the last location.
                d.Click("File", "Exit");
                Assert.True(d.Window.IsDisposed);
                Assert.False(File.Exists(d.Settings + "wikipage.htm"));

                PreferencesStore ps = new PreferencesStore(d.Settings + "preferences.txt");
                Assert.Equal(bounds, ps.GetLastDimensions());
                Assert.Equal(3, ps.GetRightDockContents());
                Assert.Equal(d.Wiki, ps.getLastKnownLocation());

                // A second window in the same settings folder must restore the saved bounds and
                // tab.
                d.Start();
                Assert.Equal(bounds, d.Window.Bounds);
                Assert.Equal(3, Desktop.Find<TabControl>(d.Window).SelectedIndex);
            }
        }
    }
}
