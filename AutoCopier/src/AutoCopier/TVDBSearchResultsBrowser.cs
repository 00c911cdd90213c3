using System;
using System.Collections.Generic;
using System.Windows.Forms;

using TvdbLib.Data;

namespace AutoCopier
{
    /// <summary>
    /// Lets the user pick one series of a TVDB search. With a single result there is nothing to
    /// pick: it becomes the Selection and the form disposes itself, so TVDBManager skips the dialog.
    /// </summary>
    public partial class TVDBSearchResultsBrowser : Form
    {
        private List<TvdbSearchResult> m_results;
        private TvdbSearchResult m_selection = null;

        public TvdbSearchResult Selection
        {
            get { return m_selection; }
        }

        public TVDBSearchResultsBrowser(List<TvdbSearchResult> vResults)
        {
            this.InitializeComponent();
            m_results = vResults;

            if (m_results.Count == 1)
            {
                m_selection = m_results[0];
                this.Dispose();
                return;
            }

            foreach (TvdbSearchResult vResult in m_results)
            {
                lstResults.Items.Add(string.Format("{0}  (first aired {1}, id {2})", vResult.SeriesName, vResult.FirstAired.ToShortDateString(), vResult.Id));
            }
            lstResults.SelectedIndex = 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            m_selection = m_results[lstResults.SelectedIndex];
            this.DialogResult = DialogResult.OK;
        }
    }
}
