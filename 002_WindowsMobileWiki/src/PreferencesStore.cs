/*
 * Keeps the wiki's user settings in memory and saves them to a plain text file made of bracketed
 * section headers, each followed by value lines. The constructor reads the file once, line by
 * line. Each header switches a current-section mode, and the lines after it are parsed into
 * fields. Getters and setters then read and change those fields, and writePreferencesToFile
 * rewrites the whole file from them. The bookmark and location lists are shared by the query and
 * delete methods. A Hashtable pairs shortnames with locations for loading, saving and the
 * shortname lookups. Nothing reaches disk until writePreferencesToFile is called.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

namespace Windows_Mobile_Wiki
{
	public class PreferencesStore
	{
		/// <summary>
		/// Tri-state markup settings; convertIntCodeToStr and convertStrCodeToInt map them to the
		/// DISABLE, ENABLE and SMART words used in the file.
		/// </summary>
		public const int MARKUP_DISABLED = 0;
		public const int MARKUP_ENABLED = 1;
		public const int MARKUP_SMART = 2;

		//markup enablers
		private int wikiEnabledBold = MARKUP_ENABLED;
		private int wikiEnabledItalic = MARKUP_ENABLED;
		private int wikiEnabledUnderline = MARKUP_ENABLED;
		private int wikiEnabledStrike = MARKUP_ENABLED;
		/// <summary>
		/// Unlike the four fields above, which start at MARKUP_ENABLED, this one starts at 0, which
		/// is MARKUP_DISABLED, so ignoreMarkupInLinks returns true until the file or
		/// setLinksEnabled says otherwise.
		/// </summary>
		private int wikiEnabledLinks;

		/// <summary>
		/// File words for the markup states and keys. The reader tests them with StartsWith or
		/// IndexOf, so a value line such as "BOLD SMART" only needs to begin with the key and
		/// contain the state word.
		/// </summary>
		private const string MARKUP_DISABLED_STR = "DISABLE";
		private const string MARKUP_ENABLED_STR = "ENABLE";
		private const string MARKUP_SMART_STR = "SMART";
        private const string MARKUP_BOLD = "BOLD";
        private const string MARKUP_ITALIC = "ITALIC";
        private const string MARKUP_UNDERLINE = "UNDERLINE";
        private const string MARKUP_STRIKE = "STRIKE";
        private const string MARKUP_LINKS = "LINKS";
		private const string FOOTER_CREATED = "CREATED";
        private const string FOOTER_MODIFIED = "MODIFIED";
        private const string WINDOW_MAXIMISED = "MAXIMISED";
		
		// preference sections
        private const string INI_MARKUP = "[Syntax]";
        /// <summary>
        /// Section headers as written to and matched in the file; the reader matches each one by
        /// prefix.
        /// </summary>
        private const string INI_BOOKMARKS = "[Bookmarks]";
        private const string INI_LOCATIONS = "[Locations]";
        private const string INI_CURRENT_LOC = "[Current Location]";
        private const string INI_SYMBOLSBAR = "[SymbolsBar]";
        private const string INI_BUTTONSBAR = "[ButtonsBar]";
        private const string INI_FONT_SIZES = "[Zoom Levels]";
        private const string INI_PAGEFOOTERS = "[Footers]";
        private const string INI_SMILEYS = "[Smileys]";
        private const string INI_LAST_X = "[PositionX]";
        private const string INI_LAST_Y = "[PositionY]";
        private const string INI_LAST_WIDTH = "[Width]";
        private const string INI_LAST_HEIGHT = "[Height]";
        private const string INI_MAXIMISED = "[Window State]";
		private const string INI_AUTOSAVE = "[Autosave]";
		private const string INI_FILEEXT = "[File Extension]";
		private const string INI_ARCHIVING = "[Archiving]";
		private const string INI_NESTING = "[Nested Pages]";
		private const string INI_NESTLINKS = "[Nested Links]";
		private const string INI_UPDATES = "[Auto Update]";
		private const string INI_RIGHTDOCK = "[Right dock]";
		private const string INI_EDITVIEWFONT = "[EditView Font]";

		/// <summary>
		/// Any non-blank line starting with this character is treated as a section header and
		/// switches the parser's mode.
		/// </summary>
		private const string INI_CHAR = "[";

        /// <summary>
        /// Parser modes for the constructor's switch; the numbers only need to be distinct, and -1
        /// means lines are ignored until a known header appears.
        /// </summary>
        const int SECTION_LOCATIONS = 0;
        const int SECTION_CURRENT_LOC = 1;
        const int SECTION_MARKUP = 2;
        const int SECTION_BOOKMARKS = 3;
        const int SECTION_PAGEFOOTERS = 5;
        const int SECTION_FONT_SIZES = 6;
        const int SECTION_SMILEYS = 8;
        const int SECTION_LAST_X = 9;
        const int SECTION_LAST_Y = 10;
        const int SECTION_LAST_WIDTH = 11;
        const int SECTION_LAST_HEIGHT = 12;
        const int SECTION_MAXIMISED = 13;
		const int SECTION_AUTOSAVE = 14;
		const int SECTION_FILEEXT = 15;
		const int SECTION_ARCHIVING = 16;
		const int SECTION_NESTING = 17;
		const int SECTION_NESTLINKS = 18;
		const int SECTION_UPDATES = 19;
		const int SECTION_RIGHTDOCK = 20;
		const int SECTION_EDITVIEWFONT = 21;

		/// <summary>
		/// Location strings in file order; a location with a shortname appears both here and as a
		/// value in wikilocationShortCodes.
		/// </summary>
		private ArrayList locations = new ArrayList();
		/// <summary>
		/// Bookmark objects; Contains and Remove rely on Bookmark.Equals, so lookups match by page
		/// name and location rather than by instance.
		/// </summary>
		private ArrayList bookmarks = new ArrayList();
		private string lastKnownLocation = "";
		/// <summary>
		/// Separates shortname and location in a Locations line, e.g. "w*Notes" is shortname "w"
		/// for location "Notes".
		/// </summary>
		char[] splitter = { '*' };
		/// <summary>
		/// Maps shortname keys to location values; UpdateShortname replaces any earlier shortname
		/// of a location before adding a new one.
		/// </summary>
		Hashtable wikilocationShortCodes = new Hashtable();

		/// <summary>
		/// Editor zoom font size; stays -1 when the file has no Zoom Levels value that parses as an
		/// unsigned decimal.
		/// </summary>
		private float editorFontSize = -1;

		private string wikiPageFileExtension = "txt";
		private bool enableAutosave = true;
		/// <summary>
		/// Written on the line right after the ENABLE or DISABLE line of the Autosave section.
		/// </summary>
		private int autosaveMinutes = 3;
		private int innerNestLevel = 1;
		private bool innerNestLinks = true;
		/// <summary>
		/// Default archive interval of one day (days, hours, minutes, seconds = 1, 0, 0, 0).
		/// </summary>
		private TimeSpan archiveInterval = new TimeSpan(1, 0, 0, 0);
		private bool enableAutoUpdate = true;

		// preferences
		private bool displayPageCreatedTimestamp;
		private bool displayPageModifiedTimestamp;
		private bool enableSmileys;
		private bool enableArchiving;
		/// <summary>
		/// Read with Convert.ToInt32 and written back unchanged, so its meaning is left to the
		/// callers of the getter and setter.
		/// </summary>
		private int rightDockContents;

		// window layout
		private Rectangle lastKnownDimensions = new Rectangle(0, 0, 800, 600);
		/// <summary>
		/// Only a MAXIMISED line under the Window State header sets this on load; an empty section
		/// leaves it false, which is how writePreferencesToFile saves the normal state.
		/// </summary>
		private bool isWindowMaximised;
		/// <summary>
		/// Kept so writePreferencesToFile rewrites the same file the constructor read, or creates
		/// it if it was missing.
		/// </summary>
		private string preferenceFilePath;
		/// <summary>
		/// Default edit view font, replaced when the file has an EditView Font section.
		/// </summary>
		private Font editviewfont = new Font("Courier New", 8.25f);

		/// <summary>
		/// A page name and the wiki location it belongs to, stored as two consecutive lines in the
		/// Bookmarks section.
		/// </summary>
		public class Bookmark
		{
			public string pageName = "";
			public string wikiLocation = "";

			public Bookmark()
			{
			}

			/// <summary>
			/// Value equality on both strings lets ArrayList.Contains and Remove find a bookmark
			/// built fresh from the same page and location, as isBookmarked and deleteBookmark do.
			/// </summary>
			public override bool Equals(object obj)
			{
				Bookmark other = obj as Bookmark;
				return other != null && pageName == other.pageName && wikiLocation == other.wikiLocation;
			}

			public override int GetHashCode()
			{
				// Combines both strings, so bookmarks that are equal by Equals get equal hash
				// codes.
				return pageName.GetHashCode() ^ wikiLocation.GetHashCode();
			}
		}

		/// <summary>
		/// Constructor. Loads in the bookmarks, locations and current location
		/// from the specified preferences file.
		/// </summary>
		/// <param name="preferencesPath">path to the preferences file.</param>
		public PreferencesStore(string preferencesPath)
		{
            string line;
            // Current section mode; -1 until the first recognised header, so lines before it are
            // skipped.
            int dataMode = -1;

			preferenceFilePath = preferencesPath;

			// Without a file every field keeps its default, while the path is still stored for a
			// later write.
			if (!File.Exists(preferenceFilePath))
				return;

            using (StreamReader input = new StreamReader(preferenceFilePath)) // closed also when a line fails
            while ((line = input.ReadLine()) != null)
            {
                // Blank lines are skipped in every section, so a blank line never counts as a
                // bookmark page name or a setting value.
                if (line.Trim().Length > 0)
                {
                    // sections
                    if (line.StartsWith(INI_CHAR))
                    {
                        // Headers are matched with StartsWith in this order. An unrecognised
                        // header sets the mode to -1, so its lines are ignored rather than parsed
                        // as part of the previous section.
                        if (line.StartsWith(INI_UPDATES))
						{
							dataMode = SECTION_UPDATES;
						}
						else if (line.StartsWith(INI_LOCATIONS))
                            dataMode = SECTION_LOCATIONS;
                        else if (line.StartsWith(INI_CURRENT_LOC))
                            dataMode = SECTION_CURRENT_LOC;
                        else if (line.StartsWith(INI_MARKUP))
                            dataMode = SECTION_MARKUP;
                        else if (line.StartsWith(INI_BOOKMARKS))
                            dataMode = SECTION_BOOKMARKS;
                        else if (line.StartsWith(INI_FONT_SIZES))
                            dataMode = SECTION_FONT_SIZES;
                        else if (line.StartsWith(INI_PAGEFOOTERS))
                            dataMode = SECTION_PAGEFOOTERS;
                        else if (line.StartsWith(INI_SMILEYS))
                            dataMode = SECTION_SMILEYS;
						else if (line.StartsWith(INI_RIGHTDOCK))
							dataMode = SECTION_RIGHTDOCK;
						else if (line.StartsWith(INI_EDITVIEWFONT))
							dataMode = SECTION_EDITVIEWFONT;
						else if (line.StartsWith(INI_LAST_HEIGHT))
                            dataMode = SECTION_LAST_HEIGHT;
                        else if (line.StartsWith(INI_LAST_WIDTH))
                            dataMode = SECTION_LAST_WIDTH;
                        else if (line.StartsWith(INI_LAST_X))
                            dataMode = SECTION_LAST_X;
                        else if (line.StartsWith(INI_LAST_Y))
                            dataMode = SECTION_LAST_Y;
                        else if (line.StartsWith(INI_MAXIMISED))
                            dataMode = SECTION_MAXIMISED;
						else if (line.StartsWith(INI_AUTOSAVE))
							dataMode = SECTION_AUTOSAVE;
						else if (line.StartsWith(INI_FILEEXT))
							dataMode = SECTION_FILEEXT;
						else if (line.StartsWith(INI_ARCHIVING))
							dataMode = SECTION_ARCHIVING;
						else if (line.StartsWith(INI_NESTING))
							dataMode = SECTION_NESTING;
						else if (line.StartsWith(INI_NESTLINKS))
							dataMode = SECTION_NESTLINKS;
						else
                            dataMode = -1;
                    }
                    else
                    {
                        // data
                        switch (dataMode)
                        {
							// installed locations
                            case SECTION_LOCATIONS:
								// One part is a plain location and two parts are a shortname and a
								// location; e.g. "w*Notes" adds key "w" for "Notes" and lists
								// "Notes". A line with more than one '*' gives three or more parts
								// and falls through the switch without being stored.
								string[] parts = line.Split(splitter);
								switch (parts.Length)
								{
									case 1:
                                        locations.Add(parts[0]);
                                        break;
                                    case 2:
										wikilocationShortCodes.Add(parts[0],parts[1]);
										locations.Add(parts[1]);
										break;
								}
                                break;

							// current location
                            case SECTION_CURRENT_LOC:
                                // Each non-blank line overwrites the previous one, so the last
                                // line of the section wins.
                                lastKnownLocation = line;
                                break;

							// markup config
                            case SECTION_MARKUP:
                                // Each line is matched by its leading key, then
                                // convertStrCodeToInt reads the state word from anywhere in the
                                // line, e.g. "ITALIC SMART" gives MARKUP_SMART; lines with an
                                // unknown key are ignored.
                                if (line.StartsWith(MARKUP_BOLD))
                                {
                                    wikiEnabledBold = convertStrCodeToInt(line);
                                }
                                else if (line.StartsWith(MARKUP_ITALIC))
                                {
                                    wikiEnabledItalic = convertStrCodeToInt(line);
                                }
                                else if (line.StartsWith(MARKUP_UNDERLINE))
                                {
                                    wikiEnabledUnderline = convertStrCodeToInt(line);
                                }
                                else if (line.StartsWith(MARKUP_STRIKE))
                                {
                                    wikiEnabledStrike = convertStrCodeToInt(line);
                                }
                                else if (line.StartsWith(MARKUP_LINKS))
                                {
                                    wikiEnabledLinks = convertStrCodeToInt(line);
                                }
                                break;

							// loading bookmarks
                            case SECTION_BOOKMARKS:
                                // A bookmark takes two lines: this non-blank line is the page
                                // name, and the next raw line is its location, read directly here
                                // so it is never checked as a header.
                                Bookmark bkm = new Bookmark();
                                bkm.pageName = line;
                                line = input.ReadLine();
                                if (line != null)
                                {
                                    line = line.Trim();
                                    // A missing or blank location line drops the bookmark; the
                                    // page name line has been consumed either way.
                                    if (line.Length > 0)
                                    {
                                        bkm.wikiLocation = line;
                                        bookmarks.Add(bkm);
                                    }
                                }
                                break;
							
							// font resize
                            case SECTION_FONT_SIZES:
                                string strsize = line;
                                try
                                {
                                    strsize = strsize.Trim();
                                    // AllowDecimalPoint accepts digits and a decimal point but no
                                    // sign, so "12.5" parses while "-1" throws and leaves the -1
                                    // default; this is why an unset size saved as -1 reads back as
                                    // unset.
                                    editorFontSize = Single.Parse(strsize, System.Globalization.NumberStyles.AllowDecimalPoint);
                                }
                                catch (Exception)
                                {
                                    // keep the default editor size then
                                }
                                break;

                            // page footers
                            case SECTION_PAGEFOOTERS:
                                // Each flag is set only by its own line; a section with neither
                                // line leaves both false, which matches writePreferencesToFile
                                // writing only the enabled footers.
                                if (line.StartsWith(FOOTER_CREATED))
                                    displayPageCreatedTimestamp = true;
                                else if (line.StartsWith(FOOTER_MODIFIED))
                                    displayPageModifiedTimestamp = true;
                                break;

							// SMILEY
                            case SECTION_SMILEYS:
							 	// Only a line starting with ENABLE turns smileys on;
							 	// writePreferencesToFile writes no value line when they are
							 	// disabled, so the field keeps its false default.
							 	enableSmileys = line.StartsWith(MARKUP_ENABLED_STR);
								break;
							
							// window size and position
                            case SECTION_LAST_X:
                                // Each window coordinate is parsed on its own; a non-numeric value
                                // keeps the matching part of the default 0, 0, 800, 600 rectangle.
                                try
                                {
                                    lastKnownDimensions.X = Convert.ToInt32(line.Trim());
                                }
                                catch (Exception)
                                { }
                                break;

                            case SECTION_LAST_Y:
                                try
                                {
                                    lastKnownDimensions.Y = Convert.ToInt32(line.Trim());
                                }
                                catch (Exception)
                                { }
                                break;

                            case SECTION_LAST_HEIGHT:
                                try
                                {
                                    lastKnownDimensions.Height = Convert.ToInt32(line.Trim());
                                }
                                catch (Exception)
                                { }
                                break;

                            case SECTION_LAST_WIDTH:
                                try
                                {
                                    lastKnownDimensions.Width = Convert.ToInt32(line.Trim());
                                }
                                catch (Exception)
                                { }
                                break;

                            case SECTION_MAXIMISED:
                                // Any first value line not starting with MAXIMISED clears the
                                // flag.
                                isWindowMaximised = line.StartsWith(WINDOW_MAXIMISED);
                                break;

							// autosave
							case SECTION_AUTOSAVE:
								// The flag is on this line and the interval on the next raw line;
								// if that line is missing, Int32.Parse gets null, and its
								// exception is caught, leaving autosaveMinutes unchanged.
								enableAutosave = line.StartsWith(MARKUP_ENABLED_STR);
								line = input.ReadLine();
								try
								{
									autosaveMinutes = Int32.Parse(line);
								}
								catch (Exception)
								{}
								break;

							// filename extensions
							case SECTION_FILEEXT:
								// Stored trimmed, as setPageFileExtension does, e.g. " txt "
								// becomes "txt".
								wikiPageFileExtension = line.Trim();
								break;

							// archive
							case SECTION_ARCHIVING:
								// Reads the flag line, then parses the next line as
								// space-separated days, hours and minutes. For example, "2 6 30"
								// gives a TimeSpan of two days, six hours and thirty minutes; any
								// part that is absent or not an integer keeps its default of 1, 0
								// or 0.
								enableArchiving = line.StartsWith(MARKUP_ENABLED_STR);
								int days = 1;
								int hours = 0;
								int mins = 0;
								line = input.ReadLine();
								string[] intervalParts = line.Split();
								try
								{
									if (intervalParts.Length > 0)
										days = Int32.Parse(intervalParts[0]);
								}
								catch (Exception)
								{   }
								line = input.ReadLine();
								try
								{
									if (intervalParts.Length > 1)
										hours = Int32.Parse(intervalParts[1]);
								}
								catch (Exception)
								{   }
								line = input.ReadLine();
								try
								{
									if (intervalParts.Length > 2)
										mins = Int32.Parse(intervalParts[2]);
								}
								catch (Exception)
								{   }

								archiveInterval = new TimeSpan(days,hours,mins,0);
								break;

							// nested pages
							case SECTION_NESTING:
								try
								{
									// Text that is not an integer keeps the current nest level.
									innerNestLevel = Int32.Parse(line.Trim());
								}
								catch (Exception)
								{ }
								break;

							case SECTION_NESTLINKS:
								// Anything other than a line starting with ENABLE, including
								// DISABLE, turns the option off.
								innerNestLinks = line.StartsWith(MARKUP_ENABLED_STR);
								break;

							case SECTION_UPDATES:
								// Same rule as nested links: only an ENABLE line keeps auto update
								// on.
								enableAutoUpdate = line.StartsWith(MARKUP_ENABLED_STR);
								break;

							// right dock tab
							case SECTION_RIGHTDOCK:
								try
								{
									rightDockContents = Convert.ToInt32(line.Trim());
								}
								catch (Exception)
								{ }
								break;

							// The font takes two lines: this one is the family name and the next
							// raw line is the size. A size that fails to parse falls back to 8.25,
							// while the name is still used.
							case SECTION_EDITVIEWFONT:
								string font = "Courier New";
								float newsize = 8.25f;
								font = line;
								line = input.ReadLine();
								try
								{
									newsize = Single.Parse(line);
								}
								catch (Exception)
								{}
								
								editviewfont = new System.Drawing.Font(font,newsize);
								break;
						
						}
					}

				}
			}
		}

		
		/// <summary>
		/// Returns a list of specified locations as an ArrayList of strings.
		/// </summary>
		/// <returns>list of locations.</returns>
		public ArrayList getWikiLocations()
		{
			// Returns the list itself, so changes the caller makes to it are what
			// writePreferencesToFile saves.
			return locations;
		}

		/// <summary>
		/// Returns a list of bookmarks as an ArrayList of Bookmark objects.
		/// </summary>
		/// <returns>list of bookmarks.</returns>
		public ArrayList getWikiBookmarks()
		{
			// Returns the list itself; the entries are Bookmark objects, cast by callers such as
			// getWikiBookmark.
			return bookmarks;
		}
		
		/// <summary>
		/// Returns the last working location.
		/// </summary>
		/// <returns>location.</returns>
		public string getLastKnownLocation()
		{
			return lastKnownLocation;
		}

		/// <summary>
		/// Gets a specified bookmark.
		/// </summary>
		/// <param name="idx">index to bookmark.</param>
		/// <returns>bookmark.</returns>
		public PreferencesStore.Bookmark getWikiBookmark(int idx)
		{
			// Calls MoveNext idx + 1 times to land on position idx, e.g. idx 0 calls it once and
			// returns the first bookmark.
			IEnumerator e = bookmarks.GetEnumerator();
			for (int i=0; i <= idx; i++)
				e.MoveNext();
			return ((PreferencesStore.Bookmark) e.Current);
		}

		/// <summary>
		/// If the specified Bookmark exists in the file, it is deleted.
		/// </summary>
		/// <param name="page">page.</param>
		/// <param name="book">wiki location part of bookmark.</param>
		public void deleteBookmark(string page, string book)
        {
            Bookmark bkm = new Bookmark();
            bkm.wikiLocation = book;
            bkm.pageName = page;

			// Removes the first bookmark equal by page and location; nothing happens when none
			// matches.
			bookmarks.Remove(bkm);
        }

		public void deleteBookmark(int idx)
		{
			// Removes by position; ArrayList.RemoveAt throws ArgumentOutOfRangeException for an
			// index outside the list.
			bookmarks.RemoveAt(idx);
		}
		
		/// <summary>
		/// Checks to see if a bookmark exists in the preferences file.
		/// </summary>
		/// <param name="page">page.</param>
		/// <param name="book">wiki location part of the bookmark.</param>
		/// <returns>true if bookmarked, false if not.</returns>
		public bool isBookmarked(string page, string book)
		{
            Bookmark bkm = new Bookmark();
            bkm.wikiLocation = book;
            bkm.pageName = page;

			// Matches by value through Bookmark.Equals, so a new instance with the same strings is
			// found.
			return bookmarks.Contains(bkm);
		}

		/// <summary>
		/// Adds a bookmark.
		/// </summary>
		/// <param name="page">page name.</param>
		/// <param name="loc">wiki location part of the bookmark.</param>
		public void addBookmark(string page, string loc)
		{
            Bookmark bkm = new Bookmark();
            bkm.pageName = page;
            bkm.wikiLocation = loc;
			// No duplicate check is made: adding the same page and location twice stores two
			// entries, and the name-based deleteBookmark removes one per call.
			bookmarks.Add(bkm);
		}

		/// <summary>
		/// Adds a wiki location.
		/// </summary>
		/// <param name="loc">wiki location.</param>
		public void addLocation(string loc)
		{
			// Adds only to the list; a shortname for the location is set separately through
			// UpdateShortname.
			locations.Add(loc);
		}

		/// <summary>
		/// Sets the current location to a specified location.
		/// </summary>
		/// <param name="loc">wiki location.</param>
		public void setLastKnownLocation(string loc)
		{
			lastKnownLocation = loc;
		}

		/// <summary>
		/// Deletes a specified wiki location.
		/// </summary>
		/// <param name="loc">wiki location.</param>
		public void deleteLocation(string loc, string shortcode)
		{
			// Removes the first equal location string, then the shortname key if a non-empty one
			// is given; an empty shortname leaves the map unchanged.
			locations.Remove(loc);
			if (shortcode.Length > 0)
			{
				wikilocationShortCodes.Remove(shortcode);
			}
		}
		
		/// <summary>
		/// The markup getters and setters pass the tri-state ints through unchecked; on save, a
		/// value outside 0 to 2 is written as DISABLE by convertIntCodeToStr.
		/// </summary>
		public int isBoldEnabled() { return wikiEnabledBold; }
		
		public void setBoldEnabled(int en) { wikiEnabledBold = en; }

		public int isItalicEnabled() { return wikiEnabledItalic; }
		
		public void setItalicEnabled(int en) { wikiEnabledItalic = en; }

        public int isUnderlineEnabled() { return wikiEnabledUnderline; }

        public void setUnderlineEnabled(int en) { wikiEnabledUnderline = en; }
		
		public int isStrikeEnabled() { return wikiEnabledStrike; }
		
		public void setStrikeEnabled(int en) { wikiEnabledStrike = en; }

		public int isLinksEnabled() { return wikiEnabledLinks; }
		
		public void setLinksEnabled(int en) { wikiEnabledLinks = en; }

        public bool ignoreMarkupInLinks()
        {
            // True for both MARKUP_DISABLED and MARKUP_SMART; only a fully enabled links setting
            // returns false.
            if (wikiEnabledLinks == MARKUP_ENABLED)
                return false;
            else
                return true;
        }

        public bool isPageCreatedEnabled() { return displayPageCreatedTimestamp; }

        public void enablePageCreated(bool newval) { displayPageCreatedTimestamp = newval; }

        public bool isPageModifiedEnabled() { return displayPageModifiedTimestamp; }

        public void enablePageModified(bool newval) { displayPageModifiedTimestamp = newval; }


        /// <summary>
        /// Stored as given; a negative size is written out but reads back as the -1 default,
        /// because the parser accepts no sign.
        /// </summary>
        public void setEditorZoomLevel(float newval) { editorFontSize = newval; }

        public float getEditorZoomLevel() { return editorFontSize; }


		public bool areSmileysEnabled() { return enableSmileys; }

		public void enableSmileySupport(bool newval) { enableSmileys = newval; }
		
		private StreamWriter getWriteAccessToPrefsStore()
		{
			// Opens the preferences file for overwriting. Only IOException is caught, so other
			// exceptions from the StreamWriter constructor reach the caller.
			StreamWriter output = null;
			try
			{
				output = new StreamWriter(preferenceFilePath, false);
			}
			catch (IOException)
			{
				// wait a few seconds so the other thread can finish writing its info and check again
				Random r = new Random();
				// Random.Next excludes its upper bound, so the pause before the retry loop is 1000
				// to 3999 milliseconds.
				int n = r.Next(1000,4000);
				System.Threading.Thread.Sleep(n);
			}

			// Skipped when the first attempt succeeded. Each further failure shows a Yes/No box:
			// Yes retries at once, and No leaves the loop with output still null.
			while (output == null)
			{
				try
				{
					output = new StreamWriter(preferenceFilePath, false);
				}
				catch (IOException)
				{
					DialogResult r = MessageBox.Show("Failed to save wiki preferences. Do you want to try again?",
						"ERROR", MessageBoxButtons.YesNo, MessageBoxIcon.Error,
						MessageBoxDefaultButton.Button1);
					if (r == DialogResult.No)
						break;
				}
			}
			return output;
		}

		/// <summary>
		/// Writes the preferences which have been updated.
		/// </summary>
		public void writePreferencesToFile()
		{
			// Shows a wait cursor during the write, reset to the default at the end whether or not
			// the file could be opened.
			WikiCommonServices.SetCursor(Cursors.WaitCursor);

			StreamWriter output = getWriteAccessToPrefsStore();
			// A null writer means the user gave up retrying, so nothing is written.
			if (output != null)
			{
				// markup
				output.WriteLine(INI_MARKUP);
				output.WriteLine("BOLD " + convertIntCodeToStr(wikiEnabledBold));
				output.WriteLine("ITALIC " + convertIntCodeToStr(wikiEnabledItalic));
				output.WriteLine("UNDERLINE " + convertIntCodeToStr(wikiEnabledUnderline));
				output.WriteLine("STRIKE " + convertIntCodeToStr(wikiEnabledStrike));
				output.WriteLine("LINKS " + convertIntCodeToStr(wikiEnabledLinks));

				// locations
				output.WriteLine(INI_LOCATIONS);
				// Each location is written as "shortname*location" when a shortname maps to it,
				// and as the bare location otherwise: the format the constructor splits on '*'.
				IEnumerator e = locations.GetEnumerator();
				IDictionaryEnumerator d = wikilocationShortCodes.GetEnumerator();
				while (e.MoveNext())
				{
					if (wikilocationShortCodes.ContainsValue(e.Current.ToString()))
					{
                        // Reset rewinds the shared enumerator for each location, and the first key
                        // in Hashtable enumeration order whose value equals the location is
                        // written.
                        d.Reset();
                        while (d.MoveNext())
                        {
                            if (d.Value.Equals(e.Current))
                            {
                                output.WriteLine(d.Key + "*" + d.Value);
                                break;
                            }
                        }
					}
                    else
                        output.WriteLine(e.Current);
				}


				//current location
				output.WriteLine(INI_CURRENT_LOC);
				// Written even when empty; an empty line is skipped on load, leaving
				// lastKnownLocation as the empty string.
				output.WriteLine(lastKnownLocation);
				
				// save bookmarks
				output.WriteLine(INI_BOOKMARKS);
                e = bookmarks.GetEnumerator();
                Bookmark bkm;
                while (e.MoveNext())
                {
                    bkm = (Bookmark) e.Current;
                    // Two lines per bookmark, matching the constructor's pairing; an empty
                    // location line drops that bookmark on the next load.
                    output.WriteLine(bkm.pageName);
                    output.WriteLine(bkm.wikiLocation);
                }

				// editor zoom level
                output.WriteLine(INI_FONT_SIZES);
				// -1 when no zoom level was set.
				output.WriteLine(editorFontSize.ToString());
			
				output.WriteLine(INI_RIGHTDOCK);
				output.WriteLine(rightDockContents);

				output.WriteLine(INI_EDITVIEWFONT);
				// Family name and size on separate lines, the pair the EditView Font reader
				// expects.
				output.WriteLine(editviewfont.FontFamily.Name);
				output.WriteLine(editviewfont.Size.ToString());

				//set the page creation and edited footers
                output.WriteLine(INI_PAGEFOOTERS);
                // Only enabled footers get a line; the reader treats a missing line as off.
                if (displayPageCreatedTimestamp)
                    output.WriteLine(FOOTER_CREATED);
                if (displayPageModifiedTimestamp)
                    output.WriteLine(FOOTER_MODIFIED);
				
				output.WriteLine(INI_UPDATES);
				if (enableAutoUpdate)
					output.WriteLine(MARKUP_ENABLED_STR);
				else
					output.WriteLine(MARKUP_DISABLED_STR);

				// smileys
                output.WriteLine(INI_SMILEYS);
                // Only the enabled state is written, so a disabled setting leaves the section
                // empty.
                if (enableSmileys)
                    output.WriteLine(MARKUP_ENABLED_STR);

                // last window size and position
                output.WriteLine(INI_LAST_HEIGHT);
                output.WriteLine(lastKnownDimensions.Height);
                output.WriteLine(INI_LAST_WIDTH);
                output.WriteLine(lastKnownDimensions.Width);
                output.WriteLine(INI_LAST_X);
                output.WriteLine(lastKnownDimensions.X);
                output.WriteLine(INI_LAST_Y);
                output.WriteLine(lastKnownDimensions.Y);
                output.WriteLine(INI_MAXIMISED);
                if (isWindowMaximised)
                    output.WriteLine(WINDOW_MAXIMISED);

				output.WriteLine(INI_AUTOSAVE);
				if (enableAutosave)
					output.WriteLine(MARKUP_ENABLED_STR);
				else
					output.WriteLine(MARKUP_DISABLED_STR);

				// The interval goes on the line right after the flag, where the reader looks for
				// it.
				output.WriteLine(autosaveMinutes.ToString());

				output.WriteLine(INI_FILEEXT);
				output.WriteLine(wikiPageFileExtension);

				output.WriteLine(INI_NESTING);
				output.WriteLine(innerNestLevel.ToString());

				output.WriteLine(INI_NESTLINKS);
				if (innerNestLinks)
					output.WriteLine(MARKUP_ENABLED_STR);
				else
					output.WriteLine(MARKUP_DISABLED_STR);

				output.WriteLine(INI_ARCHIVING);
				if (enableArchiving)
					output.WriteLine(MARKUP_ENABLED_STR);
				else
					output.WriteLine(MARKUP_DISABLED_STR);
				// Days, hours and minutes on one space-separated line, e.g. a one-day interval
				// writes "1 0 0"; seconds are not stored.
				output.WriteLine(archiveInterval.Days + " " + archiveInterval.Hours + " "+archiveInterval.Minutes);
				output.Flush();
				output.Close();
			}
			WikiCommonServices.SetCursor(Cursors.Default);
        }

		/// <summary>
		/// Converts a given static int const markup result to a string enumeration.
		/// </summary>
		/// <param name="intval">the int value to convert</param>
		/// <returns>string status of value</returns>
		public string convertIntCodeToStr(int intval)
		{
			// Any value outside the three constants maps to DISABLE.
			switch (intval)
			{
				case MARKUP_DISABLED: return MARKUP_DISABLED_STR;
				case MARKUP_ENABLED: return MARKUP_ENABLED_STR;
				case MARKUP_SMART: return MARKUP_SMART_STR;
				default: return MARKUP_DISABLED_STR;
			}
		}

		/// <summary>
		/// Converts a given string markup result to a static int const.
		/// </summary>
		/// <param name="strval">the string value to convert</param>
		/// <returns>int status of value</returns>
		public int convertStrCodeToInt(string strval)
		{
			// ENABLE is searched before SMART, anywhere in the line, so the key prefix does not
			// matter. A line with neither word, or with only DISABLE, gives MARKUP_DISABLED.
			if (strval.IndexOf(MARKUP_ENABLED_STR) != -1)
				return MARKUP_ENABLED;
			else if (strval.IndexOf(MARKUP_SMART_STR) != -1)
				return MARKUP_SMART;
			else
				return MARKUP_DISABLED;
		}


        /// <summary>
        /// Method to get the x, y, width and height of the desktop wiki
        /// </summary>
        /// <returns>last window dimensions</returns>
        public Rectangle GetLastDimensions()
        {
            // Rectangle is a struct, so the caller gets a copy and must call SetLastDimensions to
            // change the stored value.
            return lastKnownDimensions;
        }

        
        /// <summary>
        /// Method to set the x-y location and the width-height of the main desktop wiki window.
        /// </summary>
        public void SetLastDimensions(Rectangle rect)
        {
            lastKnownDimensions = rect;
        }


        public FormWindowState GetWindowState()
        {
            // Only the maximised flag is stored, so a window saved while minimised comes back as
            // Normal.
            if (isWindowMaximised)
                return FormWindowState.Maximized;
            else
                return FormWindowState.Normal;
        }


        public void SetWindowState(FormWindowState fws)
        {
            // Minimized and Normal both clear the flag.
            if (fws.Equals(FormWindowState.Maximized))
                isWindowMaximised = true;
            else
                isWindowMaximised = false;
        }

		public bool isAutoSaveEnabled()
		{
			return enableAutosave;
		}

		public void enableAutoSave(bool en)
		{
			enableAutosave = en;
		}

		public int getAutosaveInterval()
		{
			return autosaveMinutes;
		}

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
			// Trimmed so the stored extension is the same form the constructor reads back.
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

		public TimeSpan getArchiveInterval()
		{
			return archiveInterval;
		}

		public void setArchiveInterval(TimeSpan interval)
		{
			archiveInterval = interval;
		}

		public Font GetEditViewFont()
		{
			return editviewfont;
		}

		public void SetEditViewFont(Font newfont)
		{
			editviewfont = newfont;
		}

		public bool areAutoUpdatesEnabled()
		{
			return enableAutoUpdate;
		}

		public void enableAutoUpdates(bool en)
		{
			enableAutoUpdate = en;
		}

		// returns the shortname for the given location
		public string ConvertWikiLocationToShortname(string location)
		{
			// Reverse lookup by a linear scan of the map; returns the first key found whose value
			// equals location, or the empty string when none does.
			if (wikilocationShortCodes.ContainsValue(location))
			{
                IDictionaryEnumerator d = wikilocationShortCodes.GetEnumerator();
                while (d.MoveNext())
                {
                    if (d.Value.Equals(location))
                    {
                        return d.Key.ToString();
                    }
                }
            }
            return "";
		}

		// if the shortname is not known yet, this method prompts you
		// for the location it belongs to
		public string ConvertShortnameToWikilocation(string shortname)
		{
			// A known shortname returns its location directly. An unknown one opens
			// IdentifyWikiLocationShortnameForm modally, takes its PairedLocation, stores the new
			// pairing through UpdateShortname and returns it.
			if (wikilocationShortCodes.ContainsKey(shortname))
			{
				return wikilocationShortCodes[shortname].ToString();
			}
			else
			{
				IdentifyWikiLocationShortnameForm idshortform = new IdentifyWikiLocationShortnameForm(shortname, this);
				idshortform.ShowDialog();
				string newloc = idshortform.PairedLocation;
				idshortform.Dispose();
				// If PairedLocation is null, UpdateShortname does nothing and null is returned.
				UpdateShortname(shortname,newloc);
				return newloc;
			}
		}

		// ask whether a shortname exists already
		public bool IsShortNameInUse(string shortname)
		{
			return wikilocationShortCodes.ContainsKey(shortname);
		}

		// update the hashtable to always contain the mappings you want
		// it only lets one shortname point to one location
		// if you enter a different shortname for the given location then it over-rides the old one
		
		// call it with shortname = "" to delete the shortname of the given location
		public void UpdateShortname(string shortname, string location)
		{
			if (location != null)
			{

				// Removing the old key first keeps one shortname for this location; e.g. pairing
				// "n" with Notes after "w" had it leaves only "n".
				if (wikilocationShortCodes.ContainsValue(location))
				{
					wikilocationShortCodes.Remove(ConvertWikiLocationToShortname(location));
				}
				// An empty shortname only deletes. A shortname already used for another location
				// makes Hashtable.Add throw ArgumentException, which callers can avoid by checking
				// IsShortNameInUse first.
				if (shortname.Length > 0)
				{
					wikilocationShortCodes.Add(shortname,location);
				}
			}
		}

		// right dock tab stuff
		public void SetRightDockContents(int x)
		{
			// Stored as given and written back as a plain integer in the Right dock section.
			rightDockContents = x;
		}
		public int GetRightDockContents()
		{
			return rightDockContents;
		}


	}
}
