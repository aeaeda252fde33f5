/*
 * Manages an encrypted SolFS storage file and its kernel drivers, and fills that storage with
 * files from Subversion. The drivers are installed or removed under one program name. The storage
 * file zasoby.st is mounted as a virtual disk that only two client executables may reach, and it
 * receives a checkout of a Subversion folder. The Storage field is the shared state:
 * PrzypnijZasoby opens or creates the storage and mounts it, and OdepnijZasoby later removes that
 * mount point and closes it, doing nothing while the field is still null. The checkout runs only
 * when the destination from KResourcesSVN already exists as a directory, and on failure the mount
 * of that same name is detached. Open and GetFileAsFileStream work on a storage passed to them
 * rather than on the field.
 */
using System;
using System.IO;
using SolFSDrv;

namespace com.qualelix.System7.Narzedzia
{
    public class SolFSTools
    {
        /// <summary>
        /// Null until PrzypnijZasoby assigns it; OdepnijZasoby reads it to detach and close the
        /// mounted storage.
        /// </summary>
        private SolFSDrv.SolFSStorage Storage = null;
        /// <summary>
        /// Picks a random name on first read and caches it in the static _KResources, so every
        /// later read, from any instance, returns the same name.
        /// </summary>
        public static string KResources
        {
            get
            {
                if (string.IsNullOrEmpty(_KResources))
                {
                    System.Random Gen = new System.Random();

                    // Next(1000) gives 0 to 999, so the name ranges from QUALELIX0 to QUALELIX999.
                    int LosowaLiczba = Gen.Next(1000);

                    _KResources = "QUALELIX" + LosowaLiczba.ToString();
                }

                return _KResources;
            }
        }
        static string _KResources = string.Empty;
        /// <summary>
        /// Asks NarzedziaOS.GetFreeDiskDriver on first read and caches the result; an empty result
        /// is not cached, so the next read asks again. The same value is both the checkout
        /// destination and the mount name detached on failure.
        /// </summary>
        public static string KResourcesSVN
        {
            get
            {
                if (string.IsNullOrEmpty(_KResourcesSVN))
                {
                    _KResourcesSVN = NarzedziaOS.GetFreeDiskDriver();
                }

                return _KResourcesSVN;
            }
        }
        static string _KResourcesSVN = string.Empty;

        const string DrvProgramName = "QUALELIXSolFsDriver";

        /// <summary>
        /// Sets the SolFS registration key on every construction, before any storage is opened
        /// through this instance.
        /// </summary>
        public SolFSTools()
        {
            SolFSDrv.SolFSStorage.SetRegistrationKey("SOLFS_REGISTRATION_KEY_PLACEHOLDER");
        }
        /// <summary>
        /// Wykonuje otwarcie storage przydzielonego dla pliku wskazanego w parametrze
        /// fileName. Wynik zwraca poprzez flagę boolean.
        /// </summary>
        /// <param name="katalogAplikacji"></param>
        /// <param name="fileName"></param>
        /// <param name="Storage"></param>
        /// <returns></returns>
        bool Open(string katalogAplikacji, string fileName, ref SolFSStorage Storage)
        {
            // The ref parameter Storage hides the Storage field, so this method leaves the field
            // untouched and hands the storage back to the caller instead.
            Storage = new SolFSStorage();

            // Joined with no separator, so katalogAplikacji must end with a path separator for the
            // file to land inside that directory.
            string sciezkaStorage = katalogAplikacji + fileName;

            Storage.FileName = sciezkaStorage;
            try
            {
                // An existing file is opened as is; otherwise the unopened object is disposed and
                // replaced by one built with the creating constructor, using the same arguments as
                // PrzypnijZasoby.
                if (File.Exists(Storage.FileName))
                {
                    Storage.Open(StorageOpenMode.Normal);
                }
                else
                {
                    Storage.Dispose();
                    Storage = new SolFSStorage(sciezkaStorage, true, 4096, false, false, '\\', "eee");
                }
            }
            catch (Exception E)
            {
                string B = E.Message;

                // Any exception from opening or creating gives false, and the ref argument then
                // still holds an object that was not opened.
                return false;
            }

            return true;
        }
        /// <summary>
        /// Wykonuje odczyt wskazanego w parametrze fileName pliku ze storage.
        /// Wynik zwraca do FileStream w parametrze fileStream.
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="storage"></param>
        /// <param name="fileStream"></param>
        /// <returns></returns>
        bool GetFileAsFileStream(string fileName, SolFSStorage storage, ref System.IO.FileStream fileStream)
        {
            // Created before the try, so a failure to open the local file surfaces as an exception
            // rather than as false; FileMode.Create truncates any existing local file of that
            // name.
            fileStream = new System.IO.FileStream(fileName, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);

            try
            {
                // Opens the storage entry under the same path string as the local file, with
                // Blowfish encryption and a fixed password.
                SolFSDrv.SolFSStream ReadFileStream = new SolFSDrv.SolFSStream(storage, fileName, false,
                    true, false, true, true, "password", SolFSDrv.SolFSEncryption.Blowfish, 0);
                try
                {
                    int BufferSize = 1024 * 1024;  // 1 MB buffer
                    byte[] buffer = new byte[BufferSize];
                    long BytesLeft = 0;
                    // Copies in chunks of at most 1 MB, the last chunk being the remainder. For a
                    // 2.5 MB entry the loop writes 1 MB, 1 MB, then 0.5 MB.
                    while (ReadFileStream.Position < ReadFileStream.Length)
                    {
                        if (ReadFileStream.Length - ReadFileStream.Position < BufferSize)
                            BytesLeft = ReadFileStream.Length - ReadFileStream.Position;
                        else
                            BytesLeft = BufferSize;
                        // The cast to int cannot overflow because BytesLeft never exceeds
                        // BufferSize.
                        ReadFileStream.Read(buffer, 0, (int)BytesLeft);
                        fileStream.Write(buffer, 0, (int)BytesLeft);
                    }
                }
                catch (SolFSDrv.ESolFSError SolFSError)
                {
                    string B = SolFSError.Message;

                    // SolFS errors during the copy, or on opening the entry, both null the output
                    // and return false; other exception types propagate to the caller.
                    fileStream = null;

                    return false;
                }

                return true;
            }
            catch (SolFSDrv.ESolFSError SolFSError)
            {
                string A = SolFSError.Message;

                fileStream = null;

                return false;
            }
        }



        /// <summary>
        /// Hash callback that writes an all-zero hash and reports success through Result set to 0,
        /// whatever the buffer holds.
        /// </summary>
        protected void Sample_CalculateHash(SolFSStorage Sender, byte[] buffer, byte[] hashBuffer, ref int Result)
        {
            Result = 0;

            for (int I = 0; I < hashBuffer.Length; I++)
                hashBuffer[I] = 0;
        }

        /// <summary>
        /// Counterpart that reports every buffer as valid and succeeds, without looking at the
        /// buffer or the hash.
        /// </summary>
        protected void Sample_ValidateHash(SolFSStorage Sender, byte[] buffer, byte[] hashBuffer, ref bool Valid, ref int Result)
        {
            Result = 0;

            Valid = true;
        }

        /// <summary>
        /// XORs each data byte with the key repeated cyclically; with a 3-byte key, byte 4 uses
        /// key[1]. Applying it twice restores the data, which is why the decrypt callback is
        /// identical. A zero-length key makes the modulo throw.
        /// </summary>
        protected void Sample_EncryptData(SolFSStorage Sender, byte[] key, byte[] data, uint ObjectID, uint PageIndex, ref int Result)
        {
            for (int I = 0; I < data.Length; I++)
                data[I] ^= key[I % key.Length];
            Result = 0;
        }

        /// <summary>
        /// The same XOR as the encrypt callback, so it exactly undoes it.
        /// </summary>
        protected void Sample_DecryptData(SolFSStorage Sender, byte[] key, byte[] data, uint ObjectID, uint PageIndex, ref int Result)
        {
            for (int I = 0; I < data.Length; I++)
                data[I] ^= key[I % key.Length];
            Result = 0;
        }

        /// <summary>
        /// Reports only whether the drivers registered under DrvProgramName are loaded; the
        /// mounting-point counts and the status are discarded.
        /// </summary>
        public bool IsSolFSDriversInstalled()
        {
            bool flagaSterownika = true;
            bool loaded = false;
            uint OriginalMountingPointCount, PresentMountingPointCount;
            DriverStatus Status;
            SolFSDrv.SolFSStorage.GetDriversStatus(flagaSterownika, out loaded, out OriginalMountingPointCount, out PresentMountingPointCount, out Status, DrvProgramName);

            return loaded;
        }

        public void InstallDrivers(string katalogAplikacji, out bool reboot)
        {
            reboot = false;

            bool flagaSterownika = true;
            bool loaded = false;
            uint OriginalMountingPointCount, PresentMountingPointCount;
            DriverStatus Status;
            SolFSDrv.SolFSStorage.GetDriversStatus(flagaSterownika, out loaded, out OriginalMountingPointCount, out PresentMountingPointCount, out Status, DrvProgramName);
            // If the drivers are already loaded they are left alone and reboot stays false.
            if (loaded)
                return;

            //sterowniki
             string solFsDriverLocation; string solDiskDriverLocation;

            // Picks the driver folder by OS bitness. With katalogAplikacji "C:\App" on 64-bit
            // Windows the paths become C:\App\Drivers\Amd64\solfs.sys and
            // C:\App\Drivers\Amd64\soldisk.sys.
            bool WinOs64Bit = NarzedziaOS.Is64BitOperatingSystem();

            string plikSterownikaSolFS_x86 = @"Drivers\Win32";
            string plikSterownikaSolFS_x64 = @"Drivers\Amd64";

            string PodKatalog_SolFS_Win =  plikSterownikaSolFS_x86;
            if (WinOs64Bit) // Wersja 64 bitowa
                PodKatalog_SolFS_Win = plikSterownikaSolFS_x64;

            solFsDriverLocation = katalogAplikacji + "\\" + PodKatalog_SolFS_Win + "\\solfs.sys";
            solDiskDriverLocation = katalogAplikacji + "\\" + PodKatalog_SolFS_Win + "\\soldisk.sys";

            reboot = false;
            // Registers both driver files under DrvProgramName, the same name the status queries
            // use; reboot comes from this call.
            SolFSDrv.SolFSStorage.InstallDrivers(solDiskDriverLocation, solFsDriverLocation, out reboot, DrvProgramName);
        }

        public void UninstallDrivers(out bool reboot)
        {
            reboot = false;
            // Removes the drivers registered under the same program name; reboot comes from the
            // library call.
            SolFSDrv.SolFSStorage.UninstallDrivers(out reboot, DrvProgramName);
        }

        public void OdepnijZasoby(string resources)
        {
            // Does nothing when PrzypnijZasoby has never assigned a storage.
            if (Storage == null)
                return;

            //Odpięcie/ zamknięcie dysku wirtualnego
            Storage.DeleteMountingPoint(resources);
            // The mount point is removed first, while the storage object is still open, and only
            // then is the storage closed.
            Storage.Close();
        }

        /// <summary>
        /// Checks out a fixed repository folder with fixed credentials into KResourcesSVN, and
        /// reports failures through error instead of throwing.
        /// </summary>
        public bool PobierzZasoby(ref string error)
        {
            //Pobieranie zasobów z SVN
            using(SharpSvn.SvnClient Client = new SharpSvn.SvnClient())
            {
                Client.Authentication.Clear();
                Client.Authentication.DefaultCredentials = new System.Net.NetworkCredential("uzytkownik_svn", "SVN_PASSWORD_PLACEHOLDER");

                string sourceSVNLocation = @"http://svn.example/repozytorium/S7/TST/Zasoby";
                SharpSvn.SvnUriTarget MyUriTarget = new SharpSvn.SvnUriTarget(sourceSVNLocation);
                SharpSvn.SvnCheckOutArgs Args = new SharpSvn.SvnCheckOutArgs();

                string destFolderLocation = KResourcesSVN;

                try
                {
                    // When the destination folder is absent, nothing is checked out and the method
                    // still returns true.
                    if (Directory.Exists(destFolderLocation))
                        Client.CheckOut(MyUriTarget, destFolderLocation, Args);

                    return true;
                }
                catch (Exception E)
                {
                    error = E.Message;
                    return false;
                }
            }
        }

        public void PrzypnijZasoby(string resources, string katalogAplikacji)
        {
            try
            {
                // The storage file sits directly in katalogAplikacji; an existing one is reopened,
                // otherwise a new one is created with the same constructor arguments Open uses.
                string fileName = @"zasoby.st";

                string fileLocation = katalogAplikacji + @"\" + fileName;

                //Wskazanie storage dysku dla pliku zasobów.
                if (File.Exists(fileLocation))
                {
                    Storage = new SolFSStorage();
                    Storage.FileName = fileLocation;
                    Storage.Open(StorageOpenMode.Normal);
                }
                else
                {
                    Storage = new SolFSStorage(fileLocation, true, 4096, false, false, '\\', "eee");
                }

                // Mounts the storage under the name in resources; OdepnijZasoby needs that same
                // name later to detach it.
                Storage.AddMountingPoint(resources);

                // Once process restrictions are enabled, access to the mounted storage is limited
                // to the processes granted below.
                Storage.ProcessRestrictionsEnabled = true;

                //Dodanie procesów uprawnionych do dostępu:
                Storage.AddGrantedProcess(@"com.qualelix.System7.Klient.exe", true);
                Storage.AddGrantedProcess(@"com.qualelix.KUpdate.exe", true);

                return;
            }
            catch (Exception E)
            {
                // Failures reach the caller, and the Storage field keeps whatever was assigned
                // before the failure, so OdepnijZasoby may still act on it.
                throw E;
            }
        }

        /// <summary>
        /// Checks out folderZasobyURI into KResourcesSVN with the given credentials, and forwards
        /// each SharpSvn notification to zdarzenieNotify.
        /// </summary>
        public void PobierzZasoby(string folderZasobyURI, string loginSVN, string hasloSVN, EventHandler<SharpSvn.SvnNotifyEventArgs> zdarzenieNotify)
        {
            try
            {
                //Pobieranie zasobów z SVN
                using(SharpSvn.SvnClient Client = new SharpSvn.SvnClient())
                {
                    // Subscribed before the loop, so notifications from every checkout attempt
                    // reach the caller.
                    Client.Notify += new EventHandler<SharpSvn.SvnNotifyEventArgs>(zdarzenieNotify);

                    Client.Authentication.Clear();
                    Client.Authentication.DefaultCredentials = new System.Net.NetworkCredential(loginSVN, hasloSVN);

                    SharpSvn.SvnUriTarget MyUriTarget = new SharpSvn.SvnUriTarget(folderZasobyURI);
                    SharpSvn.SvnCheckOutArgs Args = new SharpSvn.SvnCheckOutArgs();

                    string destFolderLocation = KResourcesSVN;

                    if (Directory.Exists(destFolderLocation))
                    {
                        // Up to 50 attempts, each failure followed by a working-copy cleanup; if
                        // all 50 fail, the last error is rethrown.
                        for(int i = 0; i < 50; i++ )
                        {
                            try
                            {
                                Client.CheckOut(MyUriTarget, destFolderLocation, Args);
                                break;
                            }
                            catch (Exception)
                            {
                                // Subversion cleanup clears working-copy locks left by a failed
                                // attempt, so the next checkout can proceed.
                                Client.CleanUp(destFolderLocation);
                                if (i == 49)
                                    throw;
                            }
                        }

                    }

                }

                return;
            }
            catch (Exception E)
            {
                // On any failure, the mount named KResourcesSVN is detached and the storage closed
                // before the exception is rethrown.
                OdepnijZasoby(KResourcesSVN);
                throw E;
            }
        }

        /// <summary>
        /// Same checkout as the overload above, but with no notification handler.
        /// </summary>
        public void PobierzZasoby(string folderZasobyURI, string loginSVN, string hasloSVN)
        {
            try
            {
                //Pobieranie zasobów z SVN
                using (SharpSvn.SvnClient Client = new SharpSvn.SvnClient())
                {
                    Client.Authentication.Clear();
                    Client.Authentication.DefaultCredentials = new System.Net.NetworkCredential(loginSVN, hasloSVN);

                    SharpSvn.SvnUriTarget MyUriTarget = new SharpSvn.SvnUriTarget(folderZasobyURI);
                    SharpSvn.SvnCheckOutArgs Args = new SharpSvn.SvnCheckOutArgs();

                    string destFolderLocation = KResourcesSVN;

                    if (Directory.Exists(destFolderLocation))
                    {
                        // Same 50-attempt loop as above: each failure triggers a cleanup, and the
                        // 50th failure is rethrown.
                        for (int i = 0; i < 50; i++)
                        {
                            try
                            {
                                Client.CheckOut(MyUriTarget, destFolderLocation, Args);
                                break;
                            }
                            catch (Exception)
                            {
                                Client.CleanUp(destFolderLocation);
                                if (i == 49)
                                    throw;
                            }
                        }

                    }

                }

                return;
            }
            catch (Exception E)
            {
                // Detaches and closes the storage before rethrowing, as the notifying overload
                // does.
                OdepnijZasoby(KResourcesSVN);
                throw E;
            }
        }

    }
}
