/*
 * Watches what the media launcher reports and acts on it, alongside the rule list, history and
 * series display of the main form. tmrMove polls VLCMetaInfo each tick and compares the new
 * reading with the one before it to spot a file being started, restarted or finished, and writes
 * each event to History. When a finished file was watched for enough of its length,
 * CheckProcessFiles copies or moves the matching files and deletes others, using doCopy.
 * cancelCurrentCopy is set by the cancel button and read by doCopy, and the Moved flag written
 * back through LaunchVLC.WriteInfo stops the same finish from being processed twice. Rules are
 * found by matching paths against comma-separated keywords, and the rule pane loads series details
 * and a banner, with the banner and the file search each on their own thread.
 */
using System;
using System.Runtime;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;

using TvdbLib;
using TvdbLib.Data;

using TvdbLib.Data.Banner;
using TvdbLib.Exceptions;
using Talranex;
using VLCLauncher;


namespace AutoCopier
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        #region Utility Functions

        /// <summary>
        /// Removes the selected rule from AutoCopierItems and from lstRules at the same index, so
        /// both lists must hold the rules in the same order. Names are compared ignoring case.
        /// </summary>
        public void DoRemove()
        {
            string name = GetSelectedItemName().ToString();
            if (name != String.Empty)
            {
                for (int i = 0; i < AutoCopierItems.Count; i++)
                {
                    if (name.ToUpper() == ((AutoCopyItem)AutoCopierItems[i]).Name.ToUpper())
                    {
                        AutoCopierItems.RemoveAt(i);
                        lstRules.Items.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the first column of the first selected row in lstRules, which holds the rule name.
        /// </summary>
        public string GetSelectedItemName()
        {
            return lstRules.SelectedItems[0].SubItems[0].Text.ToString();
        }

        /// <summary>
        /// Returns the path unchanged.
        /// </summary>
        public string GetFullPath(string vPath)
        {
            return vPath;
        }

        #endregion

        #region Events

        /// <summary>
        /// Runs once a second as a countdown: TimeToNextCheck is shown as hours, minutes and
        /// seconds, so 3725 displays as 01:02:05.
        /// </summary>
        private void tmrDisplay_Tick(object sender, System.EventArgs e)
        {

            this.TimeToNextCheck--;
            int vSeconds = this.TimeToNextCheck;


            this.frmSettings.lblTimeToNextCheck.Text = String.Format("{0:00}:{1:00}:{2:00}", vSeconds / 3600, (vSeconds / 60) % 60, vSeconds % 60);


            // The startup run happens once. It waits until appDelayTime has passed and startup
            // processing is enabled, and StartupProcessRun is set before ProcessNow so later ticks
            // skip it.
            if (System.DateTime.Now > this.appDelayTime && this.frmSettings.chkProcessStartup.Checked && !this.StartupProcessRun)
            {
                #region Startup
                this.StartupProcessRun = true;
                ProcessNow(false);
                #endregion

            }
        }

        /// <summary>
        /// Asks the running copy to stop by setting cancelCurrentCopy, which doCopy checks. A test
        /// run stops without asking, a copy asks once, and a move asks twice.
        /// </summary>
        private void btnCancelCopy_Click(object sender, System.EventArgs e)
        {
            if (CurrentCopyState == CopyState.Test)
            {
                cancelCurrentCopy = true;
            }
            if (CurrentCopyState == CopyState.Copy)
            {
                if (MessageBox.Show("Do you want to skip copying this file?" + Environment.NewLine + "\t" + copier.SourceFilePath,
                    "Confirm", 
                    MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    cancelCurrentCopy = true;
                }
            }

            if (CurrentCopyState == CopyState.Move)
            {

                DialogResult vResult= MessageBox.Show("Do you want skip moving this file?" + Environment.NewLine + "\t" + copier.SourceFilePath,
                    "Confirm",
                   MessageBoxButtons.YesNo);
                if (vResult == DialogResult.Yes)
                {
                    vResult = MessageBox.Show("Do you want move this file next time?" + Environment.NewLine + "\t" + copier.SourceFilePath,
                    "Confirm",
                    MessageBoxButtons.YesNo);
                 
                    // Answering Yes leaves the metainfo as it is, so the file can be picked up
                    // again later. Answering No marks it Moved and writes it back, so the finish
                    // is treated as handled.
                    if (vResult == DialogResult.Yes)
                    {
                        cancelCurrentCopy = true;
                    }
                    else
                    {
                        cancelCurrentCopy = true;
                        VLCMetaInfo vInfo = VLCMetaInfo.GetCurrentMetaInfo();
                        vInfo.Moved = true;
                        LaunchVLC.WriteInfo(vInfo);
                    }
                }

            }
        }

        /// <summary>
        /// Periodic processing, held back until the startup delay in appDelayTime has passed.
        /// </summary>
        private void tmrProcess_Tick(object sender, System.EventArgs e)
        {
            if (System.DateTime.Now > this.appDelayTime)
            {
                ProcessNow(false);
            }
        }

        /// <summary>
        /// A change to the interval resets the processing timer through SetTimer.
        /// </summary>
        private void udHowOften_ValueChanged(object sender, System.EventArgs e)
        {
            SetTimer();
        }

        /// <summary>
        /// Opens a donation page in the default browser through the shell.
        /// </summary>
        public void OpenDonateURL()
        {
            System.Diagnostics.Process.Start("https://www.paypal.com/cgi-bin/webscr?cmd=_donations" +
                "&business=YOUR_PAYPAL_BUSINESS_ID&lc=AU&item_name=Talranex%20AutoCopier&item_number=AutoCopier&currency_code=AUD&bn=PP%2dDonationsBF%3abtn_donateCC_LG%2egif%3aNonHosted");

        }

        /// <summary>
        /// Opens the getting started page in the default browser through the shell.
        /// </summary>
        public void OpenGettingStartedURL()
        {
            System.Diagnostics.Process.Start("http://www.talranex.com/Blog/?p=390");

        }

        /// <summary>
        /// Polls the launcher's metainfo. The reading from the last tick is kept in
        /// metaInfoPrevious, so each check below compares two consecutive readings.
        /// </summary>
        private void tmrMove_Tick(object sender, System.EventArgs e)
        {

            metaInfoPrevious = metaInfoCurrent;
            try
            {
                metaInfoCurrent = VLCMetaInfo.GetCurrentMetaInfo();
            }
            catch (Exception)
            {
                // The launcher is rewriting the file: this tick is passed over and a later one
                // reads it whole.
                return;
            }

            #region New File Started:
            // A new file counts as started only when its name differs from the last reading, it
            // started within two timer intervals of now and it has no finish time. With a 1000 ms
            // interval, a start 1.5 s ago qualifies and a start 3 s ago does not.
            if (metaInfoCurrent.Filename != metaInfoPrevious.Filename
                && metaInfoCurrent.Started.AddMilliseconds(tmrMove.Interval * 2) > System.DateTime.Now
                && metaInfoCurrent.Finished == VLCMetaInfo.nullDate)
            {
                addActivityText("Started watching " + Path.GetFileName(metaInfoCurrent.Filename) + Environment.NewLine);
                AddHistory(FindRule(metaInfoCurrent.Filename).Name,
                                                    metaInfoCurrent.Filename, 
                                                    metaInfoCurrent.Started,
                                                    metaInfoCurrent.SecondsPlayed,
                                                    HistoryItem.HistoryAction.WatchedMedia, 
                                                    HistoryItem.ResultWatch.Started);
                currentlyWatchingPath = metaInfoCurrent.Filename;
                return;
            }
            #endregion


            #region Rewatching the same file
            // A restart of the same file shows as the previous reading being finished while the
            // current one is unfinished and started within two intervals.
            if (metaInfoCurrent.Filename == metaInfoPrevious.Filename
            && metaInfoCurrent.Started.AddMilliseconds(tmrMove.Interval * 2) > System.DateTime.Now
            && metaInfoCurrent.Finished == VLCMetaInfo.nullDate
                && metaInfoPrevious.Finished != VLCMetaInfo.nullDate)
            {
                addActivityText("Started Rewatching " + Path.GetFileName(metaInfoCurrent.Filename) + System.Environment.NewLine);
                AddHistory(FindRule(metaInfoCurrent.Filename).Name,
                                        metaInfoCurrent.Filename,
                                        metaInfoCurrent.Started,
                                        metaInfoCurrent.SecondsPlayed,
                                        HistoryItem.HistoryAction.WatchedMedia,
                                        HistoryItem.ResultWatch.Restarted);
                currentlyWatchingPath = metaInfoCurrent.Filename;
            }
            #endregion

            // While the working panel or the tips are shown CheckProcessFiles does nothing, so a
            // finished file not yet moved is left for a later tick, which meets its finish again.
            if ((this.frmTips.Visible || pnlWorking.Visible)
                && metaInfoCurrent.Finished != VLCMetaInfo.nullDate && metaInfoCurrent.Moved == false)
            {
                metaInfoCurrent = metaInfoPrevious;
                return;
            }

            #region Normal Finish
            // A finish is reported when both readings name the same file, ignoring case, and both
            // dates are set. The inner check limits reporting to the tick where the finish first
            // appears, or to later ticks while the file is not yet marked Moved.
            if (metaInfoCurrent.Filename.ToUpper() == metaInfoPrevious.Filename.ToUpper()
                && metaInfoCurrent.Started != VLCMetaInfo.nullDate
                && metaInfoCurrent.Finished != VLCMetaInfo.nullDate)
            {
                if (metaInfoPrevious.Finished == VLCMetaInfo.nullDate || metaInfoCurrent.Moved == false)
                {
                    setFormNormal();

                    addActivityText("Finished watching " + Path.GetFileName(metaInfoCurrent.Filename) + Environment.NewLine);
                    // Watched or unfinished is decided by WatchedEnough, and only a watched file
                    // is marked watched in history through SetHistoryWatched.
                    if (WatchedEnough(metaInfoCurrent))
                    {
                        addActivityText("Marking Watched " + System.IO.Path.GetFileName(metaInfoCurrent.Filename) + System.Environment.NewLine);
                       
                        AddHistory(FindRule(metaInfoCurrent.Filename).Name,
                                                    metaInfoCurrent.Filename,
                                                    metaInfoCurrent.Started,
                                                    metaInfoCurrent.SecondsPlayed,
                                                    HistoryItem.HistoryAction.WatchedMedia,
                                                    HistoryItem.ResultWatch.Finished);
                        SetHistoryWatched(metaInfoCurrent.Filename);
                     
                    }
                    else
                    {
                        addActivityText("Marking Unfinished " + System.IO.Path.GetFileName(metaInfoCurrent.Filename) + System.Environment.NewLine);
                        AddHistory(FindRule(metaInfoCurrent.Filename).Name,
                                                    metaInfoCurrent.Filename,
                                                    metaInfoCurrent.Started,
                                                    metaInfoCurrent.SecondsPlayed,
                                                    HistoryItem.HistoryAction.WatchedMedia,
                                                    HistoryItem.ResultWatch.Unfinished);


                    }
                    currentlyWatchingPath = String.Empty;
                }
            }
            #endregion

            #region Process the file if it has finished...
            // This condition holds whenever startup processing is off, or when it is on and
            // appDelayTime has passed.
            if ((System.DateTime.Now > this.appDelayTime && this.frmSettings.chkProcessStartup.Checked) || !this.frmSettings.chkProcessStartup.Checked)
            {
                if (metaInfoCurrent.Finished != VLCMetaInfo.nullDate)
                {
                    // Runs silently. Afterwards Moved is set and written even when
                    // CheckProcessFiles skipped the file for not being watched enough, so a finish
                    // is handled only once either way.
                    CheckProcessFiles(true);

                    if (metaInfoCurrent.Moved == false)
                    {
                        metaInfoCurrent.Moved = true;
                        Talranex.LaunchVLC.WriteInfo(metaInfoCurrent);
                    }

                }


            }
            #endregion


        }

        /// <summary>
        /// Matches on file name alone, ignoring folder and case, and returns the first entry in
        /// History with the given result. When nothing matches it returns a new HistoryItem rather
        /// than null.
        /// </summary>
        public HistoryItem FindHistoryEntry(string vFilePath, HistoryItem.ResultWatch vResult)
        {
            foreach (HistoryItem item in this.History)
            {
                if (System.IO.Path.GetFileName(item.FullPath).ToUpper() == System.IO.Path.GetFileName(vFilePath).ToUpper()
                    && item.WatchResult == vResult)
                {
                    return item;
                }
            }
            return new HistoryItem();
        }

        /// <summary>
        /// Same match on file name alone, with any result. The first entry in History order wins,
        /// and a new HistoryItem is returned when nothing matches.
        /// </summary>
        public HistoryItem FindHistoryEntry(string vFilePath)
        {
            foreach (HistoryItem item in this.History)
            {
                if (System.IO.Path.GetFileName(item.FullPath).ToUpper() == System.IO.Path.GetFileName(vFilePath).ToUpper())
                {
                    return item;
                }
            }
            return new HistoryItem();
        }

        /// <summary>
        /// Matching entries are gathered first and removed afterwards, because removing from
        /// History inside the foreach over it would break the enumeration.
        /// </summary>
        public void ClearHistoryRule(AutoCopyItem vItem)
        {
            List<HistoryItem> vHistoryItemsToBeDeleted = new List<HistoryItem>();
            foreach (HistoryItem item in this.History)
            {
                if (item.AutoCopyItemName.ToUpper() == vItem.Name.ToUpper())
                {
                    vHistoryItemsToBeDeleted.Add(item);
                }
            }
            foreach (HistoryItem item in vHistoryItemsToBeDeleted)
            {
                History.Remove(item);
            }
        }

        /// <summary>
        /// Counts entries whose file name, ignoring folder and case, and watch result both match.
        /// </summary>
        public int CountHistoryEntries(string vFilePath, HistoryItem.ResultWatch vWatchResult)
        {
            int vCount = 0;
            foreach (HistoryItem item in this.History)
            {
                if (System.IO.Path.GetFileName(item.FullPath).ToUpper() == System.IO.Path.GetFileName(vFilePath).ToUpper()
                    && item.WatchResult == vWatchResult)
                {
                    vCount++;
                }
            }
            return vCount;
        }

        /// <summary>
        /// Returns the first rule, in list order, whose keywords all occur in the full path, as
        /// tested by FindInKeywords with the case setting from frmSettings.
        /// </summary>
        public AutoCopyItem FindRule(string vFullPath )
        {
            AutoCopyItem vItem = new AutoCopyItem();

            for (int i = 0; i < AutoCopierItems.Count; i++)
            {
                vItem = ((AutoCopyItem)AutoCopierItems[i]);
                string[] arrKeywords = vItem.Keywords.Split(",".ToCharArray());

                if (FindInKeywords(arrKeywords, vFullPath, frmSettings.chkCaseSensitive.Checked))
                {
                    return vItem;
                }
            }
            return vItem;

        }

        /// <summary>
        /// Looks a rule up by name, ignoring case. The first match in list order is returned.
        /// </summary>
        public AutoCopyItem FindRuleByName(string vName)
        {
            AutoCopyItem vItem = new AutoCopyItem();

            for (int i = 0; i < AutoCopierItems.Count; i++)
            {
                vItem = ((AutoCopyItem)AutoCopierItems[i]);
                if (vName.ToUpper() == vItem.Name.ToUpper())
                {
                    return vItem;
                }
            }
            return vItem;

        }

        /// <summary>
        /// Uses wall-clock time from Started to Finished, not SecondsPlayed. For example, a start
        /// at 20:00:00 and a finish at 20:40:00 give 2400 seconds; against a length of 3000 that is
        /// 80%, which passes a threshold of 75. A length of 0 leaves the percentage at 0, so it
        /// passes only when the threshold is 0.
        /// </summary>
        public bool WatchedEnough(VLCMetaInfo vItem)
        {
            int vSecondsWatched=0;
            float vPercentageWatched = 0;

            vSecondsWatched = (int)vItem.Finished.Subtract(vItem.Started).TotalSeconds;
            if (vItem.TotalPlayLengthSeconds > 0)
            {
                vPercentageWatched = ((float)vSecondsWatched / vItem.TotalPlayLengthSeconds) * 100;
            }

            if (vPercentageWatched >= this.frmSettings.tbPercentageWatched.Value)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Does nothing while the tips form or the working panel is shown. tmrMove is disabled for
        /// the duration so no tick runs in the middle of processing, and it is enabled again
        /// afterwards whether or not anything was done.
        /// </summary>
        private void CheckProcessFiles(bool vSilent)
        {
            if (!this.frmTips.Visible && !pnlWorking.Visible)
            {

                this.tmrMove.Enabled = false;
                // Processing needs a finish later than the start, no earlier handling (Moved
                // false) and enough of the file watched.
                if (
                    metaInfoCurrent.Finished != VLCMetaInfo.nullDate
                    && metaInfoCurrent.Started < metaInfoCurrent.Finished
                    && metaInfoCurrent.Moved == false 
                    && WatchedEnough(metaInfoCurrent))

                {

                    if (!vSilent)
                    {
                        this.addActivityText("************* Processing Viewed File ****************************" + Environment.NewLine);
                    }

                    // Files are moved first and the rule's deletions done after. moveFilesFound
                    // and deleteFilesFound each work through their list, may set
                    // metaInfoCurrent.Moved, and clear the list at the end.
                    findFilesToMove(metaInfoCurrent.Filename, vSilent);
                    moveFilesFound(vSilent);

                    findFilesToDelete(metaInfoCurrent.Filename, vSilent);
                    deleteFilesFound();


                    SetContentsView();
                    
                    // Writes the metainfo back, carrying the Moved flag set while files were moved
                    // or deleted.
                    Talranex.LaunchVLC.WriteInfo(metaInfoCurrent);
                    if (!vSilent)
                    {
                        this.addActivityText("************* Processing FINISHED ****************************" + Environment.NewLine);
                    }
                }

                this.tmrMove.Enabled = true;
            }
        }

        /// <summary>
        /// Copies one file and deletes the source unless vCopyOnly is set. Returns true unless the
        /// copy was cancelled or an error reached the outer handler. Errors from the delete, the
        /// copy and the source delete are each shown in a message box and do not stop the method.
        /// </summary>
        private bool doCopy(string vSourceFilePath, string vDestinationFilePath, bool vCopyOnly, bool vReplaceExisting, bool vIsMoveProcess)
        {
            bool vReturn = false;
            bool vCopied = false;
            try
            {
                try
                {
                    #region CancelCurrentCopy = false
                    // Cleared at the start of each file so a cancel from an earlier file does not
                    // carry over to this one.
                    cancelCurrentCopy = false;
                    #endregion
                    #region File Delete
                    sw.Start();
                    // An existing destination is deleted only when replacing is enabled. Otherwise
                    // it is left for the copier to meet.
                    if (System.IO.File.Exists(vDestinationFilePath))
                    {
                        if (vReplaceExisting)
                        {
                            this.addActivityText("Destination File exists " + vSourceFilePath + " Deleting...");
                            this.lblWorkingDetails.Text = "Destination File exists " + vSourceFilePath + " Deleting ... ";

                            try
                            {
                                DeleteFile(vDestinationFilePath);
                            }
                            catch (Exception exY)
                            {
                                MessageBox.Show("Error Deleting Destination (BEFORE COPY): " + exY.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                            }

                            this.addActivityText("Delete Done."); 
                            this.lblWorkingDetails.Text = "Destination File exists " + vSourceFilePath + " Deleting ... Done";
                        }
                    }
                  
                    #endregion
                    #region Backup Copy
                    this.addActivityText("Copying " + vSourceFilePath + "...");
                    this.lblWorkingDetails.Text = "Copying " + vSourceFilePath;
                    // Errors from the copy are caught below and shown; the copy then counts as not
                    // done, whatever part of the destination exists.
                    copier.Copy(vSourceFilePath, vDestinationFilePath, vIsMoveProcess);
                    vCopied = true;
                    #endregion
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error copying file: " + ex.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                }
                // A cancel during the copy skips the source delete and the FilesMoved count.
                if (cancelCurrentCopy)
                {
                    this.addActivityText("CANCELLED" + Environment.NewLine);
                }
                else
                {

                    this.addActivityText("Done" + Environment.NewLine);
                    #region Delete Source (Moving)
                    //If we did really copy it....delete the source
                    if (vCopied && System.IO.File.Exists(vDestinationFilePath))
                    {
                        this.addActivityText("File copied SUCCESS." + Environment.NewLine);
                        try
                        {
                            if (!vCopyOnly)
                            {
                                this.lblWorkingDetails.Text = "Deleing Source file (after copy) " + vSourceFilePath + " Deleting ... ";
                                DeleteFile(vSourceFilePath);
                                this.addActivityText("Source Deleted" + Environment.NewLine); 
                                this.lblWorkingDetails.Text = "Deleing Source file (after copy) " + vSourceFilePath + " ... Done.";
               
                            }
                        }
                        catch (Exception exX)
                        {
                            MessageBox.Show("Error Deleting SOURCE file (After copy is complete): " + exX.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                        }
                        // Counted whenever the copy completed, whether it was copied only or moved.
                        this.FilesMoved++;
                    }
                    #endregion
                    vReturn = true;
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show("Oh ho.... this shouldnt have happened... Im soooo embarrased... :P" + Environment.NewLine + "Error: " + ex.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            
            }

            return vReturn;

        }



        /// <summary>
        /// For each file found to move, the working panel is shown with the Move state, so the
        /// cancel button asks about skipping the move. The window is restored first when the
        /// setting asks for it.
        /// </summary>
        private void moveFilesFound(bool vSilent)
        {


            foreach (FoundFile vItem in this.FilesToMove)
            {
                if (!vSilent)
                {
                    addActivityText("Found file to move: " + vItem.Filename);
                }
                // The metainfo holds the full path; when the watched file is among those moved it
                // is marked Moved.
                if (metaInfoCurrent.Filename == vItem.FullPath)
                {
                    metaInfoCurrent.Moved = true;
                }
                if (this.frmSettings.cbShowWhenWorking.Checked)
                {
                    this.WindowState = FormWindowState.Normal;
                }
                showWorking(true, CopyState.Move);

                // The watched file itself is copied, wherever it lies under the rule's source; the
                // destination is joined from folder and file name with a backslash.
                doCopy(vItem.FullPath,
                    vItem.DestinationLocation + "\\" + vItem.Filename,
                    vItem.CopyOnly,
                    frmSettings.chkReplaceExisting.Checked, 
                    true);


                showWorking(false, CopyState.None);
            }
            // The list is cleared so the next processing run starts with an empty list.
            FilesToMove.Clear();
        }


        /// <summary>
        /// Deletes each listed file that still exists, showing progress in the working panel. A
        /// listed path that no longer exists is skipped quietly.
        /// </summary>
        private void deleteFilesFound()
        {


            foreach (FoundFile vItem in this.FilesToDelete)
            {
                // When the watched file itself is deleted it is also marked Moved, so it is not
                // processed again.
                if (metaInfoCurrent.Filename == vItem.FullPath)
                {
                    metaInfoCurrent.Moved = true;
                }
                if (this.frmSettings.cbShowWhenWorking.Checked)
                {
                    this.WindowState = FormWindowState.Normal;
                }
                if (System.IO.File.Exists(vItem.FullPath))
                {
                    showWorking(true, CopyState.Move);
                    this.addActivityText("Deleting file: " + vItem.FullPath + " ...");
                    this.lblWorkingDetails.Text = "Deleing file " + vItem.FullPath + " ... ";
                    DeleteFile(vItem.FullPath);
                    this.addActivityText("Done." + Environment.NewLine);
                    this.lblWorkingDetails.Text = "Deleing file " + vItem.FullPath + " ... Done.";
                    showWorking(false, CopyState.None);
                }
            }
            FilesToDelete.Clear();
        }

        /// <summary>
        /// All keywords must occur (a logical AND), checked against the full path, so folder names
        /// count too. Each keyword is also tried against the path with spaces turned into dots. For
        /// example, with case ignored, the keywords "My.Show,S01" match "C:\TV\My Show S01E02.avi",
        /// because "MY.SHOW" appears in the dotted form.
        /// </summary>
        public static bool FindInKeywords(string[] vArrKeywords, string vFilePath, bool vCheckCase)
        {
            bool vReturn = true;
            string vCaseFile = String.Empty;
            string vCaseKeyword = String.Empty;

            foreach (string vKeyword in vArrKeywords)
            {
                vCaseKeyword = vKeyword;
                vCaseFile = vFilePath;
                if (!vCheckCase)
                {
                    vCaseFile = vCaseFile.ToUpper();
                    vCaseKeyword = vCaseKeyword.ToUpper();
                }
                string vDottedFilename = vCaseFile.Replace(" ", ".");
                if (!vCaseFile.Contains(vCaseKeyword) && !vDottedFilename.Contains(vCaseKeyword) && vReturn == true)
                {
                    vReturn = false;
                    break;
                }
            }
            return vReturn;

        }

        /// <summary>
        /// Shows the about box modally and disposes it once it is closed.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            frmAbout a = new frmAbout();
            a.ShowDialog();
            a.Dispose();
        }

        /// <summary>
        /// Marks the tips form as opened from the menu before showing it.
        /// </summary>
        private void tipsToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.frmTips.LaunchedFromMenu = true;
            this.frmTips.Show();
        }

        private void cbStartAutomatically_CheckedChanged(object sender, System.EventArgs e)
        {
            setStartAutomatically();
        }

        /// <summary>
        /// Keeps a value named after the assembly under rkApp holding the executable path while the
        /// box is checked, and deletes that value when it is unchecked.
        /// </summary>
        internal void setStartAutomatically()
        {
            string appName = this.GetType().Assembly.GetName().Name.ToString();
            if (this.frmSettings.cbStartAutomatically.Checked == true)
            {
                this.rkApp.SetValue(appName, Application.ExecutablePath.ToString());
            }
            else
            {
                rkApp.DeleteValue(appName);
            }

        }

        private void udDelaySeconds_ValueChanged(object sender, System.EventArgs e)
        {

        }

        private void notifyIcon1_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            setFormNormal();
        }

        private void cbShowTooltips_CheckedChanged(object sender, System.EventArgs e)
        {
            // Turns all tooltips of the form on or off together.
            this.toolTip.Active = this.frmSettings.cbShowTooltips.Checked;
        }

        /// <summary>
        /// Opens, through the shell, the source folder of every rule whose name matches the
        /// selected row, ignoring case.
        /// </summary>
        private void openSourceLocationToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            string vName = GetSelectedItemName().ToString();
            AutoCopyItem vItem=new AutoCopyItem();
            string vItemName = String.Empty;
            for (int i = 0; i < AutoCopierItems.Count; i++)
            {
                vItem = ((AutoCopyItem)AutoCopierItems[i]);
                vItemName = vItem.Name.ToString();

                if (vItemName.ToUpper() == vName.ToUpper())
                {
                    System.Diagnostics.Process.Start(vItem.SourceLocation);
                }
            }
        }

        /// <summary>
        /// Opens the destination folder in the same way, for each rule whose name matches.
        /// </summary>
        private void openDestinationLocationToolStripMenuItem_Click(object sender, System.EventArgs e)
        {

            string vName = GetSelectedItemName().ToString();
            AutoCopyItem vItem = new AutoCopyItem();
            string vItemName = String.Empty;
            for (int i = 0; i < AutoCopierItems.Count; i++)
            {
                vItem = ((AutoCopyItem)AutoCopierItems[i]);
                vItemName = vItem.Name.ToString();

                if (vItemName.ToUpper() == vName.ToUpper())
                {
                    System.Diagnostics.Process.Start(vItem.DestinationLocation);
                }
            }

        }

        private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            OpenDonateURL();
        }

        private void chkProcessStartup_CheckedChanged(object sender, System.EventArgs e)
        {
            SetProcessStartupDisplay();
        }

        /// <summary>
        /// The start delay controls are usable only while startup processing is checked.
        /// </summary>
        public void SetProcessStartupDisplay()
        {
            this.frmSettings.lblStartDelay.Enabled = this.frmSettings.chkProcessStartup.Checked;
            this.frmSettings.lblStartDelayMinutes.Enabled = this.frmSettings.chkProcessStartup.Checked;
            this.frmSettings.udDelaySeconds.Enabled = this.frmSettings.chkProcessStartup.Checked;
        }

        private void tbPercentageWatched_Scroll(object sender, System.EventArgs e)
        {
            setScrollPercentageWatched();
        }

        /// <summary>
        /// Shows the slider value as a percentage label, so 75 reads "75%".
        /// </summary>
        public void setScrollPercentageWatched()
        {
            this.frmSettings.lblPercentageWatched.Text = this.frmSettings.tbPercentageWatched.Value.ToString() + "%";
        }


        private void removeToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            startRemoveRule();
        }

        private void toolStripMenuItem3_Click(object sender, System.EventArgs e)
        {
            this.txtActivity.Text = "";
        }

        private void lstRules_SelectedIndexChanged(object sender, EventArgs e)
        {
            selectRule();
        }

        /// <summary>
        /// The loading flag suppresses selection handling. The contents list is rebuilt only when
        /// the selected rule name differs from LastRuleSelected, so reselecting the same rule keeps
        /// its contents.
        /// </summary>
        private void selectRule()
        {
            if (lstRules.SelectedItems.Count > 0 && !loading)
            {
                // Enabled for any selected rule: refilling the list deselects and reselects it.
                checkFilesToolStripMenuItem.Enabled = true;
                tsbRuleRemove.Enabled = true;
                if (LastRuleSelected != GetSelectedItemName())
                {
                    LastRuleSelected = GetSelectedItemName();
                    lstRuleContents.Items.Clear();
                    FillRuleList();
                    SetContentsView();
                }
            }
            else
            {
                tsbRuleRemove.Enabled = false;
                checkFilesToolStripMenuItem.Enabled= false;

            }
        }


        /// <summary>
        /// Lists every episode of the loaded series that has already aired but has no found file
        /// with the same season and episode numbers. The report goes to the activity text, which is
        /// then shown.
        /// </summary>
        private void doFileCheck()
        {
            if (!frmSettings.cbUseTVDB.Checked)
            {
                MessageBox.Show("Sorry, you cannot use this function without enabling TVDB in Settings", "Unable to Process", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }


            string vReturn = string.Empty;

            bool vFound = false;


            foreach (TvdbEpisode vSeriesEpisode in tvManager.SelectedSeries.Episodes)
            {
                vFound = false;
                foreach (FoundFile vFileItem in FilesToShow)
                {
                    // Prefixing "0" lets an empty season or episode parse as 0, while "5" becomes
                    // "05" and parses as 5.
                    if (int.Parse("0" + vFileItem.TVFileInfo.Season) == vSeriesEpisode.SeasonNumber
                        && int.Parse("0" + vFileItem.TVFileInfo.Episode) == vSeriesEpisode.EpisodeNumber
                        && vSeriesEpisode.FirstAired <= DateTime.Now)
                    {
                        vFound = true; 
                        break;
                    }
                }

                if (!vFound && vSeriesEpisode.FirstAired <= DateTime.Now)
                {
                    // The numbers are padded to two digits, so season 1 episode 3 reads "Missing
                    // S01E03 - " followed by the episode name.
                    vReturn += string.Format("Missing S{0}E{1} - {2}" + Environment.NewLine,
                        vSeriesEpisode.SeasonNumber.ToString("D2"),
                        vSeriesEpisode.EpisodeNumber.ToString("D2"),
                        vSeriesEpisode.EpisodeName);
                }
            }
            if (vReturn != string.Empty)
            {
                addActivityText("********************** Check Report **************************" + Environment.NewLine);
                this.addActivityText(vReturn);
                addActivityText("********************** END Check Report **********************" + Environment.NewLine);
            }
            else
            {
                this.addActivityText("Check Result: All files are present and accounted for, Sir!" + Environment.NewLine);
            }
            ShowActivity(true);
        }

        /// <summary>
        /// Finds the highest season and the highest episode number among the found files, then
        /// checks every pair in that grid against three name patterns. A pair is reported as not
        /// found only when none of the patterns appears.
        /// </summary>
        private void doFileCheckOLD()
        {
            string vReturn = string.Empty;
            int vMaxSeason = 1;
            int vMaxEpisodes = 1;

            bool vFound = false;
            bool vFoundString2 = false;
            bool vFoundString3 = false;
            string vString = string.Empty;
            string vString2 = string.Empty;
            string vString3 = string.Empty;
            string vRuleName = string.Empty;

            foreach (FoundFile vItem in FilesToShow)
            {
                // The rule name used in the report comes from the last file that has one.
                if (vItem.AutoCopyItemName != String.Empty)
                {
                    vRuleName = vItem.AutoCopyItemName;
                }


                if (int.Parse("0" + vItem.TVFileInfo.Season) > vMaxSeason)
                    vMaxSeason = int.Parse("0" + vItem.TVFileInfo.Season);

                if (int.Parse("0" + vItem.TVFileInfo.Episode) > vMaxEpisodes)
                    vMaxEpisodes = int.Parse("0" + vItem.TVFileInfo.Episode);

            }

            for (int vCurrentSeason = 1; vCurrentSeason <= vMaxSeason; vCurrentSeason++)
            {
                for (int vCurrentEpisode = 1; vCurrentEpisode <= vMaxEpisodes; vCurrentEpisode++)
                {
                 
                    // For season 1 episode 3 the patterns are ".S01E03", "1x03" and "103".
                    vString = ".S" + vCurrentSeason.ToString("D2") + "E" + vCurrentEpisode.ToString("D2");
                    vString2 = vCurrentSeason.ToString() + "x" + vCurrentEpisode.ToString("D2");
                    vString3 = vCurrentSeason.ToString() + vCurrentEpisode.ToString("D2");
                    vFound = false;
                    vFoundString2 = false;
                    vFoundString3 = false;
                    foreach (FoundFile vItem in FilesToShow)
                    {
                        if (vItem.Filename.Contains(vString))
                        {
                            vFound = true;
                        }
                        if (vItem.Filename.Contains(vString2))
                        {
                            vFoundString2 = true;
                        }
                        if (vItem.Filename.Contains(vString3))
                        {
                            vFoundString3 = true;
                        }
                   }
                    if (!vFound && !vFoundString2 && !vFoundString3)
                    {
                        vReturn += vRuleName + vString + " NOT FOUND." + System.Environment.NewLine;
                    }
                }

            }

            addActivityText(vReturn);

        }
        #region Banner Loading.
        /// <summary>
        /// Starts a new lowest-priority thread for each banner and overwrites imageLoader with it.
        /// DoBannerLoad compares against that field, so only the most recently started load updates
        /// the picture.
        /// </summary>
        private void SetBannerImage(TvdbBannerWithThumb _value)
        {
            this.imageLoader = new Thread(new ParameterizedThreadStart(DoBannerLoad));
            this.imageLoader.Priority = ThreadPriority.Lowest;
            this.imageLoader.Name = "Imageloader_" + _value.BannerPath;
            this.imageLoader.Start(_value);
        }

        /// <summary>
        /// Loads the thumbnail when the banner's runtime type derives directly from
        /// TvdbBannerWithThumb, and the full banner otherwise. While loading, the loading colour is
        /// shown.
        /// </summary>
        private void DoBannerLoad(object _param)
        {
            try
            {
                TvdbBannerWithThumb _banner = (TvdbBannerWithThumb)_param;

                if (_banner.BannerPath != null && !_banner.BannerPath.Equals(""))
                {
                    bool _withthumb = _banner.GetType().BaseType == typeof(TvdbBannerWithThumb);

                    if (_withthumb)
                    {
                        if (!_banner.IsThumbLoaded)
                        {
                            this.SetLoadingVisibleThreadSafe(true);
                            _banner.LoadThumb();
                        }
                    }
                    else
                    {
                        if (!_banner.IsLoaded)
                        {
                            this.SetLoadingVisibleThreadSafe(true);
                            _banner.LoadBanner();
                        }
                    }


                    lock (this.imageLoader)
                    {
                        // A thread that is no longer the latest loader loads its image but shows
                        // nothing. Otherwise the full image is preferred, then the thumbnail, and
                        // with neither only the loading colour is cleared.
                        if (Thread.CurrentThread == this.imageLoader)
                        {
                            if (_banner.IsLoaded)
                            {
                                this.SetLoadingVisibleThreadSafe(false);
                                this.SetImageThreadSafe(_banner.BannerImage);
                            }
                            else if (_withthumb && _banner.IsThumbLoaded)
                            {

                                this.SetLoadingVisibleThreadSafe(false);
                                this.SetImageThreadSafe(_banner.ThumbImage);
                            }
                            else
                            {

                                this.SetLoadingVisibleThreadSafe(false);
                            }
                        }
                    }
                }
                else
                {
                    this.SetLoadingVisibleThreadSafe(false);
                }
            } //end of try
            catch (System.Threading.ThreadAbortException tEx)
            {
                System.Windows.Forms.MessageBox.Show("Bannercontrol aborted loading: " + tEx.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Sets the image.
        /// </summary>
        /// <param name="_image">The _image.</param>
        private void SetImageThreadSafe(Image _image)
        {


            if (!this.InvokeRequired)
            {
                if (_image != null)
                {
                    if (_image.PixelFormat != PixelFormat.Undefined)
                    {
                        try
                        {
                            this.pbBanner.Image = _image;
                        }
                        catch (Exception ex)
                        {
                            System.Windows.Forms.MessageBox.Show("Error setting Image: " + ex.Message.ToString(), "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);

                        }

                    }
                }
                else
                {
                    this.pbBanner.BackgroundImage = null;
                    this.pbBanner.InitialImage = null;
                    this.pbBanner.Image = null;
                }
            }
            else
            {
                this.Invoke(
                        new SetImageThreadSafeDelegate(SetImageThreadSafe),
                        new object[] { _image });
            }
        }

        /// <summary>
        /// Shows loading as a red background on pbBanner, marshalling to the UI thread through
        /// Invoke when needed.
        /// </summary>
        private void SetLoadingVisibleThreadSafe(bool _visible)
        {
            if (!this.InvokeRequired)
            {
                try
                {
                    if (_visible)
                    {
                        this.pbBanner.BackColor = Color.Red;
                    }
                    else
                    {
                        // Back to the colour of the panel it sits on.
                        this.pbBanner.BackColor = Color.Empty;
                    }
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show("Set loading Error:" + ex.ToString(), "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                }
            }
            else
            {
                this.Invoke(
                    new SetLoadingVisibleThreadSafeDelegate(SetLoadingVisibleThreadSafe),
                    new object[] { _visible });
            }
        }
        #endregion
        #region Old Banner Loading
        /// <summary>
        /// Loads the series on the calling thread, then starts the banner load on its own thread
        /// and fills the title, overview, rating and first-aired labels.
        /// </summary>
        private void loadTVSeries(int vTVDBId)
        {
            initializeTVDB();
            tvManager.LoadSeries(vTVDBId, true, false, true, true);

            
            if (tvManager.SelectedSeries != null)
            {
                // Takes the first poster banner; a series with none shows no banner.
                if (tvManager.SelectedSeries.PosterBanners.Count > 0)
                {
                    this.SetBannerImage(tvManager.SelectedSeries.PosterBanners[0]);
                }
                

                lblContentsTitle.Text = tvManager.SelectedSeries.SeriesName;
                rbContentsDescription.Text = tvManager.SelectedSeries.Overview;
                // The format "#.#" rounds to one decimal place, so 8.46 shows as "8.5 / 10".
                lblRating.Text = tvManager.SelectedSeries.Rating.ToString("#.#") + " / 10";
                lblFirstAired.Text = tvManager.SelectedSeries.FirstAired.ToShortDateString();
            }
        }

        #endregion
    
        #endregion

        /// <summary>
        /// Resets the banner and the series labels to their unlinked text first, so a rule without
        /// series data shows no details left from the rule before it. Series data is loaded only
        /// when TVDB is enabled, the rule detects TV info and its TVDBId is not 0.
        /// </summary>
        public void ShowRuleContents()
        {
            AutoCopyItem vItem = GetSelectedRule();
            this.FilesToShow.Clear();
            showWorking(true, CopyState.None);

            pbBanner.InitialImage = null;
            pbBanner.BackgroundImage = null;
            pbBanner.Image = null;
            lblContentsTitle.Text = "(Not Linked to TVDB)";
            rbContentsDescription.Text = "(Not Linked to TVDB)";
            lblRating.Text = "(Not Linked)";
            lblFirstAired.Text = "(Not Linked)";
            if (this.frmSettings.cbUseTVDB.Checked && vItem.DetectTVInfo && int.Parse("0" + vItem.TVDBId) != 0)
            {
                tvManager.Clear();
                loadTVSeries(vItem.TVDBId);
            }

            lblWorkingDetails.Text = "Getting contents for " + vItem.Name.Replace(".", " ");
            // The file search runs on its own thread, so this method returns before the search is
            // done.
            getRuleContents(vItem);

            lblCurrentRule.Text = vItem.Name.Replace(".", " ");
            lstRules.Focus();
        }

        /// <summary>
        /// Runs doRecursiveSearch for the rule on a new thread named "File Search", kept in
        /// CurrentWorkerThread.
        /// </summary>
        private void getRuleContents(AutoCopyItem vRule)
        {
            CurrentWorkerThread = new Thread(() =>
            {
                doRecursiveSearch(vRule);
            }
            );
            CurrentWorkerThread.Name = "File Search";
            CurrentWorkerThread.Start();
        }


    }




}
