/*
 * Checks on a background thread whether an updates feed has changed since the last check, and
 * shows an update dialog if it has. The last seen feed time is kept as the last-write time of a
 * marker file in the settings folder, not in the file's contents. IsUpdateAvailableAsync starts
 * the check and StopAsync aborts it.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Threading;

namespace Windows_Mobile_Wiki {

    public class UpdateChecker{

        private const string UPDATESFEED = "http://updates.example/feeds/posts/default";
        private const string LASTUPDATE = "lastupdate.dat";
        private static Thread thread;

        public static void IsUpdateAvailableAsync() {
            ThreadStart threadStart = new ThreadStart(ThreadJob);
            // Each call overwrites the static field, so StopAsync can reach only the most recently
            // started thread.
            thread = new Thread(threadStart);
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void StopAsync() {
            if (thread != null) {
                try{
                    thread.Abort();
                }catch(Exception) {
                }
            }
        }

        private static void ThreadJob() {
            if (IsUpdateAvailable()) {
                ShowUpdateInfo();
            }
        }

        public static bool IsUpdateAvailable() {

            bool updateAvailable = false;

            string lastupdatePath = WikiCommonServices.getWCS().GetSettingsPath() + LASTUPDATE;

            try {
                // An "UpdatesFeed" entry in the app settings takes precedence over the built-in
                // feed address.
                HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create(ConfigurationManager.AppSettings["UpdatesFeed"] ?? UPDATESFEED);
                HttpWebResponse res = (HttpWebResponse)req.GetResponse();
                DateTime feedTime = res.LastModified;
                res.Close();

                if (File.Exists(lastupdatePath)) {
                    DateTime lastupdateTime = File.GetLastWriteTime(lastupdatePath);
                    int timeCompared = lastupdateTime.CompareTo(feedTime);
                    Console.WriteLine(timeCompared);
                    // A feed time either earlier or later than the stored time counts as an
                    // update.
                    if (timeCompared != 0) updateAvailable = true;
                } else {
                    // On the first run the marker file is only created, so no update is reported.
                    StreamWriter sw = new StreamWriter(lastupdatePath);
                    sw.WriteLine(" ");
                    sw.Flush();
                    sw.Close();

                }
                // Records the feed time, so the next check compares against this one.
                File.SetLastWriteTime(lastupdatePath, feedTime);

            } catch (Exception) {

            }

            // Any network or file exception skips the remaining steps and returns false.
            return updateAvailable;
        }

        public static void ShowUpdateInfo() {
            UpdateForm uf = new UpdateForm();
            uf.ShowDialog();
            uf.Dispose();
        }
    }
}
