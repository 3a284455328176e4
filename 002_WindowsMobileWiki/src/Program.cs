/*
 * Starts the program either as a window or, given "-export", as a console export that turns a wiki
 * folder into a browsable HTML copy. ExportWiki sets up the same helper, preferences and
 * WikiCommonServices that the window uses, but without a window. It then copies the stylesheet,
 * the non-markup files and optionally the smileys, and renders each page to .htm. A failed copy
 * stops the export with a message, while a page that fails to render is reported and skipped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Windows_Mobile_Wiki
{
    static class Program
    {
        /// <summary>
        /// Exactly three arguments starting with "-export", as in "-export C:\wiki D:\out", run the
        /// export and print its result. Any other arguments, including "-export" with the wrong
        /// number of values, are passed to DesktopWiki, which opens the window.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // check that two arguments have been passed when 'export' is specified
            if (args.Length > 1 && args[0].Equals("-export") && args.Length == 3)
            {
                Console.WriteLine(ExportWiki(args[1], args[2]));
            }
            else // enter GUI mode
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new DesktopWiki(args));
            }
        }

        /// <summary>
        /// setupLocationVars must run before installStylesheet and getPreferencesStorePath, since
        /// both depend on the settings paths it computes. The helper is built with no window.
        /// </summary>
        public static String ExportWiki(String wikilocsrc, String destinationpath)
        {
            IWikiCode helper = new WikiDesktopHelper(null);
            helper.setupLocationVars();
            DesktopWiki.installStylesheet(helper);

            WikiCommonServices wcs = new WikiCommonServices(helper);
            PreferencesStore ps = new PreferencesStore(helper.getPreferencesStorePath());
            wcs.setPreferencesStore(ps);
            wcs.updateFileExtension();
            // getStylesheetPath appends "wikistyle.css" straight onto this path, so it needs the
            // trailing separator.
            wcs.setWikiDirPath(wikilocsrc + Path.DirectorySeparatorChar);

            if (!Directory.Exists(destinationpath))
            {
                Directory.CreateDirectory(destinationpath);
            }

            // Always export stylesheet
            try
            {
                // The stylesheet comes from the settings folder, not the wiki, and overwrites any
                // existing copy. If the copy fails, the export stops before any wiki file is
                // copied.
                File.Copy(helper.getSettingsPath() + "wikistyle.css",
                   destinationpath + "\\wikistyle.css", true);
            }
            catch (Exception ex)
            {
                return "Failed to export stylesheet (" + ex.Message + ")";
            }


            String[] files = Directory.GetFiles(wikilocsrc, "*", SearchOption.AllDirectories);
            List<String> relevantfiles = new List<String>(files);
            relevantfiles.RemoveAll(DesktopWiki.IsAWikiMarkupPage);
            foreach (String file in relevantfiles)
            {
                try
                {
                    // Trimming trailing separators before measuring makes relpath start with a
                    // separator either way. For source "C:\wiki\" and file "C:\wiki\img\a.png",
                    // the trimmed length is 7, relpath is "\img\a.png", and the file is copied to
                    // the destination plus "\img\a.png" after its folder is created.
                    String relpath = file.Substring(wikilocsrc.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar).Length);
                    String dir = Path.GetDirectoryName(destinationpath + relpath);
                    if (!Directory.Exists(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }
                    File.Copy(file, destinationpath + relpath, true);
                }
                catch (Exception ex)
                {
                    return "Failed to export " + file + " (" + ex.Message + ")";
                }
            }

            // Only these five named images are copied, each only if it exists beside the
            // executable.
            if (ps.areSmileysEnabled())
            {
                // copy over the smileys dir
                Directory.CreateDirectory(destinationpath + Path.DirectorySeparatorChar + "smileys");
                String smileypath = Application.StartupPath + Path.DirectorySeparatorChar + "smileys" + Path.DirectorySeparatorChar;
                if (File.Exists(smileypath + "happy.gif"))
                {
                    File.Copy(smileypath + "happy.gif", destinationpath + Path.DirectorySeparatorChar + "smileys" + Path.DirectorySeparatorChar + "happy.gif", true);
                }
                if (File.Exists(smileypath + "sad.gif"))
                {
                    File.Copy(smileypath + "sad.gif", destinationpath + Path.DirectorySeparatorChar + "smileys" + Path.DirectorySeparatorChar + "sad.gif", true);
                }
                if (File.Exists(smileypath + "grin.gif"))
                {
                    File.Copy(smileypath + "grin.gif", destinationpath + Path.DirectorySeparatorChar + "smileys" + Path.DirectorySeparatorChar + "grin.gif", true);
                }
                if (File.Exists(smileypath + "shock.gif"))
                {
                    File.Copy(smileypath + "shock.gif", destinationpath + Path.DirectorySeparatorChar + "smileys" + Path.DirectorySeparatorChar + "shock.gif", true);
                }
                if (File.Exists(smileypath + "tongue.gif"))
                {
                    File.Copy(smileypath + "tongue.gif", destinationpath + Path.DirectorySeparatorChar + "smileys" + Path.DirectorySeparatorChar + "tongue.gif", true);
                }
            }

            // now convert all the htp documents into html documents

            String[] wikiPages = WikiCommonServices.getWikiPagePaths(wikilocsrc);
            // Each page is rendered in whole-wiki export mode and written to the destination root
            // under its own file name with an .htm extension.
            foreach (string htpfile in wikiPages)
            {
                try
                {
                    // always generate printable versions of the document with no estimated time
                    String generatedContent =
                        WikiMarkupParser.parseWikiPage(htpfile, ps, helper, -1, new string[0], WikiMarkupParser.EXPORT_WHOLEWIKI).ToString();
                    String htmfile = Path.ChangeExtension(htpfile, ".htm");
                    htmfile = destinationpath + Path.DirectorySeparatorChar + Path.GetFileName(htmfile);
                    using (System.IO.StreamWriter htmlfile = new System.IO.StreamWriter(htmfile))
                    {
                        htmlfile.Write(generatedContent);
                        htmlfile.Flush();
                        htmlfile.Close();
                    }
                }
                catch (Exception ex)
                {
                    // Unlike the copy steps, a page failure does not end the export, so "done" can
                    // be returned even when some pages were not written.
                    String msg = "Failed to write page: \n" + htpfile
                                + "\n(" + ex.Message + ")";
                    Console.WriteLine(msg);
                }

            }

            return "done";
        }
    }
}
