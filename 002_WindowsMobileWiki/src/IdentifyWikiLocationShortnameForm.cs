/*
 * Asks which of the stored wiki locations a short name stands for, when a link names a location
 * by a short name that no location has yet. OK is enabled once a location is chosen. After
 * ShowDialog, PairedLocation is the chosen path, or null when the form was left without OK; the
 * caller stores the pairing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Windows_Mobile_Wiki
{
	public class IdentifyWikiLocationShortnameForm : Form
	{
		private IContainer components = null;
		private Label promptLabel;
		private ListBox locationList;
		private Button okButton;
		private Button cancelButton;

		public IdentifyWikiLocationShortnameForm(String shortname, PreferencesStore prefs)
		{
			InitializeComponent();
			promptLabel.Text = "Which wiki location does the short name \"" + shortname + "\" stand for?";

			locationList.BeginUpdate();
			foreach (String wikiLoc in prefs.getWikiLocations())
			{
				locationList.Items.Add(wikiLoc);
			}
			locationList.EndUpdate();
			locationList.SelectedIndexChanged += new EventHandler(locationList_SelectedIndexChanged);
		}

		/// <summary>
		/// The chosen location's path, or null when none was chosen
		/// </summary>
		public String PairedLocation
		{
			get
			{
				if (DialogResult != DialogResult.OK)
				{
					return null;
				}
				return (String)locationList.SelectedItem;
			}
		}

		private void locationList_SelectedIndexChanged(object sender, EventArgs e)
		{
			okButton.Enabled = locationList.SelectedItem != null;
		}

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
			this.promptLabel = new System.Windows.Forms.Label();
			this.locationList = new System.Windows.Forms.ListBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// promptLabel
			// 
			this.promptLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.promptLabel.Location = new System.Drawing.Point(12, 9);
			this.promptLabel.Name = "promptLabel";
			this.promptLabel.Size = new System.Drawing.Size(368, 30);
			this.promptLabel.TabIndex = 0;
			// 
			// locationList
			// 
			this.locationList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.locationList.FormattingEnabled = true;
			this.locationList.Location = new System.Drawing.Point(12, 42);
			this.locationList.Name = "locationList";
			this.locationList.Size = new System.Drawing.Size(368, 147);
			this.locationList.TabIndex = 1;
			// 
			// okButton
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Enabled = false;
			this.okButton.Location = new System.Drawing.Point(224, 199);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 2;
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(305, 199);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 3;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// IdentifyWikiLocationShortnameForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(392, 234);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.locationList);
			this.Controls.Add(this.promptLabel);
			this.MinimizeBox = false;
			this.Name = "IdentifyWikiLocationShortnameForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Identify wiki location";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
