/*
 * Builds the main form's contents list from the media files a rule matches, naming rows from
 * TheTVDB episode data when enabled and colouring them from the watch history, and handles the
 * list's play, watched, rename and maintenance commands. doRecursiveSearch fills the shared
 * FilesToShow list through RecursiveSearch, and ShowFiles and ShowRecentlyAdded turn FilesToShow
 * or RecentlyAdded into rows, naming each through GetNameFromFilename. Episode details are read
 * only from series already held by tvManager. Commands that change history save settings and then
 * call SetContentsView, which picks the list to rebuild. Update checks fetch a version string over
 * HTTP and compare it with the running assembly's version.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using System.Text;
using System.Linq;
using System.Net;
using VLCLauncher;
using DrumTutor.Common;
using TvdbLib.Data.Banner;

namespace AutoCopier
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Collects a rule's matching files into FilesToShow by searching the folders that
        /// ShowContentsOf names, then calls raiseWorkerThreadComplete. The comparison ignores case,
        /// so "both" and "Source" work as well. Any other value searches nothing, but completion is
        /// still raised.
        /// </summary>
        private void doRecursiveSearch(AutoCopyItem vRule)
        {
            // Passed by ref into both searches, so the count keeps climbing across source and
            // destination. For example, 3 source matches make the first destination match report
            // 3.
            int count = 0;
            if (((vRule.ShowContentsOf.ToUpper() == "BOTH")
                        || (vRule.ShowContentsOf.ToUpper() == "SOURCE")))
            {
                // vCountOnly is false, so each match is stored and not just counted. FilesToShow
                // is not cleared in this method, so entries already in it stay ahead of the new
                // ones.
                this.RecursiveSearch(vRule.SourceLocation, ref FilesToShow, FileFunctions.MediaFileTypes, frmSettings.chkUseLogFile.Checked, vRule, frmSettings.chkCaseSensitive.Checked, ref progressBar1, false, ref count);
            }

            if (((vRule.ShowContentsOf.ToUpper() == "BOTH")
                        || (vRule.ShowContentsOf.ToUpper() == "DESTINATION")))
            {
                this.RecursiveSearch(vRule.DestinationLocation, ref FilesToShow, FileFunctions.MediaFileTypes, frmSettings.chkUseLogFile.Checked, vRule, frmSettings.chkCaseSensitive.Checked, ref progressBar1, false, ref count);
            }            

            // Reached whatever ShowContentsOf holds. RecursiveSearch catches its own errors, so a
            // failing folder does not stop completion from being raised.
            raiseWorkerThreadComplete();
        }
        /// <summary>
        /// Rebuilds lstRuleContents from FilesToShow with a File column and a Played column. Each
        /// row starts in the skin's normal colours and switches to the watched colours when a
        /// Finished history entry exists. The watching colours then override both for the file now
        /// playing. Played shows the history entry's played time, or stays blank when that time is
        /// not positive.
        /// </summary>
        public void ShowFiles()
        {
            // Read once before the loop, so every row is judged against the same snapshot of the
            // current play state.
            VLCMetaInfo m = VLCMetaInfo.GetCurrentMetaInfo();
            this.lblRuleCount.Text = AutoCopierItems.Count.ToString();
            lstRuleContents.Items.Clear();
            lstRuleContents.Columns.Clear();
            // The File column width comes from contentsColumn0Width, while Played is fixed at 75.
            lstRuleContents.Columns.Add("File", "File", contentsColumn0Width);
            lstRuleContents.Columns.Add("Played", "Played", 75);
            
            string[] values = new string[2];
            HistoryItem existing = new HistoryItem();
            for (int i = 0; i < FilesToShow.Count; i++)
            {
                // Null slots are skipped, so lblContentCount can end up lower than
                // FilesToShow.Count.
                if (FilesToShow[i] != null)
                {
                    FoundFile f = (FoundFile)FilesToShow[i];
                    // false leaves out the series title, so rows show only the episode label.
                    // ShowRecentlyAdded passes true instead.
                    values[0] = GetNameFromFilename(f.FullPath,false);
                    values[1] = string.Empty;
                    Color rowBackground = skin.ColourNormalRowBackground;
                    Color rowText = skin.ColourNormalRowText;
                    // The first lookup asks only for a Finished entry. When that fails, the else
                    // branch fetches whatever entry the path has, so its played time can still be
                    // shown.
                    existing = FindHistoryEntry(f.FullPath, HistoryItem.ResultWatch.Finished);
                    if ((existing.WatchResult == HistoryItem.ResultWatch.Finished))
                    {
                        rowText = skin.ColourWatchedFront;
                        rowBackground = skin.ColourWatchedBack;
                    }
                    else
                    {
                        existing = FindHistoryEntry(f.FullPath);
                    }
                    // The current-play check runs after the watched colouring, so a playing file
                    // always shows the "watching" colours even if already finished.
                    if (currentlyWatchingPath == f.FullPath) // We are currently playing this file so colour it appropriately
                    {
                        rowText = skin.ColourWatchingFront;
                        rowBackground = skin.ColourWatchingBack;
                    }
                    else if (m.Finished == VLCMetaInfo.nullDate)
                    {
                        // With no finish time recorded, a file counts as playing only between its
                        // start and start plus its total length, and only if the path matches.
                        if (DateTime.Now < m.Started.AddSeconds(m.TotalPlayLengthSeconds) && DateTime.Now > m.Started && f.FullPath == m.Filename)
                        {
                            rowText = skin.ColourWatchingFront;
                            rowBackground = skin.ColourWatchingBack;
                        }
                    }

                    // Seconds are shown as hh:mm:ss; for example 3725 gives 01:02:05.
                    if (existing.PlayedTimeSeconds > 0)
                    {
                        values[1] = String.Format("{0:00}:{1:00}:{2:00}", (existing.PlayedTimeSeconds / 3600), (existing.PlayedTimeSeconds / 60) % 60, (existing.PlayedTimeSeconds % 60));
                    }
                    
                    // ToolTipText keeps the full path. The play, mark, rename and open-folder
                    // commands all read the path back from it, since the visible name may be an
                    // episode title.
                    ListViewItem item = new ListViewItem(values);
                    item.ToolTipText = f.FullPath;
                    item.BackColor = rowBackground;
                    item.ForeColor = rowText;
                    lstRuleContents.Items.Add(item);
                }
            }
            // Counts the rows actually added, not the FilesToShow entries.
            lblContentCount.Text = lstRuleContents.Items.Count.ToString();
        }
        /// <summary>
        /// Returns the text shown for a file. With TVDB off, it is TVDetector's Filename for the
        /// bare name. With TVDB on, it is an SxxEyy label with the episode title, a placeholder
        /// label when the episode isn't found, or "(Unknown)" plus the path when no numbers can be
        /// read. vShowTitle prefixes the detected series title. For example, season "5", episode
        /// "8" and title "Pilot" give "S05E08 - Pilot".
        /// </summary>
        private string GetNameFromFilename(string vFullPath, bool vShowTitle)
        {
            // Only the file-name part is parsed, so folder names never affect detection.
            TVFileInfo i = TVDetector.Extract(System.IO.Path.GetFileName(vFullPath));
            if (frmSettings.cbUseTVDB.Checked)
            {
                // The first pass runs on the name as is; only when no season is found is it
                // retried with spaces swapped for dots.
                if ((i.Season == string.Empty)) //attempt to find with a . replacement so we can find "time.of.your.life.s05e08.720p.hdtv.x264-ctu.mkv"                    
                {
                    i = TVDetector.Extract(System.IO.Path.GetFileName(vFullPath).Replace(" ", "."));
                }

                // The check near the end relies on this exact text to tell that no season and
                // episode numbers were found.
                string name = "(Unknown)";
                string title = string.Empty;
                string description = string.Empty;
                float rating = 0.0F;
                DateTime firstAired = VLCMetaInfo.nullDate;
                // The rule that owns the path supplies the TVDBId used for the episode lookup.
                AutoCopyItem foundRule = FindRule(vFullPath);

                // The "0" prefix lets an empty Season or Episode parse as 0 rather than throw, so
                // files without both numbers skip the TVDB lookup.
                if (
                      (int.Parse("0" + i.Season) > 0)
                        && (int.Parse("0" + i.Episode) > 0)
                   )
                {
                    // This placeholder stays as the name unless a matching episode is found in the
                    // selected series below.
                    name = String.Format("S{0}E{1} - (Unknown - wrong Season / Epidode label)",int.Parse("0" + i.Season).ToString("D2"), int.Parse("0" + i.Episode).ToString("D2"));
                    if (vShowTitle)
                    {
                        name = i.Title + " " + name;
                    }
                    // An empty title coming back means no loaded series held this episode, even
                    // after the one reload inside GetEpisodeDetails. In that case the placeholder
                    // name set above is kept.
                    GetEpisodeDetails(foundRule.TVDBId, int.Parse("0" + i.Season), int.Parse("0" + i.Episode), out  title, out description, out  rating, out firstAired);
                    // Only the banner's InitialImage is cleared; no banner image is set in this
                    // method.
                    pbBanner.InitialImage = null;

                    // Episode names come from the rule's own series (its TVDBId, looked up above),
                    // whichever series is selected.
                    if (title != string.Empty)
                    {
                        // D2 pads each number to two digits, so season 5 episode 8 becomes S05E08.
                        // Numbers of 100 or more print in full.
                        name = String.Format("S{0}E{1} - {2}", int.Parse("0" + i.Season).ToString("D2"),int.Parse("0" + i.Episode).ToString("D2") , title);
                        if (vShowTitle)
                        {
                            name = i.Title + " " + name;
                        }
                    }
                }
                // Only a file that never yielded season and episode numbers keeps "(Unknown)"; the
                // full path is added so such rows can still be told apart.
                if (name == "(Unknown)")
                {
                    name = name + " " + vFullPath;
                }
                return name;
            }
            else
            {
              // This path does no TVDB lookup and no season or episode formatting.
              return i.Filename;
            }
        }
        /// <summary>
        /// Finds the AutoCopierItems entry whose Name matches the single selected row in lstRules.
        /// When several rules share a name, ignoring case, the first one in list order wins.
        /// </summary>
        public AutoCopyItem GetSelectedRule()
        {
            AutoCopyItem selRule = new AutoCopyItem();
            string name = string.Empty;
            for (int i = 0; i < AutoCopierItems.Count; i++)
            {
                name = ((AutoCopyItem)AutoCopierItems[i]).Name.ToString();
                // Names are compared ignoring case; when no single row is selected, an empty new
                // rule is returned, not null.
                if ((lstRules.SelectedItems.Count == 1) && name.ToUpper() == lstRules.SelectedItems[0].Text.ToUpper())
                {
                    selRule = (AutoCopyItem)AutoCopierItems[i];
                    break;
                }
            }
            return selRule;
        }
        /// <summary>
        /// All three radio handlers rebuild the list the same way; SetContentsView decides what to
        /// show.
        /// </summary>
        private void rbContentsSource_CheckedChanged(object sender, System.EventArgs e)
        {
            SetContentsView();
        }
        private void rbContentsDestination_CheckedChanged(object sender, System.EventArgs e)
        {
            SetContentsView();
        }
        private void rbContentsBoth_CheckedChanged(object sender, System.EventArgs e)
        {
            SetContentsView();
        }
        /// <summary>
        /// Minimises the form and opens vPath on a new thread named "Play Media", stored in
        /// CurrentPlayThread and replaced on each play. Nothing happens unless exactly one row is
        /// selected and the path is non-empty.
        /// </summary>
        private void playSelectedFile(string vPath)
        {
            // The player is started on its own thread so the form isn't held while Process.Start
            // opens the file's associated program.
            if ((lstRuleContents.SelectedItems.Count == 1) && (vPath != string.Empty))
            {
                WindowState = FormWindowState.Minimized;
                // The lambda captures vPath, so the thread opens the path passed in even if the
                // selection changes afterwards.
                CurrentPlayThread = new Thread(() =>   playMediaFile(vPath));
                CurrentPlayThread.Name = "Play Media";
                CurrentPlayThread.Start();
            }
        }
        /// <summary>
        /// Opens the path with the shell's associated program. It returns once the process is
        /// started and doesn't wait for playback. The random-play commands call it directly, so
        /// they run on the UI thread and don't minimise the form.
        /// </summary>
        private void playMediaFile(string vPath)
        {
            System.Diagnostics.Process.Start(vPath);
        }
        /// <summary>
        /// Passes the first selected row's full path, taken from its tooltip. playSelectedFile then
        /// still requires exactly one selected row.
        /// </summary>
        private void lstRuleContents_DoubleClick(object sender, System.EventArgs e)
        {
            if (lstRuleContents.SelectedItems.Count > 0)
            {
                this.playSelectedFile(lstRuleContents.SelectedItems[0].ToolTipText);
            }
        }
        /// <summary>
        /// Walks vPath depth first. Each file whose name passes the rule's comma-separated keywords
        /// and the allowed file types increments vCount and, unless vCountOnly is set, appends a
        /// FoundFile to rOutput. Subfolders recurse with the same ref arguments, so rOutput and
        /// vCount build up across the whole tree. When the rule detects TV info, season and episode
        /// numbers are parsed from the name, and SeasonSubFolder can point the destination at a
        /// "Season N" folder.
        /// </summary>
        public void RecursiveSearch(string vPath, ref ArrayList rOutput, ArrayList vFileTypes, bool vWriteToLog, AutoCopyItem vRule, bool vCheckCase, ref ProgressBar vProgressBar, bool vCountOnly, ref int vCount)
        {
            // An empty path means the rule has no location for this side, so nothing is searched
            // and vCount is left unchanged.
            if (vPath == string.Empty)
            {
                return;
            }
            string item = string.Empty;
            DirectoryInfo myDir = new DirectoryInfo(vPath);

            try
            {
                // An error while listing or handling an entry goes to the catch at the end of this
                // folder's try, which shows a box and ends this folder's walk. Each subfolder has
                // its own try, so the parent folder's loop carries on with its next entry.
                foreach (FileSystemInfo i in myDir.GetFileSystemInfos())
                {
                    // Every level checks this before each entry, so after a cancel each open
                    // folder stops at its next entry and the whole walk unwinds.
                    if (cancelCurrentCopy)
                    {
                        break;
                    }
                    // Any folder is searched, whatever other attributes (hidden, read-only...) it
                    // has.
                    if ((i.Attributes & FileAttributes.Directory) == FileAttributes.Directory)
                    {
                        // Keeps the form responsive during a long walk; it also lets UI events,
                        // including a cancel, run in the middle of the search. On the contents
                        // search's own thread the window's loop pumps them instead.
                        if (!this.InvokeRequired)
                            Application.DoEvents();
                        RecursiveSearch(i.FullName.ToString(), ref rOutput, vFileTypes, vWriteToLog, vRule, vCheckCase, ref vProgressBar, vCountOnly, ref vCount);
                    }
                    else
                    {
                        string[] Keywords;
                        // A rule with no keywords splits into one empty keyword; what matches then
                        // is up to FindInKeywords.
                        Keywords = vRule.Keywords.Split(",".ToCharArray());
                        // item keeps the last name looked at, so the error message at the end can
                        // say which entry was being handled.
                        item = i.Name;
                        // Keywords are tested first; the file type is checked only for names that
                        // pass them.
                        if (FindInKeywords(Keywords, i.Name, vCheckCase) &&
                          FileFunctions.FileTypeOK(i.Name, vFileTypes))
                        {
                            try
                            {
                                // The count is passed before it is incremented, so the first match
                                // reports 0.
                                raiseWorkerThreadChange(vCount);
                            }
                            catch (ThreadAbortException)
                            {
                                // Quit aborts the search; that is not an error to report.
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            }
                              // The count goes up even when vCountOnly is set, so a count-only
                              // walk still returns the number of matches in vCount.
                              vCount += 1;
                            if (!vCountOnly)
                            {
                                FoundFile ff = new FoundFile();
                                ff.Filename = i.Name;
                                ff.FullPath = i.FullName;
                                ff.AutoCopyItemName = vRule.Name.ToString();
                                ff.SourceLocation = vRule.SourceLocation;
                                ff.DestinationLocation = vRule.DestinationLocation;
                                ff.CopyOnly = vRule.CopyOnly;
                                if (vRule.DetectTVInfo)
                                {
                                    ff.TVFileInfo = TVDetector.Extract(i.Name);
                                    if ((ff.TVFileInfo.Season == string.Empty)) //attempt to extract info with a . replacement so we can detect "time.of.your.life.s05e08.720p.hdtv.x264-ctu.mkv"
                                    {
                                        ff.TVFileInfo = TVDetector.Extract(i.Name.Replace(" ", "."));
                                    }
                                    
                                    //Do sub folder creation
                                    if (vRule.SeasonSubFolder && ff.FullPath != string.Empty && ff.TVFileInfo.Season != string.Empty)
                                    {
                                        // DestinationLocation is expected to end in a folder
                                        // separator; without one, "Season N" is joined straight
                                        // onto the last folder name.
                                        if (Directory.Exists(ff.DestinationLocation + "Season " + ff.TVFileInfo.Season + "\\"))
                                        {//already exists
                                            // With destination "D:\TV\" and season "5", this gives
                                            // "D:\TV\Season 5\". The season text is used as
                                            // TVDetector returned it, so "05" would lead to a
                                            // separate "Season 05" folder.
                                            ff.DestinationLocation = ff.DestinationLocation + "Season " + ff.TVFileInfo.Season + "\\";
                                        }
                                        else
                                        {//doesn't exist so create it and set destination location
                                            // The folder is created during the search, for any
                                            // match with a season. A file with a season but no
                                            // episode still creates it, even though that file is
                                            // left out of the list below.
                                            Directory.CreateDirectory(ff.DestinationLocation + "Season " + ff.TVFileInfo.Season + "\\");
                                            ff.DestinationLocation = ff.DestinationLocation + "Season " + ff.TVFileInfo.Season + "\\";
                                        }
                                    }
                                }

                                // With TV detection on, only files with both a season and an
                                // episode are listed; with it off, every match is listed.
                                if (((vRule.DetectTVInfo) && (ff.TVFileInfo.Season!=string.Empty) && (ff.TVFileInfo.Episode != string.Empty))
                                    ||
                                    (!vRule.DetectTVInfo))
                                {
                                    rOutput.Add(ff);
                                }
                                // Yields to UI events after every stored match as well as at each
                                // folder.
                                if (!this.InvokeRequired)
                                    Application.DoEvents();
                            }
                        }
                    }
                }
            }
            catch (ThreadAbortException)
            {
                // Quit aborts the search; that is not an error to report.
            }
            catch (Exception ex)
            {
                // A failure here ends only this folder's listing. Matches already added stay in
                // rOutput.
                MessageBox.Show("Error Searching files (" + item + "): " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        /// <summary>
        /// Plays a random row's path straight through playMediaFile, whether or not it has been
        /// watched. An empty list does nothing.
        /// </summary>
        private void playRandom()
        {
            if (lstRuleContents.Items.Count > 0)
            {
                // The upper bound passed is Count, so RandomNumber has to leave it out for the
                // index to stay in range.
                int rnd = Numeric.RandomNumber(0, lstRuleContents.Items.Count);
                playMediaFile(lstRuleContents.Items[rnd].ToolTipText);
            }
        }
        /// <summary>
        /// Starts from a random row and steps through the list, wrapping around, until a row
        /// without a Finished history entry is found, then plays it. If every row is watched, a
        /// message says so instead.
        /// </summary>
        private void playRandomUnwatched()
        {
            int rnd = 0;
            if (lstRuleContents.Items.Count > 0)
            {
                // check counts down from Count, so the first index tried is start itself: (start +
                // Count) % Count equals start.
                int check = lstRuleContents.Items.Count;
                HistoryItem watched = new HistoryItem();
                watched.WatchResult = HistoryItem.ResultWatch.Finished;
                int start = Numeric.RandomNumber(0, lstRuleContents.Items.Count);
                // Starts as Finished so the loop body runs at least once.
                while (watched.WatchResult == HistoryItem.ResultWatch.Finished)
                {
                    // Each item is tried once, going on from a random one, so an unwatched item
                    // is always found when there is one.
                    rnd = (start + check) % lstRuleContents.Items.Count;
                    watched = this.FindHistoryEntry(lstRuleContents.Items[rnd].ToolTipText, HistoryItem.ResultWatch.Finished);
                    // Counting down walks the list backwards. With 4 rows and start 2, the indices
                    // tried are 2, 1, 0 and 3. The break comes after the last index has been
                    // looked up, so its result is still checked below.
                    check--;
                    if (check == 0)
                    {
                        break;  //tried as many times as there are items so exit
                    }
                }
                // A row is played only if the last lookup found no Finished entry; otherwise every
                // row had been watched.
                if (watched.WatchResult != HistoryItem.ResultWatch.Finished)
                {
                    playMediaFile(lstRuleContents.Items[rnd].ToolTipText);
                }
                else
                {
                    MessageBox.Show("There are no unwatched items to play...", "No Unwatched Items Left", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
        private void playRandomToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.playRandom();
        }
        private void playRandomUnwatchedToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.playRandomUnwatched();
        }
        /// <summary>
        /// Enables one of the two mark commands, depending on whether the first selected row has
        /// Finished history. It then fills the title, description, rating and first-aired labels
        /// and the season banner from the episode data. Only the first selected row is consulted,
        /// even when several are selected.
        /// </summary>
        private void lstRuleContents_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (lstRuleContents.SelectedItems.Count > 0)
            {
                HistoryItem watched = FindHistoryEntry(lstRuleContents.SelectedItems[0].ToolTipText, HistoryItem.ResultWatch.Finished);
                if (watched.WatchResult == HistoryItem.ResultWatch.Finished)
                {
                    this.markAsWatchedToolStripMenuItem.Enabled = false;
                    this.markAsUnWatchedToolStripMenuItem.Enabled = true;
                }
                else
                {
                    this.markAsWatchedToolStripMenuItem.Enabled = true;
                    this.markAsUnWatchedToolStripMenuItem.Enabled = false;
                }

                //Update Banner / Description etc.
                TVFileInfo info = TVDetector.Extract(Path.GetFileName(lstRuleContents.SelectedItems[0].ToolTipText.ToString()));
                if ((info.Season == string.Empty)) //attempt to extract info with a . replacement so we can detect "time.of.your.life.s05e08.720p.hdtv.x264-ctu.mkv"
                {
                    info = TVDetector.Extract(Path.GetFileName(lstRuleContents.SelectedItems[0].ToolTipText.ToString()).Replace(" ", "."));
                }
                // These "(Unknown)" defaults are shown only when the lookup below is skipped. A
                // lookup that finds nothing replaces them with empty strings and the null date.
                string title = "(Unknown)";
                string description = "(Unknown)";
                float rating = 0.0F;
                DateTime firstAired = VLCMetaInfo.nullDate;
                AutoCopyItem foundRule = FindRule(lstRuleContents.SelectedItems[0].ToolTipText);
                // The TVDB setting is tested together with the numbers, so detection runs even
                // when TVDB use is off.
                if ((int.Parse("0" + info.Season) > 0) && (int.Parse("0" + info.Episode) > 0) && frmSettings.cbUseTVDB.Checked)
                {
                    GetEpisodeDetails(foundRule.TVDBId, int.Parse("0" + info.Season), int.Parse("0" + info.Episode), out  title, out description, out  rating, out firstAired);
                    pbBanner.InitialImage = null;
                   
                    // Only the first banner matching the season is used for each loaded series
                    // with this id.
                    foreach (TvdbLib.Data.TvdbSeries b in tvManager.LoadedSeries)
                    {
                        if (b.Id==foundRule.TVDBId)
                        {
                            foreach (TvdbSeasonBanner d in b.SeasonBanners)
                            {
                                if (d.Season == int.Parse("0" + info.Season))
                                {
                                    SetBannerImage(d);
                                    break;
                                }
                            }
                        }
                    }

                }
                this.lblContentsTitle.Text = title;
                this.rbContentsDescription.Text = description;
                // A zero rating formats as an empty string with "#.#", so the label reads " / 10".
                this.lblRating.Text = rating.ToString("#.#") + " / 10";
                // When nothing was found, firstAired holds VLCMetaInfo.nullDate, and that date is
                // what gets shown.
                this.lblFirstAired.Text = firstAired.ToShortDateString();

            }
        }

        /// <summary>
        /// Results come only from series in tvManager.LoadedSeries. A zero or negative id is never
        /// reloaded, so a rule with no TVDB id just gets empty details. After a reload, the second
        /// lookup's values are returned whether or not it finds the episode.
        /// </summary>
        internal void GetEpisodeDetails(int vTVDBId, int vSeason, int vEpisode, out string vTitle, out string vDescription, out float vRating, out DateTime vFirstAired)
        {
            getEpisodeDetails(vTVDBId, vSeason, vEpisode, out vTitle, out vDescription, out vRating, out vFirstAired);
            // An empty title with a positive id is taken to mean the series data isn't loaded yet;
            // it is reloaded once and looked up again, with no further retry.
            if ((vTitle.Trim() == string.Empty) && (vTVDBId > 0))//The TVDB fields are not loaded correctly yet so lets reload them
            {
                this.tvManager.LoadSeries(vTVDBId, true, true, true, true);
                 getEpisodeDetails(vTVDBId, vSeason, vEpisode, out vTitle, out vDescription, out vRating, out vFirstAired);
            }        
        }
        /// <summary>
        /// Scans each loaded series whose Id matches and takes the first episode with matching
        /// season and episode numbers. It copies that episode's overview, name, rating (cast to
        /// float) and first-aired date.
        /// </summary>
        private void getEpisodeDetails(int vTVDBId, int vSeason, int vEpisode, out string vTitle, out string vDescription, out float vRating, out DateTime vFirstAired)
        {

            foreach (TvdbLib.Data.TvdbSeries b in tvManager.LoadedSeries)
            {
                if (b.Id == vTVDBId)
                {
                    foreach (TvdbLib.Data.TvdbEpisode e in b.Episodes)
                    {
                        if ((vSeason == e.SeasonNumber) && (vEpisode == e.EpisodeNumber))
                        {
                            //Set deatils
                            vDescription = e.Overview;
                            vTitle = e.EpisodeName;
                            vRating = (float)e.Rating;
                            vFirstAired = e.FirstAired;
                            return;
                        }

                    }
                }
            }
            // These defaults run only when no loaded series holds this season and episode; callers
            // treat an empty title as "not found".
            vDescription = string.Empty;
            vTitle = string.Empty;
            vRating = 0.0F;
            vFirstAired = VLCMetaInfo.nullDate;
        }
        private void editToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.LoadRuleToForm();
        }
        private void checkFilesToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.doFileCheck();
        }
        /// <summary>
        /// Adds a Finished history entry for the first selected row, then rebuilds the list so the
        /// row's colours and the mark commands reflect it. SetHistoryWatched saves the settings
        /// itself.
        /// </summary>
        private void markAsWatchedToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (lstRuleContents.SelectedItems.Count > 0)
                {
                    this.SetHistoryWatched(lstRuleContents.SelectedItems[0].ToolTipText);
                    SetContentsView();

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error marking entry as Watched: " + lstRuleContents.SelectedItems[0].ToolTipText + "\n\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        /// <summary>
        /// Removes the first selected row's history entries looked up with the Finished result,
        /// saves, then rebuilds the list.
        /// </summary>
        private void markAsUnWatchedToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (lstRuleContents.SelectedItems.Count > 0)
                {
                    this.RemoveHistory(lstRuleContents.SelectedItems[0].ToolTipText, HistoryItem.ResultWatch.Finished);
                    SaveSettings();
                    SetContentsView();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error marking entry as Unwatched: " + lstRuleContents.SelectedItems[0].ToolTipText + "\n\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        private void RemoveHistory(string vPath, HistoryItem.ResultWatch vWatchResult)
        {
            // Each pass removes one matching entry; the loop depends on FindHistoryEntry returning
            // an entry with a non-empty FullPath while any remain, or it never ends.
            while (this.CountHistoryEntries(vPath, vWatchResult) > 0)
            {
                HistoryItem hi = this.FindHistoryEntry(vPath, vWatchResult);
                if (hi.FullPath != string.Empty)
                {
                    this.History.Remove(hi);
                }
            }
        }
        /// <summary>
        /// Records a Finished entry under LastRuleSelected, carrying over the played time from the
        /// path's existing entry. SaveSettings runs on every call, including once per row in
        /// SetAllWatched.
        /// </summary>
        private void SetHistoryWatched(string vPath)
        {
            HistoryItem existing = FindHistoryEntry(vPath);
            int playedTimeSeconds = existing.PlayedTimeSeconds;
            // A zero played time is swapped for nullSeconds so the Finished entry still records a
            // time.
            if (playedTimeSeconds == 0)
            {
                playedTimeSeconds = nullSeconds;
            }
            AddHistory(this.LastRuleSelected, vPath, DateTime.Now, playedTimeSeconds, HistoryItem.HistoryAction.WatchedMedia, HistoryItem.ResultWatch.Finished);
            SaveSettings();
        }
        private void markAllWatchedToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                SetAllWatched();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error Setting all entries to Watched: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        /// <summary>
        /// Shows the working panel, marks each listed row watched by its path, saves once more,
        /// hides the panel and rebuilds the list. Refresh paints the panel before the loop, because
        /// the loop itself doesn't pump messages.
        /// </summary>
        private void SetAllWatched()
        {
            
            showWorking(true,CopyState.None);
            pnlWorking.Refresh();
            for (int i = 0; i < lstRuleContents.Items.Count; i++)
            {
                lblWorkingDetails.Text = "Marking as Watched: " + lstRuleContents.Items[i].ToolTipText;
                SetHistoryWatched(lstRuleContents.Items[i].ToolTipText);
            }
            SaveSettings();
            showWorking(false, CopyState.None);
            SetContentsView();
        }
        private void markAllUnwatchedToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                SetAllUnwatched();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error Setting all entries to Unatched: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        /// <summary>
        /// Same flow as SetAllWatched, but it removes each row's Finished entries. Settings are
        /// saved once after the loop, because RemoveHistory doesn't save.
        /// </summary>
        private void SetAllUnwatched()
        {
            showWorking(true,CopyState.None);

            for (int i = 0; i < lstRuleContents.Items.Count; i++)
            {
                this.lblWorkingDetails.Text = "Marking as Unwatched: " + lstRuleContents.Items[i].ToolTipText;
                RemoveHistory(lstRuleContents.Items[i].ToolTipText, HistoryItem.ResultWatch.Finished);
            }
            SaveSettings();
            showWorking(false, CopyState.None);
            SetContentsView();
        }
        /// <summary>
        /// Opens Explorer with the first selected file highlighted; the "/select," switch takes the
        /// file's full path.
        /// </summary>
        private void openFolderLocationToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            string argument = "/select, " + lstRuleContents.SelectedItems[0].ToolTipText;
            System.Diagnostics.Process.Start("explorer.exe", argument);
        }
        /// <summary>
        /// Asks for a new name, prefilled with the current file name, and moves the file within its
        /// own folder. An empty reply, which InputBox also returns on Cancel, changes nothing. The
        /// list is rebuilt even when the move fails.
        /// </summary>
        private void renameToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            string newFilename = Microsoft.VisualBasic.Interaction.InputBox("Enter the new Filename: ", "Rename File", Path.GetFileName(this.lstRuleContents.SelectedItems[0].ToolTipText.ToString()),-1,-1);
            if (newFilename!=string.Empty)
            {
                try
                {
                    File.Move(lstRuleContents.SelectedItems[0].ToolTipText, Path.GetDirectoryName(this.lstRuleContents.SelectedItems[0].ToolTipText.ToString()) + "\\" + newFilename);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error renaming file: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                this.SetContentsView();
            }
        }

        private void saveSettingsBackupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The date in the name means a second backup on the same day replaces the first.
            string filename = "SettingsBAK " + DateTime.Now.ToString("yyyy-MM-dd") + ".xml";
            SaveSettings("\\" + filename);
            MessageBox.Show("Settings Backed up to " + filename, "Settings Saved", MessageBoxButtons.OK, MessageBoxIcon.Information);

        }

        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenTheTVDBURL();
        }
        /// <summary>
        /// Opens TheTVDB's site in the default browser through the shell.
        /// </summary>
        public void OpenTheTVDBURL()
        {
            System.Diagnostics.Process.Start("http://www.TheTVDB.com");
        }

        /// <summary>
        /// Dots in the rule name are shown as commas only in the question. The history cleared
        /// belongs to GetSelectedRule(), which is a new empty rule when no single rule is selected.
        /// </summary>
        private void clearHistoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to clear ALL History for " + LastRuleSelected.ToString().Replace(".",",") + "?", "Clear History", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                ClearHistoryRule(GetSelectedRule());
                this.SetContentsView();
                SaveSettings();
            }
        }
        private void playToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (lstRuleContents.SelectedItems.Count > 0)
            {
                this.playSelectedFile(lstRuleContents.SelectedItems[0].ToolTipText);
            }
        }
        private void checkForUpdateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            checkForUpdate(true);
        }
        /// <summary>
        /// Fetches the published version and change notes and compares the version with the running
        /// assembly's. A newer release offers to open the app's site. Equal or older versions show
        /// a message only when vShowWhenOkay is set, so a quiet check stays silent unless an update
        /// exists. A fetch or parse error always shows a message and stops, even on a quiet check.
        /// </summary>
        private void checkForUpdate(bool vShowWhenOkay)
        {
            // Read from the assembly, so the comparison is against the build actually running.
            Version myVersion = this.GetType().Assembly.GetName().Version;
            Version latestVersion = null;
            string currentVersion = string.Empty;
            string currentDescription = string.Empty;
            try
            {
                currentVersion = GetLatestVersionNumber();
                // Both fetches happen before parsing, so a failure in either one goes to the
                // catch.
                currentDescription = this.GetLatestChanges();
                // Compared part by part, so 1.0.0.10 is above 1.0.0.9; a reply that is no version
                // is reported as an error below.
                latestVersion = new Version(currentVersion.Trim());
            }
            catch(Exception ex)
            {
                 MessageBox.Show("Error getting version info from the internet.  Check your internet connection.\n\nError: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                 return;
            }
            // A reply with fewer parts counts its missing parts as lowest, so "1.2" is older than
            // an assembly at 1.2.0.0.
            if (latestVersion > myVersion)
            {
                DialogResult dr = MessageBox.Show("Newer version available.\n\nWould you like visit the website for AutoCopier?\n\nRecent Changes:\n\n" + currentDescription, "New Version Available", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.Yes)
                {
                    frmAbout.OpenAppURL();
                }
            }
            else if (latestVersion < myVersion)
            {
                if (vShowWhenOkay)
                {
                    MessageBox.Show("This version is NEWER than the official release.\n\nYou are Cool :)\n\nRecent Changes:\n\n" + currentDescription, "Autocopier Version " + currentVersion, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                if (vShowWhenOkay)
                {
                    MessageBox.Show("This version is Up-To-Date.\n\nRecent Changes:\n\n" + currentDescription, "Autocopier Version " + currentVersion, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

        }
        public float GetScaleSizeX(int vWidthPixels)
        {
            // Scales a size given at 96 DPI to the screen's DPI; at 144 DPI, 100 pixels becomes
            // 150.
            return (this.ScreenDPI.Width / 96.0F) * vWidthPixels;
        }
        public float GetScaleSizeY(int vHeightPixels)
        {
            return (this.ScreenDPI.Height/ 96.0F) * vHeightPixels;
        }
        /// <summary>
        /// Reads the form's horizontal and vertical DPI, for example 96 by 96 at 100% scaling. The
        /// Graphics is disposed even if reading fails.
        /// </summary>
        public SizeF GetDPI()
        {
            float x = 0;
            float y = 0;
            Graphics graphics = this.CreateGraphics();
            try
            {
                x = graphics.DpiX;
                y = graphics.DpiY;
            }
            finally { graphics.Dispose(); }
            return new SizeF(x, y);
        }
        /// <summary>
        /// Returns the raw text of the published version file; checkForUpdate trims it and parses
        /// it.
        /// </summary>
        public string GetLatestVersionNumber()
        {
            return GetWebData("http://www.updates.example/Apps/AutoCopier/latestversion.txt");
        }
        public string GetLatestChanges()
        {
            return GetWebData("http://www.updates.example/Apps/AutoCopier/latestchanges.txt");
        }
        /// <summary>
        /// Downloads vURL with a GET and returns the whole body as text, read in 8192-byte chunks.
        /// Request failures and non-success statuses surface as exceptions from GetResponse, which
        /// checkForUpdate catches.
        /// </summary>
        public string GetWebData(string vURL)
        {
            StringBuilder sb = new StringBuilder();
            Byte[] buffer = new Byte[8192];
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(vURL);
            HttpWebResponse resp = (HttpWebResponse)request.GetResponse();
            Stream resStream = resp.GetResponseStream();
            string tempString = null;
            // Reads until Read returns 0, which marks the end of the stream.
            int count = 0;
            do
            {
                // fill buffer with data from the response
                count = resStream.Read(buffer, 0, buffer.Length);
                if (count != 0)
                {
                    // Each chunk is decoded as ASCII, so any non-ASCII bytes in the reply are not
                    // kept.
                    tempString = Encoding.ASCII.GetString(buffer, 0, count);
                    sb.Append(tempString);
                }
            } while (count > 0);
            // Closing the response frees its connection for the next request.
            resp.Close();
            return sb.ToString();
        }
        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.setFormNormal();
        }
        /// <summary>
        /// Chooses which list to rebuild from cbContentsView's text. "Recently Viewed" and
        /// "Recently Added" each have their own builder, and any other item, or none, shows the
        /// rule's contents. The splitters are set again after every rebuild.
        /// </summary>
        internal void SetContentsView()
        {
            // Skipped during loading so control events fired while the form is filled don't
            // rebuild the list early.
            if (loading)
            {
                return;
            }
            if (cbContentsView.SelectedItem!=null)
            {
                if (cbContentsView.SelectedItem.ToString()=="Recently Viewed")
                {
                    ShowRecentlyViewed();
                }
                else if (cbContentsView.SelectedItem.ToString()=="Recently Added")
                {
                    ShowRecentlyAdded();
                }
                else
                {
                    ShowRuleContents();
                }
            }
            else
            {
                ShowRuleContents();
            }
            setSplitterDistanceOutside();
            setSplitterDistanceInnermost();
        }
        /// <summary>
        /// Lists RecentlyAdded with each file's name and the time it was added, prefixing the
        /// series title through GetNameFromFilename. Watched rows are grey on white and the others
        /// black on powder blue. The file now playing takes the skin's watching colours.
        /// </summary>
        private void ShowRecentlyAdded()
        {
            VLCMetaInfo m = VLCMetaInfo.GetCurrentMetaInfo();
            // With TVDB on, the selected rule's series is loaded if none is selected, so episode
            // names can be shown.
            if (frmSettings.cbUseTVDB.Checked && (this.tvManager.SelectedSeries == null))
            {
                // Runs only when no series is selected, so a series chosen earlier stays in place
                // even after another rule is selected.
                loadTVSeries(GetSelectedRule().TVDBId);
            }
            
            this.lblRuleCount.Text = AutoCopierItems.Count.ToString();
            lstRuleContents.Items.Clear();
            lstRuleContents.Columns.Clear();
            // Column widths are fixed here, not taken from contentsColumn0Width as in ShowFiles.
            lstRuleContents.Columns.Add("File", "File", 245);
            lstRuleContents.Columns.Add("Added", "Added", 115);

            string name = string.Empty;
            string[] values = new string[2];
            HistoryItem existing = new HistoryItem();
            for (int i = 0; i < RecentlyAdded.Count; i++)
            {
                FoundFile f = RecentlyAdded[i];
                name = f.Filename.ToString();
                // The bare Filename is passed, not FullPath. FindRule therefore gets only a name,
                // and the "(Unknown)" fallback shows that name rather than a path.
                values[0] = GetNameFromFilename(name,true);
                values[1] = string.Empty;
                // Fixed colours are used here rather than the skin's, except for the "watching"
                // colours below.
                Color rowBackground = Color.PowderBlue;
                Color rowText = Color.Black;
                existing = FindHistoryEntry(f.FullPath, HistoryItem.ResultWatch.Finished);
                if ((existing.WatchResult == HistoryItem.ResultWatch.Finished))
                {
                    rowText = Color.Gray;
                    rowBackground = Color.White;
                }
                else
                {
                    existing = FindHistoryEntry(f.FullPath);
                }


                if (currentlyWatchingPath == f.FullPath) // We are currently playing this file so colour it appropriately
                {
                    rowText = skin.ColourWatchingFront;
                    rowBackground = skin.ColourWatchingBack;
                }
                else if (m.Finished == VLCMetaInfo.nullDate)
                {
                    if (DateTime.Now < m.Started.AddSeconds(m.TotalPlayLengthSeconds) && DateTime.Now > m.Started && f.FullPath == m.Filename)
                    {
                        rowText = skin.ColourWatchingFront;
                        rowBackground = skin.ColourWatchingBack;
                    }
                }

                // Shows the added time in the current culture's short date and short time formats.
                values[1] = f.When.ToShortDateString() + " " + f.When.ToShortTimeString();
                ListViewItem item = new ListViewItem(values);
                item.ToolTipText = f.FullPath;
                item.BackColor = rowBackground;
                item.ForeColor = rowText;
                lstRuleContents.Items.Add(item);
            }
            lblContentCount.Text = lstRuleContents.Items.Count.ToString();
        }
    }

}
