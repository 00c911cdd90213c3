// The rules, branches and error paths the jobs rest on, related cases grouped as theory rows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Talranex;
using VLCLauncher;
using Xunit;
using RW = AutoCopier.HistoryItem.ResultWatch;

namespace AutoCopier.Tests
{
    /// <summary>
    /// Each test builds its own TempEnv in a using block, so the folders and settings it writes are
    /// disposed when the test ends; the tests that open windows run their bodies through Ui.Run.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// The rows cover the SxxEyy form, the NxNN form, each of those with a four-digit year in
        /// front, and a name with no episode token. Season and episode keep the digits exactly as
        /// written ("01" in one row, "1" in another), the file name comes back unchanged, and every
        /// part the name lacks comes back as an empty string.
        /// </summary>
        [Theory]
        [InlineData("Show.Name.S01E02.720p.HDTV.x264-LOL.mkv", "01", "02", "")]
        [InlineData("Show Name 1x01.avi", "1", "01", "")]
        [InlineData("Show.Name.2010.S03E04.mkv", "03", "04", "2010")]
        [InlineData("Doctor.Who.2005.2x05.avi", "2", "05", "2005")]
        [InlineData("Some.Movie.mkv", "", "", "")]
        public void TVDetector_Extract_NameForms(string vName, string vSeason, string vEpisode, string vYear)
        {
            TVFileInfo vInfo = TVDetector.Extract(vName);
            // All four fields are compared as one tuple, so a failing row shows every mismatched
            // field at once.
            Assert.Equal((vName, vSeason, vEpisode, vYear), (vInfo.Filename, vInfo.Season, vInfo.Episode, vInfo.Year));
        }

        /// <summary>
        /// RuleName is the text before the season token and OtherStuff the text after it, with the
        /// dots on either side dropped. For example, "Show.Name.1x02.Pilot.avi" splits at "1x02"
        /// into "Show.Name" and "Pilot.avi".
        /// </summary>
        [Theory]
        [InlineData("Show.Name.S01E02.720p.HDTV.x264-LOL.mkv", "Show.Name", "720p.HDTV.x264-LOL.mkv")]
        [InlineData("Show.Name.1x02.Pilot.avi", "Show.Name", "Pilot.avi")]
        public void TVDetector_Extract_NameAndTheRest(string vName, string vRuleName, string vOtherStuff)
        {
            TVFileInfo vInfo = TVDetector.Extract(vName);
            Assert.Equal((vRuleName, vOtherStuff), (vInfo.RuleName, vInfo.OtherStuff));
        }

        /// <summary>
        /// Every keyword must occur in the path. The search ignores case unless the flag is set, so
        /// "show,name" matches only when the flag is false. The fifth row shows a keyword with a
        /// dot matching a path that has a space in its place. The last row passes a single empty
        /// keyword, which matches any path.
        /// </summary>
        [Theory]
        [InlineData("Show,Name", "/tv/Show.Name.S01E01.mkv", false, true)]
        [InlineData("Show,Other", "/tv/Show.Name.S01E01.mkv", false, false)]
        [InlineData("show,name", "/tv/Show.Name.S01E01.mkv", false, true)]
        [InlineData("show,name", "/tv/Show.Name.S01E01.mkv", true, false)]
        [InlineData("Show.Name", "/tv/Show Name 1x01.avi", false, true)]
        [InlineData("", "/tv/Anything.mkv", false, true)]
        public void FindInKeywords_NeedsEveryKeyword(string vKeywords, string vPath, bool vCaseSensitive, bool vFound)
        {
            // Keywords are split on commas here because a rule stores them as one comma-joined
            // string, as the settings round trip below also shows ("Show,Name").
            Assert.Equal(vFound, frmMain.FindInKeywords(vKeywords.Split(','), vPath, vCaseSensitive));
        }

        /// <summary>
        /// Both comparers put null before any value in ascending order and after it in descending
        /// order, and two nulls compare equal. The string comparer ignores case: "abc" and "ABC"
        /// give 0, and "abc" sorts before "ABD". Only the sign of the result is checked, so -1
        /// means x comes first.
        /// </summary>
        [Theory]
        [InlineData(false, null, null, SortDirection.ASC, 0)]
        [InlineData(false, null, "a", SortDirection.ASC, -1)]
        [InlineData(false, null, "a", SortDirection.DESC, 1)]
        [InlineData(false, "a", null, SortDirection.ASC, 1)]
        [InlineData(false, "a", null, SortDirection.DESC, -1)]
        [InlineData(false, "abc", "ABD", SortDirection.ASC, -1)]
        [InlineData(false, "abc", "ABD", SortDirection.DESC, 1)]
        [InlineData(false, "abc", "ABC", SortDirection.ASC, 0)]
        [InlineData(true, null, null, SortDirection.DESC, 0)]
        [InlineData(true, null, "Alpha", SortDirection.ASC, -1)]
        [InlineData(true, "Alpha", null, SortDirection.DESC, -1)]
        [InlineData(true, "Alpha", "Beta", SortDirection.ASC, -1)]
        [InlineData(true, "Alpha", "Beta", SortDirection.DESC, 1)]
        public void Comparers_NullsAndBothDirections(bool vRules, string vX, string vY, SortDirection vDirection, int vSign)
        {
            // This StringComparer takes a SortDirection, so it is the project's own type, not
            // System.StringComparer, which is written out in full further down.
            IComparer vComparer = vRules ? (IComparer)new AutoCopyItemComparer(vDirection) : new StringComparer(vDirection);
            // For the rule comparer, a non-null string becomes an AutoCopyItem with that Name, so
            // items are ordered by Name. A null stays null, so the comparer's own null handling is
            // what the null rows check.
            Func<string, object> vWrap = s => s == null || !vRules ? (object)s : new AutoCopyItem { Name = s };
            // Math.Sign reduces any negative or positive result to -1 or 1, since the comparers
            // only promise the sign.
            Assert.Equal(vSign, Math.Sign(vComparer.Compare(vWrap(vX), vWrap(vY))));
        }

        /// <summary>
        /// A plain word is passed through, and a word with a space, or an empty string, is wrapped
        /// in quotes. An inner quote is escaped with a backslash. A backslash inside the text stays
        /// single ("a\b c"), but a trailing backslash is doubled before the closing quote, so the
        /// quote still ends the argument. Several arguments are joined with one space. A newline or
        /// a NUL character is refused.
        /// </summary>
        [Theory]
        [InlineData(new[] { "plain" }, "plain")]
        [InlineData(new[] { "two words" }, "\"two words\"")]
        [InlineData(new[] { "" }, "\"\"")]
        [InlineData(new[] { "say \"hi\"" }, "\"say \\\"hi\\\"\"")]
        [InlineData(new[] { @"C:\dir with space\" }, "\"C:\\dir with space\\\\\"")]
        [InlineData(new[] { @"a\b c", "x" }, "\"a\\b c\" x")]
        [InlineData(new[] { "line\nbreak" }, null)]
        [InlineData(new[] { "nul\0" }, null)]
        public void EscapeArguments_QuotesEscapesAndRejects(string[] vArgs, string vExpected)
        {
            // A null expected value marks a row whose input must be refused with
            // ArgumentOutOfRangeException rather than escaped.
            if (vExpected == null)
            {
                Assert.Throws<ArgumentOutOfRangeException>(() => LaunchVLC.EscapeArguments(vArgs));
            }
            else
            {
                Assert.Equal(vExpected, LaunchVLC.EscapeArguments(vArgs));
            }
        }

        /// <summary>
        /// Only a path strictly below the parent counts: a sibling folder and the parent itself
        /// both give false.
        /// </summary>
        [Theory]
        [InlineData("/media/tv", "/media/tv/Show/a.mkv", true)]
        [InlineData("/media/tv", "/media/films/a.mkv", false)]
        [InlineData("/media/tv", "/media/tv", false)]
        public void IsSubfolder_WalksUpTheParents(string vParent, string vChild, bool vExpected)
        {
            Assert.Equal(vExpected, LaunchVLC.IsSubfolder(vParent, vChild));
        }

        [Fact]
        public void MetaInfo_DefaultsWhenMissing_AndWriteReadRoundTrip()
        {
            using (TempEnv env = new TempEnv())
            {
                // With no meta info written yet, every field comes back at its default: an empty
                // file name, nullDate for both times, not moved, and zero seconds.
                VLCMetaInfo vFresh = VLCMetaInfo.GetCurrentMetaInfo();
                Assert.Equal(("", VLCMetaInfo.nullDate, VLCMetaInfo.nullDate, false, 0, 0),
                    (vFresh.Filename, vFresh.Started, vFresh.Finished, vFresh.Moved, vFresh.TotalPlayLengthSeconds, vFresh.SecondsPlayed));
                // Finished is written but not compared directly on reading back; it shows up in
                // SecondsPlayed instead.
                LaunchVLC.WriteInfo(new VLCMetaInfo { Filename = "/tv/a b.mkv", Started = new DateTime(2024, 5, 6, 20, 0, 0),
                    Finished = new DateTime(2024, 5, 6, 20, 42, 30), Moved = true, TotalPlayLengthSeconds = 2700 });
                VLCMetaInfo vRead = VLCMetaInfo.GetCurrentMetaInfo();
                // SecondsPlayed is derived from the two times: 42 minutes 30 seconds between
                // Started and Finished gives 2550, even though the total length is 2700.
                Assert.Equal(("/tv/a b.mkv", new DateTime(2024, 5, 6, 20, 0, 0), true, 2700, 2550),
                    (vRead.Filename, vRead.Started, vRead.Moved, vRead.TotalPlayLengthSeconds, vRead.SecondsPlayed));
            }
        }

        [Fact]
        public void Settings_RoundTrip_RulesHistoryRecentlyAddedAndConfig()
        {
            using (TempEnv env = new TempEnv())
            {
                // The first rule sets nearly every option away from its default, including Enabled
                // false, so a field that is lost in saving shows up as a mismatch.
                AutoCopyItem vRule = new AutoCopyItem { Name = "Show.Name", Keywords = "Show,Name", SourceLocation = env.Src, DestinationLocation = env.Dst,
                    CopyOnly = true, DetectTVInfo = true, SeasonSubFolder = true, TVDBId = 12345, MoveToDestinationOnWatched = true, Enabled = false, ShowContentsOf = "Source" };
                AutoCopyItem vSecond = new AutoCopyItem { Name = "Other", DeleteAfterWatching = true };
                DateTime vWhen = new DateTime(2024, 5, 6, 7, 8, 9);
                string vPath = env.Dst + "Show.Name.S01E02.mkv";
                var vHistory = new List<HistoryItem> { new HistoryItem("Show.Name", vPath, vWhen, 65, HistoryItem.HistoryAction.WatchedMedia, RW.Unfinished) };
                var vRecent = new List<FoundFile> { new FoundFile { AutoCopyItemName = "Show.Name", Filename = "Show.Name.S01E02.mkv", FullPath = vPath, CopyOnly = true, When = vWhen } };
                // SaveSettings takes every setting positionally and returns true on success; the
                // Config assertions further down show which of these values must land under which
                // setting name.
                Assert.True(MainFunctions.SaveSettings("", new ArrayList { vRule, vSecond }, 15, true, true, false, true, "", "", false, false, false, 30, false, true, 75,
                    vHistory, vRecent, "Other", false, false, "Recently Viewed", 250, 180, 434, 200, new Point(20, 20), 1000, 650, "10", "Light"));

                DataSet vData = MainFunctions.ReadSettings();
                ArrayList vRules = new ArrayList();
                var vHistoryRead = new List<HistoryItem>();
                var vRecentRead = new List<FoundFile>();
                string vLast = "";
                // LoadDSToArray fills the rule list, history, last rule name and recently added
                // list through its ref arguments, and returns true when the data set loads.
                Assert.True(MainFunctions.LoadDSToArray(vData, ref vRules, ref vHistoryRead, ref vLast, ref vRecentRead));
                // Rules are read back in the order they were saved, so index 0 is the fully
                // configured rule.
                AutoCopyItem r = (AutoCopyItem)vRules[0];
                Assert.Equal(("Show.Name", "Show,Name", env.Src, env.Dst, true, true, true, 12345, true, false, false, "Source"),
                    (r.Name, r.Keywords, r.SourceLocation, r.DestinationLocation, r.CopyOnly, r.DetectTVInfo, r.SeasonSubFolder, r.TVDBId,
                    r.MoveToDestinationOnWatched, r.Enabled, r.DeleteAfterWatching, r.ShowContentsOf));
                // The second rule sets only DeleteAfterWatching, which must survive the round trip
                // as well.
                Assert.True(((AutoCopyItem)vRules[1]).DeleteAfterWatching);
                HistoryItem h = vHistoryRead.Single();
                Assert.Equal(("Show.Name", vPath, vWhen, 65, HistoryItem.HistoryAction.WatchedMedia, RW.Unfinished),
                    (h.AutoCopyItemName, h.FullPath, h.Started, h.PlayedTimeSeconds, h.Action, h.WatchResult));
                FoundFile f = vRecentRead.Single();
                // The saved FoundFile never had TVFileInfo set, yet the one read back has episode
                // "02", so that info is worked out from the file name when the file is loaded.
                Assert.Equal(("Show.Name", "Show.Name.S01E02.mkv", vPath, true, vWhen, "02"), (f.AutoCopyItemName, f.Filename, f.FullPath, f.CopyOnly, f.When, f.TVFileInfo.Episode));
                // Config rows are name/value pairs in the "Setting" and "Value" columns;
                // ToDictionary would throw if a setting name were saved twice.
                Dictionary<string, string> vConfig = vData.Tables["Config"].Rows.Cast<DataRow>().ToDictionary(d => (string)d["Setting"], d => (string)d["Value"]);
                // Booleans are stored as the text "YES" or "NO", and numbers and names as plain
                // text.
                Assert.Equal(("15", "YES", "YES", "YES", "NO", "30", "75", "Recently Viewed", "Other", "Light"),
                    (vConfig["Timer"], vConfig["ProcessOnStartup"], vConfig["CaseSensitive"], vConfig["WriteToLog"], vConfig["ReplaceExistingFiles"],
                    vConfig["StartupDelaySeconds"], vConfig["PercentageWatched"], vConfig["ContentsView"], vConfig["LastRuleSelected"], vConfig["Skin"]));
            }
        }

        [Fact]
        public void Settings_Missing_WarnsThenStartsWithDefaults() => Ui.Run(() =>
        {
            using (TempEnv env = new TempEnv())
            {
                Ui.UpdateServer("1.0.0.0");
                // With no settings file, the first-run message must appear exactly once.
                List<string> vBox = Ui.Box("This is your first time running AutoCopier");
                Ui.On<frmTips>(t => t.Close());
                frmMain main = Ui.Start();
                Assert.Single(vBox);
                // The program starts with no rules, the Dark skin and 60 in the how-often box.
                Assert.Empty(main.AutoCopierItems);
                Assert.Equal(("Dark", 60m), (main.frmSettings.cbSkin.SelectedItem, main.frmSettings.udHowOften.Value));
            }
        });

        /// <summary>
        /// When the destination already holds the file, replacing overwrites it with the new
        /// content. Otherwise the new copy is saved under a "(0)" prefix and the old file keeps its
        /// name and content.
        /// </summary>
        [Theory]
        [InlineData(true, "new", new[] { "Show.Name.S01E01.mkv" })]
        [InlineData(false, "old", new[] { "(0)Show.Name.S01E01.mkv", "Show.Name.S01E01.mkv" })]
        public void ProcessNow_ExistingDestination_ReplacedOrPrefixed(bool vReplace, string vKept, string[] vFiles) => Ui.Run(() =>
        {
            using (TempEnv env = new TempEnv())
            {
                env.Settings(new[] { env.Rule("Show.Name") }, vReplace: vReplace);
                env.File(env.Src, "Show.Name.S01E01.mkv", "new");
                env.File(env.Dst, "Show.Name.S01E01.mkv", "old");
                frmMain main = Ui.Start();
                main.Press("tsbProcessNow");
                Ui.Settle(main);
                // Ordinal ordering puts "(" before letters, so the prefixed name is always first
                // in the expected array.
                Assert.Equal(vFiles, Directory.GetFiles(env.Dst).Select(Path.GetFileName).OrderBy(n => n, System.StringComparer.Ordinal));
                Assert.StartsWith(vKept, File.ReadAllText(env.Dst + "Show.Name.S01E01.mkv"));
                // The prefixed file must hold the new content, and the unprefixed one whatever the
                // row expects to be kept.
                Assert.True(vFiles.All(n => File.ReadAllText(env.Dst + n).StartsWith(n.StartsWith("(") ? "new" : vKept)));
            }
        });

        /// <summary>
        /// A cancel is tried during the copy for Process Now and for processing a single rule, and
        /// during the search for the single-rule case.
        /// </summary>
        [Theory]
        [InlineData("tsbProcessNow", false)]
        [InlineData("processRuleToolStripMenuItem", false)]
        [InlineData("processRuleToolStripMenuItem", true)]
        public void Process_CopyCancelled_KeepsTheSourceAndLaterSearchesRun(string vItem, bool vInSearch) => Ui.Run(() =>
        {
            using (TempEnv env = new TempEnv())
            {
                env.Settings(new[] { env.Rule("Show.Name") });
                string vSource = env.File(env.Src, "Show.Name.S01E01.mkv");
                frmMain main = Ui.Start();
                List<string> vBox = Ui.Box("Do you want to skip copying this file?");
                // The window's cancel-copy handler is called directly with a null sender, as a
                // button click would call it.
                Action vCancel = () => main.Call("btnCancelCopy_Click", null, EventArgs.Empty);
                if (vInSearch)
                {
                    // Pressed at the search's first pumping of the messages, after it found the file.
                    main.BeginInvoke(vCancel);
                }
                else
                {
                    // The handler cancels at the copier's first progress report, so the copy is
                    // stopped part-way through.
                    main.Get<CustomFileCopier>("copier").OnProgressChanged += (double p, ref bool c, long b, long t, float r) => vCancel();
                }
                main.Press(vItem);
                // The contents view is refreshed so that Rows lists where the file is after the
                // run.
                main.Call("SetContentsView");
                Ui.Settle(main);
                // A cancel during the search asks nothing and only ends the search; what it found is still moved.
                Assert.Equal(vInSearch ? 0 : 1, vBox.Count);
                Assert.Contains(vInSearch ? "SUCCESS" : "CANCELLED", main.Activity());
                Assert.Equal(vInSearch, File.Exists(env.Dst + "Show.Name.S01E01.mkv"));
                // A cancelled copy leaves the file listed at its source path, and a finished move
                // lists it at the destination.
                Assert.Equal(new[] { vInSearch ? env.Dst + "Show.Name.S01E01.mkv" : vSource }, main.Rows());
            }
        });

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void Copy_Failing_KeepsTheSource(bool vAfterWatching) => Ui.Run(() =>
        {
            using (TempEnv env = new TempEnv())
            {
                // With MoveToDestinationOnWatched set, the copy starts only once the file is
                // watched, so a second route into the copy is checked.
                AutoCopyItem vRule = env.Rule("Show.Name");
                vRule.MoveToDestinationOnWatched = vAfterWatching;
                env.Settings(new[] { vRule });
                string vSource = env.Src + "Show.Name.S01E01.mkv";
                // 2 << 20 is 2,097,152 bytes, enough for the copier to report progress before the
                // file is done.
                File.WriteAllBytes(vSource, new byte[2 << 20]);
                frmMain main = Ui.Start();
                // The copy fails after its first chunk (a full disk), leaving part of the file in the destination.
                main.Get<CustomFileCopier>("copier").OnProgressChanged += (double p, ref bool c, long b, long t, float r) => throw new IOException("Disk full");
                List<string> vBox = Ui.Box("Error copying file: Disk full");
                if (vAfterWatching)
                {
                    Watch(main, vSource);
                }
                else
                {
                    main.Press("tsbProcessNow");
                    Ui.Settle(main);
                }
                // The error is shown once, the source file is not removed, and no SUCCESS line is
                // logged.
                Assert.Single(vBox);
                Assert.True(File.Exists(vSource));
                Assert.DoesNotContain("SUCCESS", main.Activity());
            }
        });

        [Fact]
        public void StartUp_ProcessesOnceAfterTheSavedDelay() => Ui.Run(() =>
        {
            using (TempEnv env = new TempEnv())
            {
                // The saved settings ask to process on startup, with 5 given as the timer value.
                env.Settings(new[] { env.Rule("Show.Name") }, vTimer: 5, vStartup: true);
                env.File(env.Src, "Show.Name.S01E01.mkv");
                frmMain main = Ui.Start();
                Ui.WaitFor(() => File.Exists(env.Dst + "Show.Name.S01E01.mkv"), 10);
                Ui.Settle(main);
                // FilesMoved of exactly 1 shows the startup run processed the file once and did
                // not copy it again.
                Assert.Equal(1, main.FilesMoved);
            }
        });

        /// <summary>
        /// The watched share is the time from Started to Finished divided by
        /// TotalPlayLengthSeconds. 80 of 100 seconds is 80%, which meets a setting of 80, and 79
        /// falls short. With a length of 0, a setting of 10 is never met, while a setting of 0 is
        /// always met.
        /// </summary>
        [Theory]
        [InlineData(80, 80, 100, true)]
        [InlineData(80, 79, 100, false)]
        [InlineData(10, 5, 0, false)]
        [InlineData(0, 5, 0, true)]
        public void WatchedEnough_AtThePercentageSetting(int vSetting, int vWatched, int vLength, bool vEnough) => Ui.Run(() =>
        {
            using (TempEnv env = new TempEnv())
            {
                env.Settings(new AutoCopyItem[0], vPercent: vSetting);
                frmMain main = Ui.Start();
                DateTime vStart = DateTime.Now;
                Assert.Equal(vEnough, main.WatchedEnough(new VLCMetaInfo { Started = vStart, Finished = vStart.AddSeconds(vWatched), TotalPlayLengthSeconds = vLength }));
            }
        });

        /// <summary>Plays vPath to its end as the launcher records it, and waits for frmMain's move timer to process it.</summary>
        private static void Watch(frmMain vMain, string vPath)
        {
            // A two-second length lets a two-second gap between Started and Finished count as a
            // full watch.
            VLCMetaInfo vInfo = new VLCMetaInfo { Filename = vPath, Started = DateTime.Now, TotalPlayLengthSeconds = 2 };
            // The first write has no Finished time, so the window records it as a watch that has
            // only started.
            LaunchVLC.WriteInfo(vInfo);
            // Waiting for the Started history entry makes sure the start is seen before the finish
            // overwrites the same info.
            Ui.WaitFor(() => vMain.History.Any(h => h.FullPath == vPath && h.WatchResult == RW.Started));
            // Finished is set two seconds after Started, matching the whole two-second length.
            vInfo.Finished = vInfo.Started.AddSeconds(2);
            LaunchVLC.WriteInfo(vInfo);
            // Moved turns true in the meta info once the window has dealt with the finished watch,
            // so the helper returns only after that.
            Ui.WaitFor(() => VLCMetaInfo.GetCurrentMetaInfo().Moved);
            Ui.Settle(vMain);
        }

        [Fact]
        public void DeleteAfterWatching_DeletesTheWatchedFileOnce() => Ui.Run(() =>
        {
            using (TempEnv env = new TempEnv())
            {
                // Only the first rule deletes after watching; "Other" is a plain rule, used below
                // to check that a later watch deletes nothing more.
                AutoCopyItem vRule = env.Rule("Show.Name");
                vRule.DeleteAfterWatching = true;
                env.Settings(new[] { vRule, env.Rule("Other") });
                string vFile = env.File(env.Src, "Show.Name.S01E01.mkv");
                string vOther = env.File(env.Src, "Other.S01E01.mkv");
                frmMain main = Ui.Start();
                // A finish met while the tips window is open is processed once it is closed.
                main.Press("tipsToolStripMenuItem");
                // The info already holds a finished two-second watch of the whole two-second
                // length.
                LaunchVLC.WriteInfo(new VLCMetaInfo { Filename = vFile, Started = DateTime.Now.AddSeconds(-2), Finished = DateTime.Now, TotalPlayLengthSeconds = 2 });
                // Two timer ticks with the tips window open must leave the file in place.
                main.Call("tmrMove_Tick", null, EventArgs.Empty);
                main.Call("tmrMove_Tick", null, EventArgs.Empty);
                Assert.True(File.Exists(vFile));
                // Closing the tips window lets the pending finish go ahead, and the watched file
                // is then deleted.
                main.Get<Form>("frmTips").Close();
                Ui.WaitFor(() => !File.Exists(vFile));
                Ui.Settle(main);
                // The same file name is created again; watching the other rule's file must not
                // delete it a second time.
                env.File(env.Src, "Show.Name.S01E01.mkv");
                Watch(main, vOther);
                Assert.True(File.Exists(vFile) && File.Exists(vOther));
            }
        });

        /// <summary>
        /// Each row breaks one rule of the dialog, so exactly one message is expected: a blank
        /// name, a name already in use (in another case than the saved "Alpha"), no keyword, a
        /// missing source or destination, the same folder for both, or linking to a TV show with no
        /// show id.
        /// </summary>
        [Theory]
        [InlineData("", "src", "dst", true, false, "* The Rule Name cannot be blank")]
        [InlineData("alpha", "src", "dst", true, false, "* The Name already exists")]
        [InlineData("New", "src", "dst", false, false, "* You must enter a keyword")]
        [InlineData("New", "missing", "dst", true, false, "* The Source folder does not exist.")]
        [InlineData("New", "src", "missing", true, false, "* The Destination folder does not exist.")]
        [InlineData("New", "src", "src", true, false, "* Your Source and Destination folders cannot be the same.")]
        [InlineData("New", "src", "dst", true, true, "* You have chosen to link this Rule to a TV Show.")]
        public void RuleDialog_Ok_RefusesBadInput(string vName, string vSource, string vDestination, bool vKeyword, bool vTv, string vMessage) => Ui.Run(() =>
        {
            using (TempEnv env = new TempEnv())
            {
                env.Settings(new[] { env.Rule("Alpha") });
                frmMain main = Ui.Start();
                // "src" and "dst" map to the real folders; any other key maps to a folder under
                // the root that is never created.
                Func<string, string> vFolder = k => k == "src" ? env.Src : k == "dst" ? env.Dst : env.Root + "/missing/";
                // Index -1 with status NEW opens the dialog for a new rule.
                frmItem f = new frmItem(main, -1) { Status = "NEW" };
                f.Show();
                f.txtName.Text = vName;
                f.txtSource.Text = vFolder(vSource);
                f.txtDestination.Text = vFolder(vDestination);
                if (vKeyword)
                {
                    f.lstKeyWords.Items.Add("New");
                }
                f.cbDetectTVInfo.Checked = vTv;
                List<string> vBox = Ui.Box("Form Error(s)");
                f.btnOK.PerformClick();
                // The one error box shown must contain the row's message.
                Assert.Contains(vMessage, vBox.Single());
                Assert.True(f.Visible);
                // After a refused OK the dialog stays open and the rule list still holds only the
                // saved rule.
                Assert.Single(main.AutoCopierItems);
            }
        });

        /// <summary>
        /// Removing a keyword takes out only the exact selected entry; the last row checks that
        /// removing "Who" keeps "Whoever".
        /// </summary>
        [Theory]
        [InlineData("Doctor,Who,720p", "Doctor", "Who,720p")]
        [InlineData("Doctor,Who,720p", "Who", "Doctor,720p")]
        [InlineData("Doctor,Who,720p", "720p", "Doctor,Who")]
        [InlineData("Doctor,Who,Whoever", "Who", "Doctor,Whoever")]
        public void RuleDialog_RemoveKeyword_LeavesTheOthers(string vKeywords, string vRemove, string vLeft) => Ui.Run(() =>
        {
            using (TempEnv env = new TempEnv())
            {
                env.Settings(new AutoCopyItem[0]);
                frmMain main = Ui.Start();
                frmItem f = new frmItem(main, 0);
                // The dialog is filled from a rule built in memory in Edit mode, so the saved
                // settings stay empty.
                MainFunctions.PopulateForm(f, env.Rule("Doctor Who", vKeywords), "Edit");
                f.Show();
                f.lstKeyWords.SelectedItem = vRemove;
                f.btnRemove.PerformClick();
                Assert.Equal(vLeft.Split(','), f.lstKeyWords.Items.Cast<string>());
            }
        });

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void RuleDialog_DetectTvInfo_LinksTheSeriesFoundByName(bool vPoster) => Ui.Run(() =>
        {
            using (TempEnv env = new TempEnv())
            {
                JobTests.TvdbSeries(env, vPoster);
                env.Settings(new AutoCopyItem[0]);
                frmMain main = Ui.Start();
                main.Press("toolStripButton1");
                Ui.Settle(main);
                frmItem f = new frmItem(main, -1) { Status = "NEW" };
                f.Show();
                f.txtName.Text = "Time.of.Your.Life";
                f.cbDetectTVInfo.Checked = true;
                // Checking the box looks up the name typed and fills the id box with the id of the
                // series it finds.
                Assert.Equal("12345", f.txtTVDBID.Text);
                // A series without a poster is linked all the same.
                Ui.WaitFor(() => f.pbPoster.Image != null || !vPoster);
            }
        });

        /// <summary>
        /// The rows serve the same version, a newer one and an older one, and each gets its own
        /// message.
        /// </summary>
        [Theory]
        [InlineData("1.0.0.0", "This version is Up-To-Date.")]
        [InlineData("1.0.0.1", "Newer version available.")]
        [InlineData("0.9.0.0", "This version is NEWER than the official release.")]
        public void CheckForUpdate_ComparesWithTheServersVersion(string vServed, string vMessage) => Ui.Run(() =>
        {
            using (TempEnv env = new TempEnv())
            {
                Ui.UpdateServer(vServed);
                env.Settings(new[] { env.Rule("Show.Name") });
                frmMain main = Ui.Start();
                // The box is answered No, so the update is declined and nothing further happens.
                List<string> vBox = Ui.Box(vMessage, DialogResult.No);
                main.Press("checkForUpdateToolStripMenuItem");
                // The single box also ends with the recent changes text that goes with the
                // version.
                Assert.EndsWith("Recent Changes:\n\nFaster copies.", vBox.Single());
            }
        });

        [Fact]
        public void CheckForUpdate_ServerDown_ShowsOnlyTheError() => Ui.Run(() =>
        {
            using (TempEnv env = new TempEnv())
            {
                env.Settings(new[] { env.Rule("Show.Name") });
                frmMain main = Ui.Start();
                // Port 0 lets the system choose a free port; the listener is stopped at once, so
                // the proxy points at a closed port and the version request fails to connect.
                TcpListener vClosed = new TcpListener(IPAddress.Loopback, 0);
                vClosed.Start();
                WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", ((IPEndPoint)vClosed.LocalEndpoint).Port);
                vClosed.Stop();
                List<string> vBox = Ui.Box("Error getting version info from the internet.");
                main.Press("checkForUpdateToolStripMenuItem");
                // Only the error box appears, with no version message after it.
                Assert.Single(vBox);
            }
        });

        /// <summary>
        /// The rows close the window with nothing running, during a copy, and during the search
        /// before a copy. Closing is done either through the window or through File &gt; Exit, and
        /// also while only the contents search thread is running.
        /// </summary>
        [Theory]
        [InlineData(null, false, DialogResult.No, "Are you sure you want to close AutoCopier?")]
        [InlineData("processRuleToolStripMenuItem", false, DialogResult.No, "Are you sure you want to close AutoCopier, and CANCEL the current operation(s)?")]
        [InlineData("processRuleToolStripMenuItem", false, DialogResult.Yes, "Are you sure you want to close AutoCopier, and CANCEL the current operation(s)?")]
        [InlineData("processRuleToolStripMenuItem", false, DialogResult.Yes, null)] // File > Exit, which asks nothing
        [InlineData("processRuleToolStripMenuItem", true, DialogResult.Yes, "Are you sure you want to close AutoCopier, and CANCEL the current operation(s)?")]
        [InlineData("processRuleToolStripMenuItem", true, DialogResult.Yes, null)]
        [InlineData("tsbProcessNow", false, DialogResult.Yes, null)]
        [InlineData("SetContentsView", false, DialogResult.Yes, null)]
        public void Close_DuringACopy_NoKeepsItGoingAndYesCancelsItThenQuits(string vRun, bool vInSearch, DialogResult vAnswer, string vQuestion) => Ui.Run(() =>
        {
            using (TempEnv env = new TempEnv())
            {
                env.Settings(new[] { env.Rule("Show.Name") });
                env.File(env.Src, "Show.Name.S01E01.mkv");
                env.File(env.Src, "Show.Name.S01E02.mkv");
                frmMain main = Ui.Start();
                // The settings file is removed so that the last assertion shows quitting writes
                // the settings again.
                File.Delete(MainFunctions.GetSettingsFullPath());
                bool vInside = false;
                if (vRun == "SetContentsView")
                {
                    // The contents search, on its own thread, is held inside the source folder until Quit aborts it.
                    main.OnWorkerThreadChange += c => { vInside = true; while (true) { } };
                    main.Call(vRun);
                    Ui.WaitFor(() => vInside);
                }
                // The worker thread is captured before closing, to check later that it ended and
                // that no new one replaced it.
                Thread vContentsSearch = main.CurrentWorkerThread;
                // Rows with no question watch for a box titled "AutoCopier" instead, and expect
                // none to appear.
                List<string> vBox = Ui.Box(vQuestion ?? "AutoCopier", vAnswer);
                bool vClosed = false;
                // vClosed stops repeated progress reports from closing the window more than once.
                Action vClose = () => { vClosed = true; if (vQuestion == null) main.Press("ExitToolStripMenuItem"); else main.Close(); };
                if (vInSearch)
                {
                    // Runs at the search's first pumping of the messages, before anything is copied.
                    main.BeginInvoke(vClose);
                }
                else if (vRun != null)
                {
                    // The window is closed from inside the copy, as the copy's own pumping of the messages does.
                    main.Get<CustomFileCopier>("copier").OnProgressChanged += (double p, ref bool c, long b, long t, float r) => { if (!vClosed) vClose(); };
                }
                // When the contents search is already held, no run is started and the window is
                // closed straight away.
                if (vRun != null && !vInside)
                {
                    main.Press(vRun);
                }
                else
                {
                    vClose();
                }
                // The main loop's idle, which the tests' pumping (DoEvents) does not raise.
                Application.RaiseIdle(EventArgs.Empty);
                // An aborted search ends with no box.
                Ui.WaitFor(() => !vContentsSearch.IsAlive);
                // Exactly one confirmation box appears for the rows that ask, and none for the
                // rows that close without asking.
                Assert.Equal(vQuestion == null ? 0 : 1, vBox.Count);
                // Yes stops the whole run: neither the file being copied nor the next one is left in the destination.
                int vCopied = vRun != null && vAnswer == DialogResult.No ? 2 : 0;
                // Answering Yes disposes the main window.
                Assert.Equal((vAnswer == DialogResult.Yes, vCopied, 2 - vCopied), (main.IsDisposed, Directory.GetFiles(env.Dst).Length, Directory.GetFiles(env.Src).Length));
                // Whenever the program quits, the settings file exists again.
                Assert.True(vAnswer == DialogResult.No || File.Exists(MainFunctions.GetSettingsFullPath()));
                // A run cancelled to quit starts no new contents search.
                Assert.Same(vContentsSearch, main.CurrentWorkerThread);
            }
        });
    }
}
