// Stand-in for SolFSDrv (SolFS: an encrypted-storage file system with a kernel driver that mounts a
// storage file as a drive; commercial, not served by any registry). No driver is installed here:
// the driver status says not loaded, installing the driver fails, and mounting a storage is refused.
// A storage is a plain file on disk: it can be created and opened, but holds no files, so a stream
// on it cannot be opened.
using System;
using System.IO;

namespace SolFSDrv
{
    public enum StorageOpenMode
    {
        Normal
    }

    public enum DriverStatus
    {
        NotInstalled
    }

    public enum SolFSEncryption
    {
        Blowfish
    }

    public class ESolFSError : Exception
    {
        public ESolFSError(string message) : base(message)
        {
        }
    }

    public class SolFSStorage : IDisposable
    {
        private const string BrakSterownika = "The SolFS driver is not installed.";

        public SolFSStorage()
        {
        }

        /// <summary>
        /// Creates the storage file (replacing one of that name when overwrite is set).
        /// </summary>
        public SolFSStorage(string fileName, bool overwrite, int pageSize, bool useTransactions, bool useAccessTime, char separator, string logo)
        {
            FileName = fileName;
            if (!overwrite && File.Exists(fileName))
                throw new ESolFSError("The storage file already exists: " + fileName);
            File.WriteAllBytes(fileName, new byte[0]);
        }

        public string FileName { get; set; }

        public bool ProcessRestrictionsEnabled { get; set; }

        public static void SetRegistrationKey(string key)
        {
        }

        public static void GetDriversStatus(bool cbfsDriver, out bool loaded, out uint originalMountingPointCount, out uint presentMountingPointCount, out DriverStatus status, string productName)
        {
            loaded = false;
            originalMountingPointCount = 0;
            presentMountingPointCount = 0;
            status = DriverStatus.NotInstalled;
        }

        public static void InstallDrivers(string solDiskDriverPath, string solFsDriverPath, out bool reboot, string productName)
        {
            reboot = false;
            throw new ESolFSError("The SolFS driver cannot be installed on this system.");
        }

        /// <summary>
        /// Nothing is installed, so there is nothing to remove.
        /// </summary>
        public static void UninstallDrivers(out bool reboot, string productName)
        {
            reboot = false;
        }

        public void Open(StorageOpenMode mode)
        {
            if (!File.Exists(FileName))
                throw new ESolFSError("The storage file does not exist: " + FileName);
        }

        public void AddMountingPoint(string mountingPoint)
        {
            throw new ESolFSError(BrakSterownika);
        }

        public void DeleteMountingPoint(string mountingPoint)
        {
            throw new ESolFSError(BrakSterownika);
        }

        /// <summary>
        /// Without a mounted drive there is nothing to restrict.
        /// </summary>
        public void AddGrantedProcess(string processName, bool includeChildren)
        {
        }

        public void Close()
        {
        }

        public void Dispose()
        {
            Close();
        }
    }

    public class SolFSStream
    {
        /// <summary>
        /// The storage holds no files, so opening one always fails.
        /// </summary>
        public SolFSStream(SolFSStorage storage, string fileName, bool create, bool read, bool write, bool shareRead, bool shareWrite, string password, SolFSEncryption encryption, int pageSize)
        {
            throw new ESolFSError("File not found in the storage: " + fileName);
        }

        public long Length { get { return 0; } }

        public long Position { get { return 0; } }

        public int Read(byte[] buffer, int offset, int count)
        {
            return 0;
        }
    }
}
