// Stand-in for TvdbLib (TheTVDB.com client): the data classes AutoCopier reads (series, episodes,
// search results, banners). Filled by XmlCacheProvider from the cache folder; banner images are
// files in that folder. Written from the callers in this repository only.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace TvdbLib.Data
{
    public class TvdbLanguage
    {
        /// <summary>
        /// The local data has a single language and nothing reads these values back.
        /// </summary>
        public TvdbLanguage(int vId, string vName, string vAbbreviation)
        {
        }
    }

    public class TvdbSearchResult
    {
        public TvdbSearchResult(int vId, string vSeriesName, DateTime vFirstAired)
        {
            Id = vId;
            SeriesName = vSeriesName;
            FirstAired = vFirstAired;
        }

        public int Id { get; private set; }
        public string SeriesName { get; private set; }
        public DateTime FirstAired { get; private set; }
    }

    public class TvdbSeriesFields
    {
        public int Id { get; internal set; }
        public string SeriesName { get; internal set; }
        public string Overview { get; internal set; }
        public double Rating { get; internal set; }
        public DateTime FirstAired { get; internal set; }
        public List<TvdbEpisode> Episodes { get; } = new List<TvdbEpisode>();
    }

    public class TvdbSeries : TvdbSeriesFields
    {
        public List<Banner.TvdbPosterBanner> PosterBanners { get; } = new List<Banner.TvdbPosterBanner>();
        public List<Banner.TvdbSeasonBanner> SeasonBanners { get; } = new List<Banner.TvdbSeasonBanner>();
    }

    public class TvdbEpisode
    {
        public int SeasonNumber { get; internal set; }
        public int EpisodeNumber { get; internal set; }
        public string EpisodeName { get; internal set; }
        public string Overview { get; internal set; }
        public double Rating { get; internal set; }
        public DateTime FirstAired { get; internal set; }
    }

    public class TvdbBanner
    {
        internal string CachePath;
        private Image m_bannerImage;

        /// <summary>
        /// Relative to the cache folder.
        /// </summary>
        public string BannerPath { get; internal set; }

        public bool IsLoaded
        {
            get { return m_bannerImage != null; }
        }

        /// <summary>
        /// The loaded image itself, the same on every read.
        /// </summary>
        public Image BannerImage
        {
            get { return m_bannerImage; }
        }

        /// <summary>
        /// A file that cannot be read leaves IsLoaded false, which the callers test.
        /// </summary>
        public void LoadBanner()
        {
            m_bannerImage = LoadImage(BannerPath);
        }

        internal Image LoadImage(string vRelativePath)
        {
            try
            {
                using (Image vImage = Image.FromFile(Path.Combine(CachePath, vRelativePath.Replace('\\', Path.DirectorySeparatorChar))))
                {
                    return new Bitmap(vImage);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}

namespace TvdbLib.Data.Banner
{
    public class TvdbBannerWithThumb : TvdbBanner
    {
        private Image m_thumbImage;

        /// <summary>
        /// Relative to the cache folder; null when the banner has no thumb.
        /// </summary>
        public string ThumbPath { get; internal set; }

        public bool IsThumbLoaded
        {
            get { return m_thumbImage != null; }
        }

        /// <summary>
        /// The loaded image itself, as BannerImage.
        /// </summary>
        public Image ThumbImage
        {
            get { return m_thumbImage; }
        }

        /// <summary>
        /// Without a thumb file the full banner is loaded instead, so the callers show that.
        /// </summary>
        public void LoadThumb()
        {
            if (ThumbPath == null)
            {
                LoadBanner();
            }
            else
            {
                m_thumbImage = LoadImage(ThumbPath);
            }
        }
    }

    public class TvdbPosterBanner : TvdbBannerWithThumb
    {
    }

    public class TvdbSeasonBanner : TvdbBannerWithThumb
    {
        public int Season { get; internal set; }
    }
}
