// Stand-in for the trailer site that TrailBlazer reads (src/TrailerFetch.cs, src/latestFetch.cs),
// which can't be reached from here. It answers as that site, through the HTTP proxy setting, with
// pages built from movies.txt beside it: a movie's page, page 1 of the newest trailers, and a
// poster that it draws for each movie. Start it as: mono TrailerSite.exe PORT
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace TrailerSite
{
    public class Program
    {
        // Each movie: page name, title, resolutions, has a poster.
        static List<string[]> movies;

        public static void Main(string[] args)
        {
            Start(int.Parse(args[0]));
            Console.WriteLine("Trailer site stand-in listening on port " + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Answers requests on the port, sent to it directly or as a proxy, until the process ends.
        /// </summary>
        public static void Start(int port)
        {
            movies = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "movies.txt"), Encoding.UTF8)
                .Where(l => l.Length > 0 && !l.StartsWith("#")).Select(l => l.Split('|')).ToList();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://*:" + port + "/");
            listener.Start();
            Thread thread = new Thread(() =>
            {
                while (true)
                {
                    Answer(listener.GetContext());
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        static void Answer(HttpListenerContext context)
        {
            string site = "http://" + context.Request.UserHostName;
            string[] path = context.Request.Url.AbsolutePath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            string[] movie = path.Length == 2 ? movies.FirstOrDefault(m => path[1] == (path[0] == "posters" ? m[0] + ".png" : m[0])) : null;
            byte[] body = null;
            string type = "text/html; charset=utf-8";
            if (path.Length == 2 && path[0] == "Page" && path[1] == "1")
            {
                StringBuilder html = new StringBuilder("<html><body><table class=\"indexTable\"><tr>\n");
                foreach (string[] m in movies)
                {
                    html.Append("<td>\n  <a href=\"/movie/" + m[0] + "/\">\n    <img src=\"" + site + "/posters/" + m[0] + ".png\" title=\"" + m[1] + "\" /></a>\n</td>\n");
                }
                body = Encoding.UTF8.GetBytes(html + "</tr></table></body></html>");
            }
            else if (movie != null && path[0] == "movie")
            {
                StringBuilder html = new StringBuilder("<html><body><h1>" + movie[1] + "</h1>\n");
                html.Append("<div class=\"topTableImage\">" + (movie[3] == "none" ? "" : "<img src=\"" + site + "/posters/" + movie[0] + ".png\" />") + "</div>\n<table><tr>\n");
                foreach (int resolution in movie[2].Split(' ').Select(int.Parse).OrderBy(r => r))
                {
                    html.Append("<td class=\"bottomTableResolution\"><a href=\"" + site + "/trailers/" + movie[0] + "-" + resolution + "p.mov\">" + resolution + "p</a></td>\n");
                }
                body = Encoding.UTF8.GetBytes(html + "</tr></table></body></html>");
            }
            else if (movie != null && path[0] == "posters" && movie[3] == "yes")
            {
                body = Poster(movie[1], movie[0].GetHashCode());
                type = "image/png";
            }

            if (body == null)
            {
                context.Response.StatusCode = 404;
                body = Encoding.UTF8.GetBytes("Not found");
            }
            context.Response.ContentType = type;
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        /// <summary>
        /// A 200 by 300 PNG: the title on a plain colour.
        /// </summary>
        static byte[] Poster(string title, int seed)
        {
            using (Bitmap bitmap = new Bitmap(200, 300))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            using (Font font = new Font(FontFamily.GenericSansSerif, 16))
            using (MemoryStream stream = new MemoryStream())
            {
                graphics.Clear(Color.FromArgb(255, 40 + (seed & 0x7f), 40 + ((seed >> 8) & 0x7f), 40 + ((seed >> 16) & 0x7f)));
                graphics.DrawString(title, font, Brushes.White, new RectangleF(10, 10, 180, 280));
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }
    }
}
