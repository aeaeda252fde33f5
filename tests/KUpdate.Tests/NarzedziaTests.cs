/*
 * Tests the SolFS helper class on a machine where its driver is not installed. Each test works in
 * its own temporary folder, made in the constructor and removed in Dispose. The first test walks
 * through driver install and uninstall and then mount and unmount, and checks which steps throw
 * ESolFSError and which pass silently. The second test checks the shape of the resource names and
 * that both fetch methods return without an error when no drive is mounted.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using com.qualelix.System7.Narzedzia;
using SolFSDrv;
using Xunit;

public class NarzedziaTests : IDisposable
{
    /// <summary>
    /// A fresh GUID name is created for every instance, and xUnit makes a new instance for each
    /// test, so no two tests share a folder.
    /// </summary>
    private readonly string _Katalog = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

    public NarzedziaTests()
    {
        Directory.CreateDirectory(_Katalog);
    }

    public void Dispose()
    {
        // Without MONO_IOMAP the backslash path of the storage file names a file beside the folder.
        File.Delete(_Katalog + @"\zasoby.st");
        // The folder is removed recursively only after the storage file beside it has been
        // deleted.
        Directory.Delete(_Katalog, true);
    }

    [Fact]
    public void WithoutTheDriverNothingIsInstalledOrMounted()
    {
        var narzedzia = new SolFSTools();
        bool restart;

        Assert.False(narzedzia.IsSolFSDriversInstalled());
        Assert.Throws<ESolFSError>(() => narzedzia.InstallDrivers(_Katalog, out restart));
        // Uninstalling a driver that is not there does not throw, and it reports that no restart
        // is needed.
        narzedzia.UninstallDrivers(out restart);
        Assert.False(restart);

        // Unmounting before anything was mounted passes silently. After the failed mount below,
        // the same call throws.
        narzedzia.OdepnijZasoby("Z:");
        Assert.Throws<ESolFSError>(() => narzedzia.PrzypnijZasoby("Z:", _Katalog));
        // The failed mount still leaves the storage file behind, which is why Dispose deletes it.
        Assert.True(File.Exists(_Katalog + @"\zasoby.st"));
        Assert.Throws<ESolFSError>(() => narzedzia.OdepnijZasoby("Z:"));
    }

    [Fact]
    public void ResourcesAreFetchedOnlyIntoAMountedDrive()
    {
        Assert.Matches(new Regex("^QUALELIX[0-9]{1,3}$"), SolFSTools.KResources);
        // Assert.Same passes only if each read of the property returns the same string instance.
        Assert.Same(SolFSTools.KResources, SolFSTools.KResources);
        Assert.Matches(new Regex(@"^[D-Z]:\\$"), SolFSTools.KResourcesSVN);
        Assert.False(Directory.Exists(SolFSTools.KResourcesSVN));

        string blad = null;
        // Even with no drive mounted, the fetch reports success and leaves the error text null.
        Assert.True(new SolFSTools().PobierzZasoby(ref blad));
        Assert.Null(blad);
        new SolFSTools().PobierzZasoby("file:///brak", "u", "h");
    }
}
