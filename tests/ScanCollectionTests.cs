/*
 * Builds a temporary tree of four movie folders and checks what a scan returns: one movie per
 * subfolder, titled by its name, with the file in a trailers folder of any letter case as its
 * trailer, or null if there is none. Locked is made unreadable and must still be listed without
 * the scan failing. Uses libc, so it runs only where libc can be loaded, such as Linux.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Xunit;

namespace TrailBlazer.Tests
{
    public class ScanCollectionTests
    {
        [DllImport("libc")]
        static extern int chmod(string path, int mode);

        /// <summary>
        /// Sets this thread's user for file access, so that root too is refused a folder it may not
        /// read; returns the one before.
        /// </summary>
        [DllImport("libc")]
        static extern int setfsuid(int user);

        [Fact]
        public void ScanListsEachMovieFolderWithItsTrailer()
        {
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(root, "Alpha", "trailers"));
            Directory.CreateDirectory(Path.Combine(root, "Beta", "TRAILERS"));
            Directory.CreateDirectory(Path.Combine(root, "Gamma", "extras"));
            File.WriteAllText(Path.Combine(root, "Alpha", "trailers", "alpha.mov"), "");
            File.WriteAllText(Path.Combine(root, "Beta", "TRAILERS", "beta.mp4"), "");
            File.WriteAllText(Path.Combine(root, "Gamma", "extras", "gamma.mov"), "");
            Directory.CreateDirectory(Path.Combine(root, "Locked", "trailers"));
            // Mode 0 takes away every permission, so listing Locked is refused.
            chmod(Path.Combine(root, "Locked"), 0);

            List<mMovie> movies;
            // setfsuid changes this thread only, so the scan has to run here, between the two
            // calls.
            int user = setfsuid(65534);
            try
            {
                movies = new cScanCollection().WalkDirectoryTree(new DirectoryInfo(root));
            }
            finally
            {
                setfsuid(user);
            }

            // Titles are sorted first, since the scan's order is not relied on.
            Assert.Equal(new[] { "Alpha", "Beta", "Gamma", "Locked" }, movies.Select(m => m.MovieTitle).OrderBy(t => t));
            Assert.Equal(Path.Combine(root, "Alpha"), movies.Single(m => m.MovieTitle == "Alpha").MoviePath);
            Assert.Equal(Path.Combine(root, "Alpha", "trailers", "alpha.mov"), movies.Single(m => m.MovieTitle == "Alpha").MovieTrailer);
            Assert.Equal(Path.Combine(root, "Beta", "TRAILERS", "beta.mp4"), movies.Single(m => m.MovieTitle == "Beta").MovieTrailer);
            Assert.Null(movies.Single(m => m.MovieTitle == "Gamma").MovieTrailer);
            // A root folder that does not exist gives an empty list.
            Assert.Empty(new cScanCollection().WalkDirectoryTree(new DirectoryInfo(Path.Combine(root, "missing"))));
            chmod(Path.Combine(root, "Locked"), 448); // 0700, so that it can be deleted
            Directory.Delete(root, true);
        }
    }
}
