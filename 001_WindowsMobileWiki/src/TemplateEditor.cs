/*
 * Edits the template that new pages of the current wiki start with. The box opens with the text
 * loadTemplate last read from template.mod. Save writes the box to template.mod in the wiki folder
 * and reloads it, so the next new page gets the new text; Cancel leaves the file alone.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace Windows_Mobile_Wiki
{
    public class TemplateEditor : Form
    {
        #region Windows Form Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem btnSave;
        private System.Windows.Forms.MenuItem btnCancel;
        private System.Windows.Forms.TextBox txtTemplate;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.btnSave = new System.Windows.Forms.MenuItem();
            this.btnCancel = new System.Windows.Forms.MenuItem();
            this.txtTemplate = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.btnSave);
            this.mainMenu1.MenuItems.Add(this.btnCancel);
            // 
            // btnSave
            // 
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // txtTemplate
            // 
            this.txtTemplate.AcceptsReturn = true;
            this.txtTemplate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtTemplate.Font = new System.Drawing.Font("Courier New", 8F, System.Drawing.FontStyle.Regular);
            this.txtTemplate.Location = new System.Drawing.Point(0, 0);
            this.txtTemplate.Multiline = true;
            this.txtTemplate.Name = "txtTemplate";
            this.txtTemplate.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtTemplate.Size = new System.Drawing.Size(240, 268);
            this.txtTemplate.TabIndex = 1;
            // 
            // TemplateEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.txtTemplate);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "TemplateEditor";
            this.Text = "Template for new pages";
            this.ResumeLayout(false);
        }
        #endregion Windows Form Designer generated code

        #region Form code
        public TemplateEditor()
        {
            InitializeComponent();

            txtTemplate.Text = WikiCommonServices.templateText;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Writes template.mod the way RenamePageForm does, then reloads templateText from it.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            WikiCommonServices wcs = WikiCommonServices.getWCS();
            StreamWriter mtplWriter = new StreamWriter(wcs.getWikiDirPath() + WikiCommonServices.TEMPLATE_FILENAME);
            mtplWriter.Write(txtTemplate.Text); mtplWriter.Flush(); mtplWriter.Close();
            wcs.loadTemplate();
            this.Close();
        }
        #endregion
    }
}
