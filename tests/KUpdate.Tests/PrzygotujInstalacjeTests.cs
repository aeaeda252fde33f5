/*
 * Drives the installation-preparation window against a local Subversion repository. The
 * constructor commits a.txt for Alfa and two versions of b.txt for Beta, giving Beta the revisions
 * 2 and 3 that the new-version test lists. It also builds a licence XML with Alfa, the tool's own
 * entry and Beta. Working copies go into folders named after each product beside the executable.
 * That is why random suffixes keep instances apart and Dispose deletes those folders. UI steps run
 * inside Okna.Wykonaj, which returns the messages shown meanwhile and answers a modal dialog
 * through an optional second callback.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using fileManager;
using Instalator;
using Xunit;

/// <summary>
/// SVNManager's installation manager on a local repository: the products it lists from the
/// licence XML, the working copies it keeps beside the program, commit, update, export to
/// production and a new version at a chosen revision.
/// </summary>
public class PrzygotujInstalacjeTests : IDisposable
{
    private readonly RepozytoriumSvn _Repozytorium = new RepozytoriumSvn();
    /// <summary>
    /// Six hex characters of a new GUID make each product's repository path and working-copy folder
    /// unique to this test instance.
    /// </summary>
    private readonly string _Alfa = "Alfa" + Guid.NewGuid().ToString("N").Substring(0, 6);
    private readonly string _Beta = "Beta" + Guid.NewGuid().ToString("N").Substring(0, 6);
    /// <summary>
    /// Working copies and exported versions are created under the executable's folder, not the
    /// temporary folder, so cleanup has to target this path.
    /// </summary>
    private readonly string _KatalogProgramu = Path.GetDirectoryName(Application.ExecutablePath);
    private readonly XmlElement _Licencje;

    public PrzygotujInstalacjeTests()
    {
        _Repozytorium.Zatwierdz(_Alfa, "a.txt", "a1");
        _Repozytorium.Zatwierdz(_Beta, "b.txt", "b1");
        _Repozytorium.Zatwierdz(_Beta, "b.txt", "b2");
        var xml = new XmlDocument();
        // Each Table gives a product name and its repository URL. The middle entry carries the
        // tool's own name, and the window is expected to leave it out.
        xml.LoadXml(string.Format("<NewDataSet><Table><Nazwa>{0}</Nazwa><SvnUrl>{1}/{0}</SvnUrl></Table>"
            + "<Table><Nazwa>PrzygotujInstalacje</Nazwa><SvnUrl>{1}/PI</SvnUrl></Table>"
            + "<Table><Nazwa>{2}</Nazwa><SvnUrl>{1}/{2}</SvnUrl></Table></NewDataSet>", _Alfa, _Repozytorium.Url, _Beta));
        _Licencje = xml.DocumentElement;
    }

    public void Dispose()
    {
        _Repozytorium.Dispose();
        // PI/ plus the Alfa name is where the new-version test exports its result.
        foreach (var folder in new[] { _Alfa, _Beta, "PI/" + _Alfa })
        {
            var sciezka = Path.Combine(_KatalogProgramu, folder);
            if (Directory.Exists(sciezka)) Directory.Delete(sciezka, true);
        }
        var pi = Path.Combine(_KatalogProgramu, "PI");
        // PI is removed only when it is empty, so anything else left there survives.
        if (Directory.Exists(pi) && Directory.GetFileSystemEntries(pi).Length == 0) Directory.Delete(pi);
    }

    private string Folder(string produkt)
    {
        return Path.Combine(_KatalogProgramu, produkt);
    }

    [Fact]
    public void TheLicenceXmlGivesTheProductsButNotTheToolItself()
    {
        using (var okno = new PrzygotujInstalacje(_Licencje))
        {
            var produkty = Okna.Pole<DevExpress.XtraEditors.ListBoxControl>(okno, "listBoxWyborLicencji").Items.Cast<Licencja>().ToList();
            // The tool's own entry is dropped, and the remaining products keep their XML order.
            Assert.Equal(new[] { _Alfa, _Beta }, produkty.Select(p => p.ToString()));
            Assert.Equal(_Repozytorium.Url + "/" + _Beta, produkty[1].AdresSVN);
        }
        using (var wybor = new WyborProduktu(_Licencje, 0))
        {
            // Given 0, the product chooser lists only Beta.
            Assert.Equal(new[] { _Beta }, Okna.Pole<DevExpress.XtraEditors.ListBoxControl>(wybor, "listBoxWybor").Items.Cast<object>().Select(p => p.ToString()));
        }
    }

    [Fact]
    public void AProductIsCheckedOutBesideTheProgramCommittedAndUpdated()
    {
        using (var okno = new PrzygotujInstalacje(_Licencje))
        {
            var lista = Okna.Pole<DevExpress.XtraEditors.ListBoxControl>(okno, "listBoxWyborLicencji");
            ListViewItem[] pliki = null;
            var komunikaty = Okna.Wykonaj(okno, () =>
            {
                // Selecting a product checks it out beside the program, which is why its folder
                // can be written to right after.
                lista.SelectedIndex = 0;
                File.WriteAllText(Path.Combine(Folder(_Alfa), "a.txt"), "a2");
                Okna.Kliknij(okno, "buttonCheckOut");
                // A commit made outside the window gives the following update a new file to fetch.
                _Repozytorium.Zatwierdz(_Alfa, "c.txt", "c1");
                Okna.Kliknij(okno, "buttonPobierz");
                pliki = Okna.Pole<ListView>(okno, "lvwExplorer").Items.Cast<ListViewItem>().ToArray();
            });

            // The messages come in this order: the checkout question, then commit success, then
            // update success.
            Assert.Equal(new[] { "Czy pobrać produkt?", "Commit wykonany poprawnie", "Update wykonany poprawnie" }, komunikaty);
            Assert.Equal("a2", _Repozytorium.Svn("cat", _Repozytorium.Url + "/" + _Alfa + "/a.txt"));
            Assert.Equal("c1", File.ReadAllText(Path.Combine(Folder(_Alfa), "c.txt")));
            // After the update, the explorer lists the fetched file with Normal status.
            Assert.Contains(pliki, w => w.Text.EndsWith("c.txt") && w.SubItems[1].Text == "Normal");
        }
    }

    [Fact]
    public void ExportToProductionRefreshesTheChosenProductWithTheSourcesWorkAndAddsItsNewFiles()
    {
        using (var okno = new PrzygotujInstalacje(_Licencje))
        {
            var lista = Okna.Pole<DevExpress.XtraEditors.ListBoxControl>(okno, "listBoxWyborLicencji");
            Okna.Wykonaj(okno, () =>
            {
                lista.SelectedIndex = 1;
                // Beta's tracked b.txt is edited and an untracked nowy.txt is added before
                // switching back to Alfa, which becomes the source of the export.
                File.WriteAllText(Path.Combine(Folder(_Beta), "b.txt"), "zmieniony");
                File.WriteAllText(Path.Combine(Folder(_Beta), "nowy.txt"), "n");
                lista.SelectedIndex = 0;
                File.WriteAllText(Path.Combine(Folder(_Alfa), "a.txt"), "a2");
                // Exporting asks for a target product in a dialog; the second callback picks its
                // first entry, Beta, and accepts.
                Okna.Kliknij(okno, "buttonWrzuc");
            }, dialog =>
            {
                Okna.Pole<DevExpress.XtraEditors.ListBoxControl>(dialog, "listBoxWybor").SelectedIndex = 0;
                ((Button)dialog.AcceptButton).PerformClick();
            });

            // Beta's local edit to b.txt is discarded back to the committed b2, while Alfa's
            // working copy of a.txt (a2) is copied in.
            Assert.Equal("b2", File.ReadAllText(Path.Combine(Folder(_Beta), "b.txt")));
            Assert.Equal("a2", File.ReadAllText(Path.Combine(Folder(_Beta), "a.txt")));
            // svn status prints A, pads it to the path column, then the path; both the new file
            // and the copied one are scheduled for addition.
            Assert.Contains("A       " + Path.Combine(Folder(_Beta), "nowy.txt"), _Repozytorium.Svn("status", Folder(_Beta)));
            Assert.Contains("A       " + Path.Combine(Folder(_Beta), "a.txt"), _Repozytorium.Svn("status", Folder(_Beta)));
        }
    }

    [Fact]
    public void ANewVersionIsTheChosenRevisionOfTheChosenProduct()
    {
        using (var okno = new PrzygotujInstalacje(_Licencje))
        {
            var lista = Okna.Pole<DevExpress.XtraEditors.ListBoxControl>(okno, "listBoxWyborLicencji");
            Okna.Wykonaj(okno, () =>
            {
                lista.SelectedIndex = 0;
                // button2 opens the new-version dialog.
                Okna.Kliknij(okno, "button2");
            }, dialog =>
            {
                Okna.Pole<DevExpress.XtraEditors.ListBoxControl>(dialog, "listBoxWybor").SelectedIndex = 0;
                var rewizje = Okna.Pole<DevExpress.XtraEditors.ListBoxControl>(dialog, "listBoxControlRewizje");
                // Beta's revisions are listed newest first, as long values.
                Assert.Equal(new object[] { 3L, 2L }, rewizje.Items.Cast<object>());
                rewizje.SelectedItem = 2L;
                Okna.Pole<TextBox>(dialog, "textBoxNazwaWersji").Text = _Alfa;
                Okna.Kliknij(dialog, "buttonOk");
            });
        }
        // The new version is exported under PI with the chosen name and holds Beta's content at
        // revision 2.
        Assert.Equal("b1", File.ReadAllText(Path.Combine(_KatalogProgramu, "PI", _Alfa, "b.txt")));
    }

    [Fact]
    public void NowaWersjaWithNoProductShowsSvnsMessageAndTheWindowStays()
    {
        using (var okno = new PrzygotujInstalacje(_Licencje))
        {
            var komunikaty = Okna.Wykonaj(okno, () =>
            {
                // With no product selected the window stays open, and exactly one message appears,
                // carrying Subversion's working-copy error.
                Okna.Kliknij(okno, "button2");
                Assert.True(okno.Visible);
            });
            Assert.Contains("is not a working copy", Assert.Single(komunikaty));
        }
    }

    [Fact]
    public void ZamknijEndsTheDialogAndItsOwnerRespondsAgain()
    {
        using (var wlasciciel = new Form())
        {
            Okna.Wykonaj(wlasciciel, () =>
            {
                using (var okno = new PrzygotujInstalacje(_Licencje))
                {
                    // Closing through the menu item ends the modal dialog with Cancel. The owner
                    // must be enabled again afterwards.
                    Assert.Equal(DialogResult.Cancel, okno.ShowDialog(wlasciciel));
                }
                Assert.True(wlasciciel.Enabled);
            }, dialog => Okna.Pole<ToolStripMenuItem>(dialog, "closeToolStripMenuItem").PerformClick());
        }
    }

    [Fact]
    public void AFileCopiedFromOneProductIsPastedIntoTheOtherAndListedByName()
    {
        using (var okno = new PrzygotujInstalacje(_Licencje))
        {
            var lista = Okna.Pole<DevExpress.XtraEditors.ListBoxControl>(okno, "listBoxWyborLicencji");
            var pliki = Okna.Pole<ListView>(okno, "lvwExplorer");
            var komunikaty = Okna.Wykonaj(okno, () =>
            {
                lista.SelectedIndex = 0;
                // a.txt is copied from Alfa's list, then pasted with Beta selected.
                pliki.Items.Cast<ListViewItem>().Single(w => w.Text == "a.txt").Selected = true;
                Okna.Pole<ToolStripMenuItem>(okno, "copyToolStripMenuItem").PerformClick();
                lista.SelectedIndex = 1;
                Okna.Pole<ToolStripMenuItem>(okno, "pasteToolStripMenuItem").PerformClick();
            });

            Assert.Contains("Plik został dodany do repozytorium", komunikaty);
            // The pasted file keeps Alfa's committed content, a1, is added to Beta's working copy
            // and shows in the list with Added status.
            Assert.Equal("a1", File.ReadAllText(Path.Combine(Folder(_Beta), "a.txt")));
            Assert.Contains(pliki.Items.Cast<ListViewItem>(), w => w.Text == "a.txt" && w.SubItems[1].Text == "Added");
        }
    }
}
