/*
 * Tests the service integrator, the editor form, the wizard controller, the application resource
 * controller and the cryptography provider, using doubles declared inside the test class. The
 * doubles write what they are asked to do into lists, and the tests compare those lists with the
 * exact sequence they expect. The test DAO serves as both controller and session, so anything
 * saved through a session it hands out lands in its own lists. Message boxes raised during a modal
 * loop are read and closed by a timer helper, so the form and wizard tests run without anyone
 * clicking.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using com.qualelix.System7.DAO;
using com.qualelix.System7.IntegratorUslug;
using com.qualelix.System7.IntegratorUslug.EdycjaObiektu;
using com.qualelix.System7.IntegratorUslug.Funkcje;
using com.qualelix.System7.IntegratorUslug.Interfejsy;
using com.qualelix.System7.Interfejsy;
using com.qualelix.System7.IntegratorUslug.Kreator;
using com.qualelix.System7.KodBledu;
using com.qualelix.System7.LB;
using com.qualelix.System7.Obiekt;
using DevExpress.XtraEditors;
using Xunit;

public class IntegratorUslugTests
{
    /// <summary>
    /// Edits a TypSurowca (valid with a code and a name); a code over 10 characters fails the
    /// editor's additional check.
    /// </summary>
    private class EdytorTypuSurowca : Edytor
    {
        /// <summary>
        /// Public so the tests can type into the editor directly instead of going through the form.
        /// </summary>
        public readonly TextEdit Kod = new TextEdit();
        public readonly TextEdit Nazwa = new TextEdit();

        public EdytorTypuSurowca(TypSurowca typ)
            : base(null, typ)
        {
            // Both boxes become child controls of the editor, so they are shown wherever the
            // editor is hosted.
            Controls.Add(Kod);
            Controls.Add(Nazwa);
        }

        /// <summary>
        /// Only TypSurowca is accepted, and Zatwierdz relies on that when it casts Obiekt.
        /// </summary>
        protected override bool CzyObiektWymaganegoTypu(IObiektTrwaly obiekt)
        {
            return obiekt is TypSurowca;
        }

        /// <summary>
        /// Copies the typed text into the object. The form test expects typ.Kod to be "PLY" after
        /// the valid attempt, so this is how the text reaches the object.
        /// </summary>
        public override void Zatwierdz()
        {
            ((TypSurowca)Obiekt).Kod = Kod.Text;
            ((TypSurowca)Obiekt).Nazwa = Nazwa.Text;
        }

        public override bool DodatkowaWalidacja(out string info)
        {
            // "KOD_ZA_DLUGI" has 12 characters, so info becomes "Kod za długi" and the check
            // fails. "PLY" has 3, so info stays empty and the check passes. A code of exactly 10
            // characters still passes.
            info = Kod.Text.Length > 10 ? "Kod za długi" : "";
            return info == "";
        }
    }

    /// <summary>
    /// A wizard step whose activity comes from a delegate over the wizard data; it always allows
    /// moving forward and back, and never allows finishing.
    /// </summary>
    private class Krok : KrokKreatoraAbst
    {
        /// <summary>
        /// Lets a test switch a step on or off by changing the wizard data, as the wizard test does
        /// with "szczegoly".
        /// </summary>
        private readonly Func<DaneKreatora, bool> _Aktywny;

        public Krok(TypSurowca typ, Func<DaneKreatora, bool> aktywny)
            : base(null, new EdytorTypuSurowca(typ))
        {
            _Aktywny = aktywny;
        }

        /// <summary>
        /// Returns the EdytorTypuSurowca handed to the base constructor.
        /// </summary>
        public override Edytor Edytor { get { return _Edytor; } }
        public override string Opis { get { return ""; } }
        public override bool Zakoncz { get { return false; } }
        public override bool Dalej { get { return true; } }
        public override bool Wstecz { get { return true; } }

        public override bool CzyAktywny(DaneKreatora daneKreatora)
        {
            return _Aktywny(daneKreatora);
        }
    }

    private class Kreator : KontrolerKreatoraAbst
    {
        /// <summary>
        /// Each forward transition is recorded as "source&gt;target" using step indices.
        /// </summary>
        public readonly List<string> Przejscia = new List<string>();

        public Kreator(params KrokKreatoraAbst[] kroki)
            : base(null)
        {
            // Steps keep the order they are passed in, so they have indices 0, 1 and 2 in
            // Przejscia.
            _KrokiKreatora.AddRange(kroki);
        }

        /// <summary>
        /// Exposes the base's wizard data so the test can set "szczegoly" between moves.
        /// </summary>
        public DaneKreatora Dane { get { return _DaneKreatora; } }
        public override string Tytul { get { return "Kreator"; } }
        public override bool Zakoncz() { return true; }
        public override void Anuluj() { }

        /// <summary>
        /// Only forward moves reach this override. The wizard test expects a failed validation and
        /// Wstecz calls to record nothing.
        /// </summary>
        protected override void Dalej(int krokZrodlowy, int krokDocelowy)
        {
            Przejscia.Add(krokZrodlowy + ">" + krokDocelowy);
        }
    }

    /// <summary>
    /// A database of the test's own: languages PL and EN, the database's language, PL texts by
    /// code; keeps what its sessions saved and whether they committed.
    /// </summary>
    private class BazaTestowa : IKontrolerDAO, ISesjaDAO
    {
        /// <summary>
        /// PL has Uid 1 and EN has Uid 2; the translation methods below return texts only for Uid
        /// 1.
        /// </summary>
        public readonly List<Jezyk> Jezyki = new List<Jezyk> { new Jezyk { Uid = 1, Kod = "PL" }, new Jezyk { Uid = 2, Kod = "EN" } };
        /// <summary>
        /// One text already stored, so a sync that also offers "A.Nowy" is expected to save only
        /// that new code.
        /// </summary>
        public readonly Dictionary<string, string> TekstyPL = new Dictionary<string, string> { { "A.Stary", "Stary" } };
        public readonly List<object> Zachowane = new List<object>();
        public int Zatwierdzenia;

        public void Konfiguruj(string connectionString) { }
        /// <summary>
        /// Every session is this same object, so Zachowaj and ZatwierdzTransakcje calls made
        /// through a session are recorded here.
        /// </summary>
        public ISesjaDAO DajSesjeDAO() { return this; }
        public string DajZaszyfrowaneHasloDlaLoginu(ISesjaDAO sesja, string login) { return null; }
        public IUzytkownik ZalogujUzytkownika(ISesjaDAO sesja, string login, string haslo, bool hasloZaszyfrowane) { return null; }
        public List<Jezyk> DajJezyki(ISesjaDAO sesja) { return Jezyki; }
        /// <summary>
        /// The database language is EN even though only PL has texts, which lets the test tell this
        /// value apart from the language list.
        /// </summary>
        public ParametryBazy DajParametryBazy(ISesjaDAO sesja) { return new ParametryBazy { Jezyk = "EN" }; }

        public List<TlumaczenieTekstu> DajTlumaczeniaTekstow(ISesjaDAO sesja, long uidJezyka)
        {
            // For Uid 1, each PL entry becomes a TlumaczenieTekstu bound to the PL language; for
            // any other Uid the list is empty.
            return uidJezyka == 1 ? TekstyPL.Select(t => new TlumaczenieTekstu(0, t.Key, t.Value, Jezyki[0])).ToList() : new List<TlumaczenieTekstu>();
        }

        /// <summary>
        /// Returns the PL dictionary itself for Uid 1 and null for any other Uid.
        /// </summary>
        public Dictionary<string, string> DajKodyTlumaczen(ISesjaDAO sesja, long uidJezyka) { return uidJezyka == 1 ? TekstyPL : null; }
        public void Zachowaj(object obiekt) { Zachowane.Add(obiekt); }
        /// <summary>
        /// Counts commits; the sync in the integrator test is expected to commit once.
        /// </summary>
        public void ZatwierdzTransakcje() { Zatwierdzenia++; }
        public void Dispose() { }
    }

    /// <summary>
    /// A standalone visual function that runs until Zakonczenie; records the calls it gets.
    /// </summary>
    private class FunkcjaTestowa : IFunkcjaWizualna
    {
        public readonly List<string> Wywolania = new List<string>();
        /// <summary>
        /// Starts as running; only Zakonczenie moves it to finished.
        /// </summary>
        private StanFunkcji _Stan = StanFunkcji.Wykonywana;

        public string Nazwa { get { return "Raport"; } }
        public bool StanAkceptujacy { get { return true; } }
        public StanFunkcji Stan { get { return _Stan; } }
        public event EventHandler OnZmiana;
        public bool CzyNiezalezna() { return true; }

        public bool Wykonaj(KontekstProcesu kontekstProcesu)
        {
            Wywolania.Add("Wykonaj");
            // Shows itself on the UI context it was given. In the integrator test that context is
            // the interface created for the function, which gives "Raport wyswietla Raport".
            kontekstProcesu.KontekstUI.Wyswietl(this);
            return true;
        }

        public bool Zakoncz(bool ok)
        {
            Wywolania.Add("Zakoncz " + ok);
            return true;
        }

        public void Zakonczenie()
        {
            _Stan = StanFunkcji.Zakonczona;
            // Raising OnZmiana tells the integrator that the function ended. The test expects this
            // to clear the function's display, release its interface and reactivate the main one.
            OnZmiana(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// A service set whose process list the test fills; Inicjuj does nothing.
    /// </summary>
    private class Uslugi : IKontrolerUslug
    {
        public readonly List<IFunkcja> Procesy = new List<IFunkcja>();
        public string Nazwa { get { return "Raporty"; } }
        public void Inicjuj(KontekstProcesu kontekstProcesu) { }
        public IEnumerable<IFunkcja> DajProcesy() { return Procesy; }
    }

    /// <summary>
    /// A UI controller whose interfaces are names; records what it is asked to do.
    /// </summary>
    private class InterfejsTestowy : IKontrolerUI, IKontekstUI
    {
        public readonly List<string> Zdarzenia = new List<string>();
        private readonly string _Nazwa;
        /// <summary>
        /// Every interface made from this one shares the same list, so a single list holds the
        /// order of events across the main and the function interfaces.
        /// </summary>
        private readonly List<string> _Wspolne;

        public InterfejsTestowy(string nazwa, List<string> wspolne)
        {
            _Nazwa = nazwa;
            _Wspolne = wspolne;
        }

        public void UstawAktywnyInterfejs(IKontekstUI kontekstUI, KontekstProcesu kontekstProcesu) { _Wspolne.Add("aktywny " + kontekstUI); }
        public IKontekstUI DajAktywnyInterfejs(KontekstProcesu kontekstProcesu) { return this; }
        /// <summary>
        /// The new interface is named after the function, so it prints and is listed as "Raport".
        /// </summary>
        public IKontekstUI UtworzInterfejs(IFunkcjaWizualna funkcja, KontekstProcesu kontekstProcesu) { return new InterfejsTestowy(funkcja.Nazwa, _Wspolne); }
        public void ZwolnijInterfejs(IKontekstUI kontekstUI) { _Wspolne.Add("zwolniony " + kontekstUI); }
        /// <summary>
        /// Prints "nic" for null; otherwise it casts the object to IFunkcja and prints its name.
        /// </summary>
        public void Wyswietl(object obiekt) { _Wspolne.Add(_Nazwa + " wyswietla " + (obiekt == null ? "nic" : ((IFunkcja)obiekt).Nazwa)); }
        /// <summary>
        /// The name is what appears in the "aktywny" and "zwolniony" entries.
        /// </summary>
        public override string ToString() { return _Nazwa; }
    }

    [Fact]
    public void IntegratorRunsAFunctionInItsOwnInterfaceAndHandsTheDaoOn()
    {
        var baza = new BazaTestowa();
        var uslugi = new Uslugi();
        var funkcja = new FunkcjaTestowa();
        uslugi.Procesy.Add(funkcja);
        var integrator = new IntegratorUslug(baza, uslugi);
        var zdarzenia = new List<string>();
        var glowny = new InterfejsTestowy("glowny", zdarzenia);
        KontekstFunkcji kontekst, ponownie;
        // Before the instance is set, starting the function throws inside and is not kept.
        Assert.False(integrator.UruchomFunkcje("Raport", glowny, out kontekst));
        IntegratorUslug.UstawInstancje(integrator);
        // The instance can be set only once; a second call throws.
        Assert.Throws<InvalidOperationException>(() => IntegratorUslug.UstawInstancje(integrator));

        Assert.True(integrator.UruchomFunkcje("Raport", glowny, out kontekst));
        // Starting the same name again returns the existing context instead of running the
        // function again, so Wywolania holds a single "Wykonaj".
        Assert.True(integrator.UruchomFunkcje("Raport", glowny, out ponownie));
        Assert.Same(kontekst, ponownie);
        // An unknown function name gives false.
        Assert.False(integrator.UruchomFunkcje("Brak", glowny, out ponownie));
        funkcja.Zakonczenie();

        // The first start activates and fills the function's interface, and the second start only
        // reactivates it. Zakonczenie then clears the display, releases the interface and returns
        // to "glowny".
        Assert.Equal(new[] { "aktywny Raport", "Raport wyswietla Raport", "aktywny Raport", "Raport wyswietla nic", "zwolniony Raport", "aktywny glowny" }, zdarzenia);
        Assert.Equal(new[] { "Wykonaj", "Zakoncz True" }, funkcja.Wywolania);
        // A finished function is no longer listed.
        Assert.Empty(integrator.Funkcje);
        Assert.True(kontekst.CzyFunkcjaZakonczona && kontekst.ZakonczonaAkceptacja);

        // Every process context carries the DAO the integrator was given; S7's translation data
        // come through it.
        KontekstProcesu kp;
        Assert.True(integrator.UtworzKontekstProcesu(out kp));
        var dane = new DostawcaDanychTlumaczaS7(kp);
        Assert.Equal(new[] { "PL", "EN" }, dane.DajJezyki().Select(j => j.Kod));
        Assert.Equal("EN", dane.DajKodJezykaZParametrowBazy());
        Assert.Equal("Stary", dane.DajTlumaczeniaTekstowDlaJezyka(baza.Jezyki[0]).Single().Tekst);
        int dodane = 0;
        // "A.Stary" already exists in the PL texts, so only "A.Nowy" is saved: dodane goes from 0
        // to 1, and the sync commits once.
        dane.SynchronizujTlumaczeniaWBazieZTlumaczeniamiWKlasach(baza.Jezyki[0], new Dictionary<string, string> { { "A.Stary", "Stary" }, { "A.Nowy", "Nowy" } }, ref dodane);
        var nowy = (TlumaczenieTekstu)Assert.Single(baza.Zachowane);
        Assert.Equal(new object[] { 1, "A.Nowy", "Nowy", "PL", 1 }, new object[] { dodane, nowy.KodTekstu, nowy.Tekst, nowy.Jezyk.Kod, baza.Zatwierdzenia });
    }

    /// <summary>
    /// Builds a TypSurowca with the given code and name for the editor and wizard tests.
    /// </summary>
    private static TypSurowca Typ(string kod, string nazwa)
    {
        return new TypSurowca(null) { Kod = kod, Nazwa = nazwa };
    }

    /// <summary>
    /// Runs the action while a timer reads and closes every message box it opens; returns their
    /// texts.
    /// </summary>
    private static List<string> Komunikaty(Action akcja)
    {
        var teksty = new List<string>();
        // A Windows Forms timer ticks on the UI thread only while messages are pumped, so akcja
        // must run a message loop, such as Application.Run or a message box's own loop. Ticks come
        // every 100 ms.
        using (var zegar = new Timer { Interval = 100 })
        {
            zegar.Tick += (s, e) =>
            {
                // A snapshot, because closing a form changes OpenForms during the loop.
                foreach (var okno in Application.OpenForms.Cast<Form>().ToArray())
                {
                    // Mono's message box keeps its text in msgbox_text.
                    var pole = okno.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    // Forms without the field, such as the editor form itself, are left open.
                    if (pole != null)
                    {
                        teksty.Add((string)pole.GetValue(okno));
                        okno.Close();
                    }
                }
            };
            zegar.Start();
            // Disposing the timer at the end of the using block stops the ticks once akcja
            // returns, so a later test is not affected.
            akcja();
        }
        return teksty;
    }

    [Fact]
    public void EdytorFormKeepsAnInvalidObjectOpenAndAcceptsAValidOne()
    {
        DostawcaTestowy.Zapewnij();
        var typ = Typ("", "");
        var edytor = new EdytorTypuSurowca(typ);
        var otwarte = new List<bool>();
        using (var okno = new EdytorForm(edytor, "Typ surowca"))
        {
            okno.Shown += (s, e) =>
            {
                // Three attempts: an empty code fails the required-information check, the
                // 12-character code fails DodatkowaWalidacja, and "PLY" passes and closes the
                // form.
                foreach (var kod in new[] { "", "KOD_ZA_DLUGI", "PLY" })
                {
                    edytor.Kod.Text = kod;
                    edytor.Nazwa.Text = "Płyta";
                    ((Button)okno.AcceptButton).PerformClick();
                    // Visible is recorded after each click, which gives true, true, false.
                    otwarte.Add(okno.Visible);
                }
                // If the form is still open, it is closed as cancelled so Application.Run returns.
                if (okno.Visible)
                {
                    okno.DialogResult = DialogResult.Cancel;
                    okno.Close();
                }
            };
            // The texts come back in the order of the failed attempts, and the valid third attempt
            // sets DialogResult.OK.
            Assert.Equal(new[] { "Nie wprowadzono wymaganych informacji", "Kod za długi" }, Komunikaty(() => Application.Run(okno)));
            Assert.Equal(DialogResult.OK, okno.DialogResult);
        }
        Assert.Equal(new[] { true, true, false }, otwarte);
        Assert.Equal("PLY", typ.Kod);

        // Cancel closes without committing or checking anything.
        var anulowany = new EdytorTypuSurowca(Typ("", ""));
        using (var okno = new EdytorForm(anulowany, "Typ surowca"))
        {
            // Clicks Cancel as soon as the form is shown.
            okno.Shown += (s, e) => ((Button)okno.CancelButton).PerformClick();
            // No message at all shows that cancelling runs no validation.
            Assert.Empty(Komunikaty(() => Application.Run(okno)));
            Assert.Equal(DialogResult.Cancel, okno.DialogResult);
        }
    }

    private class EdytorNietrwaly : EdytorObiektuNietrwalego
    {
    }

    [Fact]
    public void TheFormOfANonPersistentObjectShowsItsEditor()
    {
        var edytor = new EdytorNietrwaly();
        using (var okno = new EdytorFormObiektuNietrwalego(edytor, "Obiekt"))
        {
            // The form adopts the editor as its child and sizes it to its whole client area.
            Assert.Same(okno, edytor.Parent);
            Assert.Equal(okno.ClientRectangle, edytor.Bounds);
        }
    }

    [Fact]
    public void WizardSkipsInactiveStepsAndStopsOnAnInvalidObject()
    {
        DostawcaTestowy.Zapewnij();
        var pierwszy = Typ("", "");
        var kreator = new Kreator(
            new Krok(pierwszy, d => true),
            new Krok(Typ("B", "B"), d => d["szczegoly"] != null),
            new Krok(Typ("C", "C"), d => true));
        // On the first step there is nowhere to go back to, but moving forward is possible.
        Assert.False(kreator.MozliweWstecz());
        Assert.True(kreator.MozliweDalej());

        // Empty code and name fail the required-information check, so the wizard stays on step 0
        // and no transition is recorded.
        Assert.Equal(new[] { "Nie wprowadzono wymaganych informacji" }, Komunikaty(kreator.Dalej));
        Assert.Same(pierwszy, kreator.AktualnyKrok.Edytor.Obiekt);
        Assert.Empty(kreator.Przejscia);

        // Fills both fields so the first object becomes valid.
        pierwszy.Kod = pierwszy.Nazwa = "A";
        // Step 1 is inactive because "szczegoly" is null, so the wizard goes from 0 to 2, which is
        // the last step.
        kreator.Dalej();
        Assert.True(kreator.CzyOstatniKrok());
        Assert.False(kreator.MozliweDalej());

        // Activating step 1 makes the next Wstecz stop at step 1, the object with code "B",
        // instead of skipping it.
        kreator.Dane["szczegoly"] = true;
        kreator.Wstecz();
        Assert.Equal("B", ((TypSurowca)kreator.AktualnyKrok.Edytor.Obiekt).Kod);
        kreator.Wstecz();
        Assert.Same(pierwszy, kreator.AktualnyKrok.Edytor.Obiekt);
        kreator.Dalej();
        // "0>2" comes from the move made while step 1 was inactive, and "0>1" from the move made
        // after it was activated.
        Assert.Equal(new[] { "0>2", "0>1" }, kreator.Przejscia);
    }

    [Fact]
    public void AppResGivesTheLogoAndNameElseTheBuiltInOnes()
    {
        var katalog = com.qualelix.tools.Narzedzia.UtworzKatalogTymczasowy();
        var biezacy = Environment.CurrentDirectory;
        try
        {
            // The controller looks for AppRes under the current directory. In an empty temporary
            // directory it falls back to the built-in name and the 16-pixel logo.
            Environment.CurrentDirectory = katalog;
            var wbudowane = new KontrolerAppRes();
            Assert.Equal("System 7", wbudowane.DajNazweAplikacji());
            Assert.Equal(16, wbudowane.DajLogoJakoBitmape().Width);
            Assert.Equal(16, wbudowane.DajLogoJakoIkone().Width);

            Directory.CreateDirectory("AppRes");
            // The application name is read from appname.txt, the bitmap from logo.png and the icon
            // from logo.ico.
            File.WriteAllText("AppRes/appname.txt", "Zakład", Encoding.UTF8);
            using (var logo = new Bitmap(32, 8))
                logo.Save("AppRes/logo.png", ImageFormat.Png);
            using (var ikona = File.Create("AppRes/logo.ico"))
                SystemIcons.Application.Save(ikona);
            var zAppRes = new KontrolerAppRes();
            Assert.Equal("Zakład", zAppRes.DajNazweAplikacji());
            Assert.Equal(new Size(32, 8), zAppRes.DajLogoJakoBitmape().Size);
            Assert.Equal(SystemIcons.Application.Size, zAppRes.DajLogoJakoIkone().Size);
        }
        finally
        {
            // Restored first, so the temporary directory is no longer the working directory when
            // it is deleted.
            Environment.CurrentDirectory = biezacy;
            Directory.Delete(katalog, true);
        }
    }

    [Fact]
    public void OneTimePasswordsAndHashes()
    {
        var czas = new DateTime(2020, 1, 2, 3, 4, 5, DateTimeKind.Utc);
        string haslo, tenSam, pozniej, sha256;
        // The same login, key and time give the same 40 upper-case hex characters, while a time
        // one tick later gives a different password.
        Assert.True(DostawcaKryptografiiS7.GenerujHasloJednorazowe("jan", "ABC", czas, out haslo));
        DostawcaKryptografiiS7.GenerujHasloJednorazowe("jan", "ABC", czas, out tenSam);
        DostawcaKryptografiiS7.GenerujHasloJednorazowe("jan", "ABC", czas.AddTicks(1), out pozniej);
        // The SHA-256 variant gives 64 lower-case hex characters.
        DostawcaKryptografiiS7.GenerujHasloJednorazoweSHA256("jan", "ABC", czas, out sha256);
        Assert.Matches("^[0-9A-F]{40}$", haslo);
        Assert.Equal(haslo, tenSam);
        Assert.NotEqual(haslo, pozniej);
        Assert.Matches("^[0-9a-f]{64}$", sha256);

        string skrot;
        Assert.True(DostawcaKryptografiiS7.DajSkrotSHA1("abc", out skrot));
        Assert.Equal("A9993E364706816ABA3E25717850C26C9CD0D89D", skrot);
        // SHA-256 is taken over the UTF-16 bytes of the text.
        Assert.True(DostawcaKryptografiiS7.DajSkrotSHA256("abc", out skrot));
        Assert.Equal("13e228567e8249fce53337f25d7970de3bd68ab2653424c7b8f9fd05e33caedf", skrot);

        string kod = null;
        var wiadomosc = new Wiadomosc();
        // This overload also fills in a result code and a message; on success the code is
        // "OK00000000" and the password matches the plain overload.
        Assert.True(DostawcaKryptografiiS7.GenerujHasloJednorazowe("jan", "ABC", czas, out tenSam, ref kod, ref wiadomosc));
        Assert.Equal(new[] { "OK00000000", haslo }, new[] { kod, tenSam });
        // A null text fails: the digest is null, the code is set, and the long message is the
        // code, a colon and the short message.
        Assert.False(DostawcaKryptografiiS7.DajSkrotSHA1(null, out skrot, ref kod, ref wiadomosc));
        Assert.Null(skrot);
        Assert.Equal("BL00000827", kod);
        Assert.Equal("BL00000827: " + wiadomosc.Krotka, wiadomosc.Dluga);
    }
}
