/*
 * Keeps local copies of product revisions checked out from SVN through SharpSvn. Each product gets
 * a parent folder under the common application data directory, named after its id, with one
 * subfolder per revision number. The helpers build these paths, find the highest numeric subfolder
 * and list revision numbers found locally or on the server. Wykonaj ties them together: it picks
 * the target folder, checks the revision out with retries in CheckoutWPetli2, writes the revision
 * date beside it, may rename the previous highest folder to the new revision, and for a DEV
 * licence calls KontrolerPlikowUSR. Each SvnClient is created and disposed inside the call that
 * uses it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using com.qualelix.System7.IntegratorUslug.Funkcje;
using Instalator;
using log4net;
using SharpSvn;
using System.Security.AccessControl;

namespace com.qualelix.KUpdate.Plugin
{
    /// <summary>
    /// Static helpers and the entry point Wykonaj, which checks out one revision of a product into
    /// ProgramData\QUALELIX\ZentaRo\&lt;idProduktu&gt;\&lt;rewizja&gt; and records the revision
    /// date beside it.
    /// </summary>
    public class PoleceniePobierzPlikiZSVN
    {
        #region delegaty

        public delegate void ZdarzeniePobierzLiczbePlikowDelegate(int liczbaPlikow);

        #endregion

        #region Metody

        /// <summary>
        /// One logger shared by every static method here; failures are written to it before being
        /// swallowed or rethrown.
        /// </summary>
        private static ILog _Logger = LogManager.GetLogger(typeof(PoleceniePobierzPlikiZSVN));

        private static bool SprawdzCzyKatalogJestKopiaRoboczaSVN(SvnClient client, string katalogLokalny) {
            // A folder counts as a working copy when SharpSvn can resolve its repository URI; a
            // null URI means it is not one.
            bool wynik = client.GetUriFromWorkingCopy(katalogLokalny) != null;
            return wynik;            
        }

        /// <summary>
        /// In the current layout the product's subfolder name is just the decimal id, so id 42
        /// gives "42".
        /// </summary>
        public static string DajPodkatalogZSVN(long idProduktu) {
            return idProduktu.ToString();
        }

        public static string DajPodkatalogZSVNStaraWersja(string adresSVN)
        {
            string[] czesciSerwisPodserwisProdukt = adresSVN.Split('/');
            string wynik = string.Format("{0}.{1}.{2}", czesciSerwisPodserwisProdukt[czesciSerwisPodserwisProdukt.Length - 3], czesciSerwisPodserwisProdukt[czesciSerwisPodserwisProdukt.Length - 2], czesciSerwisPodserwisProdukt[czesciSerwisPodserwisProdukt.Length - 1]);
            return wynik;
        }
        
        public static string DajKatalogProduktu(long idProduktu, long rewizja)
        {
            string katalogNadrzednyProduktu = DajKatalogNadrzednyProduktu(idProduktu);
            // Appends the revision as a subfolder of the product's parent folder, e.g. id 42 and
            // revision 1500 give ...\QUALELIX\ZentaRo\42\1500.
            string katalogProduktu = string.Format(@"{0}\{1}", katalogNadrzednyProduktu, rewizja.ToString());
            return katalogProduktu;
        }

        public static string DajKatalogNadrzednyProduktu(long idProduktu) {
            string podkatalogZSVN = DajPodkatalogZSVN(idProduktu);
            // Uses the machine-wide CommonApplicationData folder, so every user of the machine
            // shares the same product folders.
            string folderWlasny = string.Format(@"{0}\QUALELIX\ZentaRo\{1}", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), podkatalogZSVN);
            return folderWlasny;
        }

        public static string DajKatalogNadrzednyProduktuStaraWersja(string adresSVN)
        {
            string podkatalogZSVN = DajPodkatalogZSVNStaraWersja(adresSVN);
            string folderWlasny = string.Format(@"{0}\QUALELIX\ZentaRo\{1}", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), podkatalogZSVN);
            return folderWlasny;
        }
        /// <summary>
        /// Bardzo stara wersja (sprzed AktualizacjaWielkoskalowa dodającej Guid do ścieżki aktualizacji prod+wyd
        /// </summary>
        /// <param name="adresSVN"></param>
        /// <returns></returns>
        public static string DajKatalogNadrzednyProduktuBardzoStaraWersja(string adresSVN)
        {
            string podkatalogZSVN = DajPodkatalogZSVNStaraWersja(adresSVN);
            // Unlike the other layouts, this path sits beside the running application's base
            // directory rather than under the application data folder.
            string folderWlasny = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, podkatalogZSVN);
            return folderWlasny;
        }

        public static string DajKatalogProduktuONajwyzszejWersji(long idProduktu) {
            string podkatalogZSVN = DajPodkatalogZSVN(idProduktu);
            string folderNadrzedny = DajKatalogNadrzednyProduktu(idProduktu);
            DirectoryInfo dirInfoFolderNadrzedny = new DirectoryInfo(folderNadrzedny);
            // A missing parent folder yields an empty string, the same result as a parent with no
            // revision subfolders; callers test for "".
            if (!dirInfoFolderNadrzedny.Exists) {
                return "";
            }
            DirectoryInfo[] podkataloglFolderaNadrzednego = dirInfoFolderNadrzedny.GetDirectories();
            long najwyzszaRewizja = long.MinValue;
            long tymczasowaRewWPetli;
            foreach (DirectoryInfo podfolder in podkataloglFolderaNadrzednego) {
                // Only subfolders whose names parse as long count as revisions; names such as
                // "tmp" are ignored. For subfolders "120", "95" and "tmp" the result is
                // parent\120.
                if (long.TryParse(podfolder.Name, out tymczasowaRewWPetli)) {
                    if (tymczasowaRewWPetli > najwyzszaRewizja) {
                        najwyzszaRewizja = tymczasowaRewWPetli;
                    }
                }
            }
            string wynik = "";
            // long.MinValue stays as the marker that no numeric subfolder was found, so the result
            // stays "".
            if (najwyzszaRewizja > long.MinValue) {
                wynik = string.Format(@"{0}\{1}", folderNadrzedny, najwyzszaRewizja.ToString());
            }
            return wynik;
        }

        /// <summary>
        /// Same search as DajKatalogProduktuONajwyzszejWersji, but for a parent folder given
        /// directly, so it also works for the older layouts.
        /// </summary>
        public static string DajKatalogProduktuONajwyzszejWersjiDlaKataloguNadrzednego(string folderNadrzedny) {
            DirectoryInfo dirInfoFolderNadrzedny = new DirectoryInfo(folderNadrzedny);
            if (!dirInfoFolderNadrzedny.Exists) {
                return "";
            }
            DirectoryInfo[] podkataloglFolderaNadrzednego = dirInfoFolderNadrzedny.GetDirectories();
            long najwyzszaRewizja = long.MinValue;
            long tymczasowaRewWPetli;
            foreach (DirectoryInfo podfolder in podkataloglFolderaNadrzednego) {
                if (long.TryParse(podfolder.Name, out tymczasowaRewWPetli)) {
                    if (tymczasowaRewWPetli > najwyzszaRewizja) {
                        najwyzszaRewizja = tymczasowaRewWPetli;
                    }
                }
            }
            string wynik = "";
            if (najwyzszaRewizja > long.MinValue) {
                wynik = string.Format(@"{0}\{1}", folderNadrzedny, najwyzszaRewizja.ToString());
            }
            return wynik;
        }

        public static List<long> DajNumeryRewizji(long idProduktu, string folderNadrzedny)
        {
            List<long> wynik = new List<long>();
            DirectoryInfo dirInfoFolderNadrzedny = new DirectoryInfo(folderNadrzedny);
            if (!dirInfoFolderNadrzedny.Exists)
            {
                return wynik;
            }
            DirectoryInfo[] podkataloglFolderaNadrzednego = dirInfoFolderNadrzedny.GetDirectories();
            long tymczasowaRewWPetli;
            foreach (DirectoryInfo podfolder in podkataloglFolderaNadrzednego)
            {
                // A name that fails to parse leaves the out value at 0, so non-numeric folders and
                // a folder named "0" are both skipped by the test below.
                long.TryParse(podfolder.Name, out tymczasowaRewWPetli);
                if (tymczasowaRewWPetli != 0)
                {
                    wynik.Add(tymczasowaRewWPetli);
                }
            }
            // Sort followed by Reverse gives descending order, so index 0 holds the highest local
            // revision. Wykonaj relies on this.
            wynik.Sort();
            wynik.Reverse();
            return wynik;
        }

        public static List<long> DajNumeryRewizji(long idProduktu)
        {
            string folderNadrzedny = DajKatalogNadrzednyProduktu(idProduktu);
            return DajNumeryRewizji(idProduktu, folderNadrzedny);
        }

        public static long DajNumerRewizjiNaSerwerze(string loginSVN, string hasloSVN, string adresSVN)
        {
            using (SvnClient client = new SvnClient())
            {
                client.Authentication.Clear();
                client.Authentication.DefaultCredentials = new System.Net.NetworkCredential(loginSVN, hasloSVN);
                SvnInfoEventArgs infoProduktu;
                // Returns the last revision that changed the given address, not the repository
                // head. Connection or authentication errors propagate to the caller.
                client.GetInfo(adresSVN, out infoProduktu);
                return infoProduktu.LastChangeRevision;
            }
        }

        public static List<long> DajNumeryRewizjiNaSerwerze(string loginSVN, string hasloSVN, string adresSVN)
        {
            List<long> wynik = new List<long>();
            using (SvnClient client = new SvnClient())
            {
                client.Authentication.Clear();
                client.Authentication.DefaultCredentials = new System.Net.NetworkCredential(loginSVN, hasloSVN);
                SvnInfoEventArgs infoProduktu;
                try
                {
                    // The info call acts as a reachability check: if it fails, the error is logged
                    // and an empty list is returned instead of throwing.
                    client.GetInfo(adresSVN, out infoProduktu);
                }
                catch(Exception ex) {
                    _Logger.Error(ex.ToString());
                    return wynik;
                }

                Uri uri = new Uri(adresSVN);
                SvnLogArgs args = new SvnLogArgs();
                System.Collections.ObjectModel.Collection<SvnLogEventArgs> logEventArgs;
                // Default log arguments return every log entry for the address; each entry
                // contributes its revision number. Errors from this call are not caught here.
                client.GetLog(uri, args, out logEventArgs);
                foreach(SvnLogEventArgs args2 in logEventArgs) {
                    wynik.Add(args2.Revision);
                }
            }
            return wynik;
        }

        public static void KopiujKatalog(DirectoryInfo source, DirectoryInfo target)
        {
            if (!Directory.Exists(target.FullName))
            {
                Directory.CreateDirectory(target.FullName);
            }

            //Copy all the files & Replaces any files with the same name
            foreach (FileInfo fi in source.GetFiles())
            {
                // Existing files with the same name in the target are overwritten.
                fi.CopyTo(Path.Combine(target.ToString(), fi.Name), true);
            }

            //Now Create all of the directories
            foreach (DirectoryInfo diSourceSubDir in source.GetDirectories())
            {
                // CreateSubdirectory returns the folder even if it already exists, so copying onto
                // an existing tree merges into it.
                DirectoryInfo nextTargetSubDir = target.CreateSubdirectory(diSourceSubDir.Name);
                KopiujKatalog(diSourceSubDir, nextTargetSubDir);
            }
        }

        private static int DajLiczbePlikowWKatalogu(DirectoryInfo source)
        {
            int wynik = 0;
            // Counts files and also folders: each subfolder adds one for itself plus its own
            // contents. A root with 2 files and one subfolder holding 3 files gives 2 + 1 + 3 = 6.
            wynik += source.GetFiles().Length;
            foreach (DirectoryInfo diSourceSubDir in source.GetDirectories())
            {
                wynik++;
                wynik += DajLiczbePlikowWKatalogu(diSourceSubDir);
            }
            return wynik;
        }

        public void Wycofaj() {}

        public string Nazwa()
        {
            // The display name is looked up through the translation table, so it follows the
            // active language.
            return Tlumacz.DajTekst(Teksty.PobierzPlikiZSVN_PobieraniePlikowZSVN);
        }

        public EventHandler<SvnNotifyEventArgs> ZdarzeniePobierzPlikZSVNDelegate;

        /// <summary>
        /// Na przekór wszystkim moim packom, SharpSVN nie ma funkcji usuwającej folder bez względu na jego zawartość.
        /// Dlatego tutaj sporządzam taką funkcję
        /// </summary>
        /// <param name="folderPath"></param>
        /// <param name="wildcardPattern"></param>
        /// <param name="top"></param>
        public static void DeleteSubFolders(string folderPath, string wildcardPattern, bool top)
        {

            string[] items;

            // With top set, only subfolders matching the pattern anywhere in the tree are removed;
            // files directly in folderPath and folderPath itself are kept.
            if (top)
            {
                items = Directory.GetDirectories(folderPath, wildcardPattern, SearchOption.AllDirectories);
            }

            else {
                items = Directory.GetFileSystemEntries(folderPath, wildcardPattern);
            }
            // Delete all child files and folders.

            foreach (string item in items)
            {

                // If item is an existing folder delete folders files recursively

                if (Directory.Exists(item))
                {
                    // With AllDirectories a nested match may already have been deleted with its
                    // parent, which is why each item is checked with Directory.Exists before
                    // recursing.
                    DeleteSubFolders(item, "*", false);
                }
                else if (File.Exists(item))
                {

                    // Clear files read-only attribute to prevent acess related exceptions

                    // Delete file item

                    FileAttributes fileAttrs = File.GetAttributes(item);

                    // File.Delete throws on a read-only file, so the read-only bit is cleared
                    // first while the other attributes are kept.
                    if ((fileAttrs & FileAttributes.ReadOnly) != 0)
                        File.SetAttributes(item, fileAttrs & ~FileAttributes.ReadOnly);

                    File.Delete(item);
                }
            }
            // Delete top folder if required

            if (!top)
                Directory.Delete(folderPath);
        }

        #endregion

        /// <summary>
        /// Wykonuje pobieranie plików z SVN. Parametr zdarzenie pobierz plik stosuje się jako ProgressValue, a nie setValue
        /// </summary>
        /// <param name="slownikDanych"></param>
        /// <param name="zdarzeniePobierzPlikZSVN"></param>
        public static void Wykonaj(Dictionary<string, object> slownikDanych, EventHandler<SvnNotifyEventArgs> zdarzeniePobierzPlikZSVN)
        {
            // Every failure inside, including a missing dictionary key or a value of the wrong
            // type in the casts below, is logged and rethrown with its original stack.
            try{
            //przygotowanie do wywołania funkcji
            long idProduktu = (long)slownikDanych["idProduktu"];
            string loginSVN = (string)slownikDanych["loginSVN"];
            string hasloSVN = (string)slownikDanych["hasloSVN"];
            string adresSVN = (string)slownikDanych["adresSVN"];
            string kodSerweraCR = (String)slownikDanych["kodSerweraCR"];
            string _katalogProduktu = (string)slownikDanych["katalogProduktu"];
            long rewizja = (long)slownikDanych["rewizja"];
            bool pozwalajAktualizowacKatalogProduktuONawyzszejWersji = (bool)slownikDanych["pozwalajAktualizowacKatalogProduktuONawyzszejWersji"];
            // An empty katalogProduktu means the caller leaves the choice of folder to this
            // method. Otherwise the given folder is used as is, and the rename step below never
            // runs.
            bool katalogProduktuPusty = String.IsNullOrEmpty(_katalogProduktu);
            
            //logika prostych działań
            string sciezkaPlikuProd = null;
            string sciezkaPlikuWyd = null;
            // Stays false unless the caller allows it and the conditions below hold, so by default
            // each revision gets its own new folder.
            bool aktualizujKatalogNajnowszejWersji = false;
            String kodLicencji = (string)slownikDanych["kodLicencji"];

            bool czyKatalogProduktuBylPusty = false;
            bool zmienionoKatalogProduktu = false;

            string katalogProduktu = _katalogProduktu;

            //wykonanie
            using (SvnClient client = new SvnClient())
            {
                client.Authentication.Clear();
                client.Authentication.DefaultCredentials = new System.Net.NetworkCredential(loginSVN, hasloSVN);

                List<long> listaNumerowRewizji;

                if (katalogProduktuPusty)
                {
                    sciezkaPlikuProd = DajKatalogProduktu(idProduktu, rewizja);
                    sciezkaPlikuWyd = DajKatalogProduktuONajwyzszejWersji(idProduktu);
                    listaNumerowRewizji = DajNumeryRewizji(idProduktu);
                    if (pozwalajAktualizowacKatalogProduktuONawyzszejWersji)
                    {
                        // Reuse the newest local folder only when one exists, it is not already
                        // the target, and the requested revision is above the highest local one.
                        // With local folders 1400 and 1350 and revision 1500, the checkout goes
                        // into \1400, which is later renamed to \1500. With revision 1300, a new
                        // folder \1300 is used.
                        aktualizujKatalogNajnowszejWersji = sciezkaPlikuWyd != "" && sciezkaPlikuWyd != sciezkaPlikuProd && listaNumerowRewizji.Count > 0 && rewizja > listaNumerowRewizji[0];
                    }
                    if (aktualizujKatalogNajnowszejWersji)
                    {
                        katalogProduktu = sciezkaPlikuWyd;
                    }
                    else
                    {
                        katalogProduktu = sciezkaPlikuProd;
                    }
                }
                if (!Directory.Exists(katalogProduktu))
                {
                    Directory.CreateDirectory(katalogProduktu);
                    // The flag marks a folder created by this call. The DEV USR branch below uses
                    // it to pick the new-folder variant.
                    czyKatalogProduktuBylPusty = true;
                }


                string sciezkaPlikuInfoZBledem = katalogProduktu + @"\svn.error";
                // Creates the marker file, or truncates it to zero length if it exists, before the
                // checkout starts.
                File.Create(sciezkaPlikuInfoZBledem).Close();

                // The caller's handler gets SharpSvn notifications for each item during the
                // checkout that follows.
                client.Notify += zdarzeniePobierzPlikZSVN;
                CheckoutWPetli2(client, rewizja, adresSVN, katalogProduktu);
                
                // Limit 1 at the requested operational revision fetches that single log entry,
                // whose date is stored next to the files. An empty result would throw at index 0.
                SvnLogArgs args = new SvnLogArgs { Limit = 1, OperationalRevision = rewizja };
                Uri uriKatalogu = new Uri(adresSVN);
                System.Collections.ObjectModel.Collection<SvnLogEventArgs> logEventArgs;
                client.GetLog(uriKatalogu, args, out logEventArgs);
                DateTime dataRewizji = logEventArgs[0].Time.Date;
                ZapiszDateRewizji(dataRewizji, katalogProduktu);
            }

                //jeżeli wolno wyprowadzamy najnowszą wersję produktu
                if (katalogProduktuPusty)
                {
                    if (aktualizujKatalogNajnowszejWersji)
                    {
                        // The garbage collection and the rename run only after the SvnClient has
                        // been disposed.
                        GC.Collect();
                        DirectoryInfo folderJakoNowszy = new DirectoryInfo(sciezkaPlikuWyd);
                        try
                        {
                            // DirectoryInfo.MoveTo renames the updated folder from the old
                            // revision number to the requested one.
                            folderJakoNowszy.MoveTo(sciezkaPlikuProd);
                        }
                        catch (Exception ex)
                        {
                            _Logger.Error(ex.ToString());
                            //aktualnie uruchomiony plik dll lub exe z katalogu nadrzędnego powoduje zablokowanie dostępu do zawartości tego katalogu podczas zmiany jego nazwy z zewnątrz aplikacji. Przywracamy uprawnienia do katalogu i dajemy czasu na zwolnienie zasobów.
                            System.Threading.Thread.Sleep(3000);
                            UstawUprawnieniaDlaFolderu(sciezkaPlikuWyd); 
                            // The rename is retried once after a three-second wait; a second
                            // failure goes to the outer catch and is rethrown.
                            folderJakoNowszy.MoveTo(sciezkaPlikuProd);
                        }
                        zmienionoKatalogProduktu = true;
                    }
                }

                // USR file handling runs only for the DEV licence code. A folder created here and
                // a renamed folder are mutually exclusive, because the rename path always writes
                // into an existing folder.
                if (kodLicencji == KontrolerPlikowUSR.KodLicencjiDEV)
                {
                    KontrolerPlikowUSR kontrolerPlikowUSR = new KontrolerPlikowUSR();

                    if (czyKatalogProduktuBylPusty) {
                        kontrolerPlikowUSR.OdtworzPlikiUSRProduktuDEVDlaNowegoFolderu(idProduktu, katalogProduktu);
                    } else if (zmienionoKatalogProduktu) {
                        kontrolerPlikowUSR.OdtworzPlikiUSRProduktuDEVDlaZaktualizowanegoFolderu(idProduktu, sciezkaPlikuWyd, sciezkaPlikuProd);
                    }
                }
                
            }catch(Exception ex01) {
                _Logger.Error(ex01.ToString());
                throw;
            }
        }

        public static void ZapiszDateRewizji(DateTime dataRewizji, String katalogProduktu) {
            // Stored as year;month;day without zero padding, and the file is overwritten on each
            // call. Encoding.UTF8 writes a byte order mark.
            String dataRewizjiString = String.Format("{0};{1};{2}", dataRewizji.Year, dataRewizji.Month, dataRewizji.Day);
            String plikDatyRewizji = DajSciezkeDoPlikuDatyRewizji(katalogProduktu);
            File.WriteAllText(plikDatyRewizji, dataRewizjiString, Encoding.UTF8);
        }

        public static bool DajRewizjeCzas(String katalogProduktu, out long rewizja, out DateTime czas) {
            rewizja = 0;
            // Defaults returned when the lookup does not fill them: revision 0 and the current
            // time.
            czas = DateTime.Now;
            try {
                using (SvnClient client = new SvnClient()) {
                    // Returns true for any working copy, even if GetInfo reports failure and the
                    // defaults stay. It returns false for a folder that is not a working copy or
                    // when an exception was logged.
                    if (client.GetUriFromWorkingCopy(katalogProduktu) != null) {
                        SvnTarget target = SvnTarget.FromString(katalogProduktu);
                        SvnInfoEventArgs wynikInfo;
                        if (client.GetInfo(target, out wynikInfo)) {
                            rewizja = wynikInfo.Revision;
                            // The last change time is converted to local time before being
                            // returned.
                            czas = wynikInfo.LastChangeTime.ToLocalTime();
                        }
                        return true;
                    }
                }
            }
            catch(Exception ex) {
                _Logger.Error(ex.ToString());
            }
            return false;
        }

        static string DajSciezkeDoPlikuDatyRewizji(String katalogProduktu) {
            string wynik = katalogProduktu + @"\dataRewizji.txt";
            return wynik;
        }

        static void UstawUprawnieniaDlaFolderu(String folder) {
            DirectorySecurity ds = Directory.GetAccessControl(folder);
            FileSystemAccessRule rule = new FileSystemAccessRule(Environment.UserDomainName + "\\" + Environment.UserName, FileSystemRights.FullControl, AccessControlType.Allow);
            ds.AddAccessRule(rule);
        }

        static void CheckoutWPetli2(SvnClient client, long rewizjaDocelowa, string adresSVN, string katalog)
        {
            SvnCheckOutArgs a = new SvnCheckOutArgs();
            a.Revision = rewizjaDocelowa;

            // Up to 50 attempts with no pause between them; only the last failure reaches the
            // caller.
            int proby = 50;
            for (int i = 0; i < proby; i++)
            {
                try
                {
                    if (Directory.Exists(katalog)) {
                        try {
                            // CleanUp on an existing folder clears working-copy locks left by an
                            // interrupted earlier attempt. A failed cleanup is only logged, so the
                            // checkout is still tried.
                            client.CleanUp(katalog);
                        } catch (Exception ex) {
                            _Logger.Error(ex.ToString());
                        }
                    }
                    // A successful checkout leaves the loop at once, so later attempts never run.
                    client.CheckOut(new Uri(adresSVN), katalog, a);
                    
                    break;
                }
                catch (Exception ex)
                {
                    _Logger.Error(ex.ToString());
                    //jeżeli wystąpił wyjątek, to przejdź do następnej próby
                    if (i < proby - 1)
                    {
                        continue;
                    }
                    else
                    {
                        //wyjątek nawet po wszystkich próbach
                        throw;
                    }
                }
            }
        }

        public static System.Collections.ObjectModel.Collection<SvnLogEventArgs> DajInformacjeOZmianach(string loginSVN, string hasloSVN, string adresSVN, int liczbaRewizji) {
            try
            {
                using (SvnClient client = new SvnClient())
                {
                    client.Authentication.Clear();
                    client.Authentication.DefaultCredentials = new System.Net.NetworkCredential(loginSVN, hasloSVN);
                    SvnInfoEventArgs infoProduktu;
                    // The info call checks that the address is reachable before the log is read;
                    // any error is logged and rethrown.
                    client.GetInfo(adresSVN, out infoProduktu);

                    Uri uri = new Uri(adresSVN);
                    SvnLogArgs args = new SvnLogArgs();
                    // Limit caps how many log entries are returned.
                    args.Limit = liczbaRewizji;
                    System.Collections.ObjectModel.Collection<SvnLogEventArgs> logEventArgs;
                    client.GetLog(uri, args, out logEventArgs);
                    return logEventArgs;
                }
            }
            catch(Exception ex) {
                _Logger.Error(ex.ToString());
                throw;
            }
        }

        public static bool SprawdzPolaczenieZSVN(string loginSVN, string hasloSVN, string adresSVN)
        {
            using (SvnClient client = new SvnClient())
            {
                client.Authentication.Clear();
                client.Authentication.DefaultCredentials = new System.Net.NetworkCredential(loginSVN, hasloSVN);
                try
                {
                    SvnInfoEventArgs infoProduktu;
                    // The result is ignored; true means only that the address answered with these
                    // credentials, and false means the error was logged.
                    client.GetInfo(adresSVN, out infoProduktu);
                }
                catch (Exception ex)
                {
                    _Logger.Error(ex.ToString());
                    return false;
                }
            }
            return true;
        }
    }
}
