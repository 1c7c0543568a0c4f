/*
 * Holds one entry from the hd-trailers.net index: its title, page URL, poster image, poster URL
 * and trailer URL, each a plain property over a private field.
 */
using System;
using System.Drawing;

namespace TrailBlazer
{
    class mMovieLatest
    {
        #region Privates

        #region Latest
        string mMovieLatestTitle;
        string mMovieLatestPageUrl;
        Image mMovieLatestPoster;
        string mMovieLatestPosterUrl;
        string mMovieLatestTrailerUrl;
        #endregion

        #endregion

        #region Public

        #region Latest

        public mMovieLatest()
        {
        }

        /// <summary>
        /// Sets only the title, page URL and poster image. The poster URL and trailer URL stay null
        /// until they are set through their properties.
        /// </summary>
        public mMovieLatest(string movieLatestTitle, string movieLatestPageUrl, Image movieLatestPoster)
        {
            mMovieLatestTitle = movieLatestTitle;
            mMovieLatestPageUrl = movieLatestPageUrl;
            mMovieLatestPoster = movieLatestPoster;
        }

        public String MovieLatestTitle
        {
            get { return mMovieLatestTitle; }
            set { mMovieLatestTitle = value; }
        }

        public String MovieLatestPageUrl
        {
            get { return mMovieLatestPageUrl; }
            set { mMovieLatestPageUrl = value; }
        }

        public Image MovieLatestPoster
        {
            get { return mMovieLatestPoster; }
            set { mMovieLatestPoster = value; }
        }

        /// <summary>
        /// latestFetch stores the img src here exactly as found, without the site root it adds to
        /// the page URL.
        /// </summary>
        public String MovieLatestPosterUrl
        {
            get { return mMovieLatestPosterUrl; }
            set { mMovieLatestPosterUrl = value; }
        }

        public String MovieLatestTrailerUrl
        {
            get { return mMovieLatestTrailerUrl; }
            set { mMovieLatestTrailerUrl = value; }
        }

        #endregion

        #endregion
    }
}
