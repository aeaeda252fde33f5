/*
 * Keeps user-modified recipe files, those matching *(usr) in the Zasoby\Receptury subfolder,
 * across product revisions of a development licence. ZachowajPlikiUSRProduktuDEV copies them from
 * a product revision folder into a backup tree under the common application data folder, laid out
 * as KopiaPlikowUSR\<product id>\<revision>\Zasoby\Receptury. The two Odtworz methods later
 * compare revision numbers of installed folders and of backups to choose which source to copy into
 * a target revision folder. Revision folder locations and the lists of revision numbers come from
 * PoleceniePobierzPlikiZSVN.
 */
using System;
using System.IO;

namespace com.qualelix.KUpdate.Plugin
{
    public class KontrolerPlikowUSR
    {
        /// <summary>
        /// Licence code of the development product. Licencja compares KodLicencji with it to pick
        /// an icon.
        /// </summary>
        public static readonly string KodLicencjiDEV = "/S7/DEV";
        string _PodfolderZasobyReceptury = @"Zasoby\Receptury";
        string _PodfolderQualelixSoftware = @"QUALELIX\ZentaRo";
        string _PodfolderKopiaPlikowUSR = "KopiaPlikowUSR";
        /// <summary>
        /// Used as a Directory.GetFiles pattern, so only file names ending in (usr) are copied,
        /// deleted or restored.
        /// </summary>
        string _FiltrPlikiUSR = "*(usr)";

        public void ZachowajPlikiUSRProduktuDEV(Int64 idProduktuLicencji, Int64 rewizjaZrodlowa)
        {
            // Nothing is backed up when the revision folder has no recipe subfolder.
            string folderZasobyReceptury = DajFolderZasobyReceptury(idProduktuLicencji, rewizjaZrodlowa);
            if (Directory.Exists(folderZasobyReceptury))
            {
                string folderKopiaZasobyReceptury = DajFolderZasobyRecepturyKopia(idProduktuLicencji, rewizjaZrodlowa);
                // An existing backup for this revision is first emptied of its USR files, so files
                // deleted from the source do not survive in the backup.
                if (!Directory.Exists(folderKopiaZasobyReceptury))
                {
                    Directory.CreateDirectory(folderKopiaZasobyReceptury);
                }
                else
                {
                    string[] plikiUSRWFolderzeDocelowym = Directory.GetFiles(folderKopiaZasobyReceptury, _FiltrPlikiUSR);
                    foreach (string plik in plikiUSRWFolderzeDocelowym)
                    {
                        File.Delete(plik);
                    }
                }

                string[] pliki = Directory.GetFiles(folderZasobyReceptury, _FiltrPlikiUSR);
                string plikDocelowy;
                foreach (string plik in pliki)
                {
                    plikDocelowy = Path.Combine(folderKopiaZasobyReceptury, Path.GetFileName(plik));
                    File.Copy(plik, plikDocelowy, true);
                }
            }
        }

        public void OdtworzPlikiUSRProduktuDEVDlaZaktualizowanegoFolderu(Int64 idProduktuLicencji, string katalogZrodlowy, string katalogDocelowy)
        {
            string[] podfolderyZasobyReceptury = katalogZrodlowy.Split('\\');
            // Both revisions are parsed from the last backslash-separated segment of the path.
            // Each path must therefore end in a number with no trailing backslash, or Int64.Parse
            // throws.
            Int64 rewizjaFolderuZrodlowego = Int64.Parse(podfolderyZasobyReceptury[podfolderyZasobyReceptury.Length - 1]);

            string[] podfolderyZasobyRecepturyDocelowy = katalogDocelowy.Split('\\');
            Int64 rewizjaFolderuDocelowego = Int64.Parse(podfolderyZasobyRecepturyDocelowy[podfolderyZasobyRecepturyDocelowy.Length - 1]);

            string folderZasobyRecepturyDocelowy = Path.Combine(katalogDocelowy, _PodfolderZasobyReceptury);
            if (Directory.Exists(folderZasobyRecepturyDocelowy))
            {
                // Picks the newest backup revision that is not above the target. Int64.MinValue
                // means none was found.
                Int64 rewizjaKopii = Int64.MinValue;
                var rewizjeKopii = PoleceniePobierzPlikiZSVN.DajNumeryRewizji(idProduktuLicencji, DajFolderNadrzednyProduktuWFolderzeKopii(idProduktuLicencji));
                foreach (var rewizja in rewizjeKopii)
                {
                    if (rewizja <= rewizjaFolderuDocelowego && rewizja > rewizjaKopii)
                    {
                        rewizjaKopii = rewizja;
                    }
                }

                // Files are restored only when that backup is newer than the source folder. For
                // example, with source 100, target 120 and backups 90, 110 and 130, backup 110 is
                // chosen; since it is above 100, its USR files replace those in the target. With
                // only backup 90, nothing changes.
                if (rewizjaKopii >= 0 && rewizjaKopii > rewizjaFolderuZrodlowego)
                {
                    // USR files already in the target are removed first, so the result is exactly
                    // the backup's set.
                    string[] plikiUSRWFolderzeDocelowym = Directory.GetFiles(folderZasobyRecepturyDocelowy, _FiltrPlikiUSR);
                    foreach (string plik in plikiUSRWFolderzeDocelowym)
                    {
                        File.Delete(plik);
                    }
                    //kopiujemy pliki USR z ostatnio zapisanego katalogu kopii
                    string folderPlikowUSRKopia = DajFolderZasobyRecepturyKopia(idProduktuLicencji, rewizjaKopii);
                    KopiujPlikiUSR(folderPlikowUSRKopia, folderZasobyRecepturyDocelowy);
                }
            }
        }

        public void OdtworzPlikiUSRProduktuDEVDlaNowegoFolderu(Int64 idProduktuLicencji, string katalogDocelowy)
        {
            string[] podfolderyZasobyRecepturyDocelowy = katalogDocelowy.Split('\\');
            Int64 rewizjaFolderuDocelowego = Int64.Parse(podfolderyZasobyRecepturyDocelowy[podfolderyZasobyRecepturyDocelowy.Length - 1]);

            string folderZasobyRecepturyDocelowy = System.IO.Path.Combine(katalogDocelowy, _PodfolderZasobyReceptury);
            if (Directory.Exists(folderZasobyRecepturyDocelowy))
            {
                // Finds the newest installed revision folder strictly below the target and keeps
                // it in rewizjaKopii.
                Int64 rewizjaKopii = Int64.MinValue;
                var rewizjeFolderow = PoleceniePobierzPlikiZSVN.DajNumeryRewizji(idProduktuLicencji);
                foreach (var rewizjaFolderu in rewizjeFolderow)
                {
                    if (rewizjaFolderu < rewizjaFolderuDocelowego)
                    {
                        if (rewizjaFolderu > rewizjaKopii)
                        {
                            rewizjaKopii = rewizjaFolderu;
                        }
                    }
                }

                // Finds the newest backup revision at or below the target and keeps it in
                // rewizjaOryginalu.
                Int64 rewizjaOryginalu = Int64.MinValue;
                var katalogNadrzednyProduktu = DajFolderNadrzednyProduktuWFolderzeKopii(idProduktuLicencji);
                var rewizjeKopii = PoleceniePobierzPlikiZSVN.DajNumeryRewizji(idProduktuLicencji, katalogNadrzednyProduktu);
                foreach (var rewizjaKopii1 in rewizjeKopii)
                {
                    if (rewizjaKopii1 <= rewizjaFolderuDocelowego)
                    {
                        if (rewizjaKopii1 > rewizjaOryginalu)
                        {
                            rewizjaOryginalu = rewizjaKopii1;
                        }
                    }
                }

                // An installed folder at least as new as the best backup wins; otherwise the
                // backup is used. For example, with target 120, installed folders 100 and 120 and
                // backup 110, 100 is below 110, so the files come from backup 110. Existing target
                // USR files are not deleted first here; files with the same name are only
                // overwritten.
                if (rewizjaKopii >= 0 && rewizjaKopii >= rewizjaOryginalu)
                {
                    string sciezkaOryginalu = DajFolderZasobyReceptury(idProduktuLicencji, rewizjaKopii);
                    KopiujPlikiUSR(sciezkaOryginalu, folderZasobyRecepturyDocelowy);
                }
                else if (rewizjaOryginalu >= 0)
                {
                    string sciezkaKopii = DajFolderZasobyRecepturyKopia(idProduktuLicencji, rewizjaOryginalu);
                    KopiujPlikiUSR(sciezkaKopii, folderZasobyRecepturyDocelowy);
                }
            }
        }

        private void KopiujPlikiUSR(string folderZrodlowy, string folderDocelowy)
        {
            if (!String.IsNullOrEmpty(folderZrodlowy))
            {
                // Directory.GetFiles throws if the source folder does not exist. Files of the same
                // name in the target are overwritten.
                string[] pliki = Directory.GetFiles(folderZrodlowy, _FiltrPlikiUSR);
                string plikDocelowy;
                foreach (string plik in pliki)
                {
                    plikDocelowy = Path.Combine(folderDocelowy, Path.GetFileName(plik));
                    File.Copy(plik, plikDocelowy, true);
                }
            }
        }

        private string DajFolderZasobyReceptury(Int64 idProduktuLicencji, Int64 rewizja)
        {
            string katalogProduktu = PoleceniePobierzPlikiZSVN.DajKatalogProduktu(idProduktuLicencji, rewizja);
            string folderZasobyReceptury = Path.Combine(katalogProduktu, _PodfolderZasobyReceptury);
            return folderZasobyReceptury;
        }

        private string DajFolderZasobyRecepturyKopia(Int64 idProduktuLicencji, Int64 rewizja)
        {
            string commonApplicationData = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            string folderNadrzednyKopiaPlikowUSR = Path.Combine(commonApplicationData, _PodfolderQualelixSoftware, _PodfolderKopiaPlikowUSR);
            // For example, product 5 and revision 110 give 5\110 under KopiaPlikowUSR.
            string folderPosrednikRodzic = String.Format(@"{0}\{1}", idProduktuLicencji, rewizja.ToString());
            string folderKopiaPlikowUSR = Path.Combine(folderNadrzednyKopiaPlikowUSR, folderPosrednikRodzic);
            if (!String.IsNullOrEmpty(folderKopiaPlikowUSR))
            {
                string folderKopiaZasobyReceptury = Path.Combine(folderKopiaPlikowUSR, _PodfolderZasobyReceptury);
                return folderKopiaZasobyReceptury;
            }
            return null;
        }

        /// <summary>
        /// Zwraca katalog, w którym znajdują się katalogi z kopiami USR, gdzie nazwy folderów są liczbami odpowiadającymi riwizjom, w których replikowano zmiany.
        /// </summary>
        /// <param name="idProduktu"></param>
        private string DajFolderNadrzednyProduktuWFolderzeKopii(Int64 idProduktu)
        {
            string commonApplicationData = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            string folderNadrzednyKopiaPlikowUSR = Path.Combine(commonApplicationData, _PodfolderQualelixSoftware, _PodfolderKopiaPlikowUSR);
            // This is the same root as in DajFolderZasobyRecepturyKopia without the revision
            // level, so its subfolders are the revision folders that method builds.
            string folderKopiaPlikowUSR = Path.Combine(folderNadrzednyKopiaPlikowUSR, idProduktu.ToString());
            return folderKopiaPlikowUSR;
        }
    }
}
