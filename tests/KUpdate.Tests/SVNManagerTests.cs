/*
 * Drives SVNManager's MainForm against a local repository. The constructor commits empty trunk and
 * branch folders, checks out both, and commits a.txt to trunk. Each test presets the form's folder
 * dialog path and address field, clicks one button through Okna.Wykonaj, and then checks the
 * result with the svn command line. It asserts either no message boxes or exactly one, which
 * carries svn's error text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SVNManager;
using Xunit;

/// <summary>
/// SVNManager's window on a local repository made with svnadmin: each button is clicked, the folder
/// dialog is accepted with the folder chosen, and any message box is read and closed.
/// </summary>
public class SVNManagerTests : IDisposable
{
    private readonly RepozytoriumSvn _Repozytorium = new RepozytoriumSvn();
    private readonly string _Url;

    public SVNManagerTests()
    {
        _Url = _Repozytorium.Url;
        Svn("mkdir", _Url + "/trunk", _Url + "/branch", "-m", "init");
        Svn("checkout", _Url + "/trunk", Sciezka("trunk"));
        Svn("checkout", _Url + "/branch", Sciezka("branch"));
        File.WriteAllText(Sciezka("trunk/a.txt"), "a");
        Svn("add", Sciezka("trunk/a.txt"));
        Svn("commit", Sciezka("trunk"), "-m", "a");
    }

    public void Dispose()
    {
        _Repozytorium.Dispose();
    }

    [Fact]
    public void WrzucMergesTheAddressHistoryIntoTheChosenWorkingCopy()
    {
        // Passing trunk's URL with the branch working copy adds a.txt to branch without showing
        // any message.
        Assert.Empty(Kliknij("buttonWrzuc", Sciezka("branch"), _Url + "/trunk"));

        Assert.Equal("a", File.ReadAllText(Sciezka("branch/a.txt")));
        // "A  +" means the file is scheduled for addition with history, so the merge is left
        // uncommitted.
        Assert.Contains("A  +    " + Sciezka("branch/a.txt"), Svn("status", Sciezka("branch")));
    }

    [Fact]
    public void CheckOutAddsEverythingAndCommitsIt()
    {
        Directory.CreateDirectory(Sciezka("branch/nowy"));
        File.WriteAllText(Sciezka("branch/nowy/b.txt"), "b");

        // The new folder and file are not yet under version control. The button adds them and
        // commits, so the file can then be read from the repository.
        Assert.Empty(Kliknij("buttonCheckOut", Sciezka("branch"), ""));

        Assert.Equal("b", Svn("cat", _Url + "/branch/nowy/b.txt"));
        // The log message of the newest revision contains the text "Comit".
        Assert.Contains("Comit", Svn("log", "-l", "1", _Url));
    }

    [Fact]
    public void PobierzUpdatesTheChosenWorkingCopy()
    {
        Svn("checkout", _Url + "/trunk", Sciezka("kopia"));
        File.WriteAllText(Sciezka("trunk/a.txt"), "zmiana");
        Svn("commit", Sciezka("trunk"), "-m", "zmiana");

        // The working copy was checked out before the commit on trunk, so the update has to bring
        // in the new content.
        Assert.Empty(Kliknij("buttonPobierz", Sciezka("kopia"), ""));

        Assert.Equal("zmiana", File.ReadAllText(Sciezka("kopia/a.txt")));
    }

    [Fact]
    public void EachButtonShowsSvnErrors()
    {
        // A plain folder that is not a working copy, so every button fails.
        var zwykly = Directory.CreateDirectory(Sciezka("zwykly")).FullName;

        Assert.Contains("E155007", Assert.Single(Kliknij("buttonPobierz", zwykly, "")));
        // An address missing from the repository produces an error that names its "brak" path.
        Assert.Contains("brak", Assert.Single(Kliknij("buttonWrzuc", zwykly, _Url + "/brak")));
        Assert.Contains("is not a working copy", Assert.Single(Kliknij("buttonCheckOut", zwykly, "")));
    }

    private string Sciezka(string wzgledna)
    {
        return _Repozytorium.Sciezka(wzgledna);
    }

    /// <summary>
    /// Clicks the button on a new MainForm, answers its folder dialog with the folder and returns
    /// the texts of the message boxes it showed.
    /// </summary>
    private static List<string> Kliknij(string przycisk, string folder, string adres)
    {
        // Each click uses a new form, so no state is carried over from earlier clicks.
        using (var okno = new MainForm())
        {
            // When the dialog is answered with OK, it returns the path preset here.
            Okna.Pole<FolderBrowserDialog>(okno, "folderBrowserDialog1").SelectedPath = folder;
            Okna.Pole<DevExpress.XtraEditors.TextEdit>(okno, "textEditAdresSVN").Text = adres;
            // Any dialog that is not a message box gets its OK button clicked, which accepts the
            // folder.
            return Okna.Wykonaj(okno, () => Okna.Kliknij(okno, przycisk),
                dialog => dialog.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick());
        }
    }

    private string Svn(params string[] argumenty)
    {
        return _Repozytorium.Svn(argumenty);
    }
}
