using System;
using System.Collections.Generic;
using System.IO;

namespace com.qualelix.System7.Narzedzia
{
    /// <summary>
    /// Informacje o systemie operacyjnym.
    /// </summary>
    public static class NarzedziaOS
    {
        public static bool Is64BitOperatingSystem()
        {
            return Environment.Is64BitOperatingSystem;
        }

        /// <summary>
        /// Pierwsza wolna litera dysku szukana od Z w dół do D, np. "Z:\"; null gdy wszystkie są zajęte.
        /// </summary>
        public static string GetFreeDiskDriver()
        {
            var zajete = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (DriveInfo dysk in DriveInfo.GetDrives())
            {
                zajete.Add(dysk.Name);
            }
            for (char litera = 'Z'; litera >= 'D'; litera--)
            {
                string nazwa = litera + @":\";
                if (!zajete.Contains(nazwa))
                    return nazwa;
            }
            return null;
        }
    }
}
