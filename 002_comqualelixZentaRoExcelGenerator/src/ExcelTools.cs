/*
 * Reads Excel templates and database queries into DataTables, and turns a template's settings
 * sheets into a KonfiguracjaPlikuXLS. PobierzKonfiguracje derives the table name from the file
 * name, reads the unique key and update flags from the first row of Arkusz2, and groups the rows
 * of Arkusz4 into relations made of components. Sheet access goes through DajTabeleZPlikuXLS,
 * which reads a sheet by name with ExcelDataReader or runs a query through OLE DB. Database reads
 * wrap failures with the query text. The classes at the end only carry configuration data between
 * these steps.
 */
using com.qualelix.System7.IntegratorSystemu;
using com.qualelix.System7.LB;
using com.qualelix.System7.Narzedzia;
using ExcelDataReader;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO;
using System.Linq;

namespace com.qualelix.ZentaRo.ExcelGenerator
{
    public static class ExcelTools
    {
        /// <summary>
        /// Reads the binary .xls format and returns one sheet, using its first row as column names;
        /// a sheet name that does not exist yields null rather than an exception.
        /// </summary>
        public static DataTable DajTabeleZPlikuXLSKorzystajacZExcelDataReader(String plik, string arkusz)
        {
            using (FileStream plikStrm = File.Open(plik, FileMode.Open, FileAccess.Read))
            using (IExcelDataReader rzeczytajacKomorke = ExcelReaderFactory.CreateBinaryReader(plikStrm))
            {
                var tabelaExcel = rzeczytajacKomorke.AsDataSet(new ExcelDataSetConfiguration { ConfigureDataTable = _ => new ExcelDataTableConfiguration { UseHeaderRow = true } });
                var zwracanaTabela = tabelaExcel.Tables[arkusz];
                return zwracanaTabela;
            }
        }

        /// <summary>
        /// Pobiera dane z pliku XLS: z podanego arkusza albo zapytaniem SQL.
        /// </summary>
        /// <param name="plik">Plik excelowy</param>
        /// <param name="zapytanieSQL">Zapytanie SQL do pliku excelowego</param>
        /// <param name="arkusz">Nazwa arkusza (jeśli podana, zapytanie nie jest używane)</param>
        /// <returns></returns>
        public static DataTable DajTabeleZPlikuXLS(String plik, String zapytanieSQL, string arkusz = null)
        {
            // A sheet name takes priority and the query is then ignored, so the queries
            // PobierzKonfiguracje passes are not run.
            if (arkusz != null)
                return DajTabeleZPlikuXLSKorzystajacZExcelDataReader(plik, arkusz);
            OleDbDataAdapter da = new OleDbDataAdapter();
            // Without a sheet name, the workbook is opened as an OLE DB data source and queried
            // with SQL such as select * from [Arkusz2$].
            String zrodloOLEDBConnStr = String.Format("Provider=Microsoft.Jet.OLEDB.4.0; Data Source={0}; Extended Properties=Excel 8.0;", plik);
            OleDbConnection conn = new OleDbConnection(zrodloOLEDBConnStr);
            DataTable excelTable = new DataTable();

            try
            {
                conn.Open();
                OleDbCommand cmd = new OleDbCommand(zapytanieSQL, conn);
                da.SelectCommand = cmd;
                da.Fill(excelTable);
            }
            finally
            {
                // The connection is closed whether or not the query fails.
                if (conn.State == ConnectionState.Open)
                {
                    conn.Close();
                }
            }
            return excelTable;
        }

        /// <summary>
        /// Uses its own adapter and disposes it; any error is rethrown with the query text as
        /// message.
        /// </summary>
        public static DataTable DajTabeleZBazyDanych(SqlConnection sqlConn, string zapytanieSQL)
        {
            try
            {
                using (SqlDataAdapter sqlDataAdapter = new SqlDataAdapter())
                    return DajTabeleZBazyDanych_Wew(sqlConn, sqlDataAdapter, zapytanieSQL);
            }
            catch (Exception e)
            {
                throw new InvalidOperationException(zapytanieSQL, e);
            }
        }

        /// <summary>
        /// Works like the overload above but fills through the caller's adapter, whose
        /// SelectCommand is replaced by this query.
        /// </summary>
        public static DataTable DajTabeleZBazyDanych(SqlConnection sqlConn, SqlDataAdapter daDB, string zapytanieSQL)
        {
            try
            {
                return DajTabeleZBazyDanych_Wew(sqlConn, daDB, zapytanieSQL);
            }
            catch (Exception e)
            {
                throw new InvalidOperationException(zapytanieSQL, e);
            }
        }

        private static DataTable DajTabeleZBazyDanych_Wew(SqlConnection sqlConn, SqlDataAdapter daDB, string zapytanieSQL)
        {
            using (SqlCommand cmdSelectDB = new SqlCommand(zapytanieSQL, sqlConn))
            {
                cmdSelectDB.CommandType = CommandType.Text;
                // Allows queries to run up to 300 seconds instead of the 30-second default.
                cmdSelectDB.CommandTimeout = 300;
                daDB.SelectCommand = cmdSelectDB;
                DataTable dbTable = new DataTable();
                daDB.Fill(dbTable);
                return dbTable;
            }
        }

        public static KonfiguracjaPlikuXLS PobierzKonfiguracje(FileInfo plik)
        {
            // Starts from defaults, so a template without settings sheets still yields a
            // configuration with an empty key, no relations and all flags false.
            KonfiguracjaPlikuXLS result = new KonfiguracjaPlikuXLS();
            result.nazwaTabeli = DajNazweTabeliZNazwyPlikuXLS(plik);
            result.relacje = new List<Relacja>();
            result.kluczUnikalny = new string[0];
            result.kluczUnikalnyTyp = new string[0];
            result.plikXLS = plik;
            result.czyscTabelePrzedAktualizacja = false;
            result.usunRekordyNieWystepujaceWPlikuXLS = false;
            result.usunRekordyWystepujaceWPlikuXLS = false;
            DataTable dbTable = ExcelTools.DajTabeleZPlikuXLS(plik.FullName, "select * from [Arkusz2$]", "Arkusz2");
            if (dbTable != null && dbTable.Rows.Count > 0)
            {
                DataRow drv = dbTable.Rows[0];
                if (dbTable.Columns.Contains("kluczUnikalny") && drv["kluczUnikalny"] != DBNull.Value)
                {
                    // Key entries are comma-separated and may carry a type after a colon, which is
                    // dropped; e.g. "ID, KOD:nvarchar" gives [ID, KOD]. kluczUnikalnyTyp is sized
                    // to match, but its entries stay null.
                    result.kluczUnikalny = ((string)drv["kluczUnikalny"]).Split(new char[] { ',' });
                    result.kluczUnikalnyTyp = new string[result.kluczUnikalny.Length];
                    for (int i = 0; i < result.kluczUnikalny.Length; i++)
                    {
                        var kolmunaZTypem = result.kluczUnikalny[i];
                        if (kolmunaZTypem.Contains(":"))
                        {
                            var wpisy = kolmunaZTypem.Split(new char[] { ':' });
                            result.kluczUnikalny[i] = wpisy[0].Trim();
                        }
                        else
                            result.kluczUnikalny[i] = kolmunaZTypem.Trim();
                    }
                }

                // Excel numbers arrive as double, so a cell holding 1 sets the flag, while 0 or
                // any other number clears it.
                if (dbTable.Columns.Contains("czyscTabelePrzedAktualizacja") && drv["czyscTabelePrzedAktualizacja"] != DBNull.Value)
                    result.czyscTabelePrzedAktualizacja =
                        (int)(double)drv["czyscTabelePrzedAktualizacja"] == 1;
                if (dbTable.Columns.Contains("usunRekordyNieWystepujaceWPlikuXLS") && drv["usunRekordyNieWystepujaceWPlikuXLS"] != DBNull.Value)
                    result.usunRekordyNieWystepujaceWPlikuXLS =
                        (int)(double)drv["usunRekordyNieWystepujaceWPlikuXLS"] == 1;
                if (dbTable.Columns.Contains("usunRekordyWystepujaceWPlikuXLS") && drv["usunRekordyWystepujaceWPlikuXLS"] != DBNull.Value)
                    result.usunRekordyWystepujaceWPlikuXLS =
                        (int)(double)drv["usunRekordyWystepujaceWPlikuXLS"] == 1;
            }
            // Arkusz4 is optional: a read failure or a missing sheet returns the configuration
            // with no relations.
            try
            {
                dbTable = ExcelTools.DajTabeleZPlikuXLS(plik.FullName, "select * from [Arkusz4$]", "Arkusz4");
            }
            catch (Exception)
            {
                return result;
            }
            if (dbTable == null)
                return result;
            foreach (DataRow drv in dbTable.Rows)
            {
                string kolumnaDocelowa = drv["KolumnaDocelowa"] as string;
                string kolumnaZrodlowa = drv["KolumnaZrodlowa"] as string;
                // Rows lacking either column are skipped. Other cells are trimmed, and table names
                // are upper-cased so that matching below ignores their case.
                if (!string.IsNullOrWhiteSpace(kolumnaDocelowa) && !string.IsNullOrWhiteSpace(kolumnaZrodlowa))
                {//dodanie skłądnika
                    SkladnikRelacji skladnik = new SkladnikRelacji();
                    skladnik.KolumnaDocelowa = kolumnaDocelowa.Trim();
                    skladnik.KolumnaZrodlowa = kolumnaZrodlowa.Trim();
                    skladnik.TabelaSlownika = drv["TabelaSlownika"] == DBNull.Value ? null : ((string)drv["TabelaSlownika"]).Trim().ToUpper();
                    skladnik.KolumnaSlownika = drv["KolumnaSlownika"] == DBNull.Value ? null : ((string)drv["KolumnaSlownika"]).Trim();
                    string kolumnaDocelowa2 = ((string)drv["KolumnaZrodlowaUID"]).Trim();
                    string tabelaDocelowa = ((string)drv["TabelaDocelowa"]).Trim().ToUpper();

                    // Components that share KolumnaZrodlowaUID and target table join one Relacja;
                    // e.g. two rows with UID ID_KLIENTA and table klient give one relation to
                    // KLIENT with two components.
                    Relacja relacja = null;
                    foreach (var r in result.relacje)
                        if (r.KolumnaZrodlowaUID == kolumnaDocelowa2 && r.TabelaDocelowa == tabelaDocelowa)
                        {
                            relacja = r;
                            break;
                        }
                    if (relacja == null)
                    {
                        relacja = new Relacja();
                        relacja.KolumnaZrodlowaUID = kolumnaDocelowa2;
                        relacja.TabelaDocelowa = tabelaDocelowa;
                        result.relacje.Add(relacja);
                    }
                    relacja.Skladniki.Add(skladnik);
                }
            }
            return result;
        }

        /// <summary>
        /// Zwraca nazwę tabeli ze zmiennej plik.
        /// Sprawdza, czy plik zaczyna się od:
        /// KT_SYSTEM7_DBO_
        /// </summary>
        /// <param name="plik">FileInfo pliku (plik.Name - musi być z rozszerzeniem)</param>
        /// <returns></returns>
        private static string DajNazweTabeliZNazwyPlikuXLS(FileInfo plik)
        {
            // The third underscore-separated part of the name is the schema, and a non-DBO schema
            // is prefixed; e.g. KT_SYSTEM7_BUGTRACK_ZGLOSZENIE.xls gives BUGTRACK.ZGLOSZENIE,
            // while KT_SYSTEM7_DBO_ELEMENT.xls gives ELEMENT.
            string result = DajNazweTabeliZNazwyPlikuXLS(plik.Name);
            string[] fileNameParts = plik.Name.Split(new char[] { '_' });
            string schema = fileNameParts[2]; 
            if (schema.ToUpper() != "DBO")
                result = string.Format("{0}.{1}", schema, result);
            return result;
        }

        /// <summary>
        /// Matches the KT_SYSTEM7_DBO_ or KT_SYSTEM7_BUGTRACK_ prefix regardless of case and keeps
        /// the rest in its original case, without extension; e.g. kt_system7_dbo_Element.xls gives
        /// Element. Any other name gives null.
        /// </summary>
        static public string DajNazweTabeliZNazwyPlikuXLS(string nazwaPlikuXLS)
        {
            string result;
            string prefix_DBO = "KT_SYSTEM7_DBO_";
            string prefix_BUGTRACK = "KT_SYSTEM7_BUGTRACK_";
            result = null;
            if (nazwaPlikuXLS.ToUpper().StartsWith(prefix_DBO))
                result = nazwaPlikuXLS.Substring(prefix_DBO.Length);
            else if (nazwaPlikuXLS.ToUpper().StartsWith(prefix_BUGTRACK))
                result = nazwaPlikuXLS.Substring(prefix_BUGTRACK.Length);
            if (result != null)
                result = Path.GetFileNameWithoutExtension(result);
            return result;
        }

        /// <summary>
        /// Compares the file name without extension, ignoring case under the current culture; e.g.
        /// C:\x\Plik.xls matches plik.
        /// </summary>
        static public bool SprawdzNazwePliku(string sciezka, string nazwaPliku)
        {
            return Path.GetFileNameWithoutExtension(sciezka).Equals(nazwaPliku, System.StringComparison.CurrentCultureIgnoreCase);
        }

    }

    /// <summary>
    /// Holds the settings of one template, as read by PobierzKonfiguracje and passed to the
    /// uniqueness check and the SQL generators.
    /// </summary>
    public class KonfiguracjaPlikuXLS
    {
        public KonfiguracjaPlikuXLS()
        {
            // The list starts empty and can only be replaced inside the class, so callers can
            // change only its contents.
            KolumnyAktualizowane = new List<String>();
        }
        public FileInfo plikXLS;
        public string nazwaTabeli;
        public string[] kluczUnikalny;
        public string[] kluczUnikalnyTyp;
        public List<Relacja> relacje;
        public bool czyscTabelePrzedAktualizacja;
        public bool usunRekordyNieWystepujaceWPlikuXLS;
        public bool usunRekordyWystepujaceWPlikuXLS;
        public List<string> KolumnyAktualizowane { get; private set; }
    }

    public class Relacja
    {
        public Relacja()
        {
            // The list is created here, so PobierzKonfiguracje can add components to a newly made
            // relation at once.
            Skladniki = new List<SkladnikRelacji>();
        }
        public string KolumnaZrodlowaUID { get; set; }
        public string TabelaDocelowa { get; set; }
        public List<SkladnikRelacji> Skladniki { get; private set; }
    }

    public class SkladnikRelacji
    {
        public string KolumnaZrodlowa { get; set; }
        /// <summary>
        /// PobierzKonfiguracje does not fill this value.
        /// </summary>
        public string TypKolumnyZrodlowej { get; set; }
        public string KolumnaDocelowa { get; set; }
        //slownik
        public string TabelaSlownika { get; set; }
        public string KolumnaSlownika { get; set; }
    }

}
