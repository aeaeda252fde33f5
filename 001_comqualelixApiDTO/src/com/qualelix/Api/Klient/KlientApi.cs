/*
 * Wraps a web API on the server at UrlCR in async methods that each build one HttpWebRequest, send
 * it and return a DTO carrying StatusOperacji and Blad. Zaloguj creates the CookieContainer held
 * in Ciastka, and every later request shares it, so the session cookie set by the login response
 * travels with them; calls that run before a successful login have no such cookie. Every request
 * sends KodKlienta as the User-Agent and a JSON-preferring Accept header. Network and parse
 * failures become a status code on the returned DTO instead of an exception; the constructor with
 * urlCR and ZapiszTlumaczenieNaSerwerze throw on bad arguments.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Specialized;
using System.Web;
using System.Text;
using System.Net;
using System.IO;
using System.Linq;
using log4net;
using System.Reflection;


using com.qualelix.System7.LB;
using com.qualelix.Api.DTO;
using Newtonsoft.Json;

namespace com.qualelix.Api.Klient
{
    public class KlientApi
    {
        /// <summary>
        /// One logger is shared by all instances, and every method writes its failures here as well
        /// as into the returned DTO.
        /// </summary>
        static ILog _Logger = LogManager.GetLogger(typeof(KlientApi));

        public static readonly string AdresSerweraFTP = @"ftp://ftp.serwer.example";

        #region Autentykacja

        /// <summary>
        /// Posts the credentials as a URL-encoded form and reads a WynikLogowania JSON reply;
        /// accessGranted decides between BladAutentykacji and OK, and any exception ends as
        /// BladSieciowy.
        /// </summary>
        public async Task<OdpowiedzApi> Zaloguj(string login, string haslo)
        {
            var odpowiedz = new OdpowiedzApi();

            // Returns before any network call, so Ciastka keeps whatever container an earlier
            // login left in it.
            if (string.IsNullOrEmpty(login) || string.IsNullOrEmpty(haslo))
            {
                odpowiedz.StatusOperacji = StatusOperacji.BladDanychWejsciowych;
                odpowiedz.Blad = "Login i hasła nie mogą być puste";

                return odpowiedz;
            }

            // Replaces the cookie container on every call, so a second login drops the cookies of
            // the first session even if it fails.
            Ciastka = new CookieContainer();
            byte[] tresc = null;

            try
            {
                // ParseQueryString on an empty string yields a collection whose ToString
                // URL-encodes the pairs as name=value&name=value, which gives the form body.
                var souce = HttpUtility.ParseQueryString(string.Empty);
                souce.Add("do_login", true.ToString());
                souce.Add("LoginUzytkownika", login);
                souce.Add("HasloUzytkownika", haslo);
                // The current UTC time goes in the round-trip "o" format, which carries a trailing
                // Z and fractional seconds.
                souce.Add("CzasAplikacji", DateTime.UtcNow.ToString("o"));

                var szablonTresci = souce.ToString();
                var coder = new ASCIIEncoding();
                // The bytes come from the already URL-encoded form string, and ContentLength below
                // is set from this byte count.
                tresc = coder.GetBytes(szablonTresci.ToString());
            }
            catch (Exception ex)
            {
                odpowiedz.StatusOperacji = StatusOperacji.BladWewnetrznyKlienta;
                odpowiedz.Blad = string.Format("{0} -> {1}", this.UrlCR, ex.Message);

                return odpowiedz;
            }

            try
            {
                // UrlCR is joined with a slash, so it is expected without a trailing one; the
                // login path does not use the SciezkaDoApi prefix.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(string.Format("{0}/Login/ZalogujUzytkownikaAplikacji", this.UrlCR));
                request.Method = "POST";
                request.Accept = @"application/json;q=0.9,*/*;q=0.8";
                request.ContentType = "application/x-www-form-urlencoded";
                request.ContentLength = tresc.Length;
                request.CookieContainer = this.Ciastka;
                request.UserAgent = this.KodKlienta;

                // The body is written synchronously and the stream closed before the response is
                // awaited, since HttpWebRequest sends the request only once the body is complete.
                var streamOutput = request.GetRequestStream();
                streamOutput.Write(tresc, 0, tresc.Length);
                streamOutput.Flush();
                streamOutput.Close();

                using (WebResponse res = await request.GetResponseAsync())
                {
                    var encoding = new StreamReader(res.GetResponseStream()).ReadToEnd();

                    var wynikLogowania = JsonConvert.DeserializeObject<WynikLogowania>(encoding);
                    // A JSON body of null deserializes to null here, and the resulting
                    // NullReferenceException lands in the catch below as BladSieciowy.
                    if (wynikLogowania.accessGranted == false)
                    {
                        odpowiedz.Blad = string.Format("Błąd logowania {0} do {1}", wynikLogowania.Informacja, this.UrlCR);
                        odpowiedz.StatusOperacji = StatusOperacji.BladAutentykacji;
                        _Logger.Info(odpowiedz.Blad);
                    }
                    else
                    {
                        odpowiedz.OK = true;
                        odpowiedz.StatusOperacji = StatusOperacji.OK;
                        this.Zalogowany = true;
                    }
                }
            }
            catch (Exception ex)
            {
                (ex as WebException)?.Response?.Close();
                // Any exception, including JSON that fails to parse, is reported as a network
                // error; closing the error response above frees its connection.
                odpowiedz.StatusOperacji = StatusOperacji.BladSieciowy;
                odpowiedz.Blad = string.Format("{0} -> {1}", this.UrlCR, ex.Message);
                _Logger.Error("Błąd logowania do API", ex);
            }

            return odpowiedz;
        }
        #endregion

        #region Licencje

        /// <summary>
        /// On success the server's JSON replaces the whole object, so StatusOperacji and Blad then
        /// come from the server rather than from this method.
        /// </summary>
        public async Task<KontenerListyLicencjiDto> DajLicencjeUzytkownika()
        {
            var licencje = new KontenerListyLicencjiDto();
            // This status stays only if the request fails before the response is parsed, and the
            // catch overwrites it anyway.
            licencje.StatusOperacji = StatusOperacji.GotowyDoUzycia;
            string url = string.Format("{0}/{1}v1/Licencje", this.UrlCR, this.SciezkaDoApi);

            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "GET";
                request.Accept = @"application/json;q=0.9,*/*;q=0.8";
                request.ContentType = "application/x-www-form-urlencoded";
                request.CookieContainer = this.Ciastka;
                request.UserAgent = this.KodKlienta;

                string encoding;
                using (WebResponse response = await request.GetResponseAsync())
                {
                    encoding = new StreamReader(response.GetResponseStream()).ReadToEnd();
                }
                licencje = JsonConvert.DeserializeObject<KontenerListyLicencjiDto>(encoding);
            }
            catch (Exception ex)
            {
                (ex as WebException)?.Response?.Close();
                licencje.StatusOperacji = StatusOperacji.BladSieciowy;
                licencje.Blad = ex.Message;
                _Logger.Error("Błąd pobierania licencji", ex);
            }

            return licencje;
        }

        #endregion

        #region DaneNaSVN

        /// <summary>
        /// Fetches an object from the server by user uid and access kind, turns it into a JSON
        /// string with the request's own identifier, and parses that string as the SVN credentials.
        /// </summary>
        public async Task<DaneAutentykacyjneSvn> DajDaneDoSvn(long uid, RodzajDostepu rodzaj)
        {
            var daneSvn = new DaneAutentykacyjneSvn();
            // A fresh Guid is sent in the URL and passed again to DajZserializowanyObiekt, so both
            // steps must use this same value.
            Guid identyfikator = Guid.NewGuid();
            ZaszyfrowaneDaneAutentykacyjneSvnDto zaszyfrowanyObiekt = null;
            string zserializowaneDane;

            // For uid 42 and a rodzaj whose value is 1 the path ends in
            // "/Api/v1.1/Licencje/Svn/42/{guid}/1"; the enum goes as its number, not its name.
            var url = string.Format("{0}/{1}v1.1/Licencje/Svn/{2}/{3}/{4}",
                this.UrlCR, SciezkaDoApi, uid, identyfikator, (int)rodzaj);
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "GET";
                request.Accept = @"application/json;q=0.9,*/*;q=0.8";
                request.ContentType = "application/x-www-form-urlencoded";
                request.CookieContainer = this.Ciastka;
                request.UserAgent = this.KodKlienta;

                using (WebResponse res = await request.GetResponseAsync())
                {
                    var encoding = new StreamReader(res.GetResponseStream()).ReadToEnd();

                    zaszyfrowanyObiekt = JsonConvert.DeserializeObject<ZaszyfrowaneDaneAutentykacyjneSvnDto>(encoding);
                }

                // A null response object or a failure in this call leaves the try as a
                // non-WebException, which the second catch reports as BladWewnetrznyKlienta.
                zserializowaneDane = zaszyfrowanyObiekt.DajZserializowanyObiekt(identyfikator, rodzaj);
                daneSvn = JsonConvert.DeserializeObject<DaneAutentykacyjneSvn>(zserializowaneDane);
            }
            catch (WebException ex)
            {
                // Only transport and HTTP status errors arrive here; parse and conversion errors
                // go to the next catch.
                ex.Response?.Close();
                daneSvn.StatusOperacji = StatusOperacji.BladSieciowy;
                daneSvn.Blad = ex.Message;

                _Logger.Error("Błąd pobierania danych autentykacyjnych do repozytorium S7", ex);
            }
            catch (Exception ex)
            {
                daneSvn.StatusOperacji = StatusOperacji.BladWewnetrznyKlienta;
                daneSvn.Blad = ex.Message;

                _Logger.Error("Błąd pobierania danych autentykacyjnych do repozytorium S7", ex);
            }

            return daneSvn;
        }
        #endregion

        #region Zarządzanie produktami przez klienta
        /// <summary>
        /// Shared by every request of this instance; stays null until Zaloguj runs, and
        /// HttpWebRequest with a null container neither sends nor stores cookies.
        /// </summary>
        private CookieContainer Ciastka { get; set; }
        private string UrlCR { get; set; }
        private bool Zalogowany { get; set; }
        /// <summary>
        /// KodKlienta is sent as the User-Agent; SciezkaDoApi prefixes the versioned API paths and
        /// must keep its trailing slash for the URL formats below.
        /// </summary>
        private string KodKlienta = "System7.Api.Klient";
        private string SciezkaDoApi = "Api/";

        /// <summary>
        /// Leaves UrlCR null, so URLs built by an instance made with this constructor start with
        /// just "/".
        /// </summary>
        public KlientApi()
        {
            Zalogowany = false;
            Ciastka = null;
        }

        /// <summary>
        /// Rejects null or empty addresses by logging and throwing ArgumentNullException, before
        /// UrlCR is set.
        /// </summary>
        public KlientApi(string urlCR) : this()
        {
            if (string.IsNullOrEmpty(urlCR))
            {
                _Logger.Error("Należy przekazać adres serwera do konstruktora klienta API");
                throw new ArgumentNullException("urlCR");
            }

            UrlCR = urlCR;
        }

        /// <summary>
        /// Sends the product update with the package URL through the AktualizujProduktTst endpoint;
        /// all data goes in the query string of a GET.
        /// </summary>
        public async Task<OdpowiedzApi> AktualizujProdukt(KonfiguracjaAktualizacjiProduktu cfg, string urlPaczki)
        {
            var aktualizacja = new OdpowiedzApi();
            aktualizacja.OK = false;
            // Only Url, Rodzic, Opis and urlPaczki are checked for blank text; RewizjaRodzica is
            // sent whatever its value, and a null cfg throws here instead of giving a status.
            if (string.IsNullOrWhiteSpace(cfg.Url) == true || string.IsNullOrWhiteSpace(cfg.Rodzic) == true ||
                string.IsNullOrWhiteSpace(cfg.Opis) == true || string.IsNullOrWhiteSpace(urlPaczki) == true)
            {
                aktualizacja.StatusOperacji = StatusOperacji.BladDanychWejsciowych;
                aktualizacja.Blad = "Url produktu, rodzic, rewizja rodzica, url paczki oraz opis nie mogą być puste";

                return aktualizacja;
            }

            // urlPaczki is appended after the five fields from cfg, so it comes last in the query
            // string.
            var parametry = KlientApi.DajKolekcjeParametrow(cfg);
            parametry.Add("urlPaczki", urlPaczki);
            var sparametry = parametry.ToString();

            var url = string.Format("{0}/{1}v1/ProduktyZakladow/AktualizujProduktTst?{2}", this.UrlCR, this.SciezkaDoApi, sparametry);

            // sparametry is passed along only so a failure log can show it; the data itself
            // already sits in url.
            aktualizacja = await WyslijZadanieAktualizacyjne(sparametry, url);

            return aktualizacja;
        }

        /// <summary>
        /// Same flow as AktualizujProdukt but against AktualizujProduktPrd, without the package URL
        /// and its check.
        /// </summary>
        public async Task<OdpowiedzApi> AktualizujProduktPrd(KonfiguracjaAktualizacjiProduktu cfg)
        {
            var aktualizacja = new OdpowiedzApi();
            aktualizacja.OK = false;
            if (string.IsNullOrWhiteSpace(cfg.Url) == true || string.IsNullOrWhiteSpace(cfg.Rodzic) == true || string.IsNullOrWhiteSpace(cfg.Opis) == true)
            {
                aktualizacja.StatusOperacji = StatusOperacji.BladDanychWejsciowych;
                aktualizacja.Blad = "Url produktu, rodzic, rewizja rodzica oraz opis nie mogą być puste";

                return aktualizacja;
            }

            var parametry = KlientApi.DajKolekcjeParametrow(cfg);
            var sparametry = parametry.ToString();

            var url = string.Format("{0}/{1}v1/ProduktyZakladow/AktualizujProduktPrd?{2}", this.UrlCR, this.SciezkaDoApi, sparametry);

            aktualizacja = await WyslijZadanieAktualizacyjne(sparametry, url);

            return aktualizacja;
        }

        /// <summary>
        /// Builds the five shared update parameters; with Url "a b", Rodzic "x", RewizjaRodzica 5,
        /// Opis "o" and PozostawReceptury true, ToString gives
        /// "urlSvn=a+b&amp;rodzic=x&amp;rewizjaRodzica=5&amp;opis=o&amp;pozostawReceptury=True".
        /// </summary>
        private static NameValueCollection DajKolekcjeParametrow(KonfiguracjaAktualizacjiProduktu cfg)
        {
            // This collection type is what makes ToString produce an encoded query string; a plain
            // NameValueCollection would print its type name.
            NameValueCollection parametry = HttpUtility.ParseQueryString(string.Empty);
            parametry.Add("urlSvn", cfg.Url);
            parametry.Add("rodzic", cfg.Rodzic);
            parametry.Add("rewizjaRodzica", cfg.RewizjaRodzica.ToString());
            parametry.Add("opis", cfg.Opis);
            parametry.Add("pozostawReceptury", cfg.PozostawReceptury.ToString());

            return parametry;
        }

        /// <summary>
        /// Runs a prepared update URL and interprets the OdpowiedzApi reply; parametry is used only
        /// in the logs.
        /// </summary>
        private async Task<OdpowiedzApi> WyslijZadanieAktualizacyjne(string parametry, string urlApi)
        {
            var aktualizacja = new OdpowiedzApi();

            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(urlApi);
                request.Method = "GET";
                request.Accept = @"application/json;q=0.9,*/*;q=0.8";
                request.ContentType = "application/x-www-form-urlencoded";
                request.CookieContainer = this.Ciastka;
                request.UserAgent = this.KodKlienta;

                string encoding;
                using (WebResponse response = await request.GetResponseAsync())
                {
                    encoding = new StreamReader(response.GetResponseStream()).ReadToEnd();
                }

                // The server's reply replaces the local object, so OK, Blad and status come from
                // the JSON.
                aktualizacja = JsonConvert.DeserializeObject<OdpowiedzApi>(encoding);
                // Any refusal from the server is recast as BladDanychWejsciowych, whatever status
                // the server sent, and logged at Info level between marker lines.
                if (aktualizacja.OK == false)
                {
                    aktualizacja.StatusOperacji = StatusOperacji.BladDanychWejsciowych;

                    _Logger.Info("------------------------------>");
                    _Logger.Info(string.Format("URL: {0}, obiekt: {1}, ciastka: {2}, klient: {3}",
                        urlApi, parametry, this.Ciastka, this.KodKlienta));
                    _Logger.Info(aktualizacja.Blad);
                    _Logger.Info("<------------------------------");
                }
            }
            catch (Exception ex)
            {
                (ex as WebException)?.Response?.Close();
                // Network and parse errors alike are tagged BladSieciowy, with UrlCR in the
                // message to show which server failed.
                aktualizacja.StatusOperacji = StatusOperacji.BladSieciowy;
                aktualizacja.Blad = string.Format("{0} -> {1}", this.UrlCR, ex.Message);

                _Logger.Error("------------------------------>");
                _Logger.Error(string.Format("URL: {0}, obiekt: {1}, ciastka: {2}, klient: {3}",
                    urlApi, parametry, this.Ciastka, this.KodKlienta));
                _Logger.Error("Błąd aktualizacji produktu", ex);
                _Logger.Error("<------------------------------");
            }

            return aktualizacja;
        }
        #endregion

        #region Tłumaczenia

        /// <summary>
        /// Gets translation texts for a source and target language and range; failures leave OK
        /// false with Blad set, while StatusOperacji is not changed by this method.
        /// </summary>
        public async Task<ListaTlumaczenDto> PobierzTekstyZSerwera(long uidJezykaZrodlowego, long uidJezykaDocelowego,
            ZakresTekstowTlumaczonych zakres)
        {
            _Logger.Info("PobierzTekstyZCr - start");
            var lista = new ListaTlumaczenDto();
            lista.OK = false;

            // Language uids of 0 or below are rejected before any request, with OK still false.
            if (uidJezykaDocelowego < 1 || uidJezykaZrodlowego < 1)
            {
                lista.Blad = "UIDy jezyków nie mogą być mniejsze od 1!";

                return lista;
            }

            var parametry = new ZakresListyTlumaczen();
            parametry.UidJezykaDocelowego = uidJezykaDocelowego;
            parametry.UidJezykaZrodlowego = uidJezykaZrodlowego;
            parametry.Zakres = zakres;

            var outgoingQueryString = HttpUtility.ParseQueryString(String.Empty);
            // Each public property of ZakresListyTlumaczen becomes a query pair by name and
            // ToString value, so enums go as their member names and a new property is sent
            // automatically; reflection does not guarantee property order.
            parametry.GetType().GetProperties().ToList().ForEach(pi =>
                outgoingQueryString.Add(pi.Name, pi.GetValue(parametry).ToString()));

            var szablonTresci = outgoingQueryString.ToString();
            // With source 1 and target 2 the URL is "{UrlCR}/Api/v1/Tlumaczenia?" followed by
            // pairs such as UidJezykaDocelowego=2&UidJezykaZrodlowego=1&Zakres=...
            var url = string.Format("{0}/{1}v1/Tlumaczenia?{2}", this.UrlCR, this.SciezkaDoApi, szablonTresci);
            _Logger.Info(string.Format("Url: {0}", url));

            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "GET";
                request.Accept = @"application/json;q=0.9,*/*;q=0.8";
                request.ContentType = "application/x-www-form-urlencoded";
                request.CookieContainer = this.Ciastka;
                request.UserAgent = this.KodKlienta;

                string encoding;
                using (WebResponse response = await request.GetResponseAsync())
                {
                    encoding = new StreamReader(response.GetResponseStream()).ReadToEnd();
                }

                // A refusal keeps the server's Blad if it sent one, otherwise a default message is
                // filled in.
                lista = JsonConvert.DeserializeObject<ListaTlumaczenDto>(encoding);
                if (lista.OK == false)
                {
                    if (string.IsNullOrEmpty(lista.Blad) == true)
                    {
                        lista.Blad = "Nie udało się pobrać tłumaczeń";
                    }

                    _Logger.Error(lista.Blad);
                }

            }
            catch (Exception ex)
            {
                (ex as WebException)?.Response?.Close();
                // Blad carries the URL tried; OK stays false only when the failure came before the
                // server's object replaced the initial one.
                lista.Blad = string.Format("Nie udało się pobrać tekstów z {0}", url);
                _Logger.Error(lista.Blad, ex);
            }

            _Logger.Info("PobierzTekstyZCr - koniec");

            return lista;
        }

        /// <summary>
        /// Posts one translated text as JSON and returns the server's OdpowiedzApi; a null argument
        /// throws instead of returning a status.
        /// </summary>
        public async Task<OdpowiedzApi> ZapiszTlumaczenieNaSerwerze(TekstPrzetlumaczonyDto t)
        {
            if (t == null)
            {
                throw new Exception("Obiekt TekstPrzetlumaczony jest pusty");
            }

            var odpowiedz = new OdpowiedzApi();
            string bufor = string.Empty;

            try
            {
                // Serialization sits in its own try so its failure is reported as
                // BladWewnetrznyKlienta without any request being made.
                bufor = JsonConvert.SerializeObject(t);
                System.Text.Encoding.UTF8.GetBytes(bufor);
            }
            catch (Exception ex)
            {
                odpowiedz.StatusOperacji = StatusOperacji.BladWewnetrznyKlienta;
                odpowiedz.Blad = string.Format("Wyjątek podczas serializacji tłumaczenia: {0}", ex.Message);

                return odpowiedz;
            }

            var url = string.Format("{0}/{1}v1/Tlumaczenia", this.UrlCR, this.SciezkaDoApi);

            try
            {
                var jsonRezultat = string.Empty;

                var request = (HttpWebRequest)WebRequest.Create(url);
                request.ContentType = "application/json";
                request.Method = "POST";
                request.CookieContainer = this.Ciastka;
                request.UserAgent = this.KodKlienta;
                request.Accept = @"application/json;q=0.9,*/*;q=0.8";
                request.ContentType = "application/json";
                // StreamWriter without an explicit encoding writes UTF-8 without a byte order
                // mark, matching the application/json content type.
                using (var sw = new StreamWriter(request.GetRequestStream()))
                {
                    sw.Write(bufor);
                    sw.Flush();
                    sw.Close();
                }

                var response = await request.GetResponseAsync();
                using (var sr = new StreamReader(response.GetResponseStream()))
                {
                    jsonRezultat = sr.ReadToEnd();
                }

                // The server's object replaces the local one, so its fields decide the rest of the
                // flow.
                odpowiedz = JsonConvert.DeserializeObject<OdpowiedzApi>(jsonRezultat);

                if (odpowiedz.OK == false)
                {
                    // A refusal is recast as BladSerwera, keeping the server's message if there is
                    // one.
                    odpowiedz.StatusOperacji = StatusOperacji.BladSerwera;

                    if (string.IsNullOrEmpty(odpowiedz.Blad) == true)
                    {
                        odpowiedz.Blad = "Nie udało się zapisać tłumaczeń";
                    }

                    _Logger.Error(odpowiedz.Blad);
                }
            }
            catch (Exception ex)
            {
                (ex as WebException)?.Response?.Close();
                // Any failure after serialization, including a parse error of the reply, is
                // reported as a network error with UrlCR in the message.
                odpowiedz.StatusOperacji = StatusOperacji.BladSieciowy;
                odpowiedz.Blad = string.Format("{0} -> {1}", this.UrlCR, ex.Message);
            }

            return odpowiedz;
        }

        #endregion

        #region Uzytkownik

        /// <summary>
        /// Gets the logged-in user's data and wraps it in UzytkownikApi, setting OK and status here
        /// rather than taking them from the server.
        /// </summary>
        public async Task<UzytkownikApi> DajDaneZalogowanegoUzytkownika()
        {
            var wynik = new UzytkownikApi();

            var url = string.Format("{0}/{1}v1/Uzytkownik/MojeDane", this.UrlCR, this.SciezkaDoApi);
            // Declared outside the try so the generic catch can put the raw server reply into
            // Blad.
            var encoding = string.Empty;

            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "GET";
                request.Accept = @"application/json;q=0.9,*/*;q=0.8";
                request.CookieContainer = this.Ciastka;
                request.UserAgent = this.KodKlienta;

                using (WebResponse response = await request.GetResponseAsync())
                {
                    encoding = new StreamReader(response.GetResponseStream()).ReadToEnd();
                }

                UzytkownikDto bufor = null;
                bufor = JsonConvert.DeserializeObject<UzytkownikDto>(encoding);
                // A JSON body of null gives null here; the wrapper then gets OK false and a
                // default message, while StatusOperacji keeps its initial value.
                if (bufor == null)
                {
                    wynik.OK = false;

                    if (string.IsNullOrEmpty(wynik.Blad) == true)
                    {
                        wynik.Blad = "Nie udało się pobrać użytkownika";
                    }

                    _Logger.Error(wynik.Blad);
                }
                else
                {
                    wynik.OK = true;
                    wynik.Uzytkownik = bufor;
                    wynik.StatusOperacji = StatusOperacji.OK;
                }
            }
            catch (WebException ex)
            {
                ex.Response?.Close();
                wynik.Blad = ex.Message;
                wynik.StatusOperacji = StatusOperacji.BladSieciowy;

                _Logger.Error(wynik.Blad, ex);
            }
            catch (Exception ex)
            {
                // Non-network failures, mostly a reply that is not valid JSON, are reported as
                // BladSerwera with the raw body for diagnosis.
                wynik.Blad = string.Format("Odpowiedź serwera: {0}", encoding);
                wynik.StatusOperacji = StatusOperacji.BladSerwera;

                _Logger.Error(wynik.Blad, ex);
            }

            return wynik;
        }

        #endregion

        #region Role
        /// <summary>
        /// Gets the user's roles from the v1.1 endpoint; unlike the user data call, the server's
        /// JSON is the whole result object.
        /// </summary>
        public async Task<PosiadaneRoleDtoApi> DajRoleKrotkieUzytkownika()
        {
            var wynik = new PosiadaneRoleDtoApi();

            var url = string.Format("{0}/{1}v1.1/Uzytkownik/Role", this.UrlCR, this.SciezkaDoApi);
            var encoding = string.Empty;

            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "GET";
                request.Accept = @"application/json;q=0.9,*/*;q=0.8";
                request.CookieContainer = this.Ciastka;
                request.UserAgent = this.KodKlienta;

                using (WebResponse response = await request.GetResponseAsync())
                {
                    encoding = new StreamReader(response.GetResponseStream()).ReadToEnd();
                }

                // On success the status and error fields come entirely from the server's JSON.
                wynik = JsonConvert.DeserializeObject<PosiadaneRoleDtoApi>(encoding);
            }
            catch (WebException ex)
            {
                ex.Response?.Close();
                wynik.Blad = ex.Message;
                wynik.StatusOperacji = StatusOperacji.BladSieciowy;

                _Logger.Error(wynik.Blad, ex);
            }
            catch (Exception ex)
            {
                // A reply that is not valid JSON ends here, with the raw body quoted in Blad and
                // the status set to BladSerwera.
                wynik.Blad = string.Format("Odpowiedź serwera: {0}", encoding);
                wynik.StatusOperacji = StatusOperacji.BladSerwera;

                _Logger.Error(wynik.Blad, ex);
            }

            return wynik;
        }
        #endregion
    }
}
