namespace AutoCopier {
    partial class frmItem {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmItem));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnDestinationFolder = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnAddKeyword = new System.Windows.Forms.Button();
            this.btnSourceFolder = new System.Windows.Forms.Button();
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtKeyword = new System.Windows.Forms.TextBox();
            this.Label5 = new System.Windows.Forms.Label();
            this.txtDestination = new System.Windows.Forms.TextBox();
            this.Label4 = new System.Windows.Forms.Label();
            this.txtSource = new System.Windows.Forms.TextBox();
            this.Label3 = new System.Windows.Forms.Label();
            this.lstKeyWords = new System.Windows.Forms.ListBox();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.FolderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.cbCopyOnly = new System.Windows.Forms.CheckBox();
            this.cbSeasonSubFolder = new System.Windows.Forms.CheckBox();
            this.cbDetectTVInfo = new System.Windows.Forms.CheckBox();
            this.cbMoveOnWatched = new System.Windows.Forms.CheckBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnLinkToTVDB = new System.Windows.Forms.Button();
            this.txtTVDBID = new System.Windows.Forms.TextBox();
            this.lblTVDBID = new System.Windows.Forms.Label();
            this.cboShowContentsOf = new System.Windows.Forms.ComboBox();
            this.cbEnabled = new System.Windows.Forms.CheckBox();
            this.cbDeleteAfterWatching = new System.Windows.Forms.CheckBox();
            this.pbPoster = new System.Windows.Forms.PictureBox();
            this.label6 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbPoster)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(12, 364);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 18;
            this.btnCancel.Text = "Cancel";
            this.toolTip.SetToolTip(this.btnCancel, "Do I really need to tell you what this does?! :)");
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOK.Location = new System.Drawing.Point(343, 364);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 19;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnDestinationFolder
            // 
            this.btnDestinationFolder.Location = new System.Drawing.Point(385, 174);
            this.btnDestinationFolder.Name = "btnDestinationFolder";
            this.btnDestinationFolder.Size = new System.Drawing.Size(33, 23);
            this.btnDestinationFolder.TabIndex = 16;
            this.btnDestinationFolder.Text = "...";
            this.toolTip.SetToolTip(this.btnDestinationFolder, "Click here to browse for the Destination folder");
            this.btnDestinationFolder.UseVisualStyleBackColor = true;
            this.btnDestinationFolder.Click += new System.EventHandler(this.btnDestinationFolder_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Enabled = false;
            this.btnRemove.Location = new System.Drawing.Point(351, 60);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(73, 23);
            this.btnRemove.TabIndex = 7;
            this.btnRemove.Text = "Remove";
            this.toolTip.SetToolTip(this.btnRemove, "Remove the currently selected keyword");
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAddKeyword
            // 
            this.btnAddKeyword.Enabled = false;
            this.btnAddKeyword.Location = new System.Drawing.Point(351, 31);
            this.btnAddKeyword.Name = "btnAddKeyword";
            this.btnAddKeyword.Size = new System.Drawing.Size(73, 23);
            this.btnAddKeyword.TabIndex = 3;
            this.btnAddKeyword.Text = "Add";
            this.toolTip.SetToolTip(this.btnAddKeyword, "Add the entered keyword, into the list below");
            this.btnAddKeyword.UseVisualStyleBackColor = true;
            this.btnAddKeyword.Click += new System.EventHandler(this.btnAddKeyword_Click);
            // 
            // btnSourceFolder
            // 
            this.btnSourceFolder.Location = new System.Drawing.Point(385, 145);
            this.btnSourceFolder.Name = "btnSourceFolder";
            this.btnSourceFolder.Size = new System.Drawing.Size(33, 23);
            this.btnSourceFolder.TabIndex = 10;
            this.btnSourceFolder.Text = "...";
            this.toolTip.SetToolTip(this.btnSourceFolder, "Click here to browse for the Source folder");
            this.btnSourceFolder.UseVisualStyleBackColor = true;
            this.btnSourceFolder.Click += new System.EventHandler(this.btnSourceFolder_Click);
            // 
            // txtName
            // 
            this.txtName.BackColor = System.Drawing.Color.White;
            this.txtName.Location = new System.Drawing.Point(134, 8);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(200, 20);
            this.txtName.TabIndex = 1;
            this.toolTip.SetToolTip(this.txtName, resources.GetString("txtName.ToolTip"));
            // 
            // txtKeyword
            // 
            this.txtKeyword.Location = new System.Drawing.Point(134, 34);
            this.txtKeyword.Name = "txtKeyword";
            this.txtKeyword.Size = new System.Drawing.Size(200, 20);
            this.txtKeyword.TabIndex = 2;
            this.toolTip.SetToolTip(this.txtKeyword, "Type a new keyword here.  Press the Add button to add it to the list below.");
            this.txtKeyword.TextChanged += new System.EventHandler(this.txtKeyword_TextChanged);
            // 
            // Label5
            // 
            this.Label5.AutoSize = true;
            this.Label5.Location = new System.Drawing.Point(68, 11);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(60, 13);
            this.Label5.TabIndex = 7;
            this.Label5.Text = "Rule Name";
            // 
            // txtDestination
            // 
            this.txtDestination.Location = new System.Drawing.Point(134, 174);
            this.txtDestination.Name = "txtDestination";
            this.txtDestination.Size = new System.Drawing.Size(245, 20);
            this.txtDestination.TabIndex = 15;
            this.txtDestination.Text = "d:\\";
            this.toolTip.SetToolTip(this.txtDestination, "Select the destination folder.\r\n\r\nThis is where the file will be copied/moved To");
            this.txtDestination.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtDestination_MouseClick);
            // 
            // Label4
            // 
            this.Label4.AutoSize = true;
            this.Label4.Location = new System.Drawing.Point(49, 37);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(79, 13);
            this.Label4.TabIndex = 6;
            this.Label4.Text = "New Key Word";
            // 
            // txtSource
            // 
            this.txtSource.Location = new System.Drawing.Point(134, 148);
            this.txtSource.Name = "txtSource";
            this.txtSource.Size = new System.Drawing.Size(245, 20);
            this.txtSource.TabIndex = 9;
            this.txtSource.Text = "c:\\";
            this.toolTip.SetToolTip(this.txtSource, "Select the folder that contains the files to be processed.  Usually this will be your Downloads folder.");
            this.txtSource.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtSource_MouseClick);
            // 
            // Label3
            // 
            this.Label3.AutoSize = true;
            this.Label3.Location = new System.Drawing.Point(36, 179);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(92, 13);
            this.Label3.TabIndex = 5;
            this.Label3.Text = "Destination Folder";
            // 
            // lstKeyWords
            // 
            this.lstKeyWords.FormattingEnabled = true;
            this.lstKeyWords.Location = new System.Drawing.Point(134, 60);
            this.lstKeyWords.Name = "lstKeyWords";
            this.lstKeyWords.Size = new System.Drawing.Size(200, 82);
            this.lstKeyWords.TabIndex = 6;
            this.toolTip.SetToolTip(this.lstKeyWords, "The list of keywords for this Rule.\r\n\r\nHighlight an item here and click Remove, to remove it");
            this.lstKeyWords.SelectedIndexChanged += new System.EventHandler(this.lstKeyWords_SelectedIndexChanged);
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(12, 150);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(116, 13);
            this.Label2.TabIndex = 9;
            this.Label2.Text = "Source / Watch Folder";
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(63, 62);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(65, 13);
            this.Label1.TabIndex = 8;
            this.Label1.Text = "Key Word(s)";
            // 
            // cbCopyOnly
            // 
            this.cbCopyOnly.AutoSize = true;
            this.cbCopyOnly.Location = new System.Drawing.Point(292, 255);
            this.cbCopyOnly.Name = "cbCopyOnly";
            this.cbCopyOnly.Size = new System.Drawing.Size(74, 17);
            this.cbCopyOnly.TabIndex = 29;
            this.cbCopyOnly.Text = "Copy Only";
            this.toolTip.SetToolTip(this.cbCopyOnly, "Enable this to only COPY files that match this rule.");
            this.cbCopyOnly.UseVisualStyleBackColor = true;
            this.cbCopyOnly.CheckedChanged += new System.EventHandler(this.cbCopyOnly_CheckedChanged);
            // 
            // cbSeasonSubFolder
            // 
            this.cbSeasonSubFolder.AutoSize = true;
            this.cbSeasonSubFolder.Enabled = false;
            this.cbSeasonSubFolder.Location = new System.Drawing.Point(134, 278);
            this.cbSeasonSubFolder.Name = "cbSeasonSubFolder";
            this.cbSeasonSubFolder.Size = new System.Drawing.Size(154, 17);
            this.cbSeasonSubFolder.TabIndex = 28;
            this.cbSeasonSubFolder.Text = "TV Seasons in Sub-Folders";
            this.toolTip.SetToolTip(this.cbSeasonSubFolder, resources.GetString("cbSeasonSubFolder.ToolTip"));
            this.cbSeasonSubFolder.UseVisualStyleBackColor = true;
            // 
            // cbDetectTVInfo
            // 
            this.cbDetectTVInfo.AutoSize = true;
            this.cbDetectTVInfo.Location = new System.Drawing.Point(134, 255);
            this.cbDetectTVInfo.Name = "cbDetectTVInfo";
            this.cbDetectTVInfo.Size = new System.Drawing.Size(96, 17);
            this.cbDetectTVInfo.TabIndex = 27;
            this.cbDetectTVInfo.Text = "Detect TV Info";
            this.toolTip.SetToolTip(this.cbDetectTVInfo, resources.GetString("cbDetectTVInfo.ToolTip"));
            this.cbDetectTVInfo.UseVisualStyleBackColor = true;
            this.cbDetectTVInfo.CheckedChanged += new System.EventHandler(this.cbDetectTVInfo_CheckedChanged);
            // 
            // cbMoveOnWatched
            // 
            this.cbMoveOnWatched.AutoSize = true;
            this.cbMoveOnWatched.Location = new System.Drawing.Point(292, 278);
            this.cbMoveOnWatched.Name = "cbMoveOnWatched";
            this.cbMoveOnWatched.Size = new System.Drawing.Size(126, 17);
            this.cbMoveOnWatched.TabIndex = 30;
            this.cbMoveOnWatched.Text = "Move after Watching";
            this.toolTip.SetToolTip(this.cbMoveOnWatched, resources.GetString("cbMoveOnWatched.ToolTip"));
            this.cbMoveOnWatched.UseVisualStyleBackColor = true;
            // 
            // toolTip
            // 
            this.toolTip.AutomaticDelay = 1500;
            this.toolTip.AutoPopDelay = 15000;
            this.toolTip.InitialDelay = 750;
            this.toolTip.IsBalloon = true;
            this.toolTip.ReshowDelay = 300;
            this.toolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTip.ToolTipTitle = "Help";
            // 
            // btnLinkToTVDB
            // 
            this.btnLinkToTVDB.Location = new System.Drawing.Point(240, 204);
            this.btnLinkToTVDB.Name = "btnLinkToTVDB";
            this.btnLinkToTVDB.Size = new System.Drawing.Size(88, 23);
            this.btnLinkToTVDB.TabIndex = 32;
            this.btnLinkToTVDB.Text = "Link to TVDB";
            this.toolTip.SetToolTip(this.btnLinkToTVDB, resources.GetString("btnLinkToTVDB.ToolTip"));
            this.btnLinkToTVDB.UseVisualStyleBackColor = true;
            this.btnLinkToTVDB.Click += new System.EventHandler(this.btnLinkToTVDB_Click);
            // 
            // txtTVDBID
            // 
            this.txtTVDBID.Location = new System.Drawing.Point(134, 206);
            this.txtTVDBID.Name = "txtTVDBID";
            this.txtTVDBID.ReadOnly = true;
            this.txtTVDBID.Size = new System.Drawing.Size(100, 20);
            this.txtTVDBID.TabIndex = 33;
            this.toolTip.SetToolTip(this.txtTVDBID, resources.GetString("txtTVDBID.ToolTip"));
            // 
            // lblTVDBID
            // 
            this.lblTVDBID.AutoSize = true;
            this.lblTVDBID.Location = new System.Drawing.Point(78, 209);
            this.lblTVDBID.Name = "lblTVDBID";
            this.lblTVDBID.Size = new System.Drawing.Size(50, 13);
            this.lblTVDBID.TabIndex = 34;
            this.lblTVDBID.Text = "TVDB ID";
            this.toolTip.SetToolTip(this.lblTVDBID, resources.GetString("lblTVDBID.ToolTip"));
            // 
            // cboShowContentsOf
            // 
            this.cboShowContentsOf.FormattingEnabled = true;
            this.cboShowContentsOf.Items.AddRange(new object[] {
            "Source",
            "Destination",
            "Both"});
            this.cboShowContentsOf.Location = new System.Drawing.Point(134, 301);
            this.cboShowContentsOf.Name = "cboShowContentsOf";
            this.cboShowContentsOf.Size = new System.Drawing.Size(121, 21);
            this.cboShowContentsOf.TabIndex = 37;
            this.cboShowContentsOf.Text = "Both";
            this.toolTip.SetToolTip(this.cboShowContentsOf, "This will allow you to alter what contents are shown on the Rule Contents list");
            // 
            // cbEnabled
            // 
            this.cbEnabled.AutoSize = true;
            this.cbEnabled.Checked = true;
            this.cbEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbEnabled.Location = new System.Drawing.Point(134, 232);
            this.cbEnabled.Name = "cbEnabled";
            this.cbEnabled.Size = new System.Drawing.Size(65, 17);
            this.cbEnabled.TabIndex = 31;
            this.cbEnabled.Text = "Enabled";
            this.toolTip.SetToolTip(this.cbEnabled, "Enabling a Rule will make it process as required.  Disabling it will cause it to be skipped when processing.");
            this.cbEnabled.UseVisualStyleBackColor = true;
            // 
            // cbDeleteAfterWatching
            // 
            this.cbDeleteAfterWatching.AutoSize = true;
            this.cbDeleteAfterWatching.Location = new System.Drawing.Point(292, 233);
            this.cbDeleteAfterWatching.Name = "cbDeleteAfterWatching";
            this.cbDeleteAfterWatching.Size = new System.Drawing.Size(131, 17);
            this.cbDeleteAfterWatching.TabIndex = 36;
            this.cbDeleteAfterWatching.Text = "Delete After Watching";
            this.toolTip.SetToolTip(this.cbDeleteAfterWatching, "This option will set AutoCopier to DELETE the file once it has been watched. ");
            this.cbDeleteAfterWatching.UseVisualStyleBackColor = true;
            this.cbDeleteAfterWatching.CheckedChanged += new System.EventHandler(this.cbDeleteAfterWatching_CheckedChanged);
            // 
            // pbPoster
            // 
            this.pbPoster.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.pbPoster.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbPoster.Location = new System.Drawing.Point(430, 8);
            this.pbPoster.Name = "pbPoster";
            this.pbPoster.Size = new System.Drawing.Size(265, 379);
            this.pbPoster.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbPoster.TabIndex = 35;
            this.pbPoster.TabStop = false;
            this.pbPoster.Click += new System.EventHandler(this.pbPoster_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(37, 304);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(91, 13);
            this.label6.TabIndex = 38;
            this.label6.Text = "Show Contents of";
            // 
            // frmItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(707, 395);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cboShowContentsOf);
            this.Controls.Add(this.cbDeleteAfterWatching);
            this.Controls.Add(this.pbPoster);
            this.Controls.Add(this.lblTVDBID);
            this.Controls.Add(this.txtTVDBID);
            this.Controls.Add(this.btnLinkToTVDB);
            this.Controls.Add(this.cbEnabled);
            this.Controls.Add(this.cbMoveOnWatched);
            this.Controls.Add(this.cbCopyOnly);
            this.Controls.Add(this.cbSeasonSubFolder);
            this.Controls.Add(this.cbDetectTVInfo);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnDestinationFolder);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnAddKeyword);
            this.Controls.Add(this.btnSourceFolder);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.txtKeyword);
            this.Controls.Add(this.Label5);
            this.Controls.Add(this.txtDestination);
            this.Controls.Add(this.Label4);
            this.Controls.Add(this.txtSource);
            this.Controls.Add(this.Label3);
            this.Controls.Add(this.lstKeyWords);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.Label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "frmItem";
            this.Text = "Auto Copy Rule";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmItem_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbPoster)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.Button btnOK;
        internal System.Windows.Forms.Button btnDestinationFolder;
        internal System.Windows.Forms.Button btnRemove;
        internal System.Windows.Forms.Button btnAddKeyword;
        internal System.Windows.Forms.Button btnSourceFolder;
        internal System.Windows.Forms.TextBox txtName;
        internal System.Windows.Forms.TextBox txtKeyword;
        internal System.Windows.Forms.Label Label5;
        internal System.Windows.Forms.TextBox txtDestination;
        internal System.Windows.Forms.Label Label4;
        internal System.Windows.Forms.TextBox txtSource;
        internal System.Windows.Forms.Label Label3;
        internal System.Windows.Forms.ListBox lstKeyWords;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.FolderBrowserDialog FolderBrowserDialog1;
        internal System.Windows.Forms.CheckBox cbCopyOnly;
        internal System.Windows.Forms.CheckBox cbSeasonSubFolder;
        internal System.Windows.Forms.CheckBox cbDetectTVInfo;
        internal System.Windows.Forms.CheckBox cbMoveOnWatched;
        internal System.Windows.Forms.ToolTip toolTip;
        internal System.Windows.Forms.CheckBox cbEnabled;
        internal System.Windows.Forms.Button btnLinkToTVDB;
        internal System.Windows.Forms.Label lblTVDBID;
        internal System.Windows.Forms.TextBox txtTVDBID;
        internal System.Windows.Forms.PictureBox pbPoster;
        internal System.Windows.Forms.CheckBox cbDeleteAfterWatching;
        internal System.Windows.Forms.ComboBox cboShowContentsOf;
        internal System.Windows.Forms.Label label6;
    }
}
