/*
 * Works the main window through its remaining menu handlers, using one fixture that xUnit builds
 * again for each test. The constructor creates a random temp root holding WM_Wiki_Pages with three
 * linked pages, where the page name "My Page" is kept as My%20Page.txt. It then clears the files
 * the program keeps beside its executable, points LOC_PHONE at the same folder written with
 * backslashes, and shows a new WikiForm. Dispose removes those files and the whole root again.
 * Tests answer dialogs with WhenShown before clicking and check the results through page files and
 * wikipage.htm.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Windows_Mobile_Wiki;
using Xunit;
using static Mobile;

/// <summary>
/// The remaining jobs of the mobile window: each test opens the real main window on a fresh main
/// memory folder, written with backslashes as the program's own default, and works it through its
/// menu handlers and dialogs.
/// </summary>
public class MobileJobsTests : IDisposable
{
	/// <summary>
	/// Each fixture gets its own random folder; Dispose deletes it with everything in it.
	/// </summary>
	private readonly string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
	private readonly string wiki;
	private WikiForm form;

	public MobileJobsTests()
	{
		Environment.CurrentDirectory = "/";
		wiki = Folder("WM_Wiki_Pages");
		// homepage links Other, and Other links "My Page", so both renaming and backlinks have a
		// link to act on.
		File.WriteAllText(wiki + "homepage.txt", "*Home* [Other]");
		File.WriteAllText(wiki + "Other.txt", "Other links [My Page]");
		File.WriteAllText(wiki + "My%20Page.txt", "Mine");
		// Preferences, bookmarks and locations left by an earlier test would change what the new
		// window starts with.
		DeleteBinFiles();
		// Points at the same folder as wiki, which the test itself writes with forward slashes.
		WikiForm.LOC_PHONE = root + "\\WM_Wiki_Pages\\";
		WikiCommonServices.inEditMode = false;
		form = new WikiForm(new string[0]);
		form.Show();
	}

	public void Dispose()
	{
		form.Dispose();
		DeleteBinFiles();
		Directory.Delete(root, true);
	}

	private string Folder(string name)
	{
		// FullName has no trailing separator, so one is added to let callers append file names.
		return Directory.CreateDirectory(Path.Combine(root, name)).FullName + "/";
	}

	private static void DeleteBinFiles()
	{
		foreach (string name in new[] { "preferences.txt", "bookmarks.txt", "locations.txt" })
			File.Delete(BinFile(name));
	}

	private void Click(string handler)
	{
		Call(form, handler);
	}

	[Fact]
	public void FindSelectsTheMatchAndFindNextTheOneAfter()
	{
		// The left soft key switches the window to the editor.
		Click("leftSoftKey_Click");
		form.editView.Text = "a cat, a Cat";
		form.editView.Select(0, 0);
		WhenShown<FindForm>(find =>
		{
			Field<TextBox>(find, "txtSearchString").Text = "cat";
			Call(find, "btnOK_Click");
		});
		Click("softKeyFind_Click");
		// In "a cat, a Cat" the first match starts at index 2; Find Next then lands on "Cat" at 9,
		// so the search ignores case.
		Assert.Equal(2, form.editView.SelectionStart);

		Click("softKeyFindNext_Click");
		Assert.Equal(9, form.editView.SelectionStart);
		Assert.Equal("Cat", form.editView.SelectedText);
	}

	[Fact]
	public void InsertImageCopiesAPictureFromOutsideAndLinksOneInsideTheWiki()
	{
		// b.png lies outside the wiki folder, while a.png is already inside it, under imgs.
		File.WriteAllText(root + "/b.png", "b");
		Directory.CreateDirectory(wiki + "imgs");
		File.WriteAllText(wiki + "imgs/a.png", "a");
		Click("leftSoftKey_Click");
		form.editView.Text = "";
		foreach (string picture in new[] { root + "/b.png", wiki + "imgs/a.png" })
		{
			// The file dialog answer is registered inside the InsertImage answer, because Browse
			// opens that dialog from the InsertImage loop.
			WhenShown<InsertImage>(insert =>
			{
				WhenShown<FileDialogX>(files =>
				{
					Field<TextBox>(files, "textBox").Text = picture;
					Call(files, "softkeyOK_Click");
				});
				Call(insert, "btnLaunchBrowse_Click");
				Call(insert, "insert_Click");
			});
			Click("insertImageSoftKey_Click");
		}

		// The picture from outside is copied into the wiki's imgs folder, and its link points at
		// that copy.
		Assert.Equal("b", File.ReadAllText(wiki + "imgs/b.png"));
		// the picture inside the wiki is linked relative to it, not by its full path
		Assert.Equal("[$imgs\\b.png$][$imgs\\a.png$]", form.editView.Text);
	}

	[Fact]
	public void TimestampAndSymbolButtonsInsertAtTheCursor()
	{
		Click("leftSoftKey_Click");
		form.editView.Text = "word\r\nend";
		// bold on a selection first: the inserts after it must not overwrite the text that follows
		form.editView.Select(0, 4);
		Click("boldBtn_Click");
		Click("insertTimestampSoftkey_Click");
		Click("tableBtn_Click");
		Click("headingBtn_Click");

		// Bold wraps the selected "word" in asterisks, the timestamp follows it with a space, and
		// the heading's "+" goes at the line start.
		Assert.StartsWith("+*word*" + DateTime.Now.ToShortDateString() + " ", form.editView.Text);
		Assert.EndsWith("|\r\nend", form.editView.Text);
	}

	[Fact]
	public void RenameMovesThePageAndRewritesItsLinks()
	{
		// Pages are named here by their file form, with %20 for the space.
		WikiCommonServices.getWCS().goToPage("My%20Page");
		WhenShown<RenamePageForm>(rename =>
		{
			Field<TextBox>(rename, "txtNewPageName").Text = "Your Page";
			Call(rename, "btnOK_Click");
		});
		Click("renamePageSoftKey_Click");

		Assert.Equal("Mine", File.ReadAllText(wiki + "Your%20Page.txt"));
		Assert.False(File.Exists(wiki + "My%20Page.txt"));
		Assert.Equal("Other links [Your Page]", File.ReadAllText(wiki + "Other.txt"));
		Assert.Contains("<title>Your Page</title>", ShownPage());
	}

	[Fact]
	public void DeletesThisPageThenRestoresItAndDeletesAnotherFromTheList()
	{
		// Other is visited before My Page, so deleting My Page returns to Other.
		WikiCommonServices.getWCS().goToPage("Other");
		WikiCommonServices.getWCS().goToPage("My%20Page");
		Click("delCurrentPageSoftKey_Click");
		// Deleting renames the page file from .txt to .del.
		Assert.True(File.Exists(wiki + "My%20Page.del"));
		Assert.False(File.Exists(wiki + "My%20Page.txt"));
		Assert.Contains("<title>Other</title>", ShownPage());

		WhenShown<DeletePageForm>(delete =>
		{
			// The list shows decoded names, so the deleted page is chosen as "My Page".
			Field<ComboBox>(delete, "cmbPageType").SelectedIndex = 1;	// deleted pages
			Field<ListBox>(delete, "pageList").SelectedItem = "My Page";
			Call(delete, "restoreSoftKey_Click");
			Field<ComboBox>(delete, "cmbPageType").SelectedIndex = 0;
			Field<ListBox>(delete, "pageList").SelectedItem = "Other";
			Call(delete, "deleteSoftKey_Click");
			delete.Close();
		});
		Click("showDeleteFormSoftKey_Click");

		Assert.Equal("Mine", File.ReadAllText(wiki + "My%20Page.txt"));
		Assert.True(File.Exists(wiki + "Other.del"));
		// Other was on show when it was deleted, so the window falls back to homepage.
		Assert.Contains("<title>homepage</title>", ShownPage());	// the page on show was deleted
	}

	[Fact]
	public void MovesThePageOnShowAndLeavesIt()
	{
		string other = Folder("other");
		// The mover offers the folders listed in locations.txt, one per line.
		File.WriteAllText(BinFile("locations.txt"), other + "\n");
		WikiCommonServices.getWCS().goToPage("My%20Page");
		WhenShown<PageMoverForm>(mover =>
		{
			Field<ComboBox>(mover, "locationList").SelectedItem = other;
			Field<ListBox>(mover, "pageList").SelectedItem = "My Page";
			Call(mover, "moveSoftKey_Click");
			mover.Close();
		});
		Click("movePageSoftKey_Click");

		Assert.Equal("Mine", File.ReadAllText(other + "My%20Page.txt"));
		Assert.False(File.Exists(wiki + "My%20Page.txt"));
		Assert.Contains("<title>homepage</title>", ShownPage());
	}

	[Fact]
	public void GoesToABookmarkAddedOnce()
	{
		WikiCommonServices.getWCS().goToPage("Other");
		Click("newBookmarkSoftkey_Click");
		// The second add must not make a duplicate; the list holds a single entry.
		Click("newBookmarkSoftkey_Click");
		// Going home first means the Other title below can only come from the bookmark.
		Click("homeMenuItem_Click");
		int bookmarks = 0;
		WhenShown<BookmarksForm>(list =>
		{
			bookmarks = Field<ListBox>(list, "lstboxBookmarks").Items.Count;
			Field<ListBox>(list, "lstboxBookmarks").SelectedIndex = 0;
			Call(list, "gotoSoftKey_Click");
		});
		Click("openBookmarksSoftKey_Click");

		Assert.Equal(1, bookmarks);
		Assert.Contains("<title>Other</title>", ShownPage());
	}

	[Fact]
	public void PreferencesKnowABookmarkedPageAndGiveBookmarksByIndex()
	{
		WikiCommonServices wcs = WikiCommonServices.getWCS();
		PreferencesStore prefs = wcs.getPreferencesStore();
		prefs.addBookmark("Other", wcs.getWikiDirPath());
		prefs.addBookmark("My%20Page", wcs.getWikiDirPath());

		Assert.True(prefs.isBookmarked("Other", wcs.getWikiDirPath()));
		// Bookmarks come back by index in the order they were added.
		Assert.Equal("Other", prefs.getWikiBookmark(0).pageName);
		Assert.Equal("My%20Page", prefs.getWikiBookmark(1).pageName);
	}

	[Fact]
	public void NavigatorAndBacklinksOpenTheChosenPage()
	{
		Click("pageNavigatorSoftKey_Click");
		// The navigator is not shown as a modal dialog, so it is found among the open forms once
		// the handler has returned.
		NavigatorForm navigator = Application.OpenForms.OfType<NavigatorForm>().Single();
		Field<ListBox>(navigator, "pageList").SelectedItem = "My Page";
		Call(navigator, "menuItem1_Click");
		Assert.Contains("<title>My Page</title>", ShownPage());

		Click("backlinksFormSoftKey_Click");
		BacklinksForm backlinks = Application.OpenForms.OfType<BacklinksForm>().Single();
		Field<ListBox>(backlinks, "pageList").SelectedItem = "Other";
		Call(backlinks, "menuItem1_Click");
		Assert.Contains("<title>Other</title>", ShownPage());
	}

	[Fact]
	public void CustomLocationShowsTheHomepageOfTheChosenFolderAndAShortnameLinkItsPage()
	{
		string other = Folder("other");
		File.WriteAllText(other + "homepage.txt", "Home elsewhere");
		WhenShown<CustomLocationForm>(locations =>
		{
			// The folder is typed without its trailing slash.
			Field<TextBox>(locations, "txtNewCustomLocation").Text = other.TrimEnd('/');
			Call(locations, "okSoftKey_Click");
		});
		Click("customLocSoftKey_Click");

		Assert.Contains("Home elsewhere", ShownPage());
		Assert.True(form.customLocSoftKey.Checked);

		// from the main memory, a link names the folder by a short name that is paired with it through its form
		File.WriteAllText(other + "Alpha.txt", "Alpha elsewhere");
		Click("srcPhoneSoftKey_Click");
		WhenShown<IdentifyWikiLocationShortnameForm>(identify =>
		{
			Field<ListBox>(identify, "locationList").SelectedIndex = 0;
			Field<Button>(identify, "okButton").PerformClick();
		});
		// %7C is an encoded '|', separating the short name from the page name.
		WikiCommonServices.getWCS().goToPage("w2%7CAlpha");
		Assert.Contains("Alpha elsewhere", ShownPage());
		// The page has to come from the named folder, not from a file formed by joining folder and
		// page name with no separator.
		Assert.False(File.Exists(root + "/otherAlpha.txt"));
	}

	[Fact]
	public void CustomLocationOkWithNothingTypedOrChosenKeepsTheWikiFolder()
	{
		using (CustomLocationForm locations = new CustomLocationForm(WikiCommonServices.getWCS().getPreferencesStore()))
			Call(locations, "okSoftKey_Click");

		// OK with an empty form must leave the wiki folder at LOC_PHONE.
		Assert.Equal(WikiForm.LOC_PHONE, WikiCommonServices.getWCS().getWikiDirPath());
	}

	[Fact]
	public void HeadingBulletAndNumberPrefixTheLineOfTheCursorAndEachLineOfASelection()
	{
		Click("leftSoftKey_Click");
		// typed text, whose lines end as the text box ends them here
		form.editView.Text = "Title line\nsecond line\nthird line";
		// "Title line\n" is 11 characters, so index 13 falls inside the second line and only that
		// line gets the heading's "+".
		form.editView.Select(13, 0);
		Click("headingBtn_Click");
		Assert.Equal("Title line\n+second line\nthird line", form.editView.Text);

		// A selection of 15 characters reaches into the second line, so both of the first two
		// lines get a bullet.
		form.editView.Select(0, 15);
		Click("bulletBtn_Click");
		Assert.Equal("-Title line\n-+second line\nthird line", form.editView.Text);

		form.editView.Select(form.editView.Text.Length - 3, 0);
		Click("nbrBtn_Click");
		Assert.Equal("-Title line\n-+second line\n#third line", form.editView.Text);
	}

	[Fact]
	public void PreferencesAndZoomAreKeptAfterRestart()
	{
		Click("leftSoftKey_Click");
		// The size is read in the editor before zooming, so a restart can be compared against it.
		float size = form.editView.Font.Size;
		Click("btnZoomIn_Click");
		Click("leftSoftKey_Click");
		WhenShown<Preferences>(preferences =>
		{
			Field<RadioButton>(preferences, "btnBoldDisable").Checked = true;
			Call(preferences, "btnOK_Click");
		});
		Click("softKeyPreferences_Click");
		Assert.DoesNotContain("<strong>", ShownPage());

		Click("exitSoftKey_Click");
		// A new window is built on the preferences Exit saved: bold stays off and the zoomed font
		// size is kept, one point larger than before.
		form = new WikiForm(new string[0]);
		Assert.Contains("*Home*", ShownPage());
		Assert.Equal(size + 1, form.editView.Font.Size);
	}

	[Fact]
	public void ExportCopiesALinkedPictureBesideTheExportedPage()
	{
		Directory.CreateDirectory(wiki + "imgs");
		File.WriteAllText(wiki + "imgs/a.png", "picture");
		// The page links the picture by a path relative to the wiki folder.
		File.WriteAllText(wiki + "homepage.txt", "[$imgs\\a.png$]");
		string output = Folder("out");
		WhenShown<FileDialogX>(files =>
		{
			Field<TextBox>(files, "textBox").Text = output + "page.html";
			Call(files, "softkeyOK_Click");
		});
		Click("exportSoftKey_Click");

		Assert.True(File.Exists(output + "page.html"));
		// The export recreates that relative path beside the exported page.
		Assert.Equal("picture", File.ReadAllText(output + "imgs/a.png"));
	}

	[Fact]
	public void CameraPictureIsSavedInImgsAndLinked()
	{
		File.WriteAllText(root + "/shot.jpg", "shot");
		WikiCommonServices.getWCS().goToPage("Other");
		Click("leftSoftKey_Click");
		form.editView.Text = "";
		// the camera stand-in asks for the picture with the runtime's open file dialog
		WhenShown<Form>(camera =>
		{
			// The file name is typed into the dialog's only editable combo box before it is
			// accepted.
			camera.Controls.OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = root + "/shot.jpg";
			camera.AcceptButton.PerformClick();
		});
		Click("insertCamerapicSoftKey_Click");

		string saved = Directory.GetFiles(wiki + "imgs").Single();
		// The saved picture's name starts with the page's name and an underscore; Single also
		// shows that it is the only file in imgs.
		Assert.StartsWith("Other_", Path.GetFileName(saved));
		Assert.Equal("shot", File.ReadAllText(saved));
		Assert.Equal("[$imgs\\" + Path.GetFileName(saved) + "$]", form.editView.Text);
	}
}
