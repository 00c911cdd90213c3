using System.Collections;
using System.IO;

namespace DrumTutor.Common
{
    public static class FileFunctions
    {
        /// <summary>
        /// Extensions of the media files the rules look for, lower case with the dot.
        /// </summary>
        public static ArrayList MediaFileTypes = new ArrayList(new string[] {
            ".avi", ".mkv", ".mp4", ".m4v", ".mpg", ".mpeg", ".wmv", ".mov", ".divx", ".flv", ".ts", ".webm", ".ogm" });

        /// <summary>
        /// True when the file's extension, in any case, is one of vFileTypes.
        /// </summary>
        public static bool FileTypeOK(string vFilename, ArrayList vFileTypes)
        {
            return vFileTypes.Contains(Path.GetExtension(vFilename).ToLower());
        }
    }
}
