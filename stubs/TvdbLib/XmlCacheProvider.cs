// Stand-in for TvdbLib (TheTVDB.com client): ICacheProvider and XmlCacheProvider. The cache folder is
// the only data source: there is no server. Written from the callers in this repository only.
//
// Layout of the cache folder (every *.xml file whose root is <Series> is one series; the file name
// is free, e.g. 12345.xml; paths are relative to the cache folder, '\' or '/'; dates yyyy-MM-dd;
// ratings use '.'; every attribute but Id, Name, Season, Number and Path may be left out):
//
//   <AppData>\AutoCopier\Cache\
//       12345.xml
//       banners\12345-poster.png
//       banners\12345-poster-thumb.png
//       banners\12345-season1.png
//
//   <Series Id="12345" Name="Time of Your Life" Rating="7.9" FirstAired="2007-06-04">
//     <Overview>Sarah Merrin returns to New York...</Overview>
//     <Episode Season="1" Number="1" Name="Pilot" Rating="7.5" FirstAired="2007-06-04">
//       <Overview>Sarah arrives in New York.</Overview>
//     </Episode>
//     <PosterBanner Path="banners\12345-poster.png" Thumb="banners\12345-poster-thumb.png" />
//     <SeasonBanner Season="1" Path="banners\12345-season1.png" />
//   </Series>
//
// A banner without Thumb loads its full image when asked for the thumb.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Linq;

using TvdbLib.Data;
using TvdbLib.Data.Banner;

namespace TvdbLib.Cache
{
    public interface ICacheProvider
    {
        string CachePath { get; }
        void InitCache();
        List<TvdbSeries> LoadAllSeriesFromCache();
    }

    public class XmlCacheProvider : ICacheProvider
    {
        private string m_cachePath;

        /// <summary>
        /// Backslashes in the folder name become the platform's separator.
        /// </summary>
        public XmlCacheProvider(string vCachePath)
        {
            m_cachePath = vCachePath.Replace('\\', Path.DirectorySeparatorChar);
        }

        public string CachePath
        {
            get { return m_cachePath; }
        }

        public void InitCache()
        {
            Directory.CreateDirectory(m_cachePath);
        }

        public List<TvdbSeries> LoadAllSeriesFromCache()
        {
            List<TvdbSeries> vAll = new List<TvdbSeries>();
            foreach (string vFile in Directory.GetFiles(m_cachePath, "*.xml"))
            {
                XElement vRoot = XDocument.Load(vFile).Root;
                if (vRoot.Name == "Series")
                {
                    vAll.Add(ReadSeries(vRoot));
                }
            }
            return vAll;
        }

        private TvdbSeries ReadSeries(XElement vNode)
        {
            TvdbSeries vSeries = new TvdbSeries();
            vSeries.Id = (int)vNode.Attribute("Id");
            vSeries.SeriesName = (string)vNode.Attribute("Name");
            vSeries.Overview = (string)vNode.Element("Overview") ?? "";
            vSeries.Rating = ReadRating(vNode);
            vSeries.FirstAired = ReadDate(vNode);

            foreach (XElement vEpisodeNode in vNode.Elements("Episode"))
            {
                TvdbEpisode vEpisode = new TvdbEpisode();
                vEpisode.SeasonNumber = (int)vEpisodeNode.Attribute("Season");
                vEpisode.EpisodeNumber = (int)vEpisodeNode.Attribute("Number");
                vEpisode.EpisodeName = (string)vEpisodeNode.Attribute("Name");
                vEpisode.Overview = (string)vEpisodeNode.Element("Overview") ?? "";
                vEpisode.Rating = ReadRating(vEpisodeNode);
                vEpisode.FirstAired = ReadDate(vEpisodeNode);
                vSeries.Episodes.Add(vEpisode);
            }

            foreach (XElement vBannerNode in vNode.Elements("PosterBanner"))
            {
                TvdbPosterBanner vBanner = new TvdbPosterBanner();
                ReadBanner(vBanner, vBannerNode);
                vSeries.PosterBanners.Add(vBanner);
            }

            foreach (XElement vBannerNode in vNode.Elements("SeasonBanner"))
            {
                TvdbSeasonBanner vBanner = new TvdbSeasonBanner();
                ReadBanner(vBanner, vBannerNode);
                vBanner.Season = (int)vBannerNode.Attribute("Season");
                vSeries.SeasonBanners.Add(vBanner);
            }
            return vSeries;
        }

        private void ReadBanner(TvdbBannerWithThumb vBanner, XElement vNode)
        {
            vBanner.CachePath = m_cachePath;
            vBanner.BannerPath = (string)vNode.Attribute("Path");
            vBanner.ThumbPath = (string)vNode.Attribute("Thumb");
        }

        private static double ReadRating(XElement vNode)
        {
            string vText = (string)vNode.Attribute("Rating");
            return vText == null ? 0 : double.Parse(vText, CultureInfo.InvariantCulture);
        }

        private static DateTime ReadDate(XElement vNode)
        {
            string vText = (string)vNode.Attribute("FirstAired");
            return vText == null ? DateTime.MinValue : DateTime.ParseExact(vText, "yyyy-MM-dd", CultureInfo.InvariantCulture);
        }
    }
}
