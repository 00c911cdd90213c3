/*
 * Launches VLC on one file named on the command line, waits for VLC to exit and records the run.
 * Main joins the arguments into a path and asks VLCMetaInfo for the file's duration. It writes the
 * playback record through WriteInfo twice: once before VLC starts, while Finished still holds the
 * nullDate sentinel, and once after VLC exits. FindInstalled finds the VLC executable in the
 * registry, and EscapeArguments quotes the path. Progress and any exception go to a
 * LauncherDataLogger in the AutoCopier application data folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Talranex;
using System.Text.RegularExpressions;
using VLCLauncher;
using System.Runtime.InteropServices;
using System.Data;

namespace Talranex
{
    public class LaunchVLC
    {
        /// <summary>
        /// EscapeArguments applies this to each run of backslashes that ends at a quote or at the
        /// end of the string. It doubles the backslashes in group 1 and turns a quote in group 2
        /// into \". For example, a\"b becomes a\\\"b, and C:\dir\ becomes C:\dir\\, so the
        /// backslashes survive the surrounding quotes.
        /// </summary>
        private static MatchEvaluator s_EscapeArgMatchEvaluator = (Match match) =>
            {
                return match.Groups[1].Value + match.Groups[1].Value + (match.Groups[2].Value == "\"" ? @"\""" : "");
            };


        [DllImport("user32.dll", EntryPoint = "FindWindow")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        
        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        private static extern bool ShowWindow(IntPtr hWnd, Int32 nCmdShow);


        /// <summary>Takes one argument, the full file path</summary>
        /// <param name="args"></param>
        [STAThread]
        private static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                return;
            }

            LauncherDataLogger logger = new LauncherDataLogger(VLCMetaInfo.GetAppPath());
            // This is resolved before the try block, so vlcPath is already set when the catch
            // handler logs it. It is an empty string when no registry entry matches.
            string vlcPath = FindInstalled("VLC media player");
            // Joins the arguments with single spaces, so {"My", "Movie.mkv"} becomes "My
            // Movie.mkv".
            string fullArg = string.Join(" ", args);
            Process p = new Process();
            VLCMetaInfo vInfo = new VLCMetaInfo();
            vInfo.Filename = fullArg;
            vInfo.Started = System.DateTime.Now;
            vInfo.Finished = VLCMetaInfo.nullDate;
            vInfo.Moved = false;

            try
            {
                float playLengthSeconds;
                try
                {
                    // If the duration cannot be read, TotalPlayLengthSeconds keeps the
                    // constructor's 0. Otherwise the value is truncated, so 5423.7 seconds is
                    // stored as 5423.
                    playLengthSeconds = VLCMetaInfo.GetDuration(fullArg);
                    vInfo.TotalPlayLengthSeconds = (int)playLengthSeconds;
                }
                catch (Exception)
                {
                    playLengthSeconds = 2400;
                }                
                WriteInfo(vInfo);

                p.StartInfo.FileName = "\"" + vlcPath + "\"";
                // fullArg is passed as one argument, so a path with spaces is wrapped in quotes.
                // --play-and-exit makes VLC quit when playback ends, which lets WaitForExit
                // return.
                p.StartInfo.Arguments = EscapeArguments(fullArg);
                p.StartInfo.Arguments += " --play-and-exit";
                
                logger.WriteLog(DateTime.Now.ToShortDateString() + " " 
                                + DateTime.Now.ToShortTimeString() + " Executing: " 
                                + vlcPath + "\"" + fullArg + "\"",true);

                p.Start();
                p.WaitForExit();
                                
                vInfo.Finished = System.DateTime.Now;
                logger.WriteLog(" Finished Executing: "
                                + vlcPath + "\"" + fullArg + "\"",true);
                // The second write overwrites the metainfo file with the finish time, and
                // SecondsPlayed is computed from that time.
                WriteInfo(vInfo);
            }
            catch (Exception ex)
            {
                // Failures from the first WriteInfo onward are logged here and do not propagate,
                // including a failed process start.
                logger.WriteLog("Exception: " 
                                + ex.Message 
                                + " File: " + fullArg
                                + Environment.NewLine 
                                + "VLC Path: "
                                + vlcPath.ToString(),true);                
            }
        }


        public static void WriteInfo(VLCMetaInfo vItem)
        {
            DataSet ds = new System.Data.DataSet();
            DataTable dt = new DataTable();

            dt.TableName = "CurrentMetaInfo";
            dt.Columns.Add("Setting", System.Type.GetType("System.String"));
            dt.Columns.Add("Value", System.Type.GetType("System.String"));

            dt.Rows.Add(new object[] { "Filename", vItem.Filename });
            dt.Rows.Add(new object[] { "Started", vItem.Started });
            dt.Rows.Add(new object[] { "Finished", vItem.Finished });
            dt.Rows.Add(new object[] { "Moved", vItem.Moved.ToString()});
            dt.Rows.Add(new object[] { "TotalPlayLengthSeconds", vItem.TotalPlayLengthSeconds.ToString()});

            ds.Tables.Add(dt);

            string filepath = VLCMetaInfo.GetMetaInfoPath();
            ds.WriteXml(filepath, XmlWriteMode.WriteSchema);

            ds.Dispose();            
        }

        /// <summary>
        /// Scans the 32-bit uninstall entries under HKLM (Wow6432Node). It returns the DisplayIcon
        /// value of the first entry whose DisplayName contains AppName, or an empty string if no
        /// entry matches.
        /// </summary>
        public static string FindInstalled(string AppName)
        {
            Microsoft.Win32.RegistryKey key;
            key = Microsoft.Win32.Registry.LocalMachine;
            key = key.OpenSubKey(@"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\");

            String[] subKeyNames = key.GetSubKeyNames();
            foreach (String s in subKeyNames)
            {
                key = Microsoft.Win32.Registry.LocalMachine;
                key = key.OpenSubKey(@"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\" + s);
                Object value = key.GetValue("DisplayName");
                if (value != null && value.ToString().Contains(AppName))
                {
                    value = key.GetValue("DisplayIcon");
                    return value.ToString();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Walks up from the parent of childPath and returns true once an ancestor equals
        /// parentPath. For parent C:\Media and child C:\Media\Shows\a.mkv, it checks C:\Media\Shows
        /// and then C:\Media, which matches.
        /// </summary>
        public static bool IsSubfolder(string parentPath, string childPath)
        {
            var parentUri = new Uri(parentPath);

            var directory = new DirectoryInfo(childPath).Parent;

            while (directory != null)
            {
                // Made relative to parentUri, so that a root such as "/" is a valid Uri too.
                if (new Uri(parentUri, directory.FullName) == parentUri)
                {
                    return true;
                }

                directory = directory.Parent;
            }

            return false;
        }

        /// <summary>
        /// Joins the arguments with single spaces. An empty string becomes "", and text with no
        /// whitespace or quote passes through unchanged. Anything else is quoted and escaped by
        /// s_EscapeArgMatchEvaluator. A null array yields an empty string, and a null element or
        /// one containing NUL, CR or LF throws.
        /// </summary>
        public static string EscapeArguments(params string[] args)
        {
            var arguments = new StringBuilder();
            Regex invalidChar = new Regex("[\x00\x0a\x0d]");//  these can not be escaped
            Regex needsQuotes = new Regex(@"\s|""");//          contains whitespace or a quote character
            Regex escapeQuote = new Regex(@"(\\*)(""|$)");//    one or more '\' followed with a quote or end of string


            for (int carg = 0; args != null && carg < args.Length; carg++)
            {
                if (args[carg] == null)
                {
                    throw new System.ArgumentNullException("args[" + carg + "]");
                }
                if (invalidChar.IsMatch(args[carg]))
                {
                    throw new System.ArgumentOutOfRangeException("args[" + carg + "]");
                }
                if (args[carg] == string.Empty)
                {
                    arguments.Append("\"\"");
                }
                else if (!needsQuotes.IsMatch(args[carg]))
                {
                    arguments.Append(args[carg]);
                }
                else
                {
                    arguments.Append('"');
                    arguments.Append(escapeQuote.Replace(args[carg], s_EscapeArgMatchEvaluator));
                    arguments.Append('"');
                }
                if (carg + 1 < args.Length)
                {
                    arguments.Append(' ');
                }
            }

            return arguments.ToString();
        }

    }
}
