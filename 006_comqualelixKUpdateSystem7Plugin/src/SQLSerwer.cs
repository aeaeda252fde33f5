/*
 * Finds local SQL Server instances and lists, drops, backs up and removes their databases, and can
 * uninstall whole instances through the shared installer object. The uninstall path runs in a
 * fixed order: it confirms with the user, then collects the instances of the installer's major
 * version that hold a "System7App" login, together with their databases that have that user. It
 * then shows a summary and asks again. For each instance it backs up and drops every listed
 * database, then uninstalls the instance. Errors are logged, shown in message boxes, or wrapped
 * with the server and database name and rethrown, depending on the method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.SqlServer.Management.Smo;
using System.Data.SqlClient;
using com.qualelix.System7.IntegratorUslug.Funkcje;
using System.IO;

namespace com.qualelix.KUpdate.System7Plugin
{
    public static class SQLSerwer
    {
        /// <summary>
        /// Shared logger for every method of the class; DajListeLokalnychInstancjiSerwera and
        /// DajPodlaczonySerwer log full exception text through it.
        /// </summary>
        internal static log4net.ILog _Logger = log4net.LogManager.GetLogger(typeof(SQLSerwer));

        /// <summary>
        /// One installer instance serves both the version check in DajInstancjeSerweraDlaSystem7
        /// and the uninstall step, so both always use the same SQL Server major version.
        /// </summary>
        private static InstalatorSQLSerwera _InstalatorSQLSerwera = new InstalatorSQLSerwera2014();

        /// <summary>
        /// Daje instalator SQL Serwera
        /// </summary>
        public static InstalatorSQLSerwera InstalatorSQLSerwera
        {
            get { return _InstalatorSQLSerwera; }
        }

        /// <summary>
        /// Daje dostępne lokalne instancje serwera
        /// </summary>
        /// <returns></returns>
        public static List<string> DajListeLokalnychInstancjiSerwera()
        {
            // The list may come back partial or empty: an enumeration error is logged and shown,
            // and whatever was collected so far is returned.
            List<string> wyniki = new List<string>();
            try
            {
                // Passing true limits the enumeration to instances on the local machine.
                System.Data.DataTable servers = Microsoft.SqlServer.Management.Smo.SmoApplication.EnumAvailableSqlServers(true);
                foreach (System.Data.DataRow server in servers.Rows)
                {
                    string serverName = server["Server"].ToString();
                    // A default instance has an empty or DBNull Instance column, and ToString
                    // gives an empty string for both, so only the machine name is used. For
                    // example, Server "PC01" with Instance "SQLEXPRESS" becomes "PC01\SQLEXPRESS".
                    if (server["Instance"] != null && server["Instance"].ToString().Length > 0)
                    {
                        serverName = serverName + "\\" + server["Instance"].ToString();
                    }
                    wyniki.Add(serverName);
                }
            }
            catch (Exception ex)
            {
                _Logger.Error(ex.ToString());
                System.Windows.Forms.MessageBox.Show(ex.Message, "Error");
            }
            return wyniki;
        }

        /// <summary>
        /// Daje obiekt serwera podłączonego wg logowania sa
        /// </summary>
        /// <param name="instancja"></param>
        /// <param name="hasloSa"></param>
        /// <returns></returns>
        public static Server DajPodlaczonySerwer(string instancja, string hasloSa)
        {
            try
            {
                Microsoft.SqlServer.Management.Common.ServerConnection sc = new Microsoft.SqlServer.Management.Common.ServerConnection();
                // SQL Server authentication as sa, not Windows authentication.
                sc.LoginSecure = false;
                sc.Login = "sa";
                sc.Password = hasloSa;
                sc.ServerInstance = instancja;
                Server serwer = new Server(sc);
                // SMO connects lazily; reading VersionString makes it query the server, so a wrong
                // password or an unreachable instance throws here and is logged and rethrown.
                string wersja = serwer.Information.VersionString;
                return serwer;
            }
            catch (Exception ex)
            {
                _Logger.Error(ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// Daje listę nazw baz danych dla instancji SQL'a
        /// </summary>
        /// <param name="instancja"></param>
        /// <returns></returns>
        public static List<string> DajListeBazDlaInstancjiSerwera(string instancja)
        {
            List<string> wyniki = new List<string>();
            SqlConnectionStringBuilder scsb = new SqlConnectionStringBuilder();
            scsb.DataSource = instancja;
            // Uses the current Windows account, unlike the sa-based methods, so the listed
            // databases depend on that account's rights.
            scsb.IntegratedSecurity = true;

            string connectionString = scsb.ToString();
            SqlConnection myConnection = new SqlConnection(connectionString);
            myConnection.Open();
            // The Databases schema collection has one row per database, with its name in the
            // database_name column.
            System.Data.DataTable myDatabases = myConnection.GetSchema("Databases");
            myConnection.Close();
            foreach (System.Data.DataRow database in myDatabases.Rows)
            {
                string dbName = database["database_name"].ToString();
                // The comparison is exact and case-sensitive, so only these four spellings count
                // as system databases and are left out.
                bool czySystemowa = dbName == "master" || dbName == "tempdb" || dbName == "model" || dbName == "msdb";
                if (!czySystemowa)
                    wyniki.Add(dbName);
            }
            return wyniki;
        }

        /// <summary>
        /// Wykonuje drop database na serwerze i bazie
        /// </summary>
        /// <param name="serwer"></param>
        /// <param name="baza"></param>
        /// <param name="hasloSa"></param>
        public static void UsunBazeDanych2(string serwer, string baza, string hasloSa)
        {
            SqlConnectionStringBuilder scsb = new SqlConnectionStringBuilder();
            scsb.UserID = "sa";
            scsb.Password = hasloSa;
            scsb.DataSource = serwer;
            // Connecting to master keeps the connection off the database being dropped.
            scsb.InitialCatalog = "master";
            scsb.Pooling = true;
            scsb.ConnectTimeout = 15;
            scsb.MultipleActiveResultSets = true;


            try
            {
                using (SqlConnection myConnection = new SqlConnection(scsb.ConnectionString))
                {
                    myConnection.Open();
                    // Closing brackets are doubled so the name stays inside the bracketed
                    // identifier, e.g. baza "a]b" gives "drop database [a]]b]". A null name
                    // becomes empty instead of throwing at Replace.
                    using (var cmd = new SqlCommand(String.Format("drop database [{0}]", (baza ?? String.Empty).Replace("]", "]]")), myConnection))
                    {
                        cmd.ExecuteNonQuery();
                    }

                }
            }
            catch (Exception ex)
            {
                // Every failure, including a failed login or open, is rethrown as one exception
                // naming server and database, with the original as inner exception.
                Exception okutka = new Exception(String.Format("Cannot drop database: {0} -> {1}", serwer, baza), ex);
                throw okutka;
            }

        }

        /// <summary>
        /// Wykonuje drop database na serwerze i bazie
        /// </summary>
        /// <param name="serwer"></param>
        /// <param name="baza"></param>
        /// <param name="hasloSa"></param>
        public static void UsunBazeDanych(string serwer, string baza, string hasloSa)
        {
            SqlConnectionStringBuilder scsb = new SqlConnectionStringBuilder();
            scsb.UserID = "sa";
            scsb.Password = hasloSa;
            scsb.DataSource = serwer;
            scsb.InitialCatalog = "master";
            scsb.Pooling = true;
            scsb.ConnectTimeout = 15;
            scsb.MultipleActiveResultSets = true;


            try
            {
                using (SqlConnection myConnection = new SqlConnection(scsb.ConnectionString))
                {
                    // The System.Data.SqlClient connection is never opened; it only carries the
                    // built connection string into the Microsoft.Data.SqlClient connection that
                    // SMO uses.
                    Microsoft.SqlServer.Management.Common.ServerConnection scon = new Microsoft.SqlServer.Management.Common.ServerConnection(new Microsoft.Data.SqlClient.SqlConnection(myConnection.ConnectionString));
                    Server serwerek = new Server(scon);
                    // KillDatabase drops the database after ending its active connections, so it
                    // does not fail on open sessions as a plain drop database can.
                    serwerek.KillDatabase(baza);
                }
            }
            catch (Exception ex)
            {
                Exception okutka = new Exception(String.Format("Cannot drop database: {0} -> {1}", serwer, baza), ex);
                throw okutka;
            }
        }

        /// <summary>
        /// Odinstalowuje SQL Serwer oraz wszystkie wystąpienia baz danych na instancjach
        /// </summary>
        /// <param name="folderSQLSerwera"></param>
        public static void OdinstalujSQLSerwerIBazy(string folderSQLSerwera)
        {
            // First confirmation, with No as the default button; answering No leaves the method
            // before any instance is enumerated.
            if (System.Windows.Forms.MessageBox.Show(Tlumacz.DajTekst(Teksty.S7_CzyUsunacSQLSerwerIBazyDanych), Tlumacz.DajTekst(Teksty.Uwaga), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
            {
                //uzyskaj dane
                Dictionary<Server, List<Database>> wystapienia = DajInstancjeSerweraDlaSystem7();

                StringBuilder sbInfo = new StringBuilder();
                sbInfo.AppendLine(Tlumacz.DajTekst(Teksty.S7_InstancjeSQLSerweraIBazyDanychZostanaUsuniete));
                // Builds one line per server, e.g. "PC01\SQLEXPRESS: DbA, DbB", using the flag so
                // commas go only between names.
                foreach (var serwer in wystapienia.Keys)
                {
                    sbInfo.AppendLine();
                    sbInfo.Append(serwer.Name + ": ");
                    bool juzSaWartosci = false;
                    foreach (var db in wystapienia[serwer])
                    {
                        if (juzSaWartosci)
                            sbInfo.Append(", ");

                        sbInfo.Append(db.Name);
                        juzSaWartosci = true;
                    }
                }
                sbInfo.AppendLine();
                sbInfo.AppendLine();
                sbInfo.AppendLine(Tlumacz.DajTekst(Teksty.S7_CzyJestesPewny));


                // Second confirmation after showing exactly which instances and databases will go;
                // anything but Yes stops here.
                if (System.Windows.Forms.MessageBox.Show(sbInfo.ToString(), Tlumacz.DajTekst(Teksty.Uwaga), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
                    return;

                StringBuilder sbWynik = new StringBuilder();
                foreach (var serwer in wystapienia.Keys)
                {
                    try
                    {
                        // The servers were disconnected while being collected, so each one is
                        // reconnected before its databases are processed.
                        serwer.ConnectionContext.Connect();
                        foreach (var db in wystapienia[serwer])
                        {
                            try
                            {
                                // The backup name is the database name, a dot, a minute-resolution
                                // yyyyMMddHHmm stamp, and ".bak". Two runs for the same database
                                // within one minute produce the same file name.
                                string plikBackupu = String.Format("{0}.{1}.bak", db.Name, DateTime.Now.ToString("yyyyMMddHHmm"));
                                // The reported path joins the server's BackupDirectory with the
                                // file name, while the backup device itself receives only the bare
                                // file name.
                                sbWynik.AppendLine(Tlumacz.DajTekst(Teksty.S7_BazaBackupDoPliku).Replace("{db}", db.Name).Replace("{file}", String.Format("{0}\\{1}", serwer.BackupDirectory, plikBackupu)));
                                WykonajBackupBazyDanych(serwer, db.Name, plikBackupu);
                                // Each database is dropped only after its backup returns; a failed
                                // backup throws first, so that database is kept.
                                serwer.KillDatabase(db.Name);
                                sbWynik.AppendLine(Tlumacz.DajTekst(Teksty.S7_BazaUsunieta).Replace("{db}", db.Name));
                            }
                            catch (Exception ex)
                            {
                                // Wraps the failure with the translated message naming server and
                                // database; the outer catch receives it.
                                Exception error = new Exception(Tlumacz.DajTekst(Teksty.S7_NieMoznaUsunacBazyDanych).Replace("{server}", serwer.Name).Replace("{db}", db.Name), ex);
                                throw error;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure closes this server's connection, shows the error and ends
                        // the whole method. Later servers are not processed, this server is not
                        // uninstalled, and no report is shown.
                        if (serwer.ConnectionContext.IsOpen)
                            serwer.ConnectionContext.Disconnect();

                        System.Windows.Forms.MessageBox.Show(ex.ToString(), "Error");
                        return;
                    }

                    // Runs only after every listed database of this instance is backed up and
                    // dropped. This call sits outside the try, so its exceptions go to the caller.
                    InstalatorSQLSerwera.OdinstalujSQLSerwer(folderSQLSerwera, serwer.Name);
                    sbWynik.AppendLine(Tlumacz.DajTekst(Teksty.S7_SQLSerwerUsuniety).Replace("{server}", serwer.Name));
                }
                // The report appears only when at least one instance was found.
                if (wystapienia.Keys.Count > 0)
                {
                    System.Windows.Forms.MessageBox.Show(sbWynik.ToString(), Tlumacz.DajTekst(Teksty.S7_RaportZUsuwaniaSQLSerweraIBazDanych), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Wykonuje kopię bezpieczeństwa bazy danych
        /// </summary>
        /// <param name="serwer"></param>
        /// <param name="bazaDanych"></param>
        /// <param name="plik"></param>
        private static void WykonajBackupBazyDanych(Server serwer, string bazaDanych, string plik)
        {
            // Full database backup: Incremental false means not differential, and Initialize true
            // overwrites any backup sets already in the target file.
            Backup bkpDBFull = new Backup();
            bkpDBFull.Action = BackupActionType.Database;
            bkpDBFull.Database = bazaDanych;
            bkpDBFull.Incremental = false;
            bkpDBFull.Initialize = true;
            bkpDBFull.LogTruncation = BackupTruncateLogType.Truncate;

            // The device gets the plain file name built by the caller, with no directory.
            BackupDeviceItem bdiDBFull = new BackupDeviceItem(plik, DeviceType.File);
            bkpDBFull.Devices.Add(bdiDBFull);
            // Runs the backup on the given server's current connection and blocks until it
            // finishes or throws.
            bkpDBFull.SqlBackup(serwer);

        }

        /// <summary>
        /// Daje instancje SQL serwera dla systemu 7, porzuca instancje serwera bez bazy i bez instancji
        /// </summary>
        /// <returns></returns>
        private static Dictionary<Server, List<Database>> DajInstancjeSerweraDlaSystem7()
        {
            // Servers are added only when their major version matches the installer and they have
            // a System7App login. Instances that fail to connect or to answer any check are
            // skipped silently by the empty catch.
            Dictionary<Server, List<Database>> wystapienia = new Dictionary<Server, List<Database>>();
            List<string> instancje = SQLSerwer.DajListeLokalnychInstancjiSerwera();
            foreach (string ins in instancje)
            {
                try
                {
                    Server serwer = new Server(ins);
                    // Windows authentication is used here, while the drop methods log in as sa.
                    serwer.ConnectionContext.LoginSecure = true;
                    serwer.ConnectionContext.Connect();
                    // Only the major version is compared, so any minor or build of the installer's
                    // SQL Server version matches.
                    bool czyWersjaPasuje = serwer.Information.Version.Major == InstalatorSQLSerwera.DajNumerWersjiSerweraSQL();
                    if (czyWersjaPasuje && serwer.Logins.Contains("System7App"))
                    {
                        // The server is added before its databases are scanned, so it stays in the
                        // result with an empty list when none of its databases has a System7App
                        // user. It also keeps a partial list if the scan throws midway.
                        wystapienia[serwer] = new List<Database>();
                        foreach (Database db in serwer.Databases)
                        {
                            if (db.Users.Contains("System7App"))
                            {
                                wystapienia[serwer].Add(db);
                            }
                        }
                    }
                    // The connection is closed after collection; OdinstalujSQLSerwerIBazy
                    // reconnects before working on the server.
                    if (serwer.ConnectionContext.IsOpen)
                        serwer.ConnectionContext.Disconnect();


                }
                catch (Exception) { }
            }
            return wystapienia;
        }
    }
}
