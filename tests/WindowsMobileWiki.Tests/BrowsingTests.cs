/*
 * Drives the mobile wiki's main window through its handlers, which are called by name. The
 * constructor seeds a temp folder with a template and one other page, so opening the form writes
 * homepage.txt from the template. Each test then checks the rendered page, the editor's text or
 * files written to disk. xUnit builds a new instance for each test, so each gets its own folder.
 * Static state such as LOC_PHONE, inEditMode and the shared preferences store is reset or restored
 * by hand.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Windows_Mobile_Wiki;
using Xunit;
using static Mobile;

/// <summary>
/// The jobs that show pages: each test opens the real main window on a fresh wiki folder (its main
/// memory folder moved to a temp folder) and works it through its own menu handlers and dialogs.
/// </summary>
public class BrowsingTests : IDisposable
{
	/// <summary>
	/// Ends in a slash so file names are joined by plain concatenation.
	/// </summary>
	private readonly string wiki;
	private readonly WikiForm form;
	private readonly WikiMobileHelper helper = new WikiMobileHelper(null);

	public BrowsingTests()
	{
		Environment.CurrentDirectory = "/";
		wiki = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + "/";
		Directory.CreateDirectory(wiki);
		File.WriteAllText(wiki + "template.mod", "Made from template\n");
		File.WriteAllText(wiki + "Other.txt", "Other page with alpha beta");
		// Both are static, so every test sets them before the form is built, and an earlier
		// edit-mode test can't carry its mode over.
		WikiForm.LOC_PHONE = wiki;
		WikiCommonServices.inEditMode = false;
		form = new WikiForm(new string[0]);
		form.Show();
		helper.setupLocationVars();
	}

	public void Dispose()
	{
		form.Dispose();
		Directory.Delete(wiki, true);
	}

	private void Click(string handler)
	{
		Call(form, handler);
	}

	[Fact]
	public void ShowsHomepageMadeFromTemplate()
	{
		Assert.Equal("Made from template\n", File.ReadAllText(wiki + "homepage.txt"));
		Assert.Contains("<title>homepage</title>", ShownPage());
		Assert.Contains("Made from template", ShownPage());
	}

	[Fact]
	public void FollowsLinkThenGoesBackAndForward()
	{
		File.WriteAllText(wiki + "homepage.txt", "See [Other]");
		Click("homeMenuItem_Click");
		string href = Regex.Match(ShownPage(), "href=\"(wikipage.htm[^\"]*Other)\"").Groups[1].Value;

		// The extracted href is relative, so it is resolved against the helper's home page URI
		// before navigating.
		form.browseView.Navigate(new Uri(helper.getHomePage(), href));
		Assert.Contains("Other page with alpha beta", ShownPage());

		Click("backMenuItem_Click");
		Assert.Contains("<title>homepage</title>", ShownPage());

		Click("forwardMenuItem_Click");
		Assert.Contains("Other page with alpha beta", ShownPage());
	}

	[Fact]
	public void SmileyLinksItsPictureBesideTheProgram()
	{
		PreferencesStore prefs = WikiCommonServices.getWCS().getPreferencesStore();
		prefs.enableSmileySupport(true);
		File.WriteAllText(wiki + "homepage.txt", "Glad :-)");
		Click("homeMenuItem_Click");
		// Turned off again right after rendering, since the preferences store is shared with the
		// other tests.
		prefs.enableSmileySupport(false);

		string src = Regex.Match(ShownPage(), "<img src=\"([^\"]*happy.gif)\"").Groups[1].Value;
		// The page writes the path with backslashes, which are turned into slashes before checking
		// that the file exists here.
		Assert.True(File.Exists(src.Replace('\\', '/')), src);
	}

	[Fact]
	public void OpensSearchResultWithTermsMarked()
	{
		Click("searchSoftKey_Click");
		SearchForm search = Application.OpenForms.OfType<SearchForm>().Single();
		Field<TextBox>(search, "searchString").Text = "beta";
		Call(search, "startSearchBtn_Click", null, EventArgs.Empty);
		Field<ListBox>(search, "searchResults").SelectedItem = "Other";
		Call(search, "goToSoftKey_Click", null, EventArgs.Empty);

		Assert.Contains("<title>Other</title>", ShownPage());
		Assert.Contains("<span class=\"searchresult\">beta</span>", ShownPage());
	}

	[Fact]
	public void SearchSkipsExtraSpacesAndAnEmptySearchFindsNothing()
	{
		Click("searchSoftKey_Click");
		SearchForm search = Application.OpenForms.OfType<SearchForm>().Single();
		Field<ComboBox>(search, "searchType").SelectedIndex = 1;	// any of the words
		Field<TextBox>(search, "searchString").Text = "beta ";
		Call(search, "startSearchBtn_Click", null, EventArgs.Empty);
		// The trailing space doesn't widen the match: only Other, whose text holds beta, is found.
		Assert.Equal(new object[] { "Other" }, Field<ListBox>(search, "searchResults").Items.Cast<object>());

		Field<ComboBox>(search, "searchType").SelectedIndex = 0;	// all of the words
		Field<TextBox>(search, "searchString").Text = "";
		Call(search, "startSearchBtn_Click", null, EventArgs.Empty);
		Assert.Empty(Field<ListBox>(search, "searchResults").Items);
		// Nothing else closes the search window in this test.
		search.Dispose();
	}

	[Fact]
	public void InsertsPageLinkInEditMode()
	{
		Click("leftSoftKey_Click");
		// The steps for the dialog are handed over before insertLinkSoftKey_Click, the click that
		// opens it.
		WhenShown<InsertPageLink>(dialog =>
		{
			Field<ComboBox>(dialog, "pageList").SelectedItem = "Other";
			Call(dialog, "insert_Click", null, EventArgs.Empty);
		});
		Click("insertLinkSoftKey_Click");

		// The link lands ahead of the template text's trailing newline.
		Assert.Equal("Made from template[Other]\n", form.editView.Text);
	}

	[Fact]
	public void InsertsGeneratedIndexInEditMode()
	{
		Click("leftSoftKey_Click");
		Click("indexSoftKey_Click");

		Assert.Equal("Made from template- [homepage]\n- [Other]\n\n", form.editView.Text);
	}

	[Fact]
	public void InsertsDrawingWhosePictureHoldsTheLines()
	{
		Click("leftSoftKey_Click");
		WhenShown<Canvas>(canvas =>
		{
			Call(canvas, "pictureBox_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 20, 30, 0));
			Call(canvas, "pictureBox_MouseMove", null, new MouseEventArgs(MouseButtons.Left, 0, 120, 30, 0));
			Call(canvas, "pictureBox_MouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, 120, 30, 0));
			Call(canvas, "mnuOK_Click", null, EventArgs.Empty);
		});
		Click("insertCanvasSoftKey_Click");

		// Single also checks that the canvas saved exactly one PNG.
		string png = Directory.GetFiles(wiki + "imgs", "*.png").Single();
		Assert.Contains("[$imgs\\" + Path.GetFileName(png) + "$]", form.editView.Text);
		// The stroke runs from x 20 to 120 at y 30. With the 5-pixel margin, picture point (50, 5)
		// is drawn point (65, 30) on the line, and (50, 2) lies 3 pixels above it.
		using (Bitmap picture = new Bitmap(png))
		{
			// the picture is cut 5 pixels around the drawn line, so the line runs across it at y = 5
			Assert.Equal(Color.Black.ToArgb(), picture.GetPixel(50, 5).ToArgb());
			Assert.NotEqual(Color.Black.ToArgb(), picture.GetPixel(50, 2).ToArgb());
		}
	}
}
