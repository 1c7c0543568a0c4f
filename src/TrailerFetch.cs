/*
 * Looks up one movie's page on hd-trailers.net, built from the given title, and returns a
 * MovieInfoObject holding one trailer link and a poster image. makeHTML first probes the URL, then
 * downloads and parses the page into the shared document field, and only after that calls getAttr
 * and getPoster, which both read that field. getAttr picks an href by the configured Definition
 * setting, and getPoster loads the first header image or falls back to the bundled dvdCase
 * resource. A page that can't be reached yields tag "NONE" and no poster.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using HtmlAgilityPack;
using System.Drawing;
using System.IO;
namespace TrailBlazer
{
    class trailerFetch
    {
        /// <summary>
        /// Read from the Definition appSettings key once per instance, when the object is
        /// constructed; getAttr matches links against it.
        /// </summary>
        private String definition = System.Configuration.ConfigurationSettings.AppSettings["Definition"];

        /// <summary>
        /// Parsed page root, set by makeHTML. getAttr and getPoster read it, so they only give
        /// results after makeHTML has parsed a page on this instance.
        /// </summary>
        HtmlNode document;
        #region Fetch
        public MovieInfoObject makeHTML(string movieTitle)
        {
            string url = "http://www.hd-trailers.net/movie/" + movieTitle + "/";
            byte[] htmlDataByteArray = null;
            {
                var uri = new Uri(url);
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(uri);
                HttpWebResponse httpWebResponse;
                // The request is sent and its response closed at once, so it serves only as a
                // check. GetResponse throws a WebException for error statuses such as 404 and for
                // network failures, and the catch turns that into tag "NONE".
                try
                {
                    httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                    httpWebResponse.Close();
                }
                catch
                {
                    MovieInfoObject r = new MovieInfoObject();
                    r.tag = "NONE";
                    return r;
                }
                
                // The page is then fetched a second time, with a browser-style user-agent header.
                WebClient client = new WebClient();
                client.Headers.Add("user-agent", "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.0.3705;)");
                try
                {
                    htmlDataByteArray = client.DownloadData(url);
                }
                catch
                {
                    MovieInfoObject r = new MovieInfoObject();
                    r.tag = "NONE";
                    return r;
                }

                // The bytes are decoded as UTF-8, whatever charset the page declares.
                string html = System.Text.Encoding.UTF8.GetString(htmlDataByteArray);

                var doc = new HtmlAgilityPack.HtmlDocument();
                doc.LoadHtml(html);
                document = doc.DocumentNode;

                MovieInfoObject mio = new MovieInfoObject();
                mio.tag = getAttr();
                mio.poster = getPoster();

                return mio;
            }

        }
        #endregion

        #region Parse
        private Image getPoster()
        {
            var imgTags = Fizzler.Systems.HtmlAgilityPack.HtmlNodeSelection.QuerySelectorAll(document, ".topTableImage img");
            var imgTagsList = imgTags.ToList();
            List<string> links = new List<string>();

            Image img = TrailBlazer.Properties.Resources.dvdCase;
            for (int i = 0; i < imgTagsList.Count; i++)
            {
                var att = imgTagsList[i].Attributes;
                foreach (HtmlAttribute s in att)
                {
                    if (s.Name == "src")
                        links.Add(s.Value);
                }
            }

            // Only the first img src under .topTableImage is used; a page without one keeps the
            // fallback image.
            if (links.Count == 0)
                return img;
            string imgUrl = links[0];
            try
            {
                WebClient wc = new WebClient();
                using (Stream str = wc.OpenRead(new Uri(imgUrl)))
                {
                    img = Image.FromStream(str);
                }
            }
            catch
            {
                img = TrailBlazer.Properties.Resources.dvdCase;
            }
            return img;
        }

        /// <summary>
        /// Collects the href of every link under .bottomTableResolution in page order, then picks
        /// one. With "Best Available", each resolution gets a full pass over the list, so for the
        /// links [..480p.mov, ..1080p.mov] the second is returned. Any other setting returns the
        /// first href that contains it as text, for example "720". No match, or no links, gives
        /// "NONE", the same value makeHTML uses for an unreachable page.
        /// </summary>
        private string getAttr()
        {
            var hrefTags = Fizzler.Systems.HtmlAgilityPack.HtmlNodeSelection.QuerySelectorAll(document, ".bottomTableResolution a");
            var hrefTagsList = hrefTags.ToList();
            List<string> links = new List<string>();

            for (int i = 0; i < hrefTagsList.Count; i++)
            {
                var att = hrefTagsList[i].Attributes;
                foreach (HtmlAttribute s in att)
                {
                    if (s.Name == "href")
                        links.Add(s.Value);
                }
            }

            if (definition == "Best Available")
            {
                foreach (string s in links)
                {
                    if(s.Contains("1080"))
                    {
                        return s;
                    }
                }
                foreach (string s in links)
                {
                    if (s.Contains("720"))
                    {
                        return s;
                    }
                }
                foreach (string s in links)
                {
                    if (s.Contains("480"))
                    {
                        return s;
                    }
                }
            }
            else
            {
                foreach (string s in links)
                {
                    if (s.Contains(definition))
                    {
                        return s;
                    }
                }
            }

            return "NONE";
        }
        #endregion


    }

    /// <summary>
    /// Result of a fetch. tag holds a trailer href or "NONE", and poster stays null when makeHTML
    /// returns early.
    /// </summary>
    class MovieInfoObject
    {
        public Image poster { get; set; }
        public string tag { get; set; }
    }

}
