/*
 * Shows a fixed-size dialog telling the user that a newer version of the application is available.
 * It has one OK button; because that button is also the AcceptButton, pressing Enter closes the
 * dialog with DialogResult.OK just as a click does.
 */
using System;
using System.Windows.Forms;

namespace Windows_Mobile_Wiki
{
    /// <summary>
    /// Tells the user that a newer version is out
    /// (shown by UpdateChecker when the updates feed has changed).
    /// </summary>
    public class UpdateForm : Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnOK;

        protected override void Dispose(Boolean disposing)
        {
            if (disposing && components != null) { components.Dispose(); }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(308, 40);
            this.label1.TabIndex = 0;
            this.label1.Text = "A newer version of " + WikiCommonServices.APP_NAME + " is available.";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(245, 55);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // UpdateForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(332, 90);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpdateForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = WikiCommonServices.APP_NAME;
            this.ResumeLayout(false);

        }

        public UpdateForm()
        {
            InitializeComponent();
        }
    }
}
