/*
 * Lets the user pick a font name and size. The caller sets Font before showing the form, and the
 * Load handler selects the matching name and size in the two combo boxes. OK builds a new
 * regular-style Font from the chosen values and stores it back in Font, for the caller to read
 * after DialogResult.OK. Cancel leaves Font as it was.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace Windows_Mobile_Wiki
{
    /// <summary>
    /// Simple font selection.
    /// </summary>
    public class FontDialog : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private MainMenu mainMenu1;
        private MenuItem btnOK;
        private MenuItem btnCancel;
        private ComboBox cmbFontName;
        private ComboBox cmbFontSize;
        private TextBox textBox1;

        // <summary> 
        // Clean up any resources being used.
        // </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        // <summary>
        // Required method for Designer support - do not modify 
        // the contents of this method with the code editor.
        // </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FontDialog));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.btnOK = new System.Windows.Forms.MenuItem();
            this.btnCancel = new System.Windows.Forms.MenuItem();
            this.cmbFontName = new System.Windows.Forms.ComboBox();
            this.cmbFontSize = new System.Windows.Forms.ComboBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.btnOK);
            this.mainMenu1.MenuItems.Add(this.btnCancel);
            // 
            // btnOK
            // 
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // cmbFontName
            // 
            this.cmbFontName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbFontName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.cmbFontName.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular);
            this.cmbFontName.Items.Add("Courier New");
            this.cmbFontName.Items.Add("Tahoma");
            this.cmbFontName.Location = new System.Drawing.Point(3, 8);
            this.cmbFontName.Name = "cmbFontName";
            this.cmbFontName.Size = new System.Drawing.Size(234, 36);
            this.cmbFontName.TabIndex = 0;
            // 
            // cmbFontSize
            // 
            this.cmbFontSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.cmbFontSize.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular);
            this.cmbFontSize.Items.Add("8");
            this.cmbFontSize.Items.Add("9");
            this.cmbFontSize.Items.Add("10");
            this.cmbFontSize.Items.Add("11");
            this.cmbFontSize.Items.Add("12");
            this.cmbFontSize.Items.Add("14");
            this.cmbFontSize.Items.Add("16");
            this.cmbFontSize.Items.Add("18");
            this.cmbFontSize.Items.Add("20");
            this.cmbFontSize.Items.Add("22");
            this.cmbFontSize.Items.Add("24");
            this.cmbFontSize.Items.Add("26");
            this.cmbFontSize.Items.Add("28");
            this.cmbFontSize.Items.Add("36");
            this.cmbFontSize.Items.Add("48");
            this.cmbFontSize.Items.Add("72");
            this.cmbFontSize.Location = new System.Drawing.Point(3, 50);
            this.cmbFontSize.Name = "cmbFontSize";
            this.cmbFontSize.Size = new System.Drawing.Size(122, 36);
            this.cmbFontSize.TabIndex = 1;
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.textBox1.Location = new System.Drawing.Point(3, 176);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(233, 89);
            this.textBox1.TabIndex = 2;
            this.textBox1.Text = resources.GetString("textBox1.Text");
            // 
            // FontDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.cmbFontSize);
            this.Controls.Add(this.cmbFontName);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu1;
            this.Name = "FontDialog";
            this.Text = "Choose font ...";
            this.Load += new System.EventHandler(this.FontDialog_Load);
            this.ResumeLayout(false);
        }
        #endregion

        public override System.Drawing.Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
            }
        }

        public FontDialog(): base()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        private void FontDialog_Load(object sender, EventArgs e)
        {
            // IndexOf matches the item text exactly, so a font name not in the preset list is
            // appended and selected rather than leaving the box blank.
            int index = cmbFontName.Items.IndexOf(this.Font.Name);
            if (index == -1)
            {
                index = cmbFontName.Items.Add(this.Font.Name);
            }
            cmbFontName.SelectedIndex = index;
            // Size is matched as text: a 10-point font gives "10" and selects the preset, while
            // 10.5 gives "10.5" and is appended to the list.
            index = cmbFontSize.Items.IndexOf(this.Font.Size.ToString());
            if (index == -1)
            {
                index = cmbFontSize.Items.Add(this.Font.Size.ToString());
            }
            cmbFontSize.SelectedIndex = index;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Starting from the current size means a size that doesn't parse, such as empty text
            // or "big", keeps the old size instead of failing.
            float newSize = this.Font.Size;
            try 
            {
                newSize = float.Parse(cmbFontSize.Text);
            } 
            catch (Exception) 
            {
            }
            // The name is taken from the combo box's text, so a typed name that is not in the list
            // is passed to Font as typed; the style is always Regular.
            this.Font = new System.Drawing.Font(cmbFontName.Text, newSize , System.Drawing.FontStyle.Regular);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
