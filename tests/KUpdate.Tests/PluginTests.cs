/*
 * Exercises the plug-in classes against a real local Subversion repository and files on disk. Each
 * test gets a new repository and a random product id, and Dispose deletes the folders created for
 * that id. The download tests commit revisions and then call PoleceniePobierzPlikiZSVN.Wykonaj
 * with a parameter dictionary built by Pobieranie. They check the revision folders, the marker
 * files, the product type read back through KonfiguracjaProduktu, and how DEV user files are
 * carried over. Other tests save and load the user's settings file, the translation files and the
 * language cache, and the Designer69 registry keys. Each of these puts back or deletes whatever it
 * changed outside the temporary folders.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using com.qualelix.KUpdate.Designer69Plugin;
using com.qualelix.KUpdate.Plugin;
using com.qualelix.System7.IntegratorUslug.Funkcje;
using Microsoft.Win32;
using Xunit;

/// <summary>
/// 004 (Designer69) and 005 (the plug-in base): the download of a product from a local Subversion
/// repository into its folders under common application data, the settings, the languages on
/// offer, a product folder's type, and the registered 6.9 installations.
/// </summary>
public class PluginTests : IDisposable
{
    private readonly RepozytoriumSvn _Repozytorium = new RepozytoriumSvn();
    /// <summary>
    /// Random.Next(1000000) returns 0 to 999999, so the id falls between 900000000 and 900999999.
    /// This keeps the id separate from other products' folders under common application data.
    /// </summary>
    private readonly long _IdProduktu = 900000000 + new Random().Next(1000000);

    public PluginTests()
    {
        // The translator the program creates at its start; the tests share one.
        DostawcaTestowy.Zapewnij();
    }

    public void Dispose()
    {
        _Repozytorium.Dispose();
        // Two folders are named after the id: the product's parent folder of revisions, and the
        // copy of user files kept for it.
        foreach (var folder in new[] { PoleceniePobierzPlikiZSVN.DajKatalogNadrzednyProduktu(_IdProduktu),
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "QUALELIX", "ZentaRo", "KopiaPlikowUSR", _IdProduktu.ToString()) })
        {
            // Not every test creates these folders, so each is deleted only if it exists.
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
        }
    }

    /// <summary>
    /// Builds the parameters passed to Wykonaj. The SVN address points at the "produkt" folder that
    /// Zatwierdz commits into. The licence code decides whether the product counts as DEV, and the
    /// last flag allows the newest revision folder to be updated in place.
    /// </summary>
    private Dictionary<string, object> Pobieranie(long rewizja, string kodLicencji, bool aktualizujNajnowszy)
    {
        return new Dictionary<string, object>
        {
            { "idProduktu", _IdProduktu }, { "loginSVN", "svn.user" }, { "hasloSVN", "haslo" },
            { "adresSVN", _Repozytorium.Url + "/produkt" }, { "kodSerweraCR", "" }, { "katalogProduktu", null },
            { "rewizja", rewizja }, { "pozwalajAktualizowacKatalogProduktuONawyzszejWersji", aktualizujNajnowszy },
            { "kodLicencji", kodLicencji }
        };
    }

    [Fact]
    public void ARevisionIsDownloadedAndADevProductKeepsItsUserFiles()
    {
        // The arguments are path and content pairs. This commit becomes revision 1 and holds
        // app.exe, a user file marked "(usr)" and an empty 0.tp file.
        _Repozytorium.Zatwierdz("produkt", "app.exe", "v1", "Zasoby/Receptury/a(usr)", "z repozytorium", "0.tp", "");
        _Repozytorium.Zatwierdz("produkt", "app.exe", "v2");
        var pliki = new List<string>();

        // The callback receives the path of each file as it is downloaded.
        PoleceniePobierzPlikiZSVN.Wykonaj(Pobieranie(2, KontrolerPlikowUSR.KodLicencjiDEV, false), (s, e) => pliki.Add(e.Path));

        var katalog2 = PoleceniePobierzPlikiZSVN.DajKatalogProduktu(_IdProduktu, 2);
        Assert.Equal("v2", File.ReadAllText(katalog2 + @"\app.exe"));
        Assert.True(File.Exists(katalog2 + @"\svn.error"));
        var dzis = DateTime.Now.Date;
        // The revision date is written as year;month;day with no zero padding, taken from today's
        // local date.
        Assert.Equal(dzis.Year + ";" + dzis.Month + ";" + dzis.Day, File.ReadAllText(katalog2 + @"\dataRewizji.txt"));
        Assert.Contains(pliki, p => p.EndsWith("app.exe"));
        // The type is System7 here. In the next test the product committed with 2.tp instead of
        // 0.tp reads back as D69.
        Assert.Equal(TypProduktuEnum.System7, KonfiguracjaProduktu.DajKonfiguracjeProduktu(katalog2).TypProduktu);
        Assert.Equal(2, KonfiguracjaProduktu.DajKonfiguracjeProduktu(katalog2).RewizjaProduktu);

        File.WriteAllText(katalog2 + @"\Zasoby\Receptury\a(usr)", "moje");
        // Saves the edited user file of the DEV product at revision 2, so the revision 3 download
        // can put it back.
        new KontrolerPlikowUSR().ZachowajPlikiUSRProduktuDEV(_IdProduktu, 2);
        _Repozytorium.Zatwierdz("produkt", "app.exe", "v3");
        PoleceniePobierzPlikiZSVN.Wykonaj(Pobieranie(3, KontrolerPlikowUSR.KodLicencjiDEV, false), null);

        var katalog3 = PoleceniePobierzPlikiZSVN.DajKatalogProduktu(_IdProduktu, 3);
        Assert.Equal("v3", File.ReadAllText(katalog3 + @"\app.exe"));
        Assert.Equal("moje", File.ReadAllText(katalog3 + @"\Zasoby\Receptury\a(usr)"));
        // The flag is false, so the revision 2 folder stays and revision 3 gets its own folder.
        // The numbers come back newest first.
        Assert.Equal(new long[] { 3, 2 }, PoleceniePobierzPlikiZSVN.DajNumeryRewizji(_IdProduktu));
    }

    [Fact]
    public void TheNewestFolderIsUpdatedInPlaceWhenAllowed()
    {
        _Repozytorium.Zatwierdz("produkt", "app.exe", "v1", "2.tp", "");
        _Repozytorium.Zatwierdz("produkt", "app.exe", "v2");
        PoleceniePobierzPlikiZSVN.Wykonaj(Pobieranie(1, "/D69/PRD", false), null);

        // With the flag true, the revision 1 folder is brought up to revision 2 instead of a
        // second folder being made, so only revision 2 is listed.
        PoleceniePobierzPlikiZSVN.Wykonaj(Pobieranie(2, "/D69/PRD", true), null);

        Assert.Equal(new long[] { 2 }, PoleceniePobierzPlikiZSVN.DajNumeryRewizji(_IdProduktu));
        var katalog = PoleceniePobierzPlikiZSVN.DajKatalogProduktuONajwyzszejWersji(_IdProduktu);
        Assert.Equal("v2", File.ReadAllText(katalog + @"\app.exe"));
        Assert.Equal(TypProduktuEnum.D69, KonfiguracjaProduktu.DajKonfiguracjeProduktu(katalog).TypProduktu);
        // Lists the revisions on the server for the path, newest first.
        Assert.Equal(new long[] { 2, 1 }, PoleceniePobierzPlikiZSVN.DajNumeryRewizjiNaSerwerze("svn.user", "haslo", _Repozytorium.Url + "/produkt"));
        // A path missing from the repository gives an empty list instead of an exception.
        Assert.Empty(PoleceniePobierzPlikiZSVN.DajNumeryRewizjiNaSerwerze("svn.user", "haslo", _Repozytorium.Url + "/brak"));
    }

    [Fact]
    public void TheSettingsAreSavedAndLoaded()
    {
        var plik = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Qualelix\ZentaRo\ZentaRo.cfg.xml";
        // The path is written with backslashes, so they are converted before the folder is created
        // on the running platform.
        Directory.CreateDirectory(Path.GetDirectoryName(plik.Replace('\\', Path.DirectorySeparatorChar)));
        // The user's real settings file is kept here and written back in finally.
        var poprzedni = File.Exists(plik) ? File.ReadAllBytes(plik) : null;
        try
        {
            Konfiguracja.Zapisz(new Konfiguracja { SzerokoscOknaZaawansowane = 900, InstancjaSerwera = ".\\S7", AutomatycznyBackup = false });
            var wczytana = Konfiguracja.Wczytaj();
            // WykonujSkrptyZKataloguPostinstall was never set, yet it loads as true, its default.
            Assert.Equal(new object[] { 900, ".\\S7", false, true }, new object[] { wczytana.SzerokoscOknaZaawansowane, wczytana.InstancjaSerwera, wczytana.AutomatycznyBackup, wczytana.WykonujSkrptyZKataloguPostinstall });

            File.WriteAllText(plik, "uszkodzony");
            // A file that is not valid XML loads as default settings, with a width of 0, instead
            // of throwing.
            Assert.Equal(0, Konfiguracja.Wczytaj().SzerokoscOknaZaawansowane);
        }
        finally
        {
            if (poprzedni != null) File.WriteAllBytes(plik, poprzedni); else File.Delete(plik);
        }
    }

    [Fact]
    public void LanguagesAreOfferedFromTheTranslationFiles()
    {
        var katalog = _Repozytorium.Sciezka("Tlumaczenia");
        Directory.CreateDirectory(katalog);
        // Only the first line is a valid entry. It splits at the first '=', and the literal \n
        // becomes a newline. The line with no '=' and the line with an empty key are both dropped.
        File.WriteAllLines(Path.Combine(katalog, "EN.txt"), new[] { "A.B=Yes=No\\nMaybe", "bez znaku rownosci", "=pusty klucz" });
        // As the program's Tlumacz.cfg, in a folder that a new user doesn't have yet.
        var bufor = Path.Combine(katalog, "Qualelix", "ZentaRo", "Tlumacz.cfg");

        var dostawca = new DostawcaDanychTlumacza(katalog, bufor, "de");
        // EN comes from the file and PL is always offered. The requested "de" has no file, so it
        // is not in the list.
        Assert.Equal(new[] { "EN", "PL" }, dostawca.DajJezyki().Select(j => j.Kod));
        // The cache file does not exist yet, and the requested "de" is not on offer, so the code
        // read back is EN.
        Assert.Equal("EN", dostawca.DajKodJezykaZBufora());
        // Saving creates the missing Qualelix\ZentaRo folders of the cache path.
        dostawca.ZapiszKodJezykaDlaBufora("PL");
        Assert.Equal("PL", dostawca.DajKodJezykaZBufora());

        var tlumaczenie = Assert.Single(dostawca.DajTlumaczeniaTekstowDlaJezyka(dostawca.DajJezyki()[0]));
        Assert.Equal("A.B", tlumaczenie.KodTekstu);
        Assert.Equal("Yes=No\nMaybe", tlumaczenie.Tekst);
    }

    [Fact]
    public void AFolderWithoutATypeFileIsRefused()
    {
        var katalog = _Repozytorium.Sciezka("kopia");
        _Repozytorium.Zatwierdz("produkt", "app.exe", "v1");
        // A plain checkout of the product, which has no kupdate-cfg.xml type file.
        _Repozytorium.Svn("checkout", _Repozytorium.Url + "/produkt", katalog);

        // Without the type file, reading the configuration throws a plain Exception.
        Assert.Throws<Exception>(() => KonfiguracjaProduktu.DajKonfiguracjeProduktu(katalog));

        File.WriteAllText(Path.Combine(katalog, "kupdate-cfg.xml"), "<Konfiguracja SnapshotGenerujDane=\"false\" TypProduktu=\"3\" PlikExe=\"app.exe\" />");
        var konfiguracja = KonfiguracjaProduktu.DajKonfiguracjeProduktu(katalog);
        // TypProduktu 3 reads back as PrzygotujInstalacje. UstawUprawnieniaUzytkownikaAdmin is
        // missing from the file and comes back as true.
        Assert.Equal(new object[] { TypProduktuEnum.PrzygotujInstalacje, "app.exe", false, true },
            new object[] { konfiguracja.TypProduktu, konfiguracja.PlikExe, konfiguracja.SnapshotGenerujDane, konfiguracja.UstawUprawnieniaUzytkownikaAdmin });
    }

    [Fact]
    public void Designer69FindsItsInstallationsInTheRegistryAndFillsTheBatchFile()
    {
        const string lokalne = @"Software\QUALELIX\6.9_Local";
        const string maszyna = @"Software\QUALELIX\6.9";
        try
        {
            // The machine key gives one installation: its Path value is the folder, and
            // Start\Database name is its database.
            using (var klucz = Registry.LocalMachine.CreateSubKey(maszyna))
            {
                klucz.SetValue("Path", @"C:\D69");
                klucz.CreateSubKey("Start").SetValue("Database name", @"C:\D69\baza.fdb");
            }
            // Under the user key, each installation is a subkey named after its exe path, with a
            // Start subkey that holds the server and database.
            using (var klucz = Registry.CurrentUser.CreateSubKey(lokalne + @"\C:\Druga\D69.exe\Start"))
            {
                klucz.SetValue("Server name", "serwer");
                klucz.SetValue("Database name", @"C:\Druga\druga.fdb");
            }
            var designer = new Designer69();

            designer.WczytajZRejestruListyFolderowAplikacjiIPlikowBazDanych();
            // Reading the registry a second time still gives two entries, so a repeated read does
            // not add duplicates.
            designer.WczytajZRejestruListyFolderowAplikacjiIPlikowBazDanych();

            // Registry key names are case-insensitive (Mono keeps them in lower case).
            Assert.Equal(new[] { @"C:\D69", @"C:\Druga" }, designer.FolderyAplikacji, StringComparer.OrdinalIgnoreCase);
            Assert.Equal(new[] { @"C:\D69\baza.fdb", @"C:\Druga\druga.fdb" }, designer.SciezkiDoPlikowBazyDanych);
            string serwer, baza;
            Assert.True(designer.DajSerwerIBazeD69ZRejestru(@"C:\Druga\D69.exe", out serwer, out baza));
            Assert.Equal(new[] { "serwer", @"C:\Druga\druga.fdb" }, new[] { serwer, baza });
            // An exe path with no key of its own returns false.
            Assert.False(designer.DajSerwerIBazeD69ZRejestru(@"C:\Brak\D69.exe", out serwer, out baza));

            designer.FolderAplikacji = @"C:\D69";
            designer.SciezkaDoPlikuBazyDanych = @"C:\D69\baza.fdb";
            // The three placeholders are replaced with FolderAplikacji, SciezkaDoPlikuBazyDanych
            // and the folder passed in, in that order.
            Assert.Equal(@"start C:\D69\d6.exe /db C:\D69\baza.fdb /upd C:\Produkt",
                designer.PrzetworzZawartoscPlikuBat("start [D6ApplicationFolder]\\d6.exe /db [D6DataBase] /upd [ApplicationFolder]", @"C:\Produkt"));
        }
        finally
        {
            // Passing false for throwOnMissing means cleanup does not throw when a key was never
            // created.
            Registry.LocalMachine.DeleteSubKeyTree(maszyna, false);
            Registry.CurrentUser.DeleteSubKeyTree(lokalne, false);
        }
    }
}
