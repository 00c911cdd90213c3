/*
 * Edits one auto-copy rule in a dialog: the name, keywords, source and destination folders,
 * copy/move/delete options and an optional TVDB series link, whose poster is shown on the right.
 * The constructor and frmItem_Load fill the controls, and the event handlers keep the checkbox
 * options and the keyword list consistent while the user edits. btnOK_Click runs every validator,
 * then writes the controls into an AutoCopyItem in parentForm.AutoCopierItems and asks the main
 * form to refresh and save. Poster images are loaded on a separate thread and handed back to the
 * UI thread through Invoke.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace AutoCopier {
    public partial class frmItem : Form {

        /// <summary>
        /// Index of the rule being edited in parentForm.AutoCopierItems; -1 makes btnOK_Click build
        /// a new AutoCopyItem instead.
        /// </summary>
        public int AutoCopyIndex;
        /// <summary>
        /// Compared case-insensitively with "NEW": only then is the built item appended to
        /// AutoCopierItems and a duplicate name rejected.
        /// </summary>
        public string Status = string.Empty;
        /// <summary>
        /// Set by findTVSeries to the Id of the series it linked.
        /// </summary>
        public int TVDBID;

        /// <summary>
        /// Static, so the two colours are shared by every instance of this form.
        /// </summary>
        public static Color ErrorColour = Color.LightSalmon;
        public static Color OkColour = Color.White;
        public AutoCopyItem OldItem = new AutoCopyItem();
        /// <summary>
        /// Working copy whose comma-joined Keywords string follows lstKeyWords; btnRemove_Click
        /// edits this string and rebuilds the list from it.
        /// </summary>
        public AutoCopyItem CurrentItem = new AutoCopyItem();
        private frmMain parentForm;
        /// <summary>
        /// The thread most recently started by SetBannerImage; DoBannerLoad applies a result only
        /// on this thread.
        /// </summary>
        private Thread imageLoader;

        delegate void SetImageThreadSafeDelegate(System.Drawing.Image _image);
        delegate void SetLoadingVisibleThreadSafeDelegate(bool _visible);

        /// <summary>
        /// Both folder boxes start from the main form's default paths; frmItem_Load falls back to
        /// LastSourceFolder if the source is still empty.
        /// </summary>
        public frmItem(frmMain vParentForm, int vAutoCopyItemIndex) {
            InitializeComponent();
            parentForm = vParentForm;
            txtSource.Text = parentForm.sDefaultSourcePath;
            txtDestination.Text = parentForm.sDefaultDestinationPath;
            AutoCopyIndex = vAutoCopyItemIndex;
        }

        private void frmItem_Load(object sender, EventArgs e) {
            
            // The "0" prefix lets an empty box parse as 0: "" gives "0", i.e. 0, and "81189" gives
            // "081189", i.e. 81189. The series is fetched by Id only when TVDB use is switched on
            // in settings and the box holds an Id above 0.
            if (txtTVDBID.Text != string.Empty && int.Parse("0"+txtTVDBID.Text) > 0 && parentForm.frmSettings.cbUseTVDB.Checked) {
                // FindSeries by Id runs only when no series is selected or the selected one has
                // another Id, so reopening a rule for the same show skips the lookup.
                if (parentForm.tvManager.SelectedSeries == null) {
                    parentForm.tvManager.FindSeries(int.Parse("0" + txtTVDBID.Text));
                }
                else if (parentForm.tvManager.SelectedSeries != null &&  parentForm.tvManager.SelectedSeries.Id != int.Parse("0"+ txtTVDBID.Text)) {
                    parentForm.tvManager.FindSeries(int.Parse("0" + txtTVDBID.Text));
                }

                if (parentForm.tvManager.SelectedSeries != null && parentForm.tvManager.SelectedSeries.PosterBanners.Count > 0) {
                    this.SetBannerImage(parentForm.tvManager.SelectedSeries.PosterBanners[0]);
                }

            }

            // Subscribed here rather than in the designer; leaving the name box seeds the keyword
            // list from the name's words.
            this.txtName.LostFocus += new System.EventHandler(this.txtName_LostFocus);
            if (txtSource.Text == string.Empty) {
                txtSource.Text = parentForm.LastSourceFolder;
            }
            toolTip.Active = parentForm.frmSettings.cbShowTooltips.Checked;

            // Runs before the poster could be replaced: with Detect TV Info checked and no
            // matching series selected, this looks the show up by name.
            this.setSeasonSubFolderChecked();
            // Applies the Copy Only state to the move and delete checkboxes for the values the
            // caller loaded.
            setMoveText();

            this.BringToFront();
            txtName.Focus();
        }

        private void btnCancel_Click(object sender, EventArgs e) {
            close();
        }

        /// <summary>
        /// Closing a form shown with ShowDialog only hides it, so it and its fields stay usable for
        /// the caller. (Hide alone would leave the main window disabled on Mono.)
        /// </summary>
        private void close() {
            // Mono on a 64-bit machine reads only the first of the main window's states, and the
            // window manager gives the main window this dialog's stay-on-top state: taken off
            // first, so that minimising the main window still reaches the tray.
            this.TopMost = false;
            this.Close();
        }

        /// <summary>
        /// Puts every box the validators may colour back to OkColour.
        /// </summary>
        private void clearErrorColours() {
            txtName.BackColor = OkColour;
            txtDestination.BackColor = OkColour;
            txtSource.BackColor = OkColour;
            txtKeyword.BackColor = OkColour;
            txtTVDBID.BackColor = OkColour;
            cbDetectTVInfo.BackColor = OkColour;

        }

        private string validateTVInfo() {
            string r = string.Empty;

            // Detect TV Info needs a linked series: an empty or zero Id fails.
            if (cbDetectTVInfo.Checked && int.Parse("0"+txtTVDBID.Text) == 0 ) {
                txtTVDBID.Select(0, txtName.Text.Length);
                txtTVDBID.BackColor = ErrorColour;
                cbDetectTVInfo.BackColor = ErrorColour;
                r += "* You have chosen to link this Rule to a TV Show.  Press the Link to TVDB button if a show was not found.  If you still cannot find the show, then check the Name of the Rule.";
            }

            return r;
        }

        /// <summary>
        /// All five validators run, not just up to the first failure, so every bad field is
        /// coloured and all messages appear in one box.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e) {
            
            string r = string.Empty;
            r += validateName();
            r += validatetxtDestination();
            r += validatetxtKeyword();
            r += validatetxtSource();
            r += validateTVInfo();

            if (r != string.Empty) {
                MessageBox.Show("Form Error(s):\n\n" + r, "Form Error(s)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            AutoCopyItem item;

            // An existing rule is edited in place through its index, so the list entry changes
            // even before SaveSettings.
            if (AutoCopyIndex != -1) {
                item = (AutoCopyItem)parentForm.AutoCopierItems[AutoCopyIndex];
            }
            else {
                item = new AutoCopyItem();
            }

            item.SourceLocation = txtSource.Text;
            item.DestinationLocation = txtDestination.Text;
            item.Name = txtName.Text;
            // Keywords are taken from what lstKeyWords shows, not from CurrentItem.
            item.Keywords = MainFunctions.ConvertListToString(lstKeyWords);
            item.CopyOnly = cbCopyOnly.Checked;
            item.DeleteAfterWatching = cbDeleteAfterWatching.Checked;
            item.DetectTVInfo = cbDetectTVInfo.Checked;
            item.SeasonSubFolder = cbSeasonSubFolder.Checked;
            item.TVDBId = int.Parse("0"+txtTVDBID.Text);
            item.MoveToDestinationOnWatched = cbMoveOnWatched.Checked;
            item.Enabled = cbEnabled.Checked;
            // The combo's text is stored, usually "Source", "Destination" or "Both"; the box can
            // also be typed into.
            item.ShowContentsOf = cboShowContentsOf.Text;


            if (Status.ToUpper() == "NEW") {
                parentForm.AutoCopierItems.Add(item);
            }

            // The saved name is remembered before the list is refilled, then settings are saved
            // and the contents view redrawn.
            parentForm.LastRuleSelected = item.Name;
            parentForm.FillRuleList();
            parentForm.SaveSettings();
            parentForm.SetContentsView();
            close();
        }

        /// <summary>
        /// Enables the season, TVDB button, label and Id box only while Detect TV Info is checked.
        /// </summary>
        private void setSeasonSubFolderChecked() {

            cbSeasonSubFolder.Enabled = cbDetectTVInfo.Checked;
            btnLinkToTVDB.Enabled = cbDetectTVInfo.Checked;
            lblTVDBID.Enabled = cbDetectTVInfo.Checked;
            txtTVDBID.Enabled = cbDetectTVInfo.Checked;

            // A name lookup needs the box checked, a non-blank name and TVDB use on in settings.
            if (cbDetectTVInfo.Checked && txtName.Text.Trim() != string.Empty && parentForm.frmSettings.cbUseTVDB.Checked) {

                // When a series is already selected and an Id is present, a lookup runs only if
                // the two Ids differ; with no selection or no Id it always runs.
                if (parentForm.tvManager.SelectedSeries != null && int.Parse("0" + txtTVDBID.Text) > 0) {
                    if (parentForm.tvManager.SelectedSeries.Id != int.Parse("0" + txtTVDBID.Text)) {
                        findTVSeries();
                    }
                }
                else {
                    findTVSeries();
                }
                
            }
        }

        private void btnAddKeyword_Click(object sender, EventArgs e) {
            // Whitespace-only text adds nothing, though txtKeyword_TextChanged enables the button
            // for it.
            if (txtKeyword.Text.Trim() != string.Empty) {
                string r = validatetxtKeyword();
                if (r == string.Empty) {
                    lstKeyWords.Items.Add(txtKeyword.Text);
                    // CurrentItem.Keywords is refreshed after each add so btnRemove_Click finds
                    // the new entry.
                    CurrentItem.Keywords = MainFunctions.ConvertListToString(lstKeyWords);
                    txtKeyword.Text = string.Empty;
                }
                else {
                    MessageBox.Show(r, "Error Adding Keyword", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            // Runs on every path, so even after a rejected keyword the box shows OkColour again.
            txtKeyword.BackColor = OkColour;
            txtKeyword.Focus();
        }

        private void btnRemove_Click(object sender, EventArgs e) {
            // Only the first selected item is removed.
            if (lstKeyWords.SelectedItems.Count > 0 && lstKeyWords.SelectedItems[0].ToString() != string.Empty) {
                Array vKeyWordList = CurrentItem.Keywords.Split(",".ToCharArray());
                foreach (string kw in vKeyWordList) {
                    // Matched case-insensitively; the stored spelling kw is what gets cut from the
                    // string. A selected item not found in the string leaves everything unchanged.
                    if (kw.ToUpper() == lstKeyWords.SelectedItems[0].ToString().ToUpper()) {
                        // Keywords is a comma-joined string kept in step with lstKeyWords by
                        // btnAddKeyword_Click. Only the whole keyword goes: removing "b" from
                        // "a,b,c,ab" gives "a,c,ab", and removing the first or the last keyword
                        // leaves no comma at either end.
                        CurrentItem.Keywords = ("," + CurrentItem.Keywords + ",").Replace("," + kw + ",", ",").Trim(',');
                        // Empty entries collapse: "a,,c" becomes "a,c".
                        CurrentItem.Keywords = CurrentItem.Keywords.Replace(",,", ",");
                        if (CurrentItem.Keywords.Length > 0) {
                            if (CurrentItem.Keywords[0].ToString().Trim() == ",") {
                                CurrentItem.Keywords = CurrentItem.Keywords.Right(CurrentItem.Keywords.Length - 1);
                            }
                        }

                        // The list is rebuilt from the edited string, so list and string match
                        // again.
                        MainFunctions.FillKeywordList(ref lstKeyWords, CurrentItem.Keywords.Split(",".ToCharArray()));
                        // The rebuilt list has no selection, so Remove is disabled until one is
                        // made.
                        btnRemove.Enabled = false;
                        break;
                    }
                }
            }

        }

        private string validateName() {

            string r = string.Empty;

            if (txtName.Text.Trim() == string.Empty) {
                txtName.Select(0, txtName.Text.Length);
                txtName.BackColor = ErrorColour;
                r += "* The Rule Name cannot be blank\n";
            }

            // A duplicate name is rejected only for a new rule; editing keeps its own name without
            // an error.
            if (MainFunctions.NameExists(parentForm.AutoCopierItems, txtName.Text) && this.Status.ToString().ToUpper() == "NEW") {
                txtName.Select(0, txtName.Text.Length);
                txtName.BackColor = ErrorColour;
                r += "* The Name already exists\n";
            }
            return r;
        }

        private string validatetxtKeyword() {
            string r = string.Empty;

            // An empty box fails only when the list is empty too; with keywords already listed, no
            // new one is needed.
            if (string.IsNullOrEmpty(txtKeyword.Text) && this.lstKeyWords.Items.Count == 0) {
                txtKeyword.Select(0, txtKeyword.Text.Length);
                txtKeyword.BackColor = ErrorColour;
                r += "* You must enter a keyword\n";
            }

            // Fails when MainFunctions.KeywordExists reports the text in the list, or when it is
            // blank with the list empty, so a blank box and empty list give both messages.
            if (MainFunctions.KeywordExists(MainFunctions.ConvertListToString(lstKeyWords), txtKeyword.Text) ||(txtKeyword.Text.Trim().Length == 0 && this.lstKeyWords.Items.Count == 0)) {
                txtKeyword.Select(0, txtKeyword.Text.Length);
                txtKeyword.BackColor = ErrorColour;
                r += "* The keyword must be unique\n";
            }



            return r;
        }

        private string validatetxtSource() {
            string r = string.Empty;

            if (string.IsNullOrEmpty(txtSource.Text)) {
                txtSource.Select(0, txtSource.Text.Length);
                txtSource.BackColor = ErrorColour;
                r += "* You must select a Source folder\n";
            } else {
                // A folder that does not exist is reported but its text is kept for correction.
                if (!System.IO.Directory.Exists(txtSource.Text)) {
                    txtSource.BackColor = ErrorColour;
                    txtSource.Select(0, txtSource.Text.Length);
                    r += "* The Source folder does not exist.\n";
                }
            }
            return r;
        }

        private string validatetxtDestination() {
            string r = string.Empty;

            if (string.IsNullOrEmpty(txtDestination.Text) && this.txtDestination.Focused) {
                txtDestination.BackColor = ErrorColour;
                txtDestination.Select(0, txtDestination.Text.Length);
                r += "* You must select a destination";
            } else {
                // Checked whether or not the box is empty, so an empty destination also fails
                // here.
                if (!System.IO.Directory.Exists(txtDestination.Text)) {
                    txtDestination.BackColor = ErrorColour;
                    txtDestination.Select(0, txtDestination.Text.Length);
                    r += "* The Destination folder does not exist.\n";
                }
            }

            // Exact string comparison: "D:\TV\" and "d:\tv\" count as different folders.
            if (txtSource.Text == txtDestination.Text) {
                txtSource.BackColor = ErrorColour;
                txtSource.Select(0, txtSource.Text.Length);
                txtDestination.BackColor = ErrorColour;
                txtDestination.Select(0, txtDestination.Text.Length);
                r += "* Your Source and Destination folders cannot be the same.\n";
            }
            
            return r;
        }

        /// <summary>
        /// Fills an empty keyword list from the name's space-separated words, e.g. "Doctor Who"
        /// gives "Doctor" and "Who"; empty parts from repeated spaces are skipped. A list with any
        /// entry is left alone.
        /// </summary>
        private void nameLostFocus() {
            string[] arrNames = txtName.Text.Split(" ".ToCharArray());
            if (this.lstKeyWords.Items.Count == 0) {
                foreach (string kw in arrNames) {
                    if (kw.Trim() != string.Empty) {
                        lstKeyWords.Items.Add(kw);
                    }
                }
                CurrentItem.Keywords = MainFunctions.ConvertListToString(lstKeyWords);
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {

            // Enter is consumed here after seeding keywords, so it reaches neither the focused
            // control nor a button.
            if (keyData == Keys.Return) {
                this.nameLostFocus();
                return true;
            } else {
                if (keyData == Keys.Return) {
                    close();
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void txtName_LostFocus(object sender, EventArgs e) {
            this.nameLostFocus();
        }

        private void btnSourceFolder_Click(object sender, EventArgs e) {
            // A fresh dialog each time; it opens on the Desktop when no earlier source is
            // remembered, else on that folder.
            FolderBrowserDialog1 = new FolderBrowserDialog();
            if (parentForm.LastSourceFolder == string.Empty) {
                FolderBrowserDialog1.RootFolder = Environment.SpecialFolder.Desktop;
            }
            else {
                FolderBrowserDialog1.SelectedPath = parentForm.LastSourceFolder;
            }

            FolderBrowserDialog1.Description = "Select the SOURCE folder";
            if (FolderBrowserDialog1.ShowDialog() == DialogResult.OK) {
                // If the main form's GetFullPath throws, the raw selected path is used and
                // LastSourceFolder stays unchanged.
                try {
                    txtSource.Text = parentForm.GetFullPath(FolderBrowserDialog1.SelectedPath.ToString());
                    parentForm.LastSourceFolder = FolderBrowserDialog1.SelectedPath.ToString();
                } catch (Exception) {
                    txtSource.Text = FolderBrowserDialog1.SelectedPath.ToString();
                }

                // The stored source path always ends in the folder separator, e.g. "D:\Downloads"
                // becomes "D:\Downloads\" ("/" where the system's paths use it).
                if (txtSource.Text.Substring(txtSource.Text.Length - 1, 1) != System.IO.Path.DirectorySeparatorChar.ToString()) {
                    txtSource.Text = txtSource.Text + System.IO.Path.DirectorySeparatorChar;
                }
            }
        }

        private void btnDestinationFolder_Click(object sender, EventArgs e) {
            FolderBrowserDialog1 = new FolderBrowserDialog();
            
            if (parentForm.LastDestinationFolder == string.Empty) {
                FolderBrowserDialog1.RootFolder = Environment.SpecialFolder.Desktop;
            }
            else if (parentForm.TVFolderStructure == frmMain.TVFolderType.SeparateSeasons) {
                try {
                    string newPath = System.IO.Directory.GetParent(parentForm.LastDestinationFolder).ToString() + @"\" + this.txtName.Text.Replace(".", " ");
                    if (System.IO.Directory.Exists(newPath)) {
                        FolderBrowserDialog1.SelectedPath = newPath;
                    } else {
                        FolderBrowserDialog1.SelectedPath = System.IO.Directory.GetParent(parentForm.LastDestinationFolder).ToString();
                    }
                } catch (Exception) {
                }
                
            }
            else {
                // A drive root has no parent: the dialog then opens on the root itself.
                FolderBrowserDialog1.SelectedPath = System.IO.Directory.GetParent(parentForm.LastDestinationFolder)?.ToString() ?? parentForm.LastDestinationFolder;
            }

            FolderBrowserDialog1.Description = "Select the DESTINATION folder";
            if (FolderBrowserDialog1.ShowDialog() == DialogResult.OK) {
                try {
                    txtDestination.Text = parentForm.GetFullPath(FolderBrowserDialog1.SelectedPath.ToString());
                    parentForm.LastDestinationFolder = FolderBrowserDialog1.SelectedPath.ToString();
                } catch (Exception) {
                    txtDestination.Text = FolderBrowserDialog1.SelectedPath.ToString();
                }
                // Same trailing-separator rule as the source path.
                if (txtDestination.Text.Right(1) != System.IO.Path.DirectorySeparatorChar.ToString()) {
                    txtDestination.Text = txtDestination.Text + System.IO.Path.DirectorySeparatorChar;
                }
            }
        }

        /// <summary>
        /// Clicking either folder box opens its folder dialog, the same as the "..." button.
        /// </summary>
        private void txtDestination_MouseClick(object sender, MouseEventArgs e) {
            btnDestinationFolder_Click(sender, e);
        }

        private void txtSource_MouseClick(object sender, MouseEventArgs e) {
            btnSourceFolder_Click(sender, e);
        }

        private void cbCopyOnly_CheckedChanged(object sender, EventArgs e) {
            setMoveText();
        }

        /// <summary>
        /// Copy Only unchecks and disables Delete After Watching. Checking Copy Only on a rule with
        /// Delete checked fires setDeleteAfterWatching, which re-enables the boxes, and then the
        /// Enabled = false below leaves Delete disabled.
        /// </summary>
        private void setMoveText() {
            if (cbCopyOnly.Checked) {
                cbMoveOnWatched.Text = "Copy after Watching";
                cbDeleteAfterWatching.Checked = false;
                cbDeleteAfterWatching.Enabled = false;
            }
            else {
                cbMoveOnWatched.Text = "Move after Watching";
                cbDeleteAfterWatching.Enabled = true;
            }
        }

        private void cbDetectTVInfo_CheckedChanged(object sender, EventArgs e) {
            setSeasonSubFolderChecked();
        }

        private void txtKeyword_TextChanged(object sender, EventArgs e) {
            // Any text, spaces included, enables Add.
            if (txtKeyword.Text.Length > 0) {
                btnAddKeyword.Enabled = true;
            }
            else {
                btnAddKeyword.Enabled = false;
            }
        }

        /// <summary>
        /// Same conditions as the automatic lookup, but always searches by name even when an Id is
        /// already linked.
        /// </summary>
        private void btnLinkToTVDB_Click(object sender, EventArgs e) {
            if (cbDetectTVInfo.Checked && txtName.Text.Trim() != string.Empty && parentForm.frmSettings.cbUseTVDB.Checked) {

                findTVSeries();
            } 
        }

        private void findTVSeries() {
            // Settings can turn TVDB off, which stops every lookup made by name.
            if (!parentForm.frmSettings.cbUseTVDB.Checked) return;

            // Dots in the rule name become spaces for the search, e.g. "Doctor.Who" is searched as
            // "Doctor Who".
            parentForm.tvManager.FindSeries(txtName.Text.Replace(".", " "), this.StartPosition);
            if (parentForm.tvManager.SelectedSeries != null) {
                TVDBID = parentForm.tvManager.SelectedSeries.Id;
                txtTVDBID.Text = parentForm.tvManager.SelectedSeries.Id.ToString();
                // The poster shown so far gives way to the linked series' poster, if it has one.
                this.pbPoster.Image = null;
                if (parentForm.tvManager.SelectedSeries.PosterBanners.Count > 0) {
                    this.SetBannerImage(parentForm.tvManager.SelectedSeries.PosterBanners[0]);
                }
            }
            else {
                MessageBox.Show("TV Show " + txtName.Text.Replace(".", " ") + " not found.  Please check the Rule name.");
            }
        }

        /// <summary>
        /// Starts a new lowest-priority thread for each call and replaces imageLoader, so an
        /// earlier thread still downloading no longer passes the current-thread check and its image
        /// is dropped.
        /// </summary>
        private void SetBannerImage(TvdbLib.Data.TvdbBanner _value) {
            this.imageLoader = new Thread(DoBannerLoad);
            this.imageLoader.Priority = ThreadPriority.Lowest;
            this.imageLoader.Name = "Imageloader_" + _value.BannerPath;
            this.imageLoader.Start(_value);
        }

        /// <summary>
        /// Runs on the loader thread; only the Set...ThreadSafe methods touch pbPoster's image and
        /// colour, through Invoke.
        /// </summary>
        private void DoBannerLoad(object _param) {
            if (!parentForm.frmSettings.cbUseTVDB.Checked) return; 
         
            // Once any poster is shown, later loads stop here, so the image applied stays until
            // findTVSeries links a series again.
            if (pbPoster.Image != null) return;
            try {
                TvdbLib.Data.TvdbBanner banner = (TvdbLib.Data.TvdbBanner)_param;

                if (banner.BannerPath != null && !banner.BannerPath.Equals("")) {

                    // Only a type whose immediate base class is TvdbBannerWithThumb counts; such
                    // banners load and show the thumbnail instead of the full image.
                    bool isThumbBanner = banner.GetType().BaseType == typeof(TvdbLib.Data.Banner.TvdbBannerWithThumb);


                    if (isThumbBanner) {
                        if (!((TvdbLib.Data.Banner.TvdbBannerWithThumb)banner).IsThumbLoaded) {
                            // The red background from SetLoadingVisibleThreadSafe(true) marks the
                            // download while it blocks this thread.
                            this.SetImageThreadSafe(null);
                            this.SetLoadingVisibleThreadSafe(true);
                            ((TvdbLib.Data.Banner.TvdbBannerWithThumb)banner).LoadThumb();
                        }
                    }
                    else {
                        if (!banner.IsLoaded) {
                            this.SetImageThreadSafe(null);
                            this.SetLoadingVisibleThreadSafe(true);
                            banner.LoadBanner();
                        }
                    }

                    // The lock is taken on the Thread object held at this moment, so a thread
                    // started later and checked here finds itself replaced.
                    lock (imageLoader) {
                        // only when we are the active downloader apply the results
                        if (System.Threading.Thread.CurrentThread == imageLoader) {
                            if (isThumbBanner && ((TvdbLib.Data.Banner.TvdbBannerWithThumb)banner).IsThumbLoaded) {
                                this.SetLoadingVisibleThreadSafe(false);
                                this.SetImageThreadSafe(((TvdbLib.Data.Banner.TvdbBannerWithThumb)banner).ThumbImage);
                            }
                            else if (banner.IsLoaded) {
                                this.SetLoadingVisibleThreadSafe(false);
                                this.SetImageThreadSafe(banner.BannerImage);
                            }
                            else {
                                // The load did not complete: the loading colour is cleared and no
                                // image is set.
                                this.SetLoadingVisibleThreadSafe(false);
                            }

                        }
                    }
                }
                else {
                    // A banner without a path only clears the loading colour.
                    this.SetLoadingVisibleThreadSafe(false);
                }

            }
            catch (System.Threading.ThreadAbortException) {
                // abort loading silently
            }
        }

        /// <summary>
        /// Called from the loader thread, it re-enters itself on the UI thread through Invoke,
        /// which waits until the image is drawn.
        /// </summary>
        private void SetImageThreadSafe(Image _image) {
            if (!this.InvokeRequired) {
                try {
                    // _image stays the banner's own (a poster shown again draws it again): it is
                    // drawn into a new bitmap sized to pbPoster. null, as a load starts, draws
                    // nothing.
                    if (_image != null) {
                        Bitmap newImage = new Bitmap(this.pbPoster.Width, this.pbPoster.Height);
                        using (Graphics g = Graphics.FromImage(newImage)) {
                            // Nearest-neighbour scaling stretches the poster to the box's full
                            // size without smoothing.
                            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                            g.DrawImage(_image, new Rectangle(Point.Empty, newImage.Size));
                            this.pbPoster.Image = newImage;
                        }
                    }
                }
                catch (Exception x) {
                    Console.WriteLine(x.ToString());
                }
            }
            else {
                this.Invoke(new SetImageThreadSafeDelegate(SetImageThreadSafe), new object[] { _image });
            }
        }

        /// <summary>
        /// Red while a download runs, InactiveCaption (the designer's colour) otherwise; marshalled
        /// to the UI thread like SetImageThreadSafe.
        /// </summary>
        private void SetLoadingVisibleThreadSafe(bool _visible) {
            if (!this.InvokeRequired) {
                try {
                    if (_visible) {
                        this.pbPoster.BackColor = Color.Red;
                    }
                    else {
                        this.pbPoster.BackColor = SystemColors.InactiveCaption;
                    }
                }
                catch (Exception x) {
                    Console.WriteLine(x.ToString());
                }
            }
            else {
                this.Invoke(new SetLoadingVisibleThreadSafeDelegate(SetLoadingVisibleThreadSafe), new object[] { _visible });
            }
        }

        private void pbPoster_Click(object sender, EventArgs e) {

        }

        private void cbDeleteAfterWatching_CheckedChanged(object sender, EventArgs e) {
            setDeleteAfterWatching();
        }

        /// <summary>
        /// Delete After Watching excludes copying or moving: both boxes are unchecked and disabled,
        /// and each Checked change fires its own handler.
        /// </summary>
        private void setDeleteAfterWatching() {
            if (cbDeleteAfterWatching.Checked){
                cbCopyOnly.Enabled = false;
                cbMoveOnWatched.Enabled = false;
                cbCopyOnly.Checked = false;
                cbMoveOnWatched.Checked = false;
            }else {
                cbCopyOnly.Enabled = true;
                cbMoveOnWatched.Enabled = true;
            }
        }

        /// <summary>
        /// Remove is enabled only while a keyword is selected.
        /// </summary>
        private void lstKeyWords_SelectedIndexChanged(object sender, EventArgs e) {
            btnRemove.Enabled = false;
            if (lstKeyWords.SelectedItems.Count > 0) {
                btnRemove.Enabled = true;
            }
        }
    }
}
