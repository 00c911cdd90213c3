// Stand-in for TvdbLib (TheTVDB.com client): TvdbHandler. No server, no key check: series are read
// from the local XML files of the cache folder (layout in XmlCacheProvider.cs).
// Written from the callers in this repository only.
using System;
using System.Collections.Generic;

using TvdbLib.Cache;
using TvdbLib.Data;
using TvdbLib.Exceptions;

namespace TvdbLib
{
    public class TvdbHandler
    {
        private ICacheProvider m_cacheProvider;
        private List<TvdbLanguage> m_languages = new List<TvdbLanguage>();

        /// <summary>
        /// The key is not checked: there is no server to check it against.
        /// </summary>
        public TvdbHandler(ICacheProvider vCacheProvider, string vApiKey)
        {
            m_cacheProvider = vCacheProvider;
        }

        /// <summary>
        /// The local data carries no language list, so this stays empty; searches ignore the language.
        /// </summary>
        public List<TvdbLanguage> Languages
        {
            get { return m_languages; }
        }

        public void InitCache()
        {
            m_cacheProvider.InitCache();
        }

        /// <summary>
        /// Every cached series whose name contains the text, ignoring case.
        /// </summary>
        public List<TvdbSearchResult> SearchSeries(string vName, TvdbLanguage vLanguage)
        {
            List<TvdbSearchResult> vResults = new List<TvdbSearchResult>();
            foreach (TvdbSeries vSeries in m_cacheProvider.LoadAllSeriesFromCache())
            {
                if (vSeries.SeriesName.IndexOf(vName, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    vResults.Add(new TvdbSearchResult(vSeries.Id, vSeries.SeriesName, vSeries.FirstAired));
                }
            }
            return vResults;
        }

        /// <summary>
        /// The series with its episodes, poster banners and season banners, whatever the flags say
        /// (everything is local).
        /// </summary>
        public TvdbSeries GetSeries(int vSeriesId, TvdbLanguage vLanguage, bool vLoadEpisodes, bool vLoadActors, bool vLoadBanners, bool vUseZip)
        {
            foreach (TvdbSeries vSeries in m_cacheProvider.LoadAllSeriesFromCache())
            {
                if (vSeries.Id == vSeriesId)
                {
                    return vSeries;
                }
            }
            throw new TvdbNotAvailableException("Series " + vSeriesId + " is not available in the cache folder " + m_cacheProvider.CachePath);
        }
    }
}
