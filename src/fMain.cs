/*
 * Drives the window's two lists. Scan hands the folder typed in tbFolder to
 * cScanCollection.WalkDirectoryTree and shows each movie's title and trailer path; selecting a row
 * looks that title up with trailerFetch. Latest fills the list box from latestFetch, and selecting
 * an entry looks up its page URL with trailerFetchLatest. Both lookups write to the same tbTrailer
 * and pbPoster, so the last selection in either list decides what is shown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace TrailBlazer
{
    /// <summary>
    /// The main window: scans a collection folder, lists the site's newest trailers, and shows
    /// the trailer link and poster of the movie selected in either list.
    /// </summary>
    public partial class fMain : Form
    {
        /// <summary>
        /// Row i of lvCollection is collection[i]; bScan_Click replaces both together, which keeps
        /// the index lookup in lvCollection_SelectedIndexChanged valid.
        /// </summary>
        List<mMovie> collection = new List<mMovie>();
        List<mMovieLatest> movieLatestList = new List<mMovieLatest>();

        public fMain()
        {
            InitializeComponent();
        }

        #region Collection
        private void bScan_Click(object sender, EventArgs e)
        {
            collection = new cScanCollection().WalkDirectoryTree(new DirectoryInfo(tbFolder.Text));
            lvCollection.Items.Clear();
            foreach (mMovie m in collection)
            {
                lvCollection.Items.Add(new ListViewItem(new string[] { m.MovieTitle, m.MovieTrailer ?? "" }));
            }
        }

        private void lvCollection_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the selected row also raises this event while nothing is selected, and then
            // there is no row to look up.
            if (lvCollection.SelectedIndices.Count == 0)
                return;
            MovieInfoObject mio = new trailerFetch().makeHTML(collection[lvCollection.SelectedIndices[0]].MovieTitle);
            tbTrailer.Text = mio.tag;
            pbPoster.Image = mio.poster;
        }
        #endregion

        #region Latest
        private void bLatest_Click(object sender, EventArgs e)
        {
            // A new latestFetch each time, since one instance appends to what it fetched before.
            movieLatestList = new latestFetch().fetchLatestHTML();
            lbLatest.Items.Clear();
            foreach (mMovieLatest m in movieLatestList)
            {
                lbLatest.Items.Add(m.MovieLatestTitle);
            }
        }

        private void lbLatest_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lbLatest.SelectedIndex < 0)
                return;
            // Entries are added to the list box in list order, so the selected index is also the
            // position in movieLatestList.
            mMovieLatest m = movieLatestList[lbLatest.SelectedIndex];
            MovieInfoObject mio = new trailerFetchLatest().makeHTML(m.MovieLatestPageUrl);
            m.MovieLatestTrailerUrl = mio.tag;
            m.MovieLatestPoster = mio.poster;
            tbTrailer.Text = m.MovieLatestTrailerUrl;
            pbPoster.Image = m.MovieLatestPoster;
        }
        #endregion
    }
}
