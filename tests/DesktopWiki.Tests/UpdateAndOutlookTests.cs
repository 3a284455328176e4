/*
 * Runs the update checker's private thread body three times against a local Python http.server
 * that serves a temp folder, and counts the update notices that appear. The settings folder is
 * redirected into the same temp folder, and only the served feed file's write time changes between
 * checks. The first check records a time without a notice, a repeat with the same time stays
 * quiet, and a later time brings exactly one notice.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Windows_Mobile_Wiki
{
    public class UpdateAndOutlookTests
    {
        [Fact]
        public void UpdateCheckAgainstServedFeedShowsNoticeOnlyWhenFeedTimeChanges()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir); // the settings folder goes under it
            IWikiCode helper = new WikiDesktopHelper(null);
            helper.setupLocationVars();
            new WikiCommonServices(helper);
            string feed = Path.Combine(dir, "feed.xml");
            File.WriteAllText(feed, "<feed/>");
            File.SetLastWriteTimeUtc(feed, new DateTime(2020, 1, 1, 0, 0, 0, DateTimeKind.Utc));

            // Port of the configured feed URL, so the local server answers where the checker sends
            // its request.
            int port = new Uri(ConfigurationManager.AppSettings["UpdatesFeed"]).Port; // the tests' App.config
            Process server = Process.Start(new ProcessStartInfo("python3", "-u -m http.server --bind 127.0.0.1 " + port)
                { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            // The -u flag keeps Python's output unbuffered, so this read returns as soon as the
            // server listens and the checks below don't race its startup.
            server.StandardOutput.ReadLine(); // "Serving HTTP on ..." once it listens
            int notices = 0;
            EventHandler closeNotice = (s, e) =>
            {
                // The open forms are copied to an array first because closing a form changes
                // Application.OpenForms while it is being walked.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    if (f is UpdateForm) { notices++; f.Close(); }
            };
            Application.Idle += closeNotice;
            try
            {
                // the body of the thread that IsUpdateAvailableAsync starts
                MethodInfo check = typeof(UpdateChecker).GetMethod("ThreadJob", BindingFlags.NonPublic | BindingFlags.Static);

                check.Invoke(null, null);
                Assert.True(File.Exists(helper.getSettingsPath() + "lastupdate.dat"));
                Assert.Equal(0, notices);
                check.Invoke(null, null); // same feed time
                Assert.Equal(0, notices);
                File.SetLastWriteTimeUtc(feed, new DateTime(2021, 1, 1, 0, 0, 0, DateTimeKind.Utc));
                check.Invoke(null, null);
                Assert.Equal(1, notices);
            }
            finally
            {
                Application.Idle -= closeNotice;
                // This runs in finally so a failed assert doesn't leave the server running and
                // holding the port.
                server.Kill();
            }
        }
    }
}
