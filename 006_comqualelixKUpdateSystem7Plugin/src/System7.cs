/*
 * Creates, updates, backs up and restores the product's SQL Server database, and wraps a few calls
 * to a remote API and an FTP server. Entry methods (OkreslBazeDanych, InstalacjaProsta,
 * PrzygotujBazeDanych, AktualizujBazeDanych) fill the singleton's shared fields
 * (_KonfiguracjaProduktu, LicencjaInfo, the logged-in user and password) before any worker reads
 * them. Creation and update either run in this process or start an external database wizard
 * executable with a quoted command line. The in-process path runs the SQL update scripts, sets up
 * the logged-in user, imports Excel data and then writes post-import settings. Worker methods take
 * their inputs from a progress form's SlownikDanych dictionary and report back through its
 * "rezultat" and "opisBledu" keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using log4net;
using com.qualelix.KUpdate.Plugin;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using com.qualelix.tools.MSSqlHelper.Definicje;
using com.qualelix.KUpdate.PasekPostepuSVN;
using Instalator;
using com.qualelix.tools.MSSqlHelper;
using System.Diagnostics;
using com.qualelix.System7.IntegratorUslug.Funkcje;
using S7DBBHelper;
using com.qualelix.tools;
using System.Net;
using System.Data.SqlClient;
using com.qualelix.System7.IntegratorSystemu;
using System.Data;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Globalization;
using com.qualelix.tools.Komunikaty;
using com.qualelix.System7.DostawcaDanychWeb;
using System.Threading.Tasks;
using com.qualelix.Api.Klient;

namespace com.qualelix.KUpdate.System7Plugin
{
    /// <summary>
    /// Singleton reached through Instancja. Its instance methods share the fields below, so the
    /// order of calls matters: an entry method must set the configuration and licence before the
    /// workers run, or they fail with a NullReferenceException. The static backup, restore, FTP and
    /// API helpers do not use the instance at all.
    /// </summary>
    public class System7 : IKonfiguratorProduktu
    {
        /// <summary>
        /// Non-sa database credentials. They are used for version and revision reads, for
        /// UsunBazeDanych and SprawdzCzyBazaIstnieje, and in place of sa whenever a worker handles
        /// a bazaCR database.
        /// </summary>
        private static readonly String _DB_UserID = IntegratorSystemu.DB_UserID;
        private static readonly String _DB_Password = IntegratorSystemu.DB_Password;

        public static readonly String AdresSerweraFTP = KlientApi.AdresSerweraFTP;
        public static readonly String LoginFTP = "kupdate";
        public static readonly String HasloFTP = "<FTP_PASSWORD>";
        /// <summary>
        /// Path segment placed between the server address and the file name when
        /// WyslijPlikNaSerwerFTP and UsunPlikNaSerwerzeFTP build their FTP URLs.
        /// </summary>
        public static readonly String FolderNaPaczkiNaSerwerzeFTP = "paczki";

        public static readonly String DomyslnaBazaSystem7 = "System7";
        public static readonly String DomyslnaInstancjaSerwera = "System7";

        private static ILog _Logger = LogManager.GetLogger(typeof(System7));

        /// <summary>
        /// Product configuration. It is loaded from the product folder by OkreslBazeDanych,
        /// InstalacjaProsta and AktualizujBazeDanych, and built by hand in PrzygotujBazeDanych. The
        /// workers read SnapshotGenerujDane, UstawUprawnieniaUzytkownikaAdmin and TypProduktu from
        /// it, so it must be set before TworzBazeDanychWWatku or AktualizujBazeDanychWWatku runs.
        /// </summary>
        internal KonfiguracjaProduktu _KonfiguracjaProduktu;
        /// <summary>
        /// True only while WykonajSkryptySQLPrzedImportemZXLS is running; its finally block resets
        /// it. While it is true, Instancja_OnNowyKomunikat rethrows any exception that arrives
        /// through the message distributor, so a failing script aborts the run instead of only
        /// being logged.
        /// </summary>
        private bool _WykonywanieSkryptowSQL = false;

        /// <summary>
        /// Created on the first read of Instancja and kept for the rest of the process.
        /// </summary>
        private static System7 _Instancja = null;
        /// <summary>
        /// The product folder and the user credentials passed to OkreslBazeDanych are kept here.
        /// ZapiszIdentyfikatorBazy later hashes _HasloZalogowanegoUzytkownika from this field
        /// rather than from a parameter.
        /// </summary>
        internal String _KatalogProduktu;
        internal String _ZalogowanyUzytkownik;
        internal String _HasloZalogowanegoUzytkownika;
        /// <summary>
        /// No code in this class assigns these three fields. OkreslBazeDanych reads them after the
        /// installer dialog, which receives this instance, returns; they hold whatever that dialog
        /// left in them.
        /// </summary>
        internal String _Serwer;
        internal String _Baza;
        internal String _FolderAplikacji;

        /// <summary>
        /// Revision read from ParametryBazy after OkreslBazeDanych succeeds. It is 0 when that read
        /// fails and is reset to 0 by PrzygotujBazeDanych.
        /// </summary>
        public long RewizjaProduktuWBazie
        {
            get { return _RewizjaProduktuWBazie; }
            set { _RewizjaProduktuWBazie = value; }
        }
        private long _RewizjaProduktuWBazie;
        /// <summary>
        /// Supplies TypBazyDanych, NumerBazyDanych, AdresSerweraCR and NumerZK to the create and
        /// update paths and to the wizard command lines. It must be assigned before TworzBazeDanych
        /// or either worker runs.
        /// </summary>
        internal LicencjaInfo LicencjaInfo;

        /// <summary>
        /// Callback signature: takes a server instance, a database name and a product id, and
        /// returns a bool plus a second Int64 id through an out parameter.
        /// </summary>
        public delegate bool SprawdzCzyBazaJestPodlaczonaDoInnegoProduktuDelegat(
            String instancjaSewera, String bazaDanych, Int64 idProduktu, out Int64 idInnegoProduktu);

        public SprawdzCzyBazaJestPodlaczonaDoInnegoProduktuDelegat SprawdzCzyBazaJestPodlaczonaDoInnegoProduktu;

        /// <summary>
        /// Only Instancja calls this private constructor, and only while _Instancja is null, so in
        /// single-threaded use the distributor subscriptions happen once. Instancja_OnNowyKomunikat
        /// answers and logs each message; PrzechwycKomunikatZDystrybutora keeps the latest one for
        /// error texts.
        /// </summary>
        private System7()
        {
            DystrybutorKomunikatow.Instancja.OnNowyKomunikat -= Instancja_OnNowyKomunikat;
            DystrybutorKomunikatow.Instancja.OnNowyKomunikat += Instancja_OnNowyKomunikat;
            DystrybutorKomunikatow.Instancja.OnNowyKomunikat += PrzechwycKomunikatZDystrybutora;
        }
        /// <summary>
        /// Lazily creates the single instance on the first read and returns the same object on
        /// every later read.
        /// </summary>
        public static System7 Instancja
        {
            get
            {
                if (_Instancja == null)
                {
                    _Instancja = new System7();
                }
                return _Instancja;
            }
        }
        /// <summary>
        /// Set by WykonajBackupBazyDanych to the sa password the user confirmed in its dialog, so
        /// later code can reuse it; nothing in this class reads it back.
        /// </summary>
        public static String HasloSaDlaBackupu
        {
            get;
            set;
        }
        /// <summary>
        /// Stores the caller's product folder, credentials and licence, loads the product
        /// configuration, then shows the installer dialog with this instance. On OK it returns the
        /// server, database and folder the dialog left in the fields, reads the stored revision,
        /// and returns true even when that read fails. On cancel it returns false with empty
        /// outputs. If the dialog reports a failed database update, it first opens the
        /// restore-from-backup flow for the same server and database.
        /// </summary>
        public bool OkreslBazeDanych(string katalogProduktu, string zalogowanyUzytkownik, string hasloZalogowanegoUzytkownika, LicencjaInfo licencjaInfo, out string serwer, out string baza, out string folderAplikacji)
        {
            LicencjaInfo = licencjaInfo;
            _KatalogProduktu = katalogProduktu;
            _ZalogowanyUzytkownik = zalogowanyUzytkownik;
            _HasloZalogowanegoUzytkownika = hasloZalogowanegoUzytkownika;
            _KonfiguracjaProduktu = KonfiguracjaProduktu.DajKonfiguracjeProduktu(katalogProduktu);

            // The outputs start empty so a cancelled dialog hands the caller "" rather than stale
            // values.
            serwer = baza = folderAplikacji = "";
            _RewizjaProduktuWBazie = 0;

            InstalatorBazyDanychS7Form instalatorBazyDanychS7Form = new InstalatorBazyDanychS7Form(this);

            int typProduktu;
            if (instalatorBazyDanychS7Form.ShowDialog() == DialogResult.OK)
            {
                serwer = _Serwer;
                baza = _Baza;
                folderAplikacji = _FolderAplikacji;
                // The helper writes straight into the field. If the types read differ from bigint
                // and int, the revision can already be assigned before the type cast throws and
                // the helper returns false, so resetting to 0 below keeps a half-read result out.
                if (!DajRewizjeITypProduktuZBazyDanych(
                    serwer, baza, out _RewizjaProduktuWBazie, out typProduktu))
                {
                    _RewizjaProduktuWBazie = 0;
                }
                return true;
            }
            else
            {
                // A failed update inside the dialog leads to a restore offer. The parameter window
                // is shown (true), so the user confirms the database and password before anything
                // is overwritten.
                if (instalatorBazyDanychS7Form.BladAktualizacjiBazy)
                {
                    String hasloSa = "<SA_PASSWORD>";
                    OdtworzBazeDanychZBackupu(_Serwer, _Baza, katalogProduktu, hasloSa, true);
                }
            }
            return false;
        }

        private void ObslugaSchematSnapshotaHandler(object obj, SnapshotHelper.SchematSnapshotaArgs args)
        {
        }

        /// <summary>
        /// Applies to every distributor message. Each question is answered Yes without asking the
        /// user, and each attached exception is logged. While SQL scripts run, the exception is
        /// also rethrown into the code that raised the message, which ends the script run and
        /// reaches the worker's catch block.
        /// </summary>
        void Instancja_OnNowyKomunikat(Komunikat komunikat)
        {
            if (komunikat is KomunikatPytanie)
            {
                KomunikatPytanie kp = (KomunikatPytanie)komunikat;
                kp.Odpowiedz = KomunikatPytanie.enOdpowiedz.Tak; // Domyślna odpowedź Tak
            }

            if (komunikat.Wyjatek != null)
            {
                _Logger.Error("Error: " + komunikat.Wyjatek);


                if (_WykonywanieSkryptowSQL)
                {
                    throw komunikat.Wyjatek;
                }
            }

        }

        /// <summary>
        /// Latest distributor message. The create and update workers clear it at the start, and it
        /// is cleared again before the scripts run, so DajKomunikatZDystrybutora adds only messages
        /// from the current attempt.
        /// </summary>
        private Komunikat _KomunikatZDystrybutora = null;

        /// <summary>
        /// Subscribed in the constructor. It overwrites the stored message each time, so only the
        /// most recent one survives.
        /// </summary>
        public void PrzechwycKomunikatZDystrybutora(Komunikat k)
        {
            _KomunikatZDystrybutora = k;
        }

        /// <summary>
        /// Installs a local SQL Server instance and prepares it. It refuses when the Windows user
        /// name equals the computer name, ignoring case. It prepares the installer in a progress
        /// dialog, unpacks it, writes an answer file with the sa password and instance name,
        /// installs in automatic mode, then configures the server over an sa connection. Every
        /// failure returns false; exceptions are logged.
        /// </summary>
        internal bool InstalujSQLSerwer(String serwer, String hasloSa)
        {
            try
            {
                if (Environment.UserName.Equals(SystemInformation.ComputerName, StringComparison.OrdinalIgnoreCase))
                {
                    MessageBox.Show(
                        Tlumacz.DajTekst(Teksty.S7_NazwaKomputeraMusiBycInnaNizNazwaKontaUzytkownika).Replace("{user}", Environment.UserName),
                            Tlumacz.DajTekst(Teksty.Uwaga),
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false; 
                }

                
                String instancja = serwer;
                String serwerKlient = Environment.MachineName + "\\" + serwer;
                // A plain name is treated as a local instance: "INST" gives instance "INST" and
                // client name "<machine>\INST". A name with a backslash is kept for the client,
                // and only the part after the first backslash is the instance: "HOST\INST" gives
                // "INST".
                if (serwer.IndexOf(@"\") >= 0)
                {
                    instancja = serwer.Substring(serwer.IndexOf(@"\") + 1);
                    serwerKlient = serwer;
                }

                // Installer files go to a fixed subfolder of the common application data folder.
                // The same folder is handed to the preparation thread and to each later installer
                // step.
                String katalogInstalacji = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\QUALELIX\ZentaRo";
                PasekPostepuForm postep = new PasekPostepuForm(Tlumacz.DajTekst(Teksty.S7_PrzygotowaniaInstalatoraSerweraSQL), true, false);
                postep.Size = new Size(400, 150);
                // These dictionary entries are the only way the thread method receives its inputs;
                // the method reads them by these exact keys.
                postep.SlownikDanych["katalogInstalacji"] = katalogInstalacji;
                postep.SlownikDanych["zalogowanyUzytkownik"] = _ZalogowanyUzytkownik;
                postep.SlownikDanych["hasloZalogowanegoUzytkownika"] = _HasloZalogowanegoUzytkownika;
                postep.SlownikDanych["kodSerweraCR"] = LicencjaInfo.AdresSerweraCR;
                postep.MetodaWykonywanaWWatku = SQLSerwer.InstalatorSQLSerwera.PrzygotujInstalatorSQLSerweraWWatku;
                // Blocks until the dialog closes. The unpack, answer-file and install steps that
                // follow run on this thread afterwards.
                postep.ShowDialog();
                SQLSerwer.InstalatorSQLSerwera.RozpakujInstalator(katalogInstalacji);
                SQLSerwer.InstalatorSQLSerwera.TworzPlikOdpowiedzi(katalogInstalacji, hasloSa, instancja);
                SQLSerwer.InstalatorSQLSerwera.Instaluj(katalogInstalacji, TrybInstalacjiTyp.TrybAutomatyczny, hasloSa);

                // Configuration connects as sa to the client-side name, for example
                // "<machine>\INST", not to the bare instance name.
                ParametryPolaczenia polaczenie = new ParametryPolaczenia(serwerKlient, "sa", hasloSa);
                if (!S7DBBFasada.SkonfigurujSerwer(polaczenie))
                {
                    MessageBox.Show(Tlumacz.DajTekst(Teksty.S7_NieMoznaSkonfigurowacSerweraSQL).Replace("{server}", serwerKlient), Tlumacz.DajTekst(Teksty.Uwaga), MessageBoxButtons.OK);
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                _Logger.Error(e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Loads the configuration, optionally installs a SQL Server instance first, and returns
        /// false at once if that install fails. Otherwise it hands over to TworzBazeDanych, which
        /// builds its command line from LicencjaInfo, so the licence must already be set.
        /// </summary>
        internal bool InstalacjaProsta(String katalogProduktu, String zalogowanyUzytkownik, String hasloZalogowanegoUzytkownika,
            String hasloSa, bool instalujInstancjeSerwera, String serwer, String baza, ref String opisBledu)
        {
            this._KonfiguracjaProduktu = KonfiguracjaProduktu.DajKonfiguracjeProduktu(katalogProduktu);
            if (instalujInstancjeSerwera)
            {
                if (!InstalujSQLSerwer(serwer, hasloSa)) { return false; }
            }

            return TworzBazeDanych(katalogProduktu, serwer, baza,
                hasloSa, zalogowanyUzytkownik, hasloZalogowanegoUzytkownika, ref opisBledu);
        }

        /// <summary>
        /// Escapes text for a T-SQL string literal by doubling single quotes: "O'Neil" becomes
        /// "O''Neil". Null stays null, and String.Format prints null as nothing, so a null login
        /// produces login = ''.
        /// </summary>
        private static String DajTekstSQL(String wartosc)
        {
            return wartosc == null ? null : wartosc.Replace("'", "''");
        }

        /// <summary>
        /// Quotes one command-line argument using Windows escaping rules. Backslashes before a
        /// quote are doubled and the quote is escaped: a\"b becomes "a\\\"b". Trailing backslashes
        /// are doubled so they cannot escape the closing quote: C:\x y\ becomes "C:\x y\\". Null or
        /// empty input comes back unchanged, so its switch is written with nothing after it.
        /// </summary>
        private static String CytujArgument(String wartosc)
        {
            if (String.IsNullOrEmpty(wartosc))
            {
                return wartosc;
            }
            String tekst = Regex.Replace(wartosc, @"(\\*)""", @"$1$1\""");
            tekst = Regex.Replace(tekst, @"(\\+)$", @"$1$1");
            return "\"" + tekst + "\"";
        }

        /// <summary>
        /// Makes sure the logged-in login has a Uzytkownik row with a SHA1 password hash. If the
        /// row is missing, a contact is chosen or created and the user is inserted. If it exists,
        /// the hash is updated unless bazaCR. Finally the type-specific pre-import scripts of
        /// TypBazyDanych run for that contact. WykonajSkryptySQLPoImporcieZXLS relies on this row
        /// existing.
        /// </summary>
        private void WykonajSkryptySQLPrzedImportemZXLS2(KontekstBazy kbz, String zalogowanyUzytkownik, String hasloZalogowanegoUzytkownika,
            String typBazy, String numerBazy, Boolean ustawUprawnieniaUzytkownikaAdmin, Boolean nowaBaza,
            String kodSerweraCR, Boolean zapisujIdentyfikatorBazy, Boolean zapisujKodSerweraCR, 
            String numerZK, Boolean bazaCR)
        {
            long uidKontaktu = -1;
            DataSet ds = null;
            String hasloSHA1;
            DostawcaKryptografiiS7.DajSkrotSHA1(hasloZalogowanegoUzytkownika, out hasloSHA1);
            // The query returns uidKontaktu first and uid second; the index-based reads in the
            // else branch depend on that order.
            String sql = String.Format("select uidKontaktu, uid from dbo.Uzytkownik where login = '{0}'", DajTekstSQL(zalogowanyUzytkownik));
            if (!SkryptHelper.WykonajSkrypt(
                kbz,
                sql,
                SkryptHelper.enTypWyniku.DataSet,
                out ds))
            {
                throw new Exception("Cannot execute SQL: " + sql);
            }
            Int64 uidZK;
            //FI-28725 - Wczesniej tu nie bylo tego warunku tlyko sie tworzyl nowy uzykownik i trzeba bylo zedytowac w bazie te Admin dane---
            if (ds.Tables[0].Rows.Count == 0)
            {
                // A typBazy that parses to 0 first tries to reuse a ZK contact that has no user. A
                // non-numeric typBazy throws FormatException here for a new login, before the
                // wrapped parse further down is reached.
                bool typBazyInt = int.Parse(typBazy.ToString()) == 0;
                if (typBazyInt && DajUidKontaktuDlaZKBezUzytkownika(kbz, TypBazyDanych.NumerZakladuKompletacjiKOM, out uidZK))
                {
                    uidKontaktu = uidZK;
                }
                else
                {
                    // No reusable contact was found, so a new Kontakt row is created that carries
                    // the login as its name.
                    sql = String.Format("insert into dbo.kontakt(nazwa) values('{0}')", DajTekstSQL(zalogowanyUzytkownik));
                    if (!SkryptHelper.WykonajSkrypt(
                        kbz,
                        sql,
                        SkryptHelper.enTypWyniku.Bez,
                        out ds))
                    {
                        throw new Exception("Cannot execute SQL: " + sql);
                    }
                    // Ordering by uid descending picks the highest uid with that name, which is
                    // the row just inserted when uids grow with each insert, even if older
                    // contacts share the name.
                    sql = String.Format("select uid from dbo.Kontakt where nazwa = '{0}' order by uid desc", DajTekstSQL(zalogowanyUzytkownik));
                    if (!SkryptHelper.WykonajSkrypt(
                        kbz,
                        sql,
                        SkryptHelper.enTypWyniku.DataSet,
                        out ds))
                    {
                        throw new Exception("Cannot execute SQL: " + sql);
                    }
                    uidKontaktu = (long)ds.Tables[0].Rows[0][0];
                }

                // The user row links the login to the chosen contact and stores the SHA1 hash
                // computed at the start.
                sql = String.Format("insert into dbo.uzytkownik(login, uidKontaktu, haslo) values('{0}', {1}, '{2}')",
                    DajTekstSQL(zalogowanyUzytkownik), uidKontaktu, hasloSHA1);
                if (!SkryptHelper.WykonajSkrypt(
                    kbz,
                    sql,
                    SkryptHelper.enTypWyniku.Bez,
                    out ds))
                {
                    // The hash is replaced by XXX in the message. The empty check is needed
                    // because String.Replace throws on an empty search string.
                    throw new Exception("Cannot execute SQL: " + (String.IsNullOrEmpty(hasloSHA1) ? sql : sql.Replace(hasloSHA1, "XXX")));
                }

                sql = String.Format("select uid from dbo.Uzytkownik where login = '{0}'", DajTekstSQL(zalogowanyUzytkownik));
                if (!SkryptHelper.WykonajSkrypt(
                    kbz,
                    sql,
                    SkryptHelper.enTypWyniku.DataSet,
                    out ds))
                {
                    throw new Exception("Cannot execute SQL: " + sql);
                }
                long uidUzytkownika = (long)ds.Tables[0].Rows[0][0];

            }
            else
            {
                // Existing login: column 0 is uidKontaktu and column 1 is uid, matching the first
                // select.
                uidKontaktu = (long)ds.Tables[0].Rows[0][0];
                long uidUzytkownika = (long)ds.Tables[0].Rows[0][1];

                if (!bazaCR) //nie aktualizuj hasla dla bazy CR (numer wykonawcy=0001)
                {
                    sql = String.Format("update dbo.uzytkownik set haslo = '{0}' where login = '{1}'", hasloSHA1, DajTekstSQL(zalogowanyUzytkownik));
                    if (!SkryptHelper.WykonajSkrypt(
                        kbz,
                        sql,
                        SkryptHelper.enTypWyniku.Bez,
                        out ds))
                    {
                        throw new Exception("Cannot execute SQL: " + (String.IsNullOrEmpty(hasloSHA1) ? sql : sql.Replace(hasloSHA1, "XXX")));
                    }
                }
            }

            TypBazyDanych tbd = new TypBazyDanych();
            TypBazyDanychEnum tbeTypBazy;
            try
            {
                // typBazy is a numeric string cast straight to the enum, so "2" becomes
                // (TypBazyDanychEnum)2. Failure is rethrown as InvalidArgumentException with the
                // original as inner exception.
                tbeTypBazy = (TypBazyDanychEnum)int.Parse(typBazy.ToString());
            }
            catch (Exception ex)
            {
                throw new Microsoft.SqlServer.Management.Common.InvalidArgumentException("Niepoprawny typ bazy danych", ex);
            }
            // nowaBaza is passed on so the type-specific scripts can tell a fresh database from an
            // update.
            tbd.WykonajSkryptySQLPrzedImportemZXLS(kbz, uidKontaktu, tbeTypBazy, numerBazy, nowaBaza);

        }
        /// <summary>
        /// Runs after the Excel import. It reads the user and contact uids, runs the type-specific
        /// post-import scripts, sets a language on the user's contact and on Admin's, and grants
        /// Admin its permissions. For WA it copies template permissions to the user. It then writes
        /// revision and product type, plus the date and trybPracyTB where those columns exist. For
        /// a new database it resets BazaZainicjowana and optionally stores the database id and CR
        /// server code.
        /// </summary>
        private void WykonajSkryptySQLPoImporcieZXLS(KontekstBazy kbz, String zalogowanyUzytkownik, String hasloZalogowanegoUzytkownika,
            String typBazy, String numerBazy, Boolean ustawUprawnieniaUzytkownikaAdmin, Boolean nowaBaza,
            String kodSerweraCR, Boolean zapisujIdentyfikatorBazy, Boolean zapisujKodSerweraCR, String numerZK,
            String katalogDB, int? identyfikatorBazyDanychNaSerwerzeCR, long rewizja, DateTime dataRewizji)
        {
            DataSet ds = null;
            String sql = String.Format("select uid, uidKontaktu from dbo.Uzytkownik where login = '{0}'", DajTekstSQL(zalogowanyUzytkownik));
            if (!SkryptHelper.WykonajSkrypt(
                kbz,
                sql,
                SkryptHelper.enTypWyniku.DataSet,
                out ds))
            {
                throw new Exception("Cannot execute SQL: " + sql);
            }
            // Rows[0] throws IndexOutOfRangeException if the login has no row, so
            // WykonajSkryptySQLPrzedImportemZXLS2 must have run on this database first.
            long uidUzytkownika = (long)ds.Tables[0].Rows[0]["uid"];
            long uidKontaktu = (long)ds.Tables[0].Rows[0]["uidKontaktu"];

            TypBazyDanych tbd = new TypBazyDanych();
            TypBazyDanychEnum tbe = (TypBazyDanychEnum)int.Parse(typBazy.ToString());
            tbd.WykonajSkryptySQLPoImporcieZXLS(kbz, uidKontaktu, tbe, numerBazy, nowaBaza);
            // The logged-in user's contact gets a language first; Admin's contact follows only if
            // an Admin login exists.
            UstawJezykWKontakcie(kbz, uidKontaktu);
            sql = "select uidKontaktu from dbo.Uzytkownik where login = 'Admin'";
            if (!SkryptHelper.WykonajSkrypt(
                kbz,
                sql,
                SkryptHelper.enTypWyniku.DataSet,
                out ds))
            {
                throw new Exception("Cannot execute SQL: " + sql);
            }
            if (ds.Tables[0].Rows.Count > 0)
            {
                long uidKontaktuUzytkownikaAdmin = (long)ds.Tables[0].Rows[0]["uidKontaktu"];
                UstawJezykWKontakcie(kbz, uidKontaktuUzytkownikaAdmin);
            }
            // nowaBaza decides whether Admin's permissions are rebuilt from scratch or only filled
            // when empty.
            UstawUprawnieniaUzytkownikaAdmin(kbz, nowaBaza);

            switch (tbe)
            {
                // Only a WA database gets the template permissions keyed by
                // TypBazyDanych.NumerZakladuKompletacjiKOM; every other type leaves the user's
                // permissions unchanged here.
                case TypBazyDanychEnum.WA:
                    UstawUprawnieniaUzytkownika(kbz, uidUzytkownika, TypBazyDanych.NumerZakladuKompletacjiKOM);
                    break;
                default:
                    break;
            }
            sql = "select DataWersjiProduktu from dbo.ParametryBazy";
            // A failed select is read as "this schema has no DataWersjiProduktu column". The
            // result set is discarded, so older schemas get only revision and product type
            // written.
            Boolean dataWersjiIstnieje = SkryptHelper.WykonajSkrypt(
                kbz,
                sql,
                SkryptHelper.enTypWyniku.DataSet,
                out ds);
            // The update has no where clause, so every row of ParametryBazy gets the revision and
            // the numeric product type from the configuration.
            sql = String.Format("update dbo.ParametryBazy set RewizjaProduktu = {0}, TypProduktu = {1}",
                rewizja,
                (int)_KonfiguracjaProduktu.TypProduktu);
            if (dataWersjiIstnieje)
            {
                Directory.GetParent(katalogDB);
                // Appends the date as an eight-digit yyyyMMdd string. Year, month and day are
                // zero-padded to 4, 2 and 2 digits, so month 3 becomes "03".
                sql = String.Format("{0}, DataWersjiProduktu = '{1:0000}{2:00}{3:00}'",
                    sql,
                    dataRewizji.Year,
                    dataRewizji.Month,
                    dataRewizji.Day);
            }

            if (!SkryptHelper.WykonajSkrypt(
                kbz,
                sql,
                SkryptHelper.enTypWyniku.Bez,
                out ds))
            {
                throw new Exception("Cannot execute SQL: " + sql);
            }

            sql = "select trybPracyTB from dbo.ParametryBazy";
            // Same probe as above: trybPracyTB is written only if selecting it succeeds.
            Boolean isTrybPracyTBVersion = SkryptHelper.WykonajSkrypt(
                kbz,
                sql,
                SkryptHelper.enTypWyniku.DataSet,
                out ds);
            if (isTrybPracyTBVersion)
            {
                // A tb.dat file in katalogDB sets trybPracyTB to 1; its absence sets it to 0.
                String pathToTb = Path.Combine(katalogDB, "tb.dat");
                Boolean isTrybPracyTB = File.Exists(pathToTb);
                sql = String.Format("update dbo.ParametryBazy set trybPracyTB = {0}",
                    isTrybPracyTB == true ? 1 : 0);

                if (!SkryptHelper.WykonajSkrypt(
                    kbz,
                    sql,
                    SkryptHelper.enTypWyniku.Bez,
                    out ds))
                {
                    throw new Exception("Cannot execute SQL: " + sql);
                }
            }

            // Only a freshly created database has BazaZainicjowana set back to 0; an update leaves
            // the flag as it is.
            if (nowaBaza)
            {
                WyzerujZnacznikBazaZainicjowanaWParametrachBazy(kbz);
            }

            // Both writes below are false for bazaCR, because PrzygotujBazeDanych derives these
            // flags from the database type.
            if (zapisujIdentyfikatorBazy)
            {
                ZapiszIdentyfikatorBazy(kbz, nowaBaza, zalogowanyUzytkownik, identyfikatorBazyDanychNaSerwerzeCR);
            }

            if (zapisujKodSerweraCR)
            {
                ZapiszKodSerweraCR(kbz, nowaBaza, zalogowanyUzytkownik, kodSerweraCR);
            }
        }

        private void WyzerujZnacznikBazaZainicjowanaWParametrachBazy(KontekstBazy kbz)
        {
            DataSet ds = null;
            string sql = "update dbo.parametryBazy set BazaZainicjowana = 0";
            if (!SkryptHelper.WykonajSkrypt(
                kbz,
                sql,
                SkryptHelper.enTypWyniku.Bez,
                out ds))
            {
                throw new Exception("Cannot execute SQL: " + sql);
            }
        }

        /// <summary>
        /// Sets a language only when the contact's uidJezyka is NULL; an existing choice is kept.
        /// The code comes from ParametryBazy.Jezyk or, if that is NULL, from the current culture:
        /// "pl" gives "PL" and any other language gives "EN". The code is then looked up in
        /// dbo.Jezyk. A missing language code throws a localized error, and a missing contact row
        /// throws IndexOutOfRangeException at Rows[0].
        /// </summary>
        private void UstawJezykWKontakcie(KontekstBazy kbz, long uidKontaktu)
        {
            DataSet ds = null;
            string sql = string.Format("select uidJezyka from dbo.Kontakt where uid = {0}",
                uidKontaktu);
            if (!SkryptHelper.WykonajSkrypt(
                kbz,
                sql,
                SkryptHelper.enTypWyniku.DataSet,
                out ds))
            {
                throw new Exception("Cannot execute SQL: " + sql);
            }
            Boolean czyUstawiacJezyk = ds.Tables[0].Rows[0][0] == DBNull.Value;
            if (czyUstawiacJezyk)
            {
                sql = "select Jezyk from dbo.parametryBazy";
                if (!SkryptHelper.WykonajSkrypt(
                    kbz,
                    sql,
                    SkryptHelper.enTypWyniku.DataSet,
                    out ds))
                {
                    throw new Exception("Cannot execute SQL: " + sql);
                }
                String kodJezyka;
                if (ds.Tables[0].Rows[0][0] != DBNull.Value)
                {
                    kodJezyka = (String)ds.Tables[0].Rows[0][0];
                }
                else
                {
                    // Example: with a de-DE culture and no language in ParametryBazy, the code is
                    // "EN".
                    kodJezyka = CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "pl" ? "PL" : "EN";
                }
                sql = String.Format("select uid from dbo.Jezyk where kod = '{0}'",
                    DajTekstSQL(kodJezyka));
                if (!SkryptHelper.WykonajSkrypt(
                    kbz,
                    sql,
                    SkryptHelper.enTypWyniku.DataSet,
                    out ds))
                {
                    throw new Exception("Cannot execute SQL: " + sql);
                }
                if (ds.Tables[0].Rows.Count > 0)
                {
                    Int64 uidJezyka = (long)ds.Tables[0].Rows[0][0];
                    sql = String.Format("update dbo.Kontakt set uidJezyka = {0} where uid = {1}",
                        uidJezyka,
                        uidKontaktu);
                    if (!SkryptHelper.WykonajSkrypt(
                        kbz,
                        sql,
                        SkryptHelper.enTypWyniku.Bez,
                        out ds))
                    {
                        throw new Exception("Cannot execute SQL: " + sql);
                    }
                }
                else
                {
                    throw new Exception(Tlumacz.DajTekst(Teksty.S7_BrakJezykaOKodzie).Replace("{code}", kodJezyka));
                }
            }
        }
        /// <summary>
        /// Does nothing if there is no Admin login. For a new database, Admin's permission rows are
        /// deleted and one row per Uprawnienie entry is inserted with null Parametry. For an
        /// existing database the grant happens only if Admin has no permissions at all, so
        /// hand-tuned rights survive updates.
        /// </summary>
        private void UstawUprawnieniaUzytkownikaAdmin(KontekstBazy kbz, Boolean nowaBaza)
        {
            DataSet ds;
            String sql = "select uid from dbo.Uzytkownik where login = 'Admin'";
            if (!SkryptHelper.WykonajSkrypt(
                kbz,
                sql,
                SkryptHelper.enTypWyniku.DataSet,
                out ds))
            {
                throw new InvalidOperationException("Cannot execute SQL: " + sql);
            }
            if (ds.Tables[0].Rows.Count > 0)
            {
                long uidAdmina = (long)ds.Tables[0].Rows[0][0];

                if (nowaBaza)
                {
                    sql = String.Format("delete from UprawnienieUzytkownika where uidUzytkownika = {0}", uidAdmina);
                    if (!SkryptHelper.WykonajSkrypt(
                        kbz,
                        sql,
                        SkryptHelper.enTypWyniku.Bez,
                        out ds))
                    {
                        throw new InvalidOperationException("Cannot execute SQL: " + sql);
                    }
                }
                else
                {
                    sql = String.Format("select count(*) from UprawnienieUzytkownika where UidUzytkownika = {0}", uidAdmina);
                    if (!SkryptHelper.WykonajSkrypt(
                        kbz,
                        sql,
                        SkryptHelper.enTypWyniku.DataSet,
                        out ds))
                    {
                        throw new InvalidOperationException("Cannot execute SQL: " + sql);
                    }
                    // count(*) returns an SQL int, so the value is unboxed as int, not long; a
                    // long cast would throw InvalidCastException.
                    Boolean uprawnieniaIstnieja = (int)ds.Tables[0].Rows[0][0] > 0;

                    if (uprawnieniaIstnieja)
                    {
                        return;
                    }
                }
                // Inserts every permission that exists in Uprawnienie at this moment, so
                // permissions added by later scripts need another run to reach Admin.
                sql = String.Format(@"insert into UprawnienieUzytkownika (UidUzytkownika, UidUprawnienia, Parametry) 
                    select {0}, Uid, null from Uprawnienie", uidAdmina);
                if (!SkryptHelper.WykonajSkrypt(
                    kbz,
                    sql,
                    SkryptHelper.enTypWyniku.Bez,
                    out ds))
                {
                    throw new InvalidOperationException("Cannot execute SQL: " + sql);
                }
            }
        }

        /// <summary>
        /// Replaces the user's permissions with those of the template whose nazwaRoli and klasaRoli
        /// both equal the given number. A null or empty number, or no matching template, leaves the
        /// permissions untouched. The delete runs only after a template has been found, so the user
        /// is never left with no rows for lack of a template.
        /// </summary>
        private void UstawUprawnieniaUzytkownika(KontekstBazy kbz, long uidUzytkownika, String numerZakladuKompletacji)
        {
            if (!String.IsNullOrEmpty(numerZakladuKompletacji))
            {
                String sql;
                DataSet ds;
                sql = String.Format(
                    "select uid from szablonUprawnien where nazwaRoli = '{0}' and klasaRoli = '{0}'",
                    DajTekstSQL(numerZakladuKompletacji));
                if (!SkryptHelper.WykonajSkrypt(
                    kbz,
                    sql,
                    SkryptHelper.enTypWyniku.DataSet,
                    out ds))
                {
                    throw new InvalidOperationException("Cannot execute SQL: " + sql);
                }
                if (ds.Tables[0].Rows.Count > 0)
                {
                    long uidSzablonu = (long)ds.Tables[0].Rows[0][0];
                    sql = String.Format(
                        "delete from UprawnienieUzytkownika where uidUzytkownika = {0}",
                        uidUzytkownika);
                    if (!SkryptHelper.WykonajSkrypt(
                        kbz,
                        sql,
                        SkryptHelper.enTypWyniku.Bez,
                        out ds))
                    {
                        throw new InvalidOperationException("Cannot execute SQL: " + sql);
                    }
                    sql = String.Format(@"insert into UprawnienieUzytkownika (UidUzytkownika, UidUprawnienia, 
                        Parametry) select {0}, UidUprawnienia, Parametry from UprawnienieWSzablonie 
                        where uidSzablonu = {1}", uidUzytkownika, uidSzablonu);
                    if (!SkryptHelper.WykonajSkrypt(
                        kbz,
                        sql,
                        SkryptHelper.enTypWyniku.Bez,
                        out ds))
                    {
                        throw new InvalidOperationException("Cannot execute SQL: " + sql);
                    }
                }
            }
        }

        /// <summary>
        /// The left join with the u.uid is null filter keeps only ZakladKompletacji rows whose
        /// contact has no user. It returns true only when exactly one row matches. With zero or
        /// several matches it returns false and leaves the out value at Int64.MinValue, and the
        /// caller then creates a new contact.
        /// </summary>
        private Boolean DajUidKontaktuDlaZKBezUzytkownika(KontekstBazy kbz, String numerBazy, out long uidKontaktuZK)
        {
            uidKontaktuZK = Int64.MinValue;
            DataSet ds = null;
            String sql = String.Format(@"select zk.uidKontaktu from dbo.ZakladKompletacji zk left join uzytkownik u
            on zk.uidKontaktu = u.uidKontaktu
            where NumerZakladuKompletacji = '{0}' and u.uid is null", DajTekstSQL(numerBazy));
            if (!SkryptHelper.WykonajSkrypt(
                kbz,
                sql,
                SkryptHelper.enTypWyniku.DataSet,
                out ds))
            {
                throw new Exception("Cannot execute SQL: " + sql);
            }
            if (ds.Tables[0].Rows.Count == 1)
            {
                uidKontaktuZK = (Int64)ds.Tables[0].Rows[0][0];
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Acts only for a new database. It uses the id supplied by the caller or, when that is
        /// null, requests one from the web service. The request is authorized by a one-time
        /// password built from the login, the SHA1 of _HasloZalogowanegoUzytkownika and the current
        /// UTC time. Three message strings from the service fill the error template on failure. The
        /// id is then written to every ParametryBazy row.
        /// </summary>
        private void ZapiszIdentyfikatorBazy(KontekstBazy kbz, Boolean nowaBaza, string zalogowanyUzytkownik, int? identyfikatorBazyDanychNaSerwerzeCR)
        {
            if (nowaBaza)
            {
                long identyfikatorBazy;
                if (identyfikatorBazyDanychNaSerwerzeCR != null)
                {
                    identyfikatorBazy = identyfikatorBazyDanychNaSerwerzeCR.Value;
                }
                else
                {
                    WebService w = new WebService();
                    // The service address comes from the DostawcaDanychWeb instance, which
                    // PrzygotujBazeDanych sets up with TworzInstancje before any worker runs.
                    w.Url = DostawcaDanychWeb.DajAdresWebSerwisu(DostawcaDanychWeb.DajInstancje().AdresSerweraCR);
                    string hasloJednorazowe;
                    string hasloSHA1;
                    string m1 = string.Empty, m2 = string.Empty, m3 = String.Empty;
                    DateTime czas = DateTime.UtcNow;
                    DostawcaKryptografiiS7.DajSkrotSHA1(_HasloZalogowanegoUzytkownika, out hasloSHA1);
                    // The same UTC time goes into the one-time password and into the service call,
                    // so both sides compute it from one moment.
                    if (!DostawcaKryptografiiS7.GenerujHasloJednorazowe(zalogowanyUzytkownik, hasloSHA1, czas, out hasloJednorazowe))
                    {
                        throw new Exception(Tlumacz.DajTekst(Teksty.NieMoznaWygenerowacHaslaJednorazowego));
                    }
                    if (!w.DajIdentyfikatorBazy(zalogowanyUzytkownik, czas, hasloJednorazowe,
                        ref m1, ref m2, ref m3, out identyfikatorBazy))
                    {
                        string staryKomunikat = Tlumacz.DajTekst(Teksty.S7_NieMoznaPobracIdentyfikatoraBazy);
                        throw new Exception(staryKomunikat.Replace("{msg1}", m1).Replace("{msg2}", m2).Replace("{msg3}", m3));
                    }
                }

                DataSet ds;
                String sql = String.Format("update dbo.parametryBazy set IdentyfikatorBazy = {0}",
                    identyfikatorBazy);
                if (!SkryptHelper.WykonajSkrypt(
                    kbz,
                    sql,
                    SkryptHelper.enTypWyniku.Bez,
                    out ds))
                {
                    throw new Exception("Cannot execute SQL: " + sql);
                }
            }
        }

        /// <summary>
        /// Writes the CR server code to every ParametryBazy row. A null code is stored as an empty
        /// string because of DajTekstSQL and String.Format.
        /// </summary>
        private void ZapiszKodSerweraCR(KontekstBazy kbz, Boolean nowaBaza, string zalogowanyUzytkownik, string kodSerweraCR)
        {
            DataSet ds = null;
            String sql = String.Format("update dbo.parametryBazy set kodSerweraCR = '{0}'", DajTekstSQL(kodSerweraCR));
            if (!SkryptHelper.WykonajSkrypt(
                kbz,
                sql,
                SkryptHelper.enTypWyniku.Bez,
                out ds))
            {
                throw new Exception("Cannot execute SQL: " + sql);
            }
        }

        /// <summary>
        /// Creates a database from scratch on a worker. It prepares the server, creates the
        /// database and its context, unzips and imports the snapshot, runs the SQL update scripts
        /// and Admin setup, sets up the user, imports the Excel files and runs the post-import
        /// scripts with the revision of katalogDB. Every failure goes to one catch, which drops the
        /// database only if this run created it, builds an error text and sets rezultat false.
        /// Success sets rezultat true.
        /// </summary>
        private void TworzBazeDanychWWatku(PasekPostepuForm ppf)
        {
            String katalogDB = (String)ppf.SlownikDanych["katalogDB"];
            String serwer = (String)ppf.SlownikDanych["serwer"];
            String baza = (String)ppf.SlownikDanych["baza"];
            String hasloSa = (String)ppf.SlownikDanych["hasloSa"];
            String zalogowanyUzytkownik = (String)ppf.SlownikDanych["zalogowanyUzytkownik"];
            String hasloZalogowanegoUzytkownika = (String)ppf.SlownikDanych["hasloZalogowanegoUzytkownika"];
            bool zapisujIdentyfikatorBazy = (bool)ppf.SlownikDanych["zapisujIdentyfikatorBazy"];
            bool zapisujKodSerweraCR = (bool)ppf.SlownikDanych["zapisujKodSerweraCR"];
            bool bazaCR = (bool)ppf.SlownikDanych["bazaCR"];
            bool pokazujOknaKomunikatow = (bool)ppf.SlownikDanych["pokazujOknaKomunikatow"];
            // This value is passed as the login argument of ParametryPolaczenia, not as a
            // password; it starts as "sa".
            var hasloSpecjalneDoTworzacejSieBazy = "sa";
            // The cast to int? accepts a stored null. A missing key throws before the try, so
            // PrzygotujBazeDanych must always set it, and it does.
            int? identyfikatorBazyDanychNaSerwerzeCR = (int?)ppf.SlownikDanych["identyfikatorBazyDanychNaSerwerzeCR"];
            // Optional flags: a missing key or a non-bool value means false, so older callers that
            // never set them still work.
            var importDIAGRAMY =
                ppf.SlownikDanych.ContainsKey("info") && ppf.SlownikDanych["info"] is bool && (bool)ppf.SlownikDanych["info"];
            var importMultithread =
                ppf.SlownikDanych.ContainsKey("wielowatkowo") && ppf.SlownikDanych["wielowatkowo"] is bool && (bool)ppf.SlownikDanych["wielowatkowo"];
            // Both login and password switch to the DB_User pair, and everything below, including
            // the drop after a failure, uses them.
            if (bazaCR)//dla bazy CR (np instalacja CRM-a lub CRMZK) uzywamy innego loginu do bazy
            {
                hasloSpecjalneDoTworzacejSieBazy = _DB_UserID;
                hasloSa = _DB_Password;
            }
            // Cleared so the error text built in the catch contains only messages raised during
            // this attempt.
            _KomunikatZDystrybutora = null;
            bool bazaDanychUtworzona = false;
            try
            {
                // The snapshot archive is expected at
                // katalogDB\<KatalogSnapshot>\<NazwaPlikuSnapshot>; its existence is checked
                // later, after the database has been created.
                string plikBackupu = Path.Combine(katalogDB, Path.Combine(IntegratorSystemu.KatalogSnapshot, IntegratorSystemu.NazwaPlikuSnapshot));
                ParametryPolaczenia polaczenie = new ParametryPolaczenia(serwer, hasloSpecjalneDoTworzacejSieBazy, hasloSa);
                // Short-circuit: a bazaCR database never reaches SkonfigurujSerwer.
                if (!bazaCR && !S7DBBFasada.SkonfigurujSerwer(polaczenie))
                {
                    throw new Exception(Tlumacz.DajTekst(Teksty.S7_NieMoznaSkonfigurowacSerweraSQL).Replace("{server}", serwer));
                }

                KontekstSerwera kontekstSerwera = null;
                ppf.WyswietlKomunikat(Tlumacz.DajTekst(Teksty.S7_TworzenieKontekstuSerwera));
                bool kontekstSerweraUtworzony = SerwerHelper.UtworzKontekstSerwera(polaczenie, out kontekstSerwera);

                if ((kontekstSerweraUtworzony) && (kontekstSerwera != null))
                {
                    ppf.WyswietlKomunikatWykonano();
                    ppf.WyswietlKomunikat(Tlumacz.DajTekst(Teksty.S7_TworzenieBazy));

                    if (S7DBBFasada.UtworzBaze(polaczenie, baza))
                    {
                        // Set right after creation succeeds, so the catch drops this partly built
                        // database but never one that existed before, such as when UtworzBaze
                        // itself fails.
                        bazaDanychUtworzona = true;
                        ppf.WyswietlKomunikatWykonano();
                        KontekstBazy kontekstBazy = null;
                        ppf.WyswietlKomunikat(Tlumacz.DajTekst(Teksty.S7_TworzenieKontekstuBazy));
                        SerwerHelper.UtworzKontekstBazy(kontekstSerwera, baza, out kontekstBazy);

                        if (kontekstBazy != null)
                        {
                            ppf.WyswietlKomunikatWykonano();
                            ppf.WyswietlKomunikat(Tlumacz.DajTekst(Teksty.S7_RozpakowywanieSnaphota));
                            FileInfo plikZepakowanyZRzutem = new FileInfo(plikBackupu);
                            if (!plikZepakowanyZRzutem.Exists)
                            {
                                throw new Exception("File not found: " + plikBackupu);
                            }

                            // The snapshot is unpacked into a fresh temporary folder, which is
                            // deleted after a successful import and also just before the
                            // import-failure exception is thrown.
                            DirectoryInfo tmpDir = new DirectoryInfo(Narzedzia.UtworzKatalogTymczasowy());
                            if (!tmpDir.Exists)
                            {
                                throw new Exception("Directory not found: " + tmpDir.FullName);
                            }
                            if (!com.qualelix.tools.Kompresja.ZipShellHelper.DekompresujKatalog(plikZepakowanyZRzutem, tmpDir))
                            {
                                throw new Exception("Cannot uncompress file: " + plikBackupu);
                            }

                            ppf.WyswietlKomunikatWykonano();
                            ppf.WyswietlKomunikat(Tlumacz.DajTekst(Teksty.S7_ImportowanieSnaphota));
                            // SnapshotGenerujDane from the configuration is passed to the import,
                            // so _KonfiguracjaProduktu must be set by this point.
                            if (!SnapshotHelper.ZaimportujSnapshot(kontekstBazy, tmpDir, _KonfiguracjaProduktu.SnapshotGenerujDane, ObslugaSchematSnapshotaHandler))
                            {
                                tmpDir.Delete(true);
                                throw new Exception(Tlumacz.DajTekst(Teksty.S7_NieMoznaZainicjowacBazyZPliku).Replace("{file}", plikBackupu));
                            }

                            ppf.WyswietlKomunikatWykonano();
                            tmpDir.Delete(true);

                            //Wykonaj SQLe przed importem do bazy
                            _KomunikatZDystrybutora = null;
                            // Order matters: the update scripts and Admin creation (true) come
                            // first, then the logged-in user is set up, then the Excel import. The
                            // post-import step selects that user's row, so it must exist by then.
                            WykonajSkryptySQLPrzedImportemZXLS(kontekstBazy, serwer, baza, katalogDB, hasloSpecjalneDoTworzacejSieBazy, hasloSa, true, bazaCR, ppf, pokazujOknaKomunikatow);
                            WykonajSkryptySQLPrzedImportemZXLS2(kontekstBazy, zalogowanyUzytkownik, hasloZalogowanegoUzytkownika,
                                LicencjaInfo.TypBazyDanych, LicencjaInfo.NumerBazyDanych, _KonfiguracjaProduktu.UstawUprawnieniaUzytkownikaAdmin, true, 
                                LicencjaInfo.AdresSerweraCR, zapisujIdentyfikatorBazy, zapisujKodSerweraCR, LicencjaInfo.NumerZK, bazaCR);

                            Excel excel;
                            try
                            {
                                excel = new Excel();
                                ppf.WyswietlKomunikat(Tlumacz.DajTekst(Teksty.S7_InicjowanieBazyZPlikowXLS));
                                // true marks a new database. Any import exception is wrapped with
                                // a localized message while keeping the original as
                                // InnerException, so the catch can list both.
                                excel.InicjujBazeZPlikowExcela(kontekstBazy, katalogDB, true, ppf, LicencjaInfo.TypBazyDanych, importDIAGRAMY, importMultithread);
                                ppf.WyswietlKomunikatWykonano();
                            }
                            catch (Exception e)
                            {
                                throw new Exception(Tlumacz.DajTekst(Teksty.S7_NieMoznaZainicjowacBazyZPlikowXLS), e);
                            }

                            ppf.WyswietlKomunikat(Tlumacz.DajTekst(Teksty.S7_WykonywanieDodatkowychSkryptowSQL));
                            long wersja;
                            DateTime dataWersji;
                            // The revision number and time of the katalogDB working copy go to the
                            // post-import step, which stores them in ParametryBazy.
                            PoleceniePobierzPlikiZSVN.DajRewizjeCzas(katalogDB, out wersja, out dataWersji);
                            WykonajSkryptySQLPoImporcieZXLS(kontekstBazy, zalogowanyUzytkownik, hasloZalogowanegoUzytkownika,
                                LicencjaInfo.TypBazyDanych, LicencjaInfo.NumerBazyDanych, _KonfiguracjaProduktu.UstawUprawnieniaUzytkownikaAdmin, true,
                                LicencjaInfo.AdresSerweraCR, zapisujIdentyfikatorBazy, zapisujKodSerweraCR, LicencjaInfo.NumerZK,
                                katalogDB,
                                identyfikatorBazyDanychNaSerwerzeCR,
                                wersja, dataWersji);
                            ppf.WyswietlKomunikatWykonano();
                        }
                        else
                        {
                            throw new Exception(Tlumacz.DajTekst(Teksty.S7_NieMoznaUtworzycKontekstuBazy));
                        }
                    }
                    else
                    {
                        throw new Exception(Tlumacz.DajTekst(Teksty.S7_NieMoznaUtworzycBazy));
                    }
                }
                else
                {
                    throw new Exception(Tlumacz.DajTekst(Teksty.S7_NieMoznaUtworzycKontekstuSerwera));
                }
            }
            catch (Exception e)
            {
                // Drop failures are only logged, so the error the user sees stays the one that
                // stopped the creation.
                try
                {
                    if (bazaDanychUtworzona)
                    {
                        SQLSerwer.UsunBazeDanych(serwer, baza, hasloSa);
                    }
                }
                catch (Exception ex)
                {
                    _Logger.Error(ex.ToString());
                }

                ppf.SlownikDanych["rezultat"] = false;
                string komunikat = string.Empty;
                // One line per exception in the InnerException chain. For example, an Excel
                // failure gives the localized wrapper message followed by the underlying message.
                for (Exception temp = e; temp != null; temp = temp.InnerException)
                {
                    komunikat += temp.Message + Environment.NewLine;
                }

                komunikat += DajKomunikatZDystrybutora();

                _Logger.Error(komunikat);
                // When the top exception is the unsupported SQL Server 2005 error, that message
                // alone replaces the whole text, including the distributor part, so the user sees
                // one clear reason.
                if (e.Message == Tlumacz.DajTekst(Teksty.S7_SqlSerwer2005NieJestObslugiwany))
                {
                    komunikat = e.Message;
                }
                // PrzygotujBazeDanych always stores false under this key, so through that entry
                // point the worker never shows a box itself; the caller decides.
                if (pokazujOknaKomunikatow)
                {
                    MessageBox.Show(komunikat, Tlumacz.DajTekst(Teksty.S7_Blad), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                ppf.SlownikDanych["opisBledu"] = komunikat;
                _KomunikatZDystrybutora = null;
                return;
            }

            ppf.SlownikDanych["rezultat"] = true;
        }

        /// <summary>
        /// Creates the database by running the external wizard executable in mode 0. It builds a
        /// quoted argument list from the paths, licence values, server, database and credentials,
        /// and runs UruchomKreatorBazyDanych inside a progress dialog. On failure it copies the
        /// error text into opisBledu, shows it, and returns false. Reading LicencjaInfo here means
        /// the licence must already be set.
        /// </summary>
        internal bool TworzBazeDanych(String katalogProduktu, String serwer, String baza, String hasloSa,
            String zalogowanyUzytkownik, String hasloZalogowanegoUzytkownika, ref String opisBledu)
        {
            PasekPostepuForm form = new PasekPostepuForm(Tlumacz.DajTekst(Teksty.S7_TworzenieBazy), true, false);
            form.SlownikDanych["app"] = Path.Combine(katalogProduktu, "com.qualelix.System7.KreatorBazyDanych.exe");


            StringBuilder ArgumentsSB = new StringBuilder();
            ArgumentsSB.AppendFormat("/trybPracy {0} ", 0);
            // The database folder is the product folder combined with
            // IntegratorSystemu.KatalogDBWProdukcie; every value is quoted with CytujArgument so
            // spaces and quotes survive the command line.
            ArgumentsSB.AppendFormat("/katalogDB {0} ", CytujArgument(Path.Combine(katalogProduktu, IntegratorSystemu.KatalogDBWProdukcie)));
            ArgumentsSB.AppendFormat("/typBazyDanych {0} ", CytujArgument(LicencjaInfo.TypBazyDanych));
            ArgumentsSB.AppendFormat("/numerBazyDanych {0} ", CytujArgument(LicencjaInfo.NumerBazyDanych));
            ArgumentsSB.AppendFormat("/serwerDB {0} ", CytujArgument(serwer));
            ArgumentsSB.AppendFormat("/baza {0} ", CytujArgument(baza));
            ArgumentsSB.AppendFormat("/loginUzytkownika {0} ", CytujArgument(zalogowanyUzytkownik));
            ArgumentsSB.AppendFormat("/hasloUzytkownika {0} ", CytujArgument(hasloZalogowanegoUzytkownika));
            ArgumentsSB.AppendFormat("/hasloSa {0} ", CytujArgument(hasloSa));
            ArgumentsSB.AppendFormat("/kodSerweraCR {0} ", CytujArgument(LicencjaInfo.AdresSerweraCR));
            // The language code is appended without quoting, so it must not contain spaces or
            // quotes.
            ArgumentsSB.AppendFormat("/kodJezyka {0} ", Tlumacz.Instancja.Jezyk.Kod);


            form.SlownikDanych["args"] = ArgumentsSB.ToString();
            form.MetodaWykonywanaWWatku += UruchomKreatorBazyDanych;



            form.ShowDialog();
            // UruchomKreatorBazyDanych sets rezultat on each of its exits, so the unboxing finds a
            // bool once the dialog has closed.
            bool rezultat = (bool)form.SlownikDanych["rezultat"];

            if (!rezultat)
            {
                opisBledu = (String)form.SlownikDanych["opisBledu"];
                MessageBox.Show((String)form.SlownikDanych["opisBledu"], Tlumacz.DajTekst(Teksty.S7_Blad), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return rezultat;
        }

        /// <summary>
        /// Entry point that takes every setting as a parameter instead of reading the product
        /// folder. It first sets up the web data provider for kodSerweraCR and blocks until that
        /// finishes. It then fills the dictionary, builds a fixed configuration and a new
        /// LicencjaInfo, and runs the create or update worker. Results come from the "opisBledu"
        /// and "rezultat" keys.
        /// </summary>
        public bool PrzygotujBazeDanych(string katalogDB, string serwer, string baza, string zalogowanyUzytkownik,
            string hasloZalogowanegoUzytkownika, bool tworzBaze,
            String typBazyDanych, String numerBazyDanych, String kodSerweraCR, string hasloSa,
            int? identyfikatorBazyDanychNaSerwerzeCR, bool nowyInstalator, bool info, bool wielowatkowo, out string opisBledu)
        {
            //inicjalizuj adres serwera CR do importu
            DostawcaDanychWeb.TworzInstancje(kodSerweraCR).Wait();

            // The worker key pokazujOknaKomunikatow is stored as false below regardless of this
            // value; the box for a failure is shown by this method instead, and only for
            // nowyInstalator.
            bool pokazujOknaKomunikatow = nowyInstalator;
            PasekPostepuForm form = new PasekPostepuForm(tworzBaze ? "Generating database" : "Database update", pokazujOknaKomunikatow, nowyInstalator);
            form.SlownikDanych["katalogDB"] = katalogDB;
            form.SlownikDanych["serwer"] = serwer;
            form.SlownikDanych["baza"] = baza;
            form.SlownikDanych["hasloSa"] = hasloSa;

            form.SlownikDanych["zalogowanyUzytkownik"] = zalogowanyUzytkownik;
            form.SlownikDanych["hasloZalogowanegoUzytkownika"] = hasloZalogowanegoUzytkownika;
            // Defaults make the result readable even if the worker stops before setting them.
            form.SlownikDanych["rezultat"] = false;
            form.SlownikDanych["opisBledu"] = "";
            // The type string "8" marks a bazaCR database. Such a database gets no stored database
            // id or CR code, uses the DB_User credentials instead of sa, and skips server
            // configuration, the role assignment and the password update for an existing login.
            bool bazaCR = typBazyDanych == "8";
            form.SlownikDanych["zapisujIdentyfikatorBazy"] = !bazaCR;
            form.SlownikDanych["zapisujKodSerweraCR"] = !bazaCR;
            form.SlownikDanych["bazaCR"] = bazaCR;
            form.SlownikDanych["pokazujOknaKomunikatow"] = false;
            form.SlownikDanych["identyfikatorBazyDanychNaSerwerzeCR"] = identyfikatorBazyDanychNaSerwerzeCR;
            form.SlownikDanych["nowyInstalator"] = nowyInstalator;
            form.SlownikDanych["info"] = info;
            form.SlownikDanych["wielowatkowo"] = wielowatkowo;
            // The configuration is built by hand rather than loaded: Admin rights on, snapshot
            // data generation on, no executable, product type System7.
            _KonfiguracjaProduktu = new KonfiguracjaProduktu();
            _KonfiguracjaProduktu.UstawUprawnieniaUzytkownikaAdmin = true;
            _KonfiguracjaProduktu.SnapshotGenerujDane = true;
            _KonfiguracjaProduktu.PlikExe = null;
            _KonfiguracjaProduktu.TypProduktu = TypProduktuEnum.System7;
            // Replaces any licence set earlier, so the workers take the database type, number and
            // CR address from this call's parameters.
            LicencjaInfo = new LicencjaInfo(typBazyDanych, numerBazyDanych, true, true, null, null, kodSerweraCR, 0, null);
            _ZalogowanyUzytkownik = zalogowanyUzytkownik;
            _HasloZalogowanegoUzytkownika = hasloZalogowanegoUzytkownika;
            _RewizjaProduktuWBazie = 0;

            // With nowyInstalator the worker runs under the shown progress dialog. Without it, the
            // worker runs synchronously on the calling thread, and the unshown form serves only as
            // the dictionary and message target.
            if (nowyInstalator)
            {
                if (tworzBaze)
                {
                    form.MetodaWykonywanaWWatku = TworzBazeDanychWWatku;
                }
                else
                {
                    form.MetodaWykonywanaWWatku = AktualizujBazeDanychWWatku;
                }
                form.ShowDialog();
            }
            else
            {
                if (tworzBaze)
                {
                    TworzBazeDanychWWatku(form);
                }
                else
                {
                    AktualizujBazeDanychWWatku(form);
                }
            }

            opisBledu = (String)form.SlownikDanych["opisBledu"];
            bool rezultat = (bool)form.SlownikDanych["rezultat"];

            if (nowyInstalator)
            {
                if (!rezultat)
                {
                    MessageBox.Show((String)form.SlownikDanych["opisBledu"], Tlumacz.DajTekst(Teksty.S7_Blad), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return rezultat;
        }

        /// <summary>
        /// Drops a database using the DB_User credentials, through SerwerHelper.UsunBaze. If the
        /// server or database context cannot be created, it returns without doing anything and
        /// without an error.
        /// </summary>
        public static void UsunBazeDanych(string serwer, string baza)
        {
            ParametryPolaczenia polaczenie = new ParametryPolaczenia(serwer, _DB_UserID, _DB_Password);
            KontekstSerwera kontekstSerwera = null;
            if (SerwerHelper.UtworzKontekstSerwera(polaczenie, out kontekstSerwera))
            {
                KontekstBazy kontekstBazy = null;
                if (SerwerHelper.UtworzKontekstBazy(kontekstSerwera, baza, out kontekstBazy))
                {
                    SerwerHelper.UsunBaze(kontekstBazy);
                }
            }
        }

        /// <summary>
        /// Drops a database over a direct SMO connection. A null hasloSa means the DB_User pair;
        /// otherwise it logs in as sa with the given password. A missing database raises "Database
        /// not found". Server.KillDatabase ends open connections before dropping. Every exception
        /// is logged and rethrown.
        /// </summary>
        public static void UsunBazeDanych(string serwer, string baza, string hasloSa)
        {
            try
            {
                ParametryPolaczenia polaczenie = new ParametryPolaczenia(serwer, hasloSa == null ? _DB_UserID : "sa", hasloSa == null ? _DB_Password : hasloSa);
                var serverConnection = new ServerConnection();
                serverConnection.ServerInstance = polaczenie.Nazwa;
                serverConnection.LoginSecure = false;
                serverConnection.Login = polaczenie.Uzytkownik;
                serverConnection.Password = polaczenie.Haslo;

                KontekstSerwera kontekstSerwera = new KontekstSerwera(new Server(serverConnection), polaczenie);
                Database db = kontekstSerwera.Serwer.Databases[baza];
                if (db == null)
                {
                    throw new Exception("Database not found");
                }
                KontekstBazy kontekstBazy = new KontekstBazy(kontekstSerwera, db);
                kontekstBazy.SK.Serwer.KillDatabase(kontekstBazy.DB.Name);
            }
            catch (Exception e)
            {
                _Logger.Error(e.ToString());
                throw;
            }
        }

        /// <summary>
        /// Returns true only when both the server and the database contexts can be created with the
        /// DB_User credentials.
        /// </summary>
        public static bool SprawdzCzyBazaIstnieje(string serwer, string baza)
        {
            ParametryPolaczenia polaczenie = new ParametryPolaczenia(serwer, _DB_UserID, _DB_Password);
            KontekstSerwera kontekstSerwera = null;
            if (SerwerHelper.UtworzKontekstSerwera(polaczenie, out kontekstSerwera))
            {
                KontekstBazy kontekstBazy = null;
                if (SerwerHelper.UtworzKontekstBazy(kontekstSerwera, baza, out kontekstBazy))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reads rewizjaProduktu and typProduktu from the first ParametryBazy row. An empty table
        /// still returns true with both values 0. Any exception (connection, a missing column, NULL
        /// or another SQL type in the casts) is logged and gives false. Because rewizja is assigned
        /// before typProduktu is cast, a false result can carry a partly read revision.
        /// </summary>
        public static bool DajRewizjeITypProduktuZBazyDanych(string serwer, string baza, out long rewizja, out int typProduktu)
        {
            rewizja = typProduktu = 0;
            SqlConnectionStringBuilder cb = new SqlConnectionStringBuilder();
            cb.UserID = _DB_UserID;
            cb.Password = _DB_Password;
            cb.DataSource = serwer;
            cb.InitialCatalog = baza;
            cb.Pooling = true;
            // Connections time out after 15 seconds; MultipleActiveResultSets and pooling match
            // the other readers in this class.
            cb.ConnectTimeout = 15;
            cb.MultipleActiveResultSets = true;

            try
            {
                using (SqlConnection scn = new SqlConnection(cb.ConnectionString))
                {
                    scn.Open();
                    SqlCommand cmd = new SqlCommand("select rewizjaProduktu, typProduktu from parametrybazy", scn);

                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            rewizja = (long)reader["rewizjaProduktu"];
                            typProduktu = (int)reader["typProduktu"];
                        }
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                _Logger.Error(e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Reads the first ParametryBazy row. A non-null NUMERZAKLADUKOMPLETACJI gives ZK and that
        /// number; otherwise a non-null NumerWykonawcy gives WA. An empty table, or a row with both
        /// NULL, ends in the exception at the bottom. Connection errors are not caught and reach
        /// the caller.
        /// </summary>
        public static void DajTypINumerBazy(string serwer, string baza, out TypBazyDanychEnum typBazy, out string numerBazy)
        {
            typBazy = TypBazyDanychEnum.ZK;
            numerBazy = null;
            SqlConnectionStringBuilder cb = new SqlConnectionStringBuilder();
            cb.UserID = _DB_UserID;
            cb.Password = _DB_Password;
            cb.DataSource = serwer;
            cb.InitialCatalog = baza;
            cb.Pooling = true;
            cb.ConnectTimeout = 15;
            cb.MultipleActiveResultSets = true;
            using (SqlConnection scn = new SqlConnection(cb.ConnectionString))
            {
                scn.Open();
                SqlCommand cmd = new SqlCommand("select NUMERZAKLADUKOMPLETACJI, NumerWykonawcy from parametrybazy", scn);
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        if (reader["NUMERZAKLADUKOMPLETACJI"] != DBNull.Value)
                        {
                            typBazy = TypBazyDanychEnum.ZK;
                            numerBazy = (String)reader["NUMERZAKLADUKOMPLETACJI"];
                            return;
                        }
                        if (reader["NumerWykonawcy"] != DBNull.Value)
                        {
                            typBazy = TypBazyDanychEnum.WA;
                            numerBazy = (String)reader["NumerWykonawcy"];
                            return;
                        }
                    }
                }
            }
            throw new Exception("Nieznany typ bazy danch");
        }

        /// <summary>
        /// Updates an existing database by running the wizard in mode 1. Without an sa password it
        /// first checks versions and asks the user for the password, with server and database
        /// locked in the editor. A database newer than the product's scripts is refused with a
        /// warning. opisBledu changes only when the dialog left a non-null value, and the result is
        /// the rezultat key.
        /// </summary>
        public bool AktualizujBazeDanych(String katalogProduktu, String serwer, String baza,
            String hasloSa, String zalogowanyUzytkownik, String hasloZalogowanegoUzytkownika,
            LicencjaInfo licencjaInfo, ref string opisBledu)
        {
            LicencjaInfo = licencjaInfo;
            this._KonfiguracjaProduktu = KonfiguracjaProduktu.DajKonfiguracjeProduktu(katalogProduktu);
            if (hasloSa == null)
            {
                long wersjaBazy, wersjaBazyDostepnaWProdukcie;
                DajWersjeBazy(katalogProduktu, serwer, baza, out wersjaBazy, out wersjaBazyDostepnaWProdukcie);
                // Example: a database at 1200 with highest product script 1185.sql is refused; at
                // 1180 it goes ahead.
                if (wersjaBazy > wersjaBazyDostepnaWProdukcie)
                {
                    String komunikat = 
                        Tlumacz.DajTekst(Teksty.S7_NieMoznaAktualizowacBazy)
                        .Replace("{dbVersion}", wersjaBazy.ToString())
                        .Replace("{appVersion}", wersjaBazyDostepnaWProdukcie.ToString());
                    MessageBox.Show(komunikat, Tlumacz.DajTekst(Teksty.Uwaga), 
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                // Server and database fields are locked, so the dialog can only supply the sa
                // password; the other two are read back unchanged.
                WyborInstancjiSerwera wis = new WyborInstancjiSerwera(serwer, baza, "");
                EdytorForm f = new EdytorForm(wis);
                wis.ZablokujEdycjeSerweraIBazy();
                f.UstawAkceptacjePrzezEnter();
                if (f.ShowDialog() == DialogResult.OK)
                {
                    serwer = wis.InstancjaSewera;
                    baza = wis.BazaDanych;
                    hasloSa = wis.HasloSa;
                }
                else
                {
                    return false;
                }
            }
            PasekPostepuForm form = new PasekPostepuForm(Tlumacz.DajTekst(Teksty.S7_AktualizacjaBazy), true, false);
            StringBuilder ArgumentsSB = new StringBuilder();
            form.SlownikDanych["app"] = Path.Combine(katalogProduktu, "com.qualelix.System7.KreatorBazyDanych.exe");
            ArgumentsSB.AppendFormat("/trybPracy {0} ", 1);
            ArgumentsSB.AppendFormat("/katalogDB {0} ", CytujArgument(Path.Combine(katalogProduktu, IntegratorSystemu.KatalogDBWProdukcie)));
            ArgumentsSB.AppendFormat("/typBazyDanych {0} ", CytujArgument(LicencjaInfo.TypBazyDanych));
            ArgumentsSB.AppendFormat("/numerBazyDanych {0} ", CytujArgument(LicencjaInfo.NumerBazyDanych));
            ArgumentsSB.AppendFormat("/serwerDB {0} ", CytujArgument(serwer));
            ArgumentsSB.AppendFormat("/baza {0} ", CytujArgument(baza));
            ArgumentsSB.AppendFormat("/loginUzytkownika {0} ", CytujArgument(zalogowanyUzytkownik));
            ArgumentsSB.AppendFormat("/hasloUzytkownika {0} ", CytujArgument(hasloZalogowanegoUzytkownika));
            ArgumentsSB.AppendFormat("/hasloSa {0} ", CytujArgument(hasloSa));
            ArgumentsSB.AppendFormat("/kodSerweraCR {0} ", CytujArgument(LicencjaInfo.AdresSerweraCR));
            ArgumentsSB.AppendFormat("/kodJezyka {0} ", Tlumacz.Instancja.Jezyk.Kod);
            form.SlownikDanych["args"] = ArgumentsSB.ToString();
            form.MetodaWykonywanaWWatku += UruchomKreatorBazyDanych;
            form.ShowDialog();
            object temp;
            // TryGetValue avoids a KeyNotFoundException if the wizard runner never stored an error
            // text.
            if (form.SlownikDanych.TryGetValue("opisBledu", out temp))
            {
                if (temp != null)
                {
                    opisBledu = temp.ToString();
                }
            }
            return (bool)form.SlownikDanych["rezultat"];
        }

        /// <summary>
        /// Starts the wizard executable without a window and with redirected streams. Each stdout
        /// line is shown on the progress form while both streams are read line by line. Its exit
        /// code alone decides rezultat. Error text is gathered from the streams as described below.
        /// A launch or read exception sets rezultat false with the exception text.
        /// </summary>
        private static void UruchomKreatorBazyDanych(PasekPostepuForm ppf)
        {
            // Console programs write in the culture's OEM code page, so output and error are
            // decoded with it to keep non-ASCII characters readable.
            int oemCodePage = CultureInfo.CurrentCulture.TextInfo.OEMCodePage;
            Encoding standardEncoding = Encoding.GetEncoding(oemCodePage);
            ProcessStartInfo psi = new ProcessStartInfo()
            {
                FileName = (String)ppf.SlownikDanych["app"],
                Arguments = (String)ppf.SlownikDanych["args"],
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                StandardOutputEncoding = standardEncoding,
                StandardErrorEncoding = standardEncoding,
                CreateNoWindow = true
            };
            string opisBledu = string.Empty;
            try
            {
                using (Process process = Process.Start(psi))
                using (StreamReader reader = process.StandardOutput)
                using (StreamReader error = process.StandardError)
                {
                    // One pending line read per stream lets the loop wake on whichever stream
                    // produces text first instead of blocking on one of them.
                    Task<string> read = reader.ReadLineAsync();
                    Task<string> read2 = error.ReadLineAsync();

                    //Wykonuj pętlę do czasu wyjścia procesu aplikacji.
                    while (!process.HasExited)
                    {
                        //Czekaj do pojawienia ciągu znaków
                        Task.WaitAny(read, read2);

                        //Jeśli dał znaki w standardowym gnieździe wyświetlania
                        if (read.IsCompleted)
                        {
                            read.Dispose();
                            //wyświetl komunikat
                            if (read.Result != null)
                            {
                                ppf.WyswietlKomunikat(read.Result);
                                //dodaje informacje only o wyjatkach
                                if (read.Result.StartsWith("System.Exception:"))
                                {
                                    // "System.Exception:" is 17 characters, so Substring(18) also
                                    // drops the space after it: "System.Exception: Disk full"
                                    // becomes "Disk full". A line of exactly 17 characters makes
                                    // Substring throw, which lands in the catch below.
                                    opisBledu += read.Result.Substring(18) + Environment.NewLine;
                                }
                                else if (opisBledu.Length > 0)
                                {
                                    opisBledu += read.Result + Environment.NewLine;
                                }
                            }
                            //znów czekaj na kolejny ciąg
                            read = reader.ReadLineAsync();
                        }
                        //jeśli dał znaki w gnieździe błędów
                        if (read2.IsCompleted)
                        {
                            read2.Dispose();
                            if (read2.Result != null)
                            {
                                //dodaje informacje only o wyjatkach
                                if (read2.Result.StartsWith("System.Exception:"))
                                {
                                    opisBledu += read2.Result.Substring(18) + Environment.NewLine;
                                }
                                else
                                {
                                    opisBledu += read2.Result + Environment.NewLine;
                                }
                            }
                            //czekaj na kolejny ciąg znaków w gnieździe błędów
                            read2 = error.ReadLineAsync();
                        }
                    }
                    // Only a non-zero exit code counts as failure; text gathered during a run that
                    // exits with 0 is discarded below.
                    if (process.ExitCode != 0)
                    {
                        ppf.SlownikDanych["opisBledu"] = opisBledu;
                        ppf.SlownikDanych["rezultat"] = false;
                        return;
                    }
                }
            }
            catch (Exception e)
            {
                ppf.SlownikDanych["opisBledu"] = e.ToString();
                ppf.SlownikDanych["rezultat"] = false;
                return;
            }
            ppf.SlownikDanych["opisBledu"] = string.Empty;
            ppf.SlownikDanych["rezultat"] = true;
        }

        /// <summary>
        /// Updates an existing database in place. It skips creation and the snapshot, remaps the
        /// application database user unless bazaCR, runs the update scripts without creating Admin,
        /// sets up the user, imports Excel with nowa false and runs the post-import step with no
        /// database id. Since nowaBaza is false, no database id is written. On failure the database
        /// is never dropped, and the error text is the full exception text plus the distributor
        /// message.
        /// </summary>
        private void AktualizujBazeDanychWWatku(PasekPostepuForm ppf)
        {
            String katalogDB = (String)ppf.SlownikDanych["katalogDB"];
            String serwer = (String)ppf.SlownikDanych["serwer"];
            String baza = (String)ppf.SlownikDanych["baza"];
            String hasloSa = (String)ppf.SlownikDanych["hasloSa"];
            String zalogowanyUzytkownik = (String)ppf.SlownikDanych["zalogowanyUzytkownik"];
            String hasloZalogowanegoUzytkownika = (String)ppf.SlownikDanych["hasloZalogowanegoUzytkownika"];
            bool zapisujIdentyfikatorBazy = (bool)ppf.SlownikDanych["zapisujIdentyfikatorBazy"];
            bool zapisujKodSerweraCR = (bool)ppf.SlownikDanych["zapisujKodSerweraCR"];
            bool bazaCR = (bool)ppf.SlownikDanych["bazaCR"];
            bool pokazujOknaKomunikatow = (bool)ppf.SlownikDanych["pokazujOknaKomunikatow"];
            // As in creation, this holds the login name handed to ParametryPolaczenia.
            String hasloSpecjalneDoTworzacjejSieBazy = "sa";
            bool info = ppf.SlownikDanych.ContainsKey("info") && ppf.SlownikDanych["info"] is bool && (bool)ppf.SlownikDanych["info"];
            bool wielowatkowo = ppf.SlownikDanych.ContainsKey("wielowatkowo") && ppf.SlownikDanych["wielowatkowo"] is bool && (bool)ppf.SlownikDanych["wielowatkowo"];
            if (bazaCR)//dla bazy CR (np instalacja CRM-a lub CRMZK) uzywamy innego loginu do bazy
            {
                hasloSpecjalneDoTworzacjejSieBazy = _DB_UserID;
                hasloSa = _DB_Password;
            }
            _KomunikatZDystrybutora = null;

            try
            {
                ParametryPolaczenia polaczenie = new ParametryPolaczenia(serwer, hasloSpecjalneDoTworzacjejSieBazy, hasloSa);
                if (!bazaCR && !S7DBBFasada.SkonfigurujSerwer(polaczenie))
                {
                    throw new Exception(Tlumacz.DajTekst(Teksty.S7_NieMoznaSkonfigurowacSerweraSQL).Replace("{server}", serwer));
                }
                KontekstSerwera kontekstSerwera = null;
                ppf.WyswietlKomunikat(Tlumacz.DajTekst(Teksty.S7_TworzenieKontekstuSerwera));
                // The return value is ignored; the null check below decides whether the context
                // exists.
                SerwerHelper.UtworzKontekstSerwera(polaczenie, out kontekstSerwera);

                if (kontekstSerwera != null)
                {
                    ppf.WyswietlKomunikatWykonano();
                    KontekstBazy kontekstBazy = null;
                    ppf.WyswietlKomunikat(Tlumacz.DajTekst(Teksty.S7_TworzenieKontekstuBazy));
                    SerwerHelper.UtworzKontekstBazy(kontekstSerwera, baza, out kontekstBazy);

                    if (kontekstBazy != null)
                    {
                        ppf.WyswietlKomunikatWykonano();
                        if (!bazaCR)//nie przypisuj loginu S dla bazy CR (df instalacja CRM-a lub CRMZK) uzywamy innego loginu do bazy
                        {
                            // ALTER USER WITH LOGIN remaps the database user to the server login
                            // of the same name, which a database moved or restored from another
                            // server needs before the application can log in.
                            PrzypiszLoginSystem7AppDoUzytkownikaBazy(kontekstBazy);
                        }
                        WykonajSkryptySQLPrzedImportemZXLS(kontekstBazy, serwer, baza, katalogDB, hasloSpecjalneDoTworzacjejSieBazy, hasloSa, false, bazaCR, ppf, pokazujOknaKomunikatow);
                        WykonajSkryptySQLPrzedImportemZXLS2(kontekstBazy, zalogowanyUzytkownik, hasloZalogowanegoUzytkownika,
                            LicencjaInfo.TypBazyDanych, LicencjaInfo.NumerBazyDanych, _KonfiguracjaProduktu.UstawUprawnieniaUzytkownikaAdmin, false,
                            LicencjaInfo.AdresSerweraCR, zapisujIdentyfikatorBazy, zapisujKodSerweraCR, LicencjaInfo.NumerZK, bazaCR);

                        Excel excel;
                        try
                        {
                            excel = new Excel();
                            // false marks an update; the two flags were read from the optional
                            // dictionary entries above.
                            excel.InicjujBazeZPlikowExcela(kontekstBazy, katalogDB, false, ppf, LicencjaInfo.TypBazyDanych, info, wielowatkowo);
                        }
                        catch (Exception e)
                        {
                            throw new Exception(Tlumacz.DajTekst(Teksty.S7_NieMoznaZainicjowacBazyZPlikowXLS), e);
                        }
                        
                        ppf.WyswietlKomunikat(Tlumacz.DajTekst(Teksty.S7_WykonywanieDodatkowychSkryptowSQL));

                        long wersja;
                        DateTime dataWersji;
                        PoleceniePobierzPlikiZSVN.DajRewizjeCzas(katalogDB, out wersja, out dataWersji);
                        WykonajSkryptySQLPoImporcieZXLS(kontekstBazy, zalogowanyUzytkownik, hasloZalogowanegoUzytkownika,
                            LicencjaInfo.TypBazyDanych, LicencjaInfo.NumerBazyDanych, _KonfiguracjaProduktu.UstawUprawnieniaUzytkownikaAdmin, false,
                            LicencjaInfo.AdresSerweraCR, zapisujIdentyfikatorBazy, zapisujKodSerweraCR, LicencjaInfo.NumerZK,
                            katalogDB, null, wersja, dataWersji);
                        ppf.WyswietlKomunikatWykonano();
                    }
                    else
                    {
                        throw new Exception(Tlumacz.DajTekst(Teksty.S7_NieMoznaUtworzycKontekstuBazy));
                    }
                }
                else
                {
                    throw new Exception(Tlumacz.DajTekst(Teksty.S7_NieMoznaUtworzycKontekstuSerwera));
                }
                // Reached only after every step has succeeded; any throw above skips it and the
                // catch sets false instead.
                ppf.SlownikDanych["rezultat"] = true;
            }
            catch (Exception e)
            {
                // Unlike creation, which lists only the messages, this text includes the stack
                // trace from ToString.
                string komunikat = e.ToString();
                komunikat += DajKomunikatZDystrybutora();
                ppf.SlownikDanych["rezultat"] = false;
                _Logger.Error(komunikat);
                if (e.Message == Tlumacz.DajTekst(Teksty.S7_SqlSerwer2005NieJestObslugiwany))
                {
                    komunikat = e.Message;
                }
                if (pokazujOknaKomunikatow)
                {
                    MessageBox.Show(komunikat, Tlumacz.DajTekst(Teksty.S7_Blad), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                ppf.SlownikDanych["opisBledu"] = komunikat;
            }
        }

        /// <summary>
        /// Returns the stored message text and its exception, each on a new line, or an empty
        /// string when nothing was captured.
        /// </summary>
        private String DajKomunikatZDystrybutora()
        {
            String komunikat = "";

            if (_KomunikatZDystrybutora != null)
            {
                if (_KomunikatZDystrybutora.Wiadomosc != null)
                    komunikat += "\n" + _KomunikatZDystrybutora.Wiadomosc;
                if (_KomunikatZDystrybutora.Wyjatek != null)
                    komunikat += "\n" + _KomunikatZDystrybutora.Wyjatek;
            }

            return komunikat;
        }

        /// <summary>
        /// Prepares a database by running the SQL update scripts from katalogDB\SQLUpdate. For
        /// non-CR databases it adds the application login to its role, checks the server version,
        /// reads the database information, runs the scripts and, if asked, creates the Admin
        /// account. The flag set first turns distributor exceptions into thrown ones until the
        /// finally block clears it.
        /// </summary>
        private void WykonajSkryptySQLPrzedImportemZXLS(
            KontekstBazy kbz, String serwerBazyDanych, String bazaDanych, String katalogDB, String loginSa, String hasloSa, 
            Boolean zalozAdministratora, Boolean bazaCR, PasekPostepuForm ppf, Boolean pokazujOknaKomunikatow)
        {
            _WykonywanieSkryptowSQL = true;
            try
            {
                // A missing script folder is fatal, since AktualizujBaze and version reading need
                // it.
                DirectoryInfo katalogSkryptow = new DirectoryInfo(katalogDB + "\\SQLUpdate");
                if (!katalogSkryptow.Exists)
                {
                    throw new Exception(Tlumacz.DajTekst(Teksty.S7_NieIstniejeKatalogSkryptowSQL).Replace("{dir}", katalogSkryptow.FullName));
                }

                ParametryPolaczenia polaczenie = new ParametryPolaczenia(serwerBazyDanych, loginSa, hasloSa);

                if (!bazaCR)//nie rbibimy dla bazry CR (np instalacja CRM-a lub CRMZK) uzywamy innego loginu do bazy
                {
                    ppf.WyswietlKomunikat(Tlumacz.DajTekst(Teksty.S7_PrzydzielanieSystem7AppDoRoli));
                    if (!S7DBBFasada.PrzydzielS7AppDoRoli(polaczenie, bazaDanych))
                    {
                        throw new Exception(Tlumacz.DajTekst(Teksty.S7_NieMoznaPrzydzielicSystem7AppDoRoli));
                    }
                    ppf.WyswietlKomunikatWykonano();
                }
                ppf.WyswietlKomunikat(Tlumacz.DajTekst(Teksty.S7_SprawdzanieWersjiSqlSerwera));
                DataSet ds = null;
                String sql = "select @@version";
                if (!SkryptHelper.WykonajSkrypt(
                    kbz,
                    sql,
                    SkryptHelper.enTypWyniku.DataSet,
                    out ds))
                {
                    throw new Exception("Cannot execute SQL: " + sql);
                }

                // @@version returns one text row beginning with the product name and year; only
                // that prefix is checked below.
                string wersja = (String)ds.Tables[0].Rows[0][0];
                ppf.WyswietlKomunikatWykonano();
                if (wersja.StartsWith("Microsoft SQL Server 2005"))
                {
                    throw new Exception(Tlumacz.DajTekst(Teksty.S7_SqlSerwer2005NieJestObslugiwany));
                }

                S7DBInfo s7DBInfo = null;
                // The database information collected here, including the script folder, is what
                // AktualizujBaze and ZalozAdministratora work on; without it nothing else runs.
                if (S7DBBFasada.PobierzInformacjeOBazieS7(polaczenie, bazaDanych, katalogSkryptow, out s7DBInfo))
                {
                    ppf.WyswietlKomunikat(Tlumacz.DajTekst(Teksty.S7_WykonywanieSkryptowSQL));
                    if (!S7DBBFasada.AktualizujBaze(s7DBInfo, katalogSkryptow))
                    {
                        throw new Exception(Tlumacz.DajTekst(Teksty.S7_NieMoznaWykonacSkryptowSQL));
                    }
                    ppf.WyswietlKomunikatWykonano();
                    if (zalozAdministratora)
                    {
                        ppf.WyswietlKomunikat(Tlumacz.DajTekst(Teksty.S7_ZakladanieKontaAdmin));
                        // A failed Admin creation is not fatal. It is logged, written to standard
                        // output and, when enabled, shown in a box, and the run continues.
                        if (!S7DBBFasada.ZalozAdministratora(s7DBInfo, "", "Admin", false))
                        {
                            String msg = Tlumacz.DajTekst(Teksty.S7_NieMoznaZalozycKontaAdmin);
                            _Logger.Error(msg);
                            Console.Out.WriteLine(msg);

                            if (pokazujOknaKomunikatow)
                            {
                                MessageBox.Show(msg);
                            }
                        }
                        else
                        {
                            // A missing key counts as false, so a caller that never stores
                            // nowyInstalator keeps Admin's password as ZalozAdministratora left
                            // it.
                            var isNowyInstalator = ppf.SlownikDanych.ContainsKey("nowyInstalator") &&
                                                   (bool) ppf.SlownikDanych["nowyInstalator"];
                            if (isNowyInstalator)
                            {
                                // Only the new installer path encrypts a fixed default Admin
                                // password with S7DBBFasada and writes it; the encrypted value is
                                // masked in any error message.
                                String szyfrowaneHasloDomyslne = "";
                                if (!S7DBBFasada.ZaszyfrujHaslo("<ADMIN_DEFAULT_PASSWORD>", out szyfrowaneHasloDomyslne))
                                {
                                    throw new Exception("Cannot encrypt Admin password");
                                }
                                string sqlHasloAdmina =
                                    string.Format("update Uzytkownik set Haslo='{0}' where login ='Admin'",
                                        szyfrowaneHasloDomyslne);
                                if (!SkryptHelper.WykonajSkrypt(
                                    kbz,
                                    sqlHasloAdmina,
                                    SkryptHelper.enTypWyniku.Bez,
                                    out ds))
                                {
                                    throw new Exception("Cannot execute SQL: " + sqlHasloAdmina.Replace(szyfrowaneHasloDomyslne, "XXX"));
                                }
                            }
                        }
                        ppf.WyswietlKomunikatWykonano();
                    }
                }
                else
                {
                    throw new Exception(Tlumacz.DajTekst(Teksty.S7_NieMoznaPobracInformacjiOBazie));
                }
            }
            finally
            {
                _WykonywanieSkryptowSQL = false;
            }
        }

        #region IKonfiguratorProduktu Members

        /// <summary>
        /// Returns the product folder unchanged, so the application folder and the product folder
        /// are the same place.
        /// </summary>
        public string DajFolderAplikacji(String folderProduktu)
        {
            return folderProduktu;
        }

        /// <summary>
        /// Replaces every [ApplicationFolder] placeholder with the product folder: "cd
        /// [ApplicationFolder]" becomes "cd " followed by that folder.
        /// </summary>
        public string PrzetworzZawartoscPlikuBat(string zawartoscPlikuBat, string katalogProduktu)
        {
            zawartoscPlikuBat = zawartoscPlikuBat.Replace("[ApplicationFolder]", katalogProduktu);
            return zawartoscPlikuBat;
        }

        #endregion

        /// <summary>
        /// Overload that reads the version with the DB_User credentials.
        /// </summary>
        internal static void DajWersjeBazy(String katalogProduktu, String serwer, String baza, out long wersjaBazy,
            out long wersjaBazyDostepnaWProdukcie)
        {
            DajWersjeBazy(katalogProduktu, serwer, baza, _DB_UserID, _DB_Password, out wersjaBazy,
                out wersjaBazyDostepnaWProdukcie);
        }

        /// <summary>
        /// Reads the database version from dbo.F_WersjaBazy(), which must return bigint, and finds
        /// the highest numbered script in the product's DB\SQLUpdate folder. Only *.sql files whose
        /// name without extension parses as Int64 count: 1001.sql, 1002.sql and init.sql give 1002.
        /// A missing folder or no .sql files throws; .sql files with no numeric name give 0.
        /// </summary>
        internal static void DajWersjeBazy(String katalogProduktu, String serwer, String baza, String uzytkownik,
            String haslo, out long wersjaBazy, out long wersjaBazyDostepnaWProdukcie)
        {
            SqlConnectionStringBuilder cb = new SqlConnectionStringBuilder();
            cb.UserID = uzytkownik;
            cb.Password = haslo;
            cb.DataSource = serwer;
            cb.InitialCatalog = baza;
            cb.Pooling = true;
            cb.ConnectTimeout = 15;
            cb.MultipleActiveResultSets = true;
            wersjaBazy = 0;
            try
            {
                using (SqlConnection scn = new SqlConnection(cb.ConnectionString))
                {
                    scn.Open();
                    // A missing function or a failed connection propagates to the caller, which
                    // then shows no version warning.
                    SqlCommand cmd = new SqlCommand("SELECT [dbo].[F_WersjaBazy]() as wersja", scn);

                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            wersjaBazy = (long)reader["wersja"];
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            long wersja;
            //katalog ze skryptami
            String katalog = katalogProduktu + @"\DB\SQLUpdate";
            if (!Directory.Exists(katalog))
            {
                throw new Exception(Tlumacz.DajTekst(Teksty.S7_NieIstniejeKatalogSkryptowSQL).Replace("{dir}", katalog));
            }

            String[] listaSkryptow = Directory.GetFiles(katalog, "*.sql");
            if (listaSkryptow.Length == 0)
            {
                throw new Exception(Tlumacz.DajTekst(Teksty.S7_BrakSkryptowSQLWKatalogu).Replace("{dir}", katalog));
            }

            wersjaBazyDostepnaWProdukcie = 0;
            foreach (String plik in listaSkryptow)
            {
                if (Int64.TryParse(Path.GetFileNameWithoutExtension(plik), out wersja) &&
                    wersja > wersjaBazyDostepnaWProdukcie)
                {
                    wersjaBazyDostepnaWProdukcie = wersja;
                }
            }
        }

        /// <summary>
        /// Restores a database from a backup chosen by the user. Backup list entries whose file
        /// name starts with the server-and-database prefix are offered. With the same database name
        /// the restore goes over the existing database through S7DBBFasada with a progress window.
        /// With a different name it goes into a new database through SMO. Either way the
        /// application login is then remapped on the target database.
        /// </summary>
        public static void OdtworzBazeDanychZBackupu(String serwerBazyDanych, String bazaDanych, String katalogProduktu, String hasloSa, Boolean wyswietlajOknoParametrow, Boolean trybZaawansowany = false)
        {
            
            String[] listaBackupow = DajListeBackupow(katalogProduktu);

            var listWithFilesWithFullPath = new List<String>();
            var listWithFilesWithRelativePath = new List<String>();
            Konfiguracja konfig = Konfiguracja.Wczytaj();

            // Matches the names made by WykonajBackupBazyDanych: server "HOST\INST" and database
            // "Base" give the prefix "HOST-INST.Base.".
            var prefiksBazy = string.Format("{0}.{1}.", serwerBazyDanych.Replace("\\", "-"), bazaDanych);
            foreach (String backupPath in listaBackupow)
            {
                String backupFileName = Path.GetFileName(backupPath);
                if (backupFileName.StartsWith(prefiksBazy))
                {
                    // A rooted entry is looked up by file name in the configured backup folder and
                    // kept only if the file exists there. Relative entries are kept as listed.
                    if (Path.IsPathRooted(backupPath))
                    {
                        if (!String.IsNullOrEmpty(konfig.FolderBackupu))
                        {
                            var fileWithNewFolder = Path.Combine(konfig.FolderBackupu, backupFileName);
                            if (File.Exists(fileWithNewFolder))
                            {
                                listWithFilesWithFullPath.Add(fileWithNewFolder);
                            }
                        }
                    }
                    else
                    {
                        listWithFilesWithRelativePath.Add(backupPath);
                    }
                }
            }

            // Re-based full paths win; relative entries are offered only when no full path was
            // found. Both lists keep the newest-first order of DajListeBackupow.
            var dataSource = listWithFilesWithFullPath.Count > 0
                ? listWithFilesWithFullPath.ToArray()
                : listWithFilesWithRelativePath.ToArray();

            WyborPlikuBackupuForm wyborPlikowBackup = new WyborPlikuBackupuForm(listaBackupow, dataSource, trybZaawansowany);
            if (wyborPlikowBackup.ShowDialog() == DialogResult.OK)
            {
                // Clearing pooled connections releases idle sessions this process holds, which
                // would otherwise keep the database in use during the restore.
                SqlConnection.ClearAllPools();
                
                WyborInstancjiSerwera wis = new WyborInstancjiSerwera(serwerBazyDanych, bazaDanych, hasloSa);
                EdytorForm f = new EdytorForm(wis);
                // Only the server is locked; changing the database name in the dialog sends the
                // restore to a new database.
                wis.ZablokujEdycjeSerwera();
                f.UstawAkceptacjePrzezEnter();
                // Without the dialog, the helper keeps the server, database and password it was
                // constructed with.
                if (wyswietlajOknoParametrow)
                {
                    if (f.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                }
                ParametryPolaczenia polaczenie = new ParametryPolaczenia(serwerBazyDanych, "sa", wis.HasloSa);
                if (bazaDanych == wis.BazaDanych)
                {
                    PasekPostepuBackupForm p = new PasekPostepuBackupForm(Tlumacz.DajTekst(Teksty.OdtwarzanieBazyProszeCzekac));

                    String tmp = "";
                    if (!S7DBBFasada.OdtworzBazeZBackupu(polaczenie, tmp, bazaDanych,
                        p.PercentCompleteEventHandler,
                        p.BackupCompleteHandler,
                        p.BackupInfoHandler,
                        wyborPlikowBackup.PlikBackupu))
                    {
                        throw new Exception(Tlumacz.DajTekst(Teksty.S7_NieMoznaWykonacBackupu));
                    }
                    // The restore call above only starts the operation; the progress window then
                    // waits for its events, and its error flag is checked after it closes.
                    p.ShowDialog();
                    if (p.WystapilBlad)
                    {
                        throw new InvalidOperationException(p.KomunikatBledu);
                    }
                }
                else
                {
                    OdtworzBackupDoNowejBazyDanych(serwerBazyDanych, bazaDanych, wis.BazaDanych, wyborPlikowBackup.PlikBackupu, wis.HasloSa);
                }
                PrzypiszLoginSystem7AppDoUzytkownikaBazy(polaczenie, wis.BazaDanych);
            }
        }
        /// <summary>
        /// Non-interactive restore for the new installer. It filters the new installer's backup
        /// list by the same prefix and restores the first match in place, which is the newest
        /// because the list is reversed. With no match it does nothing. Afterwards the application
        /// login is remapped.
        /// </summary>
        public static void OdtworzBazeDanychZBackupuNowyInstalator(String serwerBazyDanych, String bazaDanych, String hasloSa)
        {
            var prefiksBazy = string.Format("{0}.{1}.", serwerBazyDanych.Replace("\\", "-"), bazaDanych);
            String[] listaBackupow = DajListeBackupowNowyInstalator()
                .Where(backup => Path.GetFileName(backup).StartsWith(prefiksBazy)).ToArray();

            if (listaBackupow.Length > 0)
            {
                SqlConnection.ClearAllPools();

                PasekPostepuBackupForm p = new PasekPostepuBackupForm(Tlumacz.DajTekst(Teksty.OdtwarzanieBazyProszeCzekac));
                ParametryPolaczenia polaczenie = new ParametryPolaczenia(serwerBazyDanych, "sa", hasloSa);
                var backupPath = listaBackupow[0];
                
                String tmp = "";
                if (!S7DBBFasada.OdtworzBazeZBackupu(polaczenie, tmp, bazaDanych,
                    p.PercentCompleteEventHandler,
                    p.BackupCompleteHandler,
                    p.BackupInfoHandler,
                    backupPath))
                {
                    throw new Exception(Tlumacz.DajTekst(Teksty.S7_NieMoznaWykonacBackupu));
                }
                p.ShowDialog();
                if (p.WystapilBlad)
                {
                    throw new InvalidOperationException(p.KomunikatBledu);
                }

                PrzypiszLoginSystem7AppDoUzytkownikaBazy(polaczenie, bazaDanych);
            }
        }

        /// <summary>
        /// Restores a backup file into a new database over an sa SMO connection, replacing one that
        /// already exists. Backup file-list row 0 is taken as the data file and row 1 as the log,
        /// column 0 holding the logical name. New physical paths are derived from the source
        /// database's current files, so the source database must exist on this server.
        /// </summary>
        public static void OdtworzBackupDoNowejBazyDanych(String instancjaSerwera, String bazaDanych, String nowaBazaDanych, String filePath, String hasloSa)
        {
            ServerConnection serverConnection = new ServerConnection();
            serverConnection.ServerInstance = instancjaSerwera;
            serverConnection.LoginSecure = false;

            serverConnection.Password = hasloSa;
            serverConnection.Login = "sa";

            try
            {
                Server server = new Server(serverConnection);
                Restore rs = new Restore();
                rs.Database = nowaBazaDanych;
                rs.Action = RestoreActionType.Database;
                rs.Devices.AddDevice(filePath, DeviceType.File);
                rs.ReplaceDatabase = true;
                rs.NoRecovery = false;
                RelocateFile dataFile = new RelocateFile();
                String dataFileName = rs.ReadFileList(server).Rows[0][1].ToString();
                dataFile.LogicalFileName = rs.ReadFileList(server).Rows[0][0].ToString();
                // The source path is lowercased and every occurrence of the old name is replaced:
                // "C:\Base\Base.mdf" copied to "copy" becomes "c:\copy\copy.mdf", including the
                // folder name.
                dataFile.PhysicalFileName = server.Databases[bazaDanych].FileGroups[0].Files[0].FileName.ToLower().Replace(bazaDanych.ToLower(), nowaBazaDanych.ToLower());

                RelocateFile logFile = new RelocateFile();
                String logFileName = rs.ReadFileList(server).Rows[1][1].ToString();
                logFile.LogicalFileName = rs.ReadFileList(server).Rows[1][0].ToString();
                logFile.PhysicalFileName = server.Databases[bazaDanych].LogFiles[0].FileName.ToLower().Replace(bazaDanych.ToLower(), nowaBazaDanych.ToLower()); ;

                rs.RelocateFiles.Add(dataFile);
                rs.RelocateFiles.Add(logFile);
                rs.SqlRestore(server);
            }
            catch
            {
                throw;
            }
            finally
            {
                // The SMO connection is closed whether or not the restore succeeded.
                serverConnection.Disconnect();
            }
        }



        /// <summary>
        /// Backs up one database as sa. The parameter dialog, if shown, locks server and database.
        /// The file is named "&lt;server with
        /// dashes&gt;.&lt;database&gt;.&lt;yyyyMMddHHmmss&gt;.bak". It is written to the configured
        /// backup folder only when the server host is local and a folder is configured. A
        /// disk-space failure is reported with extra data in the exception. On success the file is
        /// added to the backup list and the folder is pruned.
        /// </summary>
        public static void WykonajBackupBazyDanych(String serwerBazyDanych, String bazaDanych, String katalogProduktu, String hasloSa, Boolean wyswietlajOknoParametrow)
        {
            WyborInstancjiSerwera wis = new WyborInstancjiSerwera(serwerBazyDanych, bazaDanych, hasloSa);
            EdytorForm f = new EdytorForm(wis);
            wis.ZablokujEdycjeSerweraIBazy();
            f.UstawAkceptacjePrzezEnter();
            // Short-circuit: without the parameter window the backup starts at once with the
            // values passed in.
            if (!wyswietlajOknoParametrow || f.ShowDialog() == DialogResult.OK)
            {
                PasekPostepuBackupForm p = new PasekPostepuBackupForm(Tlumacz.DajTekst(Teksty.BackupBazyProszeCzekac));

                ParametryPolaczenia polaczenie = new ParametryPolaczenia(serwerBazyDanych, "sa", wis.HasloSa);
                String plikBackupu = String.Format("{0}.{1}.{2}.bak",
                    serwerBazyDanych.Replace("\\", "-"),
                    bazaDanych,
                    DateTime.Now.ToString("yyyyMMddHHmmss"));
                String katalogBAK = "";
                // Only the host part decides locality: "HOST\INST" gives "HOST", "." gives ".".
                String instancjaSerwera = serwerBazyDanych.Split('\\')[0];
                Konfiguracja konfig = Konfiguracja.Wczytaj();

                if (SprawdzCzySerwerJestLokalny(instancjaSerwera) && !String.IsNullOrEmpty(konfig.FolderBackupu))
                {
                    katalogBAK = konfig.FolderBackupu;
                    if (!Directory.Exists(katalogBAK))
                    {
                        // The configured folder is created on demand, which the local-server check
                        // makes meaningful only on this machine.
                        Directory.CreateDirectory(katalogBAK);
                    }
                }
                if (!S7DBBFasada.WykonajBackupBazy(polaczenie, katalogBAK, 10, bazaDanych,
                    p.PercentCompleteEventHandler,
                    p.BackupCompleteHandler,
                    p.BackupInfoHandler,
                    plikBackupu))
                {
                    throw new InvalidOperationException(Tlumacz.DajTekst(Teksty.S7_NieMoznaWykonacBackupu));
                }
                p.ShowDialog();
                //Może wystąpić błąd braku miejsca na dysku, który należy obsłużyć osobno od innych błędów
                if (p.WystapilBladBrakMiejscaNaDysku && !String.IsNullOrEmpty(katalogBAK))
                {
                    //Przeniesienie propozycji nowego folderu w wyjątek
                    var ioE = new InvalidOperationException(p.KomunikatBledu);
                    // The presence of the "BladBrakMiejscaNaDysku" key (its value is null) flags
                    // the disk-space case, and "katalogBAK" carries the folder so the caller can
                    // offer another location.
                    ioE.Data["BladBrakMiejscaNaDysku"] = null;
                    ioE.Data["katalogBAK"] = katalogBAK;
                    throw ioE;
                }
                else if (p.WystapilBlad)
                {
                    throw new InvalidOperationException(p.KomunikatBledu);
                }

                // A null product folder, as passed by UsunBazyDanych, leaves the backup out of the
                // list file.
                if (katalogProduktu != null)
                {
                    // Entries made with a configured folder are stored as full paths; others as
                    // bare file names. OdtworzBazeDanychZBackupu treats these two forms
                    // differently.
                    ZapiszPlikListyBackupow(katalogProduktu, String.IsNullOrEmpty(katalogBAK)
                        ? plikBackupu
                        : Path.Combine(katalogBAK, plikBackupu));
                }
                HasloSaDlaBackupu = wis.HasloSa;

                // Pruning runs after every successful backup and uses the same configuration read
                // above.
                PorzadkujFolderBackupu(konfig);
            }
        }

        /// <summary>
        /// Backup for the new installer: no dialog, an sa password from the caller, the same file
        /// naming and an empty folder argument. The bare file name is recorded in the new
        /// installer's list.
        /// </summary>
        public static void WykonajBackupBazyDanychNowyInstalator(String serwerBazyDanych, String bazaDanych, String hasloSa)
        {
            PasekPostepuBackupForm p = new PasekPostepuBackupForm(Tlumacz.DajTekst(Teksty.BackupBazyProszeCzekac));

            ParametryPolaczenia polaczenie = new ParametryPolaczenia(serwerBazyDanych, "sa", hasloSa);
            string plikBackupu = String.Format("{0}.{1}.{2}.bak",
                serwerBazyDanych.Replace("\\", "-"),
                bazaDanych,
                DateTime.Now.ToString("yyyyMMddHHmmss"));

            string backupFolder = "";
            if (!S7DBBFasada.WykonajBackupBazy(polaczenie, backupFolder, 10, bazaDanych,
                p.PercentCompleteEventHandler,
                p.BackupCompleteHandler,
                p.BackupInfoHandler,
                plikBackupu))
            {
                throw new InvalidOperationException(Tlumacz.DajTekst(Teksty.S7_NieMoznaWykonacBackupu));
            }

            p.ShowDialog();

            //Może wystąpić błąd braku miejsca na dysku, który należy obsłużyć osobno od innych błędów
            if (p.WystapilBladBrakMiejscaNaDysku && !String.IsNullOrEmpty(backupFolder))
            {
                //Przeniesienie propozycji nowego folderu w wyjątek
                var ioE = new InvalidOperationException(p.KomunikatBledu);
                ioE.Data["BladBrakMiejscaNaDysku"] = null;
                ioE.Data["katalogBAK"] = backupFolder;
                throw ioE;
            }
            else if (p.WystapilBlad)
            {
                throw new InvalidOperationException(p.KomunikatBledu);
            }

            ZapiszPlikListyBackupowNowyInstalator(plikBackupu);
        }

        /// <summary>
        /// Keeps at most MaksymalnaLiczbaBackupowDlaBazy .bak files per database in the configured
        /// folder. A limit of 0 or less, or no folder, turns pruning off.
        /// </summary>
        private static void PorzadkujFolderBackupu(Konfiguracja konfiguracja)
        {
            //Zabezpieczenie przed usunięciem wszystkich plików
            if (konfiguracja.MaksymalnaLiczbaBackupowDlaBazy > 0 && !String.IsNullOrEmpty(konfiguracja.FolderBackupu))
            {
                String[] pliki = Directory.GetFiles(konfiguracja.FolderBackupu, "*.bak");
                //Wyciągamy nazwę bazy z pliku, aby posortować pliki wg bazy
                var grupyPlikow = pliki.GroupBy(plik =>
                {
                    var czesciNazwyPliku = Path.GetFileNameWithoutExtension(plik).Split('.');
                    var sb = new StringBuilder();
                    //Pomijamy ostatnią część, czyli czas.
                    for (int i = 0; i < czesciNazwyPliku.Length - 1; i++)
                    {
                        if (i != 0)
                        {
                            sb.Append(".");
                        }
                        sb.Append(czesciNazwyPliku[i]);
                    }
                    return sb.ToString();
                });
                foreach (var grupaPlikow in grupyPlikow)
                {
                    var liczbaPlikow = grupaPlikow.Count();
                    if (liczbaPlikow > konfiguracja.MaksymalnaLiczbaBackupowDlaBazy)
                    {
                        //Sortowanie plików wg czasu w nazwie
                        int liczbaPlikowDoUsuniecia = liczbaPlikow - konfiguracja.MaksymalnaLiczbaBackupowDlaBazy;
                        // Despite its name, this holds the oldest files: the sort is ascending by
                        // the numeric stamp, and Take keeps the surplus. With a limit of 3 and
                        // five files, the two smallest stamps are deleted. A non-numeric last part
                        // throws InvalidOperationException while the files are enumerated.
                        var pozostajaceNajnowszePliki = grupaPlikow
                        .OrderBy(plik =>
                            {
                                var czesciNazwyPliku = Path.GetFileNameWithoutExtension(plik).Split('.');
                                var czas = czesciNazwyPliku[czesciNazwyPliku.Length - 1];
                                try
                                {
                                    var czasZapisany = Int64.Parse(czas);
                                    return czasZapisany;
                                }
                                catch (Exception e)
                                {
                                    throw new InvalidOperationException("Invalid backup file name: " + plik, e);
                                }
                            })
                        .Take(liczbaPlikowDoUsuniecia);
                        foreach (var plik in pozostajaceNajnowszePliki)
                        {
                            File.Delete(plik);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sprawdz czy serwer jest lokalny.
        /// </summary>
        private static bool SprawdzCzySerwerJestLokalny(String nazwaLubIPSerwera)
        {
            if (nazwaLubIPSerwera == "." || nazwaLubIPSerwera.Equals("(local)", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            try
            {
                System.Net.IPAddress[] hostIPs = System.Net.Dns.GetHostAddresses(nazwaLubIPSerwera);
                System.Net.IPAddress[] localIPs = System.Net.Dns.GetHostAddresses(System.Net.Dns.GetHostName());

                return hostIPs.Any(hostIP => System.Net.IPAddress.IsLoopback(hostIP) || localIPs.Contains(hostIP));
            }
            catch (Exception e)
            {
                _Logger.Error(e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Appends one line to the shared backup list file by reading the whole file, appending and
        /// rewriting it in the system's default ANSI encoding. The list's folder must already
        /// exist, because this version does not create it.
        /// </summary>
        private static void ZapiszPlikListyBackupow(string katalogProduktu, string plikBAK)
        {
            String zawartoscIstniejacejListy = "";
            String listaBackupow = DajPlikZListaBackupow();
            if (File.Exists(listaBackupow))
            {
                zawartoscIstniejacejListy = File.ReadAllText(listaBackupow);
            }

            StringBuilder zawartoscNowejListy = new StringBuilder(zawartoscIstniejacejListy);
            zawartoscNowejListy.AppendLine(plikBAK);
            File.WriteAllText(listaBackupow, zawartoscNowejListy.ToString(), Encoding.Default);
        }

        /// <summary>
        /// Same append as ZapiszPlikListyBackupow, but for the new installer's list, and it creates
        /// the list's folder first when missing.
        /// </summary>
        private static void ZapiszPlikListyBackupowNowyInstalator(string plikBAK)
        {
            String zawartoscIstniejacejListy = "";
            String listaBackupow = DajPlikZListaBackupowNowyInstalator();
            if (File.Exists(listaBackupow))
            {
                zawartoscIstniejacejListy = File.ReadAllText(listaBackupow);
            }
            string pathToBackupsDirectory = Path.GetDirectoryName(listaBackupow);
            if (!Directory.Exists(pathToBackupsDirectory))
            {
                Directory.CreateDirectory(pathToBackupsDirectory);
            }
            StringBuilder zawartoscNowejListy = new StringBuilder(zawartoscIstniejacejListy);
            zawartoscNowejListy.AppendLine(plikBAK);
            File.WriteAllText(listaBackupow, zawartoscNowejListy.ToString(), Encoding.Default);
        }

        /// <summary>
        /// Returns the list file's lines newest first, because new entries are appended at the end.
        /// A missing file gives an empty array. The parameter is not consulted.
        /// </summary>
        public static String[] DajListeBackupow(string katalogProduktu)
        {
            String[] tmp = new String[0];
            String listaBackupow = DajPlikZListaBackupow();
            if (File.Exists(listaBackupow))
            {
                tmp = File.ReadAllLines(listaBackupow);
            }
            Array.Reverse(tmp);
            return tmp;
        }

        /// <summary>
        /// Same as DajListeBackupow, for the new installer's list file.
        /// </summary>
        public static String[] DajListeBackupowNowyInstalator()
        {
            string[] tmp = new String[0];
            string listaBackupow = DajPlikZListaBackupowNowyInstalator();
            if (File.Exists(listaBackupow))
            {
                tmp = File.ReadAllLines(listaBackupow);
            }
            Array.Reverse(tmp);
            return tmp;
        }
        
        /// <summary>
        /// The list lives in a fixed subfolder of the common application data folder, so every user
        /// of the machine shares it.
        /// </summary>
        public static String DajPlikZListaBackupow()
        {
            String plikBackup = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                @"QUALELIX\ZentaRo",
                "backup.txt");
            return plikBackup;
        }

        /// <summary>
        /// The new installer keeps a separate list in a different subfolder of the common
        /// application data folder.
        /// </summary>
        public static String DajPlikZListaBackupowNowyInstalator()
        {
            String plikBackup = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                "VisiumHome",
                "backup.txt");
            return plikBackup;
        }

        /// <summary>
        /// DNS-only locality test. Unlike SprawdzCzySerwerJestLokalny it has no shortcut for "." or
        /// "(local)", and a lookup failure is logged and returns false.
        /// </summary>
        public static Boolean CzyNazwaLubNumerIPKomputeraJestLokalny(String host)
        {
            try
            {
                System.Net.IPAddress[] remoteIPs = System.Net.Dns.GetHostAddresses(host);
                System.Net.IPAddress[] localIPs = System.Net.Dns.GetHostAddresses(System.Net.Dns.GetHostName());
                foreach (System.Net.IPAddress remoteIP in remoteIPs)
                {
                    if (System.Net.IPAddress.IsLoopback(remoteIP))
                        return true;
                    foreach (System.Net.IPAddress localIP in localIPs)
                        if (remoteIP.Equals(localIP))
                            return true;
                }
            }
            catch (Exception e)
            {
                _Logger.Error(e.ToString());
            }
            return false;
        }

        /// <summary>
        /// For each server instance in the dictionary it asks for the sa password in
        /// server-connection mode. Cancelling skips that whole instance. After OK, each listed
        /// database is backed up without a dialog and without a list entry, then dropped. A failed
        /// backup throws before that database is dropped, which also stops the remaining ones.
        /// </summary>
        public static void UsunBazyDanych(Dictionary<String, List<String>> slownikInstancji)
        {
            foreach (String instancia in slownikInstancji.Keys)
            {
                WyborInstancjiSerwera wis = new WyborInstancjiSerwera(instancia, "", "");
                wis.UstawWTrybiePodlaczeniaDoSerwera();
                EdytorForm f = new EdytorForm(wis);
                wis.ZablokujEdycjeSerweraIBazy();
                f.UstawAkceptacjePrzezEnter();
                if (f.ShowDialog() == DialogResult.OK)
                {
                    foreach (String bazaDanych in slownikInstancji[instancia])
                    {
                        WykonajBackupBazyDanych(instancia, bazaDanych, null, wis.HasloSa, false);
                        SQLSerwer.UsunBazeDanych(instancia, bazaDanych, wis.HasloSa);
                    }
                }
            }
        }

        /// <summary>
        /// Opens server and database contexts for the given connection and remaps the application
        /// user; if either context cannot be made it returns silently.
        /// </summary>
        internal static void PrzypiszLoginSystem7AppDoUzytkownikaBazy(ParametryPolaczenia polaczenie, String baza)
        {
            KontekstSerwera kontekstSerwera = null;
            SerwerHelper.UtworzKontekstSerwera(polaczenie, out kontekstSerwera);
            if (kontekstSerwera != null)
            {
                KontekstBazy kontekstBazy = null;
                SerwerHelper.UtworzKontekstBazy(kontekstSerwera, baza, out kontekstBazy);

                if (kontekstBazy != null)
                {
                    PrzypiszLoginSystem7AppDoUzytkownikaBazy(kontekstBazy);
                }
            }
        }
        /// <summary>
        /// Runs ALTER USER in the given database; a failed statement throws with the statement
        /// text.
        /// </summary>
        private static void PrzypiszLoginSystem7AppDoUzytkownikaBazy(KontekstBazy kontekstBazy)
        {
            DataSet ds = null;
            String sql = "ALTER USER System7App WITH LOGIN = System7App";
            if (!SkryptHelper.WykonajSkrypt(
                kontekstBazy,
                sql,
                SkryptHelper.enTypWyniku.Bez,
                out ds))
            {
                throw new Exception("Cannot execute: " + sql);
            }
        }

        public static void WyslijPlikNaSerwerFTP(String adresSerweraFTP, String login, String haslo,
            String sciezkaDoPliku, out String url)
        {
            using (WebClient webClient = new WebClient())
            {
                url = adresSerweraFTP + Path.AltDirectorySeparatorChar + FolderNaPaczkiNaSerwerzeFTP +
                      Path.AltDirectorySeparatorChar + Path.GetFileName(sciezkaDoPliku);
                webClient.Credentials = new NetworkCredential(login, haslo);
                try
                {
                    webClient.UploadFile(url, sciezkaDoPliku);
                }
                catch (Exception ex)
                {
                    _Logger.Error(ex.ToString());
                    throw;
                }
            }
        }

        /// <summary>
        /// Deletes the file at the URL built the same way as in WyslijPlikNaSerwerFTP. The response
        /// is only opened and disposed, and any FTP error is logged and rethrown.
        /// </summary>
        public static void UsunPlikNaSerwerzeFTP(String adresSerweraFTP, String login, String haslo,
            String sciezkaDoPliku)
        {
            try
            {
                String url = adresSerweraFTP + Path.AltDirectorySeparatorChar + FolderNaPaczkiNaSerwerzeFTP +
                             Path.AltDirectorySeparatorChar + Path.GetFileName(sciezkaDoPliku);
                var request = (FtpWebRequest)WebRequest.Create(url);
                request.Credentials = new NetworkCredential(login, haslo);
                request.Method = WebRequestMethods.Ftp.DeleteFile;
                using (var response = (FtpWebResponse)request.GetResponse())
                {
                };
            }
            catch (Exception ex)
            {
                _Logger.Error(ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// Builds a ZK update package. It copies the user recipe files into a random temporary
        /// folder and runs the wizard synchronously in mode 2 to dump a ZK image into that folder's
        /// DB subfolder. A wizard failure throws with its error text. The folder is then zipped
        /// into a temporary .zip and deleted. The product's DB\SzablonyXLS folder must exist, or
        /// GetDirectories throws and the package is not built.
        /// </summary>
        public static void PrzygotujPaczkeAktualizacjiProduktuZK(PasekPostepuForm ppf, String katalogProduktu,
            String serwer, String baza, String numerZK, out String sciezkaDoPaczki)
        {
            try
            {
                String folderReceptur = @"Zasoby\Receptury";
                String folderReceptur2 = Path.Combine(katalogProduktu, folderReceptur);
                String folderDB = Path.Combine(katalogProduktu, "DB");
                String folderSzablonowXLS = Path.Combine(folderDB, "SzablonyXLS");
                String[] folderyZeSzablonami = Directory.GetDirectories(folderSzablonowXLS);
                List<String> nazwySzablonow = new List<string>();
                foreach (String folderZeSzablonem in folderyZeSzablonami)
                {
                    String dirName = Path.GetFileName(folderZeSzablonem);
                    if (!dirName.StartsWith("."))
                    {
                        nazwySzablonow.Add(dirName);
                    }
                }
                String folderSzablonowZK = Path.Combine(folderSzablonowXLS, "ZK");
                String folderZrzutu = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                String folderZrzutuDB = Path.Combine(folderZrzutu, "DB");
                String folderZrzutuXLSUpdate = Path.Combine(folderZrzutuDB, "XLSUpdate");
                String folderZrzutuReceptury = Path.Combine(folderZrzutu, folderReceptur);
                if (Directory.Exists(folderZrzutu))
                {
                    Directory.Delete(folderZrzutu, true); // na dysku już był folder zrzutu
                }
                Directory.CreateDirectory(folderZrzutuReceptury);

                // skopiuj receptury
                String[] pliki = Directory.GetFiles(folderReceptur2, "*(usr)");
                foreach (String plik in pliki)
                {
                    String destinationPath = Path.Combine(folderZrzutuReceptury, Path.GetFileName(plik));
                    File.Copy(plik, destinationPath, true);
                }

                StringBuilder ArgumentsSB = new StringBuilder();
                ArgumentsSB.Append("/trybPracy 2 ");
                ArgumentsSB.AppendFormat("/katalogDB {0} ", CytujArgument(Path.Combine(katalogProduktu, IntegratorSystemu.KatalogDBWProdukcie)));
                ArgumentsSB.AppendFormat("/serwerDB {0} ", CytujArgument(serwer));
                ArgumentsSB.AppendFormat("/baza {0} ", CytujArgument(baza));
                ArgumentsSB.Append("/rodzajZrzutu ZK ");
                ArgumentsSB.AppendFormat("/docelowyKatalogDB {0} ", CytujArgument(folderZrzutuDB));
                (ppf.SlownikDanych["app"]) = Path.Combine(katalogProduktu, "com.qualelix.System7.KreatorBazyDanych.exe");
                (ppf.SlownikDanych["args"]) = ArgumentsSB.ToString();
                // Called directly, not via MetodaWykonywanaWWatku, so the wizard runs on the
                // calling thread while the form only supplies the dictionary and shows output
                // lines.
                UruchomKreatorBazyDanych(ppf);
                if (!(bool)ppf.SlownikDanych["rezultat"])
                {
                    throw new InvalidOperationException((String)ppf.SlownikDanych["opisBledu"]);
                }

                // spakuj
                sciezkaDoPaczki = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + numerZK + ".zip");
                ICSharpCode.SharpZipLib.Zip.FastZip fz = new ICSharpCode.SharpZipLib.Zip.FastZip();
                fz.CreateZip(sciezkaDoPaczki, folderZrzutu, true, null);

                // usuń folder wynikowy
                Directory.Delete(folderZrzutu, true);

            }
            catch (Exception ex)
            {
                _Logger.Error(ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// Logs in to the API and, if that succeeds, asks it to update the product from the given
        /// ZIP URL. Parent and product come from the last three segments of their SVN addresses,
        /// along with the parent revision and commit description; recipes are not kept. A rejected
        /// login or update throws InvalidOperationException with the server's text. Task.Wait wraps
        /// task exceptions in AggregateException, and everything is logged and rethrown.
        /// </summary>
        public static void EksportujProduktDEVDoTST(String adresSerweraCR, String loginCR, String hasloCR,
            String urlDoPobraniaPlikuZIP, String opisZatwierdzeniaSVN,
            String adresSVNRodzica, Int64 rewizjaSVNRodziaca, String adresSVNProduktu)
        {
            try
            {
                KlientApi klientApi = new KlientApi(adresSerweraCR);
                var task = Task.Run(() => klientApi.Zaloguj(loginCR, hasloCR));
                task.Wait();
                if (task.Result.OK)
                {
                    String sciezkaRodzica = DajSciezkeZAdresuSVN(adresSVNRodzica);
                    String sciezkaProduktu = DajSciezkeZAdresuSVN(adresSVNProduktu);
                    com.qualelix.Api.DTO.KonfiguracjaAktualizacjiProduktu cfg = new com.qualelix.Api.DTO.KonfiguracjaAktualizacjiProduktu();
                    cfg.Url = sciezkaProduktu;
                    cfg.Rodzic = sciezkaRodzica;
                    cfg.RewizjaRodzica = rewizjaSVNRodziaca;
                    cfg.Opis = opisZatwierdzeniaSVN;
                    cfg.PozostawReceptury = false;
                    var taskEksportuProduktu = Task.Run(() => klientApi.AktualizujProdukt(cfg, urlDoPobraniaPlikuZIP));
                    taskEksportuProduktu.Wait();
                    if (!taskEksportuProduktu.Result.OK)
                    {
                        throw new InvalidOperationException(taskEksportuProduktu.Result.Blad);
                    }

                }
                else
                {
                    throw new InvalidOperationException(task.Result.Blad);
                }
            }
            catch (Exception ex)
            {
                _Logger.Error(ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// Joins the last three slash-separated segments: "x/y/a/b/c" gives "a/b/c". A trailing
        /// slash shifts this to "b/c/", and fewer than three segments throws
        /// IndexOutOfRangeException.
        /// </summary>
        private static string DajSciezkeZAdresuSVN(string adresSVN)
        {
            String[] czesci = adresSVN.Split('/');
            string sciezkaRodzica = String.Format("{0}/{1}/{2}", czesci[czesci.Length - 3], czesci[czesci.Length - 2], czesci[czesci.Length - 1]);
            return sciezkaRodzica;
        }

        /// <summary>
        /// Same flow as EksportujProduktDEVDoTST, but it calls AktualizujProduktPrd with the TST
        /// address and revision as the parent and sends no ZIP URL.
        /// </summary>
        public static void EksportujProduktTSTDoPRD(String adresSerweraCR, String loginCR, String hasloCR,
            String adresSVNProduktuTST, Int64 rewizjaSVNProduktuTST, String adresSVNProduktuPRD, string opisModyfikacjiDlaSVN)
        {
            try
            {
                KlientApi klientApi = new KlientApi(adresSerweraCR);
                var task = Task.Run(() => klientApi.Zaloguj(loginCR, hasloCR));
                task.Wait();
                if (task.Result.OK)
                {
                    String sciezkaRodzica = DajSciezkeZAdresuSVN(adresSVNProduktuTST);
                    String sciezkaProduktu = DajSciezkeZAdresuSVN(adresSVNProduktuPRD);
                    com.qualelix.Api.DTO.KonfiguracjaAktualizacjiProduktu cfg = new com.qualelix.Api.DTO.KonfiguracjaAktualizacjiProduktu();
                    cfg.Url = sciezkaProduktu;
                    cfg.Rodzic = sciezkaRodzica;
                    cfg.RewizjaRodzica = rewizjaSVNProduktuTST;
                    cfg.Opis = opisModyfikacjiDlaSVN;
                    cfg.PozostawReceptury = false;
                    var taskEksportuProduktu = Task.Run(() => klientApi.AktualizujProduktPrd(cfg));
                    taskEksportuProduktu.Wait();
                    if (!taskEksportuProduktu.Result.OK)
                    {
                        throw new InvalidOperationException(taskEksportuProduktu.Result.Blad);
                    }

                }
                else
                {
                    throw new InvalidOperationException(task.Result.Blad);
                }
            }
            catch (Exception ex)
            {
                _Logger.Error(ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// Logs in and fetches the SVN address, login and password for a product and access kind.
        /// The outputs stay null unless the reply's Uid equals the requested product id; a mismatch
        /// throws. Errors are logged and rethrown.
        /// </summary>
        public static void DajDaneSVN(string adresSerweraCR, string loginCR, string hasloCR,
            Int64 idProduktu, com.qualelix.Api.DTO.RodzajDostepu rd, out String adresSVN, out String loginSVN, out String hasloSVN)
        {
            adresSVN = null;
            loginSVN = null;
            hasloSVN = null;
            try
            {
                KlientApi klientApi = new KlientApi(adresSerweraCR);
                var task = Task.Run(() => klientApi.Zaloguj(loginCR, hasloCR));
                task.Wait();
                if (task.Result.OK)
                {
                    var task2 = Task.Run(() => klientApi.DajDaneDoSvn(idProduktu, rd));
                    task2.Wait();
                    if (task2.Result.Uid != idProduktu)
                    {
                        throw new InvalidOperationException("Serwer nie zwraca danych svn." );
                    }
                    adresSVN = task2.Result.Url;
                    loginSVN = task2.Result.Login;
                    hasloSVN = task2.Result.Haslo;
                }
                else
                {
                    throw new InvalidOperationException(task.Result.Blad);
                }
            }
            catch (Exception ex)
            {
                _Logger.Error(ex.ToString());
                throw;
            }

        }


        /// <summary>
        /// Logs in and returns the user's licence list when the status is OK; any other status, or
        /// a rejected login, throws with the server's error text.
        /// </summary>
        public static List<com.qualelix.Api.DTO.Licencja> DajLicencjeUzytkownika(string adresSerweraCR, string loginCR, string hasloCR)
        {
            try
            {
                KlientApi klientApi = new KlientApi(adresSerweraCR);
                var task = Task.Run(() => klientApi.Zaloguj(loginCR, hasloCR));
                task.Wait();
                if (task.Result.OK)
                {
                    var task2 = Task.Run(() => klientApi.DajLicencjeUzytkownika());
                    task2.Wait();
                    if (task2.Result.StatusOperacji != com.qualelix.Api.DTO.StatusOperacji.OK)
                    {
                        throw new InvalidOperationException(task2.Result.Blad);
                    }
                    return task2.Result.Licencje;
                }
                else
                {
                    throw new InvalidOperationException(task.Result.Blad);
                }
            }
            catch (Exception ex)
            {
                _Logger.Error(ex.ToString());
                throw;
            }
        }
    }
}
