/*
 * Wraps a web service client that looks up account data on behalf of the process's session user:
 * owner details for a database identifier, child logins under a parent login, and roles of a
 * login. Each public call first builds credentials from the session user, a UTC timestamp and a
 * one-time password. It then points the client at the configured server, calls it and, on failure,
 * copies the service's error texts into the caller's message. Instances come from a static factory
 * that configures them on a background task, and owner lookups are cached per instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using com.qualelix.System7.IntegratorUslug.Funkcje;
using com.qualelix.System7.KodBledu;
using com.qualelix.System7.LB;
using System.Threading.Tasks;

namespace com.qualelix.System7.DostawcaDanychWeb
{
    [Obsolete("WebService zostanie wyłączone! Aby skorzystać z rozwiązania opartego o REST użyj Api.Klient!")]
    public class DostawcaDanychWeb
    {
        /// <summary>
        /// Client for the remote service; its Url is reset from AdresSerweraCR before every call.
        /// </summary>
        private WebService _WebSerwis = new WebService();
        public string AdresSerweraCR {get; private set;}
        /// <summary>
        /// Cache of owner details keyed by database identifier; only successful lookups are added,
        /// and only the login and contact name fields are kept.
        /// </summary>
        private Dictionary<long, Uzytkownik> TablicaAD = new Dictionary<long, Uzytkownik>();

        /// <summary>
        /// The most recent factory task; each TworzInstancje call replaces it, and DajInstancje
        /// returns its result.
        /// </summary>
        private static Task<DostawcaDanychWeb> instancjaFeature;

        /// <summary>
        /// Konstruktor domyślny.
        /// Wykorzystuj w celu ustawienia wszystkich parametrów wstrzykiwanych do instancji.
        /// </summary>
        private DostawcaDanychWeb()
        {
            _WebSerwis.Timeout = 1400000;
        }

        private void Konfiguruj(string adresSerweraCR)
        {
            AdresSerweraCR = adresSerweraCR;
            _WebSerwis.CookieContainer = null;
        }

        private void UstawAdresWebSerwisu()
        {
            _WebSerwis.Url = DajAdresWebSerwisu(AdresSerweraCR);
        }

        /// <summary>
        /// Appends the fixed endpoint path to the base address, e.g. base X gives
        /// X/WebService.asmx; a base ending in a slash yields a double slash.
        /// </summary>
        public static string DajAdresWebSerwisu(string adresSerweraCR)
        {
            return adresSerweraCR + "/WebService.asmx";
        }

        private string DajAdresSerweraCR()
        {
            return AdresSerweraCR;
        }

        #region Factory Pattern
        /// <summary>
        /// Creation and configuration run on the thread pool; callers may await the returned task
        /// or later call DajInstancje.
        /// </summary>
        public static Task<DostawcaDanychWeb> TworzInstancje(string adresSerweraCR)
        {
            instancjaFeature = Task.Run(() =>
            {
                var instancja = new DostawcaDanychWeb();
                instancja.Konfiguruj(adresSerweraCR);
                return instancja;
            });

            return instancjaFeature;
        }

        public static DostawcaDanychWeb DajInstancje()
        {
            if (instancjaFeature == null)
            {
                throw new InvalidOperationException("Wywołaj TworzInstancje, aby utworzyć skonfigurowaną instancję.");
            }

            // Result blocks until the factory task finishes and rethrows its failure wrapped in an
            // AggregateException.
            return instancjaFeature.Result;
        }
        #endregion

        /// <summary>
        /// Returns cached owner details when present, without touching kod or wiadomosc; otherwise
        /// it builds credentials, asks the service and caches the answer.
        /// </summary>
        public bool DajUzytkownikaDlaIdentyfikatoraBazy(KontekstProcesu kp, long identyfikatorBazy, out string loginWlascicielaBazy, out string imieWlascicielaBazy, out string nazwaWlascicielaBazy, out string nazwaFirmyWlascicielaBazy, ref string kod, ref Wiadomosc wiadomosc)
        {
            loginWlascicielaBazy = string.Empty;
            imieWlascicielaBazy = string.Empty;
            nazwaWlascicielaBazy = string.Empty;
            nazwaFirmyWlascicielaBazy = string.Empty;

            if (TablicaAD.ContainsKey(identyfikatorBazy))
            {
                var daneUzytkownika = TablicaAD[identyfikatorBazy];

                loginWlascicielaBazy = daneUzytkownika.Login;
                imieWlascicielaBazy = daneUzytkownika.Kontakt.Imie;
                nazwaWlascicielaBazy = daneUzytkownika.Kontakt.Nazwa;
                nazwaFirmyWlascicielaBazy = daneUzytkownika.Kontakt.NazwaFirmy;

                return true;
            }

            string login;
            DateTime znacznikCzasu;
            string haslo;
            // When credentials cannot be built, kod and wiadomosc hold whatever the credential
            // step set, and the out values stay empty strings.
            if (!DajDaneDoAutentykacjiUzytkownika(kp, out login, out znacznikCzasu, out haslo, ref kod, ref wiadomosc))
                return false;

            string wyjKodBledu = string.Empty;
            string wyjWiadomoscDluga = string.Empty;
            UstawAdresWebSerwisu();
            // On failure the short and long error texts from the service replace the caller's
            // message and nothing is cached, so the next call for this identifier asks the service
            // again.
            if (_WebSerwis.DajUzytkownikaDlaIdentyfikatoraBazy(login, znacznikCzasu, haslo, identyfikatorBazy, ref kod, ref wyjKodBledu, ref wyjWiadomoscDluga, out loginWlascicielaBazy, out imieWlascicielaBazy, out nazwaWlascicielaBazy, out nazwaFirmyWlascicielaBazy) == false)
            {
                wiadomosc.Krotka = wyjKodBledu;
                wiadomosc.Dluga = wyjWiadomoscDluga;
                return false;
            }

            var daneWlascicielaBazy = new Uzytkownik();
            daneWlascicielaBazy.Login = loginWlascicielaBazy;
            daneWlascicielaBazy.Kontakt = new Kontakt();
            daneWlascicielaBazy.Kontakt.Imie = imieWlascicielaBazy;
            daneWlascicielaBazy.Kontakt.Nazwa = nazwaWlascicielaBazy;
            daneWlascicielaBazy.Kontakt.NazwaFirmy = nazwaFirmyWlascicielaBazy;

            TablicaAD.Add(identyfikatorBazy, daneWlascicielaBazy);

            return true;
        }

        public bool PobierzLoginyDlaRodzica(KontekstProcesu kp, string loginRodzica, out string[] loginyUzytkownikow, ref string kod, ref Wiadomosc wiadomosc)
        {
            // The out array starts empty, so a failed credential step still returns a non-null
            // array.
            loginyUzytkownikow = new string[0];

            string login;
            DateTime znacznikCzasu;
            string haslo;
            if (!DajDaneDoAutentykacjiUzytkownika(kp, out login, out znacznikCzasu, out haslo, ref kod, ref wiadomosc))
                return false;

            var wyjKodBledu = string.Empty;
            var wyjWiadomoscDluga = string.Empty;
            UstawAdresWebSerwisu();
            if (_WebSerwis.PobierzLoginyDlaRodzica(login, znacznikCzasu, haslo, loginRodzica, ref kod, ref wyjKodBledu, ref wyjWiadomoscDluga, out loginyUzytkownikow) == false)
            {
                wiadomosc.Krotka = wyjKodBledu;
                wiadomosc.Dluga = wyjWiadomoscDluga;
                return false;
            }

            return true;
        }

        public bool DajRoleDlaLoginu(KontekstProcesu kp, string login, out DataSet roleUzytkownika, ref string kod, ref Wiadomosc wiadomosc)
        {
            roleUzytkownika = null;

            // login2 is the session user's own login, used for authentication, while login is the
            // account whose roles are requested.
            string login2;
            DateTime znacznikCzasu;
            string haslo;
            if (!DajDaneDoAutentykacjiUzytkownika(kp, out login2, out znacznikCzasu, out haslo, ref kod, ref wiadomosc))
                return false;

            var wyjKodBledu = string.Empty;
            var wyjWiadomoscDluga = string.Empty;
            UstawAdresWebSerwisu();
            if (_WebSerwis.DajRoleDlaLoginu(login2, znacznikCzasu, haslo, login, ref kod, ref wyjKodBledu, ref wyjWiadomoscDluga, out roleUzytkownika) == false)
            {
                wiadomosc.Krotka = wyjKodBledu;
                wiadomosc.Dluga = wyjWiadomoscDluga;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Resets kod and wiadomosc, reads login and password from the session user and stamps the
        /// current UTC time; the timestamp, login and password feed the one-time password, so each
        /// call uses a new timestamp.
        /// </summary>
        private bool DajDaneDoAutentykacjiUzytkownika(KontekstProcesu kp, out string login, out DateTime znacznikCzasu, out string hasloJednorazowe, ref string kod, ref Wiadomosc wiadomosc)
        {
            kod = "";
            wiadomosc = new Wiadomosc();

            // The session user has to be a Uzytkownik here, since the login and password are read
            // straight from the cast result.
            var daneUzytkownika = kp.SesjaUzytkownika.Uzytkownik as Uzytkownik;
            login = daneUzytkownika.Login;
            var hasloUzytkownika = daneUzytkownika.Haslo;
            znacznikCzasu = DateTime.UtcNow;

            return DostawcaKryptografiiS7.GenerujHasloJednorazowe(login, hasloUzytkownika, znacznikCzasu, out hasloJednorazowe, ref kod, ref wiadomosc);
        }
    }
}
