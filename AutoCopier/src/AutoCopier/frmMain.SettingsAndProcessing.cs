/*
 * Handles the main window's saved settings, its start-up sequence, its tray behaviour and the copy
 * run that moves matched files to each rule's destination. On Load, the settings DataSet is read
 * once. LoadDSToArray takes rules and history from it, and LoadSettings applies its Config rows to
 * controls here and on frmSettings; only then are the rule list, contents view and timers set up.
 * ProcessNow empties FilesToProcess, lets each enabled rule add matches through RecursiveSearch,
 * and then either lists the finds (test) or copies them in processFilesFound. findFilesToDelete
 * and findFilesToMove instead test one given path against every rule and append to FilesToDelete
 * or FilesToMove. The flags cancelCurrentCopy and quitAfterCancel, the CurrentCopyState set by
 * doShowWorking and the one shared progressBar1 link these steps.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using System.IO;

using TvdbLib;
using TvdbLib.Data;

using DT = DrumTutor.Common;

namespace AutoCopier
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Gathers every persisted value into one call to MainFunctions.SaveSettings, which writes
        /// them to vSettingsFile. The values come from this form, from frmSettings and from fields
        /// such as History, RecentlyAdded and LastRuleSelected. Any exception, whether from reading
        /// a control or from writing, is shown in a message box and not passed on, so the caller
        /// cannot tell whether the save succeeded.
        /// </summary>
        public void SaveSettings(string vSettingsFile)
        {
            // With no columns present, the contentsColumn0Width already held (from the
            // ContentsColumn0Width setting or an earlier save) is written back unchanged.
            if (lstRuleContents.Columns.Count > 0)
            {
                contentsColumn0Width = lstRuleContents.Columns[0].Width; // Must save this manually here - not Snapping back to original position and this is the only control that is dynamically getting wider/smaller

            }
            try
            {
                // Arguments are positional and many neighbours share a type (several bools,
                // several ints), so swapping two of the same type still compiles but saves each
                // value in the other's place.
                MainFunctions.SaveSettings(vSettingsFile, AutoCopierItems,
                    (int)frmSettings.udHowOften.Value, frmSettings.chkProcessStartup.Checked, frmSettings.chkCaseSensitive.Checked,
                    frmSettings.chkReplaceExisting.Checked, frmSettings.chkUseLogFile.Checked,
                    LastSourceFolder, LastDestinationFolder, pnlActivity.Visible,
                    ShowTipOnStartup, VLCInstalled, (int)frmSettings.udDelaySeconds.Value, frmSettings.cbStartMinimized.Checked,
                    frmSettings.cbShowTooltips.Checked, frmSettings.tbPercentageWatched.Value, History, RecentlyAdded, LastRuleSelected,
                    frmSettings.cbShowWhenWorking.Checked, frmSettings.cbCheckForUpdate.Checked, cbContentsView.Text,
                    splitContainerOutside.SplitterDistance, splitContainerActivity.SplitterDistance, splitContainerInnermost.SplitterDistance,
                    contentsColumn0Width, Location, this.Width, this.Height, frmSettings.cboFontSize.Text, frmSettings.cbSkin.SelectedItem.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error saving settings: " + ex.Message, "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void lstRules_DoubleClick(object sender, EventArgs e)
        {
            LoadRuleToForm();
        }

        /// <summary>
        /// Hands this form, the rule list and the rule collection to MainFunctions.LoadRuleToForm
        /// in EDIT mode. AutoCopierItems goes by ref, so that call may replace the collection
        /// itself, not only its items. Failures are reported in a message box.
        /// </summary>
        public void LoadRuleToForm()
        {
            try
            {
                MainFunctions.LoadRuleToForm(
                   this
                 , lstRules
                 , ref AutoCopierItems
                 , "EDIT");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading items to form: " + ex.Message, "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Start-up sequence, where the order matters. LoadDSToArray fills AutoCopierItems,
        /// History, RecentlyAdded and LastRuleSelected before LoadSettings runs, and
        /// checkLastRuleSelected runs after both because either can set LastRuleSelected. An error
        /// inside the try block is shown, but the rule list, contents view and timer are still set
        /// up and the loading form is closed.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            // Mono raises Load again whenever the handle is re-made (ShowInTaskbar in setFormMinimized
            // and setFormNormal); Windows raises it once.
            Load -= frmMain_Load;

            // Stays true while saved values are pushed into controls and the window state is
            // chosen; it is cleared before FillRuleList and SetContentsView run.
            loading = true;

            // The title shows the full four-part assembly version number.
            Text = "AutoCopier - Version " + this.GetType().Assembly.GetName().Version.ToString();

            try
            {
                ScreenDPI = GetDPI();

               // Populate the data from the files
                loadingForm.RefreshScreen("Reading Settings", 50);
                // ReadSettings returns the whole settings DataSet. Both LoadDSToArray and
                // LoadSettings read from this one object, so the file is read once.
                DataSet myDS = MainFunctions.ReadSettings();
                // The four collections and fields are passed by ref, so this call can assign new
                // instances to them as well as fill them.
                MainFunctions.LoadDSToArray(myDS, ref AutoCopierItems, ref History, ref LastRuleSelected, ref RecentlyAdded);
                loadingForm.RefreshScreen("Applying Settings", 60);
                LoadSettings(myDS);
                // A saved Show Tips equal to the box's first state raises no CheckedChanged.
                cbShowTooltips_CheckedChanged(this, EventArgs.Empty);
                // The start-up delay is taken again now that the saved delay is in the control.
                appDelayTime = appStartTime.AddSeconds((int)frmSettings.udDelaySeconds.Value);

                // Runs after both loaders so that a saved name matching no rule is replaced before
                // the rule list is drawn.
                checkLastRuleSelected();

                loadingForm.RefreshScreen("Setting Start Information", 70);
                detectVLC();

                CheckAutoRunState();

                // Besides the balloon text, this attaches frmMain_Resize. Load unsubscribes itself
                // at its top, so this runs and subscribes once per process.
                setNotifyIcon();
                SetProcessStartupDisplay();
                setScrollPercentageWatched();

                // Applied after LoadSettings so the skin chosen from the Skin row, or the Dark
                // default, is the one used.
                setSkin();
                // Shows or collapses the details pane according to the TVDB option as it stands
                // after settings are loaded.
                setTVDB();

                if (frmSettings.cbCheckForUpdate.Checked)
                {
                    checkForUpdate(false);
                }

                // LoadSettings has placed the window. Windows applies the start position once,
                // before Load; Mono after it, and again for every re-made handle (tray), centring
                // the window each time.
                StartPosition = FormStartPosition.Manual;
                if (frmSettings.cbStartMinimized.Checked)
                {
                    // Taken off the taskbar before the window is first shown: Mono fails to re-make
                    // the handle in the middle of that showing (setFormMinimized), and the window
                    // stayed on screen or the start ended.
                    ShowInTaskbar = false;
                    // Setting Minimized raises Resize; frmMain_Resize, attached by setNotifyIcon
                    // above, turns that into setFormMinimized (tray icon, balloon, Hide).
                    WindowState = FormWindowState.Minimized;
                }
                else
                {
                    WindowState = FormWindowState.Normal;
                    BringToFront();

                    lstRules.Focus();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("ERROR Loading main window: "
                    + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Cleared whether or not the try block failed.
            loading = false;

            loadingForm.RefreshScreen("Loading Rules", 80);
            // This and the steps below sit outside the try block, so an exception in them is not
            // caught by this method.
            FillRuleList();

            loadingForm.RefreshScreen("Loading Content", 90);
            SetContentsView();

            SetTimer();
            // The splash form advanced from 50 to 90 through RefreshScreen and is now hidden and
            // disposed, so it serves only this one run of Load.
            loadingForm.Hide();

            loadingForm.Dispose();
        }

        /// <summary>
        /// When the TVDB option is on, initializes TVDB and shows the innermost split container's
        /// second panel. When it is off, that panel is collapsed and hidden and TVDB is not
        /// initialized.
        /// </summary>
        internal void setTVDB()
        {
            if (frmSettings.cbUseTVDB.Checked)
            {
                initializeTVDB();
                splitContainerInnermost.Panel2Collapsed = false;
                splitContainerInnermost.Panel2.Show();
            }
            else
            {
                splitContainerInnermost.Panel2Collapsed = true;
                splitContainerInnermost.Panel2.Hide();
            }
        }

        /// <summary>
        /// Keeps LastRuleSelected pointing at an existing rule. When the rule returned by
        /// FindRuleByName does not carry the saved name, the name falls back to the first rule's,
        /// or to an empty string when there are no rules. For example, a saved "Movies" with rules
        /// "TV" and "Docs" becomes "TV". The result is dereferenced, so FindRuleByName must return
        /// an object even for an unknown name.
        /// </summary>
        private void checkLastRuleSelected()
        {
            if (FindRuleByName(LastRuleSelected).Name != LastRuleSelected)
            {
                if (AutoCopierItems.Count > 0)
                {
                    LastRuleSelected = ((AutoCopyItem)AutoCopierItems[0]).Name;
                }
                else
                {
                    LastRuleSelected = string.Empty;
                }
            }
        }
        /// <summary>
        /// Multiplies both panels' present sizes by the scale for the current DPI and then resets
        /// all fonts. Because it scales the sizes as they stand, a second call scales them again.
        /// </summary>
        private void setControlSizeByDPI()
        {
            ScreenDPI = GetDPI();

            pnlRuleContents.Width = (int)GetScaleSizeX(pnlRuleContents.Width);
            pnlRuleContents.Height = (int)GetScaleSizeY(pnlRuleContents.Height);
            pnlDetails.Width = (int)GetScaleSizeX(pnlDetails.Width);
            pnlDetails.Height = (int)GetScaleSizeY(pnlDetails.Height);

            SetFontSizeAllControls(ScreenDPI);
        }

        /// <summary>
        /// Turns the chosen font size into a DPI-scaled whole number. Prefixing "0" makes an empty
        /// box parse as 0, and "10" as 010 = 10; text with non-digits makes int.Parse throw.
        /// Multiplying before dividing keeps integer precision: 10 at 144 DPI gives 1440/96 = 15,
        /// and at 120 DPI gives 1200/96 = 12 (12.5 truncated).
        /// </summary>
        private int getFontSize(SizeF vDPI)
        {
            int vDefault = (int.Parse("0" + frmSettings.cboFontSize.Text));

            return (vDefault * ((int)vDPI.Width) / 96);
        }

        /// <summary>
        /// Gives the lists, activity text and details panel the scaled size, and the titles and
        /// section labels one point more. Most controls keep their own font family. pnlDetails and
        /// lblDetailsTitle take rbContentsDescription's family, and lblView and
        /// lblDetailsTitlePanel take lblActivity's. lblContentsTitle shares pnlDetails' Font
        /// object, and the three detail labels share lblDetailsTitle's, instead of each getting a
        /// new Font.
        /// </summary>
        public void SetFontSizeAllControls(SizeF vDPI)
        {
            float vFontSize = getFontSize(vDPI);
            // For example, a font size of 10 at 96 DPI gives 10 for content and 11 for titles.
            float vFontSizeBig = vFontSize + 1;

            lstRules.Font = new Font(lstRules.Font.FontFamily.Name, vFontSize);
            lstRuleContents.Font = new Font(lstRuleContents.Font.FontFamily.Name, vFontSize);
            txtActivity.Font = new Font(txtActivity.Font.FontFamily.Name, vFontSize);
            pnlDetails.Font = new Font(rbContentsDescription.Font.FontFamily.Name, vFontSize);
            lblContentsTitle.Font = pnlDetails.Font;
            lblDetailsTitle.Font = new Font(rbContentsDescription.Font.FontFamily.Name, vFontSizeBig);
            lblDetailsDescription.Font = lblDetailsTitle.Font;
            lblDetailsFirstAired.Font = lblDetailsTitle.Font;
            lblDetailsRating.Font = lblDetailsTitle.Font;
            lblDetailsTitle.Font = lblDetailsTitle.Font;

            lblCurrentRule.Font = new Font(lblCurrentRule.Font.FontFamily.Name, (vFontSizeBig));
            lblRuleTitle.Font = new Font(lblRuleTitle.Font.FontFamily.Name, (vFontSizeBig));
            lblActivity.Font = new Font(lblActivity.Font.FontFamily.Name, (vFontSizeBig));
            lblView.Font = new Font(lblActivity.Font.FontFamily.Name, (vFontSizeBig));
            lblDetailsTitlePanel.Font = new Font(lblActivity.Font.FontFamily.Name, (vFontSizeBig));
        }

        /// <summary>
        /// Enter is consumed in every case by returning true, so it is not passed on for further
        /// processing. When the settings form's how-often box has focus, Enter applies its value
        /// through SetTimer. Every other key goes to the base handler.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Enter:
                    {
                        if (frmSettings.udHowOften.Focused)
                        {
                            SetTimer();
                        }
                        return true;
                    }
                default:
                    {
                        return base.ProcessCmdKey(ref msg, keyData);
                    }
            }
        }

        /// <summary>
        /// Sets the tray balloon's title, text and icon and attaches frmMain_Resize. Each call adds
        /// another Resize subscription.
        /// </summary>
        private void setNotifyIcon()
        {
            // Configure the tooltip text
            notifyIcon1.BalloonTipTitle = "AutoCopier ";
            notifyIcon1.BalloonTipText = "AutoCopier is monitoring your files...";
            notifyIcon1.BalloonTipIcon = ToolTipIcon.Info;

            this.Resize += new System.EventHandler(frmMain_Resize);
        }

        /// <summary>
        /// Only the minimized state is acted on; normal and maximized resizes pass through.
        /// </summary>
        private void frmMain_Resize(object sender, System.EventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                setFormMinimized();
            }
        }

        /// <summary>
        /// Moves the window to the tray. The icon is made visible first, since a NotifyIcon balloon
        /// needs a visible icon; the balloon is asked for 500 ms. Then the taskbar button is
        /// removed and the form hidden.
        /// </summary>
        private void setFormMinimized()
        {
            notifyIcon1.Visible = true;
            notifyIcon1.ShowBalloonTip(500);
            this.ShowInTaskbar = false;
            this.Hide();
        }

        /// <summary>
        /// Undoes setFormMinimized: hides the tray icon, shows and restores the window, and puts it
        /// back on the taskbar. On Mono, detected by the presence of the Mono.Runtime type, the
        /// z-order of every nested control is then rebuilt.
        /// </summary>
        private void setFormNormal()
        {
            notifyIcon1.Visible = false;
            this.Show();
            WindowState = FormWindowState.Normal;
            this.ShowInTaskbar = true;
            // Mono re-makes the children of a re-made handle (ShowInTaskbar) in reverse order, so
            // the strips covered the labels on them and the lists their headers; Windows keeps it.
            if (Type.GetType("Mono.Runtime") != null)
            {
                restoreZOrder(this);
            }
        }

        /// <summary>
        /// Brings each control to the front again, last first, which leaves the designer's order.
        /// </summary>
        private void restoreZOrder(Control vParent)
        {
            // Loops once per child. Each pass takes the current last child, rebuilds that child's
            // own children first, then BringToFront moves it to index 0. With children A, B, C:
            // moving C gives C,A,B; moving B gives B,C,A; moving A gives A,B,C. The collection
            // ends in its starting order, while every control has been raised again in turn.
            for (int i = 0; i < vParent.Controls.Count; i++)
            {
                Control vChild = vParent.Controls[vParent.Controls.Count - 1];
                restoreZOrder(vChild);
                vChild.BringToFront();
            }
        }

        /// <summary>
        /// Applies the Config table, one Setting/Value row at a time, to fields and to controls on
        /// this form and frmSettings. Without a Config table only defaults are set: activity
        /// hidden, Dark skin and the splitter distances. Rows are matched by exact, case-sensitive
        /// Setting name, unknown names are ignored, and a repeated name keeps its last value. The
        /// whole loop sits in one try, so an exception on one row leaves every later row unapplied
        /// and the message names that row.
        /// </summary>
        public void LoadSettings(DataSet dsMain)
        {
            // Hold the row being applied, set before any parsing of it, so the error message can
            // quote the failing setting and value.
            string vLogSetting = string.Empty;
            string vLogValue = string.Empty;

            try
            {

                if (dsMain.Tables["Config"] == null)
                {
                    // Hide the activity log
                    ActivityVisible = false;
                    ShowActivity(ActivityVisible);

                    // Set the Skin type
                    skin = new Skin(Skin.SkinType.Dark);
                    frmSettings.cbSkin.SelectedItem = "Dark";
                    setSplitterDistance();
                }
                else
                {
                    foreach (DataRow dr in dsMain.Tables["Config"].Rows)
                    {
                        vLogSetting = dr["Setting"].ToString();
                        vLogValue = dr["Value"].ToString();

                        if (dr["Setting"].ToString() == "Timer")
                        {
                            // The "0" prefix makes an empty value read as 0, which SetTimer treats
                            // as timer off. For example, "15" becomes "015" = 15 minutes.
                            frmSettings.udHowOften.Value = Convert.ToInt32("0" + dr["Value"].ToString());
                        }

                        if (dr["Setting"].ToString() == "LastSourceFolder")
                        {
                            LastSourceFolder = dr["Value"].ToString();
                        }

                        if (dr["Setting"].ToString() == "LastDestinationFolder")
                        {
                            LastDestinationFolder = dr["Value"].ToString();
                        }

                        if (dr["Setting"].ToString() == "LastRuleSelected")
                        {
                            LastRuleSelected = dr["Value"].ToString();
                        }

                        if (dr["Setting"].ToString() == "Skin")
                        {
                            // "Light" and "Dark" choose the skin. Any other value leaves skin as
                            // it was but is still put into cbSkin.
                            if (dr["Value"].ToString() == "Light")
                            {
                                skin = new Skin(Skin.SkinType.Light);
                            }
                            else if (dr["Value"].ToString() == "Dark")
                            {
                                skin = new Skin(Skin.SkinType.Dark);
                            }

                            frmSettings.cbSkin.SelectedItem = dr["Value"].ToString();
                        }

                        if (dr["Setting"].ToString() == "ProcessOnStartup")
                        {
                            // Yes/no settings compare the upper-cased value with "YES", so "yes"
                            // and "Yes" are true and anything else, empty included, is false.
                            if (dr["Value"].ToString().ToUpper() == "YES")
                            {
                                frmSettings.chkProcessStartup.Checked = true;
                            }
                            else
                            {
                                frmSettings.chkProcessStartup.Checked = false;
                            }
                        }
                        if (dr["Setting"].ToString() == "CaseSensitive")
                        {
                            if (dr["Value"].ToString().ToUpper() == "YES")
                            {
                                frmSettings.chkCaseSensitive.Checked = true;
                            }
                            else
                            {
                                frmSettings.chkCaseSensitive.Checked = false;
                            }
                        }
                        if (dr["Setting"].ToString() == "ReplaceExistingFiles")
                        {
                            if (dr["Value"].ToString().ToUpper() == "YES")
                            {
                                frmSettings.chkReplaceExisting.Checked = true;
                            }
                            else
                            {
                                frmSettings.chkReplaceExisting.Checked = false;
                            }
                        }
                        if (dr["Setting"].ToString() == "WriteToLog")
                        {
                            if (dr["Value"].ToString().ToUpper() == "YES")
                            {
                                frmSettings.chkUseLogFile.Checked = true;
                            }
                            else
                            {
                                frmSettings.chkUseLogFile.Checked = false;
                            }
                        }
                        if (dr["Setting"].ToString() == "ActivityVisible")
                        {
                            if (dr["Value"].ToString().ToUpper() == "YES")
                            {
                                ActivityVisible = true;
                            }
                            else
                            {
                                ActivityVisible = false;
                            }

                            // Applied at once rather than after the loop, switching the activity
                            // panel, its toolbar button and the splitters as soon as this row is
                            // reached.
                            ShowActivity(ActivityVisible);
                        }
                        if (dr["Setting"].ToString() == "ShowTipOnStartup")
                        {
                            if (dr["Value"].ToString().ToUpper() == "YES")
                            {
                                ShowTipOnStartup = true;
                            }
                            else
                            {
                                ShowTipOnStartup = false;
                            }
                        }
                        if (dr["Setting"].ToString() == "VLCInstalled")
                        {
                            if (dr["Value"].ToString().ToUpper() == "YES")
                            {
                                VLCInstalled = true;
                            }
                            else
                            {
                                VLCInstalled = false;
                            }
                        }
                        if (dr["Setting"].ToString() == "StartMinimized")
                        {
                            if (dr["Value"].ToString().ToUpper() == "YES")
                            {
                                frmSettings.cbStartMinimized.Checked = true;
                            }
                            else
                            {
                                frmSettings.cbStartMinimized.Checked = false;
                            }
                        }
                        if (dr["Setting"].ToString() == "ShowTooltips")
                        {
                            if (dr["Value"].ToString().ToUpper() == "YES")
                            {
                                frmSettings.cbShowTooltips.Checked = true;
                            }
                            else
                            {
                                frmSettings.cbShowTooltips.Checked = false;
                            }
                        }
                        if (dr["Setting"].ToString() == "ShowWindowWhenWorking")
                        {
                            if (dr["Value"].ToString().ToUpper() == "YES")
                            {
                                frmSettings.cbShowWhenWorking.Checked = true;
                            }
                            else
                            {
                                frmSettings.cbShowWhenWorking.Checked = false;
                            }
                        }

                        if (dr["Setting"].ToString() == "CheckForUpdate")
                        {
                            if (dr["Value"].ToString().ToUpper() == "YES")
                            {
                                frmSettings.cbCheckForUpdate.Checked = true;
                            }
                            else
                            {
                                frmSettings.cbCheckForUpdate.Checked = false;
                            }
                        }

                        if (dr["Setting"].ToString() == "ContentsView")
                        {
                            // SaveSettings writes cbContentsView.Text back under this name.
                            cbContentsView.SelectedItem = dr["Value"].ToString();
                        }

                        if (dr["Setting"].ToString() == "StartupDelaySeconds")
                        {
                            // Numeric rows share the "0" prefix, so an empty value gives 0. A
                            // number outside an up-down or track bar's range makes its Value
                            // setter throw, which ends the loop at this row.
                            frmSettings.udDelaySeconds.Value = int.Parse("0" + dr["Value"].ToString());
                        }

                        if (dr["Setting"].ToString() == "PercentageWatched")
                        {
                            frmSettings.tbPercentageWatched.Value = int.Parse("0" + dr["Value"].ToString());
                        }

                        if (dr["Setting"].ToString() == "SplitContainerOutsideSplitterDistance")
                        {
                            // Saved splitter distances are applied as stored, in pixels, with no
                            // DPI scaling.
                            splitContainerOutside.SplitterDistance = int.Parse("0" + dr["Value"].ToString());
                        }

                        if (dr["Setting"].ToString() == "SplitContainerActivitySplitterDistance")
                        {
                            splitContainerActivity.SplitterDistance = int.Parse("0" + dr["Value"].ToString());
                        }

                        if (dr["Setting"].ToString() == "SplitContainerInnermostSplitterDistance")
                        {
                            splitContainerInnermost.SplitterDistance = int.Parse("0" + dr["Value"].ToString());
                        }

                        if (dr["Setting"].ToString() == "ContentsColumn0Width")
                        {
                            contentsColumn0Width = int.Parse("0" + dr["Value"].ToString());
                        }

                        if (dr["Setting"].ToString() == "MainFormPosition")
                        {
                            // The value is the text of a Point, such as {X=120,Y=45}. The regex
                            // removes braces, letters and "=", leaving "120,45", which splits into
                            // 120 and 45. No "0" is prefixed here, so an empty part makes
                            // int.Parse throw.
                            string vPosition = dr["Value"].ToString();   //{X=X,Y=Y}
                            // Clean up - remove the brackets etc and make into an array
                            string[] vPositions = System.Text.RegularExpressions.Regex.Replace(vPosition, @"[\{\}a-zA-Z=]", "").Split(',');
                            Point vPoint = new Point(int.Parse(vPositions[0]), int.Parse(vPositions[1]));

                            // Both coordinates must be above 0. A minus sign survives the regex,
                            // so {X=-8,Y=30} gives -8 and 30 and the window goes to 0,0; a
                            // coordinate of exactly 0 also falls to 0,0.
                            if (vPoint.X > 0 && vPoint.Y > 0)
                            {
                                Location = vPoint;
                            }
                            else
                            {
                                Location = new Point(0, 0);
                            }
                        }
                        if (dr["Setting"].ToString() == "MainFormWidth")
                        {
                            this.Width = int.Parse("0" + dr["Value"].ToString());
                        }
                        if (dr["Setting"].ToString() == "MainFormHeight")
                        {
                            this.Height = int.Parse("0" + dr["Value"].ToString());
                        }

                        if (dr["Setting"].ToString() == "FontSize")
                        {
                            // An empty FontSize leaves the box's current choice in place.
                            if (dr["Value"].ToString().Length > 0)
                            {
                                frmSettings.cboFontSize.SelectedItem = dr["Value"].ToString();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error Loading settings (Setting: " + vLogSetting + " Val: " + vLogValue
                   + ")\n\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shown fires when the window is first displayed, so the tips open as a modal dialog over
        /// it; ShowTipOnStartup comes from LoadSettings.
        /// </summary>
        private void frmMain_Shown(object sender, EventArgs e)
        {
            if (ShowTipOnStartup)
            {
                frmTips.ShowDialog();
            }
        }

        /// <summary>
        /// Applies the how-often minutes to both timers. A value of 0 turns both off and shows the
        /// timer-off label. Any other value sets tmrProcess to minutes × 60 × 1000 ms and
        /// TimeToNextCheck to minutes × 60 s; for example, 15 gives 900000 ms and 900 s. It is
        /// called at start-up, on Enter in the minutes box and at the end of ProcessNow, each time
        /// resetting TimeToNextCheck.
        /// </summary>
        internal void SetTimer()
        {
            if (frmSettings.udHowOften.Value == 0)
            {
                frmSettings.lblTimerOff.Visible = true;
                tmrDisplay.Enabled = false;
                tmrProcess.Enabled = false;
                frmSettings.lblTimeToNextCheck.Enabled = false;
                frmSettings.lblCheckIn.Visible = false;
                frmSettings.lblTimeToNextCheck.Text = string.Empty;
            }
            else
            {
                tmrProcess.Interval = ((int)frmSettings.udHowOften.Value) * 60 * 1000;
                tmrProcess.Enabled = true;
                frmSettings.lblTimerOff.Visible = false;
                tmrDisplay.Enabled = true;
                TimeToNextCheck = (int)frmSettings.udHowOften.Value * 60;

                frmSettings.lblTimeToNextCheck.Enabled = true;
                frmSettings.lblCheckIn.Visible = true;
                frmSettings.lblTimeToNextCheck.Text = string.Empty;
            }
        }

        /// <summary>
        /// Handles three cases. Showing while pnlActivity is hidden makes the panel and its label
        /// visible and expands the activity split panel. Hiding only collapses and hides that split
        /// panel, leaving pnlActivity.Visible as it was. Showing while pnlActivity is already
        /// visible sets just the button, without touching the split panel. In every case the outer
        /// and innermost splitters are recalculated afterwards.
        /// </summary>
        public void ShowActivity(bool vShow)
        {
            if (vShow == true && pnlActivity.Visible == false)
            {
                pnlActivity.Visible = true;
                lblActivity.Visible = true;
                splitContainerActivity.Panel1Collapsed = false;
                splitContainerActivity.Panel1.Show();

                tsbActivity.Image = Images.IconActivityActive64;
                tsbActivity.Text = "Hide Activity <<";
            }
            else if (vShow == false)
            {
                splitContainerActivity.Panel1Collapsed = true;
                splitContainerActivity.Panel1.Hide();

                tsbActivity.Image = Images.IconActivity64;
                tsbActivity.Text = "Show Activity >>";
            }
            else
            {
                tsbActivity.Image = Images.IconActivityActive64;
                tsbActivity.Text = "Hide Activity <<";
            }

            setSplitterDistanceOutside();
            setSplitterDistanceInnermost();
        }
        /// <summary>
        /// Appends without adding a newline; callers add Environment.NewLine themselves, which lets
        /// "Copying x..." and "Done" share one line. Refresh repaints at once, so entries appear
        /// while a run is still going, and moving the caret to the end scrolls the newest text into
        /// view. A disposed text box is skipped.
        /// </summary>
        private void addActivityText(string vText)
        {
            if (txtActivity.IsDisposed == false)
            {
                txtActivity.Text += vText;
                txtActivity.Refresh();
                txtActivity.SelectionStart = txtActivity.Text.Length;
                txtActivity.ScrollToCaret();
            }
        }

        /// <summary>
        /// Copies each file in FilesToProcess to its rule's destination. A file whose source has
        /// gone is skipped, and once quitAfterCancel is set the loop stops before the next file.
        /// Success needs the copy call to return and the destination to exist. Only then is the
        /// file added to RecentlyAdded, the source deleted for rules that are not copy-only, and
        /// FilesMoved incremented. Errors are shown per file and the loop carries on.
        /// </summary>
        private void processFilesFound()
        {
            string vPrefix = string.Empty;

            foreach (FoundFile f in FilesToProcess)
            {
                if (quitAfterCancel)
                {
                    break;
                }
                // Reset for each file so a numbered name chosen for one file does not carry over
                // to the next.
                vPrefix = string.Empty;
                lblWorkingDetails.Text = "Processing File " + f.Filename;

                if (File.Exists(f.FullPath))
                {
                    addActivityText("Processing File " + f.Filename + System.Environment.NewLine);

                    if (File.Exists(f.DestinationLocation + f.Filename))
                    {
                        // With Replace on, the existing destination is deleted first. A failed
                        // delete is only reported, and the copy is still attempted.
                        if (frmSettings.chkReplaceExisting.Checked)
                        {
                            addActivityText("Destination Exists (Replace ON)  - Deleting " + f.Filename + "...");
                            lblWorkingDetails.Text = "Destination Exists (Replace ON)  - Deleting " + f.Filename + "...";

                            try
                            {
                                DeleteFile(f.DestinationLocation + f.Filename);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show("Error Deleting current destination file (Replace ON): "
                                    + ex.Message,
                                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }

                            addActivityText("Done" + System.Environment.NewLine);
                        }
                        else
                        {
                            // With Replace off, a free name is found by prefixing a counter.
                            // vPrefix starts empty, so the first test is the plain name. If
                            // movie.avi and (0)movie.avi both exist, the loop tries (0), then (1),
                            // and settles on (1)movie.avi.
                            int vCount = 0;

                            while (File.Exists(f.DestinationLocation + vPrefix + f.Filename))
                            {
                                vPrefix = "(" + vCount.ToString() + ")";
                                vCount++;
                            }
                        }
                    }

                    try
                    {
                        addActivityText("Copying " + f.Filename + "...");

                        // Turns true only if copier.Copy returns without throwing.
                        bool vCopied = false;
                        try
                        {
                            // Cleared before each file, so only a cancel raised during this copy
                            // is seen below.
                            cancelCurrentCopy = false;
                            // The shared bar is switched to a 0–100 scale for this file's
                            // progress. The run's own maximum and value are saved and put back
                            // only after the copy call returns.
                            int vMax = progressBar1.Maximum;
                            int vValue = progressBar1.Value;

                            progressBar1.Maximum = 100;
                            progressBar1.Value = 0;

                            // Stopwatch.Start resumes a stopped watch instead of zeroing it, and
                            // sw is not reset in this method.
                            sw.Start();
                            copier.Copy(f.FullPath, f.DestinationLocation + vPrefix + f.Filename, false);
                            vCopied = true;

                            progressBar1.Maximum = vMax;
                            progressBar1.Value = vValue;
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Error copying file: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                        // A cancelled copy logs CANCELLED and skips the success checks, so the
                        // source is kept. "Done" is logged even when the copy threw, because only
                        // the cancel flag is tested here.
                        if (cancelCurrentCopy)
                        {
                            addActivityText("CANCELLED" + System.Environment.NewLine);
                        }
                        else
                        {
                            addActivityText("Done" + System.Environment.NewLine);

                            // Success is judged by the copy completing and the destination file
                            // existing after it; only then is the source deleted, for move rules,
                            // and the move counted.
                            if (vCopied && System.IO.File.Exists(f.DestinationLocation + vPrefix + f.Filename))
                            {
                                addActivityText("File copied SUCCESS." + System.Environment.NewLine);

                                // The final destination path, prefix included, is passed in four
                                // positions, and the TV details are read from that destination
                                // name.
                                AddRecentlyAdded(f.AutoCopyItemName, f.DestinationLocation + vPrefix + f.Filename,
                                    f.DestinationLocation + vPrefix + f.Filename,
                                    f.DestinationLocation + vPrefix + f.Filename, f.CopyOnly,
                                    f.DestinationLocation + vPrefix + f.Filename,
                                    TVDetector.Extract(f.DestinationLocation + vPrefix + f.Filename));

                                try
                                {
                                    // Copy-only rules keep the source; other rules delete it. A
                                    // failed delete is reported, and the file still counts in
                                    // FilesMoved.
                                    if (!f.CopyOnly)
                                    {
                                        lblWorkingDetails.Text = "Deleting Source " + f.FullPath + " ... ";
                                        DeleteFile(f.FullPath);
                                        addActivityText("Source Deleted" + System.Environment.NewLine);
                                        lblWorkingDetails.Text = "Deleting Source " + f.FullPath + " ... Done.";
                                    }
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show("Error Deleting SOURCE file (After copy is complete): " + ex.Message,
                                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }

                                // Counts every successful copy, copy-only ones included;
                                // ProcessNow shows the running total in lblFilesMoved.
                                FilesMoved++;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Oh ho.... this shouldnt have happened... Im soooo embarrased... :P" + System.Environment.NewLine
                            + "Error: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Tests one path against the comma-separated keywords of every enabled rule. It appends a
        /// FoundFile to FilesToDelete for each rule that matches and has DeleteAfterWatching set,
        /// while the file still exists. A file matching two such rules is appended twice, and the
        /// list is never cleared here. vSilent suppresses only the activity lines; matching is the
        /// same either way.
        /// </summary>
        private void findFilesToDelete(string vFileToDelete, bool vSilent)
        {
            AutoCopyItem acItem;
            string[] kwItems;
            Boolean foundMatch = false;

            for (int i = 0; i < AutoCopierItems.Count; i++)
            {
                if (!vSilent) { addActivityText("Checking Rule " + ((AutoCopyItem)AutoCopierItems[i]).Name); }

                acItem = (AutoCopyItem)AutoCopierItems[i];

                if (!vSilent)
                {
                    if (acItem.Enabled == false)
                    {
                        addActivityText(DisabledText.Trim() + System.Environment.NewLine);
                    }
                    else
                    {
                        addActivityText(System.Environment.NewLine);
                    }
                }
                
                if (acItem.Enabled == true)
                {
                    DirectoryInfo di = new DirectoryInfo(acItem.SourceLocation);

                    // Split on commas only, so spaces beside a comma stay part of the keyword; how
                    // they then match is up to FindInKeywords.
                    kwItems = acItem.Keywords.Split(",".ToCharArray());
                    foundMatch = FindInKeywords(kwItems, vFileToDelete, frmSettings.chkCaseSensitive.Checked);
                    
                    if (foundMatch == true && acItem.DeleteAfterWatching == true 
                        && System.IO.File.Exists(vFileToDelete))
                    {
                        // Delete entries carry no CopyOnly or TV details.
                        FoundFile vF = new FoundFile();
                        vF.Filename = System.IO.Path.GetFileName(vFileToDelete);
                        vF.FullPath = vFileToDelete;
                        vF.AutoCopyItemName = acItem.Name.ToString();
                        vF.SourceLocation = acItem.SourceLocation;
                        vF.DestinationLocation = acItem.DestinationLocation;

                        FilesToDelete.Add(vF);

                        if (!vSilent)
                        {
                            addActivityText("**DELETE MATCH FOUND** [Rule: " + acItem.Name.ToString()
                                + "] File "
                                + vFileToDelete + System.Environment.NewLine);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Tests one path against each enabled rule that has MoveToDestinationOnWatched set, while
        /// the file exists and its path does not already contain the rule's destination. That test
        /// is a case-sensitive substring check, so a file anywhere under the destination, such as
        /// D:\TV\Show\a.avi for destination D:\TV\, is left alone. TV rules append only files whose
        /// season and episode are both detected; keyword rules append any match if the rule has
        /// keywords. One file can be appended once per matching rule.
        /// </summary>
        private void findFilesToMove(string vFileToMove, bool vSilent)
        {
            AutoCopyItem acItem;
            string[] kwItems;
            Boolean foundMatch = false;

            for (int i = 0; i < AutoCopierItems.Count; i++)
            {
                if (!vSilent) { addActivityText("Checking Rule " + ((AutoCopyItem)AutoCopierItems[i]).Name); }

                acItem = (AutoCopyItem)AutoCopierItems[i];

                if (!vSilent)
                {
                    if (acItem.Enabled == false)
                    {
                        addActivityText(DisabledText.Trim() + System.Environment.NewLine);
                    }
                    else
                    {
                        addActivityText(System.Environment.NewLine);
                    }
                }

                if (acItem.Enabled == true)
                {
                    DirectoryInfo di = new DirectoryInfo(acItem.SourceLocation);

                    kwItems = acItem.Keywords.Split(",".ToCharArray());
                    foundMatch = FindInKeywords(kwItems, vFileToMove, frmSettings.chkCaseSensitive.Checked);

                    if (foundMatch == true && acItem.MoveToDestinationOnWatched == true 
                        && System.IO.File.Exists(vFileToMove) 
                        && (!vFileToMove.Contains(acItem.DestinationLocation)))
                    {
                        if (!vSilent)
                        {
                            addActivityText("Checking file to move: " + acItem.Name);
                        }
                        FoundFile vF = new FoundFile();
                        vF.Filename = System.IO.Path.GetFileName(vFileToMove);
                        vF.FullPath = vFileToMove;
                        vF.AutoCopyItemName = acItem.Name.ToString();
                        vF.SourceLocation = acItem.SourceLocation;
                        vF.DestinationLocation = acItem.DestinationLocation;
                        vF.CopyOnly = acItem.CopyOnly;

                        if (acItem.DetectTVInfo == true)
                        {
                            // The full path is tried first. The retry uses only the file name, so
                            // folder names play no part in it.
                            vF.TVFileInfo = TVDetector.Extract(vFileToMove);
                            if (vF.TVFileInfo.Season == string.Empty) // as RecursiveSearch: "Show Name S01E03.avi" is read with dots
                            {
                                vF.TVFileInfo = TVDetector.Extract(System.IO.Path.GetFileName(vFileToMove).Replace(" ", "."));
                            }

                            if (acItem.SeasonSubFolder == true)
                            {
                                if (vF.FullPath != string.Empty)
                                {
                                    // Check existence of the season folder and move it there if its avail
                                    if (System.IO.Directory.Exists(vF.DestinationLocation + "Season " + vF.TVFileInfo.Season + "\\"))
                                    {
                                        vF.DestinationLocation = vF.DestinationLocation + "Season " + vF.TVFileInfo.Season + "\\";
                                    }
                                }
                            }
                        }

                        // Moving TV File, check file looks like TV, otherwise, check keywords
                        if (acItem.DetectTVInfo == true && 
                                (vF.TVFileInfo.Season != string.Empty && vF.TVFileInfo.Episode != string.Empty))
                        {
                            FilesToMove.Add(vF);
                            if (!vSilent)
                            {
                                addActivityText("**MOVE MATCH FOUND** [Rule: "
                                    + acItem.Name.ToString()
                                    + "] File "
                                    + vFileToMove + System.Environment.NewLine);
                            }
                        }
                        // Moving via Keywords
                        else if (acItem.DetectTVInfo == false
                            && acItem.Keywords.Length > 0)
                        {
                            FilesToMove.Add(vF);
                            if (!vSilent)
                            {
                                addActivityText("**MOVE MATCH FOUND** [Rule: "
                                    + acItem.Name.ToString()
                                    + "] File "
                                    + vFileToMove + System.Environment.NewLine);
                            }
                        }
                    }
                }
            }
        }
        // Find matches for current rule, recursively going through the subfolders, being aware of 
        // those to be skipped
        private void doRecursiveFilesToProcessSearch(AutoCopyItem vRule)
        {
            // Hands FilesToProcess and progressBar1 by ref to RecursiveSearch, together with the
            // rule, the media file types, and the log-file and case-sensitivity settings. The bar
            // goes by ref, which is why ProcessRule saves and restores it around this call.
            int vCount = 0;

            RecursiveSearch(vRule.SourceLocation, ref FilesToProcess, DT.FileFunctions.MediaFileTypes,
                frmSettings.chkUseLogFile.Checked, vRule, frmSettings.chkCaseSensitive.Checked, ref progressBar1, false,
                ref vCount);
        }

        /// <summary>
        /// Logs the rule's state only in test mode, then runs the recursive search for enabled
        /// rules only, so disabled rules add nothing to FilesToProcess. The bar's maximum and value
        /// are saved before the search and restored after it, keeping ProcessNow's rule-count
        /// progress.
        /// </summary>
        private void ProcessRule(AutoCopyItem vItem, bool vTestOnly)
        {
            int vCount = 0;
            int vMax = 0;
            int vValue = 0;

            lblWorkingDetails.Text = "Processing Rule " + vItem.Name;

            if (vItem.Enabled == false)      // Rule is not enabled, place in Activity as such
            {
                if (vTestOnly)
                {
                    addActivityText("SKIPPING Rule " + vItem.Name);
                    addActivityText(DisabledText + System.Environment.NewLine);
                }
            }
            else if (vTestOnly)
            {
                addActivityText("Checking Rule " + vItem.Name);
                addActivityText(System.Environment.NewLine);
            }

            if (vItem.Enabled == true)
            {
                DirectoryInfo di = new DirectoryInfo(vItem.SourceLocation);

                string[] kwItems = vItem.Keywords.Split(",".ToCharArray());

                vMax = progressBar1.Maximum;
                vValue = progressBar1.Value;

                // Recursive Search
                doRecursiveFilesToProcessSearch(vItem);
                progressBar1.Value = vValue;
                progressBar1.Maximum = vMax;
            }
        }
        /// <summary>
        /// Performs one full run. FilesToProcess is emptied and every rule is searched in list
        /// order, with the bar showing the rule index. Test mode then only lists the finds, while a
        /// real run copies them. Afterwards the cancel flag is cleared, the working panel hidden,
        /// the contents view refreshed unless quitting, TimeToNextCheck reset and the FilesMoved
        /// total shown.
        /// </summary>
        public void ProcessNow(bool vTestOnly)
        {
            cancelCurrentCopy = false;

            // Set the progress bar max to the number of rules to enable window to say how many are processed
            progressBar1.Maximum = AutoCopierItems.Count;

            if (vTestOnly)
            {
                showWorking(true, CopyState.Test);

                addActivityText("************* Testing Process ****************************" + System.Environment.NewLine);
                addActivityText("**Note: NO files will be copied." + System.Environment.NewLine);
            }
            else
            {
                // Both branches first show the panel in the Test state. A real run switches to
                // Copy only after searching, which is when the bytes label appears.
                showWorking(true, CopyState.Test);

                addActivityText("************* Processing Rules ****************************" + System.Environment.NewLine);
            }

            // Emptied so that a run copies only what this run finds.
            FilesToProcess.Clear();

            // Now do the actual work: go through the rules looking for new files
            AutoCopyItem vItem;
            for (int i = 0; i < AutoCopierItems.Count; i++)
            {
                // Checked before each rule, so a cancel stops the search at the next rule
                // boundary; rules already searched keep their finds.
                if (cancelCurrentCopy) // if its set from a previous operation
                {
                    break;
                }

                // The value is the index of the rule about to be searched, 0 to Count-1, against a
                // maximum of Count.
                progressBar1.Value = i;

                vItem = ((AutoCopyItem)AutoCopierItems[i]);

                // Process this rule
                ProcessRule(vItem, vTestOnly);
            }

            // TEST ONLY - Say we found files
            if (vTestOnly)// We're finished detecting., 
            {
                showFilesFound();

                addActivityText("************* Testing FINISHED ****************************" + System.Environment.NewLine + System.Environment.NewLine);
            }
            else // Copying (not testing only so copy any found
            {
                 showWorking(true, CopyState.Copy);

                processFilesFound();

                addActivityText("************* Processing FINISHED ****************************" + System.Environment.NewLine + System.Environment.NewLine);
            }
            // A cancel made during this run must not stop the contents search below or the next run.
            cancelCurrentCopy = false;

            // The run's panel is hidden before the contents search, which shows its own until it ends.
            showWorking(false, CopyState.None);

            // Update Contents (none when the run was cancelled to quit)
            if (!quitAfterCancel)
            {
                SetContentsView();
            }

            // Resets TimeToNextCheck to the full interval, or keeps the timers off when the
            // interval is 0.
            SetTimer();

            // Display files moved in the text box
            lblFilesMoved.Text = FilesMoved.ToString();
        }

        /// <summary>
        /// Shows or hides the working panel. While it is shown, rule editing, the process and
        /// random-play buttons and both lists are disabled. Sets CurrentCopyState from the
        /// requested mode, and ExitToolStripMenuItem_Click reads that state. The bytes label shows
        /// only for Move and Copy. The panel is then centred from the form's outer size: a 1000 ×
        /// 700 window and a 400 × 200 panel give 300, 250.
        /// </summary>
        private void doShowWorking(bool vShow, CopyState vMoveProcess)
        {
            lblWorking.Visible = vShow;
            btnCancelCopy.Visible = vShow;
            progressBar1.Visible = vShow;
            lblBytes.Visible = vShow;
            pnlWorking.Visible = vShow;
            tsbProcessNow.Enabled = !vShow;
            tsbTestProcess.Enabled = !vShow;
            tsbRuleAdd.Enabled = !vShow;
            tsbRuleRemove.Enabled = !vShow;
            tsbPlayRandom.Enabled = !vShow;
            tsbPlayRandomUnwatched.Enabled = !vShow;
            btnAddRule.Enabled = !vShow;
            btnRemoveRule.Enabled = !vShow;
            lstRules.Enabled = !vShow;
            lstRuleContents.Enabled = !vShow;

            // Replaced by the centred position at the end of this method.
            pnlWorking.Location = new Point(179, 125);

            if (vMoveProcess == CopyState.Move)
            {
                CurrentCopyState = CopyState.Move;
                lblBytes.Visible = true;
            }
            else if (vMoveProcess == CopyState.Copy)
            {
                CurrentCopyState = CopyState.Copy;
                lblBytes.Visible = true;
            }
            else if (vMoveProcess == CopyState.Test)
            {
                CurrentCopyState = CopyState.Test;
                lblBytes.Visible = false;
            }

            else
            {
                CurrentCopyState = CopyState.None;
                lblBytes.Visible = false;
            }

            // Hiding resets the state to None, whatever mode was passed.
            if (vShow == false)
            {
                CurrentCopyState = CopyState.None;
            }

            // Centres the working panel in the window.
            pnlWorking.Location = new Point((this.Width / 2) - (pnlWorking.Width / 2), (this.Height / 2) - (pnlWorking.Height / 2));
        }

        /// <summary>
        /// Runs doShowWorking directly on the UI thread. From another thread it queues the call
        /// with BeginInvoke and returns at once, so the panel and CurrentCopyState change only when
        /// the UI thread reaches it.
        /// </summary>
        private void showWorking(bool vShow, CopyState vMoveProcess)
        {
            MethodInvoker act = null;

            if (InvokeRequired)
            {
                act = delegate
                {
                    doShowWorking(vShow, vMoveProcess);
                };

                BeginInvoke(act);
            }
            else
            {
                doShowWorking(vShow, vMoveProcess);
            }
        }

        /// <summary>
        /// Writes one line per entry in FilesToProcess with its rule name, or a single "No Files
        /// Found." line when the list is empty.
        /// </summary>
        private void showFilesFound()
        {
            if (FilesToProcess.Count > 0)
            {
                foreach (FoundFile f in FilesToProcess)
                {
                    addActivityText("**FOUND FILE** [Rule: " + f.AutoCopyItemName + "] File: "
                        + f.Filename + "]" + System.Environment.NewLine);
                }
            }
            else
            {
                addActivityText("No Files Found." + System.Environment.NewLine);
            }
        }

        /// <summary>
        /// CurrentCopyState is not None only while doShowWorking has the working panel shown. In
        /// that case exit goes through cancelThenQuit; otherwise Quit runs at once.
        /// </summary>
        private void ExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CurrentCopyState != CopyState.None)
            {
                cancelThenQuit();
            }
            else
            {
                Quit();
            }
        }
    }
}
