/*
 * Wraps a throwaway Subversion repository stored in a temporary folder, which is deleted on
 * Dispose. Tests commit files through Zatwierdz, which makes one revision per call from a
 * short-lived working copy, and run any other svn command through Svn. Both go through Uruchom,
 * which fails the test when the program exits with a nonzero code.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using com.qualelix.tools;
using Xunit;

/// <summary>
/// A local Subversion repository made with svnadmin in a temporary folder, with the svn command
/// line for the tests' own setup and checks.
/// </summary>
public class RepozytoriumSvn : IDisposable
{
    public readonly string Katalog = Narzedzia.UtworzKatalogTymczasowy();
    public readonly string Url;

    public RepozytoriumSvn()
    {
        // The repository sits in the "repo" subfolder, which leaves the rest of Katalog free for
        // working copies.
        Uruchom("svnadmin", "create", Sciezka("repo"));
        Url = new Uri(Sciezka("repo")).AbsoluteUri;
    }

    public void Dispose()
    {
        Directory.Delete(Katalog, true);
    }

    public string Sciezka(string wzgledna)
    {
        return Path.Combine(Katalog, wzgledna);
    }

    public string Svn(params string[] argumenty)
    {
        return Uruchom("svn", argumenty);
    }

    /// <summary>
    /// Commits the files (relative path, content) into the repository folder, creating it.
    /// </summary>
    public void Zatwierdz(string folder, params string[] plikiITresci)
    {
        var kopia = Sciezka("wc-" + Guid.NewGuid().ToString("N"));
        // An empty-depth checkout fetches nothing, so that only the target folder is brought in
        // next.
        Svn("checkout", "--depth", "empty", Url, kopia);
        Svn("update", "--parents", "--depth", "infinity", Path.Combine(kopia, folder));
        // Arguments are read as pairs, so an odd count throws on the last missing content.
        for (int i = 0; i < plikiITresci.Length; i += 2)
        {
            var plik = Path.Combine(kopia, folder, plikiITresci[i]);
            Directory.CreateDirectory(Path.GetDirectoryName(plik));
            File.WriteAllText(plik, plikiITresci[i + 1]);
        }
        // With --force, add picks up new files inside folders that are already under version
        // control instead of failing on them.
        Svn("add", "--force", "--parents", Path.Combine(kopia, folder));
        Svn("commit", kopia, "-m", "zmiana " + folder);
        Directory.Delete(kopia, true);
    }

    public static string Uruchom(string program, params string[] argumenty)
    {
        // Every argument is wrapped in double quotes, so a path with spaces stays a single
        // argument.
        var info = new ProcessStartInfo(program, string.Join(" ", argumenty.Select(a => "\"" + a + "\"")))
        {
            UseShellExecute = false,
            RedirectStandardOutput = true
        };
        // Fixes the locale so svn prints its output in English and UTF-8, the text the tests
        // compare against.
        info.EnvironmentVariables["LC_ALL"] = "C.UTF-8";
        using (var proces = Process.Start(info))
        {
            // The output is read to the end before waiting. Otherwise a full pipe buffer could
            // stop the process from ever exiting.
            var wyjscie = proces.StandardOutput.ReadToEnd();
            proces.WaitForExit();
            Assert.Equal(0, proces.ExitCode);
            return wyjscie;
        }
    }
}
