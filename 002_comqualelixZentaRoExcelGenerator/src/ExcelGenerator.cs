/*
 * Exports database tables to XML files in an update folder, driven by Excel template files.
 * Generuj can first clone the database into a Snapshot folder. It then copies one template
 * subfolder into DB\XLSUpdate with a format.txt marker, collects table names from every
 * PlikiAktualizujaceBazeDanych.txt in the sibling subfolders, and calls GenerujXML for each table
 * over one shared open connection. GenerujXML reads the table's template configuration through
 * ExcelTools, builds the query with the first SQLGenerator that accepts the table, checks key
 * uniqueness and writes the XML in the requested format. Further helpers check that elements point
 * at published recipe files, and copy or delete folder trees.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Data.OleDb;

using com.qualelix.System7.Narzedzia;

using System.Security;
using System.Security.Util;
using System.Security.Principal;
using com.qualelix.tools.Komunikaty;
using com.qualelix.System7.IntegratorSystemu;
using static com.qualelix.tools.MSSqlHelper.SnapshotHelper;
using com.qualelix.tools.MSSqlHelper.Definicje;
using S7DBBHelper;
using com.qualelix.System7.LB;
 

namespace com.qualelix.ZentaRo.ExcelGenerator
{
    public class ExcelGenerator
    {
        /// <summary>
        /// Only declared here and never assigned in this class, so it holds the zero value of
        /// FormatPlikuXML.
        /// </summary>
        public static readonly FormatPlikuXML DomyslnyFormatXML;

        //podfolderFolderuSzablonyXLS: NazwaMagazynu
        //folderSzablonyXLS: Folder nazwaPliku.mag
        //docelowyFolderDB: ..\DB
        public void Generuj(string podfolderFolderuSzablonyXLS, string docelowyFolderDB, string serwer, string baza, bool generujSnapshot, FormatPlikuXML format)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // The user id and password come from IntegratorSystemu and serve both the snapshot and
            // the export connection; szukajWewNazwieKolumny is passed on as the login.
            string szukajWewNazwieKolumny = IntegratorSystemu.DB_UserID;
            string passWord = IntegratorSystemu.DB_Password;
            // Holds the table being processed so the wrapping exception can name it; it stays
            // empty if the failure happens before the export loop.
            string tabela = "";
            try
            {
                // The snapshot is taken before any template is copied, so a failed clone stops the
                // run with nothing written to XLSUpdate.
                if (generujSnapshot)
                    GenerujSnapshot(docelowyFolderDB, serwer, baza, szukajWewNazwieKolumny, passWord);
                string docelowyFolderXLSUpdate = docelowyFolderDB + @"\" + "XLSUpdate";
                if (!Directory.Exists(docelowyFolderXLSUpdate))
                    Directory.CreateDirectory(docelowyFolderXLSUpdate);
                // format.txt records the chosen format name, e.g. s7, next to the generated files.
                File.WriteAllText(Path.Combine(docelowyFolderXLSUpdate, "format.txt"), format.ToString());
                // Only files directly in the given subfolder are copied, overwriting earlier
                // copies; its own subfolders are not descended into.
                var files = Directory.GetFiles(podfolderFolderuSzablonyXLS, "*.*", SearchOption.TopDirectoryOnly);
                foreach (var file in files)
                {
                    File.Copy(
                        file, 
                        Path.Combine(
                            docelowyFolderXLSUpdate, 
                            Path.GetFileName(file)),
                        true);
                }
                // The table list is built from the parent of the given subfolder, so every sibling
                // subfolder with a list file contributes tables, not only the one whose files were
                // copied.
                var folderSzablonyXLS = Directory.GetParent(podfolderFolderuSzablonyXLS).FullName;
                List<string> listaTabelXLS = DajListeTabelZPlikowTXT(folderSzablonyXLS);
                SqlConnectionStringBuilder builder = DajSqlConnectionStringBuilder(serwer, baza, szukajWewNazwieKolumny, passWord);
                // One connection is opened for all tables and is closed by the using block even
                // when a table fails.
                using (SqlConnection polaczenieDB = new SqlConnection(builder.ConnectionString))
                {
                    polaczenieDB.Open();
                    
                    foreach (string tabela2 in listaTabelXLS)
                    {
                        tabela = tabela2;
                        GenerujXML(
                            tabela2,
                            polaczenieDB,
                            folderSzablonyXLS,
                            docelowyFolderXLSUpdate,
                            format);
                    }
                }

            }
            catch (Exception e)
            {
                // Any failure, including one from the snapshot or the file copying, is rethrown
                // with the current table name, e.g. "Tabela: ELEMENT", and the original as inner
                // exception.
                throw new InvalidOperationException("Tabela: " + tabela, e);
            }
        }

        /// <summary>
        /// Znajduje listę plików xls ze exportem i zwraca listę tabel.
        /// </summary>
        /// <param name="folderSzablonyXLS">
        /// folderSzablonyXLS def: ..\Magazyn.mag\XLS_SYSTEM7_EXPORT
        /// lub każdy magazyn.mag
        /// </param>
        /// <returns>
        /// Nazwa tabel bez DBO (jest w pliku)
        /// </returns>
        private List<string> DajListeTabelZPlikowTXT(string folderSzablonyXLS)
        {
            List<string> listaTabelDoAktualizajiXLS = new List<string>();
            // Only immediate subfolders are scanned; a subfolder without
            // PlikiAktualizujaceBazeDanych.txt is skipped.
            var dirs = Directory.GetDirectories(folderSzablonyXLS);
            foreach (var dir in dirs)
            {
                var plikZListaPlikowXLS = Path.Combine(dir, "PlikiAktualizujaceBazeDanych.txt");
                if (File.Exists(plikZListaPlikowXLS))
                {
                    var lista = DajListeTabelZPlikuTXT(plikZListaPlikowXLS);
                    listaTabelDoAktualizajiXLS.AddRange(lista);
                }
            }
            // Each list file already drops its own repeats, but several subfolders can name the
            // same table; Distinct keeps the first occurrence, so order follows folder enumeration
            // and then line order.
            var result = listaTabelDoAktualizajiXLS.Distinct().ToList();
            return result;
        }

        /// <summary>
        /// Builds SQL Server login settings with pooling, a 15-second connect timeout and
        /// MultipleActiveResultSets, which lets several commands on one connection have open
        /// results at the same time.
        /// </summary>
        private SqlConnectionStringBuilder DajSqlConnectionStringBuilder(string serwer, string baza, string login, string haslo)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.UserID = login;
            builder.Password = haslo;
            builder.DataSource = serwer;
            builder.InitialCatalog = baza;
            builder.Pooling = true;
            builder.ConnectTimeout = 15;
            builder.MultipleActiveResultSets = true;
            return builder;
        }

        /// <summary>
        /// Turns each non-blank line of a list file into a table name. At most one leading tag
        /// among ZK:, WA: and TB: is stripped, case-sensitively, before parsing; e.g.
        /// "TB:KT_SYSTEM7_DBO_ELEMENT.xls" becomes ELEMENT. Lines whose remainder lacks a known
        /// prefix give null and are dropped, and repeated names are kept once.
        /// </summary>
        private List<string> DajListeTabelZPlikuTXT(string plikZListaPlikowXLS)
        {
            var tabele = new List<string>();
            if (File.Exists(plikZListaPlikowXLS))
            {
                var linie = File.ReadAllLines(plikZListaPlikowXLS);
                var nag = new[] { "ZK:", "WA:", "TB:" };
                foreach (var nazwaPliku in linie)
                {
                    var nazwaPlikuBezNag = nazwaPliku.Trim();
                    if (string.IsNullOrEmpty(nazwaPlikuBezNag))
                        continue;
                    foreach (var nag1 in nag)
                        if (nazwaPlikuBezNag.StartsWith(nag1))
                        {
                            nazwaPlikuBezNag = nazwaPlikuBezNag.Remove(0, nag1.Length);
                            break;
                        }
                    var nazwaTabeli = ExcelTools.DajNazweTabeliZNazwyPlikuXLS(nazwaPlikuBezNag);
                    if (nazwaTabeli != null && !tabele.Contains(nazwaTabeli))
                        tabele.Add(nazwaTabeli);
                }
            }
            return tabele;
        }

        /// <summary>
        /// Generuje plik xml na podstawie wczytanego zapytania.
        /// 
        /// Na podstawie pliku xls z dodatkowymi informacjami takimi jak:
        /// - klucza unikalnego (wedle którego ma się odbywać porównanie tabel w czasie aktualizowania)
        /// - opcjonalorych relacji (obcych kluczy)
        /// - czy w czasie aktualizacji należy wyczycić tabelę?
        /// generuje zapytanie sql i plik xml.
        /// </summary>
        /// <param name="tabela">Tabela do wygenerowania w formacie xml.</param>
        /// <param name="polaczenieDB">Otwarte połączenie z bazą danych.</param>
        /// <param name="folderSzablonyXLS">folderSzablonyXLS def: ..\Magazyn.mag\XLS_SYSTEM7_EXPORT
        /// lub każdy magazyn.mag (nie def:).</param>
        /// <param name="docelowyFolderXLSUpdate">Folder docelowy plików xml (def.: $(DBFolder)\XLSUpdate)</param>
        private void GenerujXML(
            string tabela,
            SqlConnection polaczenieDB,
            string folderSzablonyXLS,
            string docelowyFolderXLSUpdate,
            FormatPlikuXML formatXML)
        {
            string sql = string.Empty;
            // The template name always uses the DBO prefix; e.g. table ELEMENT maps to
            // KT_SYSTEM7_DBO_ELEMENT.xls.
            string nazwaPlikuExcel = String.Format("KT_SYSTEM7_DBO_{0}.xls", tabela);

            string nazwaPliku = Path.Combine(docelowyFolderXLSUpdate, nazwaPlikuExcel);

            // A copy in XLSUpdate wins. Otherwise the first subfolder of folderSzablonyXLS holding
            // the file is used, in the order GetDirectories returns them.
            if (!File.Exists(nazwaPliku))
            {
                var dirs = Directory.GetDirectories(folderSzablonyXLS);
                foreach (var dir in dirs)
                {
                    var path = Path.Combine(dir, nazwaPlikuExcel);
                    if (File.Exists(path))
                    {
                        nazwaPliku = path;
                        break;
                    }
                }
            }
            if (!File.Exists(nazwaPliku))
                throw new FileNotFoundException(nazwaPliku);

            FileInfo plik = new FileInfo(nazwaPliku);
            //2. Pozyskanie infomracji z pliku do konfiguracji.
            KonfiguracjaPlikuXLS konfiguracja = ExcelTools.PobierzKonfiguracje(plik);
            StringBuilder zapytanieSql = new StringBuilder();
            List<string> listaKolumn;

            // Only the first generator that accepts the table writes the query and reports its
            // columns; if none accepts it, the query stays empty.
            foreach (var sQLGenerator in SQLGenerator.DajSQLGeneratoryDoGenerowaniaZS7())
            {
                if (sQLGenerator.CzyObslugujeTabele(tabela))
                {
                    listaKolumn = new List<string>();
                    sQLGenerator.Generuj(konfiguracja, polaczenieDB, zapytanieSql, listaKolumn);
                    zapytanieSql.AppendLine();
                    // The columns the generator reported are handed to Zlacz with the ", "
                    // separator and the "order by " prefix, after the line break appended above.
                    zapytanieSql.Zlacz(listaKolumn, ", ", "order by ", string.Empty, null);
                    break;
                }
            }
            // Uniqueness is checked on the live table before any output is written, so a table
            // with duplicate keys gets no XML file.
            if (!SprawdzUnikalnoscWTabeli(polaczenieDB, konfiguracja, out string kolumnySQL))
                throw new InvalidOperationException(
                    string.Format(
                        "Dane w tabeli: {0} nie są unikalne dla klucza: {1}",
                        konfiguracja.nazwaTabeli,
                        kolumnySQL));
            // The output shares the template's base name, e.g. KT_SYSTEM7_DBO_ELEMENT.xml.
            var plikDocelowyXML = Path.Combine(docelowyFolderXLSUpdate, Path.ChangeExtension(nazwaPlikuExcel, ".xml"));
            switch (formatXML)
            {
                // The s7 format passes an open data reader to EksportujSqlDataReader instead of
                // first filling a DataTable.
                case FormatPlikuXML.s7:
                    using (var command = new SqlCommand(zapytanieSql.ToString(), polaczenieDB))
                    using (var reader = command.ExecuteReader())
                        reader.EksportujSqlDataReader(tabela, plikDocelowyXML);
                    break;
                // Every other format loads the result into a DataTable named after the template
                // file and writes it with its schema embedded, so column types travel with the
                // data.
                default:
                    var dataTable = ExcelTools.DajTabeleZBazyDanych(polaczenieDB, zapytanieSql.ToString());
                    dataTable.TableName = nazwaPlikuExcel;
                    dataTable.WriteXml(plikDocelowyXML, XmlWriteMode.WriteSchema);
                    break;
            }
        }

        /// <summary>
        /// Reports whether the configured unique key has no duplicates in the table, and returns
        /// the key columns as text for the error message. An empty key counts as unique. Example:
        /// key [ID, KOD] runs select ID, KOD from T group by ID, KOD having count(*) &gt; 1, and
        /// any row returned is a duplicated key.
        /// </summary>
        private bool SprawdzUnikalnoscWTabeli(SqlConnection polaczenieDB, KonfiguracjaPlikuXLS konfiguracjaPlikuXLS, out string kolumnyKluczaJakoString)
        {
            string sql = string.Empty;
            kolumnyKluczaJakoString = string.Empty;
            try
            {

                if (konfiguracjaPlikuXLS.kluczUnikalny.Length > 0)
                {
                    kolumnyKluczaJakoString = konfiguracjaPlikuXLS.kluczUnikalny[0];
                    for (int i = 1; i < konfiguracjaPlikuXLS.kluczUnikalny.Length; i++)
                    {
                        kolumnyKluczaJakoString += ", " + konfiguracjaPlikuXLS.kluczUnikalny[i];
                    }
                    sql = String.Format("select {0} from {1} group by {0} having count(*) > 1", kolumnyKluczaJakoString, konfiguracjaPlikuXLS.nazwaTabeli);
                    SqlCommand cmd = new SqlCommand(sql, polaczenieDB);
                    cmd.CommandType = CommandType.Text;
                    SqlDataAdapter da = new SqlDataAdapter();
                    da.SelectCommand = cmd;
                    DataTable wynik = new DataTable();
                    da.Fill(wynik);
                    if (wynik.Rows.Count == 0)
                        return true;
                    // The only tolerated duplicate is in KONTAKT with a one-column key whose
                    // single repeated value is NULL, e.g. several contacts lacking the key value;
                    // any other duplicate makes the check fail.
                    return konfiguracjaPlikuXLS.nazwaTabeli == "KONTAKT" && wynik.Rows.Count == 1 && wynik.Columns.Count == 1 && wynik.Rows[0][0] == DBNull.Value;
                }
                return true;

            }
            catch (Exception e)
            {
                // Rethrown with the failing SQL text as message, or an empty message if the
                // failure came before the query was built.
                throw new InvalidOperationException(sql, e);
            }
        }

        /// <summary>
        /// Clones the database into docelowyFolderDB\Snapshot and renames the produced .sn2 file to
        /// IntegratorSystemu.NazwaPlikuSnapshot.
        /// </summary>
        private void GenerujSnapshot(string docelowyFolderDB, string serwer, string baza, string login, string haslo)
        {
            ParametryPolaczenia pp = new ParametryPolaczenia(serwer, login, haslo);
            var dystrybutorKomunikatow = com.qualelix.tools.Komunikaty.DystrybutorKomunikatow.Instancja;
            // The handler answers questions raised during cloning and turns reported exceptions
            // into thrown ones; it is added to the shared instance on every call.
            dystrybutorKomunikatow.OnNowyKomunikat += new DystrybutorKomunikatow.KomunikatHandler(Instancja_OnNowyKomunikat);
            string folderDocelowy = $"{docelowyFolderDB}\\Snapshot";
            Directory.CreateDirectory(folderDocelowy);
            DirectoryInfo downloadedMessageInfo = new DirectoryInfo(folderDocelowy);
            // Emptying the folder first makes the .sn2 picked below the one produced by this
            // clone; subfolders are left in place.
            FileInfo[] fileInfos = downloadedMessageInfo.GetFiles();
            foreach (var fileInfo in fileInfos)
            {
                File.Delete(fileInfo.FullName);
            }

            // The flag arguments and the empty schema callback are passed as given; a false result
            // aborts the run.
            if (!S7DBBFasada.SklonujBaze(pp, baza, folderDocelowy, true, false, false, (object pfS, SchematSnapshotaArgs pfA) => { }))
                throw new InvalidOperationException("Cannot clone database.");
            var plikiExport = downloadedMessageInfo.GetFiles("*.sn2");
            if (plikiExport.Length == 0)
                throw new FileNotFoundException("File sn2 does not exist in directory: " + folderDocelowy);
            // Only the first .sn2 found is renamed. The folder was emptied above, so the target
            // name is free unless the clone itself created it.
            File.Move(plikiExport[0].FullName, System.IO.Path.Combine(folderDocelowy, IntegratorSystemu.NazwaPlikuSnapshot));
        }

        /// <summary>
        /// Sets Tak as the answer to every question message, and rethrows any exception attached to
        /// a message as InvalidOperationException carrying its text.
        /// </summary>
        void Instancja_OnNowyKomunikat(Komunikat komunikat)
        {
            if (komunikat is KomunikatPytanie)
            {
                KomunikatPytanie kom = (KomunikatPytanie)komunikat;
                kom.Odpowiedz = KomunikatPytanie.enOdpowiedz.Tak;
            }
            if (komunikat.Wyjatek != null)
            {
                throw new InvalidOperationException(komunikat.Wyjatek.ToString());
            }
        }

        /// <summary>
        /// With top true, every directory below folderPath that matches the pattern, at any depth,
        /// is emptied and removed, while folderPath itself stays. With top false, the matching
        /// entries of folderPath are removed and then folderPath is deleted. Files have their
        /// read-only flag cleared first, because File.Delete refuses read-only files.
        /// </summary>
        static void DeleteSubFolders(string folderPath, string wildcardPattern, bool top)
        {
            string[] folders;
            if (top)
            {
                folders = Directory.GetDirectories(folderPath, wildcardPattern, SearchOption.AllDirectories);
            }
            else
            {
                folders = Directory.GetFileSystemEntries(folderPath, wildcardPattern);
            }
            foreach (string folder in folders)
            {
                if (Directory.Exists(folder))
                {
                    // Directories recurse with top false, so their whole content and the directory
                    // itself are removed.
                    DeleteSubFolders(folder, "*", false);
                }
                else
                {
                    FileAttributes folderAttributes = File.GetAttributes(folder);
                    if ((folderAttributes & FileAttributes.ReadOnly) != 0)
                    {
                        File.SetAttributes(folder, folderAttributes & ~FileAttributes.ReadOnly);
                    }
                    File.Delete(folder);
                }
            }
            if (!top)
            {
                Directory.Delete(folderPath);
            }
        }

        /// <summary>
        /// Copies a directory tree, skipping files named ExternalData.zip or .svn and subfolders
        /// named Temp or .svn at every level.
        /// </summary>
        private static void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
        {
            // Get the subdirectories for the specified directory.
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);
            DirectoryInfo[] dirs = dir.GetDirectories();

            if (!dir.Exists)
            {
                throw new DirectoryNotFoundException("Source directory does not exist or could not be found: " + sourceDirName);
            }
            // If the destination directory doesn't exist, create it.       
            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
            }

            // Get the file contents of the directory to copy.
            FileInfo[] files = dir.GetFiles();
            foreach (FileInfo file in files)
            {
                if (
                    file.Name == "ExternalData.zip" ||
                    file.Name == ".svn")
                    continue;
                // Overwrite is off, so a file already present at the target raises IOException and
                // stops the copy.
                string temppath = Path.Combine(destDirName, file.Name);
                // Copy the file.
                file.CopyTo(temppath, false);
            }

            // If copying subdirectories, copy them and their contents to new location. 
            if (copySubDirs)
            {
                foreach (DirectoryInfo subdir in dirs)
                {
                    if (
                        subdir.Name == "Temp" ||
                        subdir.Name == ".svn")
                        continue;
                    string temppath = Path.Combine(destDirName, subdir.Name);
                    DirectoryCopy(subdir.FullName, temppath, copySubDirs);
                }
            }
        }

        /// <summary>
        /// Checks every element with a non-empty DidAsocjacyjny against the recipe files in the
        /// application folder, and throws on the first one without a matching published recipe.
        /// </summary>
        private void SprawdzPoprawnoscWersjiRecepturWElementach(SqlConnection polaczenieDB, string folderAplikacji)
        {
            using (SqlCommand cmd = polaczenieDB.CreateCommand())
            {
                // The name is the NazwaTr translation whose l attribute equals the application
                // language code, falling back to the root's d attribute when none matches.
                cmd.CommandText =
                    @"
                    declare @kj nvarchar(max);
                    set @kj = @kod;

                    select
                        indeks,
                        ISNULL( NazwaTr.value('(/a/t[@l=sql:variable(""@kj"")])[1]', 'nvarchar(max)'),
                                NazwaTr.value('(/a/@d)[1]', 'nvarchar(max)'))
                                nazwa,
                        didAsocjacyjny,
                        wersjaWezla
                    from Element 
                    where DidAsocjacyjny is not null and DidAsocjacyjny not like ''";
                // A null language code is sent as DBNull, so no translation matches and the
                // default name is used.
                cmd.Parameters.AddWithValue("@kod", (object)JezykAplikacji.Kod ?? DBNull.Value);
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    try
                    {
                        while (reader.Read())
                        {
                            var didWezla = (string)reader["didAsocjacyjny"];
                            var indeksWezla = (string)reader["indeks"];
                            var nazwa = (string)reader["nazwa"];
                            long wersjaWezla = 0;
                            // A NULL version becomes 0, which WezelPoprawny treats as accepting
                            // any version.
                            if (reader["wersjaWezla"] != DBNull.Value)
                                wersjaWezla = (long)reader["wersjaWezla"];
                            if (!WezelPoprawny(didWezla, wersjaWezla, folderAplikacji))
                            {
                                throw new InvalidOperationException("Niepoprawna receptura dla elementu " + indeksWezla + ", " + nazwa);
                            }
                        }
                        reader.Close();
                    }
                    catch (Exception e)
                    {
                        // The specific element message ends up as the inner exception of this
                        // general one.
                        throw new InvalidOperationException("Niepoprawne wersje receptur w elementach", e);
                    }
                }
            }
        }

        /// <summary>
        /// Loads every recipe file whose name starts with did, except names ending in (sp), (usr)
        /// or (prn). The folder check runs at call time, but the files are read only when the
        /// result is enumerated, in parallel on up to 64 workers and in no fixed order.
        /// </summary>
        public IEnumerable<com.qualelix.System7.LB.WezelKrotkiWersja> DajWezlyKrotkieWersja(
            string did, 
            string folderAplikacji)
        {
            string katalogZasobow = KatalogZasobow(folderAplikacji);
            string specyfikator = did + "*";
            IEnumerable<string> pliki =
                    Directory.EnumerateFiles(katalogZasobow, specyfikator);
            return pliki.AsParallel()
                    .WithExecutionMode(ParallelExecutionMode.ForceParallelism)
                    .WithDegreeOfParallelism(64)
                    .WithMergeOptions(ParallelMergeOptions.NotBuffered)
                    .Where(name => !name.EndsWith("(sp)") && !name.EndsWith("(usr)") && !name.EndsWith("(prn)"))
                    .Select(com.qualelix.System7.LB.WezelKrotkiWersja.WczytajZPliku);
        }

        /// <summary>
        /// Recipes live in folderAplikacji\Zasoby\Receptury; a missing folder throws a plain
        /// Exception.
        /// </summary>
        private string KatalogZasobow(string folderAplikacji)
        {
            string katalogZasobow = folderAplikacji + @"\Zasoby\Receptury";
            if (!Directory.Exists(katalogZasobow))
                throw new Exception("Path " + katalogZasobow + " not exists");
            return katalogZasobow;
        }

        /// <summary>
        /// Returns true as soon as one recipe file is published and either has the element's
        /// version or the version is 0; e.g. version 3 needs a published file with Wersja 3.
        /// Returning early stops further enumeration of the parallel query.
        /// </summary>
        private bool WezelPoprawny(string didWezla, long wersjaWezla, string folderAplikacji)
        {
            var wezlyKrotkie = DajWezlyKrotkieWersja(didWezla, folderAplikacji);
            foreach (var w in wezlyKrotkie)
            {
                if (w.Wersja == wersjaWezla || wersjaWezla == 0)
                    if (w.StanEdycji == StanEdycjiEnum.Opublished)
                        return true;
            }
            return false;
        }
        
        #region safety
        static ExcelGenerator()
        {
        }
        #endregion
    }
}
