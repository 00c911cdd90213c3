using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace AutoCopier
{
    
    public partial class frmSettings : Form
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSettings));
            this.pnlSettings = new System.Windows.Forms.Panel();
            this.cbUseTVDB = new System.Windows.Forms.CheckBox();
            this.pbSettings = new System.Windows.Forms.PictureBox();
            this.lblStartDelay = new System.Windows.Forms.Label();
            this.cbSkin = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.cboFontSize = new System.Windows.Forms.ComboBox();
            this.cbCheckForUpdate = new System.Windows.Forms.CheckBox();
            this.cbShowWhenWorking = new System.Windows.Forms.CheckBox();
            this.lblPercentageWatched = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.tbPercentageWatched = new System.Windows.Forms.TrackBar();
            this.cbShowTooltips = new System.Windows.Forms.CheckBox();
            this.cbStartMinimized = new System.Windows.Forms.CheckBox();
            this.cbStartAutomatically = new System.Windows.Forms.CheckBox();
            this.lblStartDelayMinutes = new System.Windows.Forms.Label();
            this.udDelaySeconds = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.udHowOften = new System.Windows.Forms.NumericUpDown();
            this.lblTimerOff = new System.Windows.Forms.Label();
            this.lblTimeToNextCheck = new System.Windows.Forms.Label();
            this.chkCaseSensitive = new System.Windows.Forms.CheckBox();
            this.chkProcessStartup = new System.Windows.Forms.CheckBox();
            this.lblCheckIn = new System.Windows.Forms.Label();
            this.chkReplaceExisting = new System.Windows.Forms.CheckBox();
            this.chkUseLogFile = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pnlSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbPercentageWatched)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udDelaySeconds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udHowOften)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlSettings
            // 
            this.pnlSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(237)))), ((int)(((byte)(244)))));
            this.pnlSettings.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlSettings.Controls.Add(this.cbUseTVDB);
            this.pnlSettings.Controls.Add(this.pbSettings);
            this.pnlSettings.Controls.Add(this.lblStartDelay);
            this.pnlSettings.Controls.Add(this.cbSkin);
            this.pnlSettings.Controls.Add(this.label9);
            this.pnlSettings.Controls.Add(this.label11);
            this.pnlSettings.Controls.Add(this.cboFontSize);
            this.pnlSettings.Controls.Add(this.cbCheckForUpdate);
            this.pnlSettings.Controls.Add(this.cbShowWhenWorking);
            this.pnlSettings.Controls.Add(this.lblPercentageWatched);
            this.pnlSettings.Controls.Add(this.label6);
            this.pnlSettings.Controls.Add(this.tbPercentageWatched);
            this.pnlSettings.Controls.Add(this.cbShowTooltips);
            this.pnlSettings.Controls.Add(this.cbStartMinimized);
            this.pnlSettings.Controls.Add(this.cbStartAutomatically);
            this.pnlSettings.Controls.Add(this.lblStartDelayMinutes);
            this.pnlSettings.Controls.Add(this.udDelaySeconds);
            this.pnlSettings.Controls.Add(this.label5);
            this.pnlSettings.Controls.Add(this.Label2);
            this.pnlSettings.Controls.Add(this.udHowOften);
            this.pnlSettings.Controls.Add(this.lblTimerOff);
            this.pnlSettings.Controls.Add(this.lblTimeToNextCheck);
            this.pnlSettings.Controls.Add(this.chkCaseSensitive);
            this.pnlSettings.Controls.Add(this.chkProcessStartup);
            this.pnlSettings.Controls.Add(this.lblCheckIn);
            this.pnlSettings.Controls.Add(this.chkReplaceExisting);
            this.pnlSettings.Controls.Add(this.chkUseLogFile);
            this.pnlSettings.Location = new System.Drawing.Point(13, 9);
            this.pnlSettings.Margin = new System.Windows.Forms.Padding(4);
            this.pnlSettings.Name = "pnlSettings";
            this.pnlSettings.Size = new System.Drawing.Size(679, 409);
            this.pnlSettings.TabIndex = 26;
            // 
            // cbUseTVDB
            // 
            this.cbUseTVDB.AutoSize = true;
            this.cbUseTVDB.Location = new System.Drawing.Point(150, 160);
            this.cbUseTVDB.Name = "cbUseTVDB";
            this.cbUseTVDB.Size = new System.Drawing.Size(96, 21);
            this.cbUseTVDB.TabIndex = 43;
            this.cbUseTVDB.Text = "Use TVDB";
            this.toolTip1.SetToolTip(this.cbUseTVDB, "Enabling this will slow down the processing / display but will display TV Show information\r\n\r\nDisabling this will mean a faster startup and browsing, but no TV Show information");
            this.cbUseTVDB.UseVisualStyleBackColor = true;
            this.cbUseTVDB.CheckedChanged += new System.EventHandler(this.cbUseTVDB_CheckedChanged);
            // 
            // pbSettings
            // 
            this.pbSettings.Image = Images.IconSettings64;
            this.pbSettings.InitialImage = Images.IconSettings64;
            this.pbSettings.Location = new System.Drawing.Point(9, 6);
            this.pbSettings.Margin = new System.Windows.Forms.Padding(4);
            this.pbSettings.Name = "pbSettings";
            this.pbSettings.Size = new System.Drawing.Size(96, 96);
            this.pbSettings.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbSettings.TabIndex = 42;
            this.pbSettings.TabStop = false;
            // 
            // lblStartDelay
            // 
            this.lblStartDelay.AutoSize = true;
            this.lblStartDelay.Location = new System.Drawing.Point(314, 112);
            this.lblStartDelay.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblStartDelay.Name = "lblStartDelay";
            this.lblStartDelay.Size = new System.Drawing.Size(154, 17);
            this.lblStartDelay.TabIndex = 24;
            this.lblStartDelay.Text = "Delay Start Process for";
            this.toolTip1.SetToolTip(this.lblStartDelay, "Set this value to the number of seconds you would like to wait after AutoCopier starts, before beginning to process files.  ");
            // 
            // cbSkin
            // 
            this.cbSkin.FormattingEnabled = true;
            this.cbSkin.Items.AddRange(new object[] {
            "Light",
            "Dark"});
            this.cbSkin.Location = new System.Drawing.Point(58, 342);
            this.cbSkin.Margin = new System.Windows.Forms.Padding(4);
            this.cbSkin.Name = "cbSkin";
            this.cbSkin.Size = new System.Drawing.Size(180, 24);
            this.cbSkin.TabIndex = 41;
            this.cbSkin.Text = "Dark";
            this.cbSkin.SelectedIndexChanged += new System.EventHandler(this.cbSkin_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 346);
            this.label9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(35, 17);
            this.label9.TabIndex = 40;
            this.label9.Text = "Skin";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(264, 346);
            this.label11.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(67, 17);
            this.label11.TabIndex = 39;
            this.label11.Text = "Font Size";
            // 
            // cboFontSize
            // 
            this.cboFontSize.FormattingEnabled = true;
            this.cboFontSize.Items.AddRange(new object[] {
            "6",
            "8",
            "10",
            "12",
            "14"});
            this.cboFontSize.Location = new System.Drawing.Point(350, 342);
            this.cboFontSize.Margin = new System.Windows.Forms.Padding(4);
            this.cboFontSize.Name = "cboFontSize";
            this.cboFontSize.Size = new System.Drawing.Size(78, 24);
            this.cboFontSize.TabIndex = 38;
            this.cboFontSize.Text = "10";
            this.cboFontSize.SelectedIndexChanged += new System.EventHandler(this.cboFontSize_SelectedIndexChanged);
            // 
            // cbCheckForUpdate
            // 
            this.cbCheckForUpdate.AutoSize = true;
            this.cbCheckForUpdate.Checked = true;
            this.cbCheckForUpdate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbCheckForUpdate.Location = new System.Drawing.Point(387, 160);
            this.cbCheckForUpdate.Margin = new System.Windows.Forms.Padding(4);
            this.cbCheckForUpdate.Name = "cbCheckForUpdate";
            this.cbCheckForUpdate.Size = new System.Drawing.Size(210, 21);
            this.cbCheckForUpdate.TabIndex = 37;
            this.cbCheckForUpdate.Text = "Check for Update on Startup";
            this.cbCheckForUpdate.UseVisualStyleBackColor = true;
            // 
            // cbShowWhenWorking
            // 
            this.cbShowWhenWorking.AutoSize = true;
            this.cbShowWhenWorking.Location = new System.Drawing.Point(387, 209);
            this.cbShowWhenWorking.Margin = new System.Windows.Forms.Padding(4);
            this.cbShowWhenWorking.Name = "cbShowWhenWorking";
            this.cbShowWhenWorking.Size = new System.Drawing.Size(161, 21);
            this.cbShowWhenWorking.TabIndex = 36;
            this.cbShowWhenWorking.Text = "Show When Working";
            this.toolTip1.SetToolTip(this.cbShowWhenWorking, "This will cause the main AutoCopier window to become active when a copy or move occurs.");
            this.cbShowWhenWorking.UseVisualStyleBackColor = true;
            // 
            // lblPercentageWatched
            // 
            this.lblPercentageWatched.AutoSize = true;
            this.lblPercentageWatched.Location = new System.Drawing.Point(417, 303);
            this.lblPercentageWatched.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPercentageWatched.Name = "lblPercentageWatched";
            this.lblPercentageWatched.Size = new System.Drawing.Size(36, 17);
            this.lblPercentageWatched.TabIndex = 35;
            this.lblPercentageWatched.Text = "80%";
            this.toolTip1.SetToolTip(this.lblPercentageWatched, "How much of the Media file to watch, before it is considered to be Watched");
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(4, 303);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(236, 17);
            this.label6.TabIndex = 34;
            this.label6.Text = "Percentage Watched Before Moving";
            this.toolTip1.SetToolTip(this.label6, "How much of the Media file to watch, before it is considered to be Watched");
            // 
            // tbPercentageWatched
            // 
            this.tbPercentageWatched.AutoSize = false;
            this.tbPercentageWatched.Location = new System.Drawing.Point(285, 298);
            this.tbPercentageWatched.Margin = new System.Windows.Forms.Padding(4);
            this.tbPercentageWatched.Maximum = 100;
            this.tbPercentageWatched.Name = "tbPercentageWatched";
            this.tbPercentageWatched.Size = new System.Drawing.Size(123, 32);
            this.tbPercentageWatched.TabIndex = 33;
            this.tbPercentageWatched.TickStyle = System.Windows.Forms.TickStyle.None;
            this.toolTip1.SetToolTip(this.tbPercentageWatched, "How much of the Media file to watch, before it is considered to be Watched");
            this.tbPercentageWatched.Value = 80;
            this.tbPercentageWatched.Scroll += new System.EventHandler(this.tbPercentageWatched_Scroll);
            // 
            // cbShowTooltips
            // 
            this.cbShowTooltips.AutoSize = true;
            this.cbShowTooltips.Location = new System.Drawing.Point(556, 342);
            this.cbShowTooltips.Margin = new System.Windows.Forms.Padding(4);
            this.cbShowTooltips.Name = "cbShowTooltips";
            this.cbShowTooltips.Size = new System.Drawing.Size(95, 21);
            this.cbShowTooltips.TabIndex = 29;
            this.cbShowTooltips.Text = "Show Tips";
            this.toolTip1.SetToolTip(this.cbShowTooltips, "Un-check this to stop these tips from appearing.  ");
            this.cbShowTooltips.UseVisualStyleBackColor = true;
            this.cbShowTooltips.CheckedChanged += new System.EventHandler(this.cbShowTooltips_CheckedChanged);
            // 
            // cbStartMinimized
            // 
            this.cbStartMinimized.AutoSize = true;
            this.cbStartMinimized.Location = new System.Drawing.Point(7, 160);
            this.cbStartMinimized.Margin = new System.Windows.Forms.Padding(4);
            this.cbStartMinimized.Name = "cbStartMinimized";
            this.cbStartMinimized.Size = new System.Drawing.Size(126, 21);
            this.cbStartMinimized.TabIndex = 28;
            this.cbStartMinimized.Text = "Start Minimized";
            this.toolTip1.SetToolTip(this.cbStartMinimized, "Start AutoCopier minimized to the system tray (the area near the time)");
            this.cbStartMinimized.UseVisualStyleBackColor = true;
            // 
            // cbStartAutomatically
            // 
            this.cbStartAutomatically.AutoSize = true;
            this.cbStartAutomatically.Location = new System.Drawing.Point(7, 112);
            this.cbStartAutomatically.Margin = new System.Windows.Forms.Padding(4);
            this.cbStartAutomatically.Name = "cbStartAutomatically";
            this.cbStartAutomatically.Size = new System.Drawing.Size(93, 21);
            this.cbStartAutomatically.TabIndex = 27;
            this.cbStartAutomatically.Text = "Auto Start";
            this.toolTip1.SetToolTip(this.cbStartAutomatically, resources.GetString("cbStartAutomatically.ToolTip"));
            this.cbStartAutomatically.UseVisualStyleBackColor = true;
            this.cbStartAutomatically.CheckedChanged += new System.EventHandler(this.cbStartAutomatically_CheckedChanged);
            // 
            // lblStartDelayMinutes
            // 
            this.lblStartDelayMinutes.AutoSize = true;
            this.lblStartDelayMinutes.Location = new System.Drawing.Point(574, 112);
            this.lblStartDelayMinutes.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblStartDelayMinutes.Name = "lblStartDelayMinutes";
            this.lblStartDelayMinutes.Size = new System.Drawing.Size(61, 17);
            this.lblStartDelayMinutes.TabIndex = 26;
            this.lblStartDelayMinutes.Text = "seconds";
            // 
            // udDelaySeconds
            // 
            this.udDelaySeconds.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.udDelaySeconds.Location = new System.Drawing.Point(489, 110);
            this.udDelaySeconds.Margin = new System.Windows.Forms.Padding(4);
            this.udDelaySeconds.Maximum = new decimal(new int[] {
            720,
            0,
            0,
            0});
            this.udDelaySeconds.Name = "udDelaySeconds";
            this.udDelaySeconds.Size = new System.Drawing.Size(77, 22);
            this.udDelaySeconds.TabIndex = 25;
            this.toolTip1.SetToolTip(this.udDelaySeconds, resources.GetString("udDelaySeconds.ToolTip"));
            this.udDelaySeconds.Value = new decimal(new int[] {
            360,
            0,
            0,
            0});
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(140, 36);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(78, 20);
            this.label5.TabIndex = 23;
            this.label5.Text = "Settings";
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(6, 209);
            this.Label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(150, 17);
            this.Label2.TabIndex = 12;
            this.Label2.Text = "Check Timer (minutes)";
            this.toolTip1.SetToolTip(this.Label2, "This is how long it will be before AutoCopier checks the Rules for any existing matches, and processes them automatically.");
            // 
            // udHowOften
            // 
            this.udHowOften.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.udHowOften.Location = new System.Drawing.Point(164, 207);
            this.udHowOften.Margin = new System.Windows.Forms.Padding(4);
            this.udHowOften.Maximum = new decimal(new int[] {
            1440,
            0,
            0,
            0});
            this.udHowOften.Name = "udHowOften";
            this.udHowOften.Size = new System.Drawing.Size(78, 22);
            this.udHowOften.TabIndex = 14;
            this.toolTip1.SetToolTip(this.udHowOften, "Adjust this value to set how often (in minutes) the Rules should be processed.");
            this.udHowOften.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.udHowOften.ValueChanged += new System.EventHandler(this.udHowOften_ValueChanged);
            // 
            // lblTimerOff
            // 
            this.lblTimerOff.AutoSize = true;
            this.lblTimerOff.ForeColor = System.Drawing.Color.Red;
            this.lblTimerOff.Location = new System.Drawing.Point(244, 209);
            this.lblTimerOff.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTimerOff.Name = "lblTimerOff";
            this.lblTimerOff.Size = new System.Drawing.Size(27, 17);
            this.lblTimerOff.TabIndex = 15;
            this.lblTimerOff.Text = "Off";
            // 
            // lblTimeToNextCheck
            // 
            this.lblTimeToNextCheck.AutoSize = true;
            this.lblTimeToNextCheck.Location = new System.Drawing.Point(352, 210);
            this.lblTimeToNextCheck.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTimeToNextCheck.Name = "lblTimeToNextCheck";
            this.lblTimeToNextCheck.Size = new System.Drawing.Size(16, 17);
            this.lblTimeToNextCheck.TabIndex = 20;
            this.lblTimeToNextCheck.Text = "0";
            this.toolTip1.SetToolTip(this.lblTimeToNextCheck, "How long before the next automatic processing will be done.");
            // 
            // chkCaseSensitive
            // 
            this.chkCaseSensitive.AutoSize = true;
            this.chkCaseSensitive.Location = new System.Drawing.Point(544, 231);
            this.chkCaseSensitive.Margin = new System.Windows.Forms.Padding(4);
            this.chkCaseSensitive.Name = "chkCaseSensitive";
            this.chkCaseSensitive.Size = new System.Drawing.Size(123, 21);
            this.chkCaseSensitive.TabIndex = 18;
            this.chkCaseSensitive.Text = "Case Sensitive";
            this.chkCaseSensitive.UseVisualStyleBackColor = true;
            this.chkCaseSensitive.Visible = false;
            // 
            // chkProcessStartup
            // 
            this.chkProcessStartup.AutoSize = true;
            this.chkProcessStartup.Location = new System.Drawing.Point(130, 111);
            this.chkProcessStartup.Margin = new System.Windows.Forms.Padding(4);
            this.chkProcessStartup.Name = "chkProcessStartup";
            this.chkProcessStartup.Size = new System.Drawing.Size(151, 21);
            this.chkProcessStartup.TabIndex = 19;
            this.chkProcessStartup.Text = "Process on Startup";
            this.toolTip1.SetToolTip(this.chkProcessStartup, "Enable this to set AutoCopier to process the Rules automatically when the application starts up.");
            this.chkProcessStartup.UseVisualStyleBackColor = true;
            this.chkProcessStartup.CheckedChanged += new System.EventHandler(this.chkProcessStartup_CheckedChanged);
            // 
            // lblCheckIn
            // 
            this.lblCheckIn.AutoSize = true;
            this.lblCheckIn.Location = new System.Drawing.Point(282, 210);
            this.lblCheckIn.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCheckIn.Name = "lblCheckIn";
            this.lblCheckIn.Size = new System.Drawing.Size(62, 17);
            this.lblCheckIn.TabIndex = 22;
            this.lblCheckIn.Text = "Check in";
            // 
            // chkReplaceExisting
            // 
            this.chkReplaceExisting.AutoSize = true;
            this.chkReplaceExisting.Location = new System.Drawing.Point(7, 252);
            this.chkReplaceExisting.Margin = new System.Windows.Forms.Padding(4);
            this.chkReplaceExisting.Name = "chkReplaceExisting";
            this.chkReplaceExisting.Size = new System.Drawing.Size(167, 21);
            this.chkReplaceExisting.TabIndex = 16;
            this.chkReplaceExisting.Text = "Replace Existing Files";
            this.toolTip1.SetToolTip(this.chkReplaceExisting, "Enabling this will overwrite any existing files, with the ones found in the Rules.");
            this.chkReplaceExisting.UseVisualStyleBackColor = true;
            // 
            // chkUseLogFile
            // 
            this.chkUseLogFile.AutoSize = true;
            this.chkUseLogFile.Location = new System.Drawing.Point(544, 252);
            this.chkUseLogFile.Margin = new System.Windows.Forms.Padding(4);
            this.chkUseLogFile.Name = "chkUseLogFile";
            this.chkUseLogFile.Size = new System.Drawing.Size(107, 21);
            this.chkUseLogFile.TabIndex = 17;
            this.chkUseLogFile.Text = "Write to Log";
            this.chkUseLogFile.UseVisualStyleBackColor = true;
            this.chkUseLogFile.Visible = false;
            // 
            // frmSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(705, 431);
            this.Controls.Add(this.pnlSettings);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmSettings";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Settings";
            this.Load += new System.EventHandler(this.frmSettings_Load);
            this.pnlSettings.ResumeLayout(false);
            this.pnlSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbPercentageWatched)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udDelaySeconds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udHowOften)).EndInit();
            this.ResumeLayout(false);
        }

        internal Panel pnlSettings;
        internal PictureBox pbSettings;
        internal Label lblStartDelay;
        internal ComboBox cbSkin;
        internal Label label9;
        internal Label label11;
        internal ComboBox cboFontSize;
        internal CheckBox cbCheckForUpdate;
        internal CheckBox cbShowWhenWorking;
        internal Label lblPercentageWatched;
        internal Label label6;
        internal TrackBar tbPercentageWatched;
        internal CheckBox cbShowTooltips;
        internal CheckBox cbStartMinimized;
        internal CheckBox cbStartAutomatically;
        internal Label lblStartDelayMinutes;
        internal NumericUpDown udDelaySeconds;
        internal Label label5;
        internal Label Label2;
        internal NumericUpDown udHowOften;
        internal Label lblTimerOff;
        internal Label lblTimeToNextCheck;
        internal CheckBox chkCaseSensitive;
        internal CheckBox chkProcessStartup;
        internal Label lblCheckIn;
        internal CheckBox chkReplaceExisting;
        internal CheckBox chkUseLogFile;
        internal CheckBox cbUseTVDB;
        private ToolTip toolTip1;
    }
}
