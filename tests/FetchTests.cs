using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace TrailBlazer.Tests
{
    /// <summary>
    /// The movie lookups and the newest trailers against stubs/TrailerSite, started once for the
    /// test run and reached as a proxy, with Definition read from the program's App.config
    /// ("Best Available").
    /// </summary>
    public class FetchTests
    {
        /// <summary>
        /// Set once, before the class is first used, so every test shares one server.
        /// </summary>
        static readonly string proxy = StartSite();

        static string StartSite()
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            TrailerSite.Program.Start(port);
            return "http://127.0.0.1:" + port;
        }

        public FetchTests()
        {
            // xUnit builds a new instance for each test, so this runs before each one and undoes
            // the unreachable proxy that LatestListsTheFirstTenEntries sets.
            WebRequest.DefaultWebProxy = new WebProxy(proxy);
        }

        [Fact]
        public void CollectionMovieGetsBestLinkAndPoster()
        {
            MovieInfoObject mio = new trailerFetch().makeHTML("the-long-river");

            Assert.Equal("http://www.hd-trailers.net/trailers/the-long-river-1080p.mov", mio.tag);
            Assert.Equal(new Size(200, 300), mio.poster.Size);
        }

        [Fact]
        public void UnknownMovieGivesNoneAndMissingPosterGivesPlaceholder()
        {
            // An unknown page name should give the tag NONE and no image; the other two are movies
            // the site serves without a poster, which should still give a link and the
            // placeholder.
            MovieInfoObject unknown = new trailerFetch().makeHTML("no-such-movie");
            MovieInfoObject noPoster = new trailerFetch().makeHTML("night-harbor");
            MovieInfoObject noPosterImage = new trailerFetch().makeHTML("the-last-lantern");

            Assert.Equal("NONE", unknown.tag);
            Assert.Null(unknown.poster);
            Assert.Equal("http://www.hd-trailers.net/trailers/night-harbor-720p.mov", noPoster.tag);
            // Sizes are compared because dvdCase returns a new Bitmap on each call.
            Assert.Equal(TrailBlazer.Properties.Resources.dvdCase.Size, noPoster.poster.Size);
            Assert.Equal("http://www.hd-trailers.net/trailers/the-last-lantern-1080p.mov", noPosterImage.tag);
            Assert.Equal(TrailBlazer.Properties.Resources.dvdCase.Size, noPosterImage.poster.Size);
        }

        [Fact]
        public void LatestListsTheFirstTenEntries()
        {
            var latest = new latestFetch().fetchLatestHTML();

            Assert.Equal(10, latest.Count);
            // The page link on the list page is relative, so this URL shows it was joined to the
            // site's address; the next assert checks that an accented title comes through.
            Assert.Equal("http://www.hd-trailers.net/movie/the-long-river/", latest[0].MovieLatestPageUrl);
            Assert.Equal("http://www.hd-trailers.net/posters/the-long-river.png", latest[0].MovieLatestPosterUrl);
            Assert.Equal("Amélie in Winter", latest[1].MovieLatestTitle);
            Assert.Equal("Blue Meridian", latest[9].MovieLatestTitle);

            // A site that can't be reached gives no entries.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:1");
            // Through a proxy nobody listens on, the fetch is expected to return an empty list,
            // not throw.
            Assert.Empty(new latestFetch().fetchLatestHTML());
        }

        [Fact]
        public void LatestEntryGetsBestLinkAndPoster()
        {
            var latest = new latestFetch().fetchLatestHTML();

            MovieInfoObject mio = new trailerFetchLatest().makeHTML(latest[5].MovieLatestPageUrl);
            MovieInfoObject noPosterImage = new trailerFetchLatest().makeHTML(latest[8].MovieLatestPageUrl);

            Assert.Equal("http://www.hd-trailers.net/trailers/the-glass-tower-1080p.mov", mio.tag);
            Assert.Equal(new Size(200, 300), mio.poster.Size);
            Assert.Equal("http://www.hd-trailers.net/trailers/the-last-lantern-1080p.mov", noPosterImage.tag);
            Assert.Equal(TrailBlazer.Properties.Resources.dvdCase.Size, noPosterImage.poster.Size);
        }

        /// <summary>
        /// Mono reads appSettings once a process, so the fetch classes run in a second AppDomain
        /// whose configuration file is the program's App.config with Definition set to 720.
        /// </summary>
        [Fact]
        public void ResolutionDefinitionPicksThatLinkOnly()
        {
            AppDomainSetup setup = AppDomain.CurrentDomain.SetupInformation;
            string config = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".config");
            // Only the quoted value Best Available is replaced; if the config's text differs, the
            // domain still reads the old value and the 720 asserts fail.
            File.WriteAllText(config, File.ReadAllText(setup.ConfigurationFile).Replace("\"Best Available\"", "\"720\""));
            setup.ConfigurationFile = config;
            AppDomain domain = AppDomain.CreateDomain("Definition 720", null, setup);
            try
            {
                // DefinitionRunner derives from MarshalByRefObject, so this is a proxy and Link
                // runs inside the new domain, reading its config.
                DefinitionRunner runner = (DefinitionRunner)domain.CreateInstanceAndUnwrap(typeof(DefinitionRunner).Assembly.FullName, typeof(DefinitionRunner).FullName);

                Assert.Equal("http://www.hd-trailers.net/trailers/the-long-river-720p.mov", runner.Link(proxy, "the-long-river", false));
                Assert.Equal("http://www.hd-trailers.net/trailers/amelie-in-winter-720p.mov", runner.Link(proxy, "http://www.hd-trailers.net/movie/amelie-in-winter/", true));
                Assert.Equal("NONE", runner.Link(proxy, "quiet-fields", false));
            }
            finally
            {
                AppDomain.Unload(domain);
                File.Delete(config);
            }
        }

        class DefinitionRunner : MarshalByRefObject
        {
            public string Link(string proxy, string movie, bool latest)
            {
                // Statics such as DefaultWebProxy belong to each AppDomain, so the proxy set in
                // the test's constructor does not reach here and is set again.
                WebRequest.DefaultWebProxy = new WebProxy(proxy);
                return (latest ? new trailerFetchLatest().makeHTML(movie) : new trailerFetch().makeHTML(movie)).tag;
            }
        }
    }
}
