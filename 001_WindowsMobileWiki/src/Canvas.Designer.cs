namespace Windows_Mobile_Wiki
{
    partial class Canvas
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.mnuOK = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.mnuColorBlack = new System.Windows.Forms.MenuItem();
            this.mnuColorRed = new System.Windows.Forms.MenuItem();
            this.mnuColorBlue = new System.Windows.Forms.MenuItem();
            this.mnuColorGreen = new System.Windows.Forms.MenuItem();
            this.mnuColorWhite = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.mnuPen1 = new System.Windows.Forms.MenuItem();
            this.mnuPen2 = new System.Windows.Forms.MenuItem();
            this.mnuPen4 = new System.Windows.Forms.MenuItem();
            this.mnuPen6 = new System.Windows.Forms.MenuItem();
            this.mnuPen8 = new System.Windows.Forms.MenuItem();
            this.mnuPen10 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.mnuClear = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.mnuCancel = new System.Windows.Forms.MenuItem();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.mnuOK);
            this.mainMenu1.MenuItems.Add(this.menuItem2);
            // 
            // mnuOK
            // 
            this.mnuOK.Text = "OK";
            this.mnuOK.Click += new System.EventHandler(this.mnuOK_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.MenuItems.Add(this.menuItem1);
            this.menuItem2.MenuItems.Add(this.menuItem4);
            this.menuItem2.MenuItems.Add(this.menuItem3);
            this.menuItem2.MenuItems.Add(this.mnuClear);
            this.menuItem2.MenuItems.Add(this.menuItem5);
            this.menuItem2.MenuItems.Add(this.mnuCancel);
            this.menuItem2.Text = "Menu";
            // 
            // menuItem1
            // 
            this.menuItem1.MenuItems.Add(this.mnuColorBlack);
            this.menuItem1.MenuItems.Add(this.mnuColorRed);
            this.menuItem1.MenuItems.Add(this.mnuColorBlue);
            this.menuItem1.MenuItems.Add(this.mnuColorGreen);
            this.menuItem1.MenuItems.Add(this.mnuColorWhite);
            this.menuItem1.Text = "Pen colour";
            // 
            // mnuColorBlack
            // 
            this.mnuColorBlack.Checked = true;
            this.mnuColorBlack.Text = "Black";
            this.mnuColorBlack.Click += new System.EventHandler(this.mnuColorBlack_Click);
            // 
            // mnuColorRed
            // 
            this.mnuColorRed.Text = "Red";
            this.mnuColorRed.Click += new System.EventHandler(this.mnuColorRed_Click);
            // 
            // mnuColorBlue
            // 
            this.mnuColorBlue.Text = "Blue";
            this.mnuColorBlue.Click += new System.EventHandler(this.mnuColorBlue_Click);
            // 
            // mnuColorGreen
            // 
            this.mnuColorGreen.Text = "Green";
            this.mnuColorGreen.Click += new System.EventHandler(this.mnuColorGreen_Click);
            // 
            // mnuColorWhite
            // 
            this.mnuColorWhite.Text = "White";
            this.mnuColorWhite.Click += new System.EventHandler(this.mnuColorWhite_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.MenuItems.Add(this.mnuPen1);
            this.menuItem4.MenuItems.Add(this.mnuPen2);
            this.menuItem4.MenuItems.Add(this.mnuPen4);
            this.menuItem4.MenuItems.Add(this.mnuPen6);
            this.menuItem4.MenuItems.Add(this.mnuPen8);
            this.menuItem4.MenuItems.Add(this.mnuPen10);
            this.menuItem4.Text = "Pen width";
            // 
            // mnuPen1
            // 
            this.mnuPen1.Checked = true;
            this.mnuPen1.Text = "1";
            this.mnuPen1.Click += new System.EventHandler(this.mnuPen1_Click);
            // 
            // mnuPen2
            // 
            this.mnuPen2.Text = "2";
            this.mnuPen2.Click += new System.EventHandler(this.mnuPen2_Click);
            // 
            // mnuPen4
            // 
            this.mnuPen4.Text = "4";
            this.mnuPen4.Click += new System.EventHandler(this.mnuPen4_Click);
            // 
            // mnuPen6
            // 
            this.mnuPen6.Text = "6";
            this.mnuPen6.Click += new System.EventHandler(this.mnuPen6_Click);
            // 
            // mnuPen8
            // 
            this.mnuPen8.Text = "8";
            this.mnuPen8.Click += new System.EventHandler(this.mnuPen8_Click);
            // 
            // mnuPen10
            // 
            this.mnuPen10.Text = "10";
            this.mnuPen10.Click += new System.EventHandler(this.mnuPen10_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Text = "-";
            // 
            // mnuClear
            // 
            this.mnuClear.Text = "Clear canvas";
            this.mnuClear.Click += new System.EventHandler(this.mnuClear_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Text = "-";
            // 
            // mnuCancel
            // 
            this.mnuCancel.Text = "Cancel";
            this.mnuCancel.Click += new System.EventHandler(this.mnuCancel_Click);
            // 
            // pictureBox
            // 
            this.pictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox.Location = new System.Drawing.Point(0, 0);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(240, 268);
            // 
            // Canvas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.pictureBox);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "Canvas";
            this.Text = "Draw an image";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem mnuOK;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem mnuClear;
        private System.Windows.Forms.MenuItem menuItem5;
        private System.Windows.Forms.MenuItem mnuCancel;
        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem mnuColorBlack;
        private System.Windows.Forms.MenuItem mnuColorRed;
        private System.Windows.Forms.MenuItem mnuColorBlue;
        private System.Windows.Forms.MenuItem mnuColorGreen;
        private System.Windows.Forms.MenuItem mnuColorWhite;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.MenuItem mnuPen2;
        private System.Windows.Forms.MenuItem mnuPen4;
        private System.Windows.Forms.MenuItem mnuPen6;
        private System.Windows.Forms.MenuItem mnuPen8;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem mnuPen1;
        private System.Windows.Forms.MenuItem mnuPen10;
    }
}
