/*
 * Holds one movie found on disk: its title, folder path, file name and trailer path, each a plain
 * get/set property over a private field.
 */
using System;

namespace TrailBlazer
{
    class mMovie
    {
        #region Privates

        #region Dir
        String mMovieTitle;
        String mMoviePath;
        String mMovieFilename;
        String mMovieTrailer;

        #endregion

        #endregion

        #region Public

        #region Dir

        /// <summary>
        /// Leaves every field null. cScanCollection fills the title and path through the setters,
        /// and the trailer path only when one is found.
        /// </summary>
        public mMovie()
        {

        }

        public mMovie(string movieTitle, string moviePath, string movieFilename, string movieTrailer)
        {
            mMovieTitle = movieTitle;
            mMoviePath = moviePath;
            mMovieFilename = movieFilename;
            mMovieTrailer = movieTrailer;
        }

        public String MovieTitle
        {
            get { return mMovieTitle; }
            set { mMovieTitle = value; }
        }

        public String MoviePath
        {
            get { return mMoviePath; }
            set { mMoviePath = value; }
        }

        public String MovieFilename
        {
            get { return mMovieFilename; }
            set { mMovieFilename = value; }
        }

        public String MovieTrailer
        {
            get { return mMovieTrailer; }
            set { mMovieTrailer = value; }
        }

        #endregion

        #endregion
    }
}
