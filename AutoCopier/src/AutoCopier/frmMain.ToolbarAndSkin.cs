/*
 * Handles the main form's toolbar, menu and button events, its light and dark skinning, the
 * owner-drawn header of the rule list, splitter-driven column widths and a list of recently viewed
 * files. Menu items and panel buttons that do the same job call the same routine, such as
 * startAddRule, startRemoveRule or ToggleSettings, so they behave alike. Skinning works in two
 * steps: setSkin replaces the shared skin field, then setSkinMain copies that skin's colours onto
 * this form and the settings form. The header painter also reads the skin field each time it
 * draws, so a skin change shows on the next repaint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Permissions;
using System.Timers;
using System.Windows.Forms;
using TvdbLib;
using TvdbLib.Data;
using TvdbLib.Exceptions;

namespace AutoCopier
{
    public partial class frmMain
    {
        #region Methods
        /// <summary>
        /// Rebuilds lstRuleContents as a File and Viewed list of history entries finished in the
        /// last seven days. When TVDB is enabled and no series is selected, it first loads the
        /// series for the selected rule's TVDB id.
        /// </summary>
        private void ShowRecentlyViewed()
        {
            if (frmSettings.cbUseTVDB.Checked && (tvManager.SelectedSeries == null))
            {
                loadTVSeries(GetSelectedRule().TVDBId);
            }
            // This label gets the rule count, while lblContentCount at the end gets the number of
            // rows actually added.
            lblRuleCount.Text = AutoCopierItems.Count.ToString();
            lstRuleContents.Items.Clear();
            lstRuleContents.Columns.Clear();
            lstRuleContents.Columns.Add("File", "File", 245);
            lstRuleContents.Columns.Add("Viewed", "Viewed", 115);
            // Only HistoryItem entries are kept, sorted ascending by Started, so the oldest entry
            // of the week is listed first.
            var vSorted = History.OfType<HistoryItem>().OrderBy(r => r.Started).ToList();
            // The same two cells are filled again for each entry before its ListViewItem is built.
            string[] rows = new string[2];

                for (int i = 0; i < vSorted.Count; i++)
                {

                    rows[0] = GetNameFromFilename(vSorted[i].FullPath, true);
                    rows[1] = string.Empty;
                    // set colours
                    var tempColour = Color.PowderBlue;
                    var forecolour = Color.Black;
                    // Entries that are not Finished, or whose PlayedTimeSeconds equals
                    // nullSeconds, get no row.
                    if (vSorted[i].WatchResult == HistoryItem.ResultWatch.Finished && vSorted[i].PlayedTimeSeconds != nullSeconds)
                    {
                        // Example: if now is the 10th at noon, an entry started on the 3rd at
                        // 13:00 is listed and one started on the 3rd at 11:00 is not.
                        if (vSorted[i].Started > System.DateTime.Now.AddDays(-7))
                        {
                            // last 7 days
                            forecolour = Color.Gray;
                            tempColour = Color.White;
                            rows[1] = vSorted[i].Started.ToShortDateString() + " " + vSorted[i].Started.ToShortTimeString();
                            ListViewItem lvi = new ListViewItem(rows);
                            // The File column shows only the name from GetNameFromFilename, so the
                            // full path goes in the tooltip.
                            lvi.ToolTipText = vSorted[i].FullPath;
                            lvi.BackColor = tempColour;
                            lvi.ForeColor = forecolour;
                            lstRuleContents.Items.Add(lvi);
                        }
                    }
                }
            lblContentCount.Text = lstRuleContents.Items.Count.ToString();
        }
        #endregion
        #region Events
        private void processRuleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Does nothing when no rule is selected.
            if (lstRules.SelectedItems.Count > 0)
                processSingleRule(GetSelectedRule(), false);
        }
        /// <summary>
        /// Runs one pass for the selected rule. The working display shows the test state while
        /// ProcessRule runs, then the copy state while processFilesFound runs, and goes back to
        /// idle at the end.
        /// </summary>
        private void processSingleRule(AutoCopyItem vRule, bool vTestOnly)
        {
            // Clearing the shared FilesToProcess queue first keeps files from an earlier run out
            // of this one.
            FilesToProcess.Clear();
            showWorking(true, CopyState.Test);
            ProcessRule(GetSelectedRule(), false);
            showWorking(true, CopyState.Copy);
            processFilesFound();
            // As after Process Now: a cancel made during this run must not stop later searches.
            cancelCurrentCopy = false;
            showWorking(false, CopyState.None);
            // Clearing again leaves the queue empty for whatever runs next.
            FilesToProcess.Clear();
        }
        private void gettingStartedGuideToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenGettingStartedURL();
        }
        private void btnSettingsToggle_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Shows or hides the settings form and keeps the toolbar caption in step with it.
        /// </summary>
        public void ToggleSettings(bool vShow)
        {
            frmSettings.Visible = vShow;
            // The form is moved to the mouse pointer on every call, including when it is hidden.
            frmSettings.Location = Cursor.Position;
            if(vShow)
                tsbSettings.Text = "Hide Settings";
            else
                tsbSettings.Text = "Show Settings";
        }
        private void cboFontSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetFontSizeAllControls(GetDPI());
        }
        private void cbContentsView_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetContentsView();
        }
        private void cbSkin_SelectedIndexChanged(object sender, EventArgs e)
        {
            setSkin();
        }
        internal void setSkin()
        {
            // The selected item's text is compared. Any value other than Light or Dark keeps the
            // current skin object, but setSkinMain still applies it again.
            if (frmSettings.cbSkin.SelectedItem.ToString() == "Light")
            {
                setSkinLight();
            }
            else if (frmSettings.cbSkin.SelectedItem.ToString() == "Dark")
            {
                setSkinDark();
            }
            setSkinMain();
        }
        private void setSkinLight()
        {
            skin = new Skin(Skin.SkinType.Light);
        }
        private void setSkinDark()
        {
            skin = new Skin(Skin.SkinType.Dark);
        }
        private void setSkinMain()
        {
            // Form
            frmSettings.BackColor = skin.ColourMainBackground;
            frmSettings.pnlSettings.BackColor = skin.ColourMainBackground;
            this.BackColor = skin.ColourMainBackground;
            pnlDetails.BackColor = skin.ColourPanels;
            txtActivity.BackColor = skin.ColourPanels;
            pnlDetails.ForeColor = skin.ColourText;
            txtActivity.ForeColor = skin.ColourText;
            lblDetailsTitlePanel.ForeColor = skin.ColourText;
            lblContentsTitle.ForeColor = skin.ColourText;
            lblRuleCount.ForeColor = skin.ColourText;
            lblView.ForeColor = skin.ColourText;
            lblContentCount.ForeColor = skin.ColourText;
            lblDetailsTitlePanel.ForeColor = skin.ColourText;
            lblRuleTitle.ForeColor = skin.ColourTextHeading;
            lblCurrentRule.ForeColor = skin.ColourText;
            lblFilesMoved.ForeColor = skin.ColourText;
            lblFilesMoved.BackColor = skin.colourToolStripBackground;
            lblThisSession.ForeColor = skin.ColourText;
            lblThisSession.BackColor = skin.colourToolStripBackground;
            linkDonate.ForeColor = skin.ColourText;
            // The link labels copy the menu strip's back colour as it is at this point, and the
            // menu strip itself is only given the skin's colour further down in this method.
            linkDonate.BackColor = MenuStrip1.BackColor;
            linkTVDB.ForeColor = skin.ColourText;
            linkTVDB.BackColor = MenuStrip1.BackColor;
            lstRules.BackColor = skin.ColourPanels;
            lstRuleContents.BackColor = skin.ColourPanels;
            rbContentsDescription.BackColor = skin.ColourPanels;
            rbContentsDescription.ForeColor = skin.ColourText;
            // This second assignment to the settings form's BackColor is the one that stays.
            frmSettings.BackColor = skin.colourWorkingBackground;
            pnlWorking.BackColor = skin.colourWorkingBackground;
            pnlRuleButtons.BackColor = skin.ColourPanels;
            MenuStrip1.BackColor = skin.colourMenuBack;
            MenuStrip1.ForeColor = skin.colourMenuFront;
            toolStrip1.BackColor = skin.colourToolStripBackground;
            lblActivity.ForeColor = skin.ColourText;
            // special controls
            frmSettings.pnlSettings.ForeColor = skin.ColourText;
            // These heading colours come after the plain text colours, so for
            // lblDetailsTitlePanel, lblActivity and lblView the heading colour is the one that
            // ends up applied.
            lblDetailsDescription.ForeColor = skin.ColourTextHeading;
            lblDetailsFirstAired.ForeColor = skin.ColourTextHeading;
            lblDetailsRating.ForeColor = skin.ColourTextHeading;
            lblDetailsTitle.ForeColor = skin.ColourTextHeading;
            lblDetailsTitlePanel.ForeColor = skin.ColourTextHeading;
            lblActivity.ForeColor = skin.ColourTextHeading;
            lblView.ForeColor = skin.ColourTextHeading;
        }
        private void lstRules_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            // An angle of 270 degrees runs the gradient upward, so the bottom colour is at the
            // bottom edge and the top colour at the top edge.
            using (LinearGradientBrush LGBrush = new LinearGradientBrush(e.Bounds, skin.ColourColumnHeaderBottom, skin.ColourColumnHeaderTop, 270F))
            {
                e.Graphics.FillRectangle(LGBrush, e.Bounds);
            }
            // A new font at the DPI-based size is made for each header paint and disposed right
            // after the text is drawn.
            using (Font vFont = new Font(lstRules.Font.FontFamily.Name, getFontSize(GetDPI())))
            using (SolidBrush vBrush = new SolidBrush(skin.ColourColumnHeaderText))
            {
                e.Graphics.DrawString(e.Header.Text, vFont, vBrush, e.Bounds);
            }
        }
        private void lstRules_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            // Letting the list draw rows itself means only the column headers are custom painted.
            e.DrawDefault = true;
        }
        private void lstRules_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            e.DrawDefault = true;
        }
        private void tsbSettings_Click(object sender, EventArgs e)
        {
            ToggleSettings(!frmSettings.Visible);
        }
        private void tsbActivity_Click(object sender, EventArgs e)
        {
            ShowActivity(!pnlActivity.Visible);
        }
        private void tsbTestProcess_Click(object sender, EventArgs e)
        {
            // Opens the activity panel before the test run so its output can be seen.
            ShowActivity(true);
            ProcessNow(true);
            // Resets the cancel flag so that a cancel during the test run does not stop later
            // runs.
            cancelCurrentCopy = false;
        }
        private void tsbProcessNow_Click(object sender, EventArgs e)
        {
            ProcessNow(false);
        }
        private void startAddRule()
        {
            // The item form is given -1 and the status NEW. It is shown modally and disposed once
            // it closes.
            frmItem frmItem = new frmItem(this, -1);
            frmItem.Status = "NEW";
            frmItem.ShowDialog();
            frmItem.Dispose();
            // Settings are saved however the dialog was closed.
            SaveSettings();
        }
        private void tsbRuleAdd_Click(object sender, EventArgs e)
        {
            startAddRule();
        }
        private void startRemoveRule()
        {
            // Because of the short-circuit, the confirmation box only appears when a rule is
            // selected, and DoRemove only runs on OK.
            if (lstRules.SelectedItems.Count > 0 && 
                MessageBox.Show("Are you sure you want to remove " + GetSelectedItemName().ToString() + "?",
                    "Are you REALLY Sure?", MessageBoxButtons.OKCancel,
                                                  MessageBoxIcon.Question) == DialogResult.OK)
            {
                DoRemove();
            }
        }
        private void tsbRuleRemove_Click(object sender, EventArgs e)
        {
            startRemoveRule();
        }
        private void splitContainerOutside_SplitterMoved(object sender, SplitterEventArgs e)
        {
            setSplitterDistanceOutside();
        }
        private void tsbPlayRandomUnwatched_Click(object sender, EventArgs e)
        {
            playRandomUnwatched();
        }
        private void tsbPlayRandom_Click(object sender, EventArgs e)
        {
            playRandom();
        }
        private void btnAddRule_Click(object sender, EventArgs e)
        {
            startAddRule();
        }
        private void btnRemoveRule_Click(object sender, EventArgs e)
        {
            startRemoveRule();
        }
        private void btnCloseSettings_Click(object sender, EventArgs e)
        {
            ToggleSettings(false);
        }
        private void setSplitterDistanceOutside()
        {
            // Column 0 takes the width left over by columns 1 and 2. Example: list width 600,
            // widths 120 and 80, so column 0 becomes 400.
            if (lstRules.Columns.Count > 0)
                lstRules.Columns[0].Width = lstRules.Width - lstRules.Columns[1].Width - lstRules.Columns[2].Width;
            // Example: container width 900, details panel 250, splitter width 4, so the distance
            // is 900 - 250 - 12 = 638.
            splitContainerInnermost.SplitterDistance = splitContainerInnermost.Width - pnlDetails.Width - splitContainerInnermost.SplitterWidth * 3;
        }
        private void setSplitterDistanceInnermost()
        {
            if (lstRuleContents.Columns.Count > 0)
                lstRuleContents.Columns[0].Width = lstRuleContents.Width - lstRuleContents.Columns[1].Width;
        }
        private void splitContainerInnermost_SplitterMoved(object sender, SplitterEventArgs e)
        {
            setSplitterDistanceInnermost();
        }
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            // Flips the TVDB checkbox, then applies the new setting and redraws the rule contents
            // with it.
            if (frmSettings.cbUseTVDB.Checked)
                frmSettings.cbUseTVDB.Checked = false;
            else
                frmSettings.cbUseTVDB.Checked = true;
            setTVDB();
            ShowRuleContents();
        } 
        
        #endregion
        #region Form Designer
        //Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            // The component container is disposed only on an explicit dispose, while the base
            // dispose runs in every case.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
