/*
 * Exercises the mail and SOAP data providers against servers started in-process on loopback. The
 * mail test runs a scripted SMTP server and a POP3 server, each a Serwer thread that hands every
 * accepted connection, wrapped in a Polaczenie, to ObsluzSmtp or ObsluzPop3. It feeds what the
 * SMTP side captured back into the POP3 mailbox, then checks the callbacks, deletions, progress
 * and the log file. The SOAP test answers through OdpowiedzSoap on an HttpListener and inspects
 * the recorded request envelopes. The constructor and Dispose bracket every test, so the provider
 * logs into a fresh folder and the account's previous folder comes back afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using com.qualelix.System7.DostawcaDanychMail;
using com.qualelix.System7.DostawcaDanychWeb;
using com.qualelix.System7.IntegratorUslug.Funkcje;
using com.qualelix.System7.IntegratorUslug.Interfejsy;
using com.qualelix.System7.KodBledu;
using com.qualelix.System7.LB;
using MimeKit;
using Xunit;

#pragma warning disable 618 // DostawcaDanychWeb is marked obsolete in favour of the REST client.

public class DostawcaDanychTests : IDisposable
{
    /// <summary>
    /// Folder under the user's application data where the provider writes MailLog.txt; the mail
    /// test reads its log from here.
    /// </summary>
    private static readonly string KatalogLogu = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Qualelix", "SYSTEM7");
    /// <summary>
    /// A GUID without hyphens is appended, so the existing folder can be moved aside without
    /// clashing with any other folder name.
    /// </summary>
    private readonly string _OdlozonyKatalogLogu = KatalogLogu + "." + Guid.NewGuid().ToString("N");

    public DostawcaDanychTests()
    {
        // An account without the SYSTEM7 folder: the one there is put aside until the test ends.
        if (Directory.Exists(KatalogLogu)) Directory.Move(KatalogLogu, _OdlozonyKatalogLogu);
    }

    public void Dispose()
    {
        // Removes whatever the test wrote first, because Directory.Move below throws if its
        // destination already exists.
        if (Directory.Exists(KatalogLogu)) Directory.Delete(KatalogLogu, true);
        // Restores only when the constructor actually moved a folder aside.
        if (Directory.Exists(_OdlozonyKatalogLogu)) Directory.Move(_OdlozonyKatalogLogu, KatalogLogu);
    }

    [Fact]
    public void MailSettingsAndOrderConfirmationGoToXmlAndBack()
    {
        // Pop3PortSerwera is set and SmtpPortSerwera is not, so the round trip shows set values
        // surviving and the unset SMTP port coming back as 587.
        var konfiguracja = new KonfiguracjaMail { Pop3SkrzynkaPocztowa = "zamowienia", Pop3PortSerwera = 110, NiePrzyjmujZamowienZInnejWersjiProduktu = true };
        konfiguracja.Nadawcy.Add("a@example.com");
        var odczytana = KonfiguracjaMail.WczytajZXMLString(konfiguracja.DajJakoXMLString());
        Assert.Equal(new object[] { "zamowienia", 110, true, "a@example.com", 587 },
            new object[] { odczytana.Pop3SkrzynkaPocztowa, odczytana.Pop3PortSerwera, odczytana.NiePrzyjmujZamowienZInnejWersjiProduktu, odczytana.Nadawcy.Single(), odczytana.SmtpPortSerwera });
        // An empty XML string does not throw; it yields a configuration with its defaults, here
        // POP3 port 995.
        Assert.Equal(995, KonfiguracjaMail.WczytajZXMLString("").Pop3PortSerwera);

        var potwierdzenie = new PotwierdzenieOdbioruZamowienia { Numer = 12, Rok = 2024, NumerBazy = 7, StanKomunikacji = "OK", Zaimportowane = true };
        var odczytane = PotwierdzenieOdbioruZamowienia.WczytajZXML(potwierdzenie.ZapiszDoXML());
        // Numer, Rok and NumerBazy must come back as long, because Assert.Equal on object arrays
        // compares boxed values with Equals and an int 12 would not equal 12L. An unset
        // InformacjeDodatkowe reads back as an empty string, not null.
        Assert.Equal(new object[] { 12L, 2024L, 7L, "OK", "", true },
            new object[] { odczytane.Numer, odczytane.Rok, odczytane.NumerBazy, odczytane.StanKomunikacji, odczytane.InformacjeDodatkowe, odczytane.Zaimportowane });
    }

    [Fact]
    public void OrdersAndConfirmationsAreSentAndReadThroughMailServers()
    {
        var wyslane = new List<string>();
        var logowania = new List<string>();
        var skrzynka = new List<string>();
        var usuniete = new List<int>();
        // Two independent servers on their own free ports; disposing them at the end stops their
        // accept threads.
        using (var smtp = new Serwer(p => ObsluzSmtp(p, wyslane, logowania)))
        using (var pop3 = new Serwer(p => ObsluzPop3(p, skrzynka, usuniete)))
        {
            var konfiguracja = new KonfiguracjaMail
            {
                SmtpAdresSerwera = "127.0.0.1", SmtpPortSerwera = smtp.Port, SmtpUzywajSSL = false,
                Pop3AdresSerwera = "127.0.0.1", Pop3PortSerwera = pop3.Port, Pop3UzywajSSL = false,
                Pop3SkrzynkaPocztowa = "zamowienia", Pop3Haslo = "tajne", SmtpAdresEmail = "zamowienia@example.com"
            };
            konfiguracja.Nadawcy.Add("zamowienia@example.com");
            var dostawca = new DostawcaDanychMail();

            // Arbitrary binary content, compared later byte for byte after going out through SMTP
            // and back through POP3.
            var zamowienie = new byte[] { 0, 1, 2, 250, 13, 10, 46 };
            var potwierdzenie = new PotwierdzenieOdbioruZamowienia { Numer = 12, Rok = 2024 };
            dostawca.WyslijMail(konfiguracja, zamowienie, "klient@example.com", "Zamówienie", "1.zm");
            dostawca.WyslijMail(konfiguracja, Encoding.UTF8.GetBytes(potwierdzenie.ZapiszDoXML()), "klient@example.com", "Potwierdzenie", "1.zmx");
            // One login per send: each WyslijMail call opens its own SMTP session, authenticating
            // with SmtpAdresEmail as the user and Pop3Haslo as the password.
            Assert.Equal(new[] { "zamowienia@example.com:tajne", "zamowienia@example.com:tajne" }, logowania);

            // The mailbox now holds seven messages, numbered from 1 as POP3 does. They are the
            // order and confirmation just sent (1, 2), an order and a confirmation from a sender
            // not in Nadawcy (3, 4), a message without attachments (5), one with two attachments
            // (6) and a permitted sender written with a display name (7).
            skrzynka.AddRange(wyslane);
            skrzynka.Add(Wiadomosc("obcy@example.com", "2.zm"));
            skrzynka.Add(Wiadomosc("obcy@example.com", "2.zmx"));
            skrzynka.Add(Wiadomosc("zamowienia@example.com"));
            skrzynka.Add(Wiadomosc("zamowienia@example.com", "3.zm", "4.zm"));
            // A permitted sender whose From header carries a display name.
            skrzynka.Add(Wiadomosc("Biuro <zamowienia@example.com>", "5.zm"));

            var zdarzenia = new List<string>();
            var postep = new List<int>();
            byte[] odebraneZamowienie = null;
            PotwierdzenieOdbioruZamowienia odebranePotwierdzenie = null;
            dostawca.Pobierz(konfiguracja,
                (byte[] bajty, string plik, string nadawca, bool czyOstatnia, out bool przerwij, out bool usun, out bool przetworzono, out bool zaimportowano) =>
                {
                    // Keeps only the first order, so the three bytes of the later 5.zm do not
                    // overwrite the bytes sent as 1.zm.
                    odebraneZamowienie = odebraneZamowienie ?? bajty;
                    zdarzenia.Add("zamowienie " + plik + " " + nadawca + " " + czyOstatnia);
                    przerwij = false;
                    // Requesting deletion here is what puts messages 1 and 7 into usuniete.
                    usun = przetworzono = zaimportowano = true;
                },
                (byte[] bajty, string plik, string nadawca, bool czyOstatnia, out bool przerwij, out bool usun, out bool przetworzono) =>
                {
                    odebranePotwierdzenie = PotwierdzenieOdbioruZamowienia.WczytajZXML(Encoding.UTF8.GetString(bajty));
                    zdarzenia.Add("potwierdzenie " + plik + " " + nadawca + " " + czyOstatnia);
                    // The confirmation callback keeps its message, so message 2 is not deleted.
                    przerwij = usun = false;
                    przetworzono = true;
                },
                e => zdarzenia.Add("autentykacja"),
                (plik, nadawca) => zdarzenia.Add("nieautoryzowany " + plik + " " + nadawca),
                (plik, nadawca) => zdarzenia.Add("nieautoryzowane potwierdzenie " + plik + " " + nadawca),
                postep.Add);

            // Messages 5 and 6 raise no callback because they do not carry exactly one attachment.
            // Only message 7, the last of the seven, is reported with czyOstatnia true.
            Assert.Equal(new[] { "zamowienie 1.zm zamowienia@example.com False", "potwierdzenie 1.zmx zamowienia@example.com False", "nieautoryzowany 2.zm obcy@example.com", "nieautoryzowane potwierdzenie 2.zmx obcy@example.com", "zamowienie 5.zm zamowienia@example.com True" }, zdarzenia);
            Assert.Equal(zamowienie, odebraneZamowienie);
            Assert.Equal(12, odebranePotwierdzenie.Numer);
            // Messages 1 and 7 were deleted by the order callback, and 3 and 4 as unauthorised.
            // Message 2 was kept by its callback, and 5 and 6, rejected for their attachment
            // count, stay in the mailbox.
            Assert.Equal(new[] { 1, 3, 4, 7 }, usuniete);
            // Progress after the n-th of seven messages equals n * 100 / 7 truncated: 100/7 gives
            // 14, 400/7 gives 57 and 700/7 gives 100.
            Assert.Equal(new[] { 14, 28, 42, 57, 71, 85, 100 }, postep);
            var wpisy = File.ReadAllText(Path.Combine(KatalogLogu, "MailLog.txt"));
            Assert.Contains("Send, klient@example.com, 1.zm, Sent", wpisy);
            Assert.Contains("Receive, obcy@example.com, 2.zm, UnauthorizedSenderError", wpisy);
            // Messages 5 and 6 each leave one log entry for a wrong attachment count.
            Assert.Equal(2, Regex.Matches(wpisy, "IncorrectNumberOfAttachments").Count);

            konfiguracja.Pop3Haslo = "zle";
            zdarzenia.Clear();
            // Null message handlers are enough here because the refused PASS ends the run before
            // any message is read, so only the authentication callback fires.
            dostawca.Pobierz(konfiguracja, null, null, e => zdarzenia.Add("autentykacja"), null, null);
            Assert.Equal(new[] { "autentykacja" }, zdarzenia);
        }
    }

    /// <summary>
    /// Builds the raw text of a message from nadawca to the mailbox, each named attachment holding
    /// the same three bytes; MailboxAddress.Parse accepts both a bare address and one with a
    /// display name.
    /// </summary>
    private static string Wiadomosc(string nadawca, params string[] zalaczniki)
    {
        var wiadomosc = new MimeMessage();
        wiadomosc.From.Add(MailboxAddress.Parse(nadawca));
        wiadomosc.To.Add(MailboxAddress.Parse("zamowienia@example.com"));
        var tresc = new BodyBuilder { TextBody = "Zamówienie" };
        foreach (var zalacznik in zalaczniki)
            tresc.Attachments.Add(zalacznik, new byte[] { 1, 2, 3 });
        wiadomosc.Body = tresc.ToMessageBody();
        return wiadomosc.ToString();
    }

    /// <summary>
    /// An SMTP server on loopback: takes AUTH LOGIN or PLAIN and keeps each message's data.
    /// </summary>
    private static void ObsluzSmtp(Polaczenie p, List<string> wyslane, List<string> logowania)
    {
        p.Pisz("220 localhost");
        string linia;
        while ((linia = p.Czytaj()) != null)
        {
            // Commands are matched case-insensitively, while the original line is kept for
            // decoding credentials; MAIL, RCPT and any other unmatched command get 250 OK.
            var polecenie = linia.ToUpperInvariant();
            if (polecenie.StartsWith("EHLO"))
                p.Pisz("250-localhost\r\n250 AUTH LOGIN PLAIN");
            else if (polecenie.StartsWith("AUTH PLAIN"))
            {
                // "AUTH PLAIN " is 11 characters, so anything after it is the inline credential;
                // otherwise the server prompts and reads it from the next line. The decoded text
                // splits on NUL into three parts, of which the last two are the user and the
                // password.
                var czesci = Base64(linia.Length > 11 ? linia.Substring(11) : Odpowiedz(p, "334 ")).Split('\0');
                logowania.Add(czesci[1] + ":" + czesci[2]);
                p.Pisz("235 OK");
            }
            else if (polecenie.StartsWith("AUTH LOGIN"))
            {
                // The same 11-character rule applies to an inline user name, but the password is
                // always asked for on its own line.
                var login = Base64(linia.Length > 11 ? linia.Substring(11) : Odpowiedz(p, "334 VXNlcm5hbWU6"));
                logowania.Add(login + ":" + Base64(Odpowiedz(p, "334 UGFzc3dvcmQ6")));
                p.Pisz("235 OK");
            }
            else if (polecenie == "DATA")
            {
                p.Pisz("354 Dalej");
                var dane = new StringBuilder();
                // Reads up to the lone terminating dot, strips the extra dot a client adds to
                // lines that begin with one, and rebuilds the message with CRLF line ends.
                while ((linia = p.Czytaj()) != ".")
                    dane.Append(linia.StartsWith(".") ? linia.Substring(1) : linia).Append("\r\n");
                wyslane.Add(dane.ToString());
                p.Pisz("250 OK");
            }
            else if (polecenie == "QUIT")
            {
                p.Pisz("221 Koniec");
                return;
            }
            else
                p.Pisz("250 OK");
        }
    }

    /// <summary>
    /// A POP3 server on loopback for the mailbox "zamowienia" with the password "tajne"; keeps the
    /// numbers of the messages deleted.
    /// </summary>
    private static void ObsluzPop3(Polaczenie p, List<string> skrzynka, List<int> usuniete)
    {
        p.Pisz("+OK POP3");
        string linia, login = null;
        while ((linia = p.Czytaj()) != null)
        {
            // The first word picks the command; arguments are the words that follow, split on
            // single spaces.
            var slowa = linia.Split(' ');
            switch (slowa[0].ToUpperInvariant())
            {
                // Advertises only USER, so the client signs in with USER and PASS.
                case "CAPA": p.Pisz("+OK\r\nUSER\r\n."); break;
                case "USER": login = slowa[1]; p.Pisz("+OK"); break;
                // Credentials are checked only here; a wrong password gets -ERR, which the
                // provider reports through its authentication callback.
                case "PASS": p.Pisz(login == "zamowienia" && slowa[1] == "tajne" ? "+OK" : "-ERR Odmowa"); break;
                // STAT reports the message count and the summed character lengths of all messages.
                case "STAT": p.Pisz("+OK " + skrzynka.Count + " " + skrzynka.Sum(w => w.Length)); break;
                case "RETR":
                    // RETR numbers start at 1. Line ends are normalised to CRLF, and a dot
                    // following a line break is doubled so the terminating dot line stays
                    // unambiguous.
                    var tresc = Regex.Replace(skrzynka[int.Parse(slowa[1]) - 1], "\r?\n", "\r\n").Replace("\r\n.", "\r\n..");
                    // Makes sure the body ends with CRLF before the terminating dot.
                    p.Pisz("+OK\r\n" + tresc + (tresc.EndsWith("\r\n") ? "" : "\r\n") + ".");
                    break;
                // Records the 1-based number each DELE names without removing anything from the
                // list, so numbering stays stable for later RETRs.
                case "DELE": usuniete.Add(int.Parse(slowa[1])); p.Pisz("+OK"); break;
                case "QUIT": p.Pisz("+OK"); return;
                default: p.Pisz("-ERR"); break;
            }
        }
    }

    /// <summary>
    /// Sends a prompt and returns the client's reply line; the AUTH branches use it for their
    /// challenges.
    /// </summary>
    private static string Odpowiedz(Polaczenie p, string pytanie)
    {
        p.Pisz(pytanie);
        return p.Czytaj();
    }

    private static string Base64(string tekst)
    {
        // Trims surrounding whitespace before Base64 decoding and reads the bytes as UTF-8.
        return Encoding.UTF8.GetString(Convert.FromBase64String(tekst.Trim()));
    }

    /// <summary>
    /// Line-based view of one connection: reads go through a UTF-8 StreamReader and writes go
    /// straight to the stream.
    /// </summary>
    public class Polaczenie
    {
        private readonly StreamReader _Czytnik;
        private readonly Stream _Strumien;

        public Polaczenie(Stream strumien)
        {
            _Strumien = strumien;
            // All reads must go through this reader because it buffers ahead; reading the raw
            // stream elsewhere would miss bytes it has already taken.
            _Czytnik = new StreamReader(strumien, Encoding.UTF8);
        }

        public string Czytaj()
        {
            return _Czytnik.ReadLine();
        }

        public void Pisz(string tekst)
        {
            // Appends CRLF to the text, so text with embedded CRLFs sends a multi-line reply in a
            // single write.
            var bajty = Encoding.UTF8.GetBytes(tekst + "\r\n");
            _Strumien.Write(bajty, 0, bajty.Length);
        }
    }

    /// <summary>
    /// A TCP server on 127.0.0.1 (a free port) serving each connection in turn until disposed.
    /// </summary>
    public class Serwer : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system pick a free port, which is read back through Port.
        /// </summary>
        private readonly TcpListener _Sluchacz = new TcpListener(IPAddress.Loopback, 0);
        private readonly Thread _Watek;

        public Serwer(Action<Polaczenie> obsluga)
        {
            _Sluchacz.Start();
            _Watek = new Thread(() =>
            {
                // Stopping the listener in Dispose makes the pending accept throw, and the catches
                // below end the thread quietly.
                try
                {
                    // Connections are served one at a time on this thread: the next accept waits
                    // until the handler returns.
                    while (true)
                    {
                        using (var klient = _Sluchacz.AcceptTcpClient())
                        {
                            // Reads on this connection time out after 10 seconds instead of
                            // blocking indefinitely.
                            klient.ReceiveTimeout = 10000;
                            obsluga(new Polaczenie(klient.GetStream()));
                        }
                    }
                }
                catch (SocketException)
                {
                }
                catch (ObjectDisposedException)
                {
                }
            }) { IsBackground = true };
            _Watek.Start();
        }

        public int Port
        {
            get { return ((IPEndPoint)_Sluchacz.LocalEndpoint).Port; }
        }

        public void Dispose()
        {
            _Sluchacz.Stop();
            // Waits up to five seconds for the accept thread; being a background thread, it cannot
            // keep the process alive either way.
            _Watek.Join(5000);
        }
    }

    [Fact]
    public void WebServiceCallsGoAsSoapToTheServerAddress()
    {
        // Finds a free port by binding a TcpListener to port 0 and releasing it, because an
        // HttpListener prefix needs a fixed port.
        var wolny = new TcpListener(IPAddress.Loopback, 0);
        wolny.Start();
        int port = ((IPEndPoint)wolny.LocalEndpoint).Port;
        wolny.Stop();
        var zapytania = new List<XmlDocument>();
        var sluchacz = new HttpListener();
        sluchacz.Prefixes.Add("http://127.0.0.1:" + port + "/");
        sluchacz.Start();
        // Serves requests one after another until sluchacz.Close in the finally block makes
        // GetContext throw.
        var serwer = new Thread(() =>
        {
            try
            {
                while (true)
                {
                    var kontekst = sluchacz.GetContext();
                    try
                    {
                        OdpowiedzSoap(kontekst, zapytania);
                    }
                    catch (Exception e)
                    {
                        // The client gets the error instead of waiting out its timeout.
                        kontekst.Response.StatusCode = 500;
                        kontekst.Response.Close(Encoding.UTF8.GetBytes(e.ToString()), false);
                    }
                }
            }
            catch (HttpListenerException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }) { IsBackground = true };
        serwer.Start();
        try
        {
            var uzytkownik = new Uzytkownik { Login = "jan", Haslo = "tajne" };
            // KontekstProcesu is built through its non-public constructor by reflection, from
            // null, a session for the user and an empty string; the user's login and password feed
            // the one-time password checked below.
            var kp = (KontekstProcesu)Activator.CreateInstance(typeof(KontekstProcesu), BindingFlags.NonPublic | BindingFlags.Instance, null,
                new object[] { null, new SesjaUzytkownika(uzytkownik), "" }, null);
            // Result waits synchronously for TworzInstancje, and the instance it creates is the
            // one DajInstancje then returns.
            var dostawca = DostawcaDanychWeb.TworzInstancje("http://127.0.0.1:" + port).Result;
            Assert.Same(dostawca, DostawcaDanychWeb.DajInstancje());
            string kod = null, login, imie, nazwa, firma;
            var wiadomosc = new Wiadomosc();

            // The same call runs twice, yet the server must record only one request.
            for (int i = 0; i < 2; i++)
            {
                Assert.True(dostawca.DajUzytkownikaDlaIdentyfikatoraBazy(kp, 77, out login, out imie, out nazwa, out firma, ref kod, ref wiadomosc));
                Assert.Equal(new[] { "wlasciciel", "Anna", "Nowak", "Firma" }, new[] { login, imie, nazwa, firma });
            }
            Assert.Equal("OK00000000", kod);
            // The second call is answered from the cache.
            var zapytanie = Assert.Single(zapytania);
            Assert.Equal("77", Pole(zapytanie, "identyfikatorBazy"));
            string oczekiwane;
            // Recomputes the expected one-time password from the login, the password and the
            // timestamp the client sent, parsed with RoundtripKind so its time zone information is
            // kept.
            DostawcaKryptografiiS7.GenerujHasloJednorazowe("jan", "tajne", XmlConvert.ToDateTime(Pole(zapytanie, "znacznikCzasu"), XmlDateTimeSerializationMode.RoundtripKind), out oczekiwane);
            Assert.Equal(new[] { "jan", oczekiwane }, new[] { Pole(zapytanie, "login"), Pole(zapytanie, "hasloJednorazowe") });

            string[] loginy;
            Assert.False(dostawca.PobierzLoginyDlaRodzica(kp, "szef", out loginy, ref kod, ref wiadomosc));
            // A false result carries the server's kod, kodBledu and wiadomoscDluga into kod,
            // wiadomosc.Krotka and wiadomosc.Dluga.
            Assert.Equal(new[] { "BL00000001", "Brak rodzica", "Nie ma loginu szef" }, new[] { kod, wiadomosc.Krotka, wiadomosc.Dluga });

            DataSet role;
            Assert.True(dostawca.DajRoleDlaLoginu(kp, "ola", out role, ref kod, ref wiadomosc));
            // The second row of the role table echoes the requested login, which proves the
            // parameter reached the server.
            Assert.Equal(new[] { "Admin", "ola" }, role.Tables["Role"].Rows.Cast<DataRow>().Select(r => (string)r["Nazwa"]));
            Assert.Equal("ola", Pole(zapytania.Last(), "loginUzytkownika"));
        }
        finally
        {
            sluchacz.Close();
        }
    }

    /// <summary>
    /// Returns the text of the first element with that local name in the service namespace.
    /// </summary>
    private static string Pole(XmlDocument zapytanie, string nazwa)
    {
        return zapytanie.GetElementsByTagName(nazwa, "http://tempuri.org/")[0].InnerText;
    }

    /// <summary>
    /// The CR server's side of WebService.asmx for the three calls, in SOAP document/literal.
    /// </summary>
    private static void OdpowiedzSoap(HttpListenerContext kontekst, List<XmlDocument> zapytania)
    {
        var zapytanie = new XmlDocument();
        zapytanie.Load(kontekst.Request.InputStream);
        zapytania.Add(zapytanie);
        // The method name comes from the SOAPAction header with its quotes and the namespace
        // prefix removed.
        var metoda = kontekst.Request.Headers["SOAPAction"].Trim('"').Replace("http://tempuri.org/", "");
        string wynik;
        // A request to any other path gets an empty result inside the same envelope.
        if (kontekst.Request.Url.AbsolutePath != "/WebService.asmx")
            wynik = "";
        else if (metoda == "DajUzytkownikaDlaIdentyfikatoraBazy")
            wynik = "<R>true</R><kod>OK00000000</kod><kodBledu /><wiadomoscDluga /><loginWlascicielaBazy>wlasciciel</loginWlascicielaBazy>"
                + "<imieWlascicielaBazy>Anna</imieWlascicielaBazy><nazwaWlascicielaBazy>Nowak</nazwaWlascicielaBazy><nazwaFirmyWlascicielaBazy>Firma</nazwaFirmyWlascicielaBazy>";
        else if (metoda == "PobierzLoginyDlaRodzica")
            wynik = "<R>false</R><kod>BL00000001</kod><kodBledu>Brak rodzica</kodBledu><wiadomoscDluga>Nie ma loginu szef</wiadomoscDluga>";
        else
        {
            // Any method not matched above, DajRoleDlaLoginu included, gets a DataSet written as
            // its schema plus a DiffGram inside roleUzytkownika. The set holds a row Admin and a
            // row with the requested loginUzytkownika.
            var role = new DataSet("Role");
            role.Tables.Add("Role").Columns.Add("Nazwa");
            role.Tables[0].Rows.Add("Admin");
            role.Tables[0].Rows.Add(Pole(zapytanie, "loginUzytkownika"));
            var xml = new StringBuilder();
            using (var pisarz = XmlWriter.Create(xml, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                pisarz.WriteStartElement("roleUzytkownika", "http://tempuri.org/");
                role.WriteXmlSchema(pisarz);
                role.WriteXml(pisarz, XmlWriteMode.DiffGram);
                pisarz.WriteEndElement();
            }
            wynik = "<R>true</R><kod>OK00000000</kod><kodBledu /><wiadomoscDluga />" + xml;
        }
        // The <R> placeholder becomes the Result element named after the method, for example
        // DajUzytkownikaDlaIdentyfikatoraBazyResult.
        wynik = wynik.Replace("<R>", "<" + metoda + "Result>").Replace("</R>", "</" + metoda + "Result>");
        var odpowiedz = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
            + "<" + metoda + "Response xmlns=\"http://tempuri.org/\">" + wynik + "</" + metoda + "Response></soap:Body></soap:Envelope>");
        kontekst.Response.ContentType = "text/xml; charset=utf-8";
        kontekst.Response.OutputStream.Write(odpowiedz, 0, odpowiedz.Length);
        kontekst.Response.Close();
    }
}
