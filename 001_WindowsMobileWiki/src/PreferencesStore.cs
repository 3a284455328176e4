/*
 * Loads the wiki's settings from a sectioned text file when constructed, holds them in fields
 * behind get/set pairs, and writes them all back with writePreferencesToFile. Reading is a single
 * pass: a line beginning with a bracket picks the current section by prefix, and each following
 * non-blank line goes to that section's parser until the next header. Several sections span fixed
 * lines that the reader pulls with extra ReadLine calls, so the writer's line order for those
 * sections must match exactly. Location shortnames live in a Hashtable used by the loader, the
 * writer and the shortname methods. The list of wiki locations comes from a separate file.
 */
using System;
using System.IO;
using System.Collections;
using System.Drawing;

namespace Windows_Mobile_Wiki
{
    /*
     * This class just manages our Preferences object. Yea, that would be a pain to
     * do if we had to read it in and update it, etc.
     */
    public class PreferencesStore
    {
        /// <summary>
        /// Markup fields hold MARKUP_DISABLED, MARKUP_ENABLED or MARKUP_SMART; the four text styles
        /// start enabled.
        /// </summary>
        private int wikiEnabledBold = MARKUP_ENABLED;
        private int wikiEnabledItalic = MARKUP_ENABLED;
        private int wikiEnabledUnderline = MARKUP_ENABLED;
        private int wikiEnabledStrike = MARKUP_ENABLED;
        /// <summary>
        /// Starts at 0, MARKUP_DISABLED, unlike the styles above, so ignoreMarkupInLinks returns
        /// true until a [Syntax] line starting LINKS and containing ENABLE, or setLinksEnabled,
        /// changes it.
        /// </summary>
        private int wikiEnabledLinks;

        // symbols bar on = true; off =false
        private bool symbolsBarSetting;

        // buttons bar on = true; off = false
        private bool buttonsBarSetting;

        /// <summary>
        /// The loader only ever sets these footer flags to true; a saved false is written as no
        /// line at all, so the false default stands on reload.
        /// </summary>
        private bool displayPageCreatedTimestamp;
        private bool displayPageModifiedTimestamp;

        //lists related to wikilocation management
        private ArrayList locations = new ArrayList();
        /// <summary>
        /// Filled only by addBookmark and held in memory; the constructor and
        /// writePreferencesToFile neither read nor write it.
        /// </summary>
        private ArrayList bookmarks = new ArrayList();
        /// <summary>
        /// Empty until a [Current Location] line is read; an empty value is saved as a blank line,
        /// which the loader skips, so it reloads as empty.
        /// </summary>
        private string lastKnownLocation = "";

        /// <summary>
        /// Separates shortname from location path in [Locations] lines, both when reading and when
        /// writing.
        /// </summary>
        private char[] splitter = new char[] { '*' };

        // for mapping wikilocations to shortnames
        private Hashtable wikilocationShortCodes = new Hashtable();

        // enable smileys
        private bool enableSmileys;

        // edit view font
        private float editorFontSize = -1;

        // default is .txt extension
        private string wikiPageFileExtension = "txt";

        // default is on
        private bool enableAutosave = true;

        // default is 3 minutes
        private int autosaveMinutes = 3;

        // default is off
        private bool enableArchiving;

        // default is 1 day
        private TimeSpan archiveInterval = new TimeSpan(1, 0, 0, 0);

        /// <summary>
        /// Defaults to 1 and is replaced by a parsed [Nested Pages] line or setNestLevel.
        /// </summary>
        private int innerNestLevel = 1;

        // default is on
        private bool innerNestLinks = true;

        /// <summary>
        /// Used when no [EditView Font] section is read; the loader falls back to the same name and
        /// size.
        /// </summary>
        private Font editviewfont = new Font("Courier New", 8.25F, FontStyle.Regular);

        /// <summary>
        /// Kept so writePreferencesToFile overwrites the same path the constructor read, and
        /// creates it if it did not exist yet.
        /// </summary>
        private string preferenceFilePath;

        // A bookmarked page (name, wikilocation).
        public class Bookmark
        {
            public string pageName = "";
            public string wikiLocation = "";


            public Bookmark()
            {
            }

            // the same page in the same location, as isBookmarked and deleteBookmark look it up
            public override bool Equals(object obj)
            {
                Bookmark b = obj as Bookmark;
                return b != null && b.pageName == pageName && b.wikiLocation == wikiLocation;
            }

            public override int GetHashCode()
            {
                return pageName.GetHashCode() ^ wikiLocation.GetHashCode();
            }
        }

        /*
         * Markup Syntax Settings
         *  0 = Disabled
         *  1 = Enabled
         *  2 = Smart
         */
        public const int MARKUP_DISABLED = 0;
        public const int MARKUP_ENABLED = 1;
        public const int MARKUP_SMART = 2;

        /// <summary>
        /// File spellings of the three modes; convertIntCodeToStr and convertStrCodeToInt translate
        /// between them and the integer codes above.
        /// </summary>
        private const string MARKUP_DISABLED_STR = "DISABLE";
        private const string MARKUP_ENABLED_STR = "ENABLE";
        private const string MARKUP_SMART_STR = "SMART";

        // Per-Syntax
        private const string MARKUP_BOLD = "BOLD";
        private const string MARKUP_ITALIC = "ITALIC";
        private const string MARKUP_UNDERLINE = "UNDERLINE";
        private const string MARKUP_STRIKE = "STRIKE";
        private const string MARKUP_LINKS = "LINKS";

        // Page footer options for created/modified
        private const string FOOTER_CREATED = "CREATED";
        private const string FOOTER_MODIFIED = "MODIFIED";

        // Section names for the preferences file.
        private const string INI_MARKUP = "[Syntax]";
        private const string INI_BOOKMARKS = "[Bookmarks]";
        private const string INI_LOCATIONS = "[Locations]";
        private const string INI_CURRENT_LOC = "[Current Location]";
        private const string INI_SYMBOLSBAR = "[SymbolsBar]";
        private const string INI_BUTTONSBAR = "[ButtonsBar]";
        private const string INI_FONT_SIZES = "[Zoom Levels]";
        private const string INI_PAGEFOOTERS = "[Footers]";
        private const string INI_SMILEYS = "[Smileys]";
        private const string INI_AUTOSAVE = "[Autosave]";
        private const string INI_FILEEXT = "[File Extension]";
        private const string INI_ARCHIVING = "[Archiving]";
        private const string INI_NESTING = "[Nested Pages]";
        private const string INI_NESTLINKS = "[Nested Links]";
        private const string INI_EDITVIEWFONT = "[EditView Font]";
        /// <summary>
        /// Any line starting with this begins a new section, so a data value that itself starts
        /// with a bracket would be taken as a header and switch sections.
        /// </summary>
        private const string INI_CHAR = "[";

        /// <summary>
        /// Arbitrary distinct codes for the loader's switch; gaps in the numbering have no effect,
        /// and -1 marks a section whose lines are ignored.
        /// </summary>
        private const int SECTION_LOCATIONS = 0;
        private const int SECTION_CURRENT_LOC = 1;
        private const int SECTION_MARKUP = 2;
        private const int SECTION_BOOKMARKS = 3;
        private const int SECTION_SYMBOLSBAR = 4;
        private const int SECTION_PAGEFOOTERS = 5;
        private const int SECTION_FONT_SIZES = 6;
        private const int SECTION_BUTTONSBAR = 7;
        private const int SECTION_SMILEYS = 8;
        private const int SECTION_AUTOSAVE = 14;
        private const int SECTION_FILEEXT = 15;
        private const int SECTION_ARCHIVING = 16;
        private const int SECTION_NESTING = 17;
        private const int SECTION_NESTLINKS = 18;
        private const int SECTION_EDITVIEWFONT = 21;

        public PreferencesStore(string preferencesPath)
        {
            // Parse the path, get the data, and do summat.
            preferenceFilePath = preferencesPath;
            string s;
            // Stays -1 until the first recognised header, so data lines before any header are
            // dropped.
            int sectionMode = -1;

            // With no file, every field keeps its default and the constructor returns before the
            // locations list is loaded, so getWikiLocations is empty until addLocation is called.
            if (!File.Exists(preferenceFilePath))
            {
                //this is not a problem.since we'll create them when we save.
                return;
            }

            StreamReader input = new StreamReader(preferenceFilePath);
            // ReadLine returns null at end of file, which ends the loop.
            while ((s = input.ReadLine()) != null)
            {
                // Blank and whitespace-only lines are skipped in every section; the multi-line
                // sections below bypass this by calling ReadLine themselves.
                if (s.Trim().Length != 0)
                {
                    if (s.StartsWith(INI_CHAR))
                    {
                        // Headers are matched with StartsWith, so text after the closing bracket
                        // is tolerated. An unrecognised header sets -1, so its lines are dropped
                        // rather than fed to the previous section.
                        if (s.StartsWith(INI_LOCATIONS))
                            sectionMode = SECTION_LOCATIONS;
                        else if (s.StartsWith(INI_CURRENT_LOC))
                            sectionMode = SECTION_CURRENT_LOC;
                        else if (s.StartsWith(INI_MARKUP))
                            sectionMode = SECTION_MARKUP;
                        else if (s.StartsWith(INI_SYMBOLSBAR))
                            sectionMode = SECTION_SYMBOLSBAR;
                        else if (s.StartsWith(INI_BUTTONSBAR))
                            sectionMode = SECTION_BUTTONSBAR;
                        else if (s.StartsWith(INI_FONT_SIZES))
                            sectionMode = SECTION_FONT_SIZES;
                        else if (s.StartsWith(INI_PAGEFOOTERS))
                            sectionMode = SECTION_PAGEFOOTERS;
                        else if (s.StartsWith(INI_SMILEYS))
                            sectionMode = SECTION_SMILEYS;
                        else if (s.StartsWith(INI_EDITVIEWFONT))
                            sectionMode = SECTION_EDITVIEWFONT;
                        else if (s.StartsWith(INI_AUTOSAVE))
                            sectionMode = SECTION_AUTOSAVE;
                        else if (s.StartsWith(INI_FILEEXT))
                            sectionMode = SECTION_FILEEXT;
                        else if (s.StartsWith(INI_ARCHIVING))
                            sectionMode = SECTION_ARCHIVING;
                        else if (s.StartsWith(INI_NESTING))
                            sectionMode = SECTION_NESTING;
                        else if (s.StartsWith(INI_NESTLINKS))
                            sectionMode = SECTION_NESTLINKS;
                        else
                            sectionMode = -1;
                    }
                    else
                    {
                        // A data line is parsed according to the most recent header.
                        switch (sectionMode)
                        {
                            case SECTION_LOCATIONS:
                                {
                                    //shortcode*translated path

                                    string[] line = s.Split(splitter);

                                    switch (line.Length)
                                    {
                                        case 2:
                                            {
                                                // Hashtable.Add throws ArgumentException when a
                                                // shortname appears twice, and that exception ends
                                                // the constructor at this line.
                                                wikilocationShortCodes.Add(line[0], line[1]);
                                            }
                                            break;
                                    }


                                    break;
                                }

                            case SECTION_CURRENT_LOC:
                                {
                                    // Each non-blank line replaces the previous one, so the last
                                    // line of the section wins.
                                    lastKnownLocation = s;
                                    break;
                                }

                            case SECTION_MARKUP:
                                {
                                    // The key must start the line, but convertStrCodeToInt
                                    // searches the whole line, so "BOLD SMART" yields 2 and "BOLD
                                    // DISABLE" or any unrecognised word yields 0.
                                    if (s.StartsWith(MARKUP_BOLD))
                                        wikiEnabledBold = convertStrCodeToInt(s);
                                    else if (s.StartsWith(MARKUP_ITALIC))
                                        wikiEnabledItalic = convertStrCodeToInt(s);
                                    else if (s.StartsWith(MARKUP_UNDERLINE))
                                        wikiEnabledUnderline = convertStrCodeToInt(s);
                                    else if (s.StartsWith(MARKUP_STRIKE))
                                        wikiEnabledStrike = convertStrCodeToInt(s);
                                    else if (s.StartsWith(MARKUP_LINKS))
                                        wikiEnabledLinks = convertStrCodeToInt(s);

                                    break;
                                }

                            case SECTION_SYMBOLSBAR:
                                {
                                    // Any non-blank line not starting with ON turns the bar off;
                                    // the writer emits ON only when the bar is enabled and leaves
                                    // the section empty otherwise.
                                    if (s.StartsWith("ON"))
                                    {
                                        symbolsBarSetting = true;
                                    }
                                    else
                                    {
                                        symbolsBarSetting = false;
                                    }

                                    break;
                                }
                            case SECTION_BUTTONSBAR:
                                {
                                    // Same rule as the symbols bar: ON enables, any other
                                    // non-blank line disables.
                                    if (s.StartsWith("ON"))
                                    {
                                        buttonsBarSetting = true;
                                    }
                                    else
                                    {
                                        buttonsBarSetting = false;
                                    }

                                    break;
                                }
                            case SECTION_FONT_SIZES:
                                {
                                    string temp = s;
                                    try
                                    {
                                        temp = temp.Trim();
                                        // AllowDecimalPoint alone rejects a sign, so the saved
                                        // default "-1" fails to parse and editorFontSize stays -1,
                                        // while "10.5" parses to 10.5. Parse errors are swallowed
                                        // and keep the previous value.
                                        editorFontSize = float.Parse(temp, System.Globalization.NumberStyles.AllowDecimalPoint);
                                    }
                                    catch (Exception)
                                    {
                                    }
                                    break;
                                }
                            case SECTION_PAGEFOOTERS:
                                {
                                    // Each footer has its own line, so a section holding both
                                    // lines enables both; nothing here turns a flag off.
                                    if (s.StartsWith(FOOTER_CREATED))
                                    {
                                        displayPageCreatedTimestamp = true;
                                    }
                                    else if (s.StartsWith(FOOTER_MODIFIED))
                                    {
                                        displayPageModifiedTimestamp = true;
                                    }

                                    break;
                                }
                            case SECTION_SMILEYS:
                                {
                                    // Only a line starting ENABLE turns smileys on; any other line
                                    // leaves them as they were.
                                    if (s.StartsWith(MARKUP_ENABLED_STR))
                                    {
                                        enableSmileys = true;
                                    }

                                    break;
                                }
                            case SECTION_EDITVIEWFONT:
                                {
                                    string name = "Courier New";
                                    float size = 8.25F;

                                    // The first data line is the font name, and the size is pulled
                                    // from the next raw line. That line is read directly, so it
                                    // must follow the name immediately; a blank line there would
                                    // be taken as the size.
                                    name = s;
                                    s = input.ReadLine();

                                    try
                                    {
                                        // A size line that is missing (ReadLine gives null) or
                                        // unparsable is caught, and the 8.25 default is used.
                                        size = float.Parse(s);
                                    }
                                    catch (Exception)
                                    {
                                    }

                                    editviewfont = new Font(name, size, FontStyle.Regular);

                                    break;
                                }


                            case SECTION_AUTOSAVE:
                                {
                                    // if disabling, i hope they know what they're doing!
                                    this.enableAutosave = s.StartsWith(MARKUP_ENABLED_STR);

                                    //minutes 

                                    s = input.ReadLine();

                                    try
                                    {
                                        // The line right after the flag line is the minute count;
                                        // on a parse failure, including a null line at end of
                                        // file, the previous value (3 by default) is kept.
                                        autosaveMinutes = Int32.Parse(s);
                                    }
                                    catch (Exception)
                                    {
                                    }

                                    break;
                                }
                            case SECTION_FILEEXT:
                                {
                                    // Trimmed, as in setPageFileExtension; the last non-blank line
                                    // in the section wins.
                                    wikiPageFileExtension = s.Trim();
                                    break;
                                }
                            case SECTION_ARCHIVING:
                                {
                                    // if disabling, i hope they know what they're doing!
                                    this.enableArchiving = s.StartsWith(MARKUP_ENABLED_STR);

                                    //once a day backups;
                                    int days = 1, hours = 0, mins = 0;

                                    s = input.ReadLine();
                                    // days hours minutes

                                    string[] tmp = s.Split(new char[0]);


                                    // Splitting with an empty separator array splits on
                                    // whitespace, so "2 6 30" gives days 2, hours 6 and minutes
                                    // 30. Fields that are missing or unparsable keep 1, 0 and 0.
                                    try
                                    {
                                        if (tmp.Length > 0)
                                            days = (Int32.Parse(tmp[0]));
                                    }
                                    catch (Exception)
                                    {
                                    }

                                    s = input.ReadLine();

                                    try
                                    {
                                        if (tmp.Length > 1)
                                            hours = (Int32.Parse(tmp[1]));
                                    }
                                    catch (Exception)
                                    {
                                    }

                                    s = input.ReadLine();

                                    try
                                    {
                                        if (tmp.Length > 2)
                                            mins = (Int32.Parse(tmp[2]));
                                    }
                                    catch (Exception)
                                    {
                                    }

                                    // Built from whatever parsed, so a line holding only "2" gives
                                    // two days with zero hours and minutes.
                                    archiveInterval = new TimeSpan(days, hours, mins, 0);

                                    break;
                                }


                            case SECTION_NESTING:
                                try
                                {
                                    // A trimmed integer; a bad value keeps the current level, 1 by
                                    // default.
                                    innerNestLevel = Int32.Parse(s.Trim());
                                }
                                catch (Exception)
                                {
                                }
                                break;
                            case SECTION_NESTLINKS:
                                // Any line not starting with ENABLE, including DISABLE, turns
                                // nested links off.
                                this.innerNestLinks = s.StartsWith(MARKUP_ENABLED_STR);
                                break;
                            default:
                                {
                                    break;
                                }
                        }
                    }
                }
            }

            input.Close();

            // Reached only when the preferences file exists. If the locations list file is absent,
            // it is created with WikiForm.LOC_PHONE as its single entry, so the read below always
            // finds a file.
            if (!File.Exists(WikiMobileHelper.WIKILOCATIONSLIST))
            {
                StreamWriter sw = new StreamWriter(WikiMobileHelper.WIKILOCATIONSLIST);
                sw.WriteLine(WikiForm.LOC_PHONE);
                sw.Flush();
                sw.Close();
            }

            // Every line, blank ones included, becomes one entry of locations, in file order.
            StreamReader sr = new StreamReader(WikiMobileHelper.WIKILOCATIONSLIST);
            while ((s = sr.ReadLine()) != null)
            {
                locations.Add(s);
            }
            sr.Close();
        }

        /// <summary>
        /// Returns the stored list itself, so later addLocation calls show through this reference;
        /// after ResetLocations an earlier reference no longer tracks the store.
        /// </summary>
        public ArrayList getWikiLocations()
        {
            return locations;
        }

        /// <summary>
        /// Returns the live bookmark list, not a copy.
        /// </summary>
        public ArrayList getWikiBookmarks()
        {
            return bookmarks;
        }

        public string getLastKnownLocation()
        {
            return lastKnownLocation;
        }

        public Bookmark getWikiBookmark(int idx)
        {
            IEnumerator it = bookmarks.GetEnumerator();

            for (int i = 0; i <= idx; ++i)
            {
                it.MoveNext();
            }
            return (Bookmark)it.Current;
        }

        public void deleteBookmark(string page, string book)
        {
            Bookmark b = new Bookmark();

            b.wikiLocation = book;
            b.pageName = page;

            bookmarks.Remove(b);
        }

        public void deleteBookmark(int idx)
        {
            // ArrayList.RemoveAt throws ArgumentOutOfRangeException when idx is outside 0 to
            // Count-1.
            bookmarks.RemoveAt(idx);
        }

        public bool isBookmarked(string page, string book)
        {
            Bookmark b = new Bookmark();

            b.wikiLocation = book;
            b.pageName = page;

            return bookmarks.Contains(b);
        }

        public void addBookmark(string page, string loc)
        {
            Bookmark bm = new Bookmark();

            bm.pageName = page;
            bm.wikiLocation = loc;

            // Appends without checking for an existing pair, so the same page can be added twice.
            bookmarks.Add(bm);
        }

        public void addLocation(string loc)
        {
            locations.Add(loc);
        }

        public void setLastKnownLocation(string loc)
        {
            lastKnownLocation = loc;
        }

        public void ResetLocations()
        {
            // Swaps in a new empty list rather than clearing the old one, so lists already
            // obtained from getWikiLocations keep their entries.
            locations = new ArrayList();
        }

        // Bold Syntax settings
        public int isBoldEnabled()
        {
            return wikiEnabledBold;
        }

        public void setBoldEnabled(int en)
        {
            wikiEnabledBold = en;
        }

        // Italic Syntax settings
        public int isItalicEnabled()
        {
            return wikiEnabledItalic;
        }

        public void setItalicEnabled(int en)
        {
            wikiEnabledItalic = en;
        }

        // Underline Syntax settings
        public int isUnderlineEnabled()
        {
            return wikiEnabledUnderline;
        }

        public void setUnderlineEnabled(int en)
        {
            wikiEnabledUnderline = en;
        }

        // Strike Syntax settings
        public int isStrikeEnabled()
        {
            return wikiEnabledStrike;
        }

        public void setStrikeEnabled(int en)
        {
            wikiEnabledStrike = en;
        }

        // Link Syntax settings
        public int isLinksEnabled()
        {
            return wikiEnabledLinks;
        }

        public void setLinksEnabled(int en)
        {
            wikiEnabledLinks = en;
        }

        public bool ignoreMarkupInLinks()
        {
            // True for both MARKUP_DISABLED and MARKUP_SMART; only an exact MARKUP_ENABLED setting
            // returns false.
            if (wikiEnabledLinks == MARKUP_ENABLED)
                return false;
            else
                return true;
        }

        //Symbols bar setting
        public bool isSymbolsBarEnabled()
        {
            return symbolsBarSetting;
        }

        public void setSymbolsBarEnabled(bool en)
        {
            symbolsBarSetting = en;
        }

        //Buttons bar setting
        public bool isButtonsBarEnabled()
        {
            return buttonsBarSetting;
        }

        public void setButtonsBarEnabled(bool en)
        {
            buttonsBarSetting = en;
        }

        //created/modified footers
        public bool isPageCreatedEnabled()
        {
            return displayPageCreatedTimestamp;
        }

        public void enablePageCreated(bool newval)
        {
            displayPageCreatedTimestamp = newval;
        }

        public bool isPageModifiedEnabled()
        {
            return displayPageModifiedTimestamp;
        }

        public void enablePageModified(bool newval)
        {
            displayPageModifiedTimestamp = newval;
        }

        public void setEditorZoomLevel(float newval)
        {
            // No range check; the value is saved with ToString and reread by the [Zoom Levels]
            // parser, which accepts no sign.
            editorFontSize = newval;
        }

        public float getEditorZoomLevel()
        {
            return editorFontSize;
        }

        public bool areSmileysEnabled()
        {
            return enableSmileys;
        }

        public void enableSmileySupport(bool newval)
        {
            enableSmileys = newval;
        }

        /*
         * Write preferences file
         */
        public void writePreferencesToFile()
        {
            // Overwrites the whole file on each save. For [EditView Font], [Autosave] and
            // [Archiving], the value lines must directly follow the name or flag line, because the
            // loader reads them with bare ReadLine calls.
            StreamWriter file = new StreamWriter(preferenceFilePath, false);

            // Write markup section
            file.WriteLine(INI_MARKUP);
            file.WriteLine(MARKUP_BOLD + " " +
                                convertIntCodeToStr(wikiEnabledBold));
            file.WriteLine(MARKUP_ITALIC + " " +
                                convertIntCodeToStr(wikiEnabledItalic));
            file.WriteLine(MARKUP_UNDERLINE + " " +
                                convertIntCodeToStr(wikiEnabledUnderline));
            file.WriteLine(MARKUP_STRIKE + " " +
                                convertIntCodeToStr(wikiEnabledStrike));
            file.WriteLine(MARKUP_LINKS + " " +
                                convertIntCodeToStr(wikiEnabledLinks));

            // Write locations
            file.WriteLine(INI_LOCATIONS);

            // Hashtable enumeration order is unspecified, so shortname lines may be written in any
            // order; each is written as key*value.
            IDictionaryEnumerator it = wikilocationShortCodes.GetEnumerator();
            while (it.MoveNext())
            {
                file.WriteLine(it.Key + splitter[0].ToString() + it.Value);
            }

            file.WriteLine(INI_CURRENT_LOC);
            // Written even when empty; the loader skips the resulting blank line.
            file.WriteLine(lastKnownLocation);


            // Write SymbolsBar settings

            file.WriteLine(INI_SYMBOLSBAR);
            // Boolean sections are stored as the presence or absence of a line; nothing is written
            // for false, which the loader reads back as the false default.
            if (symbolsBarSetting)
                file.WriteLine("ON");

            // Write ButtonsBar settings
            file.WriteLine(INI_BUTTONSBAR);
            if (buttonsBarSetting)
                file.WriteLine("ON");

            // Write zoomlevel settings

            file.WriteLine(INI_FONT_SIZES);
            // Written with ToString in the current culture, which matches the float.Parse culture
            // used on reload.
            file.WriteLine(this.editorFontSize.ToString());

            // Page footers
            file.WriteLine(INI_PAGEFOOTERS);
            if (displayPageCreatedTimestamp)
                file.WriteLine(FOOTER_CREATED);
            if (displayPageModifiedTimestamp)
                file.WriteLine(FOOTER_MODIFIED);

            // Smiley setting
            file.WriteLine(INI_SMILEYS);
            if (this.enableSmileys)
                file.WriteLine(MARKUP_ENABLED_STR);

            // Edit view font
            file.WriteLine(INI_EDITVIEWFONT);
            file.WriteLine(editviewfont.Name);
            // Size goes on the line right after the name, for example "8.25", where the loader
            // expects it.
            file.WriteLine(editviewfont.Size.ToString());

            file.WriteLine(INI_AUTOSAVE);
            if (this.enableAutosave)
                file.WriteLine(MARKUP_ENABLED_STR);
            else
                file.WriteLine(MARKUP_DISABLED_STR);
            // Minutes go on their own line right after the flag line.
            file.WriteLine(autosaveMinutes.ToString());

            file.WriteLine(INI_FILEEXT);
            file.WriteLine(wikiPageFileExtension);

            file.WriteLine(INI_NESTING);
            file.WriteLine(innerNestLevel.ToString());

            file.WriteLine(INI_NESTLINKS);
            if (innerNestLinks)
                file.WriteLine(MARKUP_ENABLED_STR);
            else
                file.WriteLine(MARKUP_DISABLED_STR);

            file.WriteLine(INI_ARCHIVING);
            if (this.enableArchiving)
                file.WriteLine(MARKUP_ENABLED_STR);
            else
                file.WriteLine(MARKUP_DISABLED_STR);

            // A single line of space-separated days, hours and minutes. Hours and Minutes are
            // components, not totals, so 1 day 12 hours 30 minutes is written "1 12 30". Seconds
            // are dropped.
            file.WriteLine(archiveInterval.Days + " " + archiveInterval.Hours + " " + archiveInterval.Minutes);
            file.Flush();
            file.Close();
        }

        /*
         * Converts the int based code to a human-readable string.
         */
        public string convertIntCodeToStr(int intval)
        {
            // Unknown codes fall back to DISABLE, so an out-of-range setter value is saved, and
            // later reloaded, as 0.
            switch (intval)
            {
                case MARKUP_DISABLED:
                    return MARKUP_DISABLED_STR;
                case MARKUP_ENABLED:
                    return MARKUP_ENABLED_STR;
                case MARKUP_SMART:
                    return MARKUP_SMART_STR;
                default:
                    return MARKUP_DISABLED_STR;
            }
        }

        /*
         * Converts the a human-readable string to a int code.
         */
        public int convertStrCodeToInt(string strval)
        {
            // A substring search over the whole string that checks ENABLE before SMART. "DISABLE"
            // does not contain "ENABLE", so it falls through to 0.
            if (strval.IndexOf(MARKUP_ENABLED_STR) != -1)
            {
                return MARKUP_ENABLED;
            }
            else if (strval.IndexOf(MARKUP_SMART_STR) != -1)
            {
                return MARKUP_SMART;
            }
            else
            {
                return MARKUP_DISABLED;
            }
        }

        public bool isAutoSaveEnabled()
        {
            return this.enableAutosave;
        }

        public void enableAutoSave(bool en)
        {
            this.enableAutosave = en;
        }

        /*
         * changes to 0 to ignore, or number of minutes to save periodically.
         */
        public int getAutosaveInterval()
        {
            return autosaveMinutes;
        }

        /*
         * changes to 0 to ignore, or number of minutes to save periodically.
         */

        public void setAutosaveInterval(int interval)
        {
            autosaveMinutes = interval;
        }

        public string getPageFileExtension()
        {
            return wikiPageFileExtension;
        }

        public void setPageFileExtension(string ext)
        {
            // Trimmed on set as on load; calling Trim on a null ext throws.
            wikiPageFileExtension = ext.Trim();
        }

        public int getNestLevel()
        {
            return innerNestLevel;
        }

        public void setNestLevel(int vl)
        {
            innerNestLevel = vl;
        }

        public bool areNestedPageLinksEnabled()
        {
            return innerNestLinks;
        }

        public void enableNestedPageLinks(bool val)
        {
            innerNestLinks = val;
        }

        public bool isArchivingEnabled()
        {
            return enableArchiving;
        }

        public void enablePageArchiving(bool en)
        {
            enableArchiving = en;
        }

        /*
         * changes to 0, ignore
         */
        public TimeSpan getArchiveInterval()
        {
            return archiveInterval;
        }

        /*
         * changes to 0, ignore
         */
        public void setArchiveInterval(TimeSpan interval)
        {
            archiveInterval = interval;
        }

        public Font GetEditViewFont()
        {
            return this.editviewfont;
        }

        public void SetEditViewFont(Font newfont)
        {
            this.editviewfont = newfont;
        }

        #region ShortCodes management

        public string ConvertWikiLocationToShortname(string location)
        {
            // A linear scan for the first key whose value equals location; returns an empty string
            // when no shortname maps to it.
            if (this.wikilocationShortCodes.ContainsValue(location))
            {
                IDictionaryEnumerator it = wikilocationShortCodes.GetEnumerator();

                while (it.MoveNext())
                {
                    if (it.Value.Equals(location))
                        return it.Key.ToString();
                }
            }

            return "";
        }

        public string ConvertShortnameToWikilocation(string shortname)
        {
            // Known shortnames resolve straight from the table. Unknown ones open
            // IdentifyWikiLocationShortnameForm modally, which blocks until the form closes.
            if (this.wikilocationShortCodes.ContainsKey(shortname))
            {
                return wikilocationShortCodes[shortname].ToString();
            }
            else
            {
                IdentifyWikiLocationShortnameForm idform = new IdentifyWikiLocationShortnameForm(shortname, this);

                idform.ShowDialog();
                // PairedLocation is read before Dispose, then stored through UpdateShortname and
                // returned. If it is null, nothing is stored and null is returned.
                string foundLocationPath = idform.PairedLocation;
                idform.Dispose();

                // shortname is not yet a key at this point, so the Add inside UpdateShortname
                // cannot meet a duplicate.
                this.UpdateShortname(shortname, foundLocationPath);
                return foundLocationPath;
            }
        }

        public void UpdateShortname(string shortname, string location)
        {
            // A null location leaves the table unchanged.
            if (location != null)
            {
                // Drops whichever shortname already maps to this location, so each location keeps
                // one shortname. For example, pairing "w2" with a path held by "w1" removes "w1"
                // and then adds "w2".
                if (this.wikilocationShortCodes.ContainsValue(location))
                {
                    this.wikilocationShortCodes.Remove(this.ConvertWikiLocationToShortname(location));
                }

                // An empty shortname only removes the old pairing. Add throws if shortname is
                // already a key for a different location.
                if (shortname.Length > 0)
                {
                    this.wikilocationShortCodes.Add(shortname, location);
                }
            }
        }

        #endregion
    }
}
