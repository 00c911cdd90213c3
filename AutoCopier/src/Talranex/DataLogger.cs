/*
 * Appends timestamped lines to a daily-named text file in a given folder. The constructor fixes
 * the date used in the file name, so one DataLogger keeps writing to the same file for its whole
 * life, while each line is stamped with the current time.
 */
namespace Talranex {

    using System;
    using System.IO;

    public class DataLogger {
        /// <summary>
        /// These formats and the prefix are static and public, so changing them affects every
        /// logger at once.
        /// </summary>
        public static string  LogFilePrefix = "AutoCopierLog";
        public static string  logFormatFull = "yyyy-MM-dd HH:mm:ss";
        public static string  logFormatShort = "yyyy-MM-dd";
        public static string  timeFormatShort = "HH:mm:ss";

        private DateTime      logDateTime;
        private string        logPath;
        private string        extension = ".txt";

        public DataLogger(string vLogPath) {
            logPath     = vLogPath;
            logDateTime = DateTime.Now;
        }

        public string GetCurrentLogFilename() {
            // Gives the prefix, the construction date in yyyy-MM-dd form and .txt, with no folder.
            return LogFilePrefix + GetFormattedDate(logDateTime) + extension;
        }

        private string GetFormattedDateTime(DateTime vDateTime) {
            try {
                return vDateTime.ToString(logFormatFull);
            }
            catch (Exception ex) {
                // On a formatting failure the user sees a message box, and the text ERROR goes
                // into the log line or file name instead.
                System.Windows.Forms.MessageBox.Show("GetFormattedDateTime Error (" + vDateTime.ToString() + "): " + ex.Message);
                return "ERROR";
            }
        }

        private string GetFormattedDate(DateTime vDateTime) {
            try {
                return vDateTime.ToString(logFormatShort);
            }
            catch (Exception ex) {
                System.Windows.Forms.MessageBox.Show("GetFormattedDate Error (" + vDateTime.ToString() + "): " + ex.Message);
                return "ERROR";
            }
        }

        public string GetLogPath() {
            return logPath;
        }

        public void WriteLog(string vMessage, bool vWriteToLogAllowed) {
            if (vWriteToLogAllowed) {
                // The folder and name are joined with a backslash. The writer opens in append mode
                // and is closed after each line, so nothing is held open between calls, and
                // nothing is written when vWriteToLogAllowed is false.
                StreamWriter logWriter = new StreamWriter(logPath + "\\" + GetCurrentLogFilename(), true);
                logWriter.WriteLine(GetFormattedDateTime(DateTime.Now) + " " + vMessage);
                logWriter.Flush();
                logWriter.Close();
            }
        }

        public void Dispose() {
        }
    }
}
