/*
 * Scans one level of a movie library folder. Each immediate subfolder of root becomes an mMovie
 * named after that folder, and a subfolder called trailers inside it supplies the trailer path.
 * The walk goes no deeper than that.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace TrailBlazer
{
    class cScanCollection
    {

        public List<mMovie> WalkDirectoryTree(System.IO.DirectoryInfo root)
        {
            System.IO.FileInfo[] files = null;
            System.IO.DirectoryInfo[] subDirs = null;
            System.IO.DirectoryInfo[] dTrailer = null;
            System.IO.FileInfo[] iTrailer = null;
            List<mMovie> collection = new List<mMovie>();

            try
            {
                // The file list acts only as an access check. If it can't be read, files stays
                // null and an empty collection is returned.
                files = root.GetFiles("*.*");
            }
            catch (UnauthorizedAccessException)
            {
            }

            catch (System.IO.DirectoryNotFoundException e)
            {
                Console.WriteLine(e.Message);
            }

            if (files != null)
            {
                subDirs = root.GetDirectories();

                foreach (System.IO.DirectoryInfo dirInfo in subDirs)
                {
                    // Every subfolder is added before its trailers are looked for, so entries
                    // without a trailer keep MovieTrailer null.
                    mMovie m = new mMovie();
                    m.MovieTitle = dirInfo.Name;
                    m.MoviePath = dirInfo.FullName;
                    collection.Add(m);
                    // This folder, and any other whose subfolders can't be listed, is listed as an
                    // entry, but its subfolders are not read.
                    if (!dirInfo.Name.Contains("System Volume Information"))
                    {
                        try
                        {
                            dTrailer = dirInfo.GetDirectories();
                        }
                        catch (UnauthorizedAccessException)
                        {
                            dTrailer = new System.IO.DirectoryInfo[0];
                        }
                    }
                    else
                    {
                        dTrailer = new System.IO.DirectoryInfo[0];
                    }

                    foreach (System.IO.DirectoryInfo inf in dTrailer)
                    {
                        // Comparing in lower case lets Trailers or TRAILERS match as well.
                        if (inf.Name.ToLower() == "trailers")
                        {
                            iTrailer = inf.GetFiles("*.*");
                            if (iTrailer.Count() != 0)
                            {
                                // The first file, in whatever order GetFiles returns them, becomes
                                // the trailer. An empty trailers folder leaves the trailer unset.
                                m.MovieTrailer = iTrailer[0].FullName;
                            }
                           
                        }
                    }
                }
            }
            return collection;
        }
    }
}
