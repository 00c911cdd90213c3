/*
 * Parses TV episode file names into series name, season, episode, year and leftover text. Extract
 * first removes a four-digit year. It then tries a simple dotted pattern (name.S01E02.rest) and,
 * only if that yields nothing, a broader pattern for forms like 1x02, carrying the result in a
 * TVFileInfo. ExtractTest runs only the simple pattern and prints what it finds to the console.
 */
using System;
using System.Text.RegularExpressions;

namespace AutoCopier
{
    /// <summary>
    /// Every field starts as an empty string, and Extract relies on Filename staying empty to tell
    /// that the simple pattern found no match.
    /// </summary>
    class TVFileInfo
    {
        public string Filename;
        public string RuleName;
        public string Season;
        public string Episode;
        public string OtherStuff;
        public string Year;

        public string Title;
        public string Description;

        public TVFileInfo() {
            RuleName  = string.Empty;
            Season    = string.Empty;
            Episode   = string.Empty;
            OtherStuff = string.Empty;
            Filename = string.Empty;
            Year      = string.Empty;
            Title     = string.Empty;
            Description = string.Empty;
        }
    }

    static class TVDetector
    {
        // matches names like 'The.Namesake.S01E01.Present.720p.HDTV.x264-LOL.avi'
        static readonly Regex rxTVInfo =
            new Regex(@"(.*?)\.S?(\d{1,2})E?(\d{2})\.(.*)", RegexOptions.IgnoreCase);

        // a four digit year
        static readonly Regex rxTVYear =
            new Regex(@"\b\d{4}\b", RegexOptions.IgnoreCase);

        /// <summary>
        /// Fallback pattern for season-x-episode names: 'Show 1x02 HDTV-GRP' gives series_name
        /// 'Show', season_num '1', ep_num '02', extra_info 'HDTV' and release_group 'GRP'.
        /// extra_ep_num collects further episode numbers but skips 720p/1080p/1080i-style
        /// resolutions and a 264 that follows an x.
        /// </summary>
        static readonly Regex rxTVInfoAll =
            new Regex(@"^((?<series_name>.+?)[\[. _-]+)?(?<season_num>\d+)x(?<ep_num>\d+)(([. _-]*x|-)(?<extra_ep_num>(?!(1080|720)[pi])(?!(?<=x)264)\d+))*[\]. _-]*((?<extra_info>.+?)((?<![. _-])-(?<release_group>[^-]+))?)?$",
                            RegexOptions.IgnoreCase);

        /// <summary>
        /// Prints one line per match of the simple pattern, with trimmed name and leftover text; it
        /// fills no TVFileInfo and does not strip a year first.
        /// </summary>
        public static void ExtractTest(string text) {
            MatchCollection matches = rxTVInfo.Matches(text);

            // display the results
            foreach (Match match in matches) {
                Console.WriteLine("Name: {0}, Season: {1}, Ep: {2}, Stuff: {3}\n",
                    match.Groups[1].ToString().Trim(),
                    match.Groups[2], 
                    match.Groups[3],
                    match.Groups[4].ToString().Trim());                
            }
        }

        // Returns name, season, episode, year and remaining text of the file name
        public static TVFileInfo Extract(String vFilename) { 
            string filename = vFilename;

            // first extract year
            string year = string.Empty;
            // Only the first standalone four-digit run is taken as the year, and Replace then
            // removes every copy of it, e.g. 'Show.2010.S01E02.avi' becomes 'Show..S01E02.avi'
            // with Year '2010'.
            MatchCollection matchYears = rxTVYear.Matches(filename);
            if (matchYears.Count > 0) {
                year     = matchYears[0].Groups[0].ToString();
                filename = filename.Replace(year, "");
            }

            MatchCollection matches = rxTVInfo.Matches(filename);
            TVFileInfo fileInfo = new TVFileInfo();

            // simple cases
            foreach (Match match in matches) {
                // The groups hold only digits, so parsing and formatting with D2 pads them to two
                // places, e.g. season '1' becomes '01'; if several matches occur, the last one's
                // values remain.
                int Season  = int.Parse(match.Groups[2].ToString().Trim());
                int Episode = int.Parse(match.Groups[3].ToString().Trim());
                fileInfo.Filename   = vFilename;
                fileInfo.RuleName  = match.Groups[1].ToString().Trim();
                fileInfo.Season     = Season.ToString("D2");
                fileInfo.Episode    = Episode.ToString("D2");
                fileInfo.OtherStuff = match.Groups[4].ToString().Trim();
                fileInfo.Year       = year;
                fileInfo.Title      = match.Groups[1].ToString().Trim();
            }

            // handle complex cases where file pattern is not so regular
            if (fileInfo.Filename == String.Empty) { 
                Match match = rxTVInfoAll.Match(filename);
                string SeriesName = match.Groups["series_name"].Value;

                string Season       = match.Groups["season_num"].Value; 
                string Episode      = match.Groups["ep_num"].Value;

                fileInfo.Filename   = vFilename;
                fileInfo.RuleName   = SeriesName.Trim();
                fileInfo.Season     = Season; 
                fileInfo.Episode    = Episode;
                fileInfo.OtherStuff = match.Groups["extra_info"].ToString().Trim();
                fileInfo.Year       = year;
                fileInfo.Title      = SeriesName.ToString().Trim();

            }
            return fileInfo;
        }
    }
}
