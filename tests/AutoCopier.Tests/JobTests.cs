// One test per job of the program (jobs.md), each through frmMain and the forms it opens.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using Talranex;
using VLCLauncher;
using Xunit;
using RW = AutoCopier.HistoryItem.ResultWatch;

namespace AutoCopier.Tests
{
    /// <summary>
    /// Each test writes a settings file through TempEnv, starts the main window, drives it by its
    /// toolbar and menu items and the dialogs they open, then checks the window's state and, where
    /// a change must persist, the tables read back with MainFunctions.ReadSettings. The environment
    /// is disposed at the end of each using block, so no test depends on files or settings left by
    /// another.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// Lists the rule names in the order of the main window's AutoCopierItems, so that Job04
        /// can compare them with an expected array by position. The Cast throws if the collection
        /// holds anything other than AutoCopyItem.
        /// </summary>
        private static List<string> RuleNames(frmMain vMain)
        {
            return vMain.AutoCopierItems.Cast<AutoCopyItem>().Select(r => r.Name).ToList();
        }

        [Fact]
        public void Job01_StartUp_ReadsSettingsAndShowsTips() => Ui.Run(() =>
        {
            using (TempEnv env = new TempEnv())
            {
                // One rule, tips on start-up switched on and a check interval of 5, which is read
                // back below from the settings window's udHowOften.
                env.Settings(new[] { env.Rule("Show.Name") }, vTips: true, vTimer: 5);
                // A window saved partly left of the screen is placed at the corner, and the rows after it are read.
                string vSettings = MainFunctions.GetSettingsFullPath();
                // The edit only takes effect if the file holds the exact text {X=20,Y=20}. The
                // expected result is a window at (0,0) that still reads the width of 1000 saved
                // after the location.
                File.WriteAllText(vSettings, File.ReadAllText(vSettings).Replace("{X=20,Y=20}", "{X=-20,Y=20}"));
                // Set inside the tips dialog's handler, so the wait below also proves that the
                // tips dialog opened during start-up.
                bool vTipsSeen = false;
                // Unticking the box and then pressing Close is what must save ShowTipOnStartup as
                // NO, which the last assertion reads from the Config table.
                Ui.On<frmTips>(t => { vTipsSeen = true; t.Get<CheckBox>("cbShowTipOnStartup").Checked = false; t.Get<Button>("btnClose").PerformClick(); });
                frmMain main = Ui.Start();
                Ui.WaitFor(() => vTipsSeen);
                // The first row of the rule list shows the one rule from the settings.
                Assert.Equal("Show.Name", main.Get<ListView>("lstRules").Items[0].Text);
                Assert.Equal(5, main.frmSettings.udHowOften.Value);
                Assert.Equal((new Point(0, 0), 1000), (main.Location, main.Width));
                // Both the display timer and the move timer are expected to be running once
                // start-up ends.
                Assert.True(main.tmrDisplay.Enabled && main.Get<Timer>("tmrMove").Enabled);
                // The loading form is expected to be disposed by the end of start-up, not merely
                // hidden.
                Assert.True(main.Get<Form>("loadingForm").IsDisposed);
                // The balloon title is compared exactly, including its trailing space.
                Assert.Equal("AutoCopier ", main.Get<NotifyIcon>("notifyIcon1").BalloonTipTitle);
                // The value comes from the settings file on disk, so closing the tips dialog must
                // have written it.
                Assert.Equal("NO", MainFunctions.ReadSettings().Tables["Config"].Select("Setting = 'ShowTipOnStartup'")[0]["Value"]);
            }
        });

        [Fact]
        public void Job02_AddRule_SavesTheFilledDialog() => Ui.Run(() =>
        {
            using (TempEnv env = new TempEnv())
            {
                // With Alpha as the last rule, Alpha starts selected, so the new rule becoming
                // selected is a real change of selection.
                env.Settings(new[] { env.Rule("Alpha") }, vLastRule: "Alpha");
                frmMain main = Ui.Start();
                // The folder dialogs open on the last folders and are answered OK.
                main.LastSourceFolder = env.Src.TrimEnd('/');
                // The saved destination is still expected to be env.Dst, not this value.
                main.LastDestinationFolder = env.Dst + "last";
                Ui.On<frmItem>(f =>
                {
                    // The name is typed and its lost-focus handler is called directly. The keyword
                    // list is then expected to hold "Who" (removed next), and the final keywords
                    // start with "Doctor".
                    f.txtName.Text = "Doctor Who";
                    f.Call("nameLostFocus");
                    f.lstKeyWords.SelectedItem = "Who";
                    f.btnRemove.PerformClick();
                    // Adding "720p" after removing "Who" gives the expected saved keywords
                    // "Doctor,720p", in that order.
                    f.txtKeyword.Text = "720p";
                    f.btnAddKeyword.PerformClick();
                    // Two handlers are registered, one for each folder dialog the two Browse
                    // buttons open. Each presses that dialog's OK button.
                    for (int i = 0; i < 2; i++)
                    {
                        Ui.On(b => b.Text == "Browse For Folder", b => { Ui.AllControls(b).OfType<Button>().First(o => o.Text == "OK").PerformClick(); b.Tag = null; });
                    }
                    // After this handler, so that the folder dialogs are answered as they open.
                    f.BeginInvoke((Action)(() =>
                    {
                        // Source is browsed before destination. Each press opens one of the two
                        // folder dialogs registered above.
                        f.btnSourceFolder.PerformClick();
                        f.btnDestinationFolder.PerformClick();
                        // Copy-only and a contents view of "Destination" are set last, so both
                        // must survive until OK stores the rule.
                        f.cbCopyOnly.Checked = true;
                        f.cboShowContentsOf.Text = "Destination";
                        f.btnOK.PerformClick();
                    }));
                });
                // Opening the add dialog runs the frmItem handler above, which fills the dialog
                // and presses OK.
                main.Press("tsbRuleAdd");
                Ui.Settle(main);
                // Single fails if no rule, or more than one rule, has this name.
                AutoCopyItem vRule = main.AutoCopierItems.Cast<AutoCopyItem>().Single(r => r.Name == "Doctor Who");
                // All five fields are compared as one tuple, so any field the dialog failed to
                // store shows up in a single assertion.
                Assert.Equal(("Doctor,720p", env.Src, env.Dst, true, "Destination"),
                    (vRule.Keywords, vRule.SourceLocation, vRule.DestinationLocation, vRule.CopyOnly, vRule.ShowContentsOf));
                // The Items table in the settings file stores the keywords joined by commas, just
                // as the rule object does.
                Assert.Equal("Doctor,720p", MainFunctions.ReadSettings().Tables["Items"].Select("Name = 'Doctor Who'")[0]["Keywords"]);
                // The new rule is the one selected.
                Assert.Equal("Doctor Who", main.Get<ListView>("lstRules").SelectedItems[0].Text);
            }
        });

        [Fact]
        public void Job03_EditRule_UpdatesTheSameRule() => Ui.Run(() =>
        {
            using (TempEnv env = new TempEnv())
            {
                // A single rule, so the edit command acts on the only rule there is.
                env.Settings(new[] { env.Rule("Show.Name") });
                frmMain main = Ui.Start();
                // The trailing '/' is kept because DestinationLocation is compared below as the
                // exact text typed into txtDestination.
                string vOther = Directory.CreateDirectory(Path.Combine(env.Root, "other")).FullName + "/";
                Ui.On<frmItem>(f =>
                {
                    // The dialog opens with the rule's keywords already listed, one per entry.
                    Assert.Equal(new object[] { "Show", "Name" }, f.lstKeyWords.Items.Cast<object>());
                    f.txtDestination.Text = vOther;
                    f.cbEnabled.Checked = false;
                    f.btnOK.PerformClick();
                });
                // The edit dialog must update this rule in place. Single below fails if a second
                // rule was added.
                main.Press("editToolStripMenuItem");
                Ui.Settle(main);
                AutoCopyItem vRule = main.AutoCopierItems.Cast<AutoCopyItem>().Single();
                Assert.Equal((vOther, false), (vRule.DestinationLocation, vRule.Enabled));
                // The settings file stores Enabled as the text "False", not as a boolean.
                Assert.Equal("False", MainFunctions.ReadSettings().Tables["Items"].Rows[0]["Enabled"]);
            }
        });

        /// <summary>
        /// The toolbar button answered OK removes Alpha and leaves Beta. The context-menu item
        /// answered Cancel leaves both rules.
        /// </summary>
        [Theory]
        [InlineData("tsbRuleRemove", DialogResult.OK, new[] { "Beta" })]
        [InlineData("removeToolStripMenuItem", DialogResult.Cancel, new[] { "Alpha", "Beta" })]
        public void Job04_RemoveRule_AfterConfirmation(string vItem, DialogResult vAnswer, string[] vLeft) => Ui.Run(() =>
        {
            using (TempEnv env = new TempEnv())
            {
                // Alpha is the last rule, so it starts selected, and the confirmation text names
                // it.
                env.Settings(new[] { env.Rule("Alpha"), env.Rule("Beta") }, vLastRule: "Alpha");
                frmMain main = Ui.Start();
                List<string> vBox = Ui.Box("Are you sure you want to remove Alpha?", vAnswer);
                main.Press(vItem);
                // Exactly one confirmation is expected per press.
                Assert.Single(vBox);
                Assert.Equal(vLeft, RuleNames(main));
                // The list view's row count must match the rule collection, so the view and the
                // collection stay in step after a remove or a cancel.
                Assert.Equal(vLeft.Length, main.Get<ListView>("lstRules").Items.Count);
            }
        });

        [Fact]
        public void Job05_TestProcess_ListsMatchingMediaOnly() => Ui.Run(() =>
        {
            using (TempEnv env = new TempEnv())
            {
                // The disabled rule is expected to be logged as skipped, not searched.
                AutoCopyItem vOff = env.Rule("Other");
                vOff.Enabled = false;
                env.Settings(new[] { env.Rule("Show.Name"), vOff });
                // A match in a sub-folder of the source is found as well.
                env.File(env.Src, "sub/Show.Name.S01E01.mkv");
                // A folder with another attribute beside Directory (hidden here) is searched too.
                env.File(env.Src, ".hidden/Show.Name.S01E02.mkv");
                // The name matches the rule but the file is not listed. Only the two .mkv files
                // count as found below.
                env.File(env.Src, "Show.Name.notes.txt");
                // This file matches only the disabled rule, so it is never reported.
                env.File(env.Src, "Other.S01E01.avi");
                frmMain main = Ui.Start();
                main.Press("tsbTestProcess");
                // The contents search the run starts keeps its own Working panel until it ends.
                Assert.Equal((true, false), (main.Get<Panel>("pnlWorking").Visible, main.Get<ToolStripItem>("tsbTestProcess").Enabled));
                Ui.Settle(main);
                // The toolbar button is enabled again once the run has ended.
                Assert.True(main.Get<ToolStripItem>("tsbTestProcess").Enabled);
                string vLog = main.Activity();
                Assert.Contains("**FOUND FILE** [Rule: Show.Name] File: Show.Name.S01E01.mkv]", vLog);
                Assert.Contains("**FOUND FILE** [Rule: Show.Name] File: Show.Name.S01E02.mkv]", vLog);
                Assert.Contains("SKIPPING Rule Other", vLog);
                // Splitting on the marker gives one more piece than there are markers, so exactly
                // 2 found files are allowed. The .txt file and the disabled rule's .avi add none.
                Assert.Equal(2, vLog.Split(new[] { "**FOUND FILE**" }, StringSplitOptions.None).Length - 1);
                // A test run only reports. Nothing is copied into the destination.
                Assert.Empty(Directory.GetFileSystemEntries(env.Dst));
            }
        });

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void Job06_ProcessNow_CopiesThenDeletesSourceUnlessCopyOnly(bool vCopyOnly) => Ui.Run(() =>
        {
            using (TempEnv env = new TempEnv())
            {
                AutoCopyItem vRule = env.Rule("Show.Name");
                vRule.CopyOnly = vCopyOnly;
                // With the contents view on Recently Added, the rows checked below are the file
                // this run just copied.
                env.Settings(new[] { vRule }, vView: "Recently Added");
                string vSource = env.File(env.Src, "Show.Name.S01E01.mkv", "episode one");
                frmMain main = Ui.Start();
                main.Press("tsbProcessNow");
                Ui.Settle(main);
                // The copy is checked by its starting text, which must be the content written to
                // the source.
                Assert.StartsWith("episode one", File.ReadAllText(env.Dst + "Show.Name.S01E01.mkv"));
                // The source file survives only when the rule is copy-only. Otherwise the copy is
                // followed by a delete.
                Assert.Equal(vCopyOnly, File.Exists(vSource));
                // The copied file is recorded as recently added under its destination path.
                Assert.Equal(env.Dst + "Show.Name.S01E01.mkv", main.RecentlyAdded.Single().FullPath);
                Assert.Equal(new[] { env.Dst + "Show.Name.S01E01.mkv" }, main.Rows());
                // The moved-file counter counts the copy whether or not the source was deleted.
                Assert.Equal("1", main.lblFilesMoved.Text);
                // The run's Working panel leaves the window where it was.
                Assert.Equal(new Point(20, 20), main.Location);
            }
        });

        [Fact]
        public void Job07_ProcessOneRule_CopiesOnlyTheSelectedRule() => Ui.Run(() =>
        {
            using (TempEnv env = new TempEnv())
            {
                // Beta starts selected, so processing one rule must act on Beta alone.
                env.Settings(new[] { env.Rule("Alpha"), env.Rule("Beta") }, vLastRule: "Beta");
                env.File(env.Src, "Alpha.S01E01.mkv");
                env.File(env.Src, "Beta.S01E01.mkv");
                frmMain main = Ui.Start();
                // Both rules fit, so selecting the last scrolls none out of view.
                Assert.Equal("Alpha", main.Get<ListView>("lstRules").TopItem.Text);
                // Processing the selected rule leaves Alpha's source file in place.
                main.Press("processRuleToolStripMenuItem");
                Ui.Settle(main);
                // Only Beta's file reaches the destination.
                Assert.Equal(new[] { "Beta.S01E01.mkv" }, Directory.GetFiles(env.Dst).Select(Path.GetFileName));
                Assert.True(File.Exists(env.Src + "Alpha.S01E01.mkv"));
            }
        });

        [Fact]
        public void Job08_ContentsPane_ShowsRuleContentsAndBothRecentViews() => Ui.Run(() =>
        {
            using (TempEnv env = new TempEnv())
            {
                // One file in the source and one in the destination. The contents rows list them
                // in that order.
                string vNew = env.File(env.Src, "Show.Name.S01E01.mkv");
                string vSeen = env.File(env.Dst, "Show.Name.S01E02.mkv");
                // A folder the search enters after its first match (the source is searched first).
                Directory.CreateDirectory(env.Dst + "Extras");
                // A finished watch of 65 seconds, recorded against the destination file.
                var vHistory = new List<HistoryItem> { new HistoryItem("Show.Name", vSeen, DateTime.Now, 65, HistoryItem.HistoryAction.WatchedMedia, RW.Finished) };
                // The same destination file is the only recently added entry, so both recent views
                // are expected to show it alone.
                var vRecent = new List<FoundFile> { new FoundFile { AutoCopyItemName = "Show.Name", Filename = vSeen, FullPath = vSeen, When = DateTime.Now } };
                env.Settings(new[] { env.Rule("Show.Name") }, vHistory, vRecent);
                frmMain main = Ui.Start();
                // The contents search leaves the pumping of messages to the window's loop: what is handed to
                // its own thread is never run there.
                bool vPumped = false;
                // Reading Handle creates the probe's window on the thread raising the event, and
                // BeginInvoke posts to that thread's queue. The callback runs only if that thread
                // pumps messages.
                main.OnWorkerThreadChange += c => { Control vProbe = new Control(); IntPtr vHandle = vProbe.Handle; vProbe.BeginInvoke((Action)(() => vPumped = true)); };
                // The contents view is rebuilt directly, and the probe above runs on each worker
                // thread change.
                main.Call("SetContentsView");
                Ui.Settle(main);
                Assert.False(vPumped);
                ListView vList = main.Get<ListView>("lstRuleContents");
                // The source match comes first, then the destination match.
                Assert.Equal(new[] { vNew, vSeen }, main.Rows());
                Assert.Equal("2", main.lblContentCount.Text);
                // The watched row takes the skin's watched colour, and 65 seconds shows as
                // 00:01:05 in its second column.
                Assert.Equal((main.skin.ColourWatchedFront, "00:01:05"), (vList.Items[1].ForeColor, vList.Items[1].SubItems[1].Text));
                // The unwatched source file keeps a different colour.
                Assert.NotEqual(main.skin.ColourWatchedFront, vList.Items[0].ForeColor);
                ComboBox vView = main.Get<ComboBox>("cbContentsView");
                // Recently Viewed lists only the file with a history entry.
                vView.SelectedItem = "Recently Viewed";
                Assert.Equal(new[] { vSeen }, main.Rows());
                // Recently Added lists only the entry in the saved recent list, here the same
                // file.
                vView.SelectedItem = "Recently Added";
                Assert.Equal(new[] { vSeen }, main.Rows());
            }
        });

        [Fact]
        public void Job09_PlayFile_OpensItInTheLauncher() => Ui.Run(() =>
        {
            using (TempEnv env = new TempEnv())
            {
                Environment.SetEnvironmentVariable("VLC_STANDIN_SECONDS", "1");
                string vFile = env.File(env.Src, "Show.Name.S01E01.mkv");
                env.Settings(new[] { env.Rule("Show.Name") });
                frmMain main = Ui.Start();
                // Selecting the only row makes it the file the double-click handler plays.
                main.Get<ListView>("lstRuleContents").Items[0].Selected = true;
                // The handler is called directly with a null sender, so it must rely only on the
                // selection.
                main.Call("lstRuleContents_DoubleClick", null, EventArgs.Empty);
                // The wait ends once the launcher's metainfo file names the file and its Finished
                // time is no longer nullDate, that is, once the play has ended.
                Ui.WaitFor(() => File.ReadAllText(VLCMetaInfo.GetMetaInfoPath()).Contains("Show.Name.S01E01.mkv")
                    && VLCMetaInfo.GetCurrentMetaInfo().Finished != VLCMetaInfo.nullDate, 60);
                // The metainfo records the full path that was played, not just the file name.
                Assert.Equal(vFile, VLCMetaInfo.GetCurrentMetaInfo().Filename);
            }
        });

        /// <summary>
        /// The rows cover a dotted name, a spaced name on a copy-only rule, a file in a sub-folder
        /// of the source, and a destination that already holds a different file of the same name.
        /// </summary>
        [Theory]
        [InlineData("Show.Name.S01E02.mkv", false, false)]
        [InlineData("Show Name S01E02.mkv", true, false)]
        // A file in a sub-folder of the source; a different file of that name already in the destination (Replace off).
        [InlineData("extra/Show Name S01E02.mkv", false, false)]
        [InlineData("Show.Name.S01E02.mkv", false, true)]
        public void Job10_WatchTracking_RecordsHistoryAndMovesIntoSeasonFolder(string vName, bool vCopyOnly, bool vInDestination) => Ui.Run(() =>
        {
            using (TempEnv env = new TempEnv())
            {
                AutoCopyItem vRule = env.Rule("Show.Name");
                // The chained assignment switches on all three flags: episode detection, the
                // season sub-folder and the move once watched.
                vRule.DetectTVInfo = vRule.SeasonSubFolder = vRule.MoveToDestinationOnWatched = true;
                vRule.CopyOnly = vCopyOnly;
                env.Settings(new[] { vRule });
                // The season folder exists beforehand, so the move goes into "Season 01" without
                // first having to create it.
                Directory.CreateDirectory(env.Dst + "Season 01");
                string vFile = env.File(env.Src, vName);
                // The expected copy takes only the file name, so a file in a source sub-folder
                // still lands directly in the season folder.
                string vCopy = env.Dst + "Season 01/" + Path.GetFileName(vName);
                if (vInDestination)
                {
                    // A different file, starting with "other", already stands where the copy would
                    // go.
                    env.File(env.Dst + "Season 01", Path.GetFileName(vName), "other");
                }
                // Only the clash row expects an error message. The other rows expect none.
                List<string> vBox = vInDestination ? Ui.Box("Error copying file") : new List<string>();
                frmMain main = Ui.Start();
                // A test run first leaves the progress bar counting rules; the move's copy must still show its percentage.
                main.Press("tsbTestProcess");
                // A tick that meets the launcher in the middle of writing the file passes it over.
                File.WriteAllText(VLCMetaInfo.GetMetaInfoPath(), "<?xml version=\"1.0\" standalone=\"yes\"?>\n<NewDataSet>");
                // The tick is run directly against the half-written file, and the test goes on as
                // normal.
                main.Call("tmrMove_Tick", null, EventArgs.Empty);
                // A two-second play starting now.
                VLCMetaInfo vInfo = new VLCMetaInfo { Filename = vFile, Started = DateTime.Now, TotalPlayLengthSeconds = 2 };
                LaunchVLC.WriteInfo(vInfo);
                // The first write, with no Finished time, must be recorded as a Started watch for
                // this file.
                Ui.WaitFor(() => main.History.Any(h => h.WatchResult == RW.Started && h.FullPath == vFile));
                // Finished is set to Started plus the full two seconds, so the whole length counts
                // as watched.
                vInfo.Finished = vInfo.Started.AddSeconds(2);
                LaunchVLC.WriteInfo(vInfo);
                // The metainfo's Moved flag marks the end of the move.
                Ui.WaitFor(() => VLCMetaInfo.GetCurrentMetaInfo().Moved);
                Ui.Settle(main);
                // The source survives when the rule is copy-only or when the copy failed on the
                // clash. The error message appears only on the clash.
                Assert.Equal((vCopyOnly || vInDestination, vInDestination ? 1 : 0), (File.Exists(vFile), vBox.Count));
                // On the clash the existing file keeps its "other" content. Otherwise the season
                // folder holds a copy of the source file.
                Assert.StartsWith(vInDestination ? "other" : "media", File.ReadAllText(vCopy));
                // The finished watch is recorded under the source path and the rule's name.
                Assert.Contains(main.History, h => h.WatchResult == RW.Finished && h.FullPath == vFile && h.AutoCopyItemName == "Show.Name");
            }
        });

        [Fact]
        public void Job11_MarkWatchedUnwatchedAllAndClearHistory() => Ui.Run(() =>
        {
            using (TempEnv env = new TempEnv())
            {
                env.Settings(new[] { env.Rule("Show.Name") });
                env.File(env.Src, "Show.Name.S01E01.mkv");
                env.File(env.Src, "Show.Name.S01E02.mkv");
                frmMain main = Ui.Start();
                ListView vList = main.Get<ListView>("lstRuleContents");
                // Marking acts on the selected row.
                vList.Items[0].Selected = true;
                main.Press("markAsWatchedToolStripMenuItem");
                Ui.Settle(main);
                // A file marked as watched gets a finished entry with PlayedTimeSeconds -1, since
                // no play time was measured.
                Assert.Equal((RW.Finished, -1), (main.History.Single().WatchResult, main.History.Single().PlayedTimeSeconds));
                // The row is recoloured at once as watched.
                Assert.Equal(main.skin.ColourWatchedFront, vList.Items[0].ForeColor);
                // The row is selected again before the next mark.
                vList.Items[0].Selected = true;
                main.Press("markAsUnWatchedToolStripMenuItem");
                Ui.Settle(main);
                // Marking as unwatched removes the history entry instead of adding an unwatched
                // one.
                Assert.Empty(main.History);
                main.Press("markAllWatchedToolStripMenuItem");
                Ui.Settle(main);
                // Marking all records a finished entry for each of the rule's two files.
                Assert.Equal(2, main.History.Count(h => h.WatchResult == RW.Finished));
                // The expected question names the rule with its dot shown as a comma.
                Ui.Box("Are you sure you want to clear ALL History for Show,Name?", DialogResult.Yes);
                main.Press("clearHistoryToolStripMenuItem");
                Ui.Settle(main);
                Assert.Empty(main.History);
                // Clearing empties the History table in the settings file, not only the list in
                // memory.
                Assert.Equal(0, MainFunctions.ReadSettings().Tables["History"].Rows.Count);
            }
        });

        [Fact]
        public void Job12_Rename_MovesTheFileToTheNameTyped() => Ui.Run(() =>
        {
            using (TempEnv env = new TempEnv())
            {
                env.Settings(new[] { env.Rule("Show.Name") });
                string vFile = env.File(env.Src, "Show.Name.S01E01.mkv");
                frmMain main = Ui.Start();
                main.Get<ListView>("lstRuleContents").Items[0].Selected = true;
                // The rename dialog opens holding the current file name, and the handler replaces
                // it and presses OK.
                Ui.On(f => f.Text == "Rename File", f =>
                {
                    Assert.Equal("Show.Name.S01E01.mkv", Ui.AllControls(f).OfType<TextBox>().Single().Text);
                    Ui.AllControls(f).OfType<TextBox>().Single().Text = "Show.Name.S01E01.Pilot.mkv";
                    Ui.AllControls(f).OfType<Button>().First(b => b.Text == "OK").PerformClick();
                });
                main.Press("renameToolStripMenuItem");
                Ui.Settle(main);
                // The old file is gone, and the contents row shows the new path in the same source
                // folder.
                Assert.False(File.Exists(vFile));
                Assert.Equal(new[] { env.Src + "Show.Name.S01E01.Pilot.mkv" }, main.Rows());
            }
        });

        [Fact]
        public void Job13_OpenLocations_AndClearActivity() => Ui.Run(() =>
        {
            using (TempEnv env = new TempEnv())
            {
                env.Settings(new[] { env.Rule("Show.Name") });
                string vFile = env.File(env.Src, "Show.Name.S01E01.mkv");
                frmMain main = Ui.Start();
                // Each of the three open commands is expected to add one line to the shell log.
                main.Press("openSourceLocationToolStripMenuItem");
                main.Press("openDestinationLocationToolStripMenuItem");
                main.Get<ListView>("lstRuleContents").Items[0].Selected = true;
                main.Press("openFolderLocationToolStripMenuItem");
                // The wait ends once all three requests are written.
                Ui.WaitFor(() => File.Exists(env.ShellLog) && File.ReadAllLines(env.ShellLog).Length == 3);
                string vLog = File.ReadAllText(env.ShellLog);
                // Both folders are opened with "open".
                Assert.Contains(" open " + env.Src, vLog);
                Assert.Contains(" open " + env.Dst, vLog);
                // The selected file is shown through explorer.exe with /select, so its folder
                // opens with the file highlighted.
                Assert.Contains(" explorer.exe /select, " + vFile, vLog);
                main.Press("tsbTestProcess");
                // A test run writes to the activity pane, so the clear below has something to
                // remove.
                Assert.NotEmpty(main.Activity());
                main.Press("toolStripMenuItem3");
                // The clear is expected to take effect at once, while the test run may still be
                // going.
                Assert.Empty(main.Activity());
                // The test run is waited for before the environment is disposed.
                Ui.Settle(main);
            }
        });

        [Fact]
        public void Job14_Settings_ApplyAndPersistAcrossRestart() => Ui.Run(() =>
        {
            using (TempEnv env = new TempEnv())
            {
                env.Settings(new[] { env.Rule("Show.Name") });
                frmMain main = Ui.Start();
                // The settings window is a single instance held by the main window, so the values
                // changed here apply to the same form.
                main.Press("tsbSettings");
                frmSettings s = main.frmSettings;
                Assert.True(s.Visible);
                // A value of 10 gives 600000 ms, which shows the value is read as minutes.
                // Changing it restarts the process timer straight away.
                s.udHowOften.Value = 10;
                Assert.Equal((600000, true), (main.tmrProcess.Interval, main.tmrProcess.Enabled));
                // A countdown one second into a ten-minute wait.
                Ui.WaitFor(() => s.lblTimeToNextCheck.Text == "00:09:59");
                s.chkCaseSensitive.Checked = s.chkUseLogFile.Checked = s.chkReplaceExisting.Checked = s.cbShowWhenWorking.Checked = true;
                s.cbShowTooltips.Checked = false;
                s.cbStartAutomatically.Checked = true;
                s.tbPercentageWatched.Value = 50;
                // The skin applies to the main window as soon as it is picked, before any save.
                s.cbSkin.SelectedItem = "Light";
                Assert.Equal(new Skin(Skin.SkinType.Light).ColourMainBackground, main.BackColor);
                s.cboFontSize.SelectedItem = "12";
                main.Get<ComboBox>("cbContentsView").SelectedItem = "Recently Added";
                // Quitting saves the settings, and the second start below reads them back.
                Ui.Quit(main);

                main = Ui.Start();
                s = main.frmSettings;
                // Every value set before the restart must come back from the settings file.
                Assert.Equal((10m, true, true, true, true, false, 50), (s.udHowOften.Value, s.chkCaseSensitive.Checked, s.chkUseLogFile.Checked,
                    s.chkReplaceExisting.Checked, s.cbShowWhenWorking.Checked, s.cbShowTooltips.Checked, s.tbPercentageWatched.Value));
                Assert.Equal(("Light", "12", "Recently Added"), (s.cbSkin.SelectedItem, s.cboFontSize.SelectedItem, main.Get<ComboBox>("cbContentsView").SelectedItem));
                // Switching tooltips off deactivates the main window's ToolTip component.
                Assert.False(main.Get<ToolTip>("toolTip").Active);
                // Start-up registration is read back as ticked.
                Assert.True(s.cbStartAutomatically.Checked);
                s.cbStartAutomatically.Checked = false;
                // Unticking removes the AutoCopier value from the current user's Run key, the key
                // Windows reads to start programs at sign-in.
                Assert.Null(Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run").GetValue("AutoCopier"));
            }
        });

        [Fact]
        public void Job15_ActivityPane_ShowsAndHides() => Ui.Run(() =>
        {
            using (TempEnv env = new TempEnv())
            {
                env.Settings(new[] { env.Rule("Show.Name") });
                frmMain main = Ui.Start();
                SplitContainer vSplit = main.Get<SplitContainer>("splitContainerActivity");
                // The activity pane starts collapsed.
                Assert.True(vSplit.Panel1Collapsed);
                main.Press("tsbActivity");
                // Each press toggles both the pane and the button text, so two presses return to
                // the start.
                Assert.Equal((false, "Hide Activity <<"), (vSplit.Panel1Collapsed, main.Get<ToolStripItem>("tsbActivity").Text));
                main.Press("tsbActivity");
                Assert.Equal((true, "Show Activity >>"), (vSplit.Panel1Collapsed, main.Get<ToolStripItem>("tsbActivity").Text));
            }
        });

        /// <summary>A series in the TVDB cache folder (two aired episodes, a poster unless vPoster is false) and the .NET 3.5 folder TVDBManager checks.</summary>
        internal static void TvdbSeries(TempEnv env, bool vPoster = true)
        {
            // The cache folder sits under the environment's application folder.
            string vCache = Path.Combine(env.AppDir, "Cache");
            Directory.CreateDirectory(vCache);
            // Series 12345 lists episodes 1 and 2 of season 1. The poster line is added only when
            // vPoster is true.
            File.WriteAllText(Path.Combine(vCache, "12345.xml"),
                "<Series Id=\"12345\" Name=\"Time of Your Life\" Rating=\"7.9\" FirstAired=\"2007-06-04\"><Overview>Sarah returns to New York.</Overview>"
                + "<Episode Season=\"1\" Number=\"1\" Name=\"Pilot\" FirstAired=\"2007-06-04\" /><Episode Season=\"1\" Number=\"2\" Name=\"Secrets\" FirstAired=\"2007-06-11\" />"
                + (vPoster ? "<PosterBanner Path=\"poster.png\" />" : "") + "</Series>");
            // The poster image is written in both cases, but only the XML with the poster line
            // refers to it.
            new Bitmap(8, 12).Save(Path.Combine(vCache, "poster.png"), ImageFormat.Png);
            env.DotNet35();
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void Job16_Tvdb_ShowsSeriesDetailsEpisodeNamesAndMissingEpisodes(bool vPoster) => Ui.Run(() =>
        {
            using (TempEnv env = new TempEnv())
            {
                // Sets up series 12345, with or without its poster.
                TvdbSeries(env, vPoster);
                // A second series, with other names for the same episode numbers.
                File.WriteAllText(Path.Combine(env.AppDir, "Cache", "67890.xml"), "<Series Id=\"67890\" Name=\"Other Show\">"
                    + "<Episode Season=\"1\" Number=\"1\" Name=\"Arrival\" /><Episode Season=\"1\" Number=\"2\" Name=\"Departure\" /></Series>");
                // This rule's keywords are given as "Time,Life" instead of being taken from the
                // name.
                AutoCopyItem vRule = env.Rule("Time.of.Your.Life", "Time,Life");
                vRule.DetectTVInfo = true;
                vRule.TVDBId = 12345;
                AutoCopyItem vOther = env.Rule("Other.Show");
                vOther.DetectTVInfo = true;
                vOther.TVDBId = 67890;
                // One recent entry per rule, so the episode names below must come from each file's
                // own rule.
                var vRecent = new List<FoundFile>();
                foreach (string vName in new[] { "Other.Show.S01E01.mkv", "Time.of.Your.Life.S01E02.mkv" })
                {
                    vRecent.Add(new FoundFile { AutoCopyItemName = vName.StartsWith("Other") ? "Other.Show" : "Time.of.Your.Life", Filename = env.Dst + vName, FullPath = env.Dst + vName, When = DateTime.Now });
                }
                // The Time.of.Your.Life rule starts selected.
                env.Settings(new[] { vRule, vOther }, vRecent: vRecent, vLastRule: "Time.of.Your.Life");
                // Only S01E01 exists in the source. S01E02 is the aired episode expected to be
                // reported missing.
                env.File(env.Src, "Time.of.Your.Life.S01E01.mkv");
                frmMain main = Ui.Start();
                // After this toolbar press, the contents pane shows the selected rule's series
                // details.
                main.Press("toolStripButton1");
                Ui.Settle(main);
                // A series without a poster shows its details with no banner.
                Ui.WaitFor(() => main.pbBanner.Image != null || !vPoster);
                // Title, overview and rating come from the cached XML. The rating 7.9 is shown as
                // "7.9 / 10".
                Assert.Equal(("Time of Your Life", "Sarah returns to New York.", "7.9 / 10"),
                    (main.Get<Label>("lblContentsTitle").Text, main.Get<RichTextBox>("rbContentsDescription").Text, main.Get<Label>("lblRating").Text));
                // The file name is replaced by the episode code and its name from the series.
                Assert.Equal("S01E01 - Pilot", main.Get<ListView>("lstRuleContents").Items[0].Text);
                main.Press("checkFilesToolStripMenuItem");
                // Checking files reports S01E02 as missing because no file for it is found.
                Assert.Contains("Missing S01E02 - Secrets", main.Activity());
                // S01E01 exists, so it is not mentioned at all.
                Assert.DoesNotContain("S01E01", main.Activity());
                // Recently Added names each file's episode from its own rule's series, whichever series is selected.
                main.Get<ComboBox>("cbContentsView").SelectedItem = "Recently Added";
                Assert.Equal(new[] { "Other.Show S01E01 - Arrival", "Time.of.Your.Life S01E02 - Secrets" },
                    main.Get<ListView>("lstRuleContents").Items.Cast<ListViewItem>().Select(i => i.Text));
            }
        });

        [Fact]
        public void Job17_SaveSettingsBackup_WritesDatedCopy() => Ui.Run(() =>
        {
            using (TempEnv env = new TempEnv())
            {
                env.Settings(new[] { env.Rule("Show.Name") });
                frmMain main = Ui.Start();
                // The backup name carries the current day in yyyy-MM-dd form, so it must be built
                // on the same day the backup is written.
                string vName = "SettingsBAK " + DateTime.Now.ToString("yyyy-MM-dd") + ".xml";
                List<string> vBox = Ui.Box("Settings Backed up to " + vName);
                main.Press("saveSettingsBackupToolStripMenuItem");
                Assert.Single(vBox);
                // The backup is written beside the settings in the application folder and holds
                // the rule.
                Assert.Contains("Show.Name", File.ReadAllText(Path.Combine(env.AppDir, vName)));
            }
        });

        [Fact]
        public void Job18_Help_AboutTipsGuideAndLinks() => Ui.Run(() =>
        {
            using (TempEnv env = new TempEnv())
            {
                env.Settings(new[] { env.Rule("Show.Name") });
                frmMain main = Ui.Start();
                string vVersion = null;
                // The about dialog's version label is read and the dialog closed.
                Ui.On<frmAbout>(a => { vVersion = a.Get<Label>("lblVersion").Text; a.Close(); });
                main.Press("aboutToolStripMenuItem");
                Assert.Equal("Version 1.0.0.0", vVersion);
                main.Press("tipsToolStripMenuItem");
                // The tips command shows the main window's own tips form, which is closed before
                // the next command.
                Assert.True(main.Get<Form>("frmTips").Visible);
                main.Get<Form>("frmTips").Close();
                main.Press("gettingStartedGuideToolStripMenuItem");
                // Both link handlers are called with null sender and null args, so they must use
                // neither.
                main.Call("linkLabel1_LinkClicked", null, null);
                main.Call("linkLabel2_LinkClicked", null, null);
                // The guide and the two links are expected to add three lines to the shell log.
                Ui.WaitFor(() => File.Exists(env.ShellLog) && File.ReadAllLines(env.ShellLog).Length == 3);
                string vLog = File.ReadAllText(env.ShellLog);
                Assert.Contains("open http://www.talranex.com/Blog/?p=390", vLog);
                Assert.Contains("open https://www.paypal.com/", vLog);
                Assert.Contains("open http://www.TheTVDB.com", vLog);
            }
        });

        [Fact]
        public void Job19_Tray_MinimiseRestoreAndConfirmedExit() => Ui.Run(() =>
        {
            using (TempEnv env = new TempEnv())
            {
                // One history entry, so Load running a second time would show up as a duplicate
                // below.
                var vHistory = new List<HistoryItem> { new HistoryItem("Show.Name", env.Src + "Show.Name.S01E01.mkv", DateTime.Now, 65, HistoryItem.HistoryAction.WatchedMedia, RW.Finished) };
                // With vMinimized set, the window starts hidden with only the tray icon showing.
                env.Settings(new[] { env.Rule("Show.Name") }, vHistory, vMinimized: true);
                // Start Minimized comes up in the tray.
                frmMain main = Ui.Start();
                NotifyIcon vIcon = main.Get<NotifyIcon>("notifyIcon1");
                // The start-up location is kept so it can be checked after the handle is re-made.
                Point vPlace = main.Location;
                Assert.Equal((true, false), (vIcon.Visible, main.Visible));
                // A left click on the tray icon restores the window and hides the icon.
                main.Call("notifyIcon1_MouseClick", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Assert.Equal((false, true, FormWindowState.Normal), (vIcon.Visible, main.Visible, main.WindowState));
                // Minimising reaches frmMain_Resize only through a window manager, which Xvfb lacks: its branch is called.
                main.Call("setFormMinimized");
                Assert.Equal((true, false), (vIcon.Visible, main.Visible));
                main.Call("notifyIcon1_MouseClick", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Assert.Equal((false, true, FormWindowState.Normal), (vIcon.Visible, main.Visible, main.WindowState));
                // The window's handle was re-made on the way; Load, which reads the history, ran once, and the
                // window stays where it was.
                Assert.Single(main.History);
                Assert.Equal(vPlace, main.Location);
                // The settings file is deleted, so its existence after closing proves that closing
                // writes it.
                File.Delete(MainFunctions.GetSettingsFullPath());
                // The close asks for confirmation, answered Yes.
                List<string> vBox = Ui.Box("Are you sure you want to close AutoCopier?", DialogResult.Yes);
                main.Close();
                Assert.Single(vBox);
                // A confirmed close disposes the window instead of hiding it to the tray.
                Assert.True(main.IsDisposed);
                Assert.True(File.Exists(MainFunctions.GetSettingsFullPath()));
            }
        });

        [Fact]
        public void Job20_Launcher_RecordsThePlayInMetainfoAndLog() => Ui.Run(() =>
        {
            using (TempEnv env = new TempEnv())
            {
                Environment.SetEnvironmentVariable("VLC_STANDIN_SECONDS", "1");
                // The file is made inside the environment's root.
                string vFile = Path.Combine(env.Root, "two seconds.wav");
                using (BinaryWriter w = new BinaryWriter(File.Create(vFile))) // 2 s of 8 kHz 8-bit mono PCM
                {
                    w.Write(Encoding.ASCII.GetBytes("RIFF"));
                    // The RIFF size counts the 36 header bytes after it plus the 16000 data bytes.
                    w.Write(36 + 16000);
                    w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
                    w.Write(new int[] { 16, 0x10001, 8000, 8000, 0x80001 }.SelectMany(BitConverter.GetBytes).ToArray());
                    w.Write(Encoding.ASCII.GetBytes("data"));
                    // At the rate of the existing note, 16000 bytes of data give the 2 seconds
                    // expected below.
                    w.Write(16000);
                    w.Write(new byte[16000]);
                }
                // Main is non-public and static, so it is reached by reflection. Its string array
                // goes inside the object array as the single argument.
                typeof(LaunchVLC).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new[] { vFile } });
                VLCMetaInfo vInfo = VLCMetaInfo.GetCurrentMetaInfo();
                // The metainfo records the path, a length of 2 seconds and no move, since the
                // launcher alone moves nothing.
                Assert.Equal((vFile, 2, false), (vInfo.Filename, vInfo.TotalPlayLengthSeconds, vInfo.Moved));
                // The time played is allowed a wide range rather than an exact count.
                Assert.InRange(vInfo.SecondsPlayed, 1, 10);
                // The launcher's log file name carries the current day in yyyy-MM-dd form.
                string vLog = File.ReadAllText(Path.Combine(env.AppDir, "VLCLauncherLog_" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt"));
                // The log line for the launch is checked by pattern, ending in the executed path.
                Assert.Matches(@"[0-9] Executing: \S*/stubs/vlc""", vLog);
                Assert.Contains("Finished Executing", vLog);
            }
        });

        [Fact]
        public void Job21_DataLoggerAndStringExtra()
        {
            using (TempEnv env = new TempEnv())
            {
                DataLogger vLogger = new DataLogger(env.AppDir);
                // Only calls passing true are written. The middle line must not appear.
                vLogger.WriteLog("first line", true);
                vLogger.WriteLog("not written", false);
                vLogger.WriteLog("second line", true);
                // The log file name carries the current day with no separator before it.
                string[] vLines = File.ReadAllLines(Path.Combine(env.AppDir, "AutoCopierLog" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt"));
                // The first 20 characters of each line come before the message, so Substring(20)
                // leaves just the text written.
                Assert.Equal(new[] { "first line", "second line" }, vLines.Select(l => l.Substring(20)));
                // Left and Right take 2 characters from either end. Mid("abcdef", 2, 2) gives
                // "cd", so its start is zero-based, and without a length it runs to the end. "0"
                // occurs twice in "S01E01", and the OLD counter finds "show" 3 times in
                // "Show.show.SHOW", so its match ignores case.
                Assert.Equal(("ab", "ef", "cd", "cdef", 2, 3), (StringExtra.Left("abcdef", 2), "abcdef".Right(2), StringExtra.Mid("abcdef", 2, 2),
                    StringExtra.Mid("abcdef", 2), StringExtra.StringCountOccurrences("S01E01", "0"), StringExtra.StringCountOccurrencesOLD("Show.show.SHOW", "show")));
            }
        }
    }
}
