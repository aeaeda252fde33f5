using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace com.qualelix.krk
{
    /// <summary>
    /// Kompresja tekstu (np. XML) do napisu: tekst w UTF-8 spakowany GZip i zapisany w Base64.
    /// </summary>
    public static class Zipper
    {
        public static string CompressXmlText(string tekst)
        {
            byte[] dane = Encoding.UTF8.GetBytes(tekst);
            using (var wynik = new MemoryStream())
            {
                using (var gzip = new GZipStream(wynik, CompressionMode.Compress))
                {
                    gzip.Write(dane, 0, dane.Length);
                }
                return Convert.ToBase64String(wynik.ToArray());
            }
        }

        /// <summary>
        /// Odwrotność CompressXmlText; napis, który nie jest Base64 lub GZip, zgłasza wyjątek.
        /// </summary>
        public static string DecompressXmlText(string skompresowany)
        {
            using (var zrodlo = new MemoryStream(Convert.FromBase64String(skompresowany)))
            using (var gzip = new GZipStream(zrodlo, CompressionMode.Decompress))
            using (var czytnik = new StreamReader(gzip, Encoding.UTF8))
            {
                return czytnik.ReadToEnd();
            }
        }
    }
}
