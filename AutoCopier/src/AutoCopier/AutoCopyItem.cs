/*
 * Holds the settings of one copy rule as plain read-write properties: names and paths as strings,
 * behaviour switches as flags, and a TVDB series id. The class has no logic of its own, and the
 * constructor only puts every property into a known starting state.
 */
namespace AutoCopier
{
    public class AutoCopyItem
    {
        private string _Name;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        private string _Keywords;
        public string Keywords
        {
            get { return _Keywords; }
            set { _Keywords = value; }
        }
        private string _SourceLocation;
        public string SourceLocation
        {
            get { return _SourceLocation; }
            set { _SourceLocation = value; }
        }
        private string _DestinationLocation;
        public string DestinationLocation
        {
            get { return _DestinationLocation; }
            set { _DestinationLocation = value; }
        }
        private bool _SeasonSubFolder;
        public bool SeasonSubFolder
        {
            get { return _SeasonSubFolder; }
            set { _SeasonSubFolder = value; }
        }
        private bool _DetectTVInfo;
        public bool DetectTVInfo
        {
            get { return _DetectTVInfo; }
            set { _DetectTVInfo = value; }
        }
        /// <summary>
        /// Zero means no series is linked; TVDBManager.FindSeries(int) checks for exactly 0 and
        /// then shows a message instead of loading.
        /// </summary>
        private int _TVDBId;
        public int TVDBId
        {
            get { return _TVDBId; }
            set { _TVDBId = value; }
        }
        private bool _CopyOnly;
        public bool CopyOnly
        {
            get { return _CopyOnly; }
            set { _CopyOnly = value; }
        }
        private bool _DeleteAfterWatching;
        public bool DeleteAfterWatching
        {
            get { return _DeleteAfterWatching; }
            set { _DeleteAfterWatching = value; }
        }
        private bool _MoveToDestinationOnWatched;
        public bool MoveToDestinationOnWatched
        {
            get { return _MoveToDestinationOnWatched; }
            set { _MoveToDestinationOnWatched = value; }
        }
        private bool _ShowTooltips;
        public bool ShowTooltips
        {
            get { return _ShowTooltips; }
            set { _ShowTooltips = value; }
        }
        private bool _Enabled;
        public bool Enabled
        {
            get { return _Enabled; }
            set { _Enabled = value; }
        }
        /// <summary>
        /// Free text rather than an enum; the only value this code sets is "Both".
        /// </summary>
        private string _ShowContentsOf;
        public string ShowContentsOf
        {
            get { return _ShowContentsOf; }
            set { _ShowContentsOf = value; }
        }

        /// <summary>
        /// Strings start as empty rather than null, so AutoCopyItemComparer can call Name.CompareTo
        /// on a new item without a NullReferenceException. A new item starts enabled, with every
        /// other flag off, TVDBId 0 and ShowContentsOf "Both".
        /// </summary>
        public AutoCopyItem()
        {
            Name = string.Empty;
            Keywords = string.Empty;
            SourceLocation = string.Empty;
            DestinationLocation = string.Empty;
            SeasonSubFolder = false;
            DetectTVInfo = false;
            CopyOnly = false;
            DeleteAfterWatching = false;
            TVDBId = 0;
            MoveToDestinationOnWatched = false;
            ShowContentsOf = "Both";
            Enabled = true;
        }
    }
}
