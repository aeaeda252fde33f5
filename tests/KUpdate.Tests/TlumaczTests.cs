/*
 * These tests check how the Tlumacz translator picks a language, translates texts by code, and
 * falls back when a text is missing, using in-memory data instead of the database. DostawcaTestowy
 * numbers its languages from 1 in the order given and keeps texts per language code. It also
 * records the codes the translator saves for the buffer and the dictionary it synchronizes, so the
 * tests can check them afterwards. The first two tests share Wspolny and put the language back to
 * Polish in finally blocks. The third test creates translators inside separate application domains
 * and reads back either the chosen language code or an error message.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using com.qualelix.tools;
using com.qualelix.System7.IntegratorUslug;
using com.qualelix.System7.IntegratorUslug.Funkcje;
using com.qualelix.System7.LB;
using Xunit;

/// <summary>
/// Translation data of the tests' own: languages by code, texts by language code and text code,
/// the language codes of the buffer and of the database parameters.
/// </summary>
public class DostawcaTestowy : IDostawcaDanychTlumacza
{
    /// <summary>
    /// The one Tlumacz of the process (it is created once and reads each language once): PL and
    /// EN, neither code preferred.
    /// </summary>
    public static readonly DostawcaTestowy Wspolny = new DostawcaTestowy(null, "XX", "PL", "EN")
    {
        EN =
        {
            { "com.qualelix.System7.IntegratorUslug.Teksty.Anuluj", "Cancel" },
            { "Pliki", "{n} of {m} files" },
            { "com.qualelix.System7.Klient.Teksty.Zaloguj", "Log in" },
            { "com.qualelix.System7.Klient.Teksty.Pusty", null }
        }
    };

    /// <summary>
    /// The outer key is a language code and the inner key is a text code; a translation may be
    /// null, as the Pusty entry shows.
    /// </summary>
    public readonly Dictionary<string, Dictionary<string, string>> Teksty = new Dictionary<string, Dictionary<string, string>>();
    /// <summary>
    /// Each code passed to ZapiszKodJezykaDlaBufora is added here in call order; the login test
    /// reads the last one.
    /// </summary>
    public readonly List<string> ZapisaneKody = new List<string>();
    /// <summary>
    /// Holds the dictionary last passed to synchronization, and stays null until that happens.
    /// </summary>
    public Dictionary<string, string> Zsynchronizowane;
    private readonly List<Jezyk> _Jezyki;
    private readonly string _KodZBufora;
    private readonly string _KodZParametrowBazy;

    public Dictionary<string, string> EN
    {
        // Throws KeyNotFoundException unless "EN" was one of the constructor's languages.
        get { return Teksty["EN"]; }
    }

    public DostawcaTestowy(string kodZBufora, string kodZParametrowBazy, params string[] jezyki)
    {
        _KodZBufora = kodZBufora;
        _KodZParametrowBazy = kodZParametrowBazy;
        // Uids start at 1 in argument order, so for ("PL", "EN") PL gets 1 and EN gets 2.
        _Jezyki = jezyki.Select((k, i) => new Jezyk { Uid = i + 1, Kod = k }).ToList();
        foreach (var kod in jezyki)
            Teksty[kod] = new Dictionary<string, string>();
    }

    public static void Zapewnij()
    {
        Tlumacz.UtworzInstancje(Wspolny);
    }

    public List<Jezyk> DajJezyki() { return _Jezyki; }
    public string DajKodJezykaZParametrowBazy() { return _KodZParametrowBazy; }
    public string DajKodJezykaZBufora() { return _KodZBufora; }
    public void ZapiszKodJezykaDlaBufora(string kodJezyka) { ZapisaneKody.Add(kodJezyka); }

    public List<TlumaczenieTekstu> DajTlumaczeniaTekstowDlaJezyka(Jezyk jezyk)
    {
        // Each text becomes a TlumaczenieTekstu with 0 as its first argument; a language whose
        // code was not given to the constructor throws KeyNotFoundException.
        return Teksty[jezyk.Kod].Select(p => new TlumaczenieTekstu(0, p.Key, p.Value, jezyk)).ToList();
    }

    public void SynchronizujTlumaczeniaWBazieZTlumaczeniamiWKlasach(Jezyk jezykPolski, Dictionary<string, string> tlumaczeniaWKlasach, ref int liczbaDodanychTekstow)
    {
        // Fails the test unless the translator passes the Polish language; every entry is then
        // reported as added.
        Assert.Equal("PL", jezykPolski.Kod);
        Zsynchronizowane = tlumaczeniaWKlasach;
        liczbaDodanychTekstow = tlumaczeniaWKlasach.Count;
    }
}

public class TlumaczTests
{
    private const string Klasa = "com.qualelix.System7.IntegratorUslug.Teksty.";

    [Fact]
    public void TranslatesByCodeInTheChosenLanguageAndFallsBackToTheSourceText()
    {
        var dostawca = DostawcaTestowy.Wspolny;
        DostawcaTestowy.Zapewnij();
        var tlumacz = Tlumacz.Instancja;
        int zmiany = 0;
        // Counts LanguageChanged events so the test can check that one switch raises exactly one
        // event.
        tlumacz.LanguageChanged += (s, e) => zmiany++;
        try
        {
            // There is no buffered code and the database code "XX" matches no language, so Polish
            // is expected.
            Assert.Equal("PL", tlumacz.Jezyk.Kod);
            // No PL texts are provided, so the source text comes back unchanged.
            Assert.Equal("Anuluj", Tlumacz.DajTekst(Teksty.Anuluj));
            // The scan of com.qualelix* assemblies gave every KString of a text class its code.
            Assert.Equal(Klasa + "Anuluj", Teksty.Anuluj.Kod);

            tlumacz.UstawJezyk(new Jezyk { Kod = "EN" });
            Assert.Equal(1, zmiany);
            Assert.Equal("Cancel", Teksty.Anuluj.TekstTlumaczony);
            // Zatwierdz has no EN text, so the result is its source text with a leading
            // underscore.
            Assert.Equal("_Zatwierdź", Tlumacz.DajTekst(Teksty.Zatwierdz));
            // Each [@code@] is replaced by its translation, an unknown code gives "_" plus the
            // code, and a trailing "[@" with no closing mark stays as it is.
            Assert.Equal("[Cancel] [_brak.kodu] [@", Tlumacz.ParsujTekst("[@" + Klasa + "Anuluj@] [@brak.kodu@] [@"));
            // The name/value pairs fill the EN template "{n} of {m} files", so n=2 and m=5 give "2
            // of 5 files".
            Assert.Equal("2 of 5 files", tlumacz.Przetlumacz(new KString("pliki") { Kod = "Pliki" }, "n", "2", "m", "5"));
            Assert.Equal("_luzem", tlumacz.Przetlumacz(new KString("luzem")));
            string tlumaczenie;
            // The lookup reports failure but still returns the underscore fallback through the out
            // value.
            Assert.False(tlumacz.TryTranslateKodTekstu("brak.kodu", out tlumaczenie));
            Assert.Equal("_brak.kodu", tlumaczenie);
        }
        finally
        {
            // Restores Polish so the other test using the shared instance starts in PL.
            tlumacz.UstawJezyk(tlumacz.JezykPolski);
        }

        int dodane = 0;
        var wKlasach = new Dictionary<string, string>();
        tlumacz.SynchronizujTlumaczeniaWBazieZTlumaczeniamiWKlasach(ref wKlasach, ref dodane);
        Assert.Equal("Zatwierdź", dostawca.Zsynchronizowane[Klasa + "Zatwierdz"]);
        // The count must equal the size of wKlasach after the call, because the provider reports
        // every entry it received as added.
        Assert.Equal(wKlasach.Count, dodane);
    }

    [Fact]
    public void TheLoginScreenReadsTheClientTextsSavedForIt()
    {
        const string Klient = "com.qualelix.System7.Klient.Teksty.";
        DostawcaTestowy.Zapewnij();
        var tlumacz = Tlumacz.Instancja;
        // The variables and the culture are saved here so the finally block can restore them.
        var katalog = Narzedzia.UtworzKatalogTymczasowy();
        var zmienne = new[] { "XDG_DATA_HOME", "XDG_CONFIG_HOME" };
        var stare = zmienne.Select(Environment.GetEnvironmentVariable).ToArray();
        var kultura = Thread.CurrentThread.CurrentCulture;
        try
        {
            // Mono takes the user's data folders from these.
            foreach (var zmienna in zmienne)
                Environment.SetEnvironmentVariable(zmienna, katalog);
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pl-PL");
            var nowy = new KString("Nowy") { Kod = Klient + "Nowy" };
            // Before any configuration is saved, the KString's own text "Nowy" is returned rather
            // than the "New" argument.
            Assert.Equal("Nowy", new TlumaczLogowania().DajTekstZBufora(nowy, "New", typeof(Teksty)));

            tlumacz.UstawJezyk(new Jezyk { Kod = "EN" });
            // Saving the configuration hands the current language code, EN, to the provider.
            TlumaczLogowania.ZapiszKonfiguracje(tlumacz);
            Assert.Equal("EN", DostawcaTestowy.Wspolny.ZapisaneKody.Last());
            // Puts "EN" into the file the login translator reads from the temporary data folder.
            File.WriteAllText(Path.Combine(katalog, "Tlumaczenia.cfg"), "EN");
            var logowanie = new TlumaczLogowania();
            // Expected results: Zaloguj has an EN text, Pusty is saved as null, Nowy has no EN
            // text so "New" comes back, and Pliki falls back to "p".
            Assert.Equal(new[] { "Log in", null, "New", "p" }, new[]
            {
                logowanie.DajTekstZBufora(new KString("Zaloguj") { Kod = Klient + "Zaloguj" }, "x", typeof(Teksty)),
                logowanie.DajTekstZBufora(new KString("Pusty") { Kod = Klient + "Pusty" }, "x", typeof(Teksty)),
                logowanie.DajTekstZBufora(nowy, "New", typeof(Teksty)),
                // Only the client's texts are saved for the login screen.
                logowanie.DajTekstZBufora(new KString("Pliki") { Kod = "Pliki" }, "p", typeof(Teksty))
            });
        }
        finally
        {
            tlumacz.UstawJezyk(tlumacz.JezykPolski);
            Thread.CurrentThread.CurrentCulture = kultura;
            for (int i = 0; i < zmienne.Length; i++)
                Environment.SetEnvironmentVariable(zmienne[i], stare[i]);
            // Deleting recursively removes the configuration file along with the folder.
            Directory.Delete(katalog, true);
        }
    }

    [Fact]
    public void TheBufferedLanguageWinsAndPolishIsRequired()
    {
        // The buffered code "EN" is chosen over the database code "DE".
        Assert.Equal("EN", WNowejDomenie(ZBuforem));
        Assert.Equal("Brak języka o kodzie 'PL' w tabeli Jezyki", WNowejDomenie(BezPolskiego));
    }

    private static void ZBuforem()
    {
        Utworz(new DostawcaTestowy("EN", "DE", "PL", "EN", "DE"));
    }

    private static void BezPolskiego()
    {
        Utworz(new DostawcaTestowy(null, null, "EN", "DE"));
    }

    /// <summary>
    /// Tlumacz is made once a process, so each of these runs in an application domain of its own.
    /// </summary>
    private static string WNowejDomenie(CrossAppDomainDelegate akcja)
    {
        // Reusing the current setup lets the new domain resolve the test assemblies the same way.
        var domena = AppDomain.CreateDomain("Tlumacz", null, AppDomain.CurrentDomain.SetupInformation);
        try
        {
            // DoCallBack cannot return a value, so the result comes back through the domain's data
            // under "wynik".
            domena.DoCallBack(akcja);
            return (string)domena.GetData("wynik");
        }
        finally
        {
            // Unloading the domain discards its Tlumacz instance together with it.
            AppDomain.Unload(domena);
        }
    }

    private static void Utworz(DostawcaTestowy dostawca)
    {
        Tlumacz.UtworzInstancje(dostawca);
        string wynik;
        try
        {
            // An error raised while reading the instance is reduced to its innermost message, so
            // both outcomes are a string.
            wynik = Tlumacz.Instancja.Jezyk.Kod;
        }
        catch (Exception e)
        {
            wynik = e.GetBaseException().Message;
        }
        AppDomain.CurrentDomain.SetData("wynik", wynik);
    }
}
