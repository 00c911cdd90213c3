/*
 * FoundFile is a plain record for one found file: each property reads and writes its own private
 * field with no checks, so any value, null included, can be set after construction. The
 * parameterless constructor supplies defaults, and the other copies its eight arguments unchanged.
 */
using System;
using VLCLauncher;

namespace AutoCopier
{
    /// <summary>
    /// One matched file, tied to the AutoCopyItem rule that found it by name.
    /// </summary>
    class FoundFile
    {
        private string _AutoCopyItemName;

        public string AutoCopyItemName
        {
            get { return _AutoCopyItemName; }
            set { _AutoCopyItemName = value; }
        }
        /// <summary>
        /// Filename and FullPath are stored separately, and nothing here keeps them consistent, so
        /// changing one leaves the other as it was.
        /// </summary>
        private string _Filename;

        public string Filename
        {
            get { return _Filename; }
            set { _Filename = value; }
        }
        private string _FullPath;

        public string FullPath
        {
            get { return _FullPath; }
            set { _FullPath = value; }
        }
        /// <summary>
        /// SourceLocation and DestinationLocation are kept as the strings given, with no check that
        /// they are valid paths.
        /// </summary>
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
        private TVFileInfo _TVFileInfo;

        public TVFileInfo TVFileInfo
        {
            get { return _TVFileInfo; }
            set { _TVFileInfo = value; }
        }
        private bool _CopyOnly;

        public bool CopyOnly
        {
            get { return _CopyOnly; }
            set { _CopyOnly = value; }
        }
        private DateTime _When;

        public DateTime When
        {
            get { return _When; }
            set { _When = value; }
        }
        /// <summary>
        /// FullPath and TVFileInfo are left null, while the other strings start empty.
        /// </summary>
        public FoundFile()
        {
            _AutoCopyItemName = string.Empty;
            _DestinationLocation = string.Empty;
            _Filename = string.Empty;
            _SourceLocation = string.Empty;
            _CopyOnly = false;
            // VLCMetaInfo.nullDate is the "not set" time, not DateTime.MinValue, so checks must
            // compare against that value.
            _When = VLCMetaInfo.nullDate;
        }

        /// <summary>
        /// The parameter order (name, source, destination, filename, copy flag, full path, info,
        /// time) differs from the order of the assignments below, so positional callers must follow
        /// this list. Swapping the source and destination arguments would still compile, because
        /// both are strings.
        /// </summary>
        public FoundFile(string vAutoCopyItemName,
                        string vSourceLocation,
                        string vDestinationLocation,
                        string vFilename, 
                        bool vCopyOnly,
                        string vFullPath,
                        TVFileInfo vTVFileInfo,
                        DateTime vWhen)
        {
            _AutoCopyItemName = vAutoCopyItemName;
            _DestinationLocation = vDestinationLocation;
            _Filename = vFilename;
            _SourceLocation = vSourceLocation;
            _CopyOnly = vCopyOnly;
            _FullPath = vFullPath;
            _TVFileInfo = vTVFileInfo;
            _When = vWhen;
        }
    }
}
