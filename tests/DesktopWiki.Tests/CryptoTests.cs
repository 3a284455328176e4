/*
 * Tests encryption of a wiki location without the main window. A location is encrypted through the
 * new-password prompt, opened again as if after a restart, read through the page parser, written
 * through the page writer and then unencrypted. Other tests cover a wrong password and the
 * new-password prompt's rule for enabling OK. A dialog blocks the call that shows it, so each
 * Desktop.Answer is queued before that call, and its timer answers the dialog from inside the
 * modal loop.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Windows_Mobile_Wiki.Tests
{
	// The desktop window (DesktopWiki) is not used: WikiCommonServices runs with a WikiDesktopHelper
	// without a window, as Program.ExportWiki joins them, and pages are viewed with the parser call
	// that export makes. Modal dialogs are answered with Desktop.Answer.
	public class CryptoTests
	{
		/// <summary>
		/// Each call makes a unique temp folder whose path ends in a separator and contains an
		/// empty "wiki" subfolder. Callers then build paths by plain concatenation.
		/// </summary>
		static string NewDir()
		{
			string dir = Path.Combine(Path.GetTempPath(), "h2crypto_" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
			Directory.CreateDirectory(dir + "wiki");
			return dir;
		}

		// A restart of the program on a location: a new WikiCommonServices and setWikiDirPath
		static WikiCommonServices Open(string root, string wikidir)
		{
			// A fresh services object with no window, which is what a restart of the program on
			// the same folder gives.
			WikiCommonServices wcs = new WikiCommonServices(new WikiDesktopHelper(null));
			// The preferences file sits in the root, beside the wiki folder rather than inside it.
			wcs.setPreferencesStore(new PreferencesStore(root + "preferences.txt"));
			wcs.setWikiDirPath(wikidir);
			return wcs;
		}

		/// <summary>
		/// Searches all nested controls by name and takes the first match; a missing name throws
		/// IndexOutOfRangeException. Setting Text raises TextChanged, so on the new-password prompt
		/// each Fill re-evaluates OK.
		/// </summary>
		static void Fill(Form f, string box, string text)
		{
			f.Controls.Find(box, true)[0].Text = text;
		}

		/// <summary>
		/// OK carries DialogResult.OK, so clicking it ends a modal ShowDialog with that result.
		/// </summary>
		static void Ok(Form f)
		{
			((Button)f.Controls.Find("okButton", true)[0]).PerformClick();
		}

		static string Raw(string path)
		{
			// Code page 28591 (ISO-8859-1) maps every byte to one character. Ciphertext therefore
			// decodes without replacement characters, and a substring check tests the bytes
			// actually on disk.
			return System.Text.Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(path));
		}

		[Fact]
		public void EncryptedLocationIsViewedAndSavedAfterRestartThenUnencrypted()
		{
			string root = NewDir(), wiki = root + "wiki" + Path.DirectorySeparatorChar;
			// The homepage includes Inner between two lines of its own. The later asserts check
			// that text from both pages reaches the HTML.
			File.WriteAllText(wiki + "homepage.txt", "Top line\r\n[^Inner]\r\nLast line");
			File.WriteAllText(wiki + "Inner.txt", "Inner text");
			File.WriteAllText(wiki + "Old.del", "Deleted text");
			File.WriteAllText(wiki + "template.mod", "Template text");

			WikiCommonServices wcs = Open(root, wiki);
			// Both boxes must be filled before OK is clicked, because OK stays disabled until they
			// agree.
			Desktop.Answer<PasswordPromptNew>(p => { Fill(p, "passwordBox", "pw"); Fill(p, "verifyBox", "pw"); Ok(p); });
			wcs.EncryptWikiLocation();
			Assert.True(File.Exists(wiki + ".wikidataenc"));
			Assert.DoesNotContain("Top line", Raw(wiki + "homepage.txt"));
			Assert.DoesNotContain("Deleted text", Raw(wiki + "Old.del"));
			// The .mod template is left readable, while the .del page above is encrypted.
			Assert.Equal("Template text", File.ReadAllText(wiki + "template.mod"));

			wcs = Open(root, wiki);
			// Reading the page from the new instance asks for the password once. The parse below
			// triggers that read.
			Desktop.Answer<PasswordPrompt>(p => { Fill(p, "passwordBox", "pw"); Ok(p); });
			string html = WikiMarkupParser.parseWikiPage(wiki + "homepage.txt", wcs.getPreferencesStore(), new WikiDesktopHelper(null), -1, new string[0], 2).ToString();
			Assert.Contains("Inner text", html);
			Assert.Contains("Last line", html); // read from the outer page after the inner one was closed

			// saved as savePage saves the editor's text
			StreamWriter sw = wcs.GetPageWriter(wiki + "homepage.txt");
			sw.Write("Edited text");
			wcs.ClosePageWriter(sw);
			// Text written through the page writer reaches the disk encrypted.
			Assert.DoesNotContain("Edited text", Raw(wiki + "homepage.txt"));

			// No dialog answer is queued before this call, and no watchdog runs in this test, so
			// the test expects no prompt here.
			wcs.UnencryptWikiLocation();
			Assert.False(File.Exists(wiki + ".wikidataenc"));
			Assert.Equal("Edited text", File.ReadAllText(wiki + "homepage.txt"));
			Assert.Equal("Deleted text", File.ReadAllText(wiki + "Old.del"));
		}

		[Fact]
		public void WrongPasswordShowsIncorrectPasswordAndTheEncryptedText()
		{
			string root = NewDir(), wiki = root + "wiki" + Path.DirectorySeparatorChar;
			// Builds an encrypted location by hand: the page is encrypted with "pw" directly, and
			// an empty marker file is created next to it.
			CryptoStreamFactory factory = new CryptoStreamFactory("pw");
			factory.CreateEncrypterStream(wiki + "homepage.txt").Write("Secret");
			factory.CloseEncryptor();
			File.Create(wiki + ".wikidataenc").Close();

			WikiCommonServices wcs = Open(root, wiki);
			string message = null;
			Desktop.Answer<PasswordPrompt>(p => { Fill(p, "passwordBox", "wrong"); Ok(p); });
			// The message box is matched by its runtime type name, and its text is read from that
			// type's private msgbox_text field. This answer is queued after the password answer
			// but only fires once the box is visible.
			Desktop.Answer(f => f.GetType().Name == "MessageBoxForm", box => { message = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box); box.Close(); });
			StreamReader sr = wcs.GetPageReader(wiki + "homepage.txt");
			string text = sr.ReadToEnd();
			wcs.ClosePageReader(sr);

			Assert.StartsWith("Incorrect password", message);
			Assert.DoesNotContain("Secret", text);
			// CloseDecryptor(sr) closed the plain reader it did not make
			Assert.Throws<ObjectDisposedException>(() => sr.ReadLine());
		}

		[Fact]
		public void NewPasswordIsAcceptedOnlyWhenBothFieldsAgree()
		{
			// The prompt is never shown; TextChanged still fires, so the rule can be traced step
			// by step without a modal loop.
			PasswordPromptNew p = new PasswordPromptNew("/wiki/");
			Button ok = (Button)p.Controls.Find("okButton", true)[0];
			Fill(p, "passwordBox", "pw");
			Assert.False(ok.Enabled);
			Fill(p, "verifyBox", "px");
			Assert.False(ok.Enabled);
			Fill(p, "verifyBox", "pw");
			Assert.True(ok.Enabled);
			Fill(p, "passwordBox", "");
			Fill(p, "verifyBox", "");
			Assert.False(ok.Enabled);
			p.Dispose();
		}
	}
}
