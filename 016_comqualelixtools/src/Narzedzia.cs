/*
 * Provides two file-system helpers: creating a uniquely named directory under the user's temp
 * path, and searching a directory tree for a file. The search is depth-first, checks files before
 * subdirectories, and returns null rather than throwing for a missing directory, an empty name or
 * no access to a directory's files.
 */
using System;
using System.IO;
using System.Security;

namespace com.qualelix.tools
{
    public static class Narzedzia
    {
        #region Metody

        public static string UtworzKatalogTymczasowy()
        {
            var tempDirectory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // CreateDirectory also succeeds if the directory already exists, and the path is
            // returned either way.
            Directory.CreateDirectory(tempDirectory);

            return tempDirectory;
        }

        public static FileInfo WyszukajPlik(string pfKatalog, string pfNazwaPliku,
                        bool pfRekurencyjnie)
        {
            var katalog = new DirectoryInfo(pfKatalog);
            if (!katalog.Exists)
                return null;

            if (pfNazwaPliku == null || pfNazwaPliku.Length == 0)
                return null;

            FileInfo[] pliki;
            try
            {
                // The name is used as a GetFiles search pattern, so wildcards such as "*.zip"
                // work, and the first entry in whatever order GetFiles returns is taken.
                pliki = katalog.GetFiles(pfNazwaPliku);
            }
            catch (SecurityException)
            {
                // Losing access to one directory's files returns null at that level, and the
                // caller's loop then moves on to the next sibling directory.
                return null;
            }
            catch (UnauthorizedAccessException)
            {
                return null;
            }

            if (pliki.Length > 0)
                return pliki[0];

            if (pfRekurencyjnie)
            {
                var katalogi = katalog.GetDirectories();
                // Subdirectories are searched one after another, and the first subtree that yields
                // a match ends the search.
                foreach (var katalog1 in katalogi)
                {
                    var plik = WyszukajPlik(katalog1.FullName, pfNazwaPliku, pfRekurencyjnie);
                    if (plik != null)
                        return plik;
                }
            }

            return null;
        }

        #endregion
    }
}
