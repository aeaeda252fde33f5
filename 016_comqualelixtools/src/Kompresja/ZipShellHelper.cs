/*
 * Wraps ZipFile extraction and creation so that callers get true or false instead of an exception.
 * Invalid arguments are reported through the shared DystrybutorKomunikatow instance with
 * ZglosBledneWejscie, and any thrown exception is passed to its PublikujKomunikat before false is
 * returned.
 */
using System;
using System.IO;
using System.IO.Compression;
using com.qualelix.tools.Komunikaty;

namespace com.qualelix.tools.Kompresja
{
    public static class ZipShellHelper
    {
        #region Metody

        public static bool DekompresujKatalog(FileInfo _pfZip, DirectoryInfo _pfKatalog)
        {
            try
            {
                // Extraction needs both the archive and the target directory to exist already,
                // because the target is not created here.
                if (_pfZip == null || !_pfZip.Exists || _pfKatalog == null || !_pfKatalog.Exists){
                    DystrybutorKomunikatow.Instancja.ZglosBledneWejscie();
                    return false;
                }

                var plik = _pfZip.FullName;
                var katalog = _pfKatalog.FullName;
                // This two-argument overload throws an IOException when an entry would overwrite
                // an existing file, so extracting twice into the same directory ends in the catch
                // and returns false.
                ZipFile.ExtractToDirectory(plik, katalog);

                return true;
            }
            catch (Exception e)
            {
                DystrybutorKomunikatow.Instancja.PublikujKomunikat(e);
            }

            return false;
        }

        public static bool KompresujKatalog(FileInfo _pfZip, DirectoryInfo _pfKatalog)
        {
            try
            {
                // The archive itself need not exist, but CreateFromDirectory throws if a file with
                // that name already exists, which also lands in the catch.
                if (_pfZip == null || _pfKatalog == null || !_pfKatalog.Exists){
                    DystrybutorKomunikatow.Instancja.ZglosBledneWejscie();
                    return false;
                }

                var zip = _pfZip.FullName;
                var katalog = _pfKatalog.FullName;
                ZipFile.CreateFromDirectory(katalog, zip);

                return true;
            }
            catch (Exception e)
            {
                DystrybutorKomunikatow.Instancja.PublikujKomunikat(e);
            }

            return false;
        }

        #endregion

    }
}
