/*
 * Collects database metadata that table processing needs. Construction immediately runs two
 * INFORMATION_SCHEMA queries over the given connection, so that connection must already be open.
 * The results record which columns have a case-sensitive collation and which columns are computed.
 * Both are stored in case-insensitive lookups, and callers query them later through KolumnaCS and
 * DajKolumnyWyliczane. Column wrappers created by PrzetwarzanieTabeli_Kolumna.Daj turn cell values
 * into strings. Values from case-insensitive columns are upper-cased so they compare the way the
 * database would compare them.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using com.qualelix.KUpdate.PasekPostepuSVN;
using Instalator;
using com.qualelix.System7.Narzedzia;

namespace com.qualelix.KUpdate.System7Plugin
{
    class PrzetwarzanieTabeli_Parametry
    {
        public Dictionary<string, PrzetwarzanieTabeli> PtDict { get; private set; }

        public SqlConnection SqlConn { get; private set; }
        public bool NowaBaza { get; set; }
        public PasekPostepuForm PPF { get; private set; }

        public long PamiecMaks;

        public bool Info { get; set; }

        ISet<string> _KolumnyCS;

        //Słownik z nazwami kolumn wyliczanych z pewnej tabeli.
        //Klucz - nazwa tabeli, wartość - zbiór nazw kolumn.
        StringDictionary<ISet<string>> _KolumnyWyliczane;

        /// <summary>
        /// Both metadata queries run synchronously here, in this order, on SqlConn. A closed
        /// connection or a failing query makes the constructor throw.
        /// </summary>
        public PrzetwarzanieTabeli_Parametry(SqlConnection _sqlConn, PasekPostepuForm _ppf)
        {
            this.SqlConn = _sqlConn;
            this.PPF = _ppf;
            // Table names are matched ignoring case, so "Orders" and "ORDERS" share one entry.
            this.PtDict = new StringDictionary<PrzetwarzanieTabeli>(ignoreCase: true);
            _KolumnyCS = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
            _KolumnyWyliczane = new StringDictionary<ISet<string>>(ignoreCase: true);

            PobierzKolumnyCS();
            PobierzKolumnyWyliczane();
        }

        /// <summary>
        /// Builds the same "table.column" key that the SQL query concatenates, and the lookup
        /// ignores case. For example, KolumnaCS("Orders", "Code") checks for "Orders.Code".
        /// </summary>
        public bool KolumnaCS(string tabela, string kolumn)
        {
            return _KolumnyCS.Contains(tabela + "." + kolumn);
        }

        /// <summary>
        /// Returns null when the table has no computed columns, because TryGetValue leaves the out
        /// value at its default.
        /// </summary>
        public ISet<string> DajKolumnyWyliczane(string nazwaTabeli)
        {
            ISet<string> kolumny;
            _KolumnyWyliczane.TryGetValue(nazwaTabeli, out kolumny);
            return kolumny;
        }

        int _OstatniCzas;

        /// <summary>
        /// Wyświetlanie czasu min:sek.ms
        /// </summary>
        public string Czas(long tick)
        {
            // Converts a start tick from Environment.TickCount into elapsed milliseconds. Minutes
            // wrap modulo 60, so hours are dropped. For example, 125432 ms gives 125432/60000=2
            // minutes, 125%60=5 seconds and 432 ms, shown as "02:05.432".
            tick = Environment.TickCount - tick; // 2 ^ 31 = 24d * 60h * 60m * 1000ms
            return string.Format("{0:d2}:{1:d2}.{2:d3}", tick / 60000 % 60, tick / 1000 % 60, tick % 1000);
        }

        void PobierzKolumnyCS()
        {
            // Selects only columns with a collation (character columns) whose collation name
            // matches the case-sensitive pattern. Each result is returned as one "table.column"
            // string.
            string kmd = @"
                select table_name + '.' + column_name
                from INFORMATION_SCHEMA.COLUMNS
                where COLLATION_NAME is not null and COLLATION_NAME like '%_CS_%'";
            
            // Clearing first makes the set hold exactly this query's result, even if the method
            // runs again.
            _KolumnyCS.Clear();

            using (SqlCommand cmd = new SqlCommand(kmd.ToString(), SqlConn))
            using (SqlDataReader row = cmd.ExecuteReader())
            {
                while (row.Read())
                    _KolumnyCS.Add(row[0].ToString());
            }
        }

        void PobierzKolumnyWyliczane()
        {
            // Finds computed columns through COLUMNPROPERTY on the schema-qualified object id.
            // Only the table name is kept, so same-named tables in different schemas end up in one
            // set.
            string kmd = @"
                select
                    TABLE_NAME,
                    COLUMN_NAME
                from INFORMATION_SCHEMA.COLUMNS 
                where COLUMNPROPERTY(OBJECT_ID(TABLE_SCHEMA + '.' + TABLE_NAME),COLUMN_NAME,'IsComputed') = 1";

            _KolumnyWyliczane.Clear();

            using (SqlCommand cmd = new SqlCommand(kmd.ToString(), SqlConn))
            using (SqlDataReader row = cmd.ExecuteReader())
            {
                while (row.Read())
                {
                    string nt = row[0].ToString();
                    string nk = row[1].ToString();
                    ISet<string> nl;
                    // Groups column names by table, creating the case-insensitive set the first
                    // time a table appears.
                    if (!_KolumnyWyliczane.TryGetValue(nt, out nl))
                    {
                        nl = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
                        _KolumnyWyliczane.Add(nt, nl);
                    }
                    nl.Add(nk);
                }
            }
        }
    }

    /// <summary>
    /// Base for column wrappers. Indeks is the column position and CS tells whether values keep
    /// their case.
    /// </summary>
    abstract class PrzetwarzanieTabeli_Kolumna
    {
        public int Indeks { get; protected set; }
        public bool CS { get; protected set; }

        /// <summary>
        /// Dane z innej bazy zmieniamy na "tak jak w bazie".
        /// </summary>
        public abstract string ToString(object o);

        /// <summary>
        /// Chooses the wrapper from the case-sensitivity flag, typically the result of KolumnaCS
        /// for that column.
        /// </summary>
        public static PrzetwarzanieTabeli_Kolumna Daj(int indeks, bool cs)
        {
            if (cs)
                return new PrzetwarzanieTabeli_KolumnaCS(indeks);

            return new PrzetwarzanieTabeli_KolumnaCI(indeks);
        }
    }

    class PrzetwarzanieTabeli_KolumnaCS : PrzetwarzanieTabeli_Kolumna
    {
        public PrzetwarzanieTabeli_KolumnaCS(int _indeks)
        {
            Indeks = _indeks;
            CS = true;
        }

        /// <summary>
        /// Case-sensitive columns keep the value's text unchanged.
        /// </summary>
        public override string ToString(object o) { return o.ToString(); }
    }

    class PrzetwarzanieTabeli_KolumnaCI : PrzetwarzanieTabeli_Kolumna
    {
        public PrzetwarzanieTabeli_KolumnaCI(int _indeks)
        {
            Indeks = _indeks;
            CS = false;
        }

        /// <summary>
        /// Upper-cases using the current culture so values from a case-insensitive column compare
        /// equal regardless of case. A null o throws NullReferenceException.
        /// </summary>
        public override string ToString(object o) { return o.ToString().ToUpper(); }
    }
}
