/*
 * Checks the System7 plug-in rules that can run without SQL Server or the licence server. It
 * covers the XML table export and import, the database-type filtering of the XLS update list, and
 * the SQL Express answer files and their install and drop failures. It also covers pruning of old
 * backups, the backups offered for restore, and the database wizard's steps. Windows opened by the
 * code are handled by ZOknami, or for the wizard by code running in the form's Shown event. Tests
 * that touch the settings file or the backup list file under the user's application data save it
 * first and restore it in finally.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using com.qualelix.KUpdate.Plugin;
using com.qualelix.KUpdate.System7Plugin;
using com.qualelix.System7.IntegratorUslug.Funkcje;
using com.qualelix.System7.Narzedzia;
using com.qualelix.tools;
using DevExpress.XtraEditors;
using Xunit;

/// <summary>
/// 006 (the System7 plug-in), the rules that run without SQL Server or the licence server: the
/// database wizard's steps, which backups are offered and which are pruned, the SQL Express answer
/// file, the database-type checks of the XLS update and the "s7" XML tables it imports.
/// </summary>
public class System7PluginTests : IDisposable
{
    /// <summary>
    /// Every test writes into this folder, and Dispose deletes it.
    /// </summary>
    private readonly string _Katalog = Narzedzia.UtworzKatalogTymczasowy();

    public System7PluginTests()
    {
        // As the program does at its start; only the first call in the process counts.
        DostawcaTestowy.Zapewnij();
    }

    public void Dispose()
    {
        Directory.Delete(_Katalog, true);
    }

    /// <summary>
    /// Writes the lines to a path under the test folder, creating its subfolders. With no lines it
    /// writes an empty file. Returns the full path.
    /// </summary>
    private string Plik(string nazwa, params string[] linie)
    {
        var plik = Path.Combine(_Katalog, nazwa);
        Directory.CreateDirectory(Path.GetDirectoryName(plik));
        File.WriteAllLines(plik, linie);
        return plik;
    }

    /// <summary>
    /// Runs the action while a timer hands each window it opens to the given function (which
    /// closes it) and closes every message box, keeping their texts.
    /// </summary>
    private static List<string> ZOknami(Action akcja, Action<Form> okno)
    {
        var komunikaty = new List<string>();
        // This Windows Forms timer ticks only while a message loop is running. Here that means
        // while the action shows a modal window.
        using (var zegar = new Timer { Interval = 100 })
        {
            zegar.Tick += (s, e) =>
            {
                foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToArray())
                {
                    // Mono's message box keeps its text in msgbox_text.
                    var pole = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    // Unlike Okna.Wykonaj, message boxes are closed here without pressing any
                    // button.
                    if (pole != null)
                    {
                        komunikaty.Add((string)pole.GetValue(f));
                        f.Close();
                    }
                    else if (okno != null)
                    {
                        okno(f);
                    }
                }
            };
            // The timer starts before the action, so it is ready as soon as the first modal window
            // opens its loop. Disposing it afterwards stops it.
            zegar.Start();
            akcja();
        }
        return komunikaty;
    }

    [Fact]
    public void TheS7TableIsReadBackAsTheExportWroteIt()
    {
        var tabela = new DataTable();
        tabela.Columns.Add("Kod", typeof(string));
        tabela.Columns.Add("Ilosc", typeof(int));
        tabela.Columns.Add("Cena", typeof(decimal));
        tabela.Columns.Add("Data", typeof(DateTime));
        tabela.Columns.Add("Aktywny", typeof(bool));
        tabela.Columns.Add("Dane", typeof(byte[]));
        tabela.Columns.Add("Id", typeof(Guid));
        // The second row mixes nulls with an empty string, false and a small negative decimal.
        // This tests that each one comes back distinct.
        var wiersze = new[]
        {
            new object[] { "A1", 3, 12.5m, new DateTime(2024, 2, 29, 13, 5, 0), true, new byte[] { 1, 2 }, Guid.NewGuid() },
            new object[] { "", DBNull.Value, -0.001m, DBNull.Value, false, DBNull.Value, DBNull.Value }
        };
        foreach (var w in wiersze)
            tabela.Rows.Add(w);
        var plik = Path.Combine(_Katalog, "tabela.xml");
        // An extension on the data reader writes the table under the name TABELA into the file.
        tabela.CreateDataReader().EksportujSqlDataReader("TABELA", plik);

        var zdarzenia = new List<string>();
        var odczytane = new List<object[]>();
        object tablica = null;
        // Nulls are read back as DBNull, which makes the rows equal to the DataTable's own rows.
        var p = new NarzedziaXML.ParametryImportujDataTable { NullObj = DBNull.Value };
        // The structure callback runs once, before any row, and receives the converters in column
        // order.
        p.fStruktura = a => zdarzenia.Add(string.Join(",", a.konwertery.Values.Select(k => k.Nazwa)));
        p.fRekord = a =>
        {
            // The same array comes with every row, so a reader that keeps rows copies them.
            Assert.True(tablica == null || tablica == a.r);
            tablica = a.r;
            zdarzenia.Add("w");
            odczytane.Add((object[])((object[])a.r).Clone());
        };
        NarzedziaXML.ImportujDataTable(plik, p);

        // One structure event comes first, followed by one "w" event per row.
        Assert.Equal(new[] { "Kod,Ilosc,Cena,Data,Aktywny,Dane,Id", "w", "w" }, zdarzenia);
        // Each value compares equal to its original, including the DateTime, byte array, Guid and
        // nulls.
        Assert.Equal(wiersze, odczytane);

        // A table without rows still gives its columns, as PrzetwarzanieTabeli needs them.
        tabela.Rows.Clear();
        tabela.CreateDataReader().EksportujSqlDataReader("TABELA", plik);
        zdarzenia.Clear();
        NarzedziaXML.ImportujDataTable(plik, p);
        // With no rows, only the structure event fires.
        Assert.Equal(new[] { "Kod,Ilosc,Cena,Data,Aktywny,Dane,Id" }, zdarzenia);
    }

    [Fact]
    public void TheXlsUpdateTakesTheFilesOfItsDatabaseType()
    {
        var katalogDB = Path.Combine(_Katalog, "DB");
        // Entries with a prefix and a colon belong to one database type, and entries without a
        // prefix are always taken. The padded entry shows that spaces are trimmed, and the empty
        // line is skipped.
        var lista = Plik("DB/XLSUpdate/PlikiAktualizujaceBazeDanych.txt", "KT_A.xls", "", " ZK:KT_ZK.xls ", "WA:KT_WA.xls");
        Plik("DB/XLSUpdate/KT_A.xls");
        Plik("DB/XLSUpdate/KT_ZK.xls");
        var excel = new Excel();

        // ZK leaves out the missing WA file and gets as far as the database connection.
        var blad = Record.Exception(() => excel.InicjujBazeZPlikowExcela(null, katalogDB, true, null, "0", false, false));
        Assert.DoesNotContain("KT_", blad.Message);
        // With "2", the WA entry is taken, and its missing file is reported by its full path.
        var brak = Assert.Throws<Exception>(() => excel.InicjujBazeZPlikowExcela(null, katalogDB, true, null, "2", false, false));
        Assert.Equal("Plik nie istnieje: " + Path.Combine(katalogDB, "XLSUpdate", "KT_WA.xls"), brak.Message);
        // The type is parsed as a number, so the text "ZK" throws FormatException.
        Assert.Throws<FormatException>(() => excel.InicjujBazeZPlikowExcela(null, katalogDB, true, null, "ZK", false, false));
        File.Delete(lista);
        // Without the list file, the call throws a plain Exception.
        Assert.Throws<Exception>(() => excel.InicjujBazeZPlikowExcela(null, katalogDB, true, null, "0", false, false));

        Assert.Equal("WA", TypBazyDanych.DajTypBazyJakoString(TypBazyDanychEnum.WA));
        // For a database that is not initialised, the pre-import scripts throw ArgumentException.
        Assert.Throws<ArgumentException>(() => new TypBazyDanych().WykonajSkryptySQLPrzedImportemZXLS(null, 1, TypBazyDanychEnum.BazaNieZainicjowana, "0001", true));
    }

    [Fact]
    public void SqlExpressGetsAnAnswerFileAndStopsWithoutItsInstaller()
    {
        // Writes System7.ini into the folder, with the given instance name and SQL authentication.
        SQLSerwer.InstalatorSQLSerwera.TworzPlikOdpowiedzi(_Katalog, "Sa!1", "S7TEST");

        var odpowiedzi = File.ReadAllLines(Path.Combine(_Katalog, "System7.ini"));
        // The second line is [OPTIONS]. The file's first line is something else.
        Assert.Equal("[OPTIONS]", odpowiedzi[1]);
        Assert.Contains("INSTANCENAME=\"S7TEST\"", odpowiedzi);
        Assert.Contains("SECURITYMODE=SQL", odpowiedzi);
        // The 2014 installer takes the sa password on its command line, not from the file.
        Assert.DoesNotContain(odpowiedzi, l => l.Contains("Sa!1"));
        new InstalatorSQLSerwera2008().TworzPlikOdpowiedzi(_Katalog, "Sa!1", "S7TEST");
        // The 2008 installer's version of the same file does hold the sa password.
        Assert.Contains("SAPWD=Sa!1", File.ReadAllLines(Path.Combine(_Katalog, "System7.ini")));

        var blad = Assert.Throws<Exception>(() => SQLSerwer.InstalatorSQLSerwera.Instaluj(_Katalog, TrybInstalacjiTyp.TrybAutomatyczny, "Sa!1"));
        // The installer looks for SETUP.EXE under SQLServer2014\Installer in the given folder, and
        // the message names that full path.
        Assert.Equal("Nie można odnaleźć pliku: " + Path.Combine(_Katalog, "SQLServer2014", "Installer", "SETUP.EXE"), blad.Message);
        // Without SQL Server's client the drop ends in its own message.
        Assert.Equal("Cannot drop database: .\\S7 -> Baza", Assert.Throws<Exception>(() => SQLSerwer.UsunBazeDanych(".\\S7", "Baza", "x")).Message);
    }

    [Fact]
    public void OnlyTheOldestBackupsOfEachDatabaseOverTheLimitArePruned()
    {
        var folder = Path.Combine(_Katalog, "bak");
        // Names follow host-instance.database.timestamp, with a 14-digit timestamp. There are four
        // backups for one host and two for an address-named host. The list order is not the time
        // order.
        var pliki = new[] { "PC-S7.A.20240101000000", "PC-S7.A.20231231235959", "PC-S7.A.20240301000000", "PC-S7.A.20240201000000",
            "10.0.0.1-S7.A.20230101000000", "10.0.0.1-S7.A.20230102000000" };
        foreach (var p in pliki)
            Plik("bak/" + p + ".bak");
        // The program prunes right after a backup, which needs SQL Server, so the rule is called directly.
        var porzadkuj = typeof(System7).GetMethod("PorzadkujFolderBackupu", BindingFlags.NonPublic | BindingFlags.Static);

        porzadkuj.Invoke(null, new object[] { new Konfiguracja { FolderBackupu = folder, MaksymalnaLiczbaBackupowDlaBazy = 0 } });
        // A limit of 0 deletes nothing.
        Assert.Equal(6, Directory.GetFiles(folder).Length);
        porzadkuj.Invoke(null, new object[] { new Konfiguracja { FolderBackupu = folder, MaksymalnaLiczbaBackupowDlaBazy = 2 } });

        // With a limit of 2, the two oldest backups of the first host, by timestamp, are deleted.
        // The address group already has just two files, so it keeps both.
        Assert.Equal(new[] { pliki[2], pliki[3], pliki[4], pliki[5] }.OrderBy(p => p),
            Directory.GetFiles(folder).Select(Path.GetFileNameWithoutExtension).OrderBy(p => p));
        Plik("bak/PC-S7.A.zly.bak");
        // A timestamp that cannot be read stops pruning with InvalidOperationException. Reflection
        // wraps it in TargetInvocationException.
        var blad = Assert.Throws<TargetInvocationException>(() => porzadkuj.Invoke(null, new object[] { new Konfiguracja { FolderBackupu = folder, MaksymalnaLiczbaBackupowDlaBazy = 2 } }));
        Assert.IsType<InvalidOperationException>(blad.InnerException);
    }

    [Fact]
    public void TheBackupsOfTheDatabaseAreOfferedFromTheBackupFolder()
    {
        // The list file path uses backslashes, so they are converted for the running platform.
        var lista = System7.DajPlikZListaBackupow().Replace('\\', Path.DirectorySeparatorChar);
        var konfiguracja = (Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Qualelix\ZentaRo\ZentaRo.cfg.xml").Replace('\\', Path.DirectorySeparatorChar);
        var poprzednie = new[] { lista, konfiguracja }.Select(p => File.Exists(p) ? File.ReadAllBytes(p) : null).ToArray();
        var folder = Path.Combine(_Katalog, "bak");
        // The only real file in the folder has the same name as one of the entries kept under
        // /stary/.
        Plik("bak/PC-S7.System7.20240102000000.bak");
        var wpisy = new[] { "PC-S7.System7.20240101000000.bak", "/stary/PC-S7.System7.20240102000000.bak",
            "/stary/PC-S7.System7.20240103000000.bak", "PC-S7.Inna.20240104000000.bak" };
        try
        {
            Directory.CreateDirectory(Path.GetDirectoryName(lista));
            Directory.CreateDirectory(Path.GetDirectoryName(konfiguracja));
            File.WriteAllLines(lista, wpisy);
            var oferowane = new List<object[]>();
            // Records the offered names, ticks "all" once if the box is shown and unticked,
            // records the names again, and then closes the window without choosing anything.
            Action<Form> wybor = f =>
            {
                var pliki = (ListBoxControl)f.Controls["listBoxPliki"];
                var wszystkie = (CheckEdit)f.Controls["checkEditWszystkie"];
                oferowane.Add(pliki.Items.Cast<string>().ToArray());
                if (wszystkie.Visible && !wszystkie.Checked)
                {
                    wszystkie.Checked = true;
                    oferowane.Add(pliki.Items.Cast<string>().ToArray());
                }
                f.Close();
            };

            // A backup kept under a full path is looked for in the backup folder of the settings.
            Konfiguracja.Zapisz(new Konfiguracja { FolderBackupu = folder });
            // No message box is expected from this call.
            Assert.Empty(ZOknami(() => System7.OdtworzBazeDanychZBackupu("PC\\S7", "System7", _Katalog, "x", true, true), wybor));
            // Without a backup folder the ones kept by name only are offered.
            Konfiguracja.Zapisz(new Konfiguracja());
            ZOknami(() => System7.OdtworzBazeDanychZBackupu("PC\\S7", "System7", _Katalog, "x", true, false), wybor);

            // The three lists, in the order they were recorded, are: the folder's copy of an entry
            // kept under a full path, every entry of the list file with the last first, and only
            // the entry kept by name.
            Assert.Equal(new[] { new[] { Path.Combine(folder, "PC-S7.System7.20240102000000.bak") }, wpisy.Reverse().ToArray(), new[] { wpisy[0] } }, oferowane);
        }
        finally
        {
            // Each file is paired with its saved bytes. A file that did not exist before is
            // deleted.
            foreach (var p in new[] { lista, konfiguracja }.Zip(poprzednie, (plik, dane) => new { plik, dane }))
            {
                if (p.dane != null) File.WriteAllBytes(p.plik, p.dane); else File.Delete(p.plik);
            }
        }
    }

    [Fact]
    public void TheWizardLeadsToTheServerStepForEachKindOfInstallation()
    {
        var kroki = new List<object[]>();
        var komunikaty = new List<string>();
        using (var okno = new InstalatorBazyDanychS7Form(System7.Instancja))
        {
            // The current step is the one XtraUserControl on the form.
            Func<XtraUserControl> krok = () => okno.Controls.OfType<XtraUserControl>().Single();
            Action<string> kliknij = nazwa => ((Button)okno.Controls[nazwa]).PerformClick();
            Action<string> wybierz = nazwa => ((RadioButton)krok().Controls[nazwa]).Checked = true;
            // Records the step's type name, the window title and whether Back is enabled.
            Action zapisz = () => kroki.Add(new object[] { krok().GetType().Name, okno.Text, okno.Controls["btnWstecz"].Enabled });
            // The steps run after the form is shown, so that the message loop ZOknami needs is
            // already running.
            okno.Shown += (s, e) =>
            {
                zapisz();
                wybierz("radioZaawansowana");
                kliknij("btnDalej");
                zapisz();
                wybierz("radioNowaBazaWNowejInstancji");
                kliknij("btnDalej");
                zapisz();
                var haslo = krok();
                haslo.Controls["textEditInstancja"].Text = "S7TEST";
                haslo.Controls["textEditHaslo"].Text = "Sa!1";
                // The repeat field is still empty, so Next shows a "passwords differ" message box
                // and stays on the same step.
                komunikaty.AddRange(ZOknami(() => kliknij("btnDalej"), null));
                haslo.Controls["textEditPowtorzHaslo"].Text = "Sa!1";
                kliknij("btnDalej");
                var nowa = (WyborInstancjiSerwera)krok();
                // The machine name is placed before the instance. The connection check is off and
                // the check that the instance does not exist yet is on.
                kroki.Add(new object[] { nowa.InstancjaSewera, nowa.HasloSa, nowa.BazaDanych, nowa.SprawdzajPolaczenieZInstancjaSerwera, nowa.SprawdzajCzyInstancjaNieIstnieje });
                kliknij("btnWstecz");
                zapisz();
                kliknij("btnWstecz");
                wybierz("radioIstniejacaBaza");
                kliknij("btnDalej");
                var istniejaca = (WyborInstancjiSerwera)krok();
                // The existing-database path shows a different step object, with the connection
                // check off and the server setup box visible.
                kroki.Add(new object[] { istniejaca == nowa, istniejaca.SprawdzajPolaczenieZInstancjaSerwera, istniejaca.Controls["checkEditKonfigurujSerwer"].Visible });
                kliknij("btnWstecz");
                zapisz();
                kliknij("btnWstecz");
                zapisz();
                // Closing the form ends Application.Run, and the recorded steps are checked after
                // it.
                okno.Close();
            };
            Application.Run(okno);
        }

        Assert.Equal(new[] { "Hasła się różnią." }, komunikaty);
        Assert.Equal(new[]
        {
            new object[] { "WyborRodzajuInstalacjiBazyDanych", "Rodzaj instalacji bazy danych", false },
            new object[] { "WyborRodzajuInstalacjiBazyDanychWTrybieZaawansowanym", "Instalacja zaawansowana", true },
            new object[] { "DefinicjaHaslaSA", "Nowa instancja serwera SQL", true },
            new object[] { Environment.MachineName + "\\S7TEST", "Sa!1", "System7", false, true },
            new object[] { "DefinicjaHaslaSA", "Nowa instancja serwera SQL", true },
            new object[] { false, false, true },
            new object[] { "WyborRodzajuInstalacjiBazyDanychWTrybieZaawansowanym", "Instalacja zaawansowana", true },
            new object[] { "WyborRodzajuInstalacjiBazyDanych", "Rodzaj instalacji bazy danych", false }
        }, kroki);
    }
}
