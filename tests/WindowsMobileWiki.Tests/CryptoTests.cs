using System;
using System.IO;
using System.Windows.Forms;
using Xunit;
using static Mobile;

namespace Windows_Mobile_Wiki.Tests
{
	// Runs the mobile window (WikiForm) opened on a page file, as the program is started with one.
	// Modal dialogs are answered from a timer inside their message loop.
	public class CryptoTests
	{
		static string NewDir(string name)
		{
			string dir = Path.Combine(Path.GetTempPath(), "h2crypto_" + Guid.NewGuid().ToString("N"), name) + Path.DirectorySeparatorChar;
			Directory.CreateDirectory(dir);
			return dir;
		}

		// Writes a page as the desktop edition does in an encrypted location
		static void WriteEncrypted(CryptoStreamFactory factory, string path, string text)
		{
			factory.CreateEncrypterStream(path).Write(text);
			factory.CloseEncryptor();
		}

		static string ReadEncrypted(string path, string password)
		{
			CryptoStreamFactory factory = new CryptoStreamFactory(password);
			StreamReader sr = factory.CreateDecrypterStream(path);
			string text = sr.ReadToEnd();
			factory.CloseDecryptor();
			return text;
		}

		// Calls answer on the first shown form of type T (by type name for Mono's message box)
		static Timer Answer<T>(Action<T> answer, string typeName = null) where T : Form
		{
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += (s, e) =>
			{
				foreach (Form f in Application.OpenForms)
				{
					if (f is T && f.Visible && (typeName == null || f.GetType().Name == typeName))
					{
						timer.Dispose();
						answer((T)f);
						return;
					}
				}
			};
			timer.Start();
			return timer;
		}

		static void Ok(Form f)
		{
			((Button)f.Controls.Find("okButton", true)[0]).PerformClick();
		}

		[Fact]
		public void PagesOfALocationTheDesktopEncryptedAreViewedAndEdited()
		{
			Environment.CurrentDirectory = "/";
			string wiki = NewDir("wiki");
			CryptoStreamFactory desktop = new CryptoStreamFactory("pw");
			WriteEncrypted(desktop, wiki + "homepage.txt", "Top line\r\n[^Inner]\r\n[^%INDEX%]\r\nLast line");
			WriteEncrypted(desktop, wiki + "Inner.txt", "Inner text");
			File.Create(wiki + ".wikidataenc").Close();

			Answer<PasswordPrompt>(p => { p.Controls.Find("passwordBox", true)[0].Text = "pw"; Ok(p); });
			bool incorrect = false;
			Timer box = Answer<Form>(b => { incorrect = true; b.Close(); }, "MessageBoxForm");
			WikiForm form = new WikiForm(new string[] { wiki + "homepage.txt" });
			box.Dispose();
			Assert.False(incorrect); // the index macro's page is written encrypted too
			Assert.Contains("Inner text", ShownPage());
			Assert.Contains("Last line", ShownPage()); // read from the outer page after the inner ones were closed

			form.leftSoftKey.PerformClick(); // Edit
			Assert.Equal("Top line\r\n[^Inner]\r\n[^%INDEX%]\r\nLast line", form.editView.Text);
			form.editView.Text = "Edited text";
			form.editView.Modified = true;
			form.leftSoftKey.PerformClick(); // View saves
			form.Dispose();

			Assert.Equal("Edited text", ReadEncrypted(wiki + "homepage.txt", "pw"));
		}

		[Fact]
		public void WrongPasswordShowsThePageInItsEncryptedForm()
		{
			Environment.CurrentDirectory = "/";
			string wiki = NewDir("wiki");
			WriteEncrypted(new CryptoStreamFactory("pw"), wiki + "homepage.txt", "Secret");
			File.Create(wiki + ".wikidataenc").Close();
			File.Delete(BinFile("wikipage.htm"));

			Answer<PasswordPrompt>(p => { p.Controls.Find("passwordBox", true)[0].Text = "wrong"; Ok(p); });
			Answer<Form>(box => box.Close(), "MessageBoxForm"); // Incorrect password
			// ClosePageReader calls CloseDecryptor() after the plain reader, with no reader of the factory open
			WikiForm form = new WikiForm(new string[] { wiki + "homepage.txt" });
			form.Dispose();

			Assert.DoesNotContain("Secret", ShownPage());
		}
	}
}
