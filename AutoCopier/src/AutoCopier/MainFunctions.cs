/*
 * Saves and restores the application's settings as one XML file with an embedded schema, kept in
 * an AutoCopier folder under the user's roaming application data folder. SaveSettings turns
 * in-memory values into a DataSet with four tables: Config (setting/value pairs), Items (copy
 * rules), History and RecentlyAdded. It writes that DataSet to disk. ReadSettings loads the file
 * back into a DataSet, and LoadDSToArray turns those tables into AutoCopyItem, HistoryItem and
 * FoundFile lists. The remaining helpers open a selected rule in the frmItem edit form, and handle
 * comma-separated keyword lists and case-insensitive name checks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Drawing;

namespace AutoCopier
{
	class MainFunctions
	{
		#region Class-wide

		/// <summary>
		/// Defaults to the bare settings file name; the static methods below build their path from
		/// SettingsFilenameOnly, not from this field.
		/// </summary>
		private string settingsFilename = SettingsFilenameOnly;
		/// <summary>
		/// Bare file name that GetSettingsFullPath appends to the application folder.
		/// </summary>
		private static string SettingsFilenameOnly = "Settings.xml";

		public string SettingsFilename
		{
			get { return this.settingsFilename; }
			set { this.settingsFilename = value; }
		}

		public MainFunctions()
		{

		}

		#endregion

		#region Main Code

		/// <summary>
		/// Reads with XmlReadMode.ReadSchema so column definitions come from the schema that
		/// SaveSettings writes. Any exception, such as a missing file on first run or malformed
		/// XML, only shows a warning. The DataSet is still returned, possibly with no tables, and
		/// LoadDSToArray checks for each missing table before using it.
		/// </summary>
		public static DataSet ReadSettings()
		{
			string strLocalPath = GetSettingsFullPath();

			DataSet ds = new DataSet();

			try
			{
				ds.ReadXml(strLocalPath, XmlReadMode.ReadSchema);
			}
			catch (Exception)
			{
				MessageBox.Show("This is your first time running AutoCopier, or your Settings file (" + strLocalPath + ") is corrupt." +
				"\n\n  A new one will be created.", "Settings File Does Not Exist", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			return ds;
		}

		/// <summary>
		/// SpecialFolder.ApplicationData is the roaming profile folder, so the result has the form
		/// &lt;roaming app data&gt;\AutoCopier\Settings.xml.
		/// </summary>
		public static string GetSettingsFullPath()
		{
			String localAppData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

			string fullpath = localAppData + "\\AutoCopier\\" + SettingsFilenameOnly;

			return fullpath;
		}

		/// <summary>
		/// Same folder as the settings file, with no trailing separator.
		/// </summary>
		public static string GetAppFullPath()
		{
			String localAppData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

			string fullpath = localAppData + "\\AutoCopier";

			return fullpath;
		}

		/// <summary>
		/// Returns true only when WriteXml succeeds; a write failure is shown and gives false. A
		/// failure while building a History or RecentlyAdded row is shown and rethrown instead, so
		/// the caller gets an exception and no file is written.
		/// </summary>
		public static bool SaveSettings(
			string vSettingsFilename,
			ArrayList vAutoCopyItems,
			int vTimer,
			bool vProcessOnStartUp,
			bool vCaseSensitive,
			bool vReplaceExistingFiles,
			bool vWriteToLog,
			string vLastSourceFolder,
			string vLastDestinationFolder,
			bool vActivityVisible,
			bool vShowTipOnStartup,
			bool vVLCInstalled,
			int vStartupDelaySeconds,
			bool vStartMinimized,
			bool vShowTooltips,
			int vPercentageWatched,
			List<HistoryItem> vHistoryList,
			List<FoundFile> vRecentlyAdded,
			string vLastRuleSelected,
			bool vShowWindowWhenWorking,
			bool vCheckForUpdate,
			string vContentsView,
			int vSplitContainerOutsideSplitterDistance,
			int vSplitContainerActivitySplitterDistance,
			int vSplitContainerInnerSplitterDistance,
			int vContentsColumn0Width,
			Point vMainFormPosition,
			int vMainFormWidth,
			int vMainFormHeight,
			string vFontSize,
			string vSkin
			)
		{
			bool FunctionReturnValue = false;
			string strLocalPath = GetSettingsFullPath();
			DataSet ds = new DataSet();
			DataTable config = new DataTable();

			DataTable items = new DataTable();
			DataTable history = new DataTable();
			DataTable recentlyAdded = new DataTable();

			int i;

			string Action;
			DateTime Started;
			string FullPath;
			string AutoCopyItemName;
			int PlayedTimeSeconds;
			string WatchResult;

			string item_Name;
			string item_SourceLocation;
			string item_DestinationLocation;
			string item_Filename;
			bool item_CopyOnly;
			string item_FullPath;
			DateTime item_When;

			// The name is appended directly to the folder path with no separator added, so it must
			// begin with one, for example "\Backup.xml", to land inside the AutoCopier folder.
			if (vSettingsFilename != string.Empty)
			{
				strLocalPath = Path.GetDirectoryName(strLocalPath) + vSettingsFilename;
			}

			#region Build Config Table

			// Config holds one row per setting, with every value stored as a string; booleans
			// become "YES" or "NO", and integers are converted by the string column when the row
			// is added.
			config.TableName = "Config";

			config.Columns.Add("Setting", Type.GetType("System.String"));
			config.Columns.Add("Value", Type.GetType("System.String"));

			config.Rows.Add("Timer", vTimer.ToString());
			config.Rows.Add("LastSourceFolder", vLastSourceFolder);
			config.Rows.Add("LastDestinationFolder", vLastDestinationFolder);
			config.Rows.Add("LastRuleSelected", vLastRuleSelected);
			config.Rows.Add("FontSize", vFontSize);
			config.Rows.Add("Skin", vSkin);

			if (vProcessOnStartUp == true)
			{
				config.Rows.Add("ProcessOnStartup", "YES");
			}
			else
			{
				config.Rows.Add("ProcessOnStartup", "NO");
			}

			if (vCaseSensitive == true)
			{
				config.Rows.Add("CaseSensitive", "YES");
			}
			else
			{
				config.Rows.Add("CaseSensitive", "NO");
			}

			if (vReplaceExistingFiles == true)
			{
				config.Rows.Add("ReplaceExistingFiles", "YES");
			}
			else
			{
				config.Rows.Add("ReplaceExistingFiles", "NO");
			}

			if (vWriteToLog == true)
			{
				config.Rows.Add("WriteToLog", "YES");
			}
			else
			{
				config.Rows.Add("WriteToLog", "NO");
			}

			if (vActivityVisible == true)
			{
				config.Rows.Add("ActivityVisible", "YES");
			}
			else
			{
				config.Rows.Add("ActivityVisible", "NO");
			}

			if (vShowTipOnStartup == true)
			{
				config.Rows.Add("ShowTipOnStartup", "YES");
			}
			else
			{
				config.Rows.Add("ShowTipOnStartup", "NO");
			}

			if (vVLCInstalled == true)
			{
				config.Rows.Add("VLCInstalled", "YES");
			}
			else
			{
				config.Rows.Add("VLCInstalled", "NO");
			}

			if (vStartMinimized == true)
			{
				config.Rows.Add("StartMinimized", "YES");
			}
			else
			{
				config.Rows.Add("StartMinimized", "NO");
			}

			if (vShowTooltips == true)
			{
				config.Rows.Add("ShowTooltips", "YES");
			}
			else
			{
				config.Rows.Add("ShowTooltips", "NO");
			}

			if (vShowWindowWhenWorking == true)
			{
				config.Rows.Add("ShowWindowWhenWorking", "YES");
			}
			else
			{
				config.Rows.Add("ShowWindowWhenWorking", "NO");
			}

			if (vCheckForUpdate == true)
			{
				config.Rows.Add("CheckForUpdate", "YES");
			}
			else
			{
				config.Rows.Add("CheckForUpdate", "NO");
			}

			config.Rows.Add("ContentsView", vContentsView);

			config.Rows.Add("StartupDelaySeconds", vStartupDelaySeconds);

			config.Rows.Add("PercentageWatched", vPercentageWatched);
			config.Rows.Add("SplitContainerOutsideSplitterDistance", vSplitContainerOutsideSplitterDistance);
			config.Rows.Add("SplitContainerActivitySplitterDistance", vSplitContainerActivitySplitterDistance);

			// The stored key says "Innermost" while the parameter says "Inner"; whatever reads
			// Config must look up this exact key.
			config.Rows.Add("SplitContainerInnermostSplitterDistance", vSplitContainerInnerSplitterDistance);
			config.Rows.Add("ContentsColumn0Width", vContentsColumn0Width);

			// Point.ToString produces text such as "{X=10,Y=20}", so the reader has to parse that
			// format back into a Point.
			config.Rows.Add("MainFormPosition", vMainFormPosition.ToString());

			config.Rows.Add("MainFormWidth", vMainFormWidth);
			config.Rows.Add("MainFormHeight", vMainFormHeight);

			ds.Tables.Add(config);

			#endregion

			#region Build Items Table

			// All Items columns are strings. Boolean rule properties are stored as their string
			// form "True" or "False", which LoadDSToArray accepts by comparing upper-cased text
			// with "TRUE".
			items.TableName = "Items";

			items.Columns.Add("Name", Type.GetType("System.String"));
			items.Columns.Add("Source", Type.GetType("System.String"));
			items.Columns.Add("Destination", Type.GetType("System.String"));
			items.Columns.Add("Keywords", Type.GetType("System.String"));
			items.Columns.Add("CopyOnly", Type.GetType("System.String"));
			items.Columns.Add("DetectTVInfo", Type.GetType("System.String"));
			items.Columns.Add("SeasonSubFolder", Type.GetType("System.String"));
			items.Columns.Add("TVDBId", Type.GetType("System.String"));
			items.Columns.Add("MoveToDestinationOnWatched", Type.GetType("System.String"));
			items.Columns.Add("Enabled", Type.GetType("System.String"));
			items.Columns.Add("DeleteAfterWatching", Type.GetType("System.String"));
			items.Columns.Add("ShowContentsOf", Type.GetType("System.String"));

			ds.Tables.Add(items);

			// Each ArrayList element is cast to AutoCopyItem; an element of any other type throws
			// here, outside any try block.
			for (i = 0; i < vAutoCopyItems.Count; i++)
			{
				DataRow drItem = ds.Tables["Items"].NewRow();
				drItem["Name"] = ((AutoCopyItem)vAutoCopyItems[i]).Name;
				drItem["Source"] = ((AutoCopyItem)vAutoCopyItems[i]).SourceLocation;
				drItem["Destination"] = ((AutoCopyItem)vAutoCopyItems[i]).DestinationLocation;
				drItem["Keywords"] = ((AutoCopyItem)vAutoCopyItems[i]).Keywords;
				drItem["CopyOnly"] = ((AutoCopyItem)vAutoCopyItems[i]).CopyOnly;
				drItem["DetectTVInfo"] = ((AutoCopyItem)vAutoCopyItems[i]).DetectTVInfo;
				drItem["SeasonSubFolder"] = ((AutoCopyItem)vAutoCopyItems[i]).SeasonSubFolder;
				drItem["TVDBId"] = ((AutoCopyItem)vAutoCopyItems[i]).TVDBId;
				drItem["MoveToDestinationOnWatched"] = ((AutoCopyItem)vAutoCopyItems[i]).MoveToDestinationOnWatched;
				drItem["DeleteAfterWatching"] = ((AutoCopyItem)vAutoCopyItems[i]).DeleteAfterWatching;
				drItem["ShowContentsOf"] = ((AutoCopyItem)vAutoCopyItems[i]).ShowContentsOf;
				drItem["Enabled"] = ((AutoCopyItem)vAutoCopyItems[i]).Enabled;
				items.Rows.Add(drItem);
			}

			#endregion

			#region Build History Table

			history.TableName = "History";

			history.Columns.Add("Action", Type.GetType("System.String"));
			history.Columns.Add("Started", Type.GetType("System.String"));
			history.Columns.Add("FullPath", Type.GetType("System.String"));
			history.Columns.Add("PlayedTimeSeconds", Type.GetType("System.String"));
			history.Columns.Add("WatchResult", Type.GetType("System.String"));
			history.Columns.Add("AutoCopyItemName", Type.GetType("System.String"));


			ds.Tables.Add(history);

			// A null or empty list still leaves an empty History table in the file, so the loader
			// finds the table with zero rows.
			if (vHistoryList != null && vHistoryList.Count > 0)
			{
				//Copy items from vHistoryList back into the DataSet
				for (i = 0; i < vHistoryList.Count; i++)
				{
					// Action and WatchResult are stored as enum member names, which LoadDSToArray
					// maps back through its switch statements. Started is stored as text and later
					// read with DateTime.Parse, so the write and read formats must match.
					Action = vHistoryList[i].Action.ToString();
					Started = vHistoryList[i].Started;
					FullPath = vHistoryList[i].FullPath;
					AutoCopyItemName = vHistoryList[i].AutoCopyItemName;
					PlayedTimeSeconds = vHistoryList[i].PlayedTimeSeconds;
					WatchResult = vHistoryList[i].WatchResult.ToString();

					try
					{
						DataRow drItem = ds.Tables["History"].NewRow();
						drItem["Action"] = Action;
						drItem["Started"] = Started;
						drItem["FullPath"] = FullPath;

						drItem["PlayedTimeSeconds"] = PlayedTimeSeconds;
						drItem["WatchResult"] = WatchResult;
						drItem["AutoCopyItemName"] = AutoCopyItemName;

						history.Rows.Add(drItem);
					}
					catch (Exception ex)
					{
						MessageBox.Show("Error: " + ex.Message);
						throw;
					}
				}
			}

			#endregion

			#region Build RecentlyAdded Table

			// Stores the same fields that LoadDSToArray reads back into FoundFile objects;
			// TVFileInfo is not stored, because it is recomputed from FullPath on load.
			recentlyAdded.TableName = "RecentlyAdded";

			recentlyAdded.Columns.Add("AutoCopyItemName", Type.GetType("System.String"));
			recentlyAdded.Columns.Add("SourceLocation", Type.GetType("System.String"));
			recentlyAdded.Columns.Add("DestinationLocation", Type.GetType("System.String"));
			recentlyAdded.Columns.Add("Filename", Type.GetType("System.String"));
			recentlyAdded.Columns.Add("CopyOnly", Type.GetType("System.String"));
			recentlyAdded.Columns.Add("FullPath", Type.GetType("System.String"));
			recentlyAdded.Columns.Add("When", Type.GetType("System.String"));

			ds.Tables.Add(recentlyAdded);

			if (vRecentlyAdded != null && vRecentlyAdded.Count > 0)
			{
				//Copy items from vRecentlyAdded back into the DataSet
				for (i = 0; i < vRecentlyAdded.Count; i++)
				{
					item_Name = vRecentlyAdded[i].AutoCopyItemName.ToString();
					item_SourceLocation = vRecentlyAdded[i].SourceLocation;
					item_DestinationLocation = vRecentlyAdded[i].DestinationLocation;
					item_Filename = vRecentlyAdded[i].Filename;
					item_CopyOnly = vRecentlyAdded[i].CopyOnly;
					item_FullPath = vRecentlyAdded[i].FullPath;
					item_When = vRecentlyAdded[i].When;
					try
					{
						DataRow drItem = ds.Tables["RecentlyAdded"].NewRow();
						drItem["AutoCopyItemName"] = item_Name;
						drItem["SourceLocation"] = item_SourceLocation;
						drItem["DestinationLocation"] = item_DestinationLocation;
						drItem["Filename"] = item_Filename;
						drItem["CopyOnly"] = item_CopyOnly;
						drItem["FullPath"] = item_FullPath;
						drItem["When"] = item_When;
						recentlyAdded.Rows.Add(drItem);
					}
					catch (Exception ex)
					{
						MessageBox.Show("Error: " + ex.Message);
						throw;
					}
				}
			}

			#endregion

			#region Save File
			// WriteSchema embeds the column definitions in the file so ReadSettings can restore
			// them with ReadSchema.
			try
			{
				ds.WriteXml(strLocalPath, XmlWriteMode.WriteSchema);
				FunctionReturnValue = true;
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error saving settings: \n\n" + ex.Message);
			}
			#endregion

			ds.Dispose();

			return FunctionReturnValue;
		}

		/// <summary>
		/// Clears vItemArray before filling it, but only appends to the history and recently-added
		/// lists, so callers must pass empty lists to avoid duplicate entries. Returns false only
		/// when reading Items fails. A failure in History or RecentlyAdded is shown, rows parsed
		/// before it stay in the list, and true is still returned.
		/// </summary>
		public static bool LoadDSToArray(DataSet vDSMain, ref ArrayList vItemArray,ref List<HistoryItem> vHistoryList,
			ref string vLastListSelected, ref List<FoundFile> vRecentlyAddedList)
		{
			DataRow dr;
			int i;
			AutoCopyItem drItem;

			try
			{
				vItemArray.Clear();
				// With no Items table, as after a failed first-run read, the rule list simply
				// stays empty.
				if (vDSMain.Tables["Items"] != null)
				{
					for (i = 0; i < vDSMain.Tables["Items"].Rows.Count; i++)
					{
						drItem = new AutoCopyItem();
						dr = vDSMain.Tables["Items"].Rows[i];
						drItem.Name = dr["Name"].ToString();
						drItem.Keywords = dr["Keywords"].ToString();
						drItem.SourceLocation = dr["Source"].ToString();
						drItem.DestinationLocation = dr["Destination"].ToString();
						// The leading "0" lets an empty cell parse as zero: "" becomes "0" (0),
						// and "12345" becomes "012345" (12345). Non-numeric text throws and ends
						// the load with false.
						drItem.TVDBId = int.Parse("0" + dr["TVDBId"].ToString());

						// Any casing of "true" gives true; anything else, including an empty cell,
						// gives false.
						if (dr["CopyOnly"].ToString().ToUpper() == "TRUE")
						{
							drItem.CopyOnly = true;
						}
						else
						{
							drItem.CopyOnly = false;
						}

						if (dr["MoveToDestinationOnWatched"].ToString().ToUpper() == "TRUE")
						{
							drItem.MoveToDestinationOnWatched = true;
						}
						else
						{
							drItem.MoveToDestinationOnWatched = false;
						}

						if (dr["Enabled"].ToString().ToUpper() == "TRUE")
						{
							drItem.Enabled = true;
						}
						else
						{
							drItem.Enabled = false;
						}

						if (dr["DetectTVInfo"].ToString().ToUpper() == "TRUE")
						{
							drItem.DetectTVInfo = true;
						}
						else
						{
							drItem.DetectTVInfo = false;
						}

						if (dr["SeasonSubFolder"].ToString().ToUpper() == "TRUE")
						{
							drItem.SeasonSubFolder = true;
						}
						else
						{
							drItem.SeasonSubFolder = false;
						}

						// These two columns are looked up before use, so a file without them still
						// loads; DeleteAfterWatching then keeps whatever value a new AutoCopyItem
						// starts with.
						if (vDSMain.Tables["Items"].Columns["DeleteAfterWatching"] != null)
						{
							if (dr["DeleteAfterWatching"].ToString().ToUpper() == "TRUE")
							{
								drItem.DeleteAfterWatching = true;
							}
							else
							{
								drItem.DeleteAfterWatching = false;
							}
						}

						if (vDSMain.Tables["Items"].Columns["ShowContentsOf"] != null)
						{
							drItem.ShowContentsOf = dr["ShowContentsOf"].ToString();
						}


						vItemArray.Add(drItem);
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Unknown Setting Found: " + ex.Message);
				return false;
			}


			try
			{
				if (vDSMain.Tables["History"] != null)
				{
					for (i = 0; i < vDSMain.Tables["History"].Rows.Count; i++)
					{
						dr = vDSMain.Tables["History"].Rows[i];
						HistoryItem itm = new HistoryItem();
						itm.AutoCopyItemName = dr["AutoCopyItemName"].ToString();
						itm.FullPath = dr["FullPath"].ToString();
						// Int32.Parse and DateTime.Parse throw on empty or malformed text, and the
						// catch below then stops loading every History row after this one.
						itm.PlayedTimeSeconds = Int32.Parse(dr["PlayedTimeSeconds"].ToString());
						itm.Started = DateTime.Parse(dr["Started"].ToString());
						// Unknown or empty names map to None rather than failing.
						switch (dr["Action"].ToString())
						{
							case "FileCopy":
								itm.Action = HistoryItem.HistoryAction.FileCopy;
								break;
							case "FileMove":
								itm.Action = HistoryItem.HistoryAction.FileMove;
								break;
							case "WatchedMedia":
								itm.Action = HistoryItem.HistoryAction.WatchedMedia;
								break;
							default:
								itm.Action = HistoryItem.HistoryAction.None;
								break;
						}
						// Same mapping rule: any text that is not a known member name becomes
						// None.
						switch (dr["WatchResult"].ToString())
						{
							case "Started":
								itm.WatchResult = HistoryItem.ResultWatch.Started;
								break;
							case "Restarted":
								itm.WatchResult = HistoryItem.ResultWatch.Restarted;
								break;
							case "Finished":
								itm.WatchResult = HistoryItem.ResultWatch.Finished;
								break;
							case "Unfinished":
								itm.WatchResult = HistoryItem.ResultWatch.Unfinished;
								break;
							default:
								itm.WatchResult = HistoryItem.ResultWatch.None;
								break;
						}
						vHistoryList.Add(itm);
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error Loading HISTORY: " + ex.Message);
			}

			try
			{
				if (vDSMain.Tables["RecentlyAdded"] != null)
				{
					for (i = 0; i < vDSMain.Tables["RecentlyAdded"].Rows.Count; i++)
					{
						dr = vDSMain.Tables["RecentlyAdded"].Rows[i];
						FoundFile tmpItem = new FoundFile();
						tmpItem.AutoCopyItemName = dr["AutoCopyItemName"].ToString();
						tmpItem.FullPath = dr["FullPath"].ToString();
						if (dr["CopyOnly"].ToString().ToUpper() == "TRUE")
						{
							tmpItem.CopyOnly = true;
						}
						else
						{
							tmpItem.CopyOnly = false;
						}
						tmpItem.DestinationLocation = dr["DestinationLocation"].ToString();
						tmpItem.Filename = dr["Filename"].ToString();
						tmpItem.FullPath = dr["FullPath"].ToString();
						tmpItem.SourceLocation = dr["SourceLocation"].ToString();
						tmpItem.When = DateTime.Parse(dr["When"].ToString());
						// TV information is derived again from the stored path on each load, not
						// read from the file.
						tmpItem.TVFileInfo = TVDetector.Extract(tmpItem.FullPath);						
						vRecentlyAddedList.Add(tmpItem);
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error Loading HISTORY: " + ex.Message);
			}

			return true;
		}

		/// <summary>
		/// Refreshes the rule count label, then looks for the rule whose name matches the first
		/// column of the first selected list row, ignoring case. The first match opens frmItem
		/// modally with that rule's index, and the method returns once the dialog closes. With no
		/// selection or no match, only the label changes.
		/// </summary>
		public static void LoadRuleToForm(frmMain vParentForm, ListView vListView, ref ArrayList vAutoCopyItems, string vStatus)
		{
			string currentName = string.Empty;
			string tempName = string.Empty;
			vParentForm.lblRuleCount.Text = vAutoCopyItems.Count.ToString();

			if (vListView.SelectedItems.Count > 0)
			{
				
				AutoCopyItem itm = new AutoCopyItem();
				for (int i = 0; i < vAutoCopyItems.Count; i++)
				{
					currentName = ((AutoCopyItem)vAutoCopyItems[i]).Name.ToString();
					tempName = vListView.SelectedItems[0].SubItems[0].Text.ToString();

					if (currentName.ToUpper() == tempName.ToUpper())
					{
						itm = (AutoCopyItem)vAutoCopyItems[i];
						frmItem tempItm = new frmItem(vParentForm, i);
						tempItm.txtName.Text = itm.Name;
						tempItm.txtSource.Text = itm.SourceLocation;
						tempItm.txtDestination.Text = itm.DestinationLocation;
						FillKeywordList(ref tempItm.lstKeyWords, itm.Keywords.Split(','));
						tempItm.txtTVDBID.Text = itm.TVDBId.ToString();
						tempItm.cbCopyOnly.Checked = itm.CopyOnly;
						tempItm.cbDetectTVInfo.Checked = itm.DetectTVInfo;
						tempItm.cbSeasonSubFolder.Checked = itm.SeasonSubFolder;
						tempItm.cbMoveOnWatched.Checked = itm.MoveToDestinationOnWatched;
						tempItm.cbEnabled.Checked = itm.Enabled;
						// The edit form shows the same banner image that the main form currently
						// displays.
						tempItm.pbPoster.Image = vParentForm.pbBanner.Image;
						tempItm.cbDeleteAfterWatching.Checked = itm.DeleteAfterWatching;
						tempItm.cboShowContentsOf.Text = itm.ShowContentsOf;

						// Filling the form again through PopulateForm also loads OldItem and
						// CurrentItem and sets the edit status, after the controls above were set
						// directly.
						PopulateForm(tempItm, itm, "Edit");
						tempItm.ShowDialog();
						tempItm.Dispose();
						return;
					}
				}
			}

		}

		/// <summary>
		/// Copies only Name, Keywords, SourceLocation and DestinationLocation into both OldItem and
		/// CurrentItem, so the two start out identical. The keyword list is rebuilt from
		/// CurrentItem.Keywords, so that property must not be null. Other rule fields are set by
		/// the caller directly on the form's controls.
		/// </summary>
		public static void PopulateForm(frmItem vItemForm, AutoCopyItem vItem, string vStatus)
		{
			vItemForm.OldItem.Name = vItem.Name;
			vItemForm.OldItem.Keywords = vItem.Keywords;
			vItemForm.OldItem.SourceLocation = vItem.SourceLocation;
			vItemForm.OldItem.DestinationLocation = vItem.DestinationLocation;

			vItemForm.CurrentItem.Name = vItem.Name;
			vItemForm.CurrentItem.Keywords = vItem.Keywords;
			vItemForm.CurrentItem.SourceLocation = vItem.SourceLocation;
			vItemForm.CurrentItem.DestinationLocation = vItem.DestinationLocation;

			vItemForm.lstKeyWords.Items.Clear();
			vItemForm.txtName.Text = vItem.Name;
			vItemForm.txtSource.Text = vItem.SourceLocation;
			vItemForm.txtDestination.Text = vItem.DestinationLocation;
			vItemForm.Status = vStatus;          
			MainFunctions.FillKeywordList(ref vItemForm.lstKeyWords, vItemForm.CurrentItem.Keywords.Split(",".ToCharArray()));
		}

		/// <summary>
		/// Clears the list, then adds each non-empty piece without trimming: "a,,b" gives "a" and
		/// "b", and "a, b" gives "a" and " b". Always returns true.
		/// </summary>
		public static bool FillKeywordList(ref ListBox vListBox, string[] vKeywords)
		{
			vListBox.Items.Clear();

			foreach (string keyword in vKeywords)
			{
				if (keyword != string.Empty)
				{
					vListBox.Items.Add(keyword);
				}
			}
			return true;
		}

		/// <summary>
		/// Case-insensitive comparison; the loop checks every item even after a match, and the
		/// result is true if any name matches.
		/// </summary>
		public static bool NameExists(ArrayList vAutoCopyItems, string vName)
		{
			bool FunctionReturnValue = false;

			for (int i = 0; i < vAutoCopyItems.Count; i++)
			{
				if (vName.ToUpper() == ((AutoCopyItem)vAutoCopyItems[i]).Name.ToUpper())
				{
					FunctionReturnValue = true;
				}
			}

			return FunctionReturnValue;
		}

		/// <summary>
		/// Splits the stored string on commas and compares case-insensitively, stopping at the
		/// first match. Because an empty vKeywords splits into one empty piece, an empty
		/// vNewKeyword counts as existing.
		/// </summary>
		public static bool KeywordExists(string vKeywords, string vNewKeyword)
		{
			bool FunctionReturnValue = false;

			string[] vKeyWordArray = vKeywords.Split(",".ToCharArray());

			foreach (string keyword in vKeyWordArray)
			{
				if (vNewKeyword.ToUpper() == keyword.ToUpper())
				{
					FunctionReturnValue = true;
					break;
				}
			}

			return FunctionReturnValue;
		}

		/// <summary>
		/// Joins the list items with commas and no trailing separator: items a, b and c give
		/// "a,b,c", and an empty list gives "". Splitting on commas restores the list only when no
		/// keyword itself contains a comma.
		/// </summary>
		public static string ConvertListToString(ListBox vListBox)
		{
			string strKeywords = string.Empty;
			string strS = string.Empty;

			for (int i = 0; i < vListBox.Items.Count; i++)
			{
				strKeywords = strKeywords + strS + vListBox.Items[i].ToString();
				strS = ",";
			}

			return strKeywords;
		}

		#endregion
    
	}
}
