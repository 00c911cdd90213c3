/*
 * Wraps a TvdbLib handler to search for TV series, let the user pick one in a dialog, and keep
 * every fetched series in a list so a second request for the same id is served from memory.
 * Initialize must run before any search or load, since it creates the handler, the cache folder
 * and the list; the constructor only checks the installed framework. LoadSeries is the single path
 * into m_currentSeries, and both FindSeries overloads end there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using System.Windows.Forms;

using AutoCopier;
using AutoCopier.Properties;

using TvdbLib;
using TvdbLib.Data;
using TvdbLib.Cache;
using TvdbLib.Exceptions;

namespace AutoCopier
{
    public class TVDBManager
    {

        public static string API_KEY = "YOUR_TVDB_API_KEY";
        public static string cachePathRelative = @"\Cache\";

        private TvdbHandler m_tvdbHandler;
        private TvdbLanguage m_currentLanguage;
        private TvdbSeries m_currentSeries = null;
        private List<TvdbSeries> m_LoadedSeries = null;

        public TvdbSeries SelectedSeries
        {
            get { return m_currentSeries; }
        }

        public List<TvdbSeries> LoadedSeries
        {
            get { return m_LoadedSeries; }
        }

        
        /// <summary>
        /// Looks for a folder whose path contains "v3.5" under the fixed Windows framework
        /// directory. If none is found, it shows a message and calls Application.Exit.
        /// </summary>
        public TVDBManager()
        {
            // Check if .Net 3.5 installed
            string[] dirs = Directory.GetDirectories(@"C:\Windows\Microsoft.NET\Framework");

            bool net3_5 = false;
            foreach (string d in dirs)
            {
                if (d.Contains("v3.5"))
                {
                    net3_5 = true;
                    break;
                }
            }

            if (!net3_5)
            {
                MessageBox.Show("To use this program, you have to install the .net 3.5 runtime");
                Application.Exit();
            }
    
        }

        public void Initialize(string _userId, ICacheProvider _provider)
        {
            // The folder under the application path is created if missing, before the handler and
            // its cache are set up.
            if (!System.IO.Directory.Exists(MainFunctions.GetAppFullPath() + cachePathRelative))
                System.IO.Directory.CreateDirectory(MainFunctions.GetAppFullPath()  + cachePathRelative);

            m_tvdbHandler = new TvdbLib.TvdbHandler(_provider, API_KEY);

            m_tvdbHandler.InitCache();

            List<TvdbLanguage> languages = m_tvdbHandler.Languages;

            // The language is fixed to English for every search and load rather than chosen from
            // the fetched list.
            m_currentLanguage = new TvdbLanguage(7, "English", "en");

            m_LoadedSeries = new List<TvdbSeries>();
        }


        public void FindSeries(string vSearchText, FormStartPosition vParentPosition)
        {
            // An empty search text does nothing; a null one would throw on Equals.
            if (!vSearchText.Equals(""))
            {
                List<TvdbSearchResult> searchResult = m_tvdbHandler.SearchSeries(vSearchText, m_currentLanguage);

                if (searchResult != null &&
                    searchResult.Count > 0)
                {
                    TVDBSearchResultsBrowser stb = new TVDBSearchResultsBrowser(searchResult);
                    stb.StartPosition = vParentPosition;
                    // The result defaults to OK, so if the dialog is already disposed it is not
                    // shown and stb.Selection is still loaded.
                    DialogResult _dr = DialogResult.OK;

                    if (!stb.IsDisposed)
                        _dr = stb.ShowDialog();
                    
                    if (_dr == DialogResult.OK)
                    {
                        LoadSeries(stb.Selection.Id, false, false, false, true);
                    }
                    stb.Dispose();
                }
                else
                    MessageBox.Show("No results for this series");

            }
        }
        public void FindSeries(int vTVDBId)
        {
            if(vTVDBId != 0)
            {
                LoadSeries(vTVDBId, false, false, false, true);
            }
            else
                MessageBox.Show("Series not linked (no TVDB Id)");
        }

        public TvdbSeries LoadSeries(int _seriesId, bool vLoadFull, bool vLoadActors, bool vLoadBanner, bool vUseZipped)
        {
            try
            {
                // Clearing first means that if GetSeries throws one of the caught exceptions, the
                // method returns null instead of the previous series.
                Clear();

                foreach (TvdbSeries _series in m_LoadedSeries)
                {
                    if (_series.Id == _seriesId)
                    {
                        m_currentSeries = _series;
                        break;
                    }
                }
 
                //See if Series has already been Downloaded
                if(m_currentSeries == null)
                {
                    // Fetched series are appended without further checks; the id loop above stops
                    // later requests for the same id from fetching again.
                    m_currentSeries = m_tvdbHandler.GetSeries(_seriesId, m_currentLanguage, vLoadFull, vLoadActors, vLoadBanner, vUseZipped);
                    m_LoadedSeries.Add(m_currentSeries);
                }

            }
            catch (TvdbInvalidApiKeyException ex)
            {
                MessageBox.Show(ex.Message);
            }
            catch (TvdbNotAvailableException ex)
            {
                MessageBox.Show(ex.Message);
            }

            return m_currentSeries;
        }

        internal void Clear()
        {
            m_currentSeries = null;
        }
    }

}
