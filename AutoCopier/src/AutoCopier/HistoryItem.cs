/*
 * Holds one history record: which auto-copy item it belongs to, the full path of the file
 * involved, when it started, how many seconds were played, which action was taken and how a watch
 * ended. The class is a plain data holder with no checks. Every property reads and writes its
 * backing field directly, and the two nested enums classify the action and the watch outcome.
 */
namespace AutoCopier {
    using System;

    public class HistoryItem {
        private string            _AutoCopyItemName;
        private string            _FullPath;
        private DateTime          _Started;
        private int               _PlayedTimeSeconds;
        private HistoryAction     _Action;
        private ResultWatch       _WatchResult;

        public string AutoCopyItemName {
            get { return _AutoCopyItemName; }
            set { _AutoCopyItemName = value; }
        }

        public string FullPath {
            get { return _FullPath; }
            set { _FullPath = value; }
        }

        public DateTime Started {
            get { return _Started; }
            set { _Started = value; }
        }

        public int PlayedTimeSeconds {
            get { return _PlayedTimeSeconds; }
            set { _PlayedTimeSeconds = value; }
        }

        public HistoryAction Action {
            get { return _Action; }
            set { _Action = value; }
        }

        public ResultWatch WatchResult {
            get { return _WatchResult; }
            set { _WatchResult = value; }
        }

        /// <summary>
        /// Puts every field in a neutral state: empty strings, zero seconds, both enums at None and
        /// the start time at VLCLauncher.VLCMetaInfo.nullDate.
        /// </summary>
        public HistoryItem() {
            _AutoCopyItemName    = String.Empty;
            _FullPath            = String.Empty;
            _Started             = VLCLauncher.VLCMetaInfo.nullDate;
            _PlayedTimeSeconds   = 0;
            _Action              = HistoryAction.None;
            _WatchResult         = ResultWatch.None;
        }

        /// <summary>
        /// Copies the arguments exactly as given, with no validation, so null paths or negative
        /// seconds pass straight through.
        /// </summary>
        public HistoryItem(string vAutoCopyItemName, string vFullPath, DateTime vStarted, int vPlayedTimeSeconds,
            HistoryAction vAction, ResultWatch vResult) {
            _AutoCopyItemName    = vAutoCopyItemName;
            _FullPath            = vFullPath;
            _Started             = vStarted;
            _PlayedTimeSeconds   = vPlayedTimeSeconds;
            _Action              = vAction;
            _WatchResult         = vResult; 
        }

        /// <summary>
        /// Each member has an explicit numeric value, so reordering the members does not change the
        /// number behind an existing name.
        /// </summary>
        public enum HistoryAction {
            None          = 0,
            WatchedMedia  = 1,
            FileCopy      = 2,
            FileMove      = 3,
        }

        public enum ResultWatch
        {
            None          = 0,
            Started       = 1,
            Restarted     = 2,
            Finished      = 3,
            Unfinished    = 4,

        }
    }

}
