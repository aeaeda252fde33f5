/*
 * These tests cover zipping and unzipping folders, publishing messages through
 * DystrybutorKomunikatow, and searching for files. Each test instance makes its own temporary
 * folder and subscribes Zapisz to the shared distributor, so every message published during the
 * test is collected in _Komunikaty. Dispose removes that subscription, sets the threshold back to
 * Release and deletes the folder. The tests also check that a failed zip operation returns false
 * and publishes a message instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using com.qualelix.tools;
using com.qualelix.tools.Kompresja;
using com.qualelix.tools.Komunikaty;
using Xunit;

public class ToolsTests : IDisposable
{
    private readonly string _Katalog = Narzedzia.UtworzKatalogTymczasowy();
    private readonly List<Komunikat> _Komunikaty = new List<Komunikat>();

    public ToolsTests()
    {
        // The distributor is a single shared instance, so this subscription must be removed in
        // Dispose; otherwise later tests' messages would land in this list.
        DystrybutorKomunikatow.Instancja.OnNowyKomunikat += Zapisz;
    }

    public void Dispose()
    {
        DystrybutorKomunikatow.Instancja.OnNowyKomunikat -= Zapisz;
        // Undoes the Debug threshold that InvalidInputIsReportedOnlyAtDebugLevel sets.
        DystrybutorKomunikatow.Instancja.PoziomGraniczny = Komunikat.enPoziomKomunikatu.Release;
        Directory.Delete(_Katalog, true);
    }

    private void Zapisz(Komunikat k)
    {
        _Komunikaty.Add(k);
    }

    [Fact]
    public void ZipAndUnzipAFolder()
    {
        var zrodlo = Directory.CreateDirectory(Path.Combine(_Katalog, "zrodlo"));
        Directory.CreateDirectory(Path.Combine(zrodlo.FullName, "pod"));
        File.WriteAllText(Path.Combine(zrodlo.FullName, "pod", "a.txt"), "zawartość");
        var zip = new FileInfo(Path.Combine(_Katalog, "a.zip"));
        var cel = Directory.CreateDirectory(Path.Combine(_Katalog, "cel"));

        // A nested subfolder must survive the round trip, and neither step may publish a message.
        Assert.True(ZipShellHelper.KompresujKatalog(zip, zrodlo));
        Assert.True(ZipShellHelper.DekompresujKatalog(new FileInfo(zip.FullName), cel));

        Assert.Equal("zawartość", File.ReadAllText(Path.Combine(cel.FullName, "pod", "a.txt")));
        Assert.Empty(_Komunikaty);
    }

    [Fact]
    public void ZipRefusesAnExistingArchiveAndUnzipRefusesExistingFiles()
    {
        var zrodlo = Directory.CreateDirectory(Path.Combine(_Katalog, "zrodlo"));
        File.WriteAllText(Path.Combine(zrodlo.FullName, "a.txt"), "a");
        var zip = new FileInfo(Path.Combine(_Katalog, "a.zip"));
        Assert.True(ZipShellHelper.KompresujKatalog(zip, zrodlo));

        // Zipping onto the existing archive fails, and so does unzipping into the source folder,
        // where a.txt already exists; each failure publishes one IOException message.
        Assert.False(ZipShellHelper.KompresujKatalog(zip, zrodlo));
        Assert.False(ZipShellHelper.DekompresujKatalog(new FileInfo(zip.FullName), zrodlo));

        Assert.Equal(2, _Komunikaty.Count);
        Assert.All(_Komunikaty, k => Assert.IsAssignableFrom<IOException>(k.Wyjatek));
    }

    [Fact]
    public void InvalidInputIsReportedOnlyAtDebugLevel()
    {
        var brak = new FileInfo(Path.Combine(_Katalog, "brak.zip"));

        // A missing archive or a missing source folder returns false without publishing anything
        // at the default threshold.
        Assert.False(ZipShellHelper.DekompresujKatalog(brak, new DirectoryInfo(_Katalog)));
        Assert.False(ZipShellHelper.KompresujKatalog(brak, new DirectoryInfo(Path.Combine(_Katalog, "brak"))));
        Assert.Empty(_Komunikaty);

        DystrybutorKomunikatow.Instancja.PoziomGraniczny = Komunikat.enPoziomKomunikatu.Debug;
        // With the threshold lowered to Debug, the same failure now publishes exactly one Debug
        // message.
        Assert.False(ZipShellHelper.DekompresujKatalog(brak, new DirectoryInfo(_Katalog)));
        Assert.Equal(Komunikat.enPoziomKomunikatu.Debug, Assert.Single(_Komunikaty).PoziomKomunikatu);
    }

    [Fact]
    public void AQuestionIsAnsweredByTheSubscriber()
    {
        // The answer is written into the published object itself, so the test can read it once
        // PublikujKomunikat returns.
        DystrybutorKomunikatow.KomunikatHandler odpowiedz = k =>
        {
            var pytanie = k as KomunikatPytanie;
            if (pytanie != null) pytanie.Odpowiedz = KomunikatPytanie.enOdpowiedz.Tak;
        };
        DystrybutorKomunikatow.Instancja.OnNowyKomunikat += odpowiedz;
        try
        {
            var pytanie = new KomunikatPytanie("Kontynuować?", KomunikatPytanie.enWariantOdpowiedzi.TakNie);
            DystrybutorKomunikatow.Instancja.PublikujKomunikat(pytanie);
            Assert.Equal(KomunikatPytanie.enOdpowiedz.Tak, pytanie.Odpowiedz);
            // The collector also receives the question, and it is the same object, not a copy.
            Assert.Same(pytanie, Assert.Single(_Komunikaty));
        }
        finally
        {
            DystrybutorKomunikatow.Instancja.OnNowyKomunikat -= odpowiedz;
        }
    }

    [Fact]
    public void AnExceptionIsPublishedInnermostFirst()
    {
        var wewnetrzny = new InvalidOperationException("wewnętrzny");
        // An exception with an inner one yields two messages, the innermost first, which keeps its
        // exception object.
        DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Exception("zewnętrzny", wewnetrzny));

        Assert.Equal(new[] { "wewnętrzny", "zewnętrzny" }, _Komunikaty.ConvertAll(k => k.Wiadomosc));
        Assert.Same(wewnetrzny, _Komunikaty[0].Wyjatek);
    }

    [Fact]
    public void TemporaryFolderAndFileSearch()
    {
        Assert.True(Directory.Exists(_Katalog));
        var pod = Directory.CreateDirectory(Path.Combine(_Katalog, "a", "b"));
        File.WriteAllText(Path.Combine(pod.FullName, "szukany.txt"), "");

        // A recursive search finds the file two levels down, a non-recursive search misses it, and
        // a missing folder gives null instead of an exception.
        Assert.Equal(Path.Combine(pod.FullName, "szukany.txt"), Narzedzia.WyszukajPlik(_Katalog, "szukany.txt", true).FullName);
        Assert.Null(Narzedzia.WyszukajPlik(_Katalog, "szukany.txt", false));
        Assert.Null(Narzedzia.WyszukajPlik(Path.Combine(_Katalog, "brak"), "szukany.txt", true));
    }
}
