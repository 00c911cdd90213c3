/*
 * Appends timestamped lines to a text log whose name is fixed by the date the logger was created.
 * Each WriteLog call opens the file, appends one line and closes it.
 */
using System;
using System.IO;

namespace Talranex
{
    /// <summary>
    /// Summary description for LauncherDataLogger.
    /// </summary>
    public class LauncherDataLogger
    {
        public static string LogFilePrefix = "VLCLauncherLog_";
        /// <summary>
        /// "HH" is the 24-hour clock, so a morning entry and an evening entry with the same time
        /// tell apart.
        /// </summary>
        public static string logFormatFull = "yyyy-MM-dd HH:mm:ss";
        public static string logFormatShort = "yyyy-MM-dd";
        public static string timeFormatShort = "HH:mm:ss";

        private DateTime logDateTime;
        private string logPath;
        private string extension = ".txt";

        /// <summary>
        /// vLogPath is the folder, and WriteLog joins it to the file name with a backslash.
        /// </summary>
        public LauncherDataLogger(string vLogPath)
        {
            logPath = vLogPath;
            this.logDateTime = DateTime.Now;
        }

        /// <summary>
        /// The name uses the logger's creation date, not the current date, so a run that passes
        /// midnight keeps writing to the first day's file. The form is VLCLauncherLog_ followed by
        /// yyyy-MM-dd and .txt.
        /// </summary>
        public string GetCurrentLogFilename()
        {
            return LogFilePrefix + GetFormattedDate(logDateTime) + extension;
        }

        private string GetFormattedDateTime(DateTime vDateTime)
        {
            try
            {
                return vDateTime.ToString(logFormatFull);
            }
            catch (Exception)
            {
                return "ERROR";
            }
        }
        private string GetFormattedDate(DateTime vDateTime)
        {
            try
            {
                return vDateTime.ToString(logFormatShort);
            }
            catch (Exception)
            {
                return "ERROR";
            }
        }

        public string GetLogPath()
        {
            return logPath;
        }

        /// <summary>
        /// When vWriteToLogAllowed is false nothing is written. Otherwise the line starts with the
        /// yyyy-MM-dd HH:mm:ss time and a space, followed by the message.
        /// </summary>
        public void WriteLog(string vMessage, bool vWriteToLogAllowed)
        {
            if (vWriteToLogAllowed)
            {
                StreamWriter sw = new StreamWriter(logPath + @"\" + GetCurrentLogFilename(), true);
                sw.WriteLine(GetFormattedDateTime(DateTime.Now) + " " + vMessage);
                sw.Flush();
                sw.Close();
            }
        }

        public void Dispose()
        {
        }
    }
}
