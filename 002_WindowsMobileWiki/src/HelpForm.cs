/*
 * Shows a window holding a fixed HTML page that reminds the user of the wiki markup syntax and
 * links to fuller online help. The constructor first builds the window's controls, then assembles
 * the whole page in one string and hands it to a browser control that fills the client area. The
 * page is not read from any file and does not change at run time, so editing the help means
 * editing the strings in the constructor. Dispose releases the designer container, if there is
 * one, before the base form tears down its own controls.
 */
using System.Windows.Forms;
using System.Text;

namespace Windows_Mobile_Wiki {
    /// <summary>
    /// GUI to display a mini-help reference for
    /// the wiki markup
    /// </summary>
    public class HelpForm : Form {

        /// <summary>
        /// required by the visual studio
        /// wysiwig form editor.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// GUI for displaying the help contents
        /// </summary>
        private WebBrowser webBrowser1;

        /// <summary>
        /// Builds the page top to bottom: an intro with two links, a six-column reference table,
        /// then a section on the optional 'smart' parsing mode.
        /// </summary>
        public HelpForm() {
            // Must run before anything touches webBrowser1, because the control is only created
            // here; assigning DocumentText earlier would throw a NullReferenceException.
            InitializeComponent();

            // generates the contents to display, by hard-coding
            // a long HTML string with reference material for
            // the wiki markup
            StringBuilder sb = new StringBuilder();
            // AppendLine ends each piece with a newline; the page does not need it except inside
            // the pre blocks, where those newlines are what lay the CSS samples out on separate
            // lines.
            sb.AppendLine("<html>");
            sb.AppendLine("<body style=\"font-family: Verdana, Arial, sans-serif;\">");
            sb.AppendLine("<h2>Full 'Help' available online</h2>");
            sb.AppendLine("<p><font size=\"+2\"><a href=\"http://203.0.113.50/bladewiki/homepage.htm\">The documentation is available online</a></font></p>");
            sb.AppendLine("<p><font size=\"+2\">Or you can <a href=\"http://help-downloads.example/self.aspx/Public/Help.zip\">download a copy of the Help documentation in bLADE Wiki format</a> - have your own copy and view it offline from within bLADE Wiki.</font></p>");
            sb.AppendLine("<p>This page contains a reminder for the wiki markup syntax.</p>");
            sb.AppendLine("<table border=\"1\" style=\"border: solid thin black; width: 100%; font-size: smaller;\">");
            // Header of the six columns; each data row below is meant to line up with these,
            // either by giving its own cells or by sharing a cell spanned down from an earlier
            // row.
            sb.AppendLine("<tr><th>How to do</th><th>Markup character</th><th>Example usage</th><th>HTML equivalent</th><th>Suggested CSS</th><th>If you don't want it!</th></tr>");
            // Section labels use colspan=6 so one cell stretches across the full table width.
            sb.AppendLine("<tr><td colspan=6><strong>Links</strong></td></tr>");
            // The CSS and opt-out cells here carry rowspan=5, so they also fill the last two
            // columns of the four link rows that follow, which is why those rows supply no cells
            // of their own for those columns; changing the number of link rows means changing the
            // rowspan too.
            sb.AppendLine("<tr><td>link to wiki page</td><td>[ ]</td><td>[Page on something]</td><td> </td><td rowspan=\"5\"><pre><code>a.internal ");
            sb.AppendLine("{");
            sb.AppendLine("    color: Blue;");
            sb.AppendLine("}");
            sb.AppendLine("a.external");
            sb.AppendLine("{");
            sb.AppendLine("    color: Red;");
            sb.AppendLine("}</code></pre></td><td rowspan=\"5\">erm... tough. you're stuck with it. sorry</td></tr>");
            sb.AppendLine("<tr><td>link to page section</td><td>[ # ]</td><td>[page to link to#section name]</td><td> </td></tr>");
            sb.AppendLine("<tr><td>renamed link to wiki page</td><td>[[ ][ ]]</td><td>[[page to link to][name to display]]</td></tr>");
            // Tags in the HTML-equivalent column are written with &lt; and &gt; so the browser
            // shows them as text instead of rendering a link.
            sb.AppendLine("<tr><td>link to web page</td><td>[ ]</td><td>[http://www.web.com/]</td><td>&lt;a href=\"http://www.web.com/\"&gt; http://www.web.com/&lt;/a&gt;</td></tr>");
            sb.AppendLine("<tr><td>renamed link to web page</td><td>[[ ][ ]]</td><td>[[http://www.web.com/][name to display]]</td><td>&lt;a href=\"http://www.web.com/\"&gt; name to display&lt;/a&gt;</td></tr>");
            sb.AppendLine("<tr><td colspan=6><strong>Common formatting</strong></td></tr>");
            // Each inline style row tells how to get the plain character: doubling it, e.g. ** for
            // one asterisk, or turning that style off in Preferences.
            sb.AppendLine("<tr><td>bold text</td><td>*</td><td>*this will be bold*</td><td>&lt;strong&gt;this will be bold&lt;/strong&gt;</td><td> </td><td>** <br/> displays a single asterisk<br/><br/><small>or disable in Preferences</small></td></tr>");
            sb.AppendLine("<tr><td>italic text</td><td>=</td><td>=this will be italized=</td><td>&lt;em&gt;this will be italized&lt;/em&gt;</td><td> </td><td>== <br/> displays a single equals<br/><br/><small>or disable in Preferences</small></td></tr>");
            sb.AppendLine("<tr><td>underline text</td><td>_</td><td>_this will be underlined_</td><td>&lt;u&gt;this will be underlined&lt;/u&gt;</td><td> </td><td>__ <br/> displays a single underscore<br/><br/><small>or disable in Preferences</small></td></tr>");
            // The named anchor gives this row an in-page target; the headings and smart-syntax
            // sections further down carry similar anchors.
            sb.AppendLine("<tr><td><a name=\"strike\">strike-out text</a></td><td>-</td><td>-this will be crossed out-</td><td>&lt;strike&gt;this will be crossed out&lt;/strike&gt;</td><td> </td><td>-- <br/> displays a single dash<br/><br/><small>or disable in Preferences</small></td></tr>");
            sb.AppendLine("<tr><td colspan=6><a name=heading></a><strong>Headings</strong></td></tr>");
            // Heading level equals the number of leading plus signs, from one for H1 up to six for
            // H6.
            sb.AppendLine("<tr><td>heading 1</td><td>+</td><td>+At the start of a line</td><td>&lt;H1&gt;This is a heading&lt;/H1&gt;</td><td> </td><td>add a space before the + at the start of the line</td></tr>");
            sb.AppendLine("<tr><td>heading 2</td><td>++</td><td>++At the start of a line</td><td>&lt;H2&gt;This is a heading&lt;/H2&gt;</td><td> </td><td>add a space before the ++ at the start of the line</td></tr>");
            sb.AppendLine("<tr><td>heading 3</td><td>+++</td><td>+++At the start of a line</td><td>&lt;H3&gt;This is a heading&lt;/H3&gt;</td><td> </td><td>add a space before the +++ at the start of the line</td></tr>");
            sb.AppendLine("<tr><td>heading 4</td><td>++++</td><td>++++At the start of a line</td><td>&lt;H4&gt;This is a heading&lt;/H4&gt;</td><td> </td><td>add a space before the ++++ at the start of the line</td></tr>");
            sb.AppendLine("<tr><td>heading 5</td><td>+++++</td><td>+++++At the start of a line</td><td>&lt;H5&gt;This is a heading&lt;/H5&gt;</td><td> </td><td>add a space before the +++++ at the start of the line</td></tr>");
            sb.AppendLine("<tr><td>heading 6</td><td>++++++</td><td>++++++At the start of a line</td><td>&lt;H6&gt;This is a heading&lt;/H6&gt;</td><td> </td><td>add a space before the ++++++ at the start of the line</td></tr>");
            sb.AppendLine("<tr><td colspan=6><strong>Lists</strong></td></tr>");
            // Nesting depth follows the count of leading dashes or hashes, as the nested UL and OL
            // samples show.
            sb.AppendLine("<tr><td>bullet point</td><td>-</td><td>-At the start of a line</td><td>&lt;UL&gt;&lt;LI&gt;This will be bullet-pointed&lt;/LI&gt;&lt;/UL&gt;</td><td> </td><td>add a space before the - at the start of the line</td></tr>");
            sb.AppendLine("<tr><td>bullet point (indented)</td><td>-- <br/><em>keep adding - to indent further</em></td><td>--At the start of a line</td><td>&lt;UL&gt;&lt;LI&gt;&lt;UL&gt;&lt;LI&gt;This will be bullet-pointed&lt;/LI&gt;&lt;/UL&gt;&lt;/LI&gt;&lt;/UL&gt;</td><td> </td><td>add a space before the -- at the start of the line</td></tr>");
            sb.AppendLine("<tr><td>numbered list</td><td>#</td><td>#At the start of a line</td><td>&lt;OL&gt;&lt;LI&gt;This will be numbered&lt;/LI&gt;&lt;/OL&gt;</td><td> </td><td>add a space before the # at the start of the line</td></tr>");
            sb.AppendLine("<tr><td>numbered list (indented)</td><td>##<br/><em>keep adding # to indent further</em></td><td>##At the start of a line</td><td>&lt;OL&gt;&lt;LI&gt;&lt;OL&gt;&lt;LI&gt;This will be numbered&lt;/LI&gt;&lt;/OL&gt;&lt;/LI&gt;&lt;/OL&gt;</td><td> </td><td>add a space before the ## at the start of the line</td></tr>");
            sb.AppendLine("<tr><td colspan=6><strong>Smileys</strong></td></tr>");
            // As with the links, the opt-out cell spans five rows, covering this row and the four
            // smiley rows after it.
            sb.AppendLine("<tr><td>happy</td><td>:) <em>or</em> :-)</td><td>I am happy :)</td><td>I am happy &lt;img src=\"smileys\\happy.gif\"/&gt;</td><td> </td><td rowspan=\"5\">disable in Preferences</td></tr>");
            sb.AppendLine("<tr><td>sad</td><td>:( <em>or</em> :-(</td><td>I am sad :(</td><td>I am happy &lt;img src=\"smileys\\sad.gif\"/&gt;</td><td> </td></tr>");
            sb.AppendLine("<tr><td>grin</td><td>:D <em>or</em> :-D</td><td>I am very happy :D</td><td>I am happy &lt;img src=\"smileys\\grin.gif\"/&gt;</td><td> </td></tr>");
            sb.AppendLine("<tr><td>shock</td><td>:O <em>or</em> :-O</td><td>I am shocked :O</td><td>I am happy &lt;img src=\"smileys\\shock.gif\"/&gt;</td><td> </td></tr>");
            sb.AppendLine("<tr><td>tongue</td><td>:P <em>or</em> :-P</td><td>I am cheeky :P</td><td>I am happy &lt;img src=\"smileys\\tongue.gif\"/&gt;</td><td> </td></tr>");

            sb.AppendLine("<tr><td colspan=6><strong>Other</strong></td></tr>");
            // The markup character itself is written as &gt; so that the greater-than sign appears
            // as text.
            sb.AppendLine("<tr><td>blockquote</td><td>&gt;<br/><em>keep adding &gt; to indent further</em></td><td>&gt; this is quoted<br/>&gt; so is this</td><td>&lt;blockquote&gt;this is a blockquote&lt;/blockquote&gt;</td><td><pre><code>blockquote {");
            sb.AppendLine("    border-left: 5px solid #ccc;");
            sb.AppendLine("    margin-left: 1.5em;");
            sb.AppendLine("    padding-left: 5px;");
            sb.AppendLine("}</code></pre></td><td>add a space before the &gt; at the start of the line</td></tr>");


            sb.AppendLine("<tr><td>horizontal line</td><td>___</td><td>___</td><td>&lt;HR&gt;</td><td> </td><td>Add a space before the ___ at the start of a line</td></tr>");
            // The \t escape places a tab character inside the pre block, so the sample shows it as
            // spacing after the semicolon.
            sb.AppendLine("<tr><td>tables</td><td>|</td><td>| cells | in | a | table </td><td>&lt;table&gt;</td><td><pre><code>table");
            sb.AppendLine("{");
            sb.AppendLine("    border: solid thin black;");
            sb.AppendLine("    width: 100%;\t");
            sb.AppendLine("}");
            sb.AppendLine("td ");
            sb.AppendLine("{");
            sb.AppendLine("    border: solid thin gray;");
            sb.AppendLine("}</code></pre></td><td>|| <br/> displays a single vertical bar</td></tr>");
            sb.AppendLine("<tr><td>code</td><td>[|  |]</td><td>[| this will look like code |]</td><td>&lt;code&gt;this is a code snippet&lt;/code&gt;</td><td> </td><td> </td></tr>");
            sb.AppendLine("<tr><td>ignore markup</td><td>[{ }]</td><td>[{ blah<br/>blah<br/>}]</td></tr>");
            sb.AppendLine("<tr><td>HTML markup</td><td>[&lt; &gt;]</td><td>[&lt; &lt;img src=\"http://www.blah.com/mypic.jpg\"&gt; &gt;]</td></tr>");
            // This row tells the user that a bare file name inside [$ $] is resolved against the
            // folder that holds the wiki pages.
            sb.AppendLine("<tr><td>image markup</td><td>[$ $]</td><td>[$testimage.gif$]</td><td>&lt;img src=\"path\\to\\your\\wiki\\pages\\testimage.gif\" /&gt;</td></tr>");
            sb.AppendLine("<tr><td>insert inner page</td><td>[^ ]</td><td>[^pagenametoinsert]</td></tr>");
            sb.AppendLine("</table>");

            // After the table a separate section explains 'smart' syntax, which is switched on per
            // inline style in Preferences.
            sb.AppendLine("<hr>");
            sb.AppendLine("<a name=smart><h3>'Smart' syntax</h3></a>");
            sb.AppendLine("<p>It is possible to enable 'smart' syntax from Preferences. This can be enabled for each type of inline-syntax individually.</p>");
            sb.AppendLine("<p>When enabled, 'smart' syntax changes the behaviour of the wiki markup parser. For markup to be recognised, it must:</p>");
            // These list items are the five parts, in order, that smart mode requires around a
            // piece of inline markup.
            sb.AppendLine("<ul><li>Have whitespace immediately before</li><li>The wiki markup character</li><li>Some non-whitespace text</li><li>The wiki markup character</li><li>Some whitespace immediately after</li></ul>");
            sb.AppendLine("<p>For example, this would be recognised as being bold:</p>");
            sb.AppendLine("<pre><code>    *I am bold*</code></pre>");
            sb.AppendLine("<p>but these would all ignored by the parser and be shown as the characters:</p>");
            // Here each asterisk lacks whitespace on one side or text on the other, so none of
            // them is read as bold.
            sb.AppendLine("<pre><code>blah*blah * blah * blah*blah</code></pre>");
            sb.AppendLine("<p>The intention of 'smart' syntax is to make it harder for syntax to be applied unintentionally. For example, it would prevent a hyphenated word (e.g. \"jiggery-pokery\") resulting in strikeout (e.g. \"jiggery<strike>pokery</strike>\"), thanks to the lack of whitespace before the hyphen character.</p>");
            sb.AppendLine("<hr>");

            sb.AppendLine("</body>");
            sb.AppendLine("</html>");

            // Setting DocumentText makes the browser control load this string as its page, so the
            // help appears without reading any file.
            webBrowser1.DocumentText = sb.ToString();
        }

        /// <summary>
        /// disposer required by visual studio wysiwig form editor
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed</param>
        protected override void Dispose(bool disposing) {
            // Disposing is true when called through Dispose rather than from a finalizer, and only
            // then may other managed objects be touched; the null check covers the case where no
            // designer container was ever created.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            // The base form then disposes its child controls, which include webBrowser1 because
            // InitializeComponent added it to Controls.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Automatically generated by visual studio wysiwig
        /// form editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HelpForm));
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(792, 566);
            this.webBrowser1.TabIndex = 0;
            // 
            // HelpForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(792, 566);
            this.Controls.Add(this.webBrowser1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "HelpForm";
            this.Text = "bLADE Wiki :: Help";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);

        }

        #endregion
    }
}
