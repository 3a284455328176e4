/*
 * Lets the user draw freehand strokes on a picture box and saves them as a cropped PNG. A mouse
 * press starts a CanvasLine with the current colour and width, each move draws a segment straight
 * to the screen and adds the point, and release files the stroke into lines, which Paint redraws.
 * Every point also grows imageBounds. On OK the bounds are padded and clipped, the stored strokes
 * are repainted into a bitmap of that size, and the file is written under an imgs folder in the
 * parent root directory. The colour and width menus set the values used for the next stroke and
 * tick one menu item.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace Windows_Mobile_Wiki
{
    public partial class Canvas : Form
    {
        /// <summary>
        /// Set by OK to the file name alone, without a directory; the file itself is written into
        /// the imgs folder under parentRootDirectory.
        /// </summary>
        public string FilePath;

        /// <summary>
        /// End point of the previous segment, so each move draws from where the last one stopped.
        /// </summary>
        private Point lastPoint = new Point();
        /// <summary>
        /// Stroke being drawn; MouseUp sets it to null, so moves between a release and the next
        /// press add nothing.
        /// </summary>
        private CanvasLine currentLine = new CanvasLine(Color.Black, 2.0F);
        /// <summary>
        /// Finished strokes; both the on-screen repaint and the saved image are drawn only from
        /// this list.
        /// </summary>
        private List<CanvasLine> lines = new List<CanvasLine>();
        /// <summary>
        /// Box around every recorded point; Rectangle.Empty means no point has been recorded since
        /// start or the last clear.
        /// </summary>
        private Rectangle imageBounds = Rectangle.Empty;
        /// <summary>
        /// Start values match the Black and 1 items ticked in the designer.
        /// </summary>
        private Color selectedColor = Color.Black;
        private float selectedPenWidth = 1F;
        /// <summary>
        /// Page name feeds the image file name, and root directory is where the imgs folder is
        /// created.
        /// </summary>
        private string parentPageName;
        private string parentRootDirectory;

        public Canvas(string pagename, string directory)
        {
            InitializeComponent();

            this.parentPageName = pagename;
            this.parentRootDirectory = directory;

            // Attached after InitializeComponent, since pictureBox exists only once it has run.
            pictureBox.MouseDown += pictureBox_MouseDown;
            pictureBox.MouseUp += pictureBox_MouseUp;
            pictureBox.MouseMove += pictureBox_MouseMove;
            pictureBox.Paint += pictureBox_Paint;
        }

        private void pictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            if (currentLine != null)
            {
                // A tap gives a one-point stroke, which is dropped, so Paint never hands DrawLines
                // fewer than two points.
                if (currentLine.line.Count > 1)
                    lines.Add(currentLine);
                currentLine = null;
            }
        }

        /// <summary>
        /// Redraws all finished strokes with one pen, changing its colour and width only when a
        /// stroke differs from the previous one.
        /// </summary>
        private void pictureBox_Paint(object sender, PaintEventArgs e)
        {
            Graphics gx = e.Graphics;

            Pen pen = new Pen(this.selectedColor);
            pen.Width = selectedPenWidth;
            SolidBrush pb = new SolidBrush(this.selectedColor);

            foreach (CanvasLine l in lines)
            {
                if (pen.Color.Equals(l.GetColor()) == false)
                {
                    pen.Color = l.GetColor();
                    pb.Dispose();
                    pb = new SolidBrush(l.GetColor());
                }

                if (pen.Width != l.GetWidth())
                {
                    pen.Width = l.GetWidth();
                }

                // Connects the stroke's points in order as one polyline.
                gx.DrawLines(pen, l.GetPoints());
            }

            pen.Dispose();
            pb.Dispose();
        }

        private void pictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            lastPoint = new Point(e.X, e.Y);
            // A new stroke takes the colour and width selected now; later menu changes do not
            // alter it.
            currentLine = new CanvasLine(selectedColor, selectedPenWidth);
            currentLine.Add(lastPoint);

            UpdateBounds(lastPoint);
        }

        private void pictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            if (currentLine != null)
            {
                Point newPoint = new Point(e.X, e.Y);
                // Drawn directly on screen for immediate feedback; Paint covers only strokes
                // already in lines, so this is how the stroke in progress appears.
                using (Graphics g = pictureBox.CreateGraphics())
                {
                    Pen pen1 = new Pen(selectedColor);
                    pen1.Width = selectedPenWidth;
                    g.DrawLine(pen1, lastPoint.X, lastPoint.Y, newPoint.X, newPoint.Y);
                    pen1.Dispose();
                }

                currentLine.Add(newPoint);
                UpdateBounds(newPoint);
                lastPoint = newPoint;
            }
        }

        /// <summary>
        /// Grows imageBounds just enough to include the point. The first point gives a 2 by 2 box
        /// at that point; e.g. box (10,10,2,2) and point (20,5) become (10,5,11,7), since X grows
        /// to 20-10+1 and Y moves up by 5.
        /// </summary>
        private void UpdateBounds(Point newPoint)
        {
            if (imageBounds == Rectangle.Empty)
            {
                imageBounds = new Rectangle(newPoint.X, newPoint.Y, 2, 2);
                return;
            }
            else
            {
                // Contains excludes the Right and Bottom edges, so only points strictly inside
                // return early.
                if (imageBounds.Contains(newPoint))
                {
                    return;
                }

                if (newPoint.X < imageBounds.Left)
                {
                    int lw = imageBounds.Left - newPoint.X;
                    imageBounds.X = newPoint.X;
                    imageBounds.Width += lw;
                }
                else if (newPoint.X > imageBounds.Right)
                {
                    // Width is set so Right lands one past the point, e.g. X 10 and point 20 give
                    // width 11, Right 21.
                    imageBounds.Width = (newPoint.X - imageBounds.X) + 1;
                }

                if (newPoint.Y < imageBounds.Top)
                {
                    int lh = imageBounds.Top - newPoint.Y;
                    imageBounds.Y = newPoint.Y;
                    imageBounds.Height += lh;
                }
                else if (newPoint.Y > imageBounds.Bottom)
                {
                    imageBounds.Height = (newPoint.Y - imageBounds.Y) + 1;
                }
            }
        }

        private void mnuCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void mnuClear_Click(object sender, EventArgs e)
        {
            // Dropping all strokes and resetting the bounds lets the next press restart both from
            // nothing; Refresh then repaints the empty list.
            lines = new List<CanvasLine>();
            imageBounds = Rectangle.Empty;
            this.pictureBox.Refresh();
        }

        private void mnuOK_Click(object sender, EventArgs e)
        {
            // The imgs folder is created on first save if missing.
            string imgsDirPath = this.parentRootDirectory + "\\" + "imgs";

            if (Directory.Exists(imgsDirPath) == false)
            {
                Directory.CreateDirectory(imgsDirPath);
            }

            this.FilePath = WikiCommonServices.SanitiseImageName(this.parentPageName) + "_" +
                WikiCommonServices.GenerateTimestamp() + ".png";

            // initial guesses are exact but the following lines push the bounds further
            // out from the drawn lines for better aesthetics
            imageBounds.X -= 5;
            // E.g. bounds (10,10,11,7) end as (5,5,21,17), leaving 5 pixels around the drawing on
            // every side.
            imageBounds.Y -= 5;
            imageBounds.Width += 10;
            imageBounds.Height += 10;

            // ensure nothing has been pushed off the drawing area
            if (imageBounds.Left < 0) { imageBounds.Width -= imageBounds.X; imageBounds.X = 0; }
            // pictureBox fills the form from (0,0), so its Right and Bottom equal its width and
            // height; the box is cut to end there, e.g. X 200 and Right 240 give width 40.
            if (imageBounds.Right > pictureBox.Right) { imageBounds.Width = pictureBox.Right - imageBounds.X; }
            if (imageBounds.Top < 0) { imageBounds.Height -= imageBounds.Y; imageBounds.Y = 0; }
            if (imageBounds.Bottom > pictureBox.Bottom) { imageBounds.Height = pictureBox.Bottom - imageBounds.Y; }

            // Written with the full path, while FilePath keeps only the file name.
            SaveDrawing(imgsDirPath + "\\" + this.FilePath, imageBounds);

            // On a form shown modally, setting DialogResult closes it; the caller can then read
            // FilePath.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Paints the drawn lines within the given bounds of the drawing area into a
        /// new bitmap, then save it to a PNG file
        /// </summary>
        /// <param name="filename">String containing the full path and filename of the PNG file to be saved</param>
        /// <param name="rect">Rectangle object containing the bounds to copy to the new image</param>
        private void SaveDrawing(String filename, Rectangle rect)
        {
            // Bitmap needs a positive width and height, so rect must not have collapsed to zero.
            Bitmap outImage = new Bitmap(rect.Width, rect.Height);
            Graphics outGraphics = Graphics.FromImage(outImage);

            outGraphics.Clear(pictureBox.BackColor);
            // Shifts drawing so rect's top-left corner lands at the bitmap origin, e.g. a point at
            // (30,40) with rect at (5,5) is drawn at (25,35).
            outGraphics.TranslateTransform(-rect.Left, -rect.Top);
            // Reuses the screen painting code on the bitmap's Graphics, so only finished strokes
            // in lines are saved.
            pictureBox_Paint(pictureBox, new PaintEventArgs(outGraphics, rect));

            // saved through a stream, which (unlike Save to a path) maps a path written with backslashes under Mono
            using (FileStream outFile = File.Create(filename))
            {
                outImage.Save(outFile, ImageFormat.Png);
            }

            outGraphics.Dispose();
            outImage.Dispose();
        }

        /// <summary>
        /// Stores the colour and ticks its menu item alone; only Black, Red, Blue, Green and White
        /// have items, so any other colour leaves the ticks as they were.
        /// </summary>
        private void SelectColour(Color newcolor)
        {
            this.selectedColor = newcolor;

            if (this.selectedColor.Equals(Color.Black))
            {
                this.mnuColorBlack.Checked = true;
                this.mnuColorRed.Checked = false;
                this.mnuColorBlue.Checked = false;
                this.mnuColorGreen.Checked = false;
                this.mnuColorWhite.Checked = false;
            }
            else if (this.selectedColor.Equals(Color.Red))
            {
                this.mnuColorBlack.Checked = false;
                this.mnuColorRed.Checked = true;
                this.mnuColorBlue.Checked = false;
                this.mnuColorGreen.Checked = false;
                this.mnuColorWhite.Checked = false;
            }
            else if (this.selectedColor.Equals(Color.Blue))
            {
                this.mnuColorBlack.Checked = false;
                this.mnuColorRed.Checked = false;
                this.mnuColorBlue.Checked = true;
                this.mnuColorGreen.Checked = false;
                this.mnuColorWhite.Checked = false;
            }
            else if (this.selectedColor.Equals(Color.Green))
            {
                this.mnuColorBlack.Checked = false;
                this.mnuColorRed.Checked = false;
                this.mnuColorBlue.Checked = false;
                this.mnuColorGreen.Checked = true;
                this.mnuColorWhite.Checked = false;
            }
            else if (this.selectedColor.Equals(Color.White))
            {
                this.mnuColorBlack.Checked = false;
                this.mnuColorRed.Checked = false;
                this.mnuColorBlue.Checked = false;
                this.mnuColorGreen.Checked = false;
                this.mnuColorWhite.Checked = true;
            }
        }

        /// <summary>
        /// Each colour item passes its fixed colour to SelectColour.
        /// </summary>
        private void mnuColorBlack_Click(object sender, EventArgs e)
        {
            SelectColour(Color.Black);
        }

        private void mnuColorRed_Click(object sender, EventArgs e)
        {
            SelectColour(Color.Red);
        }

        private void mnuColorBlue_Click(object sender, EventArgs e)
        {
            SelectColour(Color.Blue);
        }

        private void mnuColorGreen_Click(object sender, EventArgs e)
        {
            SelectColour(Color.Green);
        }

        private void mnuColorWhite_Click(object sender, EventArgs e)
        {
            SelectColour(Color.White);
        }

        /// <summary>
        /// Stores the width and ticks the matching item; the int cast truncates, so 2.5 ticks the 2
        /// item, and widths with no case leave the ticks unchanged.
        /// </summary>
        private void SetPenWidth(float newwidth)
        {
            this.selectedPenWidth = newwidth;

            switch ((int)this.selectedPenWidth)
            {
                case 1:
                    this.mnuPen1.Checked = true;
                    this.mnuPen2.Checked = false;
                    this.mnuPen4.Checked = false;
                    this.mnuPen6.Checked = false;
                    this.mnuPen8.Checked = false;
                    this.mnuPen10.Checked = false;
                    break;

                case 2:
                    this.mnuPen1.Checked = false;
                    this.mnuPen2.Checked = true;
                    this.mnuPen4.Checked = false;
                    this.mnuPen6.Checked = false;
                    this.mnuPen8.Checked = false;
                    this.mnuPen10.Checked = false;
                    break;

                case 4:
                    this.mnuPen1.Checked = false;
                    this.mnuPen2.Checked = false;
                    this.mnuPen4.Checked = true;
                    this.mnuPen6.Checked = false;
                    this.mnuPen8.Checked = false;
                    this.mnuPen10.Checked = false;
                    break;

                case 6:
                    this.mnuPen1.Checked = false;
                    this.mnuPen2.Checked = false;
                    this.mnuPen4.Checked = false;
                    this.mnuPen6.Checked = true;
                    this.mnuPen8.Checked = false;
                    this.mnuPen10.Checked = false;
                    break;

                case 8:
                    this.mnuPen1.Checked = false;
                    this.mnuPen2.Checked = false;
                    this.mnuPen4.Checked = false;
                    this.mnuPen6.Checked = false;
                    this.mnuPen8.Checked = true;
                    this.mnuPen10.Checked = false;
                    break;

                case 10:
                    this.mnuPen1.Checked = false;
                    this.mnuPen2.Checked = false;
                    this.mnuPen4.Checked = false;
                    this.mnuPen6.Checked = false;
                    this.mnuPen8.Checked = false;
                    this.mnuPen10.Checked = true;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Each width item passes its fixed width to SetPenWidth.
        /// </summary>
        private void mnuPen1_Click(object sender, EventArgs e)
        {
            SetPenWidth(1F);
        }

        private void mnuPen2_Click(object sender, EventArgs e)
        {
            SetPenWidth(2F);
        }

        private void mnuPen4_Click(object sender, EventArgs e)
        {
            SetPenWidth(4F);
        }

        private void mnuPen6_Click(object sender, EventArgs e)
        {
            SetPenWidth(6F);
        }

        private void mnuPen8_Click(object sender, EventArgs e)
        {
            SetPenWidth(8F);
        }

        private void mnuPen10_Click(object sender, EventArgs e)
        {
            SetPenWidth(10F);
        }
    }

    /// <summary>
    /// One stroke: ordered points plus the colour and width fixed when it was created.
    /// </summary>
    class CanvasLine
    {
        /// <summary>
        /// Points in the order the pointer visited them; public, so callers can also read or change
        /// it directly.
        /// </summary>
        public List<Point> line = new List<Point>();
        Color clr;
        float wdth;

        public CanvasLine(Color linecolor, float penwidth)
        {
            clr = linecolor;
            wdth = penwidth;
        }

        public void Add(Point pt)
        {
            line.Add(pt);
        }

        public Point[] GetPoints()
        {
            // ToArray returns a new array, so changes to it do not affect the stroke.
            return line.ToArray();
        }

        public Color GetColor()
        {
            return clr;
        }

        public float GetWidth()
        {
            return wdth;
        }
    }
}
