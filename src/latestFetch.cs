/*
 * Reads the first index page of hd-trailers.net and turns its first ten .indexTable cells into
 * mMovieLatest entries, each with a page URL, a poster URL and a title. The results accumulate in
 * the movieLatestList field, which every call appends to and returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using HtmlAgilityPack;

namespace TrailBlazer
{
    class latestFetch
    {
        /// <summary>
        /// Kept across calls, so a second call on the same instance returns twenty entries, not
        /// ten.
        /// </summary>
        List<mMovieLatest> movieLatestList = new List<mMovieLatest>();
        HtmlNode document;
        private String definition = System.Configuration.ConfigurationSettings.AppSettings["Definition"];

        public List<mMovieLatest> fetchLatestHTML()
        {
            string url = "http://www.hd-trailers.net/Page/1/";
            byte[] htmlDataByteArray = null;
            {
                WebClient client = new WebClient();
                client.Headers.Add("user-agent", "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.0.3705;)");
                try
                {
                    htmlDataByteArray = client.DownloadData(url);
                }
                catch
                {
                    // A page that can't be downloaded adds no entries.
                    return movieLatestList;
                }
            }

            {
                string html = System.Text.Encoding.UTF8.GetString(htmlDataByteArray);

                var doc = new HtmlAgilityPack.HtmlDocument();

                doc.LoadHtml(html);
                document = doc.DocumentNode;

                var cellTags = Fizzler.Systems.HtmlAgilityPack.HtmlNodeSelection.QuerySelectorAll(document, ".indexTable td");
                var cellTagsList = cellTags.ToList();

                // Needs at least ten cells. With fewer, cellTagsList[i] throws and the exception
                // leaves this method.
                for (int i = 0; i < 10; i++)
                {
                   
                    mMovieLatest m = new mMovieLatest();

                    // ChildNodes counts text nodes too, so index 1 is the cell's second node of
                    // any kind. The cell is expected to hold a link whose own second node is an
                    // image.
                    var linkAttributes = cellTagsList[i].ChildNodes[1].Attributes;
                    foreach (HtmlAttribute s in linkAttributes)
                    {
                        if (s.Name == "href")
                            m.MovieLatestPageUrl = "http://www.hd-trailers.net" + s.Value;
                        
                    }

                    var imgAttributes = cellTagsList[i].ChildNodes[1].ChildNodes[1].Attributes;
                    foreach (HtmlAttribute s in imgAttributes)
                    {
                        if (s.Name == "src")
                            m.MovieLatestPosterUrl = s.Value;
                        if (s.Name == "title")
                            m.MovieLatestTitle = s.Value;
                    }
                    movieLatestList.Add(m);
                    
                }
                return movieLatestList;

            }

            
        }
    }
}
