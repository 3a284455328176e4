/*
 * Converts one wiki markup page file into HTML, either as a body fragment (parseWikiFile) or as a
 * complete document with head, stylesheet and optional creation and modification stamps
 * (parseWikiPage, which calls parseWikiFile at nesting depth zero). parseWikiFile reads the file
 * once, line by line, and never looks ahead to the next line. Its context lives in the state code
 * previousMarkupUpType, in list and blockquote depth counters and in style flags, all of which
 * carry from line to line, while a stack collects the closing tags owed by the current line.
 * Nested pages and the index, sections and backlinks macros are rendered by recursive calls up to
 * a depth limit from the preferences. Search terms are then highlighted by parseHTMLLine outside
 * of tags, and the export option switches link targets, image sources, smiley paths and the
 * stylesheet reference between viewing in place and exported HTML files.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using Windows_Mobile_Wiki;

namespace Windows_Mobile_Wiki
{
    /*
    *  Purpose:	encode wiki pages into HTML for rendering
    */

    class WikiMarkupParser
    {
        //link codes
        private const int LINK_CODE_NONE = 0;
        private const int LINK_BASIC = 1;
        private const int LINK_EXT_BASIC = 2;
        private const int LINK_NAMED_URL = 3;
        private const int LINK_EXT_NAMED_URL = 4;
        private const int LINK_NAMED_LABEL = 5;
        /// <summary>
        /// Entered instead of LINK_NAMED_LABEL when the label of a named link starts with '$', so
        /// the anchor wraps an image: "[[page][$pic.gif$]]" gives an img inside the page link, and
        /// "[[page][$pic.gif$id]]" also sets the image id.
        /// </summary>
        private const int LINK_NAMED_IMAGE = 12;
        // other detection codes
        private const int CODE_SINGLELINE = 6;
        /// <summary>
        /// Both code states start with "[|" and end with "|]": CODE_MULTILINE when "[|" is the
        /// first thing on the line (a pre element), CODE_SINGLELINE anywhere else (a code element).
        /// Neither is reset at the end of a line, so either can span several lines.
        /// </summary>
        private const int CODE_MULTILINE = 7;
        /// <summary>
        /// NO_MARKUP is "[{ ... }]", text that is HTML-escaped but not read as wiki markup;
        /// HTML_MARKUP is "[&lt; ... &gt;]", text copied into the output unchanged.
        /// </summary>
        private const int NO_MARKUP = 8;
        private const int HTML_MARKUP = 9;
        /// <summary>
        /// IMAGE_MARKUP is the source part of "[$src$]"; a '$' followed by more text switches to
        /// IMAGE_MARKUP_ID, whose text becomes the img id attribute. IMAGE_MARKUP_ID_LINKED is the
        /// same id part when the image sits inside a named link, so the anchor still has to be
        /// closed.
        /// </summary>
        private const int IMAGE_MARKUP = 10;
        private const int IMAGE_MARKUP_ID = 13;
        private const int IMAGE_MARKUP_ID_LINKED = 14;
        /// <summary>
        /// The "[^name]" state: characters are collected into the link buffer instead of the
        /// output, and the closing ']' renders that page or macro in place.
        /// </summary>
        private const int INNER_PAGE_LINK = 11;

        //Heading Markup
        private const string HTML_TAG_OPEN_H1 = "<h1><a name=\"";
        /// <summary>
        /// The open heading tags end inside the name attribute of an anchor: the parser appends the
        /// encoded heading text and then a closing quote and '&gt;', so each heading is also a jump
        /// target, and the matching close tag is pushed on the line's closing tag stack.
        /// </summary>
        public const string WIKI_TAG_H1 = "+";
        private const string HTML_TAG_OPEN_H2 = "<h2><a name=\"";
        public const string WIKI_TAG_H2 = "++";
        private const string HTML_TAG_OPEN_H3 = "<h3><a name=\"";
        public const string WIKI_TAG_H3 = "+++";
        private const string HTML_TAG_OPEN_H4 = "<h4><a name=\"";
        public const string WIKI_TAG_H4 = "++++";
        private const string HTML_TAG_OPEN_H5 = "<h5><a name=\"";
        public const string WIKI_TAG_H5 = "+++++";
        private const string HTML_TAG_OPEN_H6 = "<h6><a name=\"";
        public const string WIKI_TAG_H6 = "++++++";
        private const string HTML_TAG_CLOSE_H1 = "</a></h1>";
        private const string HTML_TAG_CLOSE_H2 = "</a></h2>";
        private const string HTML_TAG_CLOSE_H3 = "</a></h3>";
        private const string HTML_TAG_CLOSE_H4 = "</a></h4>";
        private const string HTML_TAG_CLOSE_H5 = "</a></h5>";
        private const string HTML_TAG_CLOSE_H6 = "</a></h6>";
        //paragraph markup inside divs
        private const string HTML_TAG_OPEN_PARAGRAPH = "<p>";
        /// <summary>
        /// A non-breaking space is written before every paragraph close, so even a paragraph with
        /// no text holds one character.
        /// </summary>
        private const string HTML_TAG_CLOSE_PARAGRAPH = "&nbsp;</p>";
        // Bullet Lists Markup
        public const char WIKI_TAG_BULLET = '-';
        /// <summary>
        /// '#' starts a numbered list at the start of a line, and inside a page link it starts an
        /// anchor (see the '#' case in parseWikiFile).
        /// </summary>
        private const char WIKI_TAG_NUMBER = '#';
        public const string HTML_TAG_OPEN_LISTITEM = "<li>";
        public const string HTML_TAG_CLOSE_LISTITEM = "</li>";
        public const string HTML_TAG_OPEN_BULLETS = "<ul>";
        public const string HTML_TAG_CLOSE_BULLETS = "</ul>";
        private const string HTML_TAG_OPEN_NUMBERS = "<ol>";
        private const string HTML_TAG_CLOSE_NUMBERS = "</ol>";
        /// <summary>
        /// Bullet, number and blockquote levels are found by testing the longest prefix first, so
        /// "---" matches level 3 rather than level 1; six is the deepest level, and a seventh
        /// marker character is left for the character loop.
        /// </summary>
        public const string WIKI_TAG_BULLET2 = "--";
        public const string WIKI_TAG_BULLET3 = "---";
        public const string WIKI_TAG_BULLET4 = "----";
        public const string WIKI_TAG_BULLET5 = "-----";
        public const string WIKI_TAG_BULLET6 = "------";
        private const string WIKI_TAG_NUMBER2 = "##";
        private const string WIKI_TAG_NUMBER3 = "###";
        private const string WIKI_TAG_NUMBER4 = "####";
        private const string WIKI_TAG_NUMBER5 = "#####";
        private const string WIKI_TAG_NUMBER6 = "######";
        // Link Markup
        private const string HTML_TAG_OPEN_PAGELINK = "<a class=\"internal\" href=\"wikipage.htm?id=";
        /// <summary>
        /// Used instead of HTML_TAG_OPEN_PAGELINK when exporting, so the href holds the page name
        /// itself; parseWikiFile adds ".htm" when it closes the href.
        /// </summary>
        public const string HTML_TAG_OPEN_PAGELINK_EXP = "<a class=\"internal\" href=\"";
        private const string HTML_TAG_OPEN_EXTERNALLINK = "<a class=\"external\" href=";
        public const string HTML_TAG_CLOSE_LINK = "</a>";
        private const string HTML_TAG_CLOSE_EXTERNALLINK = "\" target=\"_blank\">";
        // Char Styles Markup
        private const char WIKI_TAG_BOLD = '*';
        private const string HTML_TAG_OPEN_BOLD = "<strong>";
        private const string HTML_TAG_CLOSE_BOLD = "</strong>";
        private const char WIKI_TAG_UNDERLINE = '_';
        private const string HTML_TAG_OPEN_UNDERLINE = "<u>";
        private const string HTML_TAG_CLOSE_UNDERLINE = "</u>";
        private const char WIKI_TAG_ITALICS = '=';
        private const string HTML_TAG_OPEN_ITALICS = "<em>";
        private const string HTML_TAG_CLOSE_ITALICS = "</em>";
        /// <summary>
        /// Same character as WIKI_TAG_BULLET. When line-start markup is read, leading dashes are
        /// consumed as a bullet level before the character loop, so the strikethrough case sees
        /// only the dashes after them.
        /// </summary>
        private const char WIKI_TAG_STRIKE = '-';
        private const string HTML_TAG_OPEN_STRIKE = "<strike>";
        private const string HTML_TAG_CLOSE_STRIKE = "</strike>";
        // Horizontal Line
        private const string WIKI_TAG_HORIZONTALLINE = "___";
        /// <summary>
        /// Written alone for a line starting with "___"; the rest of that line is dropped.
        /// </summary>
        private const string HTML_TAG_HORIZONTALLINE = "<hr>";
        // Block Quotes
        private const char WIKI_TAG_BLOCKQUOTE = '>';
        private const string WIKI_TAG_BLOCKQUOTE2 = ">>";
        private const string WIKI_TAG_BLOCKQUOTE3 = ">>>";
        private const string WIKI_TAG_BLOCKQUOTE4 = ">>>>";
        private const string WIKI_TAG_BLOCKQUOTE5 = ">>>>>";
        private const string WIKI_TAG_BLOCKQUOTE6 = ">>>>>>";
        private const string HTML_TAG_OPEN_BLOCKQUOTE = "<blockquote>";
        private const string HTML_TAG_CLOSE_BLOCKQUOTE = "</blockquote>";
        // Tables
        private const char WIKI_TAG_TABLE = '|';
        /// <summary>
        /// A table is opened by the first line that starts with a single '|' and closed by an empty
        /// line, by a line not starting with '|', or after the last line of the page.
        /// </summary>
        private const string HTML_TAG_OPEN_TABLE = "<table border=1>";
        private const string HTML_TAG_CLOSE_TABLE = "</table>";
        /// <summary>
        /// Written for each further single '|' inside a row, so "|a|b" becomes one row with cells a
        /// and b; the last cell and row closes come from the closing tag stack at the end of the
        /// line.
        /// </summary>
        private const string HTML_TAG_TABLECELLDIV = "</td><td>";
        private const string HTML_TAG_OPEN_TABLEROW = "<tr>";
        private const string HTML_TAG_CLOSE_TABLEROW = "</tr>";
        private const string HTML_TAG_OPEN_TABLECELL = "<td>";
        private const string HTML_TAG_CLOSE_TABLECELL = "</td>";
        // Preformatted
        private const string HTML_TAG_OPEN_CODE = "<code>";
        private const string HTML_TAG_CLOSE_CODE = "</code>";
        private const string HTML_TAG_OPEN_PRE = "<pre>";
        private const string HTML_TAG_CLOSE_PRE = "</pre>";
        // New line
        private const string HTML_TAG_NEWLINE = "<br>";
        // Hyperlinked Graphic
        private const string HTML_TAG_OPEN_IMG = "<img src=\"";
        /// <summary>
        /// Closes the src or id attribute quote and the img tag.
        /// </summary>
        private const string HTML_TAG_CLOSE_IMG = "\">";
        /// <summary>
        /// Ends the src value and opens an id attribute; written when an image source is followed
        /// by '$' and more text.
        /// </summary>
        private const string HTML_TAG_IMG_STYLE = "\" id=\"";
        // Search Term Highlighting
        private const string HTML_TAG_OPEN_SEARCHTERM = "<span class=\"searchresult\">";
        /// <summary>
        /// parseHTMLLine wraps every match of a search term in this span, keeping the matched text
        /// as found.
        /// </summary>
        private const string HTML_TAG_CLOSE_SEARCHTERM = "</span>";
        // Inner Page Link
        private const string HTML_TAG_OPEN_INNERPAGE = "<div class=\"inner\">";
        private const string HTML_TAG_CLOSE_INNERPAGE = "</div>";
        /// <summary>
        /// A nested page that cannot be read is shown as its own markup, "[^name]", inside this
        /// span.
        /// </summary>
        private const string HTML_TAG_OPEN_MISSINGINNERPAGE = "<span class=\"missinginner\">[^";
        private const string HTML_TAG_CLOSE_MISSINGINNERPAGE = "]</span>";
        // Whitespace
        private const char WHITESPACE = ' ';
        private const string STR_WHITESPACE = " ";
        private const string HTML_CODE_WHITESPACE = "&nbsp;";
        // Anchor tag
        private const string HTML_TAG_CLOSE_ANCHOR = "\">";
        // Smileys
        public const string SMILEY_DIR = "smileys";
        /// <summary>
        /// A smiley is ':' followed by a face character, optionally with '-' as a nose between
        /// them, so both ":)" and ":-)" draw happy.gif.
        /// </summary>
        private const char SMILEY_OPEN = ':';
        private const char SMILEY_NOSE = '-';
        //happy
        public const string SMILEY_FILE_HAPPY = "happy.gif";
        private const char SMILEY_HAPPY = ')';
        //sad
        public const string SMILEY_FILE_SAD = "sad.gif";
        private const char SMILEY_SAD = '(';
        //shocked
        public const string SMILEY_FILE_SHOCK = "shock.gif";
        private const char SMILEY_SHOCK = 'O';
        //grin
        public const string SMILEY_FILE_GRIN = "grin.gif";
        private const char SMILEY_GRIN = 'D';
        //tongue
        public const string SMILEY_FILE_TONGUE = "tongue.gif";
        private const char SMILEY_TONGUE = 'P';
        //Convert '%' to this format when exporting
        private const string URI_ENCODE_PERCENT = "%25";
        /// <summary>
        /// When exporting, EncodeCharForFileName replaces a leading URI_ENCODED with
        /// URI_ENCODE_PERCENT, so an escaped space "%20" is written as "%2520".
        /// </summary>
        private const char URI_ENCODED = '%';
        // Page metadata
        private const string PAGECREATED = "Page created: ";
        private const string PAGEMODIFIED = "Page last modified: ";
        // Invalid chars for page names
        public static char[] INVALID_PAGENAME_CHARS = { '\\', '\"', '#' };
        // Macros
        public const string MACRO_INDEX = "%INDEX%";
        /// <summary>
        /// A nested page link whose name equals one of these macro strings, such as "[^%INDEX%]",
        /// renders generated markup instead of a page file.
        /// </summary>
        public const string MACRO_SECTIONS = "%SECTIONS%";
        public const string MACRO_BACKLINKS = "%BACKLINKS%";
        // Export options
        public const int EXPORT_OFF = 0;
        public const int EXPORT_SINGLEPAGE = 1;
        public const int EXPORT_WHOLEWIKI = 2;


        /*
        * Purpose: given a wiki page as a path, generate the HTML body for that page.
        * @param wikiPagePath The path to the page to be parsed.
        * @param nestlevel The current depth of nested page inclusion.
        * @return HTML body, or null if the page does not exist.
        */
        public static StringBuilder parseWikiFile(String wikiPagePath, PreferencesStore prefs, IWikiCode pcs, int cursorLocation, String[] searchStrings, int exportPage, int nestlevel)
        {
            // Holds the current line; after the empty-line check it is extended with one trailing
            // space.
            String temp = null;
            char ch;
            // Read once per call and passed to IsStyleToggle, which then ignores style markers
            // inside link targets.
            bool ignoreMarkupInLinks = prefs.ignoreMarkupInLinks();

            //Stringbuilder to hold composite body of HTML page (the part of the final output that will appear between the <body></body> tags)
            StringBuilder body = new StringBuilder();

            //Holds contents of a twiki superlink 
            StringBuilder outterLink = new StringBuilder();

            //This holds the HTML close tags I need to draw for one line of Wiki Markup (e.g. "</td></tr>")
            Stack<string> closingTags = new Stack<string>();

            //the bold, italic, underline, strikethrough flags
            bool boldEnabled = false;
            // The style flags are not reset per line, so a bold, italic, underline or strike
            // opened on one line stays open until its marker appears again, possibly several lines
            // later; anything still open is closed after the last line.
            bool italicEnabled = false;
            bool underlineEnabled = false;
            bool strikethroughEnabled = false;

            //whether the current line is a heading
            bool headingDetected = false;

            //whether a table is currently open
            bool tableEnabled = false;

            //whether an exportable page link to is embedded (use .htm extension)
            bool exportablePage = false;

            //some misc flags
            int previousMarkupUpType = LINK_CODE_NONE; //the markup type for the previous wiki line
            // Depths currently open: the list counters count ul and ol tags, the blockquote
            // counter blockquote tags. Each is compared with the level of the next marked line to
            // decide how many tags to open or close, and is set to zero whenever all its tags are
            // closed.
            int numBulletsToDraw = 0; //the current number of bullets drawn
            int numNumbersToDraw = 0; //the current number of numbers drawn
            int numBlockquotesToDraw = 0; //the current number of blockquotes drawn

            // A missing file gives null; for nested pages the caller shows the missinginner span
            // in that case.
            if (!File.Exists(wikiPagePath))
            {
                return null;
            }

            WikiCommonServices wcs = WikiCommonServices.getWCS();

            //for calculating cursor position
            int currentLineWithNewlineLength = 0;
            // Each line is counted as its length plus the length of pcs.getNewline(), so the
            // running total is the character offset where the next line begins.
            int newlineLength = pcs.getNewline().Length;

            //Read the contents of this wiki file line by line.  Process the contents of each line one-by-one
            //(this function doesn't look ahead or back at wiki markup; context is calculated by examining
            //the markup on each line) and convert each string into HTML.
            StreamReader pageFile = wcs.GetPageReader(wikiPagePath);
            while ((temp = pageFile.ReadLine()) != null)
            {
                // cursorLocation -1 turns the anchor off. Otherwise, once the cursor lies before
                // the offset where this line begins, that is inside the previous line or its
                // newline, an anchor named by wcs.GetUniqueEditIdentifier() is written before this
                // line and the check is switched off. Example: with a two-character newline and a
                // first line "abc", the total is 5 when the second line is read, so a cursor at 4
                // places the anchor before the second line.
                if (cursorLocation != -1)
                {
                    if (cursorLocation < currentLineWithNewlineLength)
                    {
                        body.Append("<a name=\"" + wcs.GetUniqueEditIdentifier() + "\"></a>");
                        cursorLocation = -1;
                    }
                    else
                    {
                        currentLineWithNewlineLength += temp.Length + newlineLength;
                    }
                }
                // Index of the next character to convert; line-start markup moves it past its
                // marker characters before the character loop starts.
                int j = 0;
                // Reset per line, so only a line that begins with '+' is treated as a heading and
                // kept out of a paragraph.
                headingDetected = false;
                //in case an image was left open on the previous line, wrap up the tag
                switch (previousMarkupUpType)
                {
                    // An image state still set when a new line starts is closed with a quote and
                    // '>' and the parser returns to plain text, so an image never continues across
                    // lines.
                    case IMAGE_MARKUP_ID_LINKED:
                    case IMAGE_MARKUP_ID:
                    case IMAGE_MARKUP:
                        previousMarkupUpType = LINK_CODE_NONE;
                        body.Append("\">");
                        break;
                }

                //generate newline, if empty line detected.
                if (temp.Length == 0)
                {
                    // An empty line is handled by the first rule that applies: inside code or raw
                    // HTML it becomes a literal newline so blank lines survive in the block;
                    // otherwise it ends an open table; otherwise it closes every open list and
                    // blockquote; otherwise it becomes a line break.
                    if (previousMarkupUpType == CODE_SINGLELINE || previousMarkupUpType == CODE_MULTILINE || previousMarkupUpType == HTML_MARKUP)
                    {
                        body.Append(pcs.getNewline());
                    }
                    //must have been table markup
                    else if (tableEnabled)
                    {
                        body.Append(HTML_TAG_CLOSE_TABLE);
                        body.Append(HTML_TAG_NEWLINE);
                        tableEnabled = false;
                    }
                    else if (numBulletsToDraw > 0 || numNumbersToDraw > 0 || numBlockquotesToDraw > 0)
                    {

                        for (int current = 0; current < numBulletsToDraw; current++)
                        {
                            body.Append(HTML_TAG_CLOSE_BULLETS);
                        }
                        numBulletsToDraw = 0;

                        for (int current = 0; current < numNumbersToDraw; current++)
                        {
                            body.Append(HTML_TAG_CLOSE_NUMBERS);
                        }
                        numNumbersToDraw = 0;

                        for (int current = 0; current < numBlockquotesToDraw; current++)
                        {
                            body.Append(HTML_TAG_CLOSE_BLOCKQUOTE);
                        }
                        numBlockquotesToDraw = 0;
                    }
                    else
                    {
                        body.Append(HTML_TAG_NEWLINE);
                    }
                    // Empty lines skip the rest of the per-line work, including the closing tag
                    // stack and the trailing newline.
                    continue;
                }

                // The extra space is a sentinel: most look-aheads below read temp[j + 1] without a
                // bounds check, and for the last real character that now reads the space. It also
                // gives a style marker at the end of a line the following whitespace that the
                // smart rule in IsStyleToggle needs, and it is written to the output like any
                // other character.
                temp = temp + ' ';
                //a line that doesn't start with table markup ends the table
                if (tableEnabled && temp[0] != WIKI_TAG_TABLE)
                {
                    // A table only continues over lines starting with '|'; its close is written
                    // before any markup of this line.
                    body.Append(HTML_TAG_CLOSE_TABLE);
                    tableEnabled = false;
                }

                //Close lists and block quotes that don't continue on this line (not inside preformatted, unformatted or HTML text)
                switch (previousMarkupUpType)
                {
                    // Inside code, unformatted text, raw HTML and images, leading characters are
                    // content, so open lists and blockquotes are left alone; in every other state
                    // they are closed unless this line continues them.
                    case CODE_MULTILINE:
                    case NO_MARKUP:
                    case HTML_MARKUP:
                    case IMAGE_MARKUP:
                    case IMAGE_MARKUP_ID:
                    case IMAGE_MARKUP_ID_LINKED:
                        break;
                    default:
                        if (temp[0] != WIKI_TAG_BULLET)
                        {
                            for (int currentListLevel = 0; currentListLevel < numBulletsToDraw; currentListLevel++)
                            {
                                body.Append(HTML_TAG_CLOSE_BULLETS);
                            }
                            numBulletsToDraw = 0;
                        }

                        // A line starting with '-' keeps numbered lists open too, so bullets can
                        // be nested inside a numbered list, whereas a '#' line closes all bullets.
                        if (temp[0] != WIKI_TAG_NUMBER && temp[0] != WIKI_TAG_BULLET)
                        {
                            for (int currentListLevel = 0; currentListLevel < numNumbersToDraw; currentListLevel++)
                            {
                                body.Append(HTML_TAG_CLOSE_NUMBERS);
                            }
                            numNumbersToDraw = 0;
                        }

                        if (temp[0] != WIKI_TAG_BLOCKQUOTE)
                        {
                            for (int currentListLevel = 0; currentListLevel < numBlockquotesToDraw; currentListLevel++)
                            {
                                body.Append(HTML_TAG_CLOSE_BLOCKQUOTE);
                            }
                            numBlockquotesToDraw = 0;
                        }
                        break;
                }

                //Detect the markup that may only appear at the beginning of a line
                switch (previousMarkupUpType)
                {
                    // Headings, lists, table rows, blockquotes and horizontal rules are recognised
                    // only at character zero and only outside the block states listed here; in
                    // those states a leading '+', '-', '#', '|', '>' or '_' is not read as
                    // line-start markup.
                    case CODE_MULTILINE:
                    case NO_MARKUP:
                    case HTML_MARKUP:
                    case IMAGE_MARKUP:
                    case IMAGE_MARKUP_ID:
                    case IMAGE_MARKUP_ID_LINKED:
                        break;
                    default:
                        switch (temp[0])
                        {
                            // The heading level is the count of leading '+', with seven or more
                            // counted as six. The rest of the line, trimmed and encoded by
                            // EncodeCharForFileName, becomes the anchor name, and the character
                            // loop writes the same text again as the visible heading. Example:
                            // "++Intro" gives an h2 with an anchor named "Intro" and the text
                            // "Intro " including the sentinel space.
                            case '+': //detect heading
                                headingDetected = true;
                                if (temp.StartsWith(WIKI_TAG_H6))
                                {
                                    body.Append(HTML_TAG_OPEN_H6);
                                    body.Append(EncodeCharForFileName(temp.Substring(6).Trim(), exportPage));
                                    j += 6;
                                    body.Append("\">");
                                    closingTags.Push(HTML_TAG_CLOSE_H6);
                                }
                                else if (temp.StartsWith(WIKI_TAG_H5))
                                {
                                    body.Append(HTML_TAG_OPEN_H5);
                                    body.Append(EncodeCharForFileName(temp.Substring(5).Trim(), exportPage));
                                    j += 5;
                                    body.Append("\">");
                                    closingTags.Push(HTML_TAG_CLOSE_H5);
                                }
                                else if (temp.StartsWith(WIKI_TAG_H4))
                                {
                                    body.Append(HTML_TAG_OPEN_H4);
                                    body.Append(EncodeCharForFileName(temp.Substring(4).Trim(), exportPage));
                                    j += 4;
                                    body.Append("\">");
                                    closingTags.Push(HTML_TAG_CLOSE_H4);
                                }
                                else if (temp.StartsWith(WIKI_TAG_H3))
                                {
                                    body.Append(HTML_TAG_OPEN_H3);
                                    body.Append(EncodeCharForFileName(temp.Substring(3).Trim(), exportPage));
                                    j += 3;
                                    body.Append("\">");
                                    closingTags.Push(HTML_TAG_CLOSE_H3);
                                }
                                else if (temp.StartsWith(WIKI_TAG_H2))
                                {
                                    body.Append(HTML_TAG_OPEN_H2);
                                    body.Append(EncodeCharForFileName(temp.Substring(2).Trim(), exportPage));
                                    j += 2;
                                    body.Append("\">");
                                    closingTags.Push(HTML_TAG_CLOSE_H2);
                                }
                                else
                                {
                                    body.Append(HTML_TAG_OPEN_H1);
                                    body.Append(EncodeCharForFileName(temp.Substring(1).Trim(), exportPage));
                                    j += 1;
                                    body.Append("\">");
                                    closingTags.Push(HTML_TAG_CLOSE_H1);
                                }
                                break;
                            // The bullet level is compared with the depth already open: a deeper
                            // line opens the missing ul tags and a shallower one closes the
                            // surplus. Example: with one list open, "---item" opens two more ul
                            // tags and sets the depth to 3, and a following "-item" closes two of
                            // them.
                            case WIKI_TAG_BULLET: //detect bullet list
                                {
                                    int bulletLevel = 1;
                                    if (temp.StartsWith(WIKI_TAG_BULLET6))
                                    {
                                        bulletLevel = 6;
                                    }
                                    else if (temp.StartsWith(WIKI_TAG_BULLET5))
                                    {
                                        bulletLevel = 5;
                                    }
                                    else if (temp.StartsWith(WIKI_TAG_BULLET4))
                                    {
                                        bulletLevel = 4;
                                    }
                                    else if (temp.StartsWith(WIKI_TAG_BULLET3))
                                    {
                                        bulletLevel = 3;
                                    }
                                    else if (temp.StartsWith(WIKI_TAG_BULLET2))
                                    {
                                        bulletLevel = 2;
                                    }

                                    int listLevelsToDraw = bulletLevel - numBulletsToDraw;
                                    if (listLevelsToDraw < 0)
                                    {
                                        // Counts down from zero to the negative difference, so it
                                        // runs once per level to close.
                                        for (int current = 0; current > listLevelsToDraw; current--)
                                        {
                                            body.Append(HTML_TAG_CLOSE_BULLETS);
                                        }
                                    }
                                    else if (listLevelsToDraw > 0)
                                    {
                                        for (int current = 0; current < listLevelsToDraw; current++)
                                        {
                                            body.Append(HTML_TAG_OPEN_BULLETS);
                                        }
                                    }
                                    body.Append(HTML_TAG_OPEN_LISTITEM);
                                    j += bulletLevel;

                                    numBulletsToDraw = bulletLevel;
                                }
                                break;
                            // Same level handling as the bullet case, using ol tags and the
                            // numbered-list depth.
                            case WIKI_TAG_NUMBER: //detect numbered list
                                {
                                    int numberLevel = 1;
                                    if (temp.StartsWith(WIKI_TAG_NUMBER6))
                                    {
                                        numberLevel = 6;
                                    }
                                    else if (temp.StartsWith(WIKI_TAG_NUMBER5))
                                    {
                                        numberLevel = 5;
                                    }
                                    else if (temp.StartsWith(WIKI_TAG_NUMBER4))
                                    {
                                        numberLevel = 4;
                                    }
                                    else if (temp.StartsWith(WIKI_TAG_NUMBER3))
                                    {
                                        numberLevel = 3;
                                    }
                                    else if (temp.StartsWith(WIKI_TAG_NUMBER2))
                                    {
                                        numberLevel = 2;
                                    }

                                    int listLevelsToDraw = numberLevel - numNumbersToDraw;
                                    if (listLevelsToDraw < 0)
                                    {
                                        for (int current = 0; current > listLevelsToDraw; current--)
                                        {
                                            body.Append(HTML_TAG_CLOSE_NUMBERS);
                                        }
                                    }
                                    else if (listLevelsToDraw > 0)
                                    {
                                        for (int current = 0; current < listLevelsToDraw; current++)
                                        {
                                            body.Append(HTML_TAG_OPEN_NUMBERS);
                                        }
                                    }
                                    body.Append(HTML_TAG_OPEN_LISTITEM);
                                    j += numberLevel;

                                    numNumbersToDraw = numberLevel;
                                }
                                break;
                            // A line starting with "||" or "|]" is not a table row; both are left
                            // for the character loop, where "|]" ends preformatted code and "||"
                            // is printed as text.
                            case WIKI_TAG_TABLE: //detect table
                                if (temp[1] == WIKI_TAG_TABLE || temp[1] == ']')
                                {
                                    break;
                                }

                                // Further rows of an open table only add a row and a cell. The
                                // close tags are pushed row first and cell second, so the stack
                                // pops them as cell then row at the end of the line.
                                if (tableEnabled)
                                {
                                    body.Append(HTML_TAG_OPEN_TABLEROW);
                                    body.Append(HTML_TAG_OPEN_TABLECELL);
                                    closingTags.Push(HTML_TAG_CLOSE_TABLEROW);
                                    closingTags.Push(HTML_TAG_CLOSE_TABLECELL);
                                    j++;
                                    break;
                                }
                                tableEnabled = true;
                                body.Append(HTML_TAG_OPEN_TABLE);
                                body.Append(HTML_TAG_OPEN_TABLEROW);
                                body.Append(HTML_TAG_OPEN_TABLECELL);
                                closingTags.Push(HTML_TAG_CLOSE_TABLEROW);
                                closingTags.Push(HTML_TAG_CLOSE_TABLECELL);
                                j++;
                                break;
                            // Blockquote depth follows the same rule as lists: the difference
                            // between the marker count and the depth already drawn is opened or
                            // closed. Unlike list lines, a blockquote line is still wrapped in a
                            // paragraph below.
                            case WIKI_TAG_BLOCKQUOTE: //detect block quote
                                {
                                    int blockquoteLevel = 1;
                                    if (temp.StartsWith(WIKI_TAG_BLOCKQUOTE6))
                                    {
                                        blockquoteLevel = 6;
                                    }
                                    else if (temp.StartsWith(WIKI_TAG_BLOCKQUOTE5))
                                    {
                                        blockquoteLevel = 5;
                                    }
                                    else if (temp.StartsWith(WIKI_TAG_BLOCKQUOTE4))
                                    {
                                        blockquoteLevel = 4;
                                    }
                                    else if (temp.StartsWith(WIKI_TAG_BLOCKQUOTE3))
                                    {
                                        blockquoteLevel = 3;
                                    }
                                    else if (temp.StartsWith(WIKI_TAG_BLOCKQUOTE2))
                                    {
                                        blockquoteLevel = 2;
                                    }

                                    if (numBlockquotesToDraw < blockquoteLevel)
                                    {
                                        for (int current = 0; current < (blockquoteLevel - numBlockquotesToDraw); current++)
                                        {
                                            body.Append(HTML_TAG_OPEN_BLOCKQUOTE);
                                        }
                                        numBlockquotesToDraw = blockquoteLevel;
                                    }
                                    else if (numBlockquotesToDraw > blockquoteLevel)
                                    {
                                        for (int current = 0; current < (numBlockquotesToDraw - blockquoteLevel); current++)
                                        {
                                            body.Append(HTML_TAG_CLOSE_BLOCKQUOTE);
                                        }
                                        numBlockquotesToDraw = blockquoteLevel;
                                    }

                                    j += blockquoteLevel;
                                }
                                break;
                            // A line starting with "___" becomes a horizontal rule; a shorter run
                            // of '_' falls through to the character loop, where it may toggle
                            // underline.
                            case WIKI_TAG_UNDERLINE: //detect horizontal line
                                if (temp.StartsWith(WIKI_TAG_HORIZONTALLINE))
                                {
                                    body.Append(HTML_TAG_HORIZONTALLINE);
                                    // Skips the paragraph, the character loop, the closing tag
                                    // stack and the trailing newline for this line.
                                    continue;
                                }
                                break;
                        }
                        break;
                }

                //wrap plain text lines in a paragraph
                if (!tableEnabled && !headingDetected && previousMarkupUpType != CODE_MULTILINE &&
                    previousMarkupUpType != CODE_SINGLELINE && previousMarkupUpType != HTML_MARKUP &&
                    numBulletsToDraw == 0 && numNumbersToDraw == 0)
                {
                    // Plain lines, blockquote lines and lines inside unformatted text or images
                    // get a paragraph; headings, table rows, list lines and lines in code or raw
                    // HTML blocks do not.
                    body.Append(HTML_TAG_OPEN_PARAGRAPH);
                    //hack for empty blockquote testcase
                    if (temp.StartsWith(">") && temp.Trim().Length <= 1)
                    {
                        body.Append(HTML_CODE_WHITESPACE);
                    }
                    closingTags.Push(HTML_TAG_CLOSE_PARAGRAPH);
                }

                //start reading chars in for a single twiki line and convert them into HTML
                while (j < temp.Length)
                {
                    // Each case reads ch and may look at the following characters; a case that
                    // consumes more than one character advances j itself, and the shared j++ at
                    // the end of the loop moves past the last character consumed.
                    ch = temp[j];
                    // Set by any case that decides the character is content; the block after the
                    // switch then writes it in the way the current state requires.
                    bool printChar = false;
                    bool doStyleOutput;
                    switch (ch)
                    {
                        // A style marker acts only outside the suppressed states and when
                        // IsStyleToggle allows it; otherwise it is printed. A doubled marker
                        // writes one literal marker and skips the second, so "**" shows as "*". A
                        // single marker closes the style if its flag is set and opens it
                        // otherwise.
                        case WIKI_TAG_BOLD: //detect bold markup
                            doStyleOutput = !IsStyleSuppressed(previousMarkupUpType) &&
                                IsStyleToggle(prefs.isBoldEnabled(), boldEnabled, temp, j, previousMarkupUpType, ignoreMarkupInLinks);
                            if (!doStyleOutput)
                            {
                                printChar = true;
                                break;
                            }
                            if (temp[j + 1] == WIKI_TAG_BOLD)
                            {
                                body.Append(WIKI_TAG_BOLD);
                                //append a second * here so it will show up in external links
                                if (previousMarkupUpType == LINK_BASIC || previousMarkupUpType == LINK_EXT_BASIC)
                                {
                                    // In a basic link the output holds the href while the link
                                    // buffer holds the visible text, so the literal marker goes
                                    // into both.
                                    outterLink.Append(WIKI_TAG_BOLD);
                                }
                                j++;
                            }
                            else if (boldEnabled)
                            {
                                body.Append(HTML_TAG_CLOSE_BOLD);
                                boldEnabled = false;
                            }
                            else
                            {
                                body.Append(HTML_TAG_OPEN_BOLD);
                                boldEnabled = true;
                            }
                            break;
                        case WIKI_TAG_STRIKE: //detect strikethrough markup
                            // Strikethrough is never applied inside the image part of a named
                            // link, whatever the link preference says, so dashes in such an image
                            // file name stay as written.
                            doStyleOutput = previousMarkupUpType != LINK_NAMED_IMAGE && !IsStyleSuppressed(previousMarkupUpType) &&
                                IsStyleToggle(prefs.isStrikeEnabled(), strikethroughEnabled, temp, j, previousMarkupUpType, ignoreMarkupInLinks);
                            if (!doStyleOutput)
                            {
                                printChar = true;
                                break;
                            }
                            if (temp[j + 1] == WIKI_TAG_STRIKE)
                            {
                                body.Append(WIKI_TAG_STRIKE);
                                //append a second - here so it will show up in external links
                                if (previousMarkupUpType == LINK_BASIC || previousMarkupUpType == LINK_EXT_BASIC)
                                {
                                    outterLink.Append(WIKI_TAG_STRIKE);
                                }
                                j++;
                            }
                            else if (strikethroughEnabled)
                            {
                                body.Append(HTML_TAG_CLOSE_STRIKE);
                                strikethroughEnabled = false;
                            }
                            else
                            {
                                body.Append(HTML_TAG_OPEN_STRIKE);
                                strikethroughEnabled = true;
                            }
                            break;
                        // Underline and italics follow the same toggle, doubling and link rules as
                        // bold.
                        case WIKI_TAG_UNDERLINE: //detect underline markup
                            doStyleOutput = !IsStyleSuppressed(previousMarkupUpType) &&
                                IsStyleToggle(prefs.isUnderlineEnabled(), underlineEnabled, temp, j, previousMarkupUpType, ignoreMarkupInLinks);
                            if (!doStyleOutput)
                            {
                                printChar = true;
                                break;
                            }
                            if (temp[j + 1] == WIKI_TAG_UNDERLINE)
                            {
                                body.Append(WIKI_TAG_UNDERLINE);
                                //append a second _ here so it will show up in external links
                                if (previousMarkupUpType == LINK_BASIC || previousMarkupUpType == LINK_EXT_BASIC)
                                {
                                    outterLink.Append(WIKI_TAG_UNDERLINE);
                                }
                                j++;
                            }
                            else if (underlineEnabled)
                            {
                                body.Append(HTML_TAG_CLOSE_UNDERLINE);
                                underlineEnabled = false;
                            }
                            else
                            {
                                body.Append(HTML_TAG_OPEN_UNDERLINE);
                                underlineEnabled = true;
                            }
                            break;
                        case WIKI_TAG_ITALICS: //detect italics markup
                            doStyleOutput = !IsStyleSuppressed(previousMarkupUpType) &&
                                IsStyleToggle(prefs.isItalicEnabled(), italicEnabled, temp, j, previousMarkupUpType, ignoreMarkupInLinks);
                            if (!doStyleOutput)
                            {
                                printChar = true;
                                break;
                            }
                            if (temp[j + 1] == WIKI_TAG_ITALICS)
                            {
                                body.Append(WIKI_TAG_ITALICS);
                                //append a second = here so it will show up in external links
                                if (previousMarkupUpType == LINK_BASIC || previousMarkupUpType == LINK_EXT_BASIC)
                                {
                                    outterLink.Append(WIKI_TAG_ITALICS);
                                }
                                j++;
                            }
                            else if (italicEnabled)
                            {
                                body.Append(HTML_TAG_CLOSE_ITALICS);
                                italicEnabled = false;
                            }
                            else
                            {
                                body.Append(HTML_TAG_OPEN_ITALICS);
                                italicEnabled = true;
                            }
                            break;
                        // Smileys are drawn only in plain text and only when enabled; in any link,
                        // code or other block the ':' is content.
                        case SMILEY_OPEN: //detect smiley markup
                            if (!prefs.areSmileysEnabled() || previousMarkupUpType != LINK_CODE_NONE)
                            {
                                printChar = true;
                                break;
                            }
                            // ":)" draws at once and skips the face; the nose form is only tested
                            // when the next character is '-', and that short-circuit keeps temp[j
                            // + 2] from being read past the sentinel.
                            if (IsSmileyFace(temp[j + 1]))
                            {
                                DrawSmiley(body, temp[j + 1], pcs, exportPage);
                                j++;
                            }
                            else if (temp[j + 1] == SMILEY_NOSE && IsSmileyFace(temp[j + 2])) //new-school with a nose?
                            {
                                DrawSmiley(body, temp[j + 2], pcs, exportPage);
                                j += 2;
                            }
                            else
                            {
                                printChar = true;
                            }
                            break;
                        // In plain text '[' opens markup chosen by the next character. Inside a
                        // link target it goes into both the href and the link buffer, inside a
                        // named label only into the output, inside nested page names and
                        // named-link images it is dropped, and in all other states it is printed.
                        case '[': //detect opening markup
                            switch (previousMarkupUpType)
                            {
                                case LINK_CODE_NONE:
                                    // A fresh link buffer per markup, so text collected for one
                                    // link never carries into the next.
                                    outterLink = new StringBuilder();
                                    switch (temp[j + 1])
                                    {
                                        // "[$" starts an image. When viewing in place the source
                                        // becomes an absolute file URL into the wiki directory;
                                        // when exporting it stays relative.
                                        case '$': //just an image by name
                                            previousMarkupUpType = IMAGE_MARKUP;
                                            body.Append(HTML_TAG_OPEN_IMG);
                                            if (exportPage == EXPORT_OFF)
                                            {
                                                body.Append("file:///");
                                                AppendWikiDirPath(body, wcs);
                                            }
                                            // Moves j onto the character after '[', and the loop's
                                            // own j++ then moves past it, so both marker
                                            // characters are consumed.
                                            j++;
                                            break;
                                        // The "[<" opener consumes the '<', so raw HTML is written
                                        // as "[<<b>x</b>>]": the inner "<b>x</b>" is copied
                                        // unchanged and ">]" ends the block.
                                        case '<': //raw HTML
                                            previousMarkupUpType = HTML_MARKUP;
                                            j++;
                                            break;
                                        case '{': //no wiki markup
                                            previousMarkupUpType = NO_MARKUP;
                                            j++;
                                            break;
                                        // "[|" as the first thing on the line opens a pre block;
                                        // anywhere else it opens an inline code element.
                                        case '|': //preformatted code
                                            if (j == 0)
                                            {
                                                previousMarkupUpType = CODE_MULTILINE;
                                                body.Append(HTML_TAG_OPEN_PRE);
                                            }
                                            else
                                            {
                                                previousMarkupUpType = CODE_SINGLELINE;
                                                body.Append(HTML_TAG_OPEN_CODE);
                                            }
                                            j++;
                                            break;
                                        // Below the depth limit "[^" starts a nested page name. At
                                        // the limit the '[' is printed and the rest follows as
                                        // plain text, which also stops pages that include each
                                        // other from recursing without end.
                                        case '^': //nested page or macro
                                            if (nestlevel >= prefs.getNestLevel())
                                            {
                                                printChar = true;
                                                break;
                                            }
                                            previousMarkupUpType = INNER_PAGE_LINK;
                                            outterLink = new StringBuilder();
                                            j++;
                                            break;
                                        // "[[" starts a named link "[[target][label]]". A known
                                        // scheme right after "[[" makes it external, with the
                                        // scheme written into the href; anything else is a wiki
                                        // page name. Scheme matching is case-sensitive because
                                        // IsTokenAt compares ordinally.
                                        case '[': //named link
                                            if (IsTokenAt(temp, j + 2, "http://"))
                                            {
                                                previousMarkupUpType = LINK_EXT_NAMED_URL;
                                                body.Append(HTML_TAG_OPEN_EXTERNALLINK);
                                                body.Append("\"http://");
                                                j += 8;
                                            }
                                            else if (IsTokenAt(temp, j + 2, "https://"))
                                            {
                                                previousMarkupUpType = LINK_EXT_NAMED_URL;
                                                body.Append(HTML_TAG_OPEN_EXTERNALLINK);
                                                body.Append("\"https://");
                                                j += 9;
                                            }
                                            else if (IsTokenAt(temp, j + 2, "file:///"))
                                            {
                                                previousMarkupUpType = LINK_EXT_NAMED_URL;
                                                body.Append(HTML_TAG_OPEN_EXTERNALLINK);
                                                body.Append("\"file:///");
                                                if (temp[j + 10] == '$')
                                                {
                                                    AppendWikiDirPath(body, wcs);
                                                    j += 10;
                                                }
                                                else
                                                {
                                                    j += 9;
                                                }
                                            }
                                            else if (IsTokenAt(temp, j + 2, "ftp://"))
                                            {
                                                previousMarkupUpType = LINK_EXT_NAMED_URL;
                                                body.Append(HTML_TAG_OPEN_EXTERNALLINK);
                                                body.Append("\"ftp://");
                                                j += 7;
                                            }
                                            else if (IsTokenAt(temp, j + 2, "mailto:"))
                                            {
                                                previousMarkupUpType = LINK_EXT_NAMED_URL;
                                                body.Append(HTML_TAG_OPEN_EXTERNALLINK);
                                                body.Append("\"mailto:");
                                                j += 8;
                                            }
                                            else if (IsTokenAt(temp, j + 2, "Notes://"))
                                            {
                                                previousMarkupUpType = LINK_EXT_NAMED_URL;
                                                body.Append(HTML_TAG_OPEN_EXTERNALLINK);
                                                body.Append("\"Notes://");
                                                j += 9;
                                            }
                                            else if (IsTokenAt(temp, j + 2, "Outlook:"))
                                            {
                                                previousMarkupUpType = LINK_EXT_NAMED_URL;
                                                body.Append(HTML_TAG_OPEN_EXTERNALLINK);
                                                body.Append("\"Outlook:");
                                                j += 9;
                                            }
                                            else
                                            {
                                                // A named wiki page link; j skips only the second
                                                // '[', so the page name starts right after "[[".
                                                previousMarkupUpType = LINK_NAMED_URL;
                                                AppendPageLinkOpen(body, exportPage);
                                                j++;
                                            }
                                            break;
                                        // "[h" may be a web URL or a page name starting with 'h'.
                                        // Without a scheme, the 'h' has already been consumed by
                                        // this check, so it is written into both the href and the
                                        // link text by hand; the 'f', 'm', 'O' and 'N' cases do
                                        // the same.
                                        case 'h':
                                            if (IsTokenAt(temp, j + 1, "http://"))
                                            {
                                                previousMarkupUpType = LINK_EXT_BASIC;
                                                body.Append(HTML_TAG_OPEN_EXTERNALLINK);
                                                body.Append("\"http://");
                                                outterLink.Append("http://");
                                                // For http, https, file, ftp, Outlook and Notes the
                                                // scheme also goes into the link buffer, which
                                                // becomes the visible text; mailto does not add its
                                                // scheme there, so only the address is shown.
                                                j += 7;
                                            }
                                            else if (IsTokenAt(temp, j + 1, "https://"))
                                            {
                                                previousMarkupUpType = LINK_EXT_BASIC;
                                                body.Append(HTML_TAG_OPEN_EXTERNALLINK);
                                                body.Append("\"https://");
                                                outterLink.Append("https://");
                                                j += 8;
                                            }
                                            else
                                            {
                                                previousMarkupUpType = LINK_BASIC;
                                                AppendPageLinkOpen(body, exportPage);
                                                body.Append('h');
                                                outterLink.Append('h');
                                                j++;
                                            }
                                            break;
                                        case 'f':
                                            if (IsTokenAt(temp, j + 1, "file:///"))
                                            {
                                                previousMarkupUpType = LINK_EXT_BASIC;
                                                body.Append(HTML_TAG_OPEN_EXTERNALLINK);
                                                body.Append("\"file:///");
                                                outterLink.Append("file:///");
                                                if (temp[j + 9] == '$')
                                                {
                                                    AppendWikiDirPath(body, wcs);
                                                    j += 9;
                                                }
                                                else
                                                {
                                                    j += 8;
                                                }
                                            }
                                            else if (IsTokenAt(temp, j + 1, "ftp://"))
                                            {
                                                previousMarkupUpType = LINK_EXT_BASIC;
                                                body.Append(HTML_TAG_OPEN_EXTERNALLINK);
                                                body.Append("\"ftp://");
                                                outterLink.Append("ftp://");
                                                j += 6;
                                            }
                                            else
                                            {
                                                previousMarkupUpType = LINK_BASIC;
                                                AppendPageLinkOpen(body, exportPage);
                                                body.Append('f');
                                                outterLink.Append('f');
                                                j++;
                                            }
                                            break;
                                        case 'm':
                                            if (IsTokenAt(temp, j + 1, "mailto:"))
                                            {
                                                previousMarkupUpType = LINK_EXT_BASIC;
                                                body.Append(HTML_TAG_OPEN_EXTERNALLINK);
                                                body.Append("\"mailto:");
                                                j += 7;
                                            }
                                            else
                                            {
                                                previousMarkupUpType = LINK_BASIC;
                                                AppendPageLinkOpen(body, exportPage);
                                                body.Append('m');
                                                outterLink.Append('m');
                                                j++;
                                            }
                                            break;
                                        case 'O':
                                            if (IsTokenAt(temp, j + 1, "Outlook:"))
                                            {
                                                previousMarkupUpType = LINK_EXT_BASIC;
                                                body.Append(HTML_TAG_OPEN_EXTERNALLINK);
                                                body.Append("\"Outlook:");
                                                outterLink.Append("Outlook:");
                                                j += 8;
                                            }
                                            else
                                            {
                                                previousMarkupUpType = LINK_BASIC;
                                                AppendPageLinkOpen(body, exportPage);
                                                body.Append('O');
                                                outterLink.Append('O');
                                                j++;
                                            }
                                            break;
                                        case 'N':
                                            if (IsTokenAt(temp, j + 1, "Notes://"))
                                            {
                                                previousMarkupUpType = LINK_EXT_BASIC;
                                                body.Append(HTML_TAG_OPEN_EXTERNALLINK);
                                                body.Append("\"Notes://");
                                                outterLink.Append("Notes://");
                                                j += 8;
                                            }
                                            else
                                            {
                                                previousMarkupUpType = LINK_BASIC;
                                                AppendPageLinkOpen(body, exportPage);
                                                body.Append('N');
                                                outterLink.Append('N');
                                                j++;
                                            }
                                            break;
                                        // Any other character starts a plain page link. j stays on
                                        // '[', so the loop's j++ moves to that character, which is
                                        // then read as the first character of the page name.
                                        default: //plain wiki page link
                                            previousMarkupUpType = LINK_BASIC;
                                            AppendPageLinkOpen(body, exportPage);
                                            break;
                                    }
                                    break;
                                case LINK_NAMED_LABEL:
                                    body.Append('[');
                                    break;
                                case LINK_BASIC:
                                case LINK_EXT_BASIC:
                                case LINK_NAMED_URL:
                                case LINK_EXT_NAMED_URL:
                                    outterLink.Append('[');
                                    body.Append('[');
                                    break;
                                case INNER_PAGE_LINK:
                                case LINK_NAMED_IMAGE:
                                    break;
                                default:
                                    body.Append('[');
                                    break;
                            }
                            break;
                        // ']' ends whichever construct is open; in plain text, and in states with
                        // a different end marker, it is printed.
                        case ']': //detect ] for markup ending
                            switch (previousMarkupUpType)
                            {
                                case LINK_CODE_NONE:
                                    body.Append(']');
                                    break;
                                // A basic external link closes its href, then shows the collected
                                // address as the link text.
                                case LINK_EXT_BASIC:
                                    body.Append(HTML_TAG_CLOSE_EXTERNALLINK);
                                    body.Append(outterLink.ToString());
                                    body.Append(HTML_TAG_CLOSE_LINK);
                                    previousMarkupUpType = LINK_CODE_NONE;
                                    break;
                                // When exporting, ".htm" is appended to the page name unless a '#'
                                // anchor has already added it and set exportablePage; the else
                                // branch clears that flag for the next link. Example: exporting
                                // "[Home]" gives href "Home.htm", and "[Home#top]" gives
                                // "Home.htm#top".
                                case LINK_BASIC:
                                    if (exportPage != EXPORT_OFF && !exportablePage)
                                    {
                                        body.Append(".htm\">");
                                    }
                                    else
                                    {
                                        body.Append("\">");
                                        exportablePage = false;
                                    }
                                    body.Append(outterLink.ToString());
                                    body.Append(HTML_TAG_CLOSE_LINK);
                                    previousMarkupUpType = LINK_CODE_NONE;
                                    break;
                                // A single ']' inside an external named target is part of the
                                // address; only "][" ends the target. After it, "[$" makes the
                                // label an image and anything else a text label.
                                case LINK_EXT_NAMED_URL:
                                    if (temp[j + 1] != '[')
                                    {
                                        body.Append(']');
                                        break;
                                    }
                                    body.Append(HTML_TAG_CLOSE_EXTERNALLINK);
                                    // With "][$", j is advanced twice here and once by the loop,
                                    // so the '$' is skipped and the next character starts the
                                    // image source.
                                    if (temp[j + 2] == '$')
                                    {
                                        previousMarkupUpType = LINK_NAMED_IMAGE;
                                        body.Append(HTML_TAG_OPEN_IMG);
                                        if (exportPage == EXPORT_OFF)
                                        {
                                            body.Append("file:///");
                                            AppendWikiDirPath(body, wcs);
                                        }
                                        j++;
                                    }
                                    else
                                    {
                                        previousMarkupUpType = LINK_NAMED_LABEL;
                                    }
                                    j++;
                                    break;
                                // Named page targets close their href with the same export ".htm"
                                // rule as basic page links before the label starts.
                                case LINK_NAMED_URL:
                                    if (temp[j + 1] != '[')
                                    {
                                        body.Append(']');
                                        break;
                                    }
                                    if (exportPage != EXPORT_OFF && !exportablePage)
                                    {
                                        body.Append(".htm\">");
                                    }
                                    else
                                    {
                                        body.Append("\">");
                                        exportablePage = false;
                                    }
                                    if (temp[j + 2] == '$')
                                    {
                                        previousMarkupUpType = LINK_NAMED_IMAGE;
                                        body.Append(HTML_TAG_OPEN_IMG);
                                        if (exportPage == EXPORT_OFF)
                                        {
                                            body.Append("file:///");
                                            AppendWikiDirPath(body, wcs);
                                        }
                                        j++;
                                    }
                                    else
                                    {
                                        previousMarkupUpType = LINK_NAMED_LABEL;
                                    }
                                    j++;
                                    break;
                                // Inside a label a single ']' is text; "]]" closes the anchor and
                                // both characters are consumed.
                                case LINK_NAMED_LABEL:
                                    if (temp[j + 1] != ']')
                                    {
                                        body.Append(']');
                                        break;
                                    }
                                    body.Append(HTML_TAG_CLOSE_LINK);
                                    previousMarkupUpType = LINK_CODE_NONE;
                                    j++;
                                    break;
                                // In these states ']' is content; their end markers, "|]", "}]",
                                // ">]" and "$]", are handled in the '|', '}', '>' and '$' cases.
                                case CODE_SINGLELINE:
                                case CODE_MULTILINE:
                                case NO_MARKUP:
                                case HTML_MARKUP:
                                case IMAGE_MARKUP:
                                case LINK_NAMED_IMAGE:
                                    body.Append(']');
                                    break;
                                // The id of a plain image ends at ']', which closes the attribute
                                // and the img tag.
                                case IMAGE_MARKUP_ID:
                                    body.Append("\">");
                                    previousMarkupUpType = LINK_CODE_NONE;
                                    break;
                                // An image id inside a named link ends at "]]": the img tag and
                                // the anchor are closed and the second ']' is skipped.
                                case IMAGE_MARKUP_ID_LINKED:
                                    body.Append("\">");
                                    body.Append(HTML_TAG_CLOSE_LINK);
                                    previousMarkupUpType = LINK_CODE_NONE;
                                    j++;
                                    break;
                                // The collected name selects a macro or a page. Each macro gets a
                                // path to generated wiki markup from WikiCommonServices, parses it
                                // one level deeper, embeds the result and deletes that file
                                // afterwards. A plain name is turned into a page path and parsed
                                // the same way without being deleted. Cursor -1 keeps edit anchors
                                // out of nested content, while the search terms are passed on.
                                case INNER_PAGE_LINK:
                                    String innerPagePath = outterLink.ToString();
                                    StringBuilder innerPageHtml;
                                    if (innerPagePath.Equals(MACRO_SECTIONS))
                                    {
                                        innerPagePath = WikiCommonServices.GenerateAnchorsListMarkup(wikiPagePath);
                                        innerPageHtml = parseWikiFile(innerPagePath, prefs, pcs, -1, searchStrings, exportPage, nestlevel + 1);
                                        if (innerPageHtml == null)
                                        {
                                            body.Append(HTML_TAG_OPEN_MISSINGINNERPAGE + outterLink.ToString() + HTML_TAG_CLOSE_MISSINGINNERPAGE);
                                        }
                                        else
                                        {
                                            body.Append(HTML_TAG_OPEN_INNERPAGE);
                                            body.Append(innerPageHtml);
                                            body.Append(HTML_TAG_CLOSE_INNERPAGE);
                                        }
                                        // Deleted whether or not the generated file could be
                                        // parsed.
                                        File.Delete(innerPagePath);
                                    }
                                    else if (innerPagePath.Equals(MACRO_INDEX))
                                    {
                                        //build an Index for the current wiki
                                        innerPagePath = WikiCommonServices.GenerateIndexMarkup(wcs.getWikiDirPath());
                                        innerPageHtml = parseWikiFile(innerPagePath, prefs, pcs, -1, searchStrings, exportPage, nestlevel + 1);
                                        if (innerPageHtml == null)
                                        {
                                            body.Append(HTML_TAG_OPEN_MISSINGINNERPAGE + outterLink.ToString() + HTML_TAG_CLOSE_MISSINGINNERPAGE);
                                        }
                                        else
                                        {
                                            body.Append(HTML_TAG_OPEN_INNERPAGE);
                                            body.Append(innerPageHtml);
                                            body.Append(HTML_TAG_CLOSE_INNERPAGE);
                                        }
                                        File.Delete(innerPagePath);
                                    }
                                    else if (innerPagePath.Equals(MACRO_BACKLINKS))
                                    {
                                        // Backlinks are generated for the friendly name of the
                                        // page being parsed, derived from its path.
                                        innerPagePath = WikiCommonServices.GenerateBacklinksMarkup(wcs, wcs.fullPathToFriendly(wikiPagePath, WikiCommonServices.WIKI_PAGE_EXTENSION));
                                        innerPageHtml = parseWikiFile(innerPagePath, prefs, pcs, -1, searchStrings, exportPage, nestlevel + 1);
                                        if (innerPageHtml == null)
                                        {
                                            body.Append(HTML_TAG_OPEN_MISSINGINNERPAGE + outterLink.ToString() + HTML_TAG_CLOSE_MISSINGINNERPAGE);
                                        }
                                        else
                                        {
                                            body.Append(HTML_TAG_OPEN_INNERPAGE);
                                            body.Append(innerPageHtml);
                                            body.Append(HTML_TAG_CLOSE_INNERPAGE);
                                        }
                                        File.Delete(innerPagePath);
                                    }
                                    else
                                    {
                                        innerPagePath = wcs.friendlyNameToFullPath(innerPagePath, WikiCommonServices.WIKI_PAGE_EXTENSION);
                                        innerPageHtml = parseWikiFile(innerPagePath, prefs, pcs, -1, searchStrings, exportPage, nestlevel + 1);
                                        // A null result means the named page file does not exist;
                                        // the original "[^name]" text is shown instead.
                                        if (innerPageHtml == null)
                                        {
                                            body.Append(HTML_TAG_OPEN_MISSINGINNERPAGE + outterLink.ToString() + HTML_TAG_CLOSE_MISSINGINNERPAGE);
                                        }
                                        else
                                        {
                                            body.Append(HTML_TAG_OPEN_INNERPAGE);
                                            body.Append(innerPageHtml);
                                            // The "innerlink" div with a link to the nested page
                                            // is added only when enabled and when not exporting;
                                            // it sits inside the "inner" div, which is why another
                                            // inner close tag follows it.
                                            if (prefs.areNestedPageLinksEnabled() && exportPage == EXPORT_OFF)
                                            {
                                                body.Append("<div class=\"innerlink\">");
                                                body.Append(HTML_TAG_OPEN_PAGELINK);
                                                body.Append(EncodeCharForFileName(outterLink.ToString(), exportPage));
                                                body.Append("\">");
                                                body.Append(outterLink.ToString());
                                                body.Append(HTML_TAG_CLOSE_LINK);
                                                body.Append(HTML_TAG_CLOSE_INNERPAGE);
                                            }
                                            body.Append(HTML_TAG_CLOSE_INNERPAGE);
                                        }
                                    }
                                    // Found or not, a nested name returns the parser to plain
                                    // text.
                                    previousMarkupUpType = LINK_CODE_NONE;
                                    break;
                            }
                            break;
                        // '|' ends code when followed by ']', acts as a cell divider inside a
                        // table in plain text or a named label, and is otherwise content; "||"
                        // inside a table prints one '|' and skips the other.
                        case WIKI_TAG_TABLE: //detect table cell or the end of preformatted code
                            if (previousMarkupUpType == CODE_SINGLELINE && temp[j + 1] == ']')
                            {
                                previousMarkupUpType = LINK_CODE_NONE;
                                j++;
                                body.Append(HTML_TAG_CLOSE_CODE);
                            }
                            else if (previousMarkupUpType == CODE_MULTILINE && temp[j + 1] == ']')
                            {
                                previousMarkupUpType = LINK_CODE_NONE;
                                j++;
                                body.Append(HTML_TAG_CLOSE_PRE);
                            }
                            else if (!tableEnabled)
                            {
                                printChar = true;
                            }
                            else if (temp[j + 1] == WIKI_TAG_TABLE)
                            {
                                j++;
                                printChar = true;
                            }
                            else if (previousMarkupUpType != LINK_CODE_NONE && previousMarkupUpType != LINK_NAMED_LABEL)
                            {
                                printChar = true;
                            }
                            else
                            {
                                body.Append(HTML_TAG_TABLECELLDIV);
                            }
                            break;
                        // ">]" ends raw HTML and neither character is written; any other '>'
                        // inside raw HTML is copied as is.
                        case '>': //detect the end of raw HTML
                            if (previousMarkupUpType != HTML_MARKUP || temp[j + 1] != ']')
                            {
                                printChar = true;
                                break;
                            }
                            previousMarkupUpType = LINK_CODE_NONE;
                            j++;
                            break;
                        // "}]" ends unformatted text and neither character is written.
                        case '}': //detect the end of unformatted text
                            if (previousMarkupUpType != NO_MARKUP || temp[j + 1] != ']')
                            {
                                printChar = true;
                                break;
                            }
                            previousMarkupUpType = LINK_CODE_NONE;
                            j++;
                            break;
                        // In an image source '$' ends the source: "$]" closes the img tag, while
                        // '$' followed by text starts the id attribute. In a named-link image
                        // "$]]" closes both the img and the anchor, so j skips two characters here
                        // and the loop skips the third.
                        case '$': //detect the id part of an image
                            if (previousMarkupUpType == IMAGE_MARKUP)
                            {
                                if (temp[j + 1] == ']')
                                {
                                    previousMarkupUpType = LINK_CODE_NONE;
                                    body.Append(HTML_TAG_CLOSE_IMG);
                                    j++;
                                }
                                else
                                {
                                    previousMarkupUpType = IMAGE_MARKUP_ID;
                                    body.Append(HTML_TAG_IMG_STYLE);
                                }
                            }
                            else if (previousMarkupUpType == LINK_NAMED_IMAGE)
                            {
                                if (temp[j + 1] == ']')
                                {
                                    previousMarkupUpType = LINK_CODE_NONE;
                                    body.Append("\">");
                                    body.Append(HTML_TAG_CLOSE_LINK);
                                    j += 2;
                                }
                                else
                                {
                                    previousMarkupUpType = IMAGE_MARKUP_ID_LINKED;
                                    body.Append(HTML_TAG_IMG_STYLE);
                                }
                            }
                            else
                            {
                                printChar = true;
                            }
                            break;
                        case WIKI_TAG_NUMBER: //detect an anchor in a link
                            if (previousMarkupUpType == LINK_BASIC || previousMarkupUpType == LINK_EXT_BASIC || previousMarkupUpType == LINK_NAMED_URL)
                            {
                                if (exportPage != EXPORT_OFF && previousMarkupUpType != LINK_EXT_BASIC)
                                {
                                    exportablePage = true;
                                    if (outterLink.ToString().Length > 0)
                                    {
                                        body.Append(".htm");
                                    }
                                }
                                outterLink.Append("#");
                            }
                            body.Append("#");
                            break;
                        default:
                            printChar = true;
                            break;
                    }

                    //detect nothing, just print out the value
                    if (printChar)
                    {
                        // Content characters are routed by state: page link text goes encoded into
                        // the href and HTML-escaped into the link buffer; plain text, labels, code
                        // and unformatted text are HTML-escaped; basic external addresses are
                        // copied raw to both; nested page names go only to the link buffer; raw
                        // HTML and image sources are copied unchanged.
                        ch = temp[j];
                        switch (previousMarkupUpType)
                        {
                            case LINK_BASIC:
                            case LINK_NAMED_URL:
                                body.Append(EncodeCharForFileName(ch, exportPage));
                                // The link buffer becomes the visible text of a basic page link
                                // and, for named page links, lets the '#' case see whether a page
                                // name came before the anchor.
                                outterLink.Append(HTMLCodeConverter.convertCharsToHTMLCode(ch));
                                break;
                            case LINK_CODE_NONE:
                            case LINK_NAMED_LABEL:
                            case CODE_SINGLELINE:
                            case CODE_MULTILINE:
                            case NO_MARKUP:
                                body.Append(HTMLCodeConverter.convertCharsToHTMLCode(ch));
                                break;
                            case LINK_EXT_BASIC:
                                body.Append(ch);
                                outterLink.Append(ch);
                                break;
                            // A named external target is written only into the href; its visible
                            // text comes later from the label.
                            case LINK_EXT_NAMED_URL:
                                body.Append(ch);
                                break;
                            case INNER_PAGE_LINK:
                                outterLink.Append(ch);
                                break;
                            default:
                                body.Append(ch);
                                break;
                        }
                    }
                    j++;
                }

                //check if we need to close off things that need closed off
                switch (previousMarkupUpType)
                {
                    //closeup all A href tags
                    case LINK_BASIC:
                    // Page and external links are never continued onto the next line: any still
                    // open at the end of the line is closed here with the link buffer as its text,
                    // and images are closed too. Code, unformatted text, raw HTML and nested page
                    // names are not reset and carry on to the next line.
                    case LINK_EXT_BASIC:
                    case LINK_NAMED_URL:
                    case LINK_EXT_NAMED_URL:
                        // Same ".htm" rule as when the link is closed by ']'.
                        if (exportPage != EXPORT_OFF && !exportablePage)
                        {
                            body.Append(".htm\">");
                        }
                        else
                        {
                            body.Append("\">");
                            exportablePage = false;
                        }
                        body.Append(outterLink.ToString());
                        body.Append(HTML_TAG_CLOSE_LINK);
                        previousMarkupUpType = LINK_CODE_NONE;
                        break;
                    case LINK_NAMED_LABEL:
                        body.Append(HTML_TAG_CLOSE_LINK);
                        previousMarkupUpType = LINK_CODE_NONE;
                        break;
                    case LINK_NAMED_IMAGE:
                        body.Append("\">");
                        body.Append(HTML_TAG_CLOSE_LINK);
                        previousMarkupUpType = LINK_CODE_NONE;
                        break;
                    case IMAGE_MARKUP:
                    case IMAGE_MARKUP_ID:
                        body.Append("\">");
                        previousMarkupUpType = LINK_CODE_NONE;
                        break;
                    case IMAGE_MARKUP_ID_LINKED:
                        body.Append("\">");
                        body.Append(HTML_TAG_CLOSE_LINK);
                        previousMarkupUpType = LINK_CODE_NONE;
                        break;
                    // A single-line code element still open at the end of the line gets a line
                    // break and stays open.
                    case CODE_SINGLELINE:
                        body.Append(HTML_TAG_NEWLINE);
                        break;
                }

                //close the tags opened for this line, unless inside preformatted code
                if (previousMarkupUpType != CODE_MULTILINE && previousMarkupUpType != CODE_SINGLELINE)
                {
                    // Inside code the per-line tags stay on the stack and are written only at the
                    // end of the first line that finishes outside code, so a heading or table row
                    // that opens a code block is closed after the block.
                    while (closingTags.Count > 0)
                    {
                        body.Append(closingTags.Pop());
                    }
                }
                // Each converted line ends with the platform newline, which also keeps the line
                // breaks inside pre blocks.
                body.Append(pcs.getNewline());
            } // close while
            wcs.ClosePageReader(pageFile);

            //closeup lists, tables, etc.
            if (tableEnabled)
            {
                // After the last line everything still open is closed in this fixed order: table,
                // bullet lists, numbered lists, blockquotes, code, then the four styles.
                body.Append(HTML_TAG_CLOSE_TABLE);
            }

            for (int current = 0; current < numBulletsToDraw; current++)
            {
                body.Append(HTML_TAG_CLOSE_BULLETS);
            }

            for (int current = 0; current < numNumbersToDraw; current++)
            {
                body.Append(HTML_TAG_CLOSE_NUMBERS);
            }

            for (int current = 0; current < numBlockquotesToDraw; current++)
            {
                body.Append(HTML_TAG_CLOSE_BLOCKQUOTE);
            }

            switch (previousMarkupUpType)
            {
                case CODE_MULTILINE:
                    body.Append(HTML_TAG_CLOSE_PRE);
                    break;
                case CODE_SINGLELINE:
                    body.Append(HTML_TAG_CLOSE_CODE);
                    break;
            }

            if (boldEnabled)
            {
                body.Append(HTML_TAG_CLOSE_BOLD);
            }

            if (italicEnabled)
            {
                body.Append(HTML_TAG_CLOSE_ITALICS);
            }

            if (underlineEnabled)
            {
                body.Append(HTML_TAG_CLOSE_UNDERLINE);
            }

            if (strikethroughEnabled)
            {
                body.Append(HTML_TAG_CLOSE_STRIKE);
            }

            // search highlighting
            String highlightedHtml = null;
            // searchStrings must not be null; an empty array skips highlighting. Each term is
            // applied to the whole body in turn, and only text outside tags is searched, so the
            // span tags added for earlier terms are not matched themselves.
            if (searchStrings.Length > 0)
            {
                highlightedHtml = body.ToString();
                for (int index = 0; index < searchStrings.Length; index++)
                {
                    highlightedHtml = parseHTMLLine(highlightedHtml, searchStrings[index]);
                }
                body = new StringBuilder(highlightedHtml);
            }

            return body;
        }


        /// <summary>
        /// Builds a complete HTML document for a page at nesting depth zero. The page must exist,
        /// since the body returned by parseWikiFile is used without a null check. The stamps are
        /// appended after the body, then the head with title and stylesheet is written and the body
        /// placed after it.
        /// </summary>
        public static StringBuilder parseWikiPage(String wikiPagePath, PreferencesStore prefs, IWikiCode pcs, int cursorLocation, String[] searchStrings, int exportPage)
        {
            StringBuilder body = parseWikiFile(wikiPagePath, prefs, pcs, cursorLocation, searchStrings, exportPage, 0);

            //generate create, modify stamps and add to body string
            if (prefs.isPageCreatedEnabled() || prefs.isPageModifiedEnabled())
            {
                // A rule separates page content from the stamps and is written only when at least
                // one stamp is shown.
                body.Append(HTML_TAG_HORIZONTALLINE);
            }
            if (prefs.isPageCreatedEnabled())
            {
                body.Append(HTML_TAG_OPEN_PARAGRAPH);
                body.Append(PAGECREATED);
                // File times use the long date and short time patterns of the current culture.
                body.Append(File.GetCreationTime(wikiPagePath).ToLongDateString());
                body.Append(' ');
                body.Append(File.GetCreationTime(wikiPagePath).ToShortTimeString());
                body.Append(HTML_TAG_CLOSE_PARAGRAPH);
            }
            if (prefs.isPageModifiedEnabled())
            {
                body.Append(HTML_TAG_OPEN_PARAGRAPH);
                body.Append(PAGEMODIFIED);
                body.Append(File.GetLastWriteTime(wikiPagePath).ToLongDateString());
                body.Append(' ');
                body.Append(File.GetLastWriteTime(wikiPagePath).ToShortTimeString());

                body.Append(HTML_TAG_CLOSE_PARAGRAPH);
            }

            //Outer HTML content and headers
            StringBuilder outputPage = new StringBuilder(body.Length);
            // The document declares UTF-8 in a meta tag; the title is the friendly name derived
            // from the page file name.
            outputPage.Append("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\">");
            outputPage.Append(pcs.getNewline());
            outputPage.Append("<title>" + WikiCommonServices.getFriendlyName(WikiCommonServices.getBaseFileName(wikiPagePath)) + "</title>");
            outputPage.Append(pcs.getNewline());
            // Make sure stylesheet is referenced properly depending on export option
            switch (exportPage)
            {
                case EXPORT_OFF:
                    // Viewing in place links the stylesheet from the program's stylesheet path; a
                    // single exported page embeds the stylesheet's lines in a style element so the
                    // file needs no other file; a whole-wiki export links wikistyle.css by a
                    // relative name, next to the exported pages.
                    outputPage.Append("<link rel=\"stylesheet\" href=\"file:///" + pcs.getStylesheetPath() + "wikistyle.css" + "\" type=\"text/css\">");
                    break;
                case EXPORT_SINGLEPAGE:
                    // embed the stylesheet in the page being exported
                    outputPage.Append("<style type=\"text/css\">");
                    outputPage.Append(pcs.getNewline());
                    // The stylesheet must exist at this path for a single-page export; the
                    // StreamReader constructor throws if it does not.
                    StreamReader cssReader = new StreamReader(pcs.getStylesheetPath() + "wikistyle.css");
                    String cssline = null;
                    while ((cssline = cssReader.ReadLine()) != null)
                    {
                        outputPage.Append(cssline);
                        outputPage.Append(pcs.getNewline());
                    }
                    cssReader.Close();
                    outputPage.Append(pcs.getNewline());
                    outputPage.Append("</style>");
                    break;
                case EXPORT_WHOLEWIKI:
                    // reference the (copied) stylesheet in the current wiki directory from the exported file 
                    outputPage.Append("<link rel=\"stylesheet\" href=\"wikistyle.css\" type=\"text/css\">");
                    break;
            }
            outputPage.Append(pcs.getNewline());
            outputPage.Append("</head><body>");
            outputPage.Append(pcs.getNewline());
            outputPage.Append(body);
            outputPage.Append("</body></html>");

            return outputPage;
        }


        //convert a character into a form usable by system i/o 
        private static String EncodeCharForFileName(char input, int exportPage)
        {
            // '#' is returned unescaped so an anchor in a heading name or link keeps its meaning;
            // every other character is escaped with Uri.EscapeDataString. Example: ' ' gives
            // "%20", and when exporting its leading '%' becomes "%25", giving "%2520"; letters and
            // digits pass through unchanged.
            if (input == '#')
            {
                return input.ToString();
            }

            String encoded = Uri.EscapeDataString(input.ToString());
            if (exportPage != EXPORT_OFF && encoded[0] == URI_ENCODED)
            {
                encoded = URI_ENCODE_PERCENT + encoded.Substring(1);
            }
            return encoded;
        }


        //convert a string into a form usable by system i/o 
        private static String EncodeCharForFileName(String input, int exportPage)
        {
            // Encodes each character on its own, so the result is the concatenation of the
            // single-character encodings; an empty string gives an empty string.
            StringBuilder output = new StringBuilder(input.Length);
            for (int i = 0; i < input.Length; i++)
            {
                output.Append(EncodeCharForFileName(input[i], exportPage));
            }
            return output.ToString();
        }


        //parse for search terms in HTML output
        private static String parseHTMLLine(String input, String srchval)
        {
            // Highlights srchval only in text between tags, after Regex.Escape turns it into a
            // literal pattern, so '.' or '(' in a term match themselves. startofTag is the index
            // just after a '>' (or 0) and endofTag the next '<'; each such segment goes through
            // CaseInsenstiveReplace and is spliced back, and the walk resumes at the next '>'
            // after the segment.
            int startofTag = 0;
            int endofTag = 0;

            // special chars are probably in the search string
            // so need to escape those for regex's
            srchval = Regex.Escape(srchval);

            while (startofTag != -1)
            {
                // check if within HTML tag
                endofTag = input.IndexOf("<", startofTag);
                // Without a further '<' the segment ends at the last character of input, which
                // itself is not searched.
                if (endofTag == -1)
                {
                    endofTag = input.Length - 1;
                }
                // A start past the end means no text is left to search.
                if (startofTag > endofTag)
                {
                    startofTag = -1;
                    break;
                }

                String temp = input.Substring(startofTag, endofTag - startofTag);
                int prelen = temp.Length;
                if (prelen > 0)
                {
                    temp = CaseInsenstiveReplace(temp, srchval, HTML_TAG_OPEN_SEARCHTERM + "$0" + HTML_TAG_CLOSE_SEARCHTERM); // $0: the text as found
                    // The segment grew by the inserted span tags, so endofTag is moved forward by
                    // the same amount to point at the same '<' in the new input; a segment with no
                    // match leaves it unchanged.
                    int postlen = temp.Length;
                    input = input.Substring(0, startofTag) + temp + input.Substring(endofTag);
                    //determine offset used to find the next HTML tag
                    endofTag += postlen - prelen;
                }

                // Find the start of the next HTML tag
                startofTag = input.IndexOf(">", endofTag);
                // The next segment starts right after the next '>' at or after endofTag; with no
                // '>' left the loop ends.
                if (startofTag != -1)
                {
                    startofTag++;
                    if (startofTag > input.Length)
                    {
                        startofTag = -1;
                    }
                }
            }

            return input;
        }


        //case-insensitive text replace
        private static String CaseInsenstiveReplace(String input, String oldValue, String newValue)
        {
            // oldValue arrives as a regex-escaped literal; "$0" in newValue stands for the whole
            // match, so the matched text keeps its original casing inside the span.
            Regex re = new Regex(oldValue, RegexOptions.IgnoreCase);
            return re.Replace(input, newValue);
        }


        /// <summary>
        /// Writes an img tag for one face character. In place, the source is the install path, the
        /// smileys directory and the file; a whole-wiki export uses "smileys\" plus the file; a
        /// single-page export uses the bare file name. Example: ":)" in a whole-wiki export gives
        /// the source "smileys\happy.gif".
        /// </summary>
        private static void DrawSmiley(StringBuilder body, char smileyType, IWikiCode pcs, int exportPage)
        {
            body.Append(HTML_TAG_OPEN_IMG);
            if (exportPage == EXPORT_OFF)
            {
                body.Append(pcs.getInstallPath());
                body.Append("\\");
            }
            if (exportPage != EXPORT_SINGLEPAGE)
            {
                body.Append(SMILEY_DIR);
                body.Append("\\");
            }
            // Callers pass only characters accepted by IsSmileyFace; any other character would
            // leave the file name empty.
            switch (smileyType)
            {
                case SMILEY_HAPPY: body.Append(SMILEY_FILE_HAPPY); break;
                case SMILEY_GRIN: body.Append(SMILEY_FILE_GRIN); break;
                case SMILEY_SAD: body.Append(SMILEY_FILE_SAD); break;
                case SMILEY_SHOCK: body.Append(SMILEY_FILE_SHOCK); break;
                case SMILEY_TONGUE: body.Append(SMILEY_FILE_TONGUE); break;
            }
            body.Append("\">");
        }

        /// <summary>
        /// The face characters are case-sensitive, so ":d" or ":p" is not a smiley.
        /// </summary>
        private static bool IsSmileyFace(char smileyType)
        {
            return smileyType == SMILEY_HAPPY || smileyType == SMILEY_SAD || smileyType == SMILEY_GRIN ||
                smileyType == SMILEY_SHOCK || smileyType == SMILEY_TONGUE;
        }

        /// <summary>
        /// True for any whitespace character at pos; pos must be inside the string, which the
        /// sentinel space in parseWikiFile ensures for pos + 1.
        /// </summary>
        private static bool IsSplitter(String teststring, int pos)
        {
            if (Char.IsWhiteSpace(teststring[pos]))
            {
                return true;
            }
            return false;
        }

        //style markup is never interpreted inside images, raw HTML, unformatted text and nested page links
        private static bool IsStyleSuppressed(int markupType)
        {
            // For these states IsStyleToggle is not consulted at all, so every style marker in
            // them is printed as content regardless of preferences.
            return markupType == IMAGE_MARKUP || markupType == IMAGE_MARKUP_ID || markupType == IMAGE_MARKUP_ID_LINKED ||
                markupType == HTML_MARKUP || markupType == NO_MARKUP || markupType == INNER_PAGE_LINK;
        }

        //decide whether a style marker toggles its style, given the style preference (0 = off, 1 = on, 2 = only at word boundaries)
        private static bool IsStyleToggle(int styleSetting, bool styleEnabled, String line, int pos, int markupType, bool ignoreMarkupInLinks)
        {
            // MARKUP_DISABLED never toggles and MARKUP_ENABLED may always toggle. MARKUP_SMART
            // opens a style only after whitespace or at the line start and before a non-space, and
            // closes it only after a non-space or at the line start and before whitespace.
            // Example: in "a *b* c" both stars toggle, while in "2 * 3" the star is followed by a
            // space with bold off, so it stays text. Any other setting returns true at once,
            // skipping the state checks below.
            switch (styleSetting)
            {
                case PreferencesStore.MARKUP_DISABLED:
                    return false;
                case PreferencesStore.MARKUP_ENABLED:
                    break;
                case PreferencesStore.MARKUP_SMART:
                    if (styleEnabled && (pos == 0 || !IsSplitter(line, pos - 1)) && IsSplitter(line, pos + 1))
                    {
                        break;
                    }
                    if (!styleEnabled && (pos == 0 || IsSplitter(line, pos - 1)) && !IsSplitter(line, pos + 1))
                    {
                        break;
                    }
                    return false;
                default:
                    return true;
            }
            // Even when the setting allows it, markers inside a pre block are text, and with
            // ignoreMarkupInLinks set so are markers in link targets and named-link images; labels
            // are not in this list, so styles still work in link labels.
            if (markupType == CODE_MULTILINE)
            {
                return false;
            }
            if (ignoreMarkupInLinks && (markupType == LINK_BASIC || markupType == LINK_EXT_BASIC || markupType == LINK_NAMED_URL || markupType == LINK_EXT_NAMED_URL || markupType == LINK_NAMED_IMAGE))
            {
                return false;
            }
            return true;
        }

        //check whether the given token appears in the line at the given position
        private static bool IsTokenAt(String line, int pos, String token)
        {
            // Returns false instead of reading past the end when the token would not fit, so
            // callers can test for schemes near the end of a line.
            if (pos < 0 || pos + token.Length > line.Length)
            {
                return false;
            }
            // Ordinal comparison, so matching is case-sensitive.
            return String.CompareOrdinal(line, pos, token, 0, token.Length) == 0;
        }

        //append the wiki directory, without a leading backslash
        private static void AppendWikiDirPath(StringBuilder body, WikiCommonServices wcs)
        {
            if (wcs.getWikiDirPath().StartsWith("\\"))
            {
                body.Append(wcs.getWikiDirPath().Substring(1));
            }
            else
            {
                body.Append(wcs.getWikiDirPath());
            }
        }

        //open a link to a wiki page, depending on export option
        private static void AppendPageLinkOpen(StringBuilder body, int exportPage)
        {
            // When exporting, page links point at the page name directly and ".htm" is added when
            // the href closes; otherwise they go through wikipage.htm with the page name as the id
            // query value.
            if (exportPage != EXPORT_OFF)
            {
                body.Append(HTML_TAG_OPEN_PAGELINK_EXP);
            }
            else
            {
                body.Append(HTML_TAG_OPEN_PAGELINK);
            }
        }
    }
}
