/*
 * Drives KlientApi against SerwerCR, an in-process HttpListener that records each request's method
 * and path, body, user agent and cookie header. It answers with JSON from a function each test
 * supplies. The tests check the URLs and the form or query encoding the client produces, and that
 * the login response's session cookie travels on later calls. They also check how refusals, server
 * failures and bad input map to StatusOperacji values, and that encrypted credentials decrypt only
 * with the key the request used. Several tests count requests to show that some failures are
 * decided before anything is sent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using com.qualelix.Api.DTO;
using com.qualelix.Api.Klient;
using Newtonsoft.Json;
using Xunit;

public class KlientApiTests
{
    /// <summary>
    /// The licence server (CR) on 127.0.0.1 and a free port: keeps each request and answers with
    /// what the test's function returns (it may set the status code first).
    /// </summary>
    private sealed class SerwerCR : IDisposable
    {
        private readonly HttpListener _Listener = new HttpListener();
        public readonly string Adres;
        public readonly List<string> Zadania = new List<string>();
        public readonly List<string> Tresci = new List<string>();
        public readonly List<string> Klienci = new List<string>();
        public readonly List<string> Ciastka = new List<string>();

        public SerwerCR(Func<HttpListenerContext, string> odpowiedz)
        {
            // A TcpListener on port 0 finds a free port, which is released again for the
            // HttpListener prefix.
            var tcp = new TcpListener(IPAddress.Loopback, 0);
            tcp.Start();
            Adres = "http://127.0.0.1:" + ((IPEndPoint)tcp.LocalEndpoint).Port;
            tcp.Stop();
            _Listener.Prefixes.Add(Adres + "/");
            _Listener.Start();
            // Serves requests one at a time in the background until Dispose closes the listener;
            // GetContext then throws, which ends the loop.
            Task.Run(() =>
            {
                while (true)
                {
                    HttpListenerContext k;
                    try { k = _Listener.GetContext(); } catch (Exception) { return; }
                    // Each request is appended to all four lists under one lock, so their indexes
                    // line up: Tresci[1] is the body of the request at Zadania[1].
                    lock (Zadania)
                    {
                        Zadania.Add(k.Request.HttpMethod + " " + k.Request.RawUrl);
                        Tresci.Add(new StreamReader(k.Request.InputStream).ReadToEnd());
                        Klienci.Add(k.Request.UserAgent);
                        Ciastka.Add(k.Request.Headers["Cookie"]);
                    }
                    // The test's function runs before the content type and length are set, so it
                    // can still set the status code or add headers.
                    var tresc = Encoding.UTF8.GetBytes(odpowiedz(k));
                    k.Response.ContentType = "application/json";
                    k.Response.ContentLength64 = tresc.Length;
                    k.Response.OutputStream.Write(tresc, 0, tresc.Length);
                    k.Response.Close();
                }
            });
        }

        public void Dispose()
        {
            _Listener.Close();
        }
    }

    private static string Zalogowany(HttpListenerContext k)
    {
        // The session cookie the client has to send back on later calls.
        k.Response.AppendHeader("Set-Cookie", "sesja=abc; path=/");
        return JsonConvert.SerializeObject(new WynikLogowania { accessGranted = true });
    }

    [Fact]
    public async Task LoginPostsTheFormAndItsSessionCookieGoesWithTheLicenceList()
    {
        var licencje = new KontenerListyLicencjiDto();
        licencje.Licencje.Add(new Licencja { NazwaProduktu = "Meble", TypProduktu = TypProduktu.S7, WersjaProduktu = WersjaProduktu.PRD, IdentyfikatorProduktu = 12 });
        licencje.Sukces();
        using (var serwer = new SerwerCR(k => k.Request.HttpMethod == "POST" ? Zalogowany(k) : JsonConvert.SerializeObject(licencje)))
        {
            var klient = new KlientApi(serwer.Adres);

            // The password contains a plus sign to check its form encoding.
            var logowanie = await klient.Zaloguj("jan", "tajne+1");
            var lista = await klient.DajLicencjeUzytkownika();

            Assert.True(logowanie.OK);
            Assert.Equal(StatusOperacji.OK, logowanie.StatusOperacji);
            Assert.Equal(new[] { "POST /Login/ZalogujUzytkownikaAplikacji", "GET /Api/v1/Licencje" }, serwer.Zadania);
            // The form is URL-encoded with lower-case hex escapes, so the plus sign becomes %2b.
            Assert.StartsWith("do_login=True&LoginUzytkownika=jan&HasloUzytkownika=tajne%2b1&CzasAplikacji=", serwer.Tresci[0]);
            Assert.Equal(new[] { "System7.Api.Klient", "System7.Api.Klient" }, serwer.Klienci);
            // The second request, for the licence list, carries the cookie set by the login
            // response.
            Assert.Equal("sesja=abc", serwer.Ciastka[1]);
            Assert.Equal(StatusOperacji.OK, lista.StatusOperacji);
            var licencja = Assert.Single(lista.Licencje);
            Assert.Equal(12, licencja.IdentyfikatorProduktu);
            // The installer's licence code, as LogowanieDoWebSerwisu builds it.
            Assert.Equal("/S7/PRD", string.Format("/{0}/{1}", licencja.TypProduktu, licencja.WersjaProduktu));
        }
    }

    [Fact]
    public async Task ARefusedLoginIsAnAuthenticationErrorAndAFailedAnswerANetworkError()
    {
        using (var odmowa = new SerwerCR(k => JsonConvert.SerializeObject(new WynikLogowania { accessGranted = false, Informacja = "złe hasło" })))
        using (var awaria = new SerwerCR(k => { k.Response.StatusCode = 500; return "{}"; }))
        {
            var odrzucone = await new KlientApi(odmowa.Adres).Zaloguj("jan", "zle");
            // An empty password is refused by the client itself, which is why odmowa records only
            // the first login.
            var puste = await new KlientApi(odmowa.Adres).Zaloguj("jan", "");
            var klient = new KlientApi(awaria.Adres);
            var zawiodlo = await klient.Zaloguj("jan", "tajne");
            var licencje = await klient.DajLicencjeUzytkownika();
            // A fresh client that has not logged in, against the failing server.
            var bezLogowania = await new KlientApi(awaria.Adres).AktualizujProduktPrd(new KonfiguracjaAktualizacjiProduktu { Url = "s7/tst/1", Rodzic = "s7/dev/1", Opis = "nowa wersja" });

            Assert.False(odrzucone.OK);
            Assert.Equal(StatusOperacji.BladAutentykacji, odrzucone.StatusOperacji);
            Assert.Contains("złe hasło", odrzucone.Blad);
            Assert.Equal(StatusOperacji.BladDanychWejsciowych, puste.StatusOperacji);
            Assert.Single(odmowa.Zadania);
            Assert.Equal(StatusOperacji.BladSieciowy, zawiodlo.StatusOperacji);
            Assert.False(zawiodlo.OK);
            Assert.Equal(StatusOperacji.BladSieciowy, licencje.StatusOperacji);
            // An update that fails before any sign-in, with no cookies yet, is a network error too.
            Assert.Equal(StatusOperacji.BladSieciowy, bezLogowania.StatusOperacji);
            // The failing server got the login, the licence list and the update, so all three
            // calls reached the network before failing.
            Assert.Equal(3, awaria.Zadania.Count);
        }
    }

    [Fact]
    public async Task EachCallFreesItsConnection()
    {
        var licencje = new KontenerListyLicencjiDto();
        licencje.Sukces();
        using (var serwer = new SerwerCR(k => JsonConvert.SerializeObject(licencje)))
        {
            var klient = new KlientApi(serwer.Adres);
            // Five consecutive calls on one client must each complete with OK.
            for (int i = 0; i < 5; i++)
            {
                Assert.Equal(StatusOperacji.OK, (await klient.DajLicencjeUzytkownika()).StatusOperacji);
            }
        }
    }

    [Fact]
    public async Task SvnCredentialsComeDecryptedOnlyWithTheKeyOfTheRequest()
    {
        // Answers /Api/v1.1/Licencje/Svn/{uid}/{guid}/{rodzaj} as the server does: the credentials
        // encrypted with the phrase of that guid and access kind and of the uid plus "przesuniecie".
        long przesuniecie = 0;
        string wyslane = null;
        using (var serwer = new SerwerCR(k =>
        {
            // The path /Api/v1.1/Licencje/Svn/7/{guid}/0 splits into an empty first part followed
            // by Api, v1.1, Licencje and Svn, so parts 5, 6 and 7 are the uid, the guid and the
            // access kind.
            var czesci = k.Request.Url.AbsolutePath.Split('/');
            long uid = long.Parse(czesci[5]);
            var dane = new DaneAutentykacyjneSvn { Uid = uid, Url = "svn://repo/s7", Login = "svnuser", Haslo = "svnhaslo", RodzajUprawnienia = RodzajDostepu.OdczytZapis };
            dane.Sukces();
            // przesuniecie is captured by reference, so it is 0 on the first call and 1 on the
            // second. That changes the key the data is encrypted with, while the identifier sent
            // back stays the uid.
            var zaszyfrowane = new ZaszyfrowaneDaneAutentykacyjneSvnDto { IdentyfikatorProduktu = uid + przesuniecie };
            zaszyfrowane.ZaszyfrujZserializowanyObiekt(JsonConvert.SerializeObject(dane), Guid.Parse(czesci[6]), (RodzajDostepu)int.Parse(czesci[7]));
            zaszyfrowane.IdentyfikatorProduktu = uid;
            return wyslane = JsonConvert.SerializeObject(zaszyfrowane);
        }))
        {
            var klient = new KlientApi(serwer.Adres);

            var svn = await klient.DajDaneDoSvn(7, RodzajDostepu.OdczytZapis);
            // The plain password must not appear in what went over the wire.
            Assert.DoesNotContain("svnhaslo", wyslane);
            przesuniecie = 1;
            var zInnymKluczem = await klient.DajDaneDoSvn(7, RodzajDostepu.OdczytZapis);

            Assert.StartsWith("GET /Api/v1.1/Licencje/Svn/7/", serwer.Zadania[0]);
            // OdczytZapis travels as 0 at the end of the path.
            Assert.EndsWith("/0", serwer.Zadania[0]);
            Assert.True(svn.OK);
            Assert.Equal(7, svn.Uid);
            Assert.Equal("svn://repo/s7", svn.Url);
            Assert.Equal("svnuser", svn.Login);
            Assert.Equal("svnhaslo", svn.Haslo);
            // Data encrypted with a key the client does not expect fails to decrypt on the client
            // side, giving BladWewnetrznyKlienta and no password.
            Assert.Equal(StatusOperacji.BladWewnetrznyKlienta, zInnymKluczem.StatusOperacji);
            Assert.Null(zInnymKluczem.Haslo);
        }
    }

    [Fact]
    public async Task ProductUpdatesSendTheirParametersAndARefusalIsBadInput()
    {
        var ok = new OdpowiedzApi();
        ok.Sukces();
        using (var serwer = new SerwerCR(k => k.Request.HttpMethod == "POST" ? Zalogowany(k)
            : JsonConvert.SerializeObject(k.Request.Url.AbsolutePath.EndsWith("Tst") ? ok : new OdpowiedzApi { Blad = "brak rodzica" })))
        {
            var klient = new KlientApi(serwer.Adres);
            var cfg = new KonfiguracjaAktualizacjiProduktu { Url = "s7/tst/1", Rodzic = "s7/dev/1", RewizjaRodzica = 42, Opis = "nowa wersja" };

            await klient.Zaloguj("jan", "tajne");
            var tst = await klient.AktualizujProdukt(cfg, "ftp://paczka.zip");
            var prd = await klient.AktualizujProduktPrd(cfg);
            // A description of only whitespace is rejected before sending, as the total of three
            // requests (login, Tst, Prd) shows.
            cfg.Opis = " ";
            var bezOpisu = await klient.AktualizujProduktPrd(cfg);

            // Query values are escaped with lower-case hex and spaces become plus signs. The
            // package URL, given only to AktualizujProdukt, is appended as urlPaczki, and
            // pozostawReceptury goes as False when not set.
            Assert.Equal("GET /Api/v1/ProduktyZakladow/AktualizujProduktTst?urlSvn=s7%2ftst%2f1&rodzic=s7%2fdev%2f1&rewizjaRodzica=42"
                + "&opis=nowa+wersja&pozostawReceptury=False&urlPaczki=ftp%3a%2f%2fpaczka.zip", serwer.Zadania[1]);
            Assert.True(tst.OK);
            Assert.Equal(StatusOperacji.OK, tst.StatusOperacji);
            Assert.Equal("GET /Api/v1/ProduktyZakladow/AktualizujProduktPrd?urlSvn=s7%2ftst%2f1&rodzic=s7%2fdev%2f1&rewizjaRodzica=42"
                + "&opis=nowa+wersja&pozostawReceptury=False", serwer.Zadania[2]);
            Assert.False(prd.OK);
            // A refusal carrying Blad maps to BladDanychWejsciowych and keeps the server's text.
            Assert.Equal(StatusOperacji.BladDanychWejsciowych, prd.StatusOperacji);
            Assert.Equal("brak rodzica", prd.Blad);
            Assert.Equal(StatusOperacji.BladDanychWejsciowych, bezOpisu.StatusOperacji);
            Assert.Equal(3, serwer.Zadania.Count);
        }
    }

    [Fact]
    public async Task TranslationsAreFetchedAndARefusedSaveIsAServerError()
    {
        var lista = new ListaTlumaczenDto { OK = true, UidJezykaZrodlowego = 1, UidJezykaDocelowego = 2 };
        lista.ListaTlumaczen.Add(new TlumaczenieDto { Kod = "T1", TekstZrodlowy = "Dom", TekstPrzetlumaczony = "House" });
        // GETs receive the list, and the POST save receives a body with OK false.
        using (var serwer = new SerwerCR(k => k.Request.HttpMethod == "GET" ? JsonConvert.SerializeObject(lista) : "{\"OK\":false}"))
        {
            var klient = new KlientApi(serwer.Adres);
            var tekst = new TekstPrzetlumaczonyDto { TekstPrzetlumaczony = "House", UidJezykaDocelowego = 2 };
            tekst.UstawTekstZrodlowy("Dom");

            // default(ZakresTekstowTlumaczonych) reaches the query as Zakres=0.
            var pobrane = await klient.PobierzTekstyZSerwera(1, 2, default(ZakresTekstowTlumaczonych));
            var zapis = await klient.ZapiszTlumaczenieNaSerwerze(tekst);

            Assert.Equal("GET /Api/v1/Tlumaczenia?UidJezykaZrodlowego=1&UidJezykaDocelowego=2&Zakres=0", serwer.Zadania[0]);
            Assert.True(pobrane.OK);
            Assert.Equal("House", Assert.Single(pobrane.ListaTlumaczen).TekstPrzetlumaczony);
            Assert.Equal("POST /Api/v1/Tlumaczenia", serwer.Zadania[1]);
            // The source text set through UstawTekstZrodlowy is serialised as TekstZrodlowy in the
            // POST body.
            Assert.Equal("Dom", JsonConvert.DeserializeObject<Dictionary<string, object>>(serwer.Tresci[1])["TekstZrodlowy"]);
            Assert.Equal(StatusOperacji.BladSerwera, zapis.StatusOperacji);
            // A refused save yields BladSerwera with the client's own message; the server sent no
            // error text.
            Assert.Equal("Nie udało się zapisać tłumaczeń", zapis.Blad);
        }
    }

    [Fact]
    public async Task TheUserAndTheirRolesAreRead()
    {
        var role = new PosiadaneRoleDtoApi { Dealer = true };
        role.Sukces();
        // Paths ending in Role get the roles, and every other path gets the user data.
        using (var serwer = new SerwerCR(k => k.Request.Url.AbsolutePath.EndsWith("Role") ? JsonConvert.SerializeObject(role)
            : JsonConvert.SerializeObject(new UzytkownikDto { Nazwa = "Kowalski", Email = "jan@firma.pl" })))
        {
            var klient = new KlientApi(serwer.Adres);

            var uzytkownik = await klient.DajDaneZalogowanegoUzytkownika();
            var posiadane = await klient.DajRoleKrotkieUzytkownika();

            // No login is made first; the user data comes from v1 and the short roles from v1.1.
            Assert.Equal(new[] { "GET /Api/v1/Uzytkownik/MojeDane", "GET /Api/v1.1/Uzytkownik/Role" }, serwer.Zadania);
            Assert.True(uzytkownik.OK);
            Assert.Equal("Kowalski", uzytkownik.Uzytkownik.Nazwa);
            Assert.Equal("jan@firma.pl", uzytkownik.Uzytkownik.Email);
            Assert.Equal(StatusOperacji.OK, posiadane.StatusOperacji);
            Assert.True(posiadane.Dealer);
            // AS was never set on the server's object, so it reads back false.
            Assert.False(posiadane.AS);
        }
    }
}
