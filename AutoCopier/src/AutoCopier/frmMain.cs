/*
 * Main window of a rule-based file copier. The constructor builds the settings form, skin and
 * loading splash, then wires handlers for the rule and contents lists, the worker and play thread
 * events, and the copier's progress events. It starts TVDB only when the settings ask for it. A
 * background search reports each found file and its end through events, and the handlers post the
 * work to the UI thread with BeginInvoke before they touch any control. Copy progress arrives
 * through copier_OnProgressChanged, which pumps messages and hands cancelCurrentCopy back to the
 * copier. Closing goes through FormClosing: Quit runs at once, or through cancelThenQuit and
 * Application.Idle once a running operation has returned.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using System.Data;
using Microsoft.VisualBasic.FileIO;
using Microsoft.Win32;
using System.Xml.Serialization;
using VLCLauncher;
using System.Collections.Generic;

namespace AutoCopier
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Raised through raiseWorkerThreadChange and possibly on a worker thread; the constructor
        /// subscribes frmMain_OnWorkerThreadChange, which marshals to the UI thread.
        /// </summary>
        public event WorkerThreadChangeDelegate OnWorkerThreadChange;

        /// <summary>
        /// Raised through raiseWorkerThreadComplete; its handler shows the found files and hides
        /// the working panel.
        /// </summary>
        public event WorkerThreadCompletedelegate OnWorkerThreadComplete;

        public event PlayThreadCompletedelegate OnPlayThreadComplete;

        /// <summary>
        /// Ends in a backslash, so a log file name can be appended to it directly.
        /// </summary>
        public string sLogFilePath = Application.StartupPath.ToString() + @"\"; //sets sLogFile to same folder as app
        public string sDefaultSourcePath = string.Empty;
        public string sDefaultDestinationPath = string.Empty;
        public string LastSourceFolder = string.Empty;
        public string LastDestinationFolder = string.Empty;
        /// <summary>
        /// Created first in the constructor; its controls supply the startup delay, the TVDB switch
        /// and every value SaveSettings writes.
        /// </summary>
        public frmSettings frmSettings;
        bool loading = false;
        public bool ActivityVisible = false;

        public TVDBManager tvManager;
        /// <summary>
        /// FillRuleList compares this to each rule name without regard to case to choose the row to
        /// select; SaveSettings stores it.
        /// </summary>
        public string LastRuleSelected = string.Empty;

        /// <summary>
        /// Starts at 200; SaveSettings overwrites it from the contents list's first column whenever
        /// that list has columns, so the last known width is kept when the list is empty.
        /// </summary>
        int contentsColumn0Width = 200;

        VLCMetaInfo metaInfoPrevious = new VLCMetaInfo();
        VLCMetaInfo metaInfoCurrent = new VLCMetaInfo();

        /// <summary>
        /// Its progress and completion events are wired in the constructor, and Quit disposes it.
        /// </summary>
        private CustomFileCopier copier = new CustomFileCopier();

        /// <summary>
        /// Holds AutoCopyItem rules; FillRuleList sorts it in place with AutoCopyItemComparer and
        /// casts each element back to AutoCopyItem.
        /// </summary>
        public ArrayList AutoCopierItems = new ArrayList();
        /// <summary>
        /// Work lists for the copy passes; Quit clears them and then sets them to null.
        /// </summary>
        public ArrayList FilesToProcess = new ArrayList();
        public ArrayList FilesToMove = new ArrayList();
        public ArrayList FilesToShow = new ArrayList();
        public ArrayList FilesToDelete = new ArrayList();
        /// <summary>
        /// Each AddHistory call appends here and saves all settings at once.
        /// </summary>
        public List<HistoryItem> History = new List<HistoryItem>();
        internal List<FoundFile> RecentlyAdded = new List<FoundFile>();
        public int TimeToNextCheck = 0;
        public int FilesMoved = 0;

        public bool ShowTipOnStartup = true;
        public bool VLCInstalled = false;


        /// <summary>
        /// Values start at 1, so no member equals zero and default(TVFolderType) matches none of
        /// them.
        /// </summary>
        public enum TVFolderType
        {
            SeparateSeasons = 1,
            SameSeasons = 2,
            NoSeasons = 3,
        }
        public TVFolderType TVFolderStructure = TVFolderType.SeparateSeasons;

        internal Skin skin;


        private string currentlyWatchingPath = string.Empty;
        /// <summary>
        /// copier_OnProgressChanged passes this back as Cancel on every callback, and
        /// copier_OnComplete checks it to delete the partial destination file. Quit, cancelThenQuit
        /// and a Windows shutdown set it.
        /// </summary>
        private bool cancelCurrentCopy = false;
        /// <summary>
        /// Set by cancelThenQuit so that repeated close attempts attach the Idle handler only once.
        /// </summary>
        private bool quitAfterCancel = false;
        /// <summary>
        /// FormClosing treats any value other than None as an operation in progress and asks before
        /// it cancels.
        /// </summary>
        internal enum CopyState
        {
            None = 0,
            Copy = 1,
            Move = 2,
            Test = 3,
        }
        private CopyState CurrentCopyState = CopyState.None;
        /// <summary>
        /// copier_OnComplete stops it; the transfer rate is shown only after more than 5 seconds
        /// have elapsed.
        /// </summary>
        Stopwatch sw = new Stopwatch();
        DateTime appStartTime;
        /// <summary>
        /// Application start time plus the delay seconds from the settings form, set in the
        /// constructor.
        /// </summary>
        DateTime appDelayTime;

        bool StartupProcessRun = false;

        /// <summary>
        /// Opened writable by CheckAutoRunState on the current user's Run key.
        /// </summary>
        RegistryKey rkApp;


        frmTips frmTips;
        /// <summary>
        /// setSplitterDistance rescales the splitters only when Width is positive; an unset SizeF
        /// is zero, so the scaling is skipped.
        /// </summary>
        private System.Drawing.SizeF ScreenDPI;
        /// <summary>
        /// Quit aborts this thread only when its state is exactly Running.
        /// </summary>
        public Thread CurrentWorkerThread = null;
        public Thread CurrentPlayThread = null;

        /// <summary>
        /// Splash form that shows each constructor stage with a progress value from 10 to 40.
        /// </summary>
        frmLoading loadingForm;
        private Thread imageLoader;

        /// <summary>
        /// Played time stored for a file marked watched by hand, so it is neither shown as a time
        /// nor listed as recently viewed.
        /// </summary>
        const int nullSeconds = -1;
        const string DisabledText = " (Rule Disabled - skipped) ";

        delegate void SetImageThreadSafeDelegate(Image _image);
        delegate void SetLoadingVisibleThreadSafeDelegate(bool _visible);

        private System.ComponentModel.IContainer components;

        internal System.Windows.Forms.Label lblFilesMoved;
        internal System.Windows.Forms.Label lblThisSession;
        internal System.Windows.Forms.MenuStrip MenuStrip1;
        internal System.Windows.Forms.ToolStripMenuItem FileToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem ExitToolStripMenuItem;
        internal System.Windows.Forms.Timer tmrProcess;
        internal System.Windows.Forms.Timer tmrDisplay;
        internal System.Windows.Forms.Label lblWorking;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button btnCancelCopy;
        private System.Windows.Forms.Label lblBytes;
        internal System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Panel pnlWorking;
        private System.Windows.Forms.Timer tmrMove;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tipsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenuStrip cmRules;
        private System.Windows.Forms.ToolStripMenuItem openSourceLocationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openDestinationLocationToolStripMenuItem;
        private System.Windows.Forms.LinkLabel linkDonate;
        private System.Windows.Forms.Panel pnlRuleContents;
        private System.Windows.Forms.ListView lstRuleContents;
        private System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip cmActivity;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem playRandomToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem checkFilesToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip cmContents;
        private System.Windows.Forms.ToolStripMenuItem markAsWatchedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem markAsUnWatchedToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem markAllWatchedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem markAllUnwatchedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openFolderLocationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem renameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveSettingsBackupToolStripMenuItem;
        private System.Windows.Forms.LinkLabel linkTVDB;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem clearHistoryToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem playToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem checkForUpdateToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblWorkingDetails;
        private System.Windows.Forms.ToolStripMenuItem processRuleToolStripMenuItem;
        private System.Windows.Forms.SplitContainer splitContainerActivity;
        private System.Windows.Forms.SplitContainer splitContainerInnermost;
        private System.Windows.Forms.Panel pnlActivity;
        private System.Windows.Forms.RichTextBox txtActivity;
        internal System.Windows.Forms.Label lblActivity;
        private System.Windows.Forms.ToolStripMenuItem gettingStartedGuideToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem playRandomUnwatchedToolStripMenuItem;
        private System.Windows.Forms.ComboBox cbContentsView;
        internal System.Windows.Forms.Label lblView;
        internal System.Windows.Forms.Label lblContentCount;
        private System.Windows.Forms.Panel pnlRules;
        private System.Windows.Forms.ListView lstRules;
        internal System.Windows.Forms.Label lblCurrentRule;
        internal System.Windows.Forms.Label lblRuleCount;
        private System.Windows.Forms.SplitContainer splitContainerOutside;
        internal System.Windows.Forms.Label lblDetailsTitlePanel;
        private System.Windows.Forms.Panel pnlDetails;
        private System.Windows.Forms.Label lblFirstAired;
        private System.Windows.Forms.Label lblDetailsFirstAired;
        private System.Windows.Forms.Label lblRating;
        private System.Windows.Forms.Label lblDetailsRating;
        internal System.Windows.Forms.PictureBox pbBanner;
        private System.Windows.Forms.Label lblContentsTitle;
        private System.Windows.Forms.Label lblDetailsTitle;
        private System.Windows.Forms.RichTextBox rbContentsDescription;
        private System.Windows.Forms.Label lblDetailsDescription;
        private System.Windows.Forms.Button btnRemoveRule;
        private System.Windows.Forms.Button btnAddRule;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbSettings;
        private System.Windows.Forms.ToolStripButton tsbActivity;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbTestProcess;
        private System.Windows.Forms.ToolStripButton tsbProcessNow;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsbRuleAdd;
        private System.Windows.Forms.ToolStripButton tsbRuleRemove;
        private System.Windows.Forms.ToolStripButton tsbPlayRandomUnwatched;
        private System.Windows.Forms.ToolStripButton tsbPlayRandom;
        private System.Windows.Forms.Panel pnlRuleButtons;
        internal System.Windows.Forms.Label lblRuleTitle;
        private System.Windows.Forms.ToolStripButton toolStripButton1;

        public frmMain()
        {
            // Has to exist before appDelayTime and the TVDB check read its controls further down.
            frmSettings = new frmSettings(this);

            // The skin is built before the splash because frmLoading takes it.
            skin = new Skin(Skin.SkinType.Dark);
            loadingForm = new frmLoading(skin);

            // Shown before InitializeComponent so the user sees progress while the main controls
            // are being built.
            loadingForm.Show();
            loadingForm.RefreshScreen("Initializing", 10);

            InitializeComponent();

            appStartTime = DateTime.Now;
            // Example: a delay of 30 and a start at 10:00:00 give 10:00:30. The cast to int drops
            // any fraction in the up-down value.
            appDelayTime = appStartTime.AddSeconds((int)frmSettings.udDelaySeconds.Value);

            frmTips = new frmTips(this);

            loadingForm.RefreshScreen("Adding Handlers", 20);

            MouseClick += new MouseEventHandler(frmMain_MouseClick);
            Disposed += new EventHandler(frmMain_Disposed);
            FormClosing += new FormClosingEventHandler(this.frmMain_FormClosing);
            Resize += new EventHandler(frmMain_Resize);
            ResizeEnd += new EventHandler(frmMain_ResizeEnd);

            lstRules.MouseUp += new MouseEventHandler(lstRules_MouseUp);
            lstRules.DoubleClick += new EventHandler(lstRules_DoubleClick);
            lstRules.SelectedIndexChanged += new EventHandler(lstRules_SelectedIndexChanged);
            lstRules.PreviewKeyDown += new PreviewKeyDownEventHandler(lstRules_PreviewKeyDown);
            lstRules.DrawSubItem += new DrawListViewSubItemEventHandler(lstRules_DrawSubItem);
            lstRules.DrawItem += new DrawListViewItemEventHandler(lstRules_DrawItem);
            lstRules.DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(lstRules_DrawColumnHeader);

            // The contents list reuses the rule list's owner-draw handlers, so both lists paint
            // with the same skin code.
            lstRuleContents.DrawSubItem += new DrawListViewSubItemEventHandler(lstRules_DrawSubItem);
            lstRuleContents.DrawItem += new DrawListViewItemEventHandler(lstRules_DrawItem);
            lstRuleContents.DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(lstRules_DrawColumnHeader);

            lstRuleContents.PreviewKeyDown += new PreviewKeyDownEventHandler(lstRuleContents_PreviewKeyDown);
            lstRuleContents.MouseUp += new MouseEventHandler(lstRuleContents_MouseUp);
            lstRuleContents.Resize += new EventHandler(lstRuleContents_Resize);

            frmSettings.cbShowTooltips.CheckedChanged += new EventHandler(cbShowTooltips_CheckedChanged);

            toolStrip1.Renderer = new OverrideControls.ToolStripOverride();

            // Resets the collections and flags to their starting values after InitializeComponent
            // has run.
            AutoCopierItems = new ArrayList();
            FilesToProcess = new ArrayList();
            FilesToMove = new ArrayList();
            FilesToShow = new ArrayList();
            FilesToDelete = new ArrayList();
            History = new List<HistoryItem>();
            RecentlyAdded = new List<FoundFile>();

            currentlyWatchingPath = string.Empty;
            ShowTipOnStartup = true;
            VLCInstalled = false;

            TVFolderStructure = TVFolderType.SeparateSeasons;

            lblBytes.Text = "";

            ActivityVisible = false;
            StartupProcessRun = false;

            loadingForm.RefreshScreen("Adding Delegates", 25);

            // The raise methods check for subscribers, so without these subscriptions the worker
            // events would be dropped silently.
            OnWorkerThreadChange += new WorkerThreadChangeDelegate(frmMain_OnWorkerThreadChange);
            OnWorkerThreadComplete += new WorkerThreadCompletedelegate(frmMain_OnWorkerThreadComplete);

            OnPlayThreadComplete += new PlayThreadCompletedelegate(frmMain_OnPlayThreadComplete);

            copier.OnProgressChanged += new ProgressChangeDelegate(copier_OnProgressChanged);
            copier.OnComplete += new Completedelegate(copier_OnComplete);

            // Without this option tvManager stays null, which Quit checks before it calls Clear.
            if (frmSettings.cbUseTVDB.Checked)
            {
                loadingForm.RefreshScreen("Initializing TVDB", 30);
                initializeTVDB();
            }
            loadingForm.RefreshScreen("Initializing Finished", 40);
        }

        void initializeTVDB()
        {
            tvManager = new TVDBManager();

            // The TVDB cache is kept as XML in a folder made from the application path plus
            // TVDBManager.cachePathRelative.
            TvdbLib.Cache.ICacheProvider cacheProvider = new TvdbLib.Cache.XmlCacheProvider(MainFunctions.GetAppFullPath() + TVDBManager.cachePathRelative);
            tvManager.Initialize(TVDBManager.API_KEY, cacheProvider);

        }

        /// <summary>
        /// Raised by the recursive search for each file found, and when it has finished.
        /// </summary>
        void raiseWorkerThreadChange(int vCount)
        {
            // Invoking an event that has no subscribers would throw NullReferenceException, so it
            // is raised only when one is attached.
            if (OnWorkerThreadChange != null)
                OnWorkerThreadChange(vCount);
        }

        void raiseWorkerThreadComplete()
        {
            if (OnWorkerThreadComplete != null)
                OnWorkerThreadComplete();
        }

        void lstRuleContents_Resize(object sender, EventArgs e)
        {
        }

        void frmMain_ResizeEnd(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Example: an inner splitter 800 wide with Panel2 300 and a splitter width of 4 gives
        /// 800-300-4-8 = 488; at 120 DPI that is 488*120/96 = 610, and at 96 DPI it stays 488.
        /// </summary>
        void setSplitterDistance()
        {
            if (ScreenDPI.Width > 0)
            {
                splitContainerOutside.PerformAutoScale();
                splitContainerActivity.PerformAutoScale();
                splitContainerInnermost.PerformAutoScale();
                splitContainerInnermost.SplitterDistance = (int)((splitContainerInnermost.Width - splitContainerInnermost.Panel2.Width - splitContainerInnermost.SplitterWidth - 8) * ScreenDPI.Width / 96);
            }

            // Columns 1 and 2 are read whenever any column exists; FillRuleList always adds three.
            // Column 0 takes whatever width the other columns leave.
            if (lstRules.Columns.Count > 0)
                lstRules.Columns[0].Width = lstRules.Width - lstRules.Columns[1].Width - lstRules.Columns[2].Width;

            // The contents list needs at least two columns here, and its first column fills the
            // rest of the width.
            if (lstRuleContents.Columns.Count > 0)
                lstRuleContents.Columns[0].Width = lstRuleContents.Width - lstRuleContents.Columns[1].Width;
        }



        void frmMain_MouseClick(object sender, MouseEventArgs e)
        {
            // A click on the main form's own surface closes the settings panel if it is open.
            if (frmSettings.Visible)
                ToggleSettings(false);
        }

        void lstRuleContents_MouseUp(object sender, MouseEventArgs e)
        {
            // The menu opens only when a row is selected, so its items can rely on
            // SelectedItems[0].
            if (e.Button == MouseButtons.Right && lstRuleContents.SelectedItems.Count > 0)
            {
                cmContents.Show(lstRuleContents, e.Location);
            }
        }

        void lstRules_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                this.LoadRuleToForm();
        }

        void lstRuleContents_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return && lstRuleContents.SelectedItems.Count > 0)
            {
                // The file path is carried in the row's ToolTipText, and only the first selected
                // row is played.
                this.playSelectedFile(lstRuleContents.SelectedItems[0].ToolTipText);
            }
        }

        void frmMain_OnPlayThreadComplete()
        {
        }

        void frmMain_OnWorkerThreadComplete()
        {
            // ShowFoundFiles marshals itself to the UI thread; the working panel is then hidden
            // with CopyState.None.
            ShowFoundFiles();

            showWorking(false, CopyState.None);

        }

        void ShowFoundFiles()
        {
            if (this.InvokeRequired)
            {
                MethodInvoker invoker = delegate
                {
                    ShowFiles();
                };

                // BeginInvoke posts the call without waiting, so the raising thread goes on at
                // once.
                this.BeginInvoke(invoker);
            }
            else
            {
                ShowFiles();
            }
        }

        // called in separate thread
        void frmMain_OnWorkerThreadChange(int vCount)
        {
            // BeginInvoke keeps the search thread from waiting on the UI. vCount is captured by
            // the closure, so each posted call carries its own count.
            if (this.InvokeRequired)
            {
                MethodInvoker invoker = delegate
                {
                    doWorkerThreadChange(vCount);
                };

                this.BeginInvoke(invoker);
            }
            else
            {
                doWorkerThreadChange(vCount);
            }
        }

        void doWorkerThreadChange(int vCount)
        {
            // Value above Maximum would throw, so the maximum grows to fit. Example: with Maximum
            // 100, a count of 150 sets both Maximum and Value to 150. The maximum never shrinks
            // here.
            if (vCount > progressBar1.Maximum)
                progressBar1.Maximum = vCount;

            progressBar1.Value = vCount;

            refreshWorking();

        }

        private void refreshWorking()
        {
            // Can be reached from the copier callback or from posted worker updates, so it
            // marshals when it is called off the UI thread.
            if (this.InvokeRequired)
            {
                MethodInvoker invoker = delegate
                {
                    doRefreshWorking();
                };

                this.BeginInvoke(invoker);
            }
            else
            {
                doRefreshWorking();
            }
        }


        private void doRefreshWorking()
        {
                // Refresh repaints each control right away instead of waiting for a later paint
                // message.
                progressBar1.Refresh();
                lblWorking.Refresh();
                lblBytes.Refresh();
                pnlWorking.Refresh();
                btnCancelCopy.Refresh();
        }

        void lstRules_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && lstRules.SelectedItems.Count > 0)
            {
                cmRules.Show(lstRules, e.Location);
            }
        }

        void DeleteFile(string vPath)
        {
            // The file goes to the Recycle Bin instead of being erased, and a dialog appears only
            // if deleting fails.
            Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile(vPath, UIOption.OnlyErrorDialogs, RecycleOption.SendToRecycleBin);
        }

        void copier_OnComplete(bool vMoveOnly)
        {
            // With the flag set at completion, the copy ended by cancellation, and the partial
            // file at the destination path is removed.
            if (cancelCurrentCopy)
            {
                // if cancel was sent and we are here, then there was a cancel! 
                lblWorkingDetails.Text = "Deleing CANCELLED file " + copier.DestFilePath + " ... ";

                DeleteFile(copier.DestFilePath);

                lblWorkingDetails.Text = "Deleing CANCELLED file " + copier.DestFilePath + " ... Done.";
            }
            // The stopwatch is stopped whether the copy finished or was cancelled.
            sw.Stop();
        }

        private void CheckAutoRunState()
        {
            // The application counts as starting with Windows when a value named after the
            // assembly exists under this key; the value's content is not checked.
            rkApp = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);
            if (rkApp.GetValue(this.GetType().Assembly.GetName().Name.ToString()) == null)
            {
                // The value doesn't exist, the application is not set to run at startup
                frmSettings.cbStartAutomatically.Checked = false;
            }
            else
            {
                // The value exists, the application is set to run at startup
                frmSettings.cbStartAutomatically.Checked = true;
            }
        }

        public void AddHistory(string vAutoCopyItemName, string vFullPath, DateTime vStarted, int vPlayedTimeSeconds, HistoryItem.HistoryAction vAction, HistoryItem.ResultWatch vResult)
        {
            // Every entry triggers a full SaveSettings, so it reaches disk as soon as it is added;
            // many calls in a row each rewrite all the settings.
            HistoryItem h = new HistoryItem(vAutoCopyItemName, vFullPath, vStarted, vPlayedTimeSeconds, vAction, vResult);
            History.Add(h);
            SaveSettings();
        }

        internal void AddRecentlyAdded(string vAutoCopyItemName, string vSourceLocation, string vDestinationLocation, string vFilename, bool vCopyOnly, string vFullPath, TVFileInfo vTVFileInfo)
        {
            // Each entry is stamped with the current local time when it is added, and then all
            // settings are saved.
            FoundFile f = new FoundFile(vAutoCopyItemName, vSourceLocation, vDestinationLocation, vFilename, vCopyOnly, vFullPath, vTVFileInfo, DateTime.Now);
            RecentlyAdded.Add(f);
            SaveSettings();
        }

        void detectVLC()
        {
            this.VLCInstalled = false;
        }

        void copier_OnProgressChanged(double Percentage, ref bool Cancel, long bytesTransferred, long bytesTotal, float TransferRateBytes)
        {
            // Pumping messages first lets a click on the cancel button set cancelCurrentCopy
            // before it is read on the next line.
            System.Windows.Forms.Application.DoEvents();

            // The copier receives the flag through the ref parameter; this is how a cancel request
            // reaches the copy loop.
            Cancel = cancelCurrentCopy;
            btnCancelCopy.Focus();
            // The bar counts rules or files between copies, so it is put on the 0..100 percentage
            // scale here; a Value above Maximum would throw.
            progressBar1.Maximum = 100;
            // The percentage is truncated, so 42.9 shows as 42.
            progressBar1.Value = (int)Percentage;
            // Example: 1,572,864,000 bytes done of 2,147,483,648 gives 1500 by whole-number
            // division and 2048.0 by float, so the label reads "Transferred 1,500\2,048 MB".
            lblBytes.Text = string.Format("Transferred {0:n0}", (bytesTransferred / 1024 / 1024)) + "\\" + string.Format("{0:n0}", (bytesTotal / 1024.0f / 1024.0f)) + " MB";

            if (sw.Elapsed.TotalSeconds > 5)
            {
                // Example: 5,767,168 bytes a second gives 5.5 and shows "5.5 MB / second"; a whole
                // 5.0 shows as "5".
                lblBytes.Text += System.Environment.NewLine + ((TransferRateBytes / 1024.0f / 1024.0f)).ToString("#.##") + " MB / second";
            }
            refreshWorking();
        }

        private void frmMain_Disposed(object sender, EventArgs e)
        {
        }

        void Quit()
        {
            // setFormNormal runs before SaveSettings, which reads the form's Location, Width and
            // Height.
            setFormNormal();

            SaveSettings();

            // Any copy still running sees the flag at its next progress callback and stops.
            cancelCurrentCopy = true;
            tmrProcess.Enabled = false;
            tmrDisplay.Enabled = false;
            tmrMove.Enabled = false;

            // A thread in any other state, such as sleeping or waiting, is not aborted.
            if (CurrentPlayThread != null)
            {
                if (CurrentPlayThread.ThreadState == System.Threading.ThreadState.Running)
                    CurrentPlayThread.Abort();
            }

            if (CurrentWorkerThread != null)
            {
                if (CurrentWorkerThread.ThreadState == System.Threading.ThreadState.Running)
                    CurrentWorkerThread.Abort();
            }

            copier.Dispose();
            if (tvManager != null)
                tvManager.Clear();

            // The lists are emptied and released before the form disposes itself.
            AutoCopierItems.Clear();
            FilesToProcess.Clear();
            FilesToMove.Clear();
            FilesToShow.Clear();
            FilesToDelete.Clear();
            History.Clear();
            RecentlyAdded.Clear();

            tvManager = null;
            AutoCopierItems = null;
            FilesToProcess = null;
            FilesToMove = null;
            FilesToShow = null;
            FilesToDelete = null;
            History = null;
            RecentlyAdded = null;

            base.Dispose();
        }

        /// <summary>
        /// Quits once, after an operation that a close or File > Exit cancelled has returned.
        /// </summary>
        private void quitWhenIdle(object sender, EventArgs e)
        {
            // Idle fires again and again, so the handler removes itself first and Quit runs only
            // once.
            Application.Idle -= quitWhenIdle;
            Quit();
        }

        /// <summary>
        /// The operation is still running below this call (its search or copy pumps the messages), so it is
        /// cancelled and left to return first, which removes a partial copy; Quit runs when the
        /// program is idle again.
        /// </summary>
        private void cancelThenQuit()
        {
            cancelCurrentCopy = true;
            // Repeated close requests while the cancel is pending add only one Idle handler.
            if (!quitAfterCancel)
            {
                Application.Idle += quitWhenIdle;
            }
            quitAfterCancel = true;
        }

        public void SystemEvents_SessionEnding(object sender, SessionEndingEventArgs e)
        {
            // Quit runs only for logoff and system shutdown; any other reason is left alone.
            switch (e.Reason)
            {
                case SessionEndReasons.Logoff:
                    Quit();
                    break;
                case SessionEndReasons.SystemShutdown:
                    Quit();
                    break;                  
            }
        }


            private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {

            // On a Windows shutdown there is no prompt: the copy is flagged as cancelled and Quit
            // runs at once.
            if (e.CloseReason == CloseReason.WindowsShutDown)
            {
                cancelCurrentCopy = true;
                Quit();
            }
            else
            {
                // While an operation runs, Yes defers Quit to cancelThenQuit and No keeps the
                // window open. With nothing running, Yes quits straight away.
                if (CurrentCopyState != CopyState.None)
                {
                    DialogResult r = MessageBox.Show("Are you sure you want to close AutoCopier, and CANCEL the current operation(s)?  \n\nNote: To hide the main window, press the Minimize button on the top right.", "Close Application", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (r != DialogResult.Yes)
                    {
                        e.Cancel = true;
                    }
                    else
                    {
                        cancelThenQuit();
                        // The close is cancelled even after Yes, because closing now would dispose
                        // the form while the operation below is still using its controls; Quit
                        // follows from Application.Idle.
                        e.Cancel = true;
                    }
                }
                else
                {
                    if (MessageBox.Show("Are you sure you want to close AutoCopier?\n\nNote: To hide the main window, press the Minimize button on the top right.", "Close Application", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        e.Cancel = true;
                    }
                    else
                    {
                        Quit();
                    }
                }
            }
        }

        public void FillRuleList()
        {
            // Index of the row to select; it stays 0 when no rule matches LastRuleSelected, so the
            // first rule is selected.
            int lItem = 0;

            lblRuleCount.Text = AutoCopierItems.Count.ToString();

            lstRules.Items.Clear();
            lstRules.Columns.Clear();
            lstRules.Columns.Add("Title", "Title", 200);
            lstRules.Columns.Add("Move", "Move", 50);
            lstRules.Columns.Add("Delete", "Delete", 50);
            // Example: a list 400 wide gives the Title column 400 - (50 + 50) = 300.
            lstRules.Columns[0].Width = lstRules.Width - (lstRules.Columns[1].Width + lstRules.Columns[2].Width);

            AutoCopierItems.Sort(new AutoCopyItemComparer());

            for (int i = 0; i < AutoCopierItems.Count; i++)
            {
                AutoCopyItem lItemX = (AutoCopyItem)AutoCopierItems[i];

                string lNickName = lItemX.Name.ToString();
                string[] lItemDetails = new string[3];
                lItemDetails[0] = lNickName;
                if (lItemX.MoveToDestinationOnWatched == true)
                    lItemDetails[1] = "Yes";
                else
                    lItemDetails[1] = "No";

                if (lItemX.DeleteAfterWatching == true)
                    lItemDetails[2] = "Yes";
                else
                    lItemDetails[2] = "No";

                ListViewItem lListItem = new ListViewItem(lItemDetails);
                lListItem.BackColor = skin.colourCurrentBack;
                lListItem.ForeColor = skin.ColourRowFront;
                // Disabled rules are always drawn grey, whatever colour the alternating rows would
                // give them.
                if (lItemX.Enabled == false)
                {
                    lListItem.BackColor = Color.Gainsboro;
                    lListItem.ForeColor = Color.LightSlateGray;
                }


                // If several rules match, the last one becomes lItem; example: rules A, B, C with
                // "b" saved give index 1.
                if (lItemX.Name.ToUpper() == LastRuleSelected.ToUpper())
                {
                    lListItem.Selected = true;
                    lListItem.Focused = true;
                    lListItem.ForeColor = skin.ColourRowFront;
                    lListItem.BackColor = skin.ColourSelectedRowBackground;
                    lstRules.TopItem = lListItem;
                    lItem = i;
                }

                lstRules.Items.Add(lListItem);

                // The alternating colour is kept in the shared skin, so the next fill starts from
                // whichever colour this one ended on.
                if (skin.colourCurrentBack == skin.ColourRowBackFirst)
                    skin.colourCurrentBack = skin.ColourRowBackAlt;
                else
                    skin.colourCurrentBack = skin.ColourRowBackFirst;
            }
            // Selection and focus are set again after all rows are added, using the matched index
            // or 0.
            if (lstRules.Items.Count > 0)
            {
                lstRules.Items[lItem].Selected = true;
                lstRules.Items[lItem].Focused = true;
                // Only when the rows do not all fit: Mono scrolls to the top item even then (Windows
                // does not), leaving the rules above it out of view with no scroll bar.
                if (lstRules.Items[lstRules.Items.Count - 1].Bounds.Bottom > lstRules.ClientSize.Height)
                {
                    lstRules.TopItem = lstRules.Items[lItem];
                }
            }

            lstRules.Focus();
            lstRules.Select();


        }

        public void SaveSettings()
        {
            // Captured before saving so the stored width matches the column as it is now.
            if (lstRuleContents.Columns.Count > 0)
                contentsColumn0Width = lstRuleContents.Columns[0].Width;
            try
            {
                // All settings are written in one call, taking values from this form, the settings
                // form, the splitter distances and the window bounds.
                MainFunctions.SaveSettings(string.Empty, AutoCopierItems, (int)frmSettings.udHowOften.Value,
                    frmSettings.chkProcessStartup.Checked, frmSettings.chkCaseSensitive.Checked,
                    frmSettings.chkReplaceExisting.Checked, frmSettings.chkUseLogFile.Checked,
                    LastSourceFolder, LastDestinationFolder, pnlActivity.Visible, ShowTipOnStartup, VLCInstalled,
                    (int)frmSettings.udDelaySeconds.Value, frmSettings.cbStartMinimized.Checked, frmSettings.cbShowTooltips.Checked,
                    frmSettings.tbPercentageWatched.Value, History, RecentlyAdded, LastRuleSelected, frmSettings.cbShowWhenWorking.Checked,
                    frmSettings.cbCheckForUpdate.Checked, cbContentsView.Text,
                     splitContainerOutside.SplitterDistance, splitContainerActivity.SplitterDistance, splitContainerInnermost.SplitterDistance, contentsColumn0Width,
                    Location, Width, Height, frmSettings.cboFontSize.Text, frmSettings.cbSkin.SelectedItem.ToString());
            }
            catch (Exception ex)
            {
                // Errors are shown to the user and not rethrown, so callers such as AddHistory
                // carry on after a failed save.
                MessageBox.Show("Error saving settings: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

    }

}
