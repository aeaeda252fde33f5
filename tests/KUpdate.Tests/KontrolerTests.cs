/*
 * Drives Kontroler's licence, product and SVN jobs end to end. Tests build licences and products
 * in Kontroler's own lists, fill a local Subversion repository through RepozytoriumSvn, and click
 * buttons on the main window; Okna.Wykonaj collects the texts of the message boxes raised and
 * answers other dialogs through a callback. The constructor moves produkty.xml aside and the
 * fields keep the current directory and System7's database check. Dispose puts all three back and
 * deletes the ZentaRo folders named after this test's random product ids. Pobierz and Zainstaluj
 * run Kontroler's download worker inside its progress window.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using com.qualelix.KUpdate.Designer69Plugin;
using com.qualelix.KUpdate.PasekPostepuSVN;
using com.qualelix.KUpdate.Plugin;
using com.qualelix.KUpdate.System7Plugin;
using com.qualelix.System7.IntegratorUslug.Funkcje;
using Instalator;
using Microsoft.Win32;
using SharpSvn;
using Xunit;
using Teksty = Instalator.Teksty;

/// <summary>
/// 003: Kontroler's jobs behind the licence check, with licences and products the test makes, a
/// local Subversion repository in place of the SVN data the licence server gives, and the main
/// window (ZaawansowaneForm) as Widok, clicked where the job has a button.
/// </summary>
public class KontrolerTests : IDisposable
{
    /// <summary>
    /// Product folders and the saved product list live under the machine-wide application data
    /// folder, so these tests change shared state and Dispose has to clean it up.
    /// </summary>
    private static readonly string KatalogZentaRo = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "QUALELIX", "ZentaRo");
    private static readonly string PlikProduktow = Path.Combine(KatalogZentaRo, "produkty.xml");
    /// <summary>
    /// Root of the Designer69 installation entries that one test writes into the user's registry;
    /// that test deletes the whole key in its finally block.
    /// </summary>
    private const string KluczD69 = @"Software\QUALELIX\6.9_Local";
    private readonly RepozytoriumSvn _Repozytorium = new RepozytoriumSvn();
    /// <summary>
    /// A random id in the range 900000000 to 900999999 keeps folders named after it and after id+1
    /// from clashing with other products; Dispose deletes exactly these folders.
    /// </summary>
    private readonly long _IdProduktu = 900000000 + new Random().Next(1000000);
    /// <summary>
    /// Bytes of any produkty.xml present before the test, or null when there was none, so that
    /// Dispose can restore the file or remove the test's copy.
    /// </summary>
    private readonly byte[] _PoprzednieProdukty;
    private readonly string _PoprzedniKatalog = Directory.GetCurrentDirectory();
    /// <summary>
    /// Global state on System7.Instancja; it is saved here and written back in Dispose so that
    /// later tests see the original delegate.
    /// </summary>
    private readonly System7.SprawdzCzyBazaJestPodlaczonaDoInnegoProduktuDelegat _PoprzednieSprawdzenie = System7.Instancja.SprawdzCzyBazaJestPodlaczonaDoInnegoProduktu;
    private readonly Kontroler _Kontroler;
    private readonly ZaawansowaneForm _Okno;

    public KontrolerTests()
    {
        // The tests' one Tlumacz: only the first call in the process counts, Kontroler's own included.
        DostawcaTestowy.Zapewnij();
        // Read before the delete, so the test starts with no saved products and the original list
        // can still be put back.
        _PoprzednieProdukty = File.Exists(PlikProduktow) ? File.ReadAllBytes(PlikProduktow) : null;
        File.Delete(PlikProduktow);
        _Kontroler = new Kontroler();
        // The window is built on the controller and then set as its Widok, which links the two
        // both ways before any test runs.
        _Okno = new ZaawansowaneForm(_Kontroler);
        _Kontroler.Widok = _Okno;
    }

    public void Dispose()
    {
        _Okno.Dispose();
        // Restores each piece of process-wide state that the fields saved.
        Directory.SetCurrentDirectory(_PoprzedniKatalog);
        System7.Instancja.SprawdzCzyBazaJestPodlaczonaDoInnegoProduktu = _PoprzednieSprawdzenie;
        // Puts back the original product list, or deletes the one the test wrote when none existed
        // before.
        if (_PoprzednieProdukty != null) File.WriteAllBytes(PlikProduktow, _PoprzednieProdukty); else File.Delete(PlikProduktow);
        // Covers the folders of both product ids and the KopiaPlikowUSR copy for the first. Each
        // is deleted recursively only if it exists, so tests that never made one do not fail here.
        foreach (var folder in new[] { _IdProduktu.ToString(), (_IdProduktu + 1).ToString(), Path.Combine("KopiaPlikowUSR", _IdProduktu.ToString()) })
        {
            if (Directory.Exists(Path.Combine(KatalogZentaRo, folder))) Directory.Delete(Path.Combine(KatalogZentaRo, folder), true);
        }
        // The repository is disposed last, after the folders checked out from it have been
        // removed.
        _Repozytorium.Dispose();
    }

    [Fact]
    public void InstallingDownloadsTheLicencesRevisionAndAFailedDownloadIsMarked()
    {
        // app.exe holding "v1" and an empty 2.tp go under produkt; this becomes revision 1, the
        // one Zainstaluj downloads.
        _Repozytorium.Zatwierdz("produkt", "app.exe", "v1", "2.tp", "");
        var licencja = Zainstaluj(NowaLicencja(_IdProduktu), 1);
        // DajKatalogProduktu names the folder for a product id and revision; reading "v1" from it
        // proves that revision 1 was checked out there.
        var katalog = PoleceniePobierzPlikiZSVN.DajKatalogProduktu(_IdProduktu, 1);
        Assert.Equal("v1", File.ReadAllText(katalog + @"\app.exe"));

        // The update goes into the installed revision's folder, which keeps the error marker that
        // PobierzProduktZSVN removes only after a download that went well.
        var dane = Pobierz(licencja, 2, _Repozytorium.Url + "/brak");

        // The bad URL leaves an SvnException under this key in the window's data instead of
        // raising it to the test.
        Assert.IsType<SvnException>(dane["bladWykonywaniaWPaskuPostepu"]);
        Assert.True(File.Exists(katalog + @"\svn.error"));
        // While the marker is present, clicking for a new product shows only a message asking for
        // the SVN data to be downloaded again, and no product is made.
        Assert.Equal(new[] { Tlumacz.DajTekst(Teksty.K_WymaganePonownePobranieDanychZSVN) }, WOknie(() => Kliknij(Teksty.Okno_NowyProdukt)));
        Assert.Empty(_Kontroler.Produkty);
    }

    [Fact]
    public void ANewProductIsMadeForTheChosenDesignerInstallation()
    {
        _Repozytorium.Zatwierdz("produkt", "app.exe", "v1", "2.tp", "");
        var licencja = Zainstaluj(NowaLicencja(_IdProduktu), 1);
        try
        {
            // A Designer69 installation is an exe path as a subkey whose Start key names the
            // database; the installation dialog lists it and the saved products take their folder
            // and database from it.
            using (var klucz = Registry.CurrentUser.CreateSubKey(KluczD69 + @"\C:\D69\D69.exe\Start"))
            {
                klucz.SetValue("Database name", @"C:\D69\baza.fdb");
            }

            // Counted inside the steps, while the window is still shown.
            int widoczne = 0;
            var komunikaty = WOknie(() =>
            {
                // Two clicks make two products, and WybierzInstalacjeD69 answers the installation
                // dialog each time with the first entry.
                Kliknij(Teksty.Okno_NowyProdukt);
                Kliknij(Teksty.Okno_NowyProdukt);
                widoczne = Okna.Pole<ListBox>(_Okno, "listBoxProdukty").Items.Count;
            }, WybierzInstalacjeD69);

            Assert.Empty(komunikaty);
            Assert.Equal(2, widoczne);
        }
        finally
        {
            // Passing false means a missing key does not throw, so the cleanup still works if
            // creating the key failed.
            Registry.CurrentUser.DeleteSubKeyTree(KluczD69, false);
        }
        var zapisane = Kontroler.WczytajProdukty();
        // Products get ids 1 and 2 in creation order, and only the first made for the licence
        // becomes the default.
        Assert.Equal(new[] { "1 True", "2 False" }, zapisane.Select(p => p.ID + " " + p.Domyslny));
        // Both saved products take their name, id and revision from the licence, their server from
        // localhost, and their database path from the registry entry.
        Assert.All(zapisane, p => Assert.Equal(new object[] { licencja.Nazwa, _IdProduktu, 1L, "localhost", @"C:\D69\baza.fdb", "0" },
            new object[] { p.Nazwa, p.IdProduktu, p.Rewizja, p.Serwer, p.Baza, p.NumerBazy }));
        // Mono keeps registry key names in lower case.
        Assert.All(zapisane, p => Assert.Equal(@"C:\D69", p.FolderAplikacji, StringComparer.OrdinalIgnoreCase));
    }

    [Fact]
    public void TheDefaultAndTheDeletedProductStayWithinTheirLicence()
    {
        var licencja = NowaLicencja(_IdProduktu);
        // The licence at revision 4 against drugi at revision 3 is what makes drugi's folder
        // removable.
        licencja.Rewizja = 4;
        // Same product id as licencja but database number 1. drugi is listed under licencja, yet
        // DajLicencjeDlaProduktu pairs it with this licence, so that lookup also compares database
        // numbers.
        var innaBaza = NowaLicencja(_IdProduktu);
        innaBaza.NumerBazy = "1";
        var inna = NowaLicencja(_IdProduktu + 1);
        var pierwszy = NowyProdukt(1, _IdProduktu, 4, true);
        var drugi = NowyProdukt(2, _IdProduktu, 3, false);
        var obcy = NowyProdukt(3, _IdProduktu + 1, 4, true);
        drugi.NumerBazy = "1";
        var staraWersja = PoleceniePobierzPlikiZSVN.DajKatalogProduktu(_IdProduktu, 3);
        Directory.CreateDirectory(staraWersja);
        List<object> widoczne = null;

        var komunikaty = WOknie(() =>
        {
            // Taken before any click: the list holds pierwszy and drugi and leaves out obcy, which
            // has the other product id.
            widoczne = Okna.Pole<ListBox>(_Okno, "listBoxProdukty").Items.Cast<object>().ToList();
            Okna.Pole<ListBox>(_Okno, "listBoxProdukty").SelectedItem = drugi;
            // Making drugi the default clears only pierwszy's flag. obcy, under another licence,
            // stays the default, and the saved file shows ids 2 and 3 as defaults.
            Kliknij(Teksty.Okno_Domyslny);
            Assert.Equal(new[] { false, true, true }, _Kontroler.Produkty.Select(p => p.Domyslny));
            // drugi is the default returned for licencja even though its database number differs.
            Assert.Same(drugi, _Kontroler.DajProduktDomyslny(licencja));
            Assert.Equal(new long[] { 2, 3 }, Kontroler.WczytajProdukty().Where(p => p.Domyslny).Select(p => p.ID));
            // Deleting removes the selected product drugi from the saved list, which leaves ids 1
            // and 3.
            Kliknij(Teksty.Okno_UsunProdukt);
        });

        Assert.Empty(komunikaty);
        Assert.Equal(new[] { pierwszy, drugi }, widoczne);
        Assert.Same(innaBaza, _Kontroler.DajLicencjeDlaProduktu(drugi));
        Assert.Same(licencja, _Kontroler.DajLicencjeDlaProduktu(pierwszy));
        Assert.Equal(new[] { obcy }, _Kontroler.DajProduktyDlaLicencji(inna));
        Assert.Equal(new long[] { 1, 3 }, Kontroler.WczytajProdukty().Select(p => p.ID));
        // The deleted product's revision differs from its licence's, so its folder goes with it.
        Assert.False(Directory.Exists(staraWersja));
    }

    [Fact]
    public void AnApplicationFolderIsImportedFromAZipOnlyOnce()
    {
        var licencja = NowaLicencja(_IdProduktu);
        var zrodlo = _Repozytorium.Sciezka("zip");
        Directory.CreateDirectory(Path.Combine(zrodlo, "7"));
        File.WriteAllText(Path.Combine(zrodlo, "7", "app.exe"), "v7");
        // Both the zip's name and its inner folder carry 7, and after the import the licence is at
        // revision 7 and marked installed.
        var zip = _Repozytorium.Sciezka(_IdProduktu + ".7.zip");
        ZipFile.CreateFromDirectory(zrodlo, zip);
        // Acts only on the file dialog titled Open: it writes the zip path into the editable combo
        // box and presses Open. Other windows are left alone.
        Action<Form> wybierzPlik = okno =>
        {
            if (okno.Text != "Open") return;
            okno.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = zip;
            okno.Controls.OfType<Button>().Single(b => b.Text == "Open").PerformClick();
        };

        var komunikaty = WOknie(() =>
        {
            Kliknij(Teksty.Okno_ImportujZZip);
            Assert.Equal(new object[] { 7L, true }, new object[] { licencja.Rewizja, licencja.ProduktZainstalowany });
            // A second import of the same revision is refused with one message that names the
            // existing folder.
            Kliknij(Teksty.Okno_ImportujZZip);
        }, wybierzPlik);

        Assert.Equal("v7", File.ReadAllText(PoleceniePobierzPlikiZSVN.DajKatalogProduktu(_IdProduktu, 7) + @"\app.exe"));
        Assert.Equal(new[] { Tlumacz.DajTekst(Teksty.K_NieMoznaZaimportowacFolderuAplikacjiZPliku).Replace("{dir}", PoleceniePobierzPlikiZSVN.DajKatalogProduktu(_IdProduktu, 7)) }, komunikaty);
    }

    [Fact]
    public void AShortcutToTheProductIsPutOnTheDesktop()
    {
        NowaLicencja(_IdProduktu);
        // The name holds a colon and a slash. The expected shortcut name below shows each replaced
        // by a space, giving "Zakład  Łódź 2", followed by " - 12".
        NowyProdukt(12, _IdProduktu, 1, true).Nazwa = "Zakład: Łódź/2";
        var pulpit = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
        var bylPulpit = Directory.Exists(pulpit);
        var skrot = Path.Combine(pulpit, "Zakład  Łódź 2 - 12.lnk");
        Directory.CreateDirectory(pulpit);
        // A stale file with the same name must be overwritten.
        File.WriteAllText(skrot, "stary");
        try
        {
            var komunikaty = WOknie(() =>
            {
                Okna.Pole<ListBox>(_Okno, "listBoxProdukty").SelectedIndex = 0;
                Kliknij(Teksty.Okno_Skrot);
            });

            Assert.Empty(komunikaty);
            // Read back as three key=value lines: the program's own exe, the product id 12 with a
            // trailing space as the argument, and the icon from IkonyProduktow.
            Assert.Equal(new[] { "TargetPath=" + Application.ExecutablePath, "Arguments=12 ",
                "IconLocation=" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IkonyProduktow", "DO_D6.9_PRD_NEW.ico") }, File.ReadAllLines(skrot));
        }
        finally
        {
            File.Delete(skrot);
            // The desktop folder is removed only if this test created it.
            if (!bylPulpit) Directory.Delete(pulpit);
        }
    }

    [Fact]
    public void OnlyProductsBehindTheServersRevisionAreListedForUpdate()
    {
        _Repozytorium.Zatwierdz("produkt", "app.exe", "v1");
        _Repozytorium.Zatwierdz("produkt", "app.exe", "v2");
        // After two commits the server revision of produkt is 2, which is the number in the
        // expected text below.
        var naSerwerze = PoleceniePobierzPlikiZSVN.DajNumerRewizjiNaSerwerze("svn.user", "haslo", _Repozytorium.Url + "/produkt");
        var starsza = NowaLicencja(_IdProduktu);
        var aktualna = NowaLicencja(_IdProduktu + 1);
        starsza.Rewizja = 1;
        // Both licences know the server revision, but only the one at revision 1 is behind; it is
        // listed by name and version label with the server revision.
        aktualna.Rewizja = starsza.RewizjaNaSerwerze = aktualna.RewizjaNaSerwerze = naSerwerze;

        Assert.Equal(starsza.Nazwa + ", " + Tlumacz.DajTekst(Teksty.Wersja) + ": 2" + Environment.NewLine, _Kontroler.DajListeProduktowDoAktualizacjiJakoString());

        starsza.Rewizja = 2;
        // With nothing behind, the method returns null and not an empty string.
        Assert.Null(_Kontroler.DajListeProduktowDoAktualizacjiJakoString());
    }

    [Fact]
    public void TheLicencesChangesAreShownFromItsSvnLog()
    {
        _Repozytorium.Zatwierdz("produkt", "app.exe", "v1");
        _Repozytorium.Zatwierdz("produkt", "app.exe", "v2");
        var licencja = NowaLicencja(_IdProduktu);
        var liczby = new List<int>();
        // Builds the change-log source for an address and records the count each window asks for,
        // so the test can see what each mode requests.
        Func<string, Func<Licencja, int, System.Collections.ObjectModel.Collection<SvnLogEventArgs>>> zmiany = adres => (l, liczba) =>
        {
            liczby.Add(liczba);
            return PoleceniePobierzPlikiZSVN.DajInformacjeOZmianach("svn.user", "haslo", adres, liczba);
        };

        using (var ostatnie = new InformacjeOZmianachForm(licencja, zmiany(_Repozytorium.Url + "/produkt"), false))
        using (var wszystkie = new InformacjeOZmianachForm(licencja, zmiany(_Repozytorium.Url + "/produkt"), true))
        {
            // Newest first, revision 2 then 1, with the author (the current user) and the commit
            // message in the later columns.
            var wiersze = Wiersze(ostatnie);
            Assert.Equal(new[] { "2", "1" }, wiersze.Select(w => w[0]));
            Assert.Equal(new[] { Environment.UserName, "zmiana produkt" }, wiersze[0].Skip(2));
            Assert.Equal(2, Wiersze(wszystkie).Count);
            Assert.Equal(licencja.Nazwa, ostatnie.Text);
        }
        // The recent-changes window asks for 20 entries and the all-changes window for 0, and 0
        // still returns both revisions here.
        Assert.Equal(new[] { 20, 0 }, liczby);

        InformacjeOZmianachForm zBledem = null;
        // A bad address shows one message box that mentions the path and leaves the list empty
        // instead of throwing from the constructor.
        var komunikat = Assert.Single(ZOknami(() => zBledem = new InformacjeOZmianachForm(licencja, zmiany(_Repozytorium.Url + "/brak"), false)));
        Assert.Contains("/brak", komunikat);
        Assert.Empty(Wiersze(zBledem));
        // Disposed by hand because it was made inside the lambda and not in a using.
        zBledem.Dispose();
    }

    [Fact]
    public void ADevProductsChangedFilesAreFoundAndCommitted()
    {
        _Repozytorium.Zatwierdz("produkt", "app.exe", "v1", "usun.txt", "u", "0.tp", "");
        Zainstaluj(NowaLicencja(_IdProduktu, KontrolerPlikowUSR.KodLicencjiDEV), 1);
        var katalog = PoleceniePobierzPlikiZSVN.DajKatalogProduktu(_IdProduktu, 1);
        File.WriteAllText(katalog + @"\app.exe", "v2");
        File.WriteAllText(katalog + @"\nowy.txt", "n");
        File.Delete(katalog + @"\usun.txt");

        // Lists the working-copy changes in the checked-out folder: edited, unversioned and
        // missing files.
        var pliki = _Kontroler.DajPlikiDlaCommitSVN("svn.user", "haslo", katalog);

        // dataRewizji.txt was never committed yet exists after the download, so it is listed with
        // nowy.txt. Sorting ordinally makes the comparison independent of the order in which the
        // listing returns entries.
        Assert.Equal(new[] { "app.exe Modified", "dataRewizji.txt NotVersioned", "nowy.txt NotVersioned", "usun.txt Missing" },
            pliki.Select(p => Path.GetFileName(p.Path) + " " + p.LocalContentStatus).OrderBy(p => p, StringComparer.Ordinal));

        // Committing that same list sends the edit, the new files and the deletion under the given
        // message.
        _Kontroler.WykonajCommitSVN(pliki, "svn.user", "haslo", "poprawki DEV");

        Assert.Contains("poprawki DEV", _Repozytorium.Svn("log", "-l", "1", _Repozytorium.Url));
        Assert.Equal(new[] { "v2", "n" }, new[] { "app.exe", "nowy.txt" }.Select(p => _Repozytorium.Svn("cat", _Repozytorium.Url + "/produkt/" + p)));
        Assert.DoesNotContain("usun.txt", _Repozytorium.Svn("list", _Repozytorium.Url + "/produkt"));
        // Nothing is left to commit afterwards, so dataRewizji.txt was committed as well.
        Assert.Empty(_Kontroler.DajPlikiDlaCommitSVN("svn.user", "haslo", katalog));
    }

    [Fact]
    public void TheLoginIsDueAfterFourteenDaysAndAnExpiredLicenceStartsNothing()
    {
        // The login date is private, so reflection sets it directly. Days 0 and 14 need no login
        // and day 15 does, so the limit is more than 14 days.
        var dataLogowania = typeof(Kontroler).GetField("_DataLogowania", BindingFlags.NonPublic | BindingFlags.Instance);
        var wymagane = new List<bool>();
        foreach (var dni in new[] { 0, 14, 15 })
        {
            dataLogowania.SetValue(_Kontroler, DateTime.Today.AddDays(-dni));
            wymagane.Add(_Kontroler.SprawdzCzyWymaganeLogowanie());
        }
        Assert.Equal(new[] { false, false, true }, wymagane);

        var licencja = NowaLicencja(_IdProduktu);
        licencja.DataWaznosci = DateTime.Today;
        // Expiry at today's midnight is not yet past but one second earlier is, so the check
        // compares with the start of today and not with the current time.
        Assert.False(_Kontroler.SprawdzCzyPrzekroczonaDataWaznosci(licencja));
        licencja.DataWaznosci = DateTime.Today.AddSeconds(-1);
        Assert.True(_Kontroler.SprawdzCzyPrzekroczonaDataWaznosci(licencja));

        var produkt = NowyProdukt(1, _IdProduktu, 1, true);
        // This licence is still expired from the line above, so starting its product only shows
        // the expiry message.
        Assert.Equal(new[] { Tlumacz.DajTekst(Teksty.LicencjaNaProduktWygasla) }, ZOknami(() => _Kontroler.Uruchom(produkt, "jan", "tajne", false)));
        // A product with no licence throws a plain Exception whose message carries the missing
        // product id.
        Assert.Contains((_IdProduktu + 1).ToString(), Assert.Throws<Exception>(() => _Kontroler.Uruchom(NowyProdukt(2, _IdProduktu + 1, 1, true), "jan", "tajne", false)).Message);
    }

    [Fact]
    public void AProductsExeIsStartedWithTheLoginAndTheDatabaseAsArguments()
    {
        // The committed configuration names b.exe as the file to run, which is why b.exe is
        // started and a.exe is not.
        _Repozytorium.Zatwierdz("produkt", "kupdate-cfg.xml", "<Konfiguracja SnapshotGenerujDane=\"false\" TypProduktu=\"2\" PlikExe=\"b.exe\" />");
        Zainstaluj(NowaLicencja(_IdProduktu), 1);
        var folder = Directory.CreateDirectory(_Repozytorium.Sciezka("aplikacja")).FullName;
        var zapis = Path.Combine(folder, "uruchomiono.txt");
        foreach (var exe in new[] { "a.exe", "b.exe" })
        {
            // Each exe is a shell script that records its own name, its working folder and its
            // arguments, each followed by "|". It writes a temporary file and renames it, so
            // Odczytaj never reads a half-written record.
            File.WriteAllText(Path.Combine(folder, exe), "#!/bin/sh\nprintf '%s|' \"$(basename \"$0\")\" \"$(pwd)\" \"$@\" > uruchomiono.tmp && mv uruchomiono.tmp uruchomiono.txt\n");
            RepozytoriumSvn.Uruchom("chmod", "+x", Path.Combine(folder, exe));
        }
        var produkt = NowyProdukt(1, _IdProduktu, 1, true);
        produkt.Serwer = "localhost";
        produkt.Baza = "moja baza.fdb";
        produkt.FolderAplikacji = folder;

        Assert.Empty(ZOknami(() => _Kontroler.Uruchom(produkt, "jan", "tajne", false)));

        // Arguments are login, password, server and database, and a database name with a space
        // stays one argument.
        Assert.Equal("b.exe|" + folder + "|jan|tajne|localhost|moja baza.fdb|", Odczytaj(zapis));

        var katalog = PoleceniePobierzPlikiZSVN.DajKatalogProduktu(_IdProduktu, 1);
        var pusty = Directory.CreateDirectory(_Repozytorium.Sciezka("pusty")).FullName;
        var brak = _Repozytorium.Sciezka("brak");
        var komunikaty = ZOknami(() =>
        {
            // With an empty login and password the record holds only the name and folder, so the
            // credentials and database are passed only when a login is given.
            _Kontroler.Uruchom(katalog, folder, "", "", "localhost", "baza");
            _Kontroler.Uruchom(katalog, pusty, "jan", "tajne", "localhost", "baza");
            _Kontroler.Uruchom(katalog, brak, "jan", "tajne", "localhost", "baza");
        });

        Assert.Equal("b.exe|" + folder + "|", Odczytaj(zapis));
        // The empty folder and the missing folder each give their own message, with the folder
        // path in place of {dir}.
        Assert.Equal(new[] { Tlumacz.DajTekst(Teksty.K_WFolderzeAplikacjiBrakPlikuWykonywalnego).Replace("{dir}", pusty),
            Tlumacz.DajTekst(Teksty.K_NieIstniejeFolderAplikacji).Replace("{dir}", brak) }, komunikaty);
    }

    /// <summary>
    /// Waits for the started script's record of its name, folder and arguments and takes it.
    /// </summary>
    private static string Odczytaj(string plik)
    {
        // Polls up to 100 times at 100 ms, about ten seconds, because the script runs in its own
        // process. The file is deleted so that the next wait sees only a new record.
        for (int i = 0; i < 100 && !File.Exists(plik); i++) Thread.Sleep(100);
        var tresc = File.ReadAllText(plik);
        File.Delete(plik);
        return tresc;
    }

    /// <summary>
    /// Adds to Kontroler's own list a licence valid for 30 more days with database number 0; the
    /// lookups and the window read that list.
    /// </summary>
    private Licencja NowaLicencja(long idProduktu, string kodLicencji = "/D69/PRD")
    {
        var licencja = new Licencja
        {
            Nazwa = "Produkt " + idProduktu, IdProduktu = idProduktu, KodLicencji = kodLicencji, NumerBazy = "0",
            TypBazyDanych = "1", DataWaznosci = DateTime.Today.AddDays(30)
        };
        _Kontroler.Licencje.Add(licencja);
        return licencja;
    }

    private Produkt NowyProdukt(long id, long idProduktu, long rewizja, bool domyslny)
    {
        // Server localhost, database baza, no application folder and database number 0; callers
        // set whatever else a test needs afterwards.
        var produkt = new Produkt("Produkt " + idProduktu, rewizja, "localhost", "baza", null, id, "0", idProduktu) { Domyslny = domyslny };
        _Kontroler.Produkty.Add(produkt);
        return produkt;
    }

    /// <summary>
    /// PobierzProduktZSVN's window and worker with the SVN data the licence server would give;
    /// returns the window's data, with the worker's error if it failed.
    /// </summary>
    private Dictionary<string, object> Pobierz(Licencja licencja, long rewizja, string adresSVN)
    {
        using (var pasek = new PasekPostepuSVNForm())
        {
            // These keys are the worker's whole input; its error, if any, comes back under
            // bladWykonywaniaWPaskuPostepu in the same dictionary.
            pasek.SlownikDanych["rewizja"] = rewizja;
            pasek.SlownikDanych["loginSVN"] = "svn.user";
            pasek.SlownikDanych["hasloSVN"] = "haslo";
            pasek.SlownikDanych["adresSVN"] = adresSVN;
            pasek.SlownikDanych["kodSerweraCR"] = _Kontroler.AdresSerweraCR;
            pasek.SlownikDanych["katalogProduktu"] = null;
            pasek.SlownikDanych["idProduktu"] = licencja.IdProduktu;
            pasek.SlownikDanych["kodLicencji"] = licencja.KodLicencji;
            pasek.SlownikDanych["pozwalajAktualizowacKatalogProduktuONawyzszejWersji"] = true;
            pasek.MetodaWykonywanaWWatku = Kontroler.PobierzProduktZSVNWWatku;
            // The dictionary is read only after ShowDialog returns.
            pasek.ShowDialog();
            return pasek.SlownikDanych;
        }
    }

    /// <summary>
    /// The licence's product installed as InstalujLicencje leaves it: downloaded, its error marker
    /// gone, the licence at that revision.
    /// </summary>
    private Licencja Zainstaluj(Licencja licencja, long rewizja)
    {
        Assert.False(Pobierz(licencja, rewizja, _Repozytorium.Url + "/produkt").ContainsKey("bladWykonywaniaWPaskuPostepu"));
        // File.Delete does nothing when the marker is already gone.
        File.Delete(PoleceniePobierzPlikiZSVN.DajKatalogProduktu(licencja.IdProduktu, rewizja) + @"\svn.error");
        licencja.Rewizja = rewizja;
        licencja.ProduktZainstalowany = true;
        return licencja;
    }

    /// <summary>
    /// Designer69's choice of installation: the first one, accepted.
    /// </summary>
    private static void WybierzInstalacjeD69(Form okno)
    {
        // Dialogs other than the Designer69 choice pass through untouched.
        var edytor = (okno as EdytorForm)?.Edytor as WyborAplikacjiD69;
        if (edytor == null) return;
        Okna.Pole<ListBox>(edytor, "listBoxWyborFolderuAplikacjiD6").SelectedIndex = 0;
        // The OK button is found by its translated text, through the same Tlumacz that the program
        // uses.
        okno.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(b => b.Text == Tlumacz.DajTekst(Teksty.OK)).PerformClick();
    }

    /// <summary>
    /// Runs the steps in the shown main window, its licences listed as the program lists them, and
    /// returns the texts of the message boxes they showed.
    /// </summary>
    private List<string> WOknie(Action kroki, Action<Form> odpowiedz = null)
    {
        return Okna.Wykonaj(_Okno, () =>
        {
            // Refreshing first makes the window list the licences the test added to
            // Kontroler.Licencje.
            _Okno.OdswiezListBoxLicencje(_Kontroler.Licencje);
            kroki();
        }, odpowiedz);
    }

    /// <summary>
    /// The same for an operation outside the main window: it runs on a window of its own.
    /// </summary>
    private static List<string> ZOknami(Action operacja)
    {
        // A plain Form gives Okna.Wykonaj a window to show while the operation runs, and it is
        // disposed afterwards.
        using (var okno = new Form())
        {
            return Okna.Wykonaj(okno, operacja);
        }
    }

    private void Kliknij(KString tekst)
    {
        // Single fails the test when no button, or more than one, carries the translated text.
        Przyciski(_Okno).Single(b => b.Text == Tlumacz.DajTekst(tekst)).PerformClick();
    }

    private static IEnumerable<Button> Przyciski(Control kontrolka)
    {
        // Recursive: it yields the buttons directly in the control, then those in every child at
        // any depth.
        return kontrolka.Controls.OfType<Button>().Concat(kontrolka.Controls.Cast<Control>().SelectMany(Przyciski));
    }

    private static List<string[]> Wiersze(InformacjeOZmianachForm okno)
    {
        // Each row becomes the texts of all its subitems, the first of which is the revision
        // number.
        return Okna.Pole<ListView>(okno, "listViewZmiany").Items.Cast<ListViewItem>().Select(w => w.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(p => p.Text).ToArray()).ToList();
    }
}
