/*
 * Fetches one movie page from a full URL given by the caller and returns a MovieInfoObject with a
 * trailer link and a poster image, following the same steps as trailerFetch. makeHTML probes the
 * URL, downloads and parses the page into the document field, and then calls getAttr and
 * getPoster, which both read it. If the page can't be reached, the result has tag "NONE" and a
 * null poster. A missing image, or an image download that fails, gives the dvdCase resource
 * instead.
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
    class trailerFetchLatest
    {
        private String definition = System.Configuration.ConfigurationSettings.AppSettings["Definition"];

        /// <summary>
        /// Set only by makeHTML and read by both parse methods, so those must run after the page is
        /// loaded.
        /// </summary>
        HtmlNode document;
        #region Fetch
        /// <summary>
        /// url goes straight into new Uri, so it must be an absolute address; no title is added to
        /// it here.
        /// </summary>
        public MovieInfoObject makeHTML(string url)
        {
            byte[] htmlDataByteArray = null;
            {
                var uri = new Uri(url);
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(uri);
                HttpWebResponse httpWebResponse;
                // The response is closed unread. This call only checks that the page answers,
                // because GetResponse throws for error statuses and unreachable hosts.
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

                // Decoded as UTF-8 regardless of the page's declared charset.
                string html = System.Text.Encoding.UTF8.GetString(htmlDataByteArray);

                var doc = new HtmlAgilityPack.HtmlDocument();
                doc.LoadHtml(html);
                document = doc.DocumentNode;

                MovieInfoObject mio = new MovieInfoObject();
                // Both calls only read document, so swapping them would not change the result.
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

            // img starts as the dvdCase resource, so every return path carries an image.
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

        private string getAttr()
        {
            // Every href under .bottomTableResolution is gathered in page order before any is
            // chosen. This means the order of the resolutions, not the order on the page, decides
            // which link wins.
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

            // The same rule as trailerFetch: "Best Available" tries 1080, then 720, then 480, each
            // over the whole list; any other value is text that the first matching href contains.
            string[] wanted = definition == "Best Available" ? new string[] { "1080", "720", "480" } : new string[] { definition };
            foreach (string w in wanted)
            {
                foreach (string s in links)
                {
                    if (s.Contains(w))
                    {
                        return s;
                    }
                }
            }

            // Reached when no href matches, including when the page has no such links at all.
            return "NONE";
        }
        #endregion
    }
}
