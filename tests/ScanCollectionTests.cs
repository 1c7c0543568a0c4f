using System.IO;
using System.Linq;
using Xunit;

namespace TrailBlazer.Tests
{
    public class ScanCollectionTests
    {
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

            var movies = new cScanCollection().WalkDirectoryTree(new DirectoryInfo(root));

            Assert.Equal(new[] { "Alpha", "Beta", "Gamma" }, movies.Select(m => m.MovieTitle).OrderBy(t => t));
            Assert.Equal(Path.Combine(root, "Alpha"), movies.Single(m => m.MovieTitle == "Alpha").MoviePath);
            Assert.Equal(Path.Combine(root, "Alpha", "trailers", "alpha.mov"), movies.Single(m => m.MovieTitle == "Alpha").MovieTrailer);
            Assert.Equal(Path.Combine(root, "Beta", "TRAILERS", "beta.mp4"), movies.Single(m => m.MovieTitle == "Beta").MovieTrailer);
            Assert.Null(movies.Single(m => m.MovieTitle == "Gamma").MovieTrailer);
            Assert.Empty(new cScanCollection().WalkDirectoryTree(new DirectoryInfo(Path.Combine(root, "missing"))));
            Directory.Delete(root, true);
        }
    }
}
