/*
 * Checks the SQL Server helper facade with no server to talk to. Password hashing,
 * connection-string building, update-script ordering, the cached server data and the bcp command
 * line all run offline. Every job aimed at the unreachable endpoint must return false and publish
 * its failure. Each test gets its own temporary folder and collects every message from the shared
 * message distributor into _Komunikaty. Assertions then look messages up by their text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using com.qualelix.tools;
using com.qualelix.tools.Komunikaty;
using com.qualelix.tools.MSSqlHelper;
using com.qualelix.tools.MSSqlHelper.Definicje;
using com.qualelix.tools.Procesy.BCP;
using Microsoft.SqlServer.Management.Smo;
using S7DBBHelper;
using Xunit;

/// <summary>
/// 015 and 017 without a SQL Server: what runs offline, and each job ending in its message when
/// the server can't be reached (127.0.0.1, port 1).
/// </summary>
public class MSSqlHelperTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each fact, so every test gets a fresh folder, and Dispose
    /// deletes it with all its contents.
    /// </summary>
    private readonly string _Katalog = Narzedzia.UtworzKatalogTymczasowy();
    private readonly List<Komunikat> _Komunikaty = new List<Komunikat>();
    /// <summary>
    /// The server is given in host,port form, so this points at port 1 on the local machine. The
    /// offline job tests below share this value.
    /// </summary>
    private readonly ParametryPolaczenia _Nieosiagalny = new ParametryPolaczenia("127.0.0.1,1", "sa", "haslo");

    public MSSqlHelperTests()
    {
        // The list's Add method group is subscribed here and removed in Dispose; method-group
        // delegates compare equal by target and method, so the removal finds it. Without that
        // removal, the singleton distributor would keep filling this list during later tests.
        DystrybutorKomunikatow.Instancja.OnNowyKomunikat += _Komunikaty.Add;
    }

    public void Dispose()
    {
        DystrybutorKomunikatow.Instancja.OnNowyKomunikat -= _Komunikaty.Add;
        Directory.Delete(_Katalog, true);
    }

    [Fact]
    public void ZaszyfrujHasloIsTheUpperCaseSha1()
    {
        string skrot;
        Assert.True(S7DBBFasada.ZaszyfrujHaslo("Admin", out skrot));
        Assert.Equal("4E7AFEBCFBAE000B22C7C85E5560F89A2A0280B4", skrot);
        // On null input the call returns false and leaves the out value null.
        Assert.False(S7DBBFasada.ZaszyfrujHaslo(null, out skrot));
        Assert.Null(skrot);
    }

    [Fact]
    public void TheConnectionStringCarriesTheLoginAndTheDatabase()
    {
        var baza = new KontekstBazy(new KontekstSerwera(null, new ParametryPolaczenia("SERWER\\S7", "jan", "tajne")), new Database { Name = "Produkcja" });
        string polaczenie;

        Assert.True(SerwerHelper.ZbudujConnectionString(baza, out polaczenie));

        var cs = new System.Data.SqlClient.SqlConnectionStringBuilder(polaczenie);
        // Comparing two arrays checks every builder field in one assertion. The application name
        // is the login behind a fixed prefix, and the timeout is 15 seconds.
        Assert.Equal(new object[] { "SERWER\\S7", "Produkcja", "jan", "tajne", "S7DBB.jan", true, 15 },
            new object[] { cs.DataSource, cs.InitialCatalog, cs.UserID, cs.Password, cs.ApplicationName, cs.MultipleActiveResultSets, cs.ConnectTimeout });
        // A null database context gives false instead of throwing.
        Assert.False(SerwerHelper.ZbudujConnectionString(null, out polaczenie));
    }

    [Fact]
    public void UpdateScriptsAreStartNumberedInOrderAndStop()
    {
        // Only numbered .sql files should count, parsed as numbers: 007 becomes 7. Keys come out
        // as 2, 7, 10, not the string order 007, 10, 2. uwagi.sql and 3.txt are left out, and
        // start/STOP are held apart regardless of case.
        foreach (var plik in new[] { "start.sql", "STOP.sql", "10.sql", "2.sql", "007.sql", "uwagi.sql", "3.txt" })
        {
            File.WriteAllText(Path.Combine(_Katalog, plik), "select 1");
        }
        var info = new S7DBInfo();

        // The call fails, yet info is still filled with the start, stop and numbered scripts, and
        // no Finished message is ever published.
        Assert.False(S7DBBFasada.AktualizujBaze(info, new DirectoryInfo(_Katalog)));

        Assert.Equal("start.sql", info.PlikAktualizacjiStart.Name);
        Assert.Equal("STOP.sql", info.PlikAktualizacjiStop.Name);
        Assert.Equal(new long[] { 2, 7, 10 }, info.WymaganePlikiAktualizacji.Keys.ToArray());
        Assert.True(info.WymagaAktualizacji);
        Assert.DoesNotContain(_Komunikaty, k => k.Wiadomosc == "Finished");

        // A folder that does not exist fails with its own message.
        Assert.False(S7DBBFasada.AktualizujBaze(info, new DirectoryInfo(Path.Combine(_Katalog, "brak"))));
        Assert.Contains(_Komunikaty, k => k.Wiadomosc == "Update directory not valid");
    }

    [Fact]
    public void TheServerDataTellsSystem7Databases()
    {
        var polaczenie = new ParametryPolaczenia("serwer", "sa", "haslo");
        var dane = new Dane { Polaczenie = polaczenie };
        // Two rows go into the helper's open-connection cache under this connection, so the facade
        // can answer from them without a server.
        dane.tBazy.AddtBazyRow("S7", false, DateTime.MinValue, true, 12, true);
        dane.tBazy.AddtBazyRow("Inna", true, DateTime.MinValue, false, 0, false);
        S7DBBHelper.S7DBBHelper.Instancja.OtwartePolaczenia.Add(polaczenie, dane);
        bool czyS7;

        Assert.True(S7DBBFasada.CzyBazaSystem7(polaczenie, "S7", out czyS7));
        Assert.True(czyS7);
        Assert.True(S7DBBFasada.CzyBazaSystem7(polaczenie, "Inna", out czyS7));
        Assert.False(czyS7);
        // A database name missing from the cached rows makes the call itself return false.
        Assert.False(S7DBBFasada.CzyBazaSystem7(polaczenie, "Brak", out czyS7));
    }

    [Fact]
    public void BcpGetsItsCommandLineAndIsLookedForInTheWorkingFolder()
    {
        // The test changes the process-wide current directory, so the old value is saved here and
        // restored in finally for the tests that follow.
        var katalogRoboczy = Environment.CurrentDirectory;
        var zapis = Path.Combine(_Katalog, "argumenty.txt");
        var parametry = new BCPParametry("serwer", "sa", "ha slo", Path.Combine(_Katalog, "dbo.T.dat"), BCPParametry.enTryb.Eksport, "Baza", "dbo", "T");
        try
        {
            Environment.CurrentDirectory = _Katalog;
            // bcp.exe is looked up in the current directory; when it is absent, a plain Exception
            // with this message is thrown.
            Assert.Equal("File bcp.exe not found", Assert.Throws<Exception>(() => BCPWywolanie.Wykonaj(parametry)).Message);

            // A shell script named bcp.exe writes each argument it receives on its own line into
            // argumenty.txt, so the command line can be read back.
            File.WriteAllText(Path.Combine(_Katalog, "bcp.exe"), "#!/bin/sh\nprintf '%s\\n' \"$@\" > '" + zapis + "'\n");
            // The combined value does not fit in a signed int, so the cast has to be unchecked.
            File.SetAttributes(Path.Combine(_Katalog, "bcp.exe"), (FileAttributes)unchecked((int)0x80000000 | (0x1ED << 16)));
            Assert.Equal(0, BCPWywolanie.Wykonaj(parametry).ExitCode);
        }
        finally
        {
            Environment.CurrentDirectory = katalogRoboczy;
        }

        // Arguments are expected in this order: the qualified table, out for export, the data
        // file, the fixed switches, then server, login and password. The password with a space
        // stays a single argument.
        Assert.Equal(new[] { "Baza.dbo.T", "out", Path.Combine(_Katalog, "dbo.T.dat"), "-q", "-C", "RAW", "-k", "-E", "-h", "TABLOCK", "-N",
            "-S", "serwer", "-U", "sa", "-P", "ha slo" }, File.ReadAllLines(zapis));
    }

    [Fact]
    public void ASnapshotImportWhoseScriptsStillFailInTheInteractivePassFails()
    {
        File.WriteAllText(Path.Combine(_Katalog, "dbo.T.sql"), "create table T (a int)");
        var baza = new KontekstBazy(new KontekstSerwera(null, _Nieosiagalny), new Database { Name = "S7" });
        // Answering Yes to every question message lets the import go on into its interactive pass
        // instead of stopping at a prompt.
        DystrybutorKomunikatow.KomunikatHandler tak = k => { if (k is KomunikatPytanie) ((KomunikatPytanie)k).Odpowiedz = KomunikatPytanie.enOdpowiedz.Yes; };
        DystrybutorKomunikatow.Instancja.OnNowyKomunikat += tak;
        try
        {
            Assert.False(SnapshotHelper.ZaimportujSnapshot(baza, new DirectoryInfo(_Katalog), false, null));
        }
        finally
        {
            DystrybutorKomunikatow.Instancja.OnNowyKomunikat -= tak;
        }
        // The interactive pass must have been announced before the import reported failure.
        Assert.Contains(_Komunikaty, k => k.Wiadomosc == "Interactive");
    }

    [Fact]
    public void EachJobEndsInItsMessageWhenNoServerAnswers()
    {
        ParametryPolaczenia zalogowany;
        S7DBInfo info;
        string polaczenie;
        // The array initializer runs every job in order, even after earlier ones have failed.
        var wyniki = new[]
        {
            S7DBBFasada.Zaloguj("127.0.0.1,1", "sa", "haslo", new DirectoryInfo(_Katalog), out zalogowany),
            S7DBBFasada.PobierzInformacjeOBazieS7(_Nieosiagalny, "S7", new DirectoryInfo(_Katalog), out info),
            S7DBBFasada.SkonfigurujSerwer(_Nieosiagalny),
            S7DBBFasada.UtworzBaze(_Nieosiagalny, "Nowa"),
            S7DBBFasada.UsunBaze(_Nieosiagalny, "Stara"),
            S7DBBFasada.PrzydzielS7AppDoRoli(_Nieosiagalny, "S7"),
            S7DBBFasada.ZalozAdministratora(new S7DBInfo(), "Admin", "haslo"),
            S7DBBFasada.UtworzSerwerD6(_Nieosiagalny, "S7", "DBNAME=d6.fdb;"),
            S7DBBFasada.WykonajBackupBazy(_Nieosiagalny, _Katalog, 0, "S7", null, null, null),
            S7DBBFasada.OdtworzBazeZBackupu(_Nieosiagalny, _Katalog, "S7", null, null, null, "S7.bak"),
            S7DBBFasada.SklonujBaze(_Nieosiagalny, "S7", _Katalog, true, false, false, null),
            S7DBBFasada.ZbudujConnectionString(_Nieosiagalny, "S7", out polaczenie),
            S7DBBFasada.WygenerujAktualizacjeD6(_Nieosiagalny, "S7", "1", new FileInfo(Path.Combine(_Katalog, "d6.zip")), new DirectoryInfo(_Katalog)),
        };

        Assert.All(wyniki, Assert.False);
        Assert.Contains(_Komunikaty, k => k.Wiadomosc == "FAILED");
        // At least one failure must publish the exception's own message text.
        Assert.Contains(_Komunikaty, k => k.Wyjatek != null && k.Wiadomosc == k.Wyjatek.Message);
    }
}
