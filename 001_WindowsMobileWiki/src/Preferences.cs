/*
 * Shows a preferences dialog. The constructor copies each setting from a PreferencesStore into
 * radio buttons, check boxes, text boxes and numeric spinners, and btnOK_Click writes them all
 * back before closing with DialogResult.OK. btnCancel_Click closes without writing anything. The
 * font picker is the exception: it writes the edit-view font straight to the store as soon as its
 * own dialog returns OK. The archiving check box enables or disables the day, hour and minute
 * spinners and their labels. The store object is the caller's own, so the caller sees any changes
 * once the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Windows_Mobile_Wiki {
	public class Preferences : System.Windows.Forms.Form {
		/// <summary>
		/// The store passed to the constructor. It is read to fill the controls, and written by
		/// btnOK_Click and btnFontPicker_Click.
		/// </summary>
		private PreferencesStore preferenceStore;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem btnOK;
		private System.Windows.Forms.MenuItem btnCancel;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.RadioButton btnBoldEnable;
		private System.Windows.Forms.RadioButton btnBoldDisable;
		private System.Windows.Forms.RadioButton btnBoldSmart;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.RadioButton btnItalicSmart;
		private System.Windows.Forms.RadioButton btnItalicDisable;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.RadioButton btnItalicEnable;
		private System.Windows.Forms.RadioButton btnUnderlineSmart;
		private System.Windows.Forms.RadioButton btnUnderlineDisable;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.RadioButton btnUnderlineEnable;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.RadioButton btnStrikeSmart;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.RadioButton btnStrikeDisable;
		private System.Windows.Forms.RadioButton btnStrikeEnable;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.RadioButton btnLinkMarkupDisable;
		private System.Windows.Forms.RadioButton btnLinkMarkupEnable;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.CheckBox btnPageModified;
		private System.Windows.Forms.CheckBox btnPageCreated;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.Panel panel8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.CheckBox btnEnableSmilies;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox txtAutosaveMins;
		private System.Windows.Forms.CheckBox btnAutoSaveEnabled;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel panel9;
		private System.Windows.Forms.TextBox txtFileExt;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Panel panel10;
		private System.Windows.Forms.NumericUpDown nbrDays;
		private System.Windows.Forms.CheckBox btnEnableArchiving;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label lblDays;
		private System.Windows.Forms.Label lblMinutes;
		private System.Windows.Forms.NumericUpDown nbrMinutes;
		private System.Windows.Forms.Label lblHours;
		private System.Windows.Forms.NumericUpDown nbrHours;
		private System.Windows.Forms.Panel panel11;
		private System.Windows.Forms.Panel panel12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.NumericUpDown nbrInnerLevel;
		private System.Windows.Forms.CheckBox btnIncludeNestedLink;
		private System.Windows.Forms.Panel panel13;
		private System.Windows.Forms.Button btnFontPicker;
		private System.Windows.Forms.Label label14;

		public Preferences(PreferencesStore prefs) {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// The controls are created inside InitializeComponent, so loading values into them has
			// to come after that call.
			preferenceStore = prefs;

			int boldEnabled = preferenceStore.isBoldEnabled();
			// If the stored value matches none of the three constants, no bold button is checked,
			// and btnOK_Click will then save MARKUP_DISABLED for bold. The italic, underline and
			// strike groups below behave the same way.
			switch(boldEnabled) {
				case PreferencesStore.MARKUP_ENABLED: btnBoldEnable.Checked = true; btnBoldEnable.Focus(); break;
				case PreferencesStore.MARKUP_DISABLED: btnBoldDisable.Checked = true; btnBoldDisable.Focus(); break;
				case PreferencesStore.MARKUP_SMART: btnBoldSmart.Checked = true; btnBoldSmart.Focus(); break;
			}
			int italicEnabled = preferenceStore.isItalicEnabled();
			switch(italicEnabled) {
				case PreferencesStore.MARKUP_ENABLED: btnItalicEnable.Checked = true; break;
				case PreferencesStore.MARKUP_DISABLED: btnItalicDisable.Checked = true; break;
				case PreferencesStore.MARKUP_SMART: btnItalicSmart.Checked = true; break;
			}
			int underlineEnabled = preferenceStore.isUnderlineEnabled();
			switch(underlineEnabled) {
				case PreferencesStore.MARKUP_ENABLED: btnUnderlineEnable.Checked = true; break;
				case PreferencesStore.MARKUP_DISABLED: btnUnderlineDisable.Checked = true; break;
				case PreferencesStore.MARKUP_SMART: btnUnderlineSmart.Checked = true; break;
			}
			int strikeEnabled = preferenceStore.isStrikeEnabled();
			switch(strikeEnabled) {
				case PreferencesStore.MARKUP_ENABLED: btnStrikeEnable.Checked = true; break;
				case PreferencesStore.MARKUP_DISABLED: btnStrikeDisable.Checked = true; break;
				case PreferencesStore.MARKUP_SMART: btnStrikeSmart.Checked = true; break;
			}
			int linksEnabled = preferenceStore.isLinksEnabled();
			// Links have only Enable and Disable. Any other stored value, such as MARKUP_SMART,
			// leaves both unchecked, and btnOK_Click then writes nothing for links, so the stored
			// value is kept.
			switch(linksEnabled) {
				case PreferencesStore.MARKUP_ENABLED: btnLinkMarkupEnable.Checked = true; break;
				case PreferencesStore.MARKUP_DISABLED: btnLinkMarkupDisable.Checked = true; break;
			}
			btnEnableSmilies.Checked = preferenceStore.areSmileysEnabled();
			btnPageCreated.Checked = preferenceStore.isPageCreatedEnabled();
			btnPageModified.Checked = preferenceStore.isPageModifiedEnabled();
			btnAutoSaveEnabled.Checked = preferenceStore.isAutoSaveEnabled();
			// The interval is edited as free text and turned back into a number with int.Parse in
			// btnOK_Click.
			txtAutosaveMins.Text = preferenceStore.getAutosaveInterval().ToString();
			txtFileExt.Text = preferenceStore.getPageFileExtension();
			btnEnableArchiving.Checked = preferenceStore.isArchivingEnabled();
			// Only the days, hours and minutes parts are shown, so seconds are lost on save. For
			// example, 1.02:30:45 displays as 1, 2 and 30 and is saved back as 1.02:30:00. The
			// hours and minutes parts of a TimeSpan fit the spinner maxima of 23 and 59.
			nbrDays.Value = preferenceStore.getArchiveInterval().Days;
			nbrHours.Value = preferenceStore.getArchiveInterval().Hours;
			nbrMinutes.Value = preferenceStore.getArchiveInterval().Minutes;
			// InitializeComponent limits this spinner to 0 through 9.
			nbrInnerLevel.Value = preferenceStore.getNestLevel();
			btnIncludeNestedLink.Checked = preferenceStore.areNestedPageLinksEnabled();

			// Setting Checked above raises CheckStateChanged only if the value actually changes
			// from the designer default. The handler is therefore called directly so the spinners
			// and labels always match the loaded flag. It ignores its null arguments.
			btnEnableArchiving_CheckedChanged(null,null);
		}

		private void btnCancel_Click(object sender, System.EventArgs e) {
			Close();
		}

		private void btnOK_Click(object sender, System.EventArgs e) {
			// Any group with neither Enable nor Smart checked is saved as DISABLED, including a
			// group where no button was checked at all.
			if (btnBoldEnable.Checked) {
				preferenceStore.setBoldEnabled(PreferencesStore.MARKUP_ENABLED);
			} else if (btnBoldSmart.Checked) {
				preferenceStore.setBoldEnabled(PreferencesStore.MARKUP_SMART);
			} else {
				preferenceStore.setBoldEnabled(PreferencesStore.MARKUP_DISABLED);
			}

			if (btnItalicEnable.Checked) {
				preferenceStore.setItalicEnabled(PreferencesStore.MARKUP_ENABLED);
			} else if (btnItalicSmart.Checked) {
				preferenceStore.setItalicEnabled(PreferencesStore.MARKUP_SMART);
			} else {
				preferenceStore.setItalicEnabled(PreferencesStore.MARKUP_DISABLED);
			}

			if (btnUnderlineEnable.Checked) {
				preferenceStore.setUnderlineEnabled(PreferencesStore.MARKUP_ENABLED);
			} else if (btnUnderlineSmart.Checked) {
				preferenceStore.setUnderlineEnabled(PreferencesStore.MARKUP_SMART);
			} else {
				preferenceStore.setUnderlineEnabled(PreferencesStore.MARKUP_DISABLED);
			}

			if (btnStrikeEnable.Checked) {
				preferenceStore.setStrikeEnabled(PreferencesStore.MARKUP_ENABLED);
			} else if (btnStrikeSmart.Checked) {
				preferenceStore.setStrikeEnabled(PreferencesStore.MARKUP_SMART);
			} else {
				preferenceStore.setStrikeEnabled(PreferencesStore.MARKUP_DISABLED);
			}

			if (btnLinkMarkupEnable.Checked) {
				preferenceStore.setLinksEnabled(PreferencesStore.MARKUP_ENABLED);
			} else if (btnLinkMarkupDisable.Checked) {
				preferenceStore.setLinksEnabled(PreferencesStore.MARKUP_DISABLED);
			}

			preferenceStore.enableSmileySupport(btnEnableSmilies.Checked);
			preferenceStore.enablePageCreated(btnPageCreated.Checked);
			preferenceStore.enablePageModified(btnPageModified.Checked);
			preferenceStore.enableAutoSave(btnAutoSaveEnabled.Checked);
			// If the text is not a valid int, int.Parse throws and the exception is swallowed. The
			// stored autosave interval stays as it was, while the other settings are still saved.
			try {
				preferenceStore.setAutosaveInterval(int.Parse(txtAutosaveMins.Text));
			} catch (Exception) {
			}
			preferenceStore.setPageFileExtension(txtFileExt.Text);
			preferenceStore.enablePageArchiving(btnEnableArchiving.Checked);
			// Builds the interval from the three spinners with zero seconds. For example, 2, 5 and
			// 30 give 2.05:30:00. It is saved even when archiving is unchecked.
			preferenceStore.setArchiveInterval(new TimeSpan(Convert.ToInt32(nbrDays.Value),Convert.ToInt32(nbrHours.Value),Convert.ToInt32(nbrMinutes.Value),0));
			preferenceStore.setNestLevel(Convert.ToInt32(nbrInnerLevel.Value));
			preferenceStore.enableNestedPageLinks(btnIncludeNestedLink.Checked);
			
			// Setting DialogResult to OK lets the caller tell a confirmed dialog apart from one
			// closed by Cancel.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Wired to CheckStateChanged in InitializeComponent. It reads only the check box, which is
		/// why the constructor can call it with null arguments.
		/// </summary>
		private void btnEnableArchiving_CheckedChanged(object sender, System.EventArgs e) {
			nbrDays.Enabled = btnEnableArchiving.Checked;
			nbrHours.Enabled = btnEnableArchiving.Checked;
			nbrMinutes.Enabled = btnEnableArchiving.Checked;
			lblDays.Enabled = btnEnableArchiving.Checked;
			lblHours.Enabled = btnEnableArchiving.Checked;
			lblMinutes.Enabled = btnEnableArchiving.Checked;
		}

		private void btnFontPicker_Click(object sender, System.EventArgs e) {
			FontDialog fd = new FontDialog();
			// The font dialog starts from the font currently in the store.
			fd.Font = preferenceStore.GetEditViewFont();
			DialogResult dr = fd.ShowDialog();
			// The font is written to the store at once, outside the OK/Cancel flow of this form,
			// so choosing Cancel afterwards does not undo a font change.
			if (dr == DialogResult.OK){
				preferenceStore.SetEditViewFont(fd.Font);
			}
			fd.Dispose();
			
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// Managed components are released only on an explicit Dispose, not from a finalizer.
			// base.Dispose then disposes the form and the controls it contains.
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.btnOK = new System.Windows.Forms.MenuItem();
			this.btnCancel = new System.Windows.Forms.MenuItem();
			this.label2 = new System.Windows.Forms.Label();
			this.btnBoldEnable = new System.Windows.Forms.RadioButton();
			this.btnBoldDisable = new System.Windows.Forms.RadioButton();
			this.btnBoldSmart = new System.Windows.Forms.RadioButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnItalicSmart = new System.Windows.Forms.RadioButton();
			this.btnItalicDisable = new System.Windows.Forms.RadioButton();
			this.label3 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnItalicEnable = new System.Windows.Forms.RadioButton();
			this.btnUnderlineSmart = new System.Windows.Forms.RadioButton();
			this.btnUnderlineDisable = new System.Windows.Forms.RadioButton();
			this.label4 = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.btnUnderlineEnable = new System.Windows.Forms.RadioButton();
			this.panel4 = new System.Windows.Forms.Panel();
			this.btnStrikeSmart = new System.Windows.Forms.RadioButton();
			this.label5 = new System.Windows.Forms.Label();
			this.btnStrikeDisable = new System.Windows.Forms.RadioButton();
			this.btnStrikeEnable = new System.Windows.Forms.RadioButton();
			this.panel5 = new System.Windows.Forms.Panel();
			this.label6 = new System.Windows.Forms.Label();
			this.btnLinkMarkupDisable = new System.Windows.Forms.RadioButton();
			this.btnLinkMarkupEnable = new System.Windows.Forms.RadioButton();
			this.panel6 = new System.Windows.Forms.Panel();
			this.btnPageModified = new System.Windows.Forms.CheckBox();
			this.btnPageCreated = new System.Windows.Forms.CheckBox();
			this.label7 = new System.Windows.Forms.Label();
			this.panel7 = new System.Windows.Forms.Panel();
			this.label10 = new System.Windows.Forms.Label();
			this.txtAutosaveMins = new System.Windows.Forms.TextBox();
			this.btnAutoSaveEnabled = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.panel8 = new System.Windows.Forms.Panel();
			this.label9 = new System.Windows.Forms.Label();
			this.btnEnableSmilies = new System.Windows.Forms.CheckBox();
			this.panel9 = new System.Windows.Forms.Panel();
			this.txtFileExt = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.panel10 = new System.Windows.Forms.Panel();
			this.panel11 = new System.Windows.Forms.Panel();
			this.lblMinutes = new System.Windows.Forms.Label();
			this.nbrMinutes = new System.Windows.Forms.NumericUpDown();
			this.lblHours = new System.Windows.Forms.Label();
			this.nbrHours = new System.Windows.Forms.NumericUpDown();
			this.lblDays = new System.Windows.Forms.Label();
			this.nbrDays = new System.Windows.Forms.NumericUpDown();
			this.btnEnableArchiving = new System.Windows.Forms.CheckBox();
			this.label12 = new System.Windows.Forms.Label();
			this.panel12 = new System.Windows.Forms.Panel();
			this.btnIncludeNestedLink = new System.Windows.Forms.CheckBox();
			this.nbrInnerLevel = new System.Windows.Forms.NumericUpDown();
			this.label13 = new System.Windows.Forms.Label();
			this.panel13 = new System.Windows.Forms.Panel();
			this.btnFontPicker = new System.Windows.Forms.Button();
			this.label14 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel5.SuspendLayout();
			this.panel6.SuspendLayout();
			this.panel7.SuspendLayout();
			this.panel8.SuspendLayout();
			this.panel9.SuspendLayout();
			this.panel10.SuspendLayout();
			this.panel12.SuspendLayout();
			this.panel13.SuspendLayout();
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
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(3, 4);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(45, 15);
			this.label2.Text = "BOLD";
			// 
			// btnBoldEnable
			// 
			this.btnBoldEnable.Location = new System.Drawing.Point(13, 19);
			this.btnBoldEnable.Name = "btnBoldEnable";
			this.btnBoldEnable.Size = new System.Drawing.Size(68, 20);
			this.btnBoldEnable.TabIndex = 0;
			this.btnBoldEnable.Text = " Enable";
			// 
			// btnBoldDisable
			// 
			this.btnBoldDisable.Location = new System.Drawing.Point(155, 19);
			this.btnBoldDisable.Name = "btnBoldDisable";
			this.btnBoldDisable.Size = new System.Drawing.Size(68, 20);
			this.btnBoldDisable.TabIndex = 2;
			this.btnBoldDisable.Text = "Disable";
			// 
			// btnBoldSmart
			// 
			this.btnBoldSmart.Location = new System.Drawing.Point(85, 19);
			this.btnBoldSmart.Name = "btnBoldSmart";
			this.btnBoldSmart.Size = new System.Drawing.Size(62, 20);
			this.btnBoldSmart.TabIndex = 1;
			this.btnBoldSmart.Text = "'Smart'";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnBoldSmart);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.btnBoldDisable);
			this.panel1.Controls.Add(this.btnBoldEnable);
			this.panel1.Location = new System.Drawing.Point(0, -3);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(226, 39);
			// 
			// btnItalicSmart
			// 
			this.btnItalicSmart.Location = new System.Drawing.Point(85, 19);
			this.btnItalicSmart.Name = "btnItalicSmart";
			this.btnItalicSmart.Size = new System.Drawing.Size(62, 20);
			this.btnItalicSmart.TabIndex = 4;
			this.btnItalicSmart.Text = "'Smart'";
			// 
			// btnItalicDisable
			// 
			this.btnItalicDisable.Location = new System.Drawing.Point(155, 19);
			this.btnItalicDisable.Name = "btnItalicDisable";
			this.btnItalicDisable.Size = new System.Drawing.Size(68, 20);
			this.btnItalicDisable.TabIndex = 5;
			this.btnItalicDisable.Text = "Disable";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(3, 4);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(45, 15);
			this.label3.Text = "ITALIC";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btnItalicSmart);
			this.panel2.Controls.Add(this.label3);
			this.panel2.Controls.Add(this.btnItalicDisable);
			this.panel2.Controls.Add(this.btnItalicEnable);
			this.panel2.Location = new System.Drawing.Point(0, 36);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(226, 39);
			// 
			// btnItalicEnable
			// 
			this.btnItalicEnable.Location = new System.Drawing.Point(13, 19);
			this.btnItalicEnable.Name = "btnItalicEnable";
			this.btnItalicEnable.Size = new System.Drawing.Size(68, 20);
			this.btnItalicEnable.TabIndex = 3;
			this.btnItalicEnable.Text = "Enable";
			// 
			// btnUnderlineSmart
			// 
			this.btnUnderlineSmart.Location = new System.Drawing.Point(85, 19);
			this.btnUnderlineSmart.Name = "btnUnderlineSmart";
			this.btnUnderlineSmart.Size = new System.Drawing.Size(62, 20);
			this.btnUnderlineSmart.TabIndex = 7;
			this.btnUnderlineSmart.Text = "'Smart'";
			// 
			// btnUnderlineDisable
			// 
			this.btnUnderlineDisable.Location = new System.Drawing.Point(155, 19);
			this.btnUnderlineDisable.Name = "btnUnderlineDisable";
			this.btnUnderlineDisable.Size = new System.Drawing.Size(68, 20);
			this.btnUnderlineDisable.TabIndex = 8;
			this.btnUnderlineDisable.Text = "Disable";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(3, 4);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(70, 15);
			this.label4.Text = "UNDERLINE";
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.btnUnderlineSmart);
			this.panel3.Controls.Add(this.label4);
			this.panel3.Controls.Add(this.btnUnderlineDisable);
			this.panel3.Controls.Add(this.btnUnderlineEnable);
			this.panel3.Location = new System.Drawing.Point(0, 75);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(226, 39);
			// 
			// btnUnderlineEnable
			// 
			this.btnUnderlineEnable.Location = new System.Drawing.Point(13, 19);
			this.btnUnderlineEnable.Name = "btnUnderlineEnable";
			this.btnUnderlineEnable.Size = new System.Drawing.Size(68, 20);
			this.btnUnderlineEnable.TabIndex = 6;
			this.btnUnderlineEnable.Text = "Enable";
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.btnStrikeSmart);
			this.panel4.Controls.Add(this.label5);
			this.panel4.Controls.Add(this.btnStrikeDisable);
			this.panel4.Controls.Add(this.btnStrikeEnable);
			this.panel4.Location = new System.Drawing.Point(0, 114);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(226, 39);
			// 
			// btnStrikeSmart
			// 
			this.btnStrikeSmart.Location = new System.Drawing.Point(85, 19);
			this.btnStrikeSmart.Name = "btnStrikeSmart";
			this.btnStrikeSmart.Size = new System.Drawing.Size(62, 20);
			this.btnStrikeSmart.TabIndex = 10;
			this.btnStrikeSmart.Text = "'Smart'";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(3, 4);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(45, 15);
			this.label5.Text = "STRIKE";
			// 
			// btnStrikeDisable
			// 
			this.btnStrikeDisable.Location = new System.Drawing.Point(155, 19);
			this.btnStrikeDisable.Name = "btnStrikeDisable";
			this.btnStrikeDisable.Size = new System.Drawing.Size(68, 20);
			this.btnStrikeDisable.TabIndex = 11;
			this.btnStrikeDisable.Text = "Disable";
			// 
			// btnStrikeEnable
			// 
			this.btnStrikeEnable.Location = new System.Drawing.Point(13, 19);
			this.btnStrikeEnable.Name = "btnStrikeEnable";
			this.btnStrikeEnable.Size = new System.Drawing.Size(68, 20);
			this.btnStrikeEnable.TabIndex = 9;
			this.btnStrikeEnable.Text = "Enable";
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this.label6);
			this.panel5.Controls.Add(this.btnLinkMarkupDisable);
			this.panel5.Controls.Add(this.btnLinkMarkupEnable);
			this.panel5.Location = new System.Drawing.Point(0, 153);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(226, 39);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(3, 4);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(100, 15);
			this.label6.Text = "IN HYPERLINKS";
			// 
			// btnLinkMarkupDisable
			// 
			this.btnLinkMarkupDisable.Location = new System.Drawing.Point(155, 19);
			this.btnLinkMarkupDisable.Name = "btnLinkMarkupDisable";
			this.btnLinkMarkupDisable.Size = new System.Drawing.Size(68, 20);
			this.btnLinkMarkupDisable.TabIndex = 13;
			this.btnLinkMarkupDisable.Text = "Disable";
			// 
			// btnLinkMarkupEnable
			// 
			this.btnLinkMarkupEnable.Location = new System.Drawing.Point(13, 19);
			this.btnLinkMarkupEnable.Name = "btnLinkMarkupEnable";
			this.btnLinkMarkupEnable.Size = new System.Drawing.Size(68, 20);
			this.btnLinkMarkupEnable.TabIndex = 12;
			this.btnLinkMarkupEnable.Text = "Enable";
			// 
			// panel6
			// 
			this.panel6.Controls.Add(this.btnPageModified);
			this.panel6.Controls.Add(this.btnPageCreated);
			this.panel6.Controls.Add(this.label7);
			this.panel6.Location = new System.Drawing.Point(0, 192);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(226, 39);
			// 
			// btnPageModified
			// 
			this.btnPageModified.Location = new System.Drawing.Point(85, 20);
			this.btnPageModified.Name = "btnPageModified";
			this.btnPageModified.Size = new System.Drawing.Size(125, 19);
			this.btnPageModified.TabIndex = 15;
			this.btnPageModified.Text = "Page modified";
			// 
			// btnPageCreated
			// 
			this.btnPageCreated.Location = new System.Drawing.Point(85, 5);
			this.btnPageCreated.Name = "btnPageCreated";
			this.btnPageCreated.Size = new System.Drawing.Size(138, 16);
			this.btnPageCreated.TabIndex = 14;
			this.btnPageCreated.Text = "Page created";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(3, 4);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(60, 15);
			this.label7.Text = "FOOTERS";
			// 
			// panel7
			// 
			this.panel7.Controls.Add(this.label10);
			this.panel7.Controls.Add(this.txtAutosaveMins);
			this.panel7.Controls.Add(this.btnAutoSaveEnabled);
			this.panel7.Controls.Add(this.label1);
			this.panel7.Location = new System.Drawing.Point(0, 231);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(226, 39);
			// 
			// label10
			// 
			this.label10.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label10.Location = new System.Drawing.Point(144, 21);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(42, 15);
			this.label10.Text = "Interval";
			// 
			// txtAutosaveMins
			// 
			this.txtAutosaveMins.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.txtAutosaveMins.Location = new System.Drawing.Point(188, 18);
			this.txtAutosaveMins.Name = "txtAutosaveMins";
			this.txtAutosaveMins.Size = new System.Drawing.Size(33, 19);
			this.txtAutosaveMins.TabIndex = 18;
			// 
			// btnAutoSaveEnabled
			// 
			this.btnAutoSaveEnabled.Location = new System.Drawing.Point(85, 6);
			this.btnAutoSaveEnabled.Name = "btnAutoSaveEnabled";
			this.btnAutoSaveEnabled.Size = new System.Drawing.Size(64, 16);
			this.btnAutoSaveEnabled.TabIndex = 17;
			this.btnAutoSaveEnabled.Text = "Enable";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(3, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(65, 15);
			this.label1.Text = "AUTOSAVE";
			// 
			// panel8
			// 
			this.panel8.Controls.Add(this.label9);
			this.panel8.Controls.Add(this.btnEnableSmilies);
			this.panel8.Location = new System.Drawing.Point(0, 413);
			this.panel8.Name = "panel8";
			this.panel8.Size = new System.Drawing.Size(226, 25);
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(3, 5);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(114, 15);
			this.label9.Text = "SMILEYS";
			// 
			// btnEnableSmilies
			// 
			this.btnEnableSmilies.Location = new System.Drawing.Point(155, 5);
			this.btnEnableSmilies.Name = "btnEnableSmilies";
			this.btnEnableSmilies.Size = new System.Drawing.Size(68, 16);
			this.btnEnableSmilies.TabIndex = 16;
			this.btnEnableSmilies.Text = "Enable";
			// 
			// panel9
			// 
			this.panel9.Controls.Add(this.txtFileExt);
			this.panel9.Controls.Add(this.label11);
			this.panel9.Controls.Add(this.label8);
			this.panel9.Location = new System.Drawing.Point(0, 270);
			this.panel9.Name = "panel9";
			this.panel9.Size = new System.Drawing.Size(226, 32);
			// 
			// txtFileExt
			// 
			this.txtFileExt.Anchor = System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Left|System.Windows.Forms.AnchorStyles.Right;
			this.txtFileExt.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.txtFileExt.Location = new System.Drawing.Point(182, 8);
			this.txtFileExt.Name = "txtFileExt";
			this.txtFileExt.Size = new System.Drawing.Size(39, 19);
			this.txtFileExt.TabIndex = 18;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(3, 5);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(100, 19);
			this.label11.Text = "FILE EXTENSION";
			// 
			// label8
			// 
			this.label8.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label8.Location = new System.Drawing.Point(103, 14);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(78, 15);
			this.label8.Text = "(Needs restart)";
			// 
			// panel10
			// 
			this.panel10.Controls.Add(this.panel11);
			this.panel10.Controls.Add(this.lblMinutes);
			this.panel10.Controls.Add(this.nbrMinutes);
			this.panel10.Controls.Add(this.lblHours);
			this.panel10.Controls.Add(this.nbrHours);
			this.panel10.Controls.Add(this.lblDays);
			this.panel10.Controls.Add(this.nbrDays);
			this.panel10.Controls.Add(this.btnEnableArchiving);
			this.panel10.Controls.Add(this.label12);
			this.panel10.Location = new System.Drawing.Point(0, 302);
			this.panel10.Name = "panel10";
			this.panel10.Size = new System.Drawing.Size(226, 46);
			// 
			// panel11
			// 
			this.panel11.Location = new System.Drawing.Point(0, 45);
			this.panel11.Name = "panel11";
			this.panel11.Size = new System.Drawing.Size(226, 25);
			// 
			// lblMinutes
			// 
			this.lblMinutes.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblMinutes.Location = new System.Drawing.Point(194, 24);
			this.lblMinutes.Name = "lblMinutes";
			this.lblMinutes.Size = new System.Drawing.Size(27, 15);
			this.lblMinutes.Text = "mins";
			// 
			// nbrMinutes
			// 
			this.nbrMinutes.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.nbrMinutes.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.nbrMinutes.Location = new System.Drawing.Point(153, 21);
			this.nbrMinutes.Maximum = new System.Decimal(new int[] {
																	   59,
																	   0,
																	   0,
																	   0});
			this.nbrMinutes.Name = "nbrMinutes";
			this.nbrMinutes.Size = new System.Drawing.Size(40, 20);
			this.nbrMinutes.TabIndex = 9;
			// 
			// lblHours
			// 
			this.lblHours.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblHours.Location = new System.Drawing.Point(118, 24);
			this.lblHours.Name = "lblHours";
			this.lblHours.Size = new System.Drawing.Size(35, 15);
			this.lblHours.Text = "hours,";
			// 
			// nbrHours
			// 
			this.nbrHours.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.nbrHours.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.nbrHours.Location = new System.Drawing.Point(77, 21);
			this.nbrHours.Maximum = new System.Decimal(new int[] {
																	 23,
																	 0,
																	 0,
																	 0});
			this.nbrHours.Name = "nbrHours";
			this.nbrHours.Size = new System.Drawing.Size(40, 20);
			this.nbrHours.TabIndex = 6;
			// 
			// lblDays
			// 
			this.lblDays.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblDays.Location = new System.Drawing.Point(46, 24);
			this.lblDays.Name = "lblDays";
			this.lblDays.Size = new System.Drawing.Size(30, 15);
			this.lblDays.Text = "days,";
			// 
			// nbrDays
			// 
			this.nbrDays.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.nbrDays.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.nbrDays.Location = new System.Drawing.Point(5, 21);
			this.nbrDays.Name = "nbrDays";
			this.nbrDays.Size = new System.Drawing.Size(40, 20);
			this.nbrDays.TabIndex = 3;
			// 
			// btnEnableArchiving
			// 
			this.btnEnableArchiving.Location = new System.Drawing.Point(85, 2);
			this.btnEnableArchiving.Name = "btnEnableArchiving";
			this.btnEnableArchiving.Size = new System.Drawing.Size(80, 20);
			this.btnEnableArchiving.TabIndex = 2;
			this.btnEnableArchiving.Text = "Enable ";
			this.btnEnableArchiving.CheckStateChanged += new System.EventHandler(this.btnEnableArchiving_CheckedChanged);
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(3, 3);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(100, 19);
			this.label12.Text = "ARCHIVING";
			// 
			// panel12
			// 
			this.panel12.Controls.Add(this.btnIncludeNestedLink);
			this.panel12.Controls.Add(this.nbrInnerLevel);
			this.panel12.Controls.Add(this.label13);
			this.panel12.Location = new System.Drawing.Point(0, 373);
			this.panel12.Name = "panel12";
			this.panel12.Size = new System.Drawing.Size(226, 40);
			// 
			// btnIncludeNestedLink
			// 
			this.btnIncludeNestedLink.Checked = true;
			this.btnIncludeNestedLink.CheckState = System.Windows.Forms.CheckState.Checked;
			this.btnIncludeNestedLink.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.btnIncludeNestedLink.Location = new System.Drawing.Point(131, 20);
			this.btnIncludeNestedLink.Name = "btnIncludeNestedLink";
			this.btnIncludeNestedLink.Size = new System.Drawing.Size(85, 20);
			this.btnIncludeNestedLink.TabIndex = 3;
			this.btnIncludeNestedLink.Text = "Include link";
			// 
			// nbrInnerLevel
			// 
			this.nbrInnerLevel.Location = new System.Drawing.Point(169, 2);
			this.nbrInnerLevel.Maximum = new System.Decimal(new int[] {
																		  9,
																		  0,
																		  0,
																		  0});
			this.nbrInnerLevel.Name = "nbrInnerLevel";
			this.nbrInnerLevel.Size = new System.Drawing.Size(52, 22);
			this.nbrInnerLevel.TabIndex = 1;
			this.nbrInnerLevel.Value = new System.Decimal(new int[] {
																		1,
																		0,
																		0,
																		0});
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(3, 5);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(150, 15);
			this.label13.Text = "INNER PAGES";
			// 
			// panel13
			// 
			this.panel13.Controls.Add(this.btnFontPicker);
			this.panel13.Controls.Add(this.label14);
			this.panel13.Location = new System.Drawing.Point(0, 348);
			this.panel13.Name = "panel13";
			this.panel13.Size = new System.Drawing.Size(226, 25);
			// 
			// btnFontPicker
			// 
			this.btnFontPicker.Anchor = System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Right;
			this.btnFontPicker.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.btnFontPicker.Location = new System.Drawing.Point(149, 5);
			this.btnFontPicker.Name = "btnFontPicker";
			this.btnFontPicker.Size = new System.Drawing.Size(72, 15);
			this.btnFontPicker.TabIndex = 1;
			this.btnFontPicker.Text = "Choose ...";
			this.btnFontPicker.Click += new System.EventHandler(this.btnFontPicker_Click);
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(3, 5);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(114, 15);
			this.label14.Text = "EDIT VIEW FONT";
			// 
			// Preferences
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.panel13);
			this.Controls.Add(this.panel12);
			this.Controls.Add(this.panel10);
			this.Controls.Add(this.panel9);
			this.Controls.Add(this.panel8);
			this.Controls.Add(this.panel7);
			this.Controls.Add(this.panel6);
			this.Controls.Add(this.panel5);
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Menu = this.mainMenu1;
			this.Name = "Preferences";
			this.Text = "Preferences";
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.panel6.ResumeLayout(false);
			this.panel7.ResumeLayout(false);
			this.panel8.ResumeLayout(false);
			this.panel9.ResumeLayout(false);
			this.panel10.ResumeLayout(false);
			this.panel12.ResumeLayout(false);
			this.panel13.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
