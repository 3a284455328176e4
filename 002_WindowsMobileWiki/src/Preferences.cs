/*
 * A settings dialog that copies every value from a PreferencesStore into its controls when it is
 * built, lets the user change them, and writes them back only when OK is pressed. The constructor
 * turns each stored markup mode into one checked radio button per group, and btnOK_Click turns the
 * checked buttons back into modes. The chosen edit font stays in a field between the font picker
 * and OK, so Cancel discards it along with everything else. The archiving checkbox enables or
 * disables the day, hour and minute spinners, and the constructor runs that handler once so they
 * match the loaded setting.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Windows_Mobile_Wiki
{
	public class Preferences : Form
	{
		/// <summary>
		/// The store passed to the constructor; it is read only in the constructor and written only
		/// in btnOK_Click.
		/// </summary>
		private PreferencesStore preferenceStore;
		/// <summary>
		/// Starts as the store's font and is replaced only when the user accepts a choice in
		/// btnFontPicker_Click.
		/// </summary>
		private Font editViewFont; // stored on OK only
		private IContainer components;

		#region Windows Form Designer generated code
		//      This call is required by the Windows Form Designer.
		//      NOTE: The Windows Forms designer might not be able to load this method if it was changed manually.
		private void InitializeComponent()
		{
			this.groupBox1 = new GroupBox();
			this.panel5 = new Panel();
			this.btnSmileyDisable = new RadioButton();
			this.btnSmileyEnable = new RadioButton();
			this.label7 = new Label();
			this.btnHelp = new Button();
			this.label5 = new Label();
			this.panel4 = new Panel();
			this.btnStrikeDisable = new RadioButton();
			this.btnStrikeEnable = new RadioButton();
			this.label4 = new Label();
			this.btnStrikeSmart = new RadioButton();
			this.panel3 = new Panel();
			this.btnUnderlineDisable = new RadioButton();
			this.btnUnderlineEnable = new RadioButton();
			this.label3 = new Label();
			this.btnUnderlineSmart = new RadioButton();
			this.panel2 = new Panel();
			this.btnBoldDisable = new RadioButton();
			this.btnBoldEnable = new RadioButton();
			this.label1 = new Label();
			this.btnBoldSmart = new RadioButton();
			this.panel1 = new Panel();
			this.btnItalicDisable = new RadioButton();
			this.btnItalicEnable = new RadioButton();
			this.label2 = new Label();
			this.btnItalicSmart = new RadioButton();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.groupBox2 = new GroupBox();
			this.btnLinkMarkupDisable = new RadioButton();
			this.btnLinkMarkupEnable = new RadioButton();
			this.groupBox3 = new GroupBox();
			this.btnPageModified = new CheckBox();
			this.btnPageCreated = new CheckBox();
			this.groupBox5 = new GroupBox();
			this.label8 = new Label();
			this.txtAutosaveMins = new TextBox();
			this.btnAutoSaveEnabled = new CheckBox();
			this.groupBox4 = new GroupBox();
			this.label9 = new Label();
			this.label6 = new Label();
			this.txtFileExt = new TextBox();
			this.groupBox6 = new GroupBox();
			this.lblMinutes = new Label();
			this.nbrMinutes = new NumericUpDown();
			this.lblHours = new Label();
			this.nbrHours = new NumericUpDown();
			this.lblDays = new Label();
			this.nbrDays = new NumericUpDown();
			this.btnEnableArchiving = new CheckBox();
			this.groupBox7 = new GroupBox();
			this.btnIncludeNestedLink = new CheckBox();
			this.label10 = new Label();
			this.nbrInnerLevel = new NumericUpDown();
			this.groupBox8 = new GroupBox();
			this.btnEnableAutoUpdate = new CheckBox();
			this.groupBox9 = new GroupBox();
			this.btnFontPicker = new Button();
			this.groupBox1.SuspendLayout();
			this.panel5.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nbrMinutes)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nbrHours)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nbrDays)).BeginInit();
			this.groupBox7.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nbrInnerLevel)).BeginInit();
			this.groupBox8.SuspendLayout();
			this.groupBox9.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.panel5);
			this.groupBox1.Controls.Add(this.btnHelp);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.panel4);
			this.groupBox1.Controls.Add(this.panel3);
			this.groupBox1.Controls.Add(this.panel2);
			this.groupBox1.Controls.Add(this.panel1);
			this.groupBox1.Location = new System.Drawing.Point(9, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(359, 161);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Enable / Disable inline wiki markup";
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this.btnSmileyDisable);
			this.panel5.Controls.Add(this.btnSmileyEnable);
			this.panel5.Controls.Add(this.label7);
			this.panel5.Location = new System.Drawing.Point(6, 100);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(347, 22);
			this.panel5.TabIndex = 8;
			// 
			// btnSmileyDisable
			// 
			this.btnSmileyDisable.AutoSize = true;
			this.btnSmileyDisable.Location = new System.Drawing.Point(227, 3);
			this.btnSmileyDisable.Name = "btnSmileyDisable";
			this.btnSmileyDisable.Size = new System.Drawing.Size(60, 17);
			this.btnSmileyDisable.TabIndex = 3;
			this.btnSmileyDisable.TabStop = true;
			this.btnSmileyDisable.Text = "Disable";
			this.btnSmileyDisable.UseVisualStyleBackColor = true;
			// 
			// btnSmileyEnable
			// 
			this.btnSmileyEnable.AutoSize = true;
			this.btnSmileyEnable.Location = new System.Drawing.Point(101, 3);
			this.btnSmileyEnable.Name = "btnSmileyEnable";
			this.btnSmileyEnable.Size = new System.Drawing.Size(58, 17);
			this.btnSmileyEnable.TabIndex = 1;
			this.btnSmileyEnable.TabStop = true;
			this.btnSmileyEnable.Text = "Enable";
			this.btnSmileyEnable.UseVisualStyleBackColor = true;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(5, 3);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(53, 13);
			this.label7.TabIndex = 4;
			this.label7.Text = "SMILEYS";
			// 
			// btnHelp
			// 
			this.btnHelp.Location = new System.Drawing.Point(6, 126);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new System.Drawing.Size(75, 23);
			this.btnHelp.TabIndex = 7;
			this.btnHelp.Text = "Help";
			this.btnHelp.UseVisualStyleBackColor = true;
			this.btnHelp.Click += new EventHandler(this.btnHelp_Click);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(87, 131);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(221, 13);
			this.label5.TabIndex = 1;
			this.label5.Text = "See \'Help\' for an explanation of \'Smart\' syntax";
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.btnStrikeDisable);
			this.panel4.Controls.Add(this.btnStrikeEnable);
			this.panel4.Controls.Add(this.label4);
			this.panel4.Controls.Add(this.btnStrikeSmart);
			this.panel4.Location = new System.Drawing.Point(6, 78);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(347, 22);
			this.panel4.TabIndex = 6;
			// 
			// btnStrikeDisable
			// 
			this.btnStrikeDisable.AutoSize = true;
			this.btnStrikeDisable.Location = new System.Drawing.Point(227, 3);
			this.btnStrikeDisable.Name = "btnStrikeDisable";
			this.btnStrikeDisable.Size = new System.Drawing.Size(60, 17);
			this.btnStrikeDisable.TabIndex = 3;
			this.btnStrikeDisable.TabStop = true;
			this.btnStrikeDisable.Text = "Disable";
			this.btnStrikeDisable.UseVisualStyleBackColor = true;
			// 
			// btnStrikeEnable
			// 
			this.btnStrikeEnable.AutoSize = true;
			this.btnStrikeEnable.Location = new System.Drawing.Point(101, 3);
			this.btnStrikeEnable.Name = "btnStrikeEnable";
			this.btnStrikeEnable.Size = new System.Drawing.Size(58, 17);
			this.btnStrikeEnable.TabIndex = 1;
			this.btnStrikeEnable.TabStop = true;
			this.btnStrikeEnable.Text = "Enable";
			this.btnStrikeEnable.UseVisualStyleBackColor = true;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(5, 3);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(52, 13);
			this.label4.TabIndex = 4;
			this.label4.Text = "STRIKE -";
			// 
			// btnStrikeSmart
			// 
			this.btnStrikeSmart.AutoSize = true;
			this.btnStrikeSmart.Location = new System.Drawing.Point(165, 3);
			this.btnStrikeSmart.Name = "btnStrikeSmart";
			this.btnStrikeSmart.Size = new System.Drawing.Size(56, 17);
			this.btnStrikeSmart.TabIndex = 2;
			this.btnStrikeSmart.TabStop = true;
			this.btnStrikeSmart.Text = "\'Smart\'";
			this.btnStrikeSmart.UseVisualStyleBackColor = true;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.btnUnderlineDisable);
			this.panel3.Controls.Add(this.btnUnderlineEnable);
			this.panel3.Controls.Add(this.label3);
			this.panel3.Controls.Add(this.btnUnderlineSmart);
			this.panel3.Location = new System.Drawing.Point(6, 59);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(347, 22);
			this.panel3.TabIndex = 6;
			// 
			// btnUnderlineDisable
			// 
			this.btnUnderlineDisable.AutoSize = true;
			this.btnUnderlineDisable.Location = new System.Drawing.Point(227, 3);
			this.btnUnderlineDisable.Name = "btnUnderlineDisable";
			this.btnUnderlineDisable.Size = new System.Drawing.Size(60, 17);
			this.btnUnderlineDisable.TabIndex = 3;
			this.btnUnderlineDisable.TabStop = true;
			this.btnUnderlineDisable.Text = "Disable";
			this.btnUnderlineDisable.UseVisualStyleBackColor = true;
			// 
			// btnUnderlineEnable
			// 
			this.btnUnderlineEnable.AutoSize = true;
			this.btnUnderlineEnable.Location = new System.Drawing.Point(101, 3);
			this.btnUnderlineEnable.Name = "btnUnderlineEnable";
			this.btnUnderlineEnable.Size = new System.Drawing.Size(58, 17);
			this.btnUnderlineEnable.TabIndex = 1;
			this.btnUnderlineEnable.TabStop = true;
			this.btnUnderlineEnable.Text = "Enable";
			this.btnUnderlineEnable.UseVisualStyleBackColor = true;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(5, 3);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(79, 13);
			this.label3.TabIndex = 4;
			this.label3.Text = "UNDERLINE _";
			// 
			// btnUnderlineSmart
			// 
			this.btnUnderlineSmart.AutoSize = true;
			this.btnUnderlineSmart.Location = new System.Drawing.Point(165, 3);
			this.btnUnderlineSmart.Name = "btnUnderlineSmart";
			this.btnUnderlineSmart.Size = new System.Drawing.Size(56, 17);
			this.btnUnderlineSmart.TabIndex = 2;
			this.btnUnderlineSmart.TabStop = true;
			this.btnUnderlineSmart.Text = "\'Smart\'";
			this.btnUnderlineSmart.UseVisualStyleBackColor = true;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btnBoldDisable);
			this.panel2.Controls.Add(this.btnBoldEnable);
			this.panel2.Controls.Add(this.label1);
			this.panel2.Controls.Add(this.btnBoldSmart);
			this.panel2.Location = new System.Drawing.Point(6, 19);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(347, 21);
			this.panel2.TabIndex = 6;
			// 
			// btnBoldDisable
			// 
			this.btnBoldDisable.AutoSize = true;
			this.btnBoldDisable.Location = new System.Drawing.Point(227, 3);
			this.btnBoldDisable.Name = "btnBoldDisable";
			this.btnBoldDisable.Size = new System.Drawing.Size(60, 17);
			this.btnBoldDisable.TabIndex = 2;
			this.btnBoldDisable.TabStop = true;
			this.btnBoldDisable.Text = "Disable";
			this.btnBoldDisable.UseVisualStyleBackColor = true;
			// 
			// btnBoldEnable
			// 
			this.btnBoldEnable.AutoSize = true;
			this.btnBoldEnable.Location = new System.Drawing.Point(101, 3);
			this.btnBoldEnable.Name = "btnBoldEnable";
			this.btnBoldEnable.Size = new System.Drawing.Size(58, 17);
			this.btnBoldEnable.TabIndex = 0;
			this.btnBoldEnable.TabStop = true;
			this.btnBoldEnable.Text = "Enable";
			this.btnBoldEnable.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(5, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(43, 13);
			this.label1.TabIndex = 3;
			this.label1.Text = "BOLD *";
			// 
			// btnBoldSmart
			// 
			this.btnBoldSmart.AutoSize = true;
			this.btnBoldSmart.Location = new System.Drawing.Point(165, 3);
			this.btnBoldSmart.Name = "btnBoldSmart";
			this.btnBoldSmart.Size = new System.Drawing.Size(56, 17);
			this.btnBoldSmart.TabIndex = 1;
			this.btnBoldSmart.TabStop = true;
			this.btnBoldSmart.Text = "\'Smart\'";
			this.btnBoldSmart.UseVisualStyleBackColor = true;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnItalicDisable);
			this.panel1.Controls.Add(this.btnItalicEnable);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.btnItalicSmart);
			this.panel1.Location = new System.Drawing.Point(6, 40);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(347, 22);
			this.panel1.TabIndex = 5;
			// 
			// btnItalicDisable
			// 
			this.btnItalicDisable.AutoSize = true;
			this.btnItalicDisable.Location = new System.Drawing.Point(227, 3);
			this.btnItalicDisable.Name = "btnItalicDisable";
			this.btnItalicDisable.Size = new System.Drawing.Size(60, 17);
			this.btnItalicDisable.TabIndex = 3;
			this.btnItalicDisable.TabStop = true;
			this.btnItalicDisable.Text = "Disable";
			this.btnItalicDisable.UseVisualStyleBackColor = true;
			// 
			// btnItalicEnable
			// 
			this.btnItalicEnable.AutoSize = true;
			this.btnItalicEnable.Location = new System.Drawing.Point(101, 3);
			this.btnItalicEnable.Name = "btnItalicEnable";
			this.btnItalicEnable.Size = new System.Drawing.Size(58, 17);
			this.btnItalicEnable.TabIndex = 1;
			this.btnItalicEnable.TabStop = true;
			this.btnItalicEnable.Text = "Enable";
			this.btnItalicEnable.UseVisualStyleBackColor = true;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(5, 3);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(49, 13);
			this.label2.TabIndex = 4;
			this.label2.Text = "ITALIC =";
			// 
			// btnItalicSmart
			// 
			this.btnItalicSmart.AutoSize = true;
			this.btnItalicSmart.Location = new System.Drawing.Point(165, 3);
			this.btnItalicSmart.Name = "btnItalicSmart";
			this.btnItalicSmart.Size = new System.Drawing.Size(56, 17);
			this.btnItalicSmart.TabIndex = 2;
			this.btnItalicSmart.TabStop = true;
			this.btnItalicSmart.Text = "\'Smart\'";
			this.btnItalicSmart.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.btnOK.Location = new System.Drawing.Point(570, 323);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.btnCancel.Location = new System.Drawing.Point(651, 323);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.groupBox2.Controls.Add(this.btnLinkMarkupDisable);
			this.groupBox2.Controls.Add(this.btnLinkMarkupEnable);
			this.groupBox2.Location = new System.Drawing.Point(9, 175);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(359, 43);
			this.groupBox2.TabIndex = 3;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Apply wiki markup in link URLs";
			// 
			// btnLinkMarkupDisable
			// 
			this.btnLinkMarkupDisable.AutoSize = true;
			this.btnLinkMarkupDisable.Location = new System.Drawing.Point(236, 19);
			this.btnLinkMarkupDisable.Name = "btnLinkMarkupDisable";
			this.btnLinkMarkupDisable.Size = new System.Drawing.Size(60, 17);
			this.btnLinkMarkupDisable.TabIndex = 1;
			this.btnLinkMarkupDisable.TabStop = true;
			this.btnLinkMarkupDisable.Text = "Disable";
			this.btnLinkMarkupDisable.UseVisualStyleBackColor = true;
			// 
			// btnLinkMarkupEnable
			// 
			this.btnLinkMarkupEnable.AutoSize = true;
			this.btnLinkMarkupEnable.Location = new System.Drawing.Point(110, 19);
			this.btnLinkMarkupEnable.Name = "btnLinkMarkupEnable";
			this.btnLinkMarkupEnable.Size = new System.Drawing.Size(58, 17);
			this.btnLinkMarkupEnable.TabIndex = 0;
			this.btnLinkMarkupEnable.TabStop = true;
			this.btnLinkMarkupEnable.Text = "Enable";
			this.btnLinkMarkupEnable.UseVisualStyleBackColor = true;
			// 
			// groupBox3
			// 
			this.groupBox3.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.groupBox3.Controls.Add(this.btnPageModified);
			this.groupBox3.Controls.Add(this.btnPageCreated);
			this.groupBox3.Location = new System.Drawing.Point(9, 222);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(359, 67);
			this.groupBox3.TabIndex = 4;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Display page footers";
			// 
			// btnPageModified
			// 
			this.btnPageModified.AutoSize = true;
			this.btnPageModified.Location = new System.Drawing.Point(17, 42);
			this.btnPageModified.Name = "btnPageModified";
			this.btnPageModified.Size = new System.Drawing.Size(162, 17);
			this.btnPageModified.TabIndex = 1;
			this.btnPageModified.Text = "Page last modified timestamp";
			this.btnPageModified.UseVisualStyleBackColor = true;
			// 
			// btnPageCreated
			// 
			this.btnPageCreated.AutoSize = true;
			this.btnPageCreated.Location = new System.Drawing.Point(17, 19);
			this.btnPageCreated.Name = "btnPageCreated";
			this.btnPageCreated.Size = new System.Drawing.Size(140, 17);
			this.btnPageCreated.TabIndex = 0;
			this.btnPageCreated.Text = "Page created timestamp";
			this.btnPageCreated.UseVisualStyleBackColor = true;
			// 
			// groupBox5
			// 
			this.groupBox5.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.groupBox5.Controls.Add(this.label8);
			this.groupBox5.Controls.Add(this.txtAutosaveMins);
			this.groupBox5.Controls.Add(this.btnAutoSaveEnabled);
			this.groupBox5.Location = new System.Drawing.Point(374, 59);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(359, 43);
			this.groupBox5.TabIndex = 6;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Automatically save pages";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(128, 19);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(122, 13);
			this.label8.TabIndex = 2;
			this.label8.Text = "Minutes between saves:";
			this.label8.TextAlign = ContentAlignment.MiddleRight;
			// 
			// txtAutosaveMins
			// 
			this.txtAutosaveMins.Location = new System.Drawing.Point(253, 16);
			this.txtAutosaveMins.Name = "txtAutosaveMins";
			this.txtAutosaveMins.Size = new System.Drawing.Size(100, 20);
			this.txtAutosaveMins.TabIndex = 1;
			// 
			// btnAutoSaveEnabled
			// 
			this.btnAutoSaveEnabled.AutoSize = true;
			this.btnAutoSaveEnabled.Location = new System.Drawing.Point(14, 19);
			this.btnAutoSaveEnabled.Name = "btnAutoSaveEnabled";
			this.btnAutoSaveEnabled.Size = new System.Drawing.Size(65, 17);
			this.btnAutoSaveEnabled.TabIndex = 0;
			this.btnAutoSaveEnabled.Text = "Enabled";
			this.btnAutoSaveEnabled.UseVisualStyleBackColor = true;
			// 
			// groupBox4
			// 
			this.groupBox4.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.groupBox4.Controls.Add(this.label9);
			this.groupBox4.Controls.Add(this.label6);
			this.groupBox4.Controls.Add(this.txtFileExt);
			this.groupBox4.Location = new System.Drawing.Point(374, 246);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(359, 43);
			this.groupBox4.TabIndex = 7;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Wiki file extension";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.label9.Location = new System.Drawing.Point(219, 19);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(76, 13);
			this.label9.TabIndex = 3;
			this.label9.Text = "(Needs restart)";
			this.label9.TextAlign = ContentAlignment.MiddleRight;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(16, 19);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(74, 13);
			this.label6.TabIndex = 2;
			this.label6.Text = "File extension:";
			this.label6.TextAlign = ContentAlignment.MiddleRight;
			// 
			// txtFileExt
			// 
			this.txtFileExt.Location = new System.Drawing.Point(98, 16);
			this.txtFileExt.Name = "txtFileExt";
			this.txtFileExt.Size = new System.Drawing.Size(100, 20);
			this.txtFileExt.TabIndex = 1;
			// 
			// groupBox6
			// 
			this.groupBox6.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.groupBox6.Controls.Add(this.lblMinutes);
			this.groupBox6.Controls.Add(this.nbrMinutes);
			this.groupBox6.Controls.Add(this.lblHours);
			this.groupBox6.Controls.Add(this.nbrHours);
			this.groupBox6.Controls.Add(this.lblDays);
			this.groupBox6.Controls.Add(this.nbrDays);
			this.groupBox6.Controls.Add(this.btnEnableArchiving);
			this.groupBox6.Location = new System.Drawing.Point(374, 104);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(359, 69);
			this.groupBox6.TabIndex = 8;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Automatically archive old versions of changed pages";
			// 
			// lblMinutes
			// 
			this.lblMinutes.AutoSize = true;
			this.lblMinutes.Location = new System.Drawing.Point(230, 41);
			this.lblMinutes.Name = "lblMinutes";
			this.lblMinutes.Size = new System.Drawing.Size(43, 13);
			this.lblMinutes.TabIndex = 10;
			this.lblMinutes.Text = "minutes";
			// 
			// nbrMinutes
			// 
			this.nbrMinutes.Location = new System.Drawing.Point(193, 37);
			this.nbrMinutes.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
			this.nbrMinutes.Name = "nbrMinutes";
			this.nbrMinutes.Size = new System.Drawing.Size(35, 20);
			this.nbrMinutes.TabIndex = 9;
			// 
			// lblHours
			// 
			this.lblHours.AutoSize = true;
			this.lblHours.Location = new System.Drawing.Point(152, 41);
			this.lblHours.Name = "lblHours";
			this.lblHours.Size = new System.Drawing.Size(36, 13);
			this.lblHours.TabIndex = 4;
			this.lblHours.Text = "hours,";
			// 
			// nbrHours
			// 
			this.nbrHours.Location = new System.Drawing.Point(115, 37);
			this.nbrHours.Maximum = new decimal(new int[] { 23, 0, 0, 0 });
			this.nbrHours.Name = "nbrHours";
			this.nbrHours.Size = new System.Drawing.Size(35, 20);
			this.nbrHours.TabIndex = 3;
			// 
			// lblDays
			// 
			this.lblDays.AutoSize = true;
			this.lblDays.Location = new System.Drawing.Point(79, 41);
			this.lblDays.Name = "lblDays";
			this.lblDays.Size = new System.Drawing.Size(32, 13);
			this.lblDays.TabIndex = 2;
			this.lblDays.Text = "days,";
			// 
			// nbrDays
			// 
			this.nbrDays.Location = new System.Drawing.Point(42, 37);
			this.nbrDays.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
			this.nbrDays.Name = "nbrDays";
			this.nbrDays.Size = new System.Drawing.Size(35, 20);
			this.nbrDays.TabIndex = 1;
			this.nbrDays.Value = new decimal(new int[] { 1, 0, 0, 0 });
			// 
			// btnEnableArchiving
			// 
			this.btnEnableArchiving.AutoSize = true;
			this.btnEnableArchiving.Location = new System.Drawing.Point(14, 19);
			this.btnEnableArchiving.Name = "btnEnableArchiving";
			this.btnEnableArchiving.Size = new System.Drawing.Size(260, 17);
			this.btnEnableArchiving.TabIndex = 0;
			this.btnEnableArchiving.Text = "Move changed pages to Recycle Bin if older than";
			this.btnEnableArchiving.UseVisualStyleBackColor = true;
			this.btnEnableArchiving.CheckedChanged += new EventHandler(this.btnEnableArchiving_CheckedChanged);
			// 
			// groupBox7
			// 
			this.groupBox7.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.groupBox7.Controls.Add(this.btnIncludeNestedLink);
			this.groupBox7.Controls.Add(this.label10);
			this.groupBox7.Controls.Add(this.nbrInnerLevel);
			this.groupBox7.Location = new System.Drawing.Point(374, 175);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(359, 64);
			this.groupBox7.TabIndex = 9;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "Support inner pages";
			// 
			// btnIncludeNestedLink
			// 
			this.btnIncludeNestedLink.AutoSize = true;
			this.btnIncludeNestedLink.Checked = true;
			this.btnIncludeNestedLink.CheckState = CheckState.Checked;
			this.btnIncludeNestedLink.Location = new System.Drawing.Point(140, 41);
			this.btnIncludeNestedLink.Name = "btnIncludeNestedLink";
			this.btnIncludeNestedLink.Size = new System.Drawing.Size(153, 17);
			this.btnIncludeNestedLink.TabIndex = 12;
			this.btnIncludeNestedLink.Text = "include link to nested page";
			this.btnIncludeNestedLink.UseVisualStyleBackColor = true;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(155, 19);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(121, 13);
			this.label10.TabIndex = 11;
			this.label10.Text = "nested pages supported";
			// 
			// nbrInnerLevel
			// 
			this.nbrInnerLevel.Location = new System.Drawing.Point(115, 17);
			this.nbrInnerLevel.Maximum = new decimal(new int[] { 9, 0, 0, 0 });
			this.nbrInnerLevel.Name = "nbrInnerLevel";
			this.nbrInnerLevel.Size = new System.Drawing.Size(35, 20);
			this.nbrInnerLevel.TabIndex = 2;
			this.nbrInnerLevel.Value = new decimal(new int[] { 1, 0, 0, 0 });
			// 
			// groupBox8
			// 
			this.groupBox8.Controls.Add(this.btnEnableAutoUpdate);
			this.groupBox8.Location = new System.Drawing.Point(374, 12);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Size = new System.Drawing.Size(359, 45);
			this.groupBox8.TabIndex = 10;
			this.groupBox8.TabStop = false;
			this.groupBox8.Text = "Automatically check for updates";
			// 
			// btnEnableAutoUpdate
			// 
			this.btnEnableAutoUpdate.AutoSize = true;
			this.btnEnableAutoUpdate.Location = new System.Drawing.Point(14, 22);
			this.btnEnableAutoUpdate.Name = "btnEnableAutoUpdate";
			this.btnEnableAutoUpdate.Size = new System.Drawing.Size(163, 17);
			this.btnEnableAutoUpdate.TabIndex = 0;
			this.btnEnableAutoUpdate.Text = "Check for updates on startup";
			this.btnEnableAutoUpdate.UseVisualStyleBackColor = true;
			// 
			// groupBox9
			// 
			this.groupBox9.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.groupBox9.Controls.Add(this.btnFontPicker);
			this.groupBox9.Location = new System.Drawing.Point(9, 295);
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.Size = new System.Drawing.Size(359, 55);
			this.groupBox9.TabIndex = 5;
			this.groupBox9.TabStop = false;
			this.groupBox9.Text = "Font in wiki Edit Mode";
			// 
			// btnFontPicker
			// 
			this.btnFontPicker.Location = new System.Drawing.Point(17, 19);
			this.btnFontPicker.Name = "btnFontPicker";
			this.btnFontPicker.Size = new System.Drawing.Size(105, 23);
			this.btnFontPicker.TabIndex = 0;
			this.btnFontPicker.Text = "Choose font ...";
			this.btnFontPicker.UseVisualStyleBackColor = true;
			this.btnFontPicker.Click += new EventHandler(this.btnFontPicker_Click);
			// 
			// Preferences
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(738, 357);
			this.Controls.Add(this.groupBox9);
			this.Controls.Add(this.groupBox8);
			this.Controls.Add(this.groupBox7);
			this.Controls.Add(this.groupBox6);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox5);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "Preferences";
			this.Text = "Preferences";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.panel5.ResumeLayout(false);
			this.panel5.PerformLayout();
			this.panel4.ResumeLayout(false);
			this.panel4.PerformLayout();
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nbrMinutes)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nbrHours)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nbrDays)).EndInit();
			this.groupBox7.ResumeLayout(false);
			this.groupBox7.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nbrInnerLevel)).EndInit();
			this.groupBox8.ResumeLayout(false);
			this.groupBox8.PerformLayout();
			this.groupBox9.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		private GroupBox groupBox1;
		private Label label1;
		private RadioButton btnBoldDisable;
		private RadioButton btnBoldSmart;
		private RadioButton btnBoldEnable;
		private RadioButton btnItalicDisable;
		private Label label2;
		private RadioButton btnItalicSmart;
		private RadioButton btnItalicEnable;
		private Panel panel2;
		private Panel panel1;
		private Panel panel3;
		private RadioButton btnUnderlineDisable;
		private RadioButton btnUnderlineEnable;
		private Label label3;
		private RadioButton btnUnderlineSmart;
		private RadioButton btnStrikeDisable;
		private RadioButton btnStrikeSmart;
		private RadioButton btnStrikeEnable;
		private Panel panel4;
		private Label label4;
		private Button btnHelp;
		private Label label5;
		private Button btnOK;
		private Button btnCancel;
		private GroupBox groupBox2;
		private RadioButton btnLinkMarkupDisable;
		private RadioButton btnLinkMarkupEnable;
		private GroupBox groupBox3;
		private CheckBox btnPageModified;
		private CheckBox btnPageCreated;
		private Panel panel5;
		private RadioButton btnSmileyDisable;
		private RadioButton btnSmileyEnable;
		private Label label7;
		private GroupBox groupBox5;
		private TextBox txtAutosaveMins;
		private CheckBox btnAutoSaveEnabled;
		private Label label8;
		private GroupBox groupBox4;
		private Label label6;
		private TextBox txtFileExt;
		private Label label9;
		private GroupBox groupBox6;
		private CheckBox btnEnableArchiving;
		private Label lblDays;
		private NumericUpDown nbrDays;
		private Label lblMinutes;
		private NumericUpDown nbrMinutes;
		private Label lblHours;
		private NumericUpDown nbrHours;
		private GroupBox groupBox7;
		private Label label10;
		private NumericUpDown nbrInnerLevel;
		private CheckBox btnIncludeNestedLink;
		private GroupBox groupBox8;
		private CheckBox btnEnableAutoUpdate;
		private GroupBox groupBox9;
		private Button btnFontPicker;
		#endregion

		public Preferences(PreferencesStore prefs)
		{
			// Must run first, because it creates every control the rest of the constructor sets.
			InitializeComponent();

			// set the controls
			this.preferenceStore = prefs;
			this.editViewFont = this.preferenceStore.GetEditViewFont();

			// If the store returns a value that matches none of the three constants, no bold
			// button is checked, and OK would then save MARKUP_DISABLED through its final else.
			int boldEnabled = this.preferenceStore.isBoldEnabled();
			switch (boldEnabled)
			{
				case PreferencesStore.MARKUP_ENABLED:
					this.btnBoldEnable.Checked = true;
					break;

				case PreferencesStore.MARKUP_DISABLED:
					this.btnBoldDisable.Checked = true;
					break;

				case PreferencesStore.MARKUP_SMART:
					this.btnBoldSmart.Checked = true;
					break;
			}

			int italicEnabled = this.preferenceStore.isItalicEnabled();
			switch (italicEnabled)
			{
				case PreferencesStore.MARKUP_ENABLED:
					this.btnItalicEnable.Checked = true;
					break;

				case PreferencesStore.MARKUP_DISABLED:
					this.btnItalicDisable.Checked = true;
					break;

				case PreferencesStore.MARKUP_SMART:
					this.btnItalicSmart.Checked = true;
					break;
			}

			int underlineEnabled = this.preferenceStore.isUnderlineEnabled();
			switch (underlineEnabled)
			{
				case PreferencesStore.MARKUP_ENABLED:
					this.btnUnderlineEnable.Checked = true;
					break;

				case PreferencesStore.MARKUP_DISABLED:
					this.btnUnderlineDisable.Checked = true;
					break;

				case PreferencesStore.MARKUP_SMART:
					this.btnUnderlineSmart.Checked = true;
					break;

			}

			int strikeEnabled = preferenceStore.isStrikeEnabled();
			switch (strikeEnabled)
			{
				case PreferencesStore.MARKUP_ENABLED:
					this.btnStrikeEnable.Checked = true;
					break;

				case PreferencesStore.MARKUP_DISABLED:
					this.btnStrikeDisable.Checked = true;
					break;

				case PreferencesStore.MARKUP_SMART:
					this.btnStrikeSmart.Checked = true;
					break;


			}

			// Links have only two modes, so MARKUP_SMART or any other value leaves both buttons
			// unchecked; OK then writes nothing and the stored value is kept.
			int linksEnabled = this.preferenceStore.isLinksEnabled();
			switch (linksEnabled)
			{
				case PreferencesStore.MARKUP_ENABLED:
					this.btnLinkMarkupEnable.Checked = true;
					break;

				case PreferencesStore.MARKUP_DISABLED:
					this.btnLinkMarkupDisable.Checked = true;
					break;
			}

			if (this.preferenceStore.areSmileysEnabled())
			{
				this.btnSmileyEnable.Checked = true;
			}
			else
			{
				this.btnSmileyDisable.Checked = true;
			}

			this.btnPageCreated.Checked = this.preferenceStore.isPageCreatedEnabled();
			this.btnPageModified.Checked = this.preferenceStore.isPageModifiedEnabled();

			this.btnAutoSaveEnabled.Checked = this.preferenceStore.isAutoSaveEnabled();
			this.txtAutosaveMins.Text = this.preferenceStore.getAutosaveInterval().ToString();

			this.txtFileExt.Text = this.preferenceStore.getPageFileExtension();

			this.btnEnableArchiving.Checked = this.preferenceStore.isArchivingEnabled();
			// The stored TimeSpan is split across three spinners, so 1 day 2:30 becomes 1, 2 and
			// 30, and its seconds are dropped. NumericUpDown throws ArgumentOutOfRangeException
			// for values outside its range, which is 0 to 99 days, 23 hours and 59 minutes.
			this.nbrDays.Value = this.preferenceStore.getArchiveInterval().Days;
			this.nbrHours.Value = this.preferenceStore.getArchiveInterval().Hours;
			this.nbrMinutes.Value = this.preferenceStore.getArchiveInterval().Minutes;

			// The spinner allows 0 to 9, so a stored level outside that range throws here.
			this.nbrInnerLevel.Value = this.preferenceStore.getNestLevel();
			this.btnIncludeNestedLink.Checked = this.preferenceStore.areNestedPageLinksEnabled();

			this.btnEnableAutoUpdate.Checked = this.preferenceStore.areAutoUpdatesEnabled();

			// Setting Checked to false on an already unchecked box raises no CheckedChanged, so
			// this direct call is needed to disable the spinners. The handler ignores its
			// arguments, so null is fine.
			this.btnEnableArchiving_CheckedChanged(null, null);
		}

		/// <summary>
		/// Opened with Show rather than ShowDialog, so the help window does not block this dialog.
		/// </summary>
		private void btnHelp_Click(Object sender, EventArgs e)
		{
			HelpForm helpForm = new HelpForm();
			helpForm.Show();
		}

		/// <summary>
		/// Leave form without saving any of the changes made.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnCancel_Click(Object sender, EventArgs e)
		{
			// Nothing is written to the store; a form shown with ShowDialog that closes without a
			// DialogResult reports Cancel.
			this.Close();
		}

		/// <summary>
		/// Save the selected options and exit.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnOK_Click(Object sender, EventArgs e)
		{
			// The checked buttons map back in the order Enable, then Smart, then anything else,
			// which covers Disable and also the case where no button is checked.
			if (this.btnBoldEnable.Checked)
			{
				this.preferenceStore.setBoldEnabled(PreferencesStore.MARKUP_ENABLED);
			}
			else if (this.btnBoldSmart.Checked)
			{
				this.preferenceStore.setBoldEnabled(PreferencesStore.MARKUP_SMART);
			}
			else
			{
				this.preferenceStore.setBoldEnabled(PreferencesStore.MARKUP_DISABLED);
			}

			if (this.btnItalicEnable.Checked)
			{
				this.preferenceStore.setItalicEnabled(PreferencesStore.MARKUP_ENABLED);
			}
			else if (this.btnItalicSmart.Checked)
			{
				this.preferenceStore.setItalicEnabled(PreferencesStore.MARKUP_SMART);
			}
			else
			{
				this.preferenceStore.setItalicEnabled(PreferencesStore.MARKUP_DISABLED);
			}

			if (this.btnUnderlineEnable.Checked)
			{
				this.preferenceStore.setUnderlineEnabled(PreferencesStore.MARKUP_ENABLED);
			}
			else if (this.btnUnderlineSmart.Checked)
			{
				this.preferenceStore.setUnderlineEnabled(PreferencesStore.MARKUP_SMART);
			}
			else
			{
				this.preferenceStore.setUnderlineEnabled(PreferencesStore.MARKUP_DISABLED);
			}

			if (this.btnStrikeEnable.Checked)
			{
				this.preferenceStore.setStrikeEnabled(PreferencesStore.MARKUP_ENABLED);
			}
			else if (this.btnStrikeSmart.Checked)
			{
				this.preferenceStore.setStrikeEnabled(PreferencesStore.MARKUP_SMART);
			}
			else
			{
				this.preferenceStore.setStrikeEnabled(PreferencesStore.MARKUP_DISABLED);
			}

			if (this.btnLinkMarkupEnable.Checked)
			{
				this.preferenceStore.setLinksEnabled(PreferencesStore.MARKUP_ENABLED);
			}
			else if (this.btnLinkMarkupDisable.Checked)
			{
				this.preferenceStore.setLinksEnabled(PreferencesStore.MARKUP_DISABLED);
			}

			this.preferenceStore.enableSmileySupport(this.btnSmileyEnable.Checked);
			this.preferenceStore.enablePageCreated(this.btnPageCreated.Checked);
			this.preferenceStore.enablePageModified(this.btnPageModified.Checked);
			this.preferenceStore.enableAutoSave(this.btnAutoSaveEnabled.Checked);
			// If int.Parse fails on empty, non-numeric or overflowing text, the exception is
			// swallowed and the previously stored interval stays; for example "abc" keeps the old
			// value. Any exception from setAutosaveInterval is swallowed too.
			try
			{
				this.preferenceStore.setAutosaveInterval(int.Parse(this.txtAutosaveMins.Text));
			}
			catch (Exception) { }

			// Saved exactly as typed, with no checks; the dialog's label notes that the change
			// needs a restart.
			this.preferenceStore.setPageFileExtension(this.txtFileExt.Text);
			this.preferenceStore.enablePageArchiving(this.btnEnableArchiving.Checked);
			// The interval is saved even when archiving is unchecked. For example, spinners of 1,
			// 2 and 30 give TimeSpan 1.02:30:00. The spinners have no decimal places, so
			// Convert.ToInt32 loses nothing.
			this.preferenceStore.setArchiveInterval(new TimeSpan(Convert.ToInt32(this.nbrDays.Value), Convert.ToInt32(this.nbrHours.Value), Convert.ToInt32(this.nbrMinutes.Value), 0));
			this.preferenceStore.setNestLevel(Convert.ToInt32(this.nbrInnerLevel.Value));
			this.preferenceStore.enableNestedPageLinks(this.btnIncludeNestedLink.Checked);
			this.preferenceStore.enableAutoUpdates(this.btnEnableAutoUpdate.Checked);
			this.preferenceStore.SetEditViewFont(this.editViewFont);

			// Lets a caller using ShowDialog tell a saved result apart from Cancel.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Only enabled state changes here; the spinner values are kept while disabled.
		/// </summary>
		private void btnEnableArchiving_CheckedChanged(object sender, EventArgs e)
		{
			this.nbrDays.Enabled = this.btnEnableArchiving.Checked;
			this.nbrHours.Enabled = this.btnEnableArchiving.Checked;
			this.nbrMinutes.Enabled = this.btnEnableArchiving.Checked;
			this.lblDays.Enabled = this.btnEnableArchiving.Checked;
			this.lblHours.Enabled = this.btnEnableArchiving.Checked;
			this.lblMinutes.Enabled = this.btnEnableArchiving.Checked;
		}

		private void btnFontPicker_Click(object sender, EventArgs e)
		{
			// The dialog opens on the font currently held in editViewFont. ShowEffects set to
			// false hides the strikeout, underline and colour options.
			FontDialog fd = new FontDialog();
			fd.Font = this.editViewFont;
			fd.FontMustExist = true;
			fd.ShowEffects = false;

			DialogResult result = fd.ShowDialog();
			if (result == DialogResult.OK)
			{
				// Only the field changes; the store is updated later, in btnOK_Click.
				this.editViewFont = fd.Font;
			}

			// Disposed whether or not the user accepted a font.
			fd.Dispose();
		}

        protected override void Dispose(bool disposing)
        {
            // Releases the designer component container when disposing explicitly, then lets Form
            // dispose its controls.
            if (disposing && (components != null))
			{
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
