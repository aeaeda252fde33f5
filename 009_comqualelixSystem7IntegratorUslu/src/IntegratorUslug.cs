/*
 * Holds one process-wide integrator that logs a user in against SQL Server, keeps the named
 * service controllers, and starts and tracks named functions. UstawInstancje must run once before
 * DajInstancje. The DAO controller and service controllers are passed to the constructor. Login
 * builds and tests a connection string, configures the DAO controller, and checks a one-time
 * password by regenerating it on the server. It then creates the user session and a process
 * context and hands that context to every service controller. UruchomFunkcje registers each
 * running function context by name in _Funkcje, and kf_OnZmianaStatusu removes it when the
 * function reports completion.
 */
using System;
using System.Collections.Generic;
using System.Text;
using com.qualelix.System7.IntegratorSystemu;
using com.qualelix.System7.Interfejsy;
using System.Data.SqlClient;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Configuration;
using com.qualelix.System7.IntegratorUslug.Funkcje;
using com.qualelix.krk.Contracts;
using com.qualelix.System7.IntegratorUslug.Interfejsy;
using System.Diagnostics;
using com.qualelix.System7.IntegratorUslug.SerializacjaXML;

namespace com.qualelix.System7.IntegratorUslug
{
    [ComVisible(true)]
    public class IntegratorUslug
    {
        /// <summary>
        /// Shared by all instances and changed only inside the lock in IdRequest.
        /// </summary>
        static long _idRequest = 0;
        static object _idLocker = new object();
        private static log4net.ILog _Logger = log4net.LogManager.GetLogger(typeof(IntegratorUslug));

        /// <summary>
        /// Every read increments the shared counter and returns it with a prefix, so the first read
        /// gives "IU1" and the next "IU2". The value is copied to a local inside the lock so two
        /// threads never get the same number. Because reading has this side effect, each of
        /// LogujDebug, DajConnectionString and ZalogujUzytkownika uses up its own number.
        /// </summary>
        private static string IdRequest
        {
            get
            {
                long localIdRequest = 0;
                lock (_idLocker)
                {
                    _idRequest++;
                    localIdRequest = _idRequest;
                }
                return "IU" + localIdRequest;
            }
        }

        #region Pola klasy
        #region Pola prywatne
        /// <summary>
        /// Keyed by each controller's Nazwa and filled only in the constructor.
        /// </summary>
        IDictionary<string, IKontrolerUslug> _KontroleryUslug = new Dictionary<string, IKontrolerUslug>();
        /// <summary>
        /// Contexts of running functions keyed by function name, so at most one context exists per
        /// name; UruchomFunkcje adds entries and kf_OnZmianaStatusu removes them.
        /// </summary>
        Dictionary<string, KontekstFunkcji> _Funkcje = new Dictionary<string, KontekstFunkcji>();
        private com.qualelix.System7.DAO.IKontrolerDAO _KontrolerDAO;
        /// <summary>
        /// Null until a successful login, and null again after WylogujUzytkownika.
        /// </summary>
        SesjaUzytkownika _AktualnaSesjaUzytkownika;
        /// <summary>
        /// Set by UruchomFunkcje to the UI controller used for the most recent new function start.
        /// </summary>
        IKontrolerUI _KontrolerUI;
        IKontrolerUI _DomyslnyKontrolerUI;
        /// <summary>
        /// Written only after the user has been authenticated.
        /// </summary>
        private string _ParametryPolaczenia;
        /// <summary>
        /// Both database names are cleared at the start of every login attempt and set only on
        /// success, so they are non-empty only after a successful login.
        /// </summary>
        private string _DB_Serwer = string.Empty;
        private string _DB_Baza = string.Empty;
        private KontrolerSerializacjiXML _KontrolerSerializacjiXML = new KontrolerSerializacjiXML();
        /// <summary>
        /// Static, so it applies to every instance. It chooses the application name in the
        /// connection string, whether DAO configuration errors are rethrown, and whether the
        /// connection string is cached for later logins.
        /// </summary>
        private static bool _AplikacjaWEB = false;
        /// <summary>
        /// Filled only in web mode after a successful login; later logins reuse it instead of
        /// building and testing a new one.
        /// </summary>
        private string _ConnectionStringDlaAplikacjiWeb = string.Empty;
        /// <summary>
        /// Becomes true only in web mode after a successful login; while it is true, logins skip
        /// DajConnectionString and KontrolerDAO.Konfiguruj.
        /// </summary>
        bool _CzySkonfigurowanoNHibernate = false;
        /// <summary>
        /// Created at login by UtworzKontekstProcesu and passed to every service controller's
        /// Inicjuj.
        /// </summary>
        private KontekstProcesu _KP;
        #endregion Pola prywatne

        #region Publiczne właściwości
        #region Właściwości odczytywane

        public SesjaUzytkownika AktualnaSesjaUzytkownika
        {
            get
            {
                return _AktualnaSesjaUzytkownika;
            }
        }

        public com.qualelix.System7.IntegratorUslug.Interfejsy.IKontrolerUI KontrolerUI
        {
            get
            {
                return _KontrolerUI;
            }
        }

        public Dictionary<string, KontekstFunkcji> Funkcje
        {
            get
            {
                return _Funkcje;
            }
        }

        public string DB_Serwer
        {
            get
            {
                return _DB_Serwer;
            }
        }

        public string DB_Baza
        {
            get
            {
                return _DB_Baza;
            }
        }
        #endregion Właściwości odczytywane

        #region Właściwości odczytywane/zapisywane
        public com.qualelix.System7.DAO.IKontrolerDAO KontrolerDAO
        {
            get { return _KontrolerDAO; }
        }


        public KontrolerSerializacjiXML KontrolerSerializacjiXML
        {
            get { return _KontrolerSerializacjiXML; }
        }
        

        /// <summary>
        /// Application.StartupPath has no trailing separator, so one is added to allow plain
        /// concatenation of file names.
        /// </summary>
        public string KatalogAplikacji
        {
            get { return Application.StartupPath + "\\"; }
        }

        public static bool AplikacjaWEB
        {
            set
            {
                _AplikacjaWEB = value;
            }
            get
            {
                return _AplikacjaWEB;
            }
        }
        #endregion Właściwości odczytywane/zapisywane

        #endregion Publiczne właściwości
        #endregion Pola klasy

        #region Singleton
        static IntegratorUslug _Instancja = null;

        /// <summary>
        /// Inicjuje Instancja at runtime.
        /// </summary>
        /// <param name="instancja">Instancja used to initialize Instancja. This
        /// value 'cannot' be null.</param>
        /// <exception cref="System.InvalidOperationException">If Instancja.Instance is
        /// already defined.</exception>
        public static void UstawInstancje(IntegratorUslug instancja)
        {
            // The existing-instance check runs before the argument check, so a second call throws
            // InvalidOperationException even when the argument is null.
            if (_Instancja != null)
            {
                throw new System.InvalidOperationException("IntegratorUslug.Instancja already created.");
            }
            Throw.If.ArgumentIsNull(instancja, "instancja");

            _Instancja = instancja;
        }

        /// <summary>
        /// Conditional("DEBUG") removes calls to this method from builds without the DEBUG symbol.
        /// When it does run, it uses up a request number through IdRequest.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        void LogujDebug()
        {
            StringBuilder log = new StringBuilder(String.Format("REQUEST[{0}]", IdRequest));

            // The cast to object gives both branches of the conditional one type, so a non-null
            // controller is printed through its ToString.
            log.Append(String.Format("[_KontrolerDAO[{0}]]", _KontrolerDAO == null ? "null" : (object)_KontrolerDAO));
            log.Append(String.Format("[ilość zainicjalizowanych kontrolerów usług[{0}]]", _KontroleryUslug.Count));
            log.Append("[zainicjalizowane kontrolery]:");
            foreach (string nazwaKontroleraUslug in _KontroleryUslug.Keys)
            {
                log.Append(String.Format("[{0}]", nazwaKontroleraUslug));
            }

            _Logger.Info(log);
        }

        /// <summary>
        /// Singleton
        /// </summary>
        public static IntegratorUslug DajInstancje()
        {
            // Throws instead of returning null when UstawInstancje has not run yet.
            Throw.If.IsNull(_Instancja, "IntegratorUslug.Instancja");

            return _Instancja;
        }
        #endregion Singleton

        /// <summary>
        /// Konstruktor obiektu IntegratorUslug.
        /// </summary>
        /// <param name="kontrolerDao">Kontroler obiektów w modułach.</param>
        /// <param name="kontrolery">Lista kontolerów modułu.</param>
        public IntegratorUslug(com.qualelix.System7.DAO.IKontrolerDAO kontrolerDao, params IKontrolerUslug[] kontrolery)
        {
            Throw.If.ArgumentIsNull(kontrolerDao, "kontrolerDao");


            _KontrolerDAO = kontrolerDao;

            // With no controllers passed, params gives an empty array and the dictionary stays
            // empty; a duplicate Nazwa makes Dictionary.Add throw ArgumentException and the
            // constructor fails.
            foreach (IKontrolerUslug ku in kontrolery)
            {
                _KontroleryUslug.Add(ku.Nazwa, ku);
            }
        }

        /// <summary>
        /// Shared by all instances; the three static Daj methods below only forward to it.
        /// </summary>
        static KontrolerAppRes _KontrolerAppRes = new KontrolerAppRes();

        public static System.Drawing.Bitmap DajLogoJakoBitmape()
        {
            return _KontrolerAppRes.DajLogoJakoBitmape();
        }

        public static System.Drawing.Icon DajLogoJakoIkone()
        {
            return _KontrolerAppRes.DajLogoJakoIkone();
        }

        public static string DajNazweAplikacji()
        {
            return _KontrolerAppRes.DajNazweAplikacji();
        }

        /// <summary>
        /// Ustala kontroler interfejsu użytkownika na podstawowy.
        /// </summary>
        /// <param name="_ui">Kontroler interfejsu użytkownika.</param>
        public void UstawDomyslnyKontrolerUI(IKontrolerUI _ui)
        {
            // UruchomFunkcje falls back to this controller when a caller passes null.
            _DomyslnyKontrolerUI = _ui;
        }

        /// <summary>
        /// Daje kontroler usług po podanej nazwie.
        /// </summary>
        /// <param name="_NazwaKontrolera">Nazwa kontrolera usług.</param>
        /// <returns>Kontroler usług.</returns>
        public IKontrolerUslug DajKontrolerUslug(string _NazwaKontrolera)
        {
            // The indexer throws KeyNotFoundException for a name that was not passed to the
            // constructor.
            return _KontroleryUslug[_NazwaKontrolera];
        }

        /// <summary>
        /// Daje listę wszystkich zdefiniowanych w IntegratorUsług kontrolerów usług.
        /// </summary>
        /// <returns>Lista kontrolerów usług.</returns>
        public ReadOnlyCollection<IKontrolerUslug> DajKontroleryUslug()
        {
            // The values are copied into a new list, so later changes to the dictionary do not
            // appear in the returned collection.
            return new ReadOnlyCollection<IKontrolerUslug>(new List<IKontrolerUslug>(_KontroleryUslug.Values));
        }

        /// <summary>
        /// Uruchamia funkcję.
        /// </summary>
        /// <param name="_NazwaFunkcji">Nazwa funkcji.</param>
        /// <param name="_KontrolerUI">Kontroler interfejsu użytkownika.</param>
        /// <param name="_kontekstFunkcji">Kontekst funkcji.</param>
        /// <returns>True jeżeli funkcja została poprawnie uruchomiona.</returns>
        public bool UruchomFunkcje(string _NazwaFunkcji, IKontrolerUI _KontrolerUI, out KontekstFunkcji _kontekstFunkcji)
        {
            // A function that is already running is not started again: its stored context is
            // returned and the passed UI controller only activates that context's interface.
            // Otherwise a new process context and function context are created and started. On
            // success the method returns true with the context in the out parameter.
            _kontekstFunkcji = null;
            try
            {
                if (_Funkcje.ContainsKey(_NazwaFunkcji))
                {
                    _kontekstFunkcji = _Funkcje[_NazwaFunkcji];
                    _KontrolerUI.UstawAktywnyInterfejs(_kontekstFunkcji.KontekstProcesu.KontekstUI,_kontekstFunkcji.KontekstProcesu);
                    return true;
                }

                // The fallback to the default UI controller applies only to new starts, not to the
                // already-running path above.
                if (_KontrolerUI == null)
                {
                    _KontrolerUI = _DomyslnyKontrolerUI;
                }
                // The parameter has the same name as the field, so this is needed to store it on
                // the instance.
                this._KontrolerUI = _KontrolerUI;

                KontekstProcesu kp = new KontekstProcesu(
                    _KontrolerDAO
                    , _AktualnaSesjaUzytkownika
                    , _NazwaFunkcji);

                KontekstFunkcji kf = new KontekstFunkcji(_NazwaFunkcji);
                // The context is registered and subscribed before Uruchom, so a status change
                // raised during the start already finds it in _Funkcje.
                _Funkcje[_NazwaFunkcji] = kf;
                kf.OnZmianaStatusu += new EventHandler(kf_OnZmianaStatusu);
                if (kf.Uruchom(kp))
                {
                    _kontekstFunkcji = kf;
                    return true;
                }
                // After a failed start the handler is detached and the entry removed, so a later
                // call with the same name starts from scratch.
                kf.OnZmianaStatusu -= new EventHandler(kf_OnZmianaStatusu);
                _Funkcje.Remove(_NazwaFunkcji);
                return false;
            }
            catch (Exception e)
            {
                // A new context whose start threw is not kept.
                if (_kontekstFunkcji == null) _Funkcje.Remove(_NazwaFunkcji);
                _Logger.Error(e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Creates a process context with an empty function name for the current session; any
        /// exception from the constructor is logged, the out value stays null and the result is
        /// false.
        /// </summary>
        public bool UtworzKontekstProcesu(out KontekstProcesu _kontekstProcesu)
        {
            _kontekstProcesu = null;
            KontekstProcesu kp = null;
            try
            {
                kp = new KontekstProcesu(_KontrolerDAO, AktualnaSesjaUzytkownika, "");
                _kontekstProcesu = kp;
                return true;
            }
            catch (Exception e)
            {
                _Logger.Error(e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Wyloguj aktualnego użytkownika.
        /// </summary>
        /// <returns>Czy wylogowano użytkownika.</returns>
        public bool WylogujUzytkownika()
        {
            // Only the session is dropped; the database names, the cached web connection string
            // and KP are kept.
            _AktualnaSesjaUzytkownika = null;
            return true;
        }

        /// <summary>
        /// Builds a SQL Server connection string from the credentials held by IntegratorSystemu
        /// plus the given server and database. It proves the string works by opening and closing a
        /// connection, and returns it only if that succeeds. The port is not put into the string
        /// and appears only in the error log.
        /// </summary>
        private static bool DajConnectionString(string _Nazwa, string _Serwer, int _Port, string _Baza, out string _zautentykowanyConnectionString)
        {
            string idRequest = IdRequest;

            _zautentykowanyConnectionString = string.Empty;

            SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder();

            csb.UserID = IntegratorSystemu.IntegratorSystemu.DB_UserID;
            csb.Password = IntegratorSystemu.IntegratorSystemu.DB_Password;
            csb.DataSource = _Serwer;
            csb.InitialCatalog = _Baza;
            // With pooling on, closing the test connection returns it to the pool, so the next
            // connection with the same string can reuse it.
            csb.Pooling = true;
            csb.ConnectTimeout = 15;
            // Lets more than one data reader be open on one connection at the same time.
            csb.MultipleActiveResultSets = true;

            if (_AplikacjaWEB)
            {
                // AppSettings returns null for a missing key, and concatenating null gives just
                // "NoweCR/".
                string domena = ConfigurationManager.AppSettings["DomenaAplikacji"];
                csb.ApplicationName = "NoweCR/" + domena;
            }
            else
            {
                csb.ApplicationName = "System7.System7App/" + _Nazwa;
            }

            SqlConnection testowePolaczenie = null;
            try
            {
                testowePolaczenie = new SqlConnection(csb.ConnectionString);
                testowePolaczenie.Open();
                testowePolaczenie.Close();
                _zautentykowanyConnectionString = csb.ConnectionString; ;
                return true;
            }
            catch (Exception exception)
            {
                // If Open itself throws, the connection is still Closed, so this branch runs only
                // when a failure happens after the connection opened.
                if (testowePolaczenie != null && testowePolaczenie.State != System.Data.ConnectionState.Closed)
                {
                    testowePolaczenie.Close();
                    testowePolaczenie = null;
                    _zautentykowanyConnectionString = string.Empty;
                }
                _Logger.Error(String.Format("Błąd ustawiania ConnectionString do bazy {0} na serwerze {1} (port: {2} nie jest używany!). Wyjątek: {3} -> {4}", csb.InitialCatalog, csb.DataSource, _Port, exception.Message, exception.StackTrace));
                return false;
            }
        }

        /// <summary>
        /// Replaced on every successful login; the setter lets callers swap in another context.
        /// </summary>
        public KontekstProcesu KP
        {
            get { return _KP; }
            set { _KP = value; }
        }

        /// <summary>
        /// Zaloguj użytkownika.
        /// </summary>
        /// <param name="login">Login użytkownika.</param>
        /// <param name="_Serwer">Nazwa serwera.</param>
        /// <param name="_Port">Port serwera.</param>
        /// <param name="_Baza">Nazwa bazy danych.</param>
        /// <returns>Czy zalogowano użytkownika.</returns>
        public bool ZalogujUzytkownika(string login, DateTime znacznikCzasu,
            string hasloJednorazowe, string serwer, int port, string baza)
        {

            // A login attempt first gets a connection string. The first time, it builds, tests and
            // configures the DAO. Later in web mode, it reuses the cached string. It then checks
            // the one-time password, logs the user in through the DAO, creates the session and
            // process context, and initialises the controllers. Every failure returns false,
            // except a DAO configuration error outside web mode, which is rethrown.
            _DB_Serwer = string.Empty;
            _DB_Baza = string.Empty;

            string idRequest = IdRequest;
            string connectionString = string.Empty;

            // Only the login, server, port and database are logged; neither password appears in
            // the line.
            string logString = String.Format("REQUEST[{0}] _Nazwa[{1}] _Serwer[{2}] _Port[{3}] _Baza[{4}]", idRequest, login, serwer, port, baza);
            _Logger.Info(logString);

            // Outside web mode the flag never becomes true, so every desktop login rebuilds and
            // tests the connection and reconfigures the DAO.
            if (!_CzySkonfigurowanoNHibernate)
            {
                if (!DajConnectionString(login, serwer, port, baza, out connectionString))
                {

                    _Logger.Error("Błąd autentykacji użytkownika.");
                    _CzySkonfigurowanoNHibernate = false;
                    _ConnectionStringDlaAplikacjiWeb = string.Empty;
                    return false;
                }

                try
                {
                    KontrolerDAO.Konfiguruj(connectionString);
                }
                catch (Exception)
                {
                    // Outside web mode the configuration exception reaches the caller unchanged;
                    // in web mode it is logged and turned into false.
                    if (AplikacjaWEB == false)
                    {
                        throw;
                    }
                    _Logger.Error("Błąd konfiguracji Kontrolera DAO");
                    _CzySkonfigurowanoNHibernate = false;
                    _ConnectionStringDlaAplikacjiWeb = string.Empty;
                    return false;
                }

            }
            else
            {
                // Once the web cache is set, the server, port and database arguments no longer
                // affect the connection, yet _DB_Serwer and _DB_Baza are still set from the
                // arguments on success.
                if (_ConnectionStringDlaAplikacjiWeb != string.Empty)
                {
                    connectionString = _ConnectionStringDlaAplikacjiWeb;
                }
                else
                {
                    _Logger.Error("Pusty ConnectionStringDlaAplikacjiWeb");
                    return false;
                }
            }

            try
            {
                IUzytkownik user = null;
                // The DAO session is disposed when this block ends, before the user session and
                // process context are created.
                using (com.qualelix.System7.DAO.ISesjaDAO sesja = _KontrolerDAO.DajSesjeDAO())
                {
                    string hasloDlaLoginu = KontrolerDAO.DajZaszyfrowaneHasloDlaLoginu(sesja, login);


                    string wyznaczoneHasloJednorazoweNaSerwerze;
                    // The server recomputes the one-time password from the login, the stored
                    // encrypted password and the client's timestamp. Only an exact string match
                    // lets the check continue. If the generation fails or the strings differ, for
                    // example because the client used another timestamp, user stays null and the
                    // attempt ends as a login error.
                    if (DostawcaKryptografiiS7.GenerujHasloJednorazowe(login,
                        hasloDlaLoginu,
                        znacznikCzasu, out wyznaczoneHasloJednorazoweNaSerwerze))
                    {
                        // hasło jednorazowe wygenerowane na serwerze musi być identyczne z otrzymanym od klienta,
                        // dopiero wtedy można przystąpić do dalszej weryfikacji


                        if (hasloJednorazowe == wyznaczoneHasloJednorazoweNaSerwerze)
                        {
                            // The DAO login receives the stored encrypted password, not the
                            // one-time password sent by the client.
                            user = _KontrolerDAO.ZalogujUzytkownika(sesja, login, hasloDlaLoginu, true);
                        }
                    }
                }

                if (user != null)
                {
                    if (_AplikacjaWEB)
                    {
                        _CzySkonfigurowanoNHibernate = true;
                        _ConnectionStringDlaAplikacjiWeb = connectionString;
                    }

                    _ParametryPolaczenia = connectionString;

                    _DB_Serwer = serwer;
                    _DB_Baza = baza;

                    // Each successful login replaces the previous session.
                    _AktualnaSesjaUzytkownika = new SesjaUzytkownika(user);

                    // The out argument is the _KP field itself. A failure sets KP to null but
                    // leaves the new session and database names in place.
                    if (UtworzKontekstProcesu(out _KP) == false)
                    {
                        _Logger.Error("Błąd tworzenia kontekstu procesu.");
                        return false;
                    }

                    // All controllers receive the same process context. If any Inicjuj throws, the
                    // catch below returns false, and the controllers before it stay initialised.
                    foreach (IKontrolerUslug item in _KontroleryUslug.Values)
                    {
                        item.Inicjuj(_KP);
                    }

                    // The request line from the start is logged again to mark a successful login.
                    _Logger.Info(logString);
                    return true;
                }
                else
                {
                    _Logger.Error("Błąd logowania użytkownika.");
                    return false;
                }
            }
            catch (Exception e)
            {
                _Logger.Error(e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Walks the controllers and their processes in enumeration order and returns the first
        /// process whose Nazwa equals the given name (ordinal, case-sensitive), or null when none
        /// matches.
        /// </summary>
        public IFunkcja DajFunkcje(string _nazwa, KontekstProcesu _kontekst)
        {
            foreach (IKontrolerUslug item in DajKontroleryUslug())
            {
                foreach (IFunkcja i in item.DajProcesy())
                {
                    if (_nazwa.Equals(i.Nazwa))
                    {
                        return i;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Acts only when the sender is a function context that reports completion. It finds the
        /// context's key by reference, removes it, detaches itself and releases the context with
        /// the acceptance flag. It then shows an error box if the release failed, logs if the
        /// function was accepted, or shows an information box if it was cancelled.
        /// </summary>
        void kf_OnZmianaStatusu(object sender, EventArgs e)
        {
            KontekstFunkcji kontekstFunkcji = sender as KontekstFunkcji;
            if ((kontekstFunkcji != null) && kontekstFunkcji.CzyFunkcjaZakonczona)
            {
                string nazwaFunkcji = "";
                // The handler has only the context object, so its name is found by comparing
                // references. If no entry matches, the name stays empty, and Remove on a missing
                // key returns false without throwing.
                foreach (string item in _Funkcje.Keys)
                {
                    if (_Funkcje[item] == kontekstFunkcji)
                    {
                        nazwaFunkcji = item;
                        break;
                    }
                }
                _Funkcje.Remove(nazwaFunkcji);
                kontekstFunkcji.OnZmianaStatusu -= new EventHandler(kf_OnZmianaStatusu);
                // The same acceptance value decides how Zwolnij releases the context and which
                // outcome is reported below.
                bool akceptacja = kontekstFunkcji.Funkcja.StanAkceptujacy;
                if (!kontekstFunkcji.Zwolnij(akceptacja))
                {
                    System.Windows.Forms.MessageBox.Show("Proces zakończony błędnie!", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }


                if (akceptacja)
                {
                    _Logger.Debug("Proces " + kontekstFunkcji.NazwaFunkcji + " zakończony w stanie akceptującym!");
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Proces zakończony w stanie anulowania!", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Forwards to the DAO controller; the caller supplies and owns the DAO session.
        /// </summary>
        public string DajZaszyfrowaneHasloDlaLoginu(com.qualelix.System7.DAO.ISesjaDAO sesja, string login)
        {
            return KontrolerDAO.DajZaszyfrowaneHasloDlaLoginu(sesja, login);
        }

        /// <summary>
        /// Daje login i hasło dla kodu kreskowego użytkownika.
        /// </summary>
        /// <param name="serwer">Serwer bazy danych.</param>
        /// <param name="baza">Baza danych.</param>
        /// <param name="kodKreskowy">Kod kreskowy użytkownika.</param>
        /// <param name="login">Login użytkownika.</param>
        /// <param name="haslo">Hasło użytkownika.</param>
        /// <param name="komunikatBledu">Komunikat błędu.</param>
        /// <returns>Czy znaleziono login i hasło dla kodu.</returns>
        public static bool DajLoginIHasloDlaKoduKreskowegoUzytkownika(string serwer, int port, string baza, string kodKreskowy, out string login, out string haslo, out string komunikatBledu)
        {
            string connectionString;

            // All out values start as null. Since login is still null when passed as the
            // application-name part, a desktop connection gets the bare "System7.System7App/"
            // name.
            login = haslo = komunikatBledu = null;

            try
            {
                // The result is not checked here. After a failed test the string is empty, so Open
                // below throws, and the catch reports the message.
                DajConnectionString(login, serwer, port, baza, out connectionString);

                using (var c = new SqlConnection(connectionString))
                {
                    c.Open();
                    using (var cmd = c.CreateCommand())
                    {
                        cmd.CommandText = "select login, haslo from Uzytkownik where kodKreskowy = @p1";
                        // The barcode travels as a typed NVarChar parameter, so its text never
                        // becomes part of the SQL statement.
                        var parametrKodKreskowy = new SqlParameter("@p1", System.Data.SqlDbType.NVarChar);
                        parametrKodKreskowy.Value = kodKreskowy;
                        cmd.Parameters.Add(parametrKodKreskowy);

                        using (var reader = cmd.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                // Only the first matching row is used. A NULL column makes the
                                // string cast throw, which ends in the catch below.
                                login = (string)reader["login"];
                                haslo = (string)reader["haslo"];

                                return true;
                            }

                            // Thrown inside the try so the catch turns it into komunikatBledu and
                            // a false result.
                            throw new Exception("Niepoprawny kod kreskowy: " + kodKreskowy);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                komunikatBledu = exception.Message;

                _Logger.Error(exception.ToString());
                return false;
            }
        }
    }
}
