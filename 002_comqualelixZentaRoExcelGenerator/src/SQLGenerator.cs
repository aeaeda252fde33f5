/*
 * Builds the text of a SQL select statement for one table described by a KonfiguracjaPlikuXLS. It
 * reads the table's column names with a zero-row query and adds left joins for the configured
 * relations and dictionary lookups. It then orders the select list so that sort-key columns come
 * first. The caller's orderBy list is filled and pruned along the way. Subclasses accept one table
 * name each through CzyObslugujeTabele and append a where clause after the base text.
 */
using com.qualelix.System7.Narzedzia;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
namespace com.qualelix.ZentaRo.ExcelGenerator
{
    public class SQLGenerator
    {
        /// <summary>
        /// Both comparers do the same case-insensitive, culture-aware comparison.
        /// </summary>
        private static Comparison<string> SortujWgKoncaUID = (a, b) => string.Compare(a, b, true);
        private static Comparison<string> Sortuj = (a, b) => string.Compare(a, b, true);
        /// <summary>
        /// The base generator accepts any table name, so it serves as the fallback.
        /// </summary>
        public virtual bool CzyObslugujeTabele(string nazwaTabeli)
        {
            return true;
        }
        /// <summary>
        /// Appends to sb without clearing it, and needs polaczenieDB to be open because
        /// ExecuteReader runs on it.
        /// </summary>
        public virtual void Generuj(KonfiguracjaPlikuXLS konfiguracjaPlikuXLS, SqlConnection polaczenieDB, StringBuilder sb, IList<string> orderBy)
        {

            #region Analiza definicji i sprawdzenie nazw i istnienia kolumn

            string docelowaTabela = konfiguracjaPlikuXLS.nazwaTabeli;
            List<string> zawierskiSlownikow = new List<string>();
            List<string> colNames = new List<string>();

            // top(0) returns no rows, but the reader still exposes every column name of the table.
            string sqlText = string.Format("select top(0) * from {0}", docelowaTabela);

            //pobieranie wszystkich kolumn i sortowanie po kluczach unikalnych
            using (SqlCommand cmd = new SqlCommand(sqlText, polaczenieDB))
                using (var SqlDataReader = cmd.ExecuteReader())
                    for (int i = 0; i < SqlDataReader.FieldCount; i++)
                    {
                        string colName = SqlDataReader.GetName(i);
                        // Uid is skipped, so it never appears in the select list.
                        if (colName.Equals("Uid", StringComparison.InvariantCultureIgnoreCase)) continue;
                        string docelowaKolumna = string.Format("{0}.{1}", docelowaTabela, colName);
                        colNames.Add(docelowaKolumna);
                        // A column matching any unique-key entry is added to orderBy once, in
                        // table column order rather than key order. For example, with keys {Nazwa,
                        // Kod} and columns Kod, Nazwa, orderBy gets T.Kod and then T.Nazwa.
                        foreach (string unkesim in konfiguracjaPlikuXLS.kluczUnikalny)
                        {
                            if (unkesim.Equals(colName, StringComparison.InvariantCultureIgnoreCase))
                            {
                                orderBy.Add(docelowaKolumna);
                                break;
                            }
                        }
                    }

            #endregion
            // dodanie wykrytych relacji
            StringBuilder sbFrom = new StringBuilder();
            sbFrom.AppendFormat("from {0}", docelowaTabela);
            #region dodawanie relacji

            if (konfiguracjaPlikuXLS.relacje.Count > 0)
            {
                // t numbers relation aliases per relation, while s counts dictionary joins across
                // all relations, so s1, s2… stay unique.
                int t = 1;
                int s = 1;
                // Lower-cased source column names are shared across all relations, so one name is
                // selected only once even if two relations list it.
                HashSet<string> kolumnyDodane = new HashSet<string>();
                foreach (Relacja relacja in konfiguracjaPlikuXLS.relacje)
                {
                    sbFrom.AppendLine().AppendFormat("left join {0} t{1} on t{1}.Uid={2}.{3}", relacja.TabelaDocelowa, t, docelowaTabela, relacja.KolumnaZrodlowaUID);

                    foreach (SkladnikRelacji sr in relacja.Skladniki)
                    {
                        string kolZrod = sr.KolumnaZrodlowa.ToLower();

                        if (kolumnyDodane.Contains(kolZrod)) continue;// dodanie pola z relacji powoduje pytania
                        kolumnyDodane.Add(kolZrod);

                        // jesli dodanie slownika
                        string nowaKolumna;
                        if (!String.IsNullOrEmpty(sr.KolumnaSlownika))
                        {
                            // The dictionary is joined to the relation alias through
                            // KolumnaDocelowa, and its column replaces the relation's. In the
                            // first relation, the first dictionary gives "left join X s1 on
                            // s1.Uid=t1.Col".
                            sbFrom.AppendLine().AppendFormat("left join {0} s{1} on s{1}.Uid=t{2}.{3}", sr.TabelaSlownika, s, t, sr.KolumnaDocelowa);
                            nowaKolumna = string.Format("s{0}.{1}", s, sr.KolumnaSlownika);
                            s++;
                        }
                        else
                        {
                            nowaKolumna = string.Format("t{0}.{1}", t, sr.KolumnaDocelowa);
                        }
                        // The alias keeps the source column's name on the joined value.
                        colNames.Add(string.Format("{0} as {1}", nowaKolumna, sr.KolumnaZrodlowa));

                        // wybranie sortowania domyslnego 
                        zawierskiSlownikow.Add(nowaKolumna);
                        // usuniecie dodawania pol z tabeli docelowej
                        string kolumnaUid = string.Format("{0}.{1}", docelowaTabela, relacja.KolumnaZrodlowaUID);
                        // The raw foreign-key column is dropped from the list because the joined
                        // values take its place.
                        colNames.RemoveAll(k => k.Equals(kolumnaUid, StringComparison.InvariantCultureIgnoreCase));
                    }
                    t++;
                }
            }

            #endregion

            // Walking backwards keeps RemoveAt from shifting unvisited entries. Keys no longer
            // selected are dropped, such as a relation's UID column removed above.
            int bb = orderBy.Count;
            while (bb-- > 0)
            {
                if (colNames.IndexOf(orderBy[bb]) == -1)
                {
                    orderBy.RemoveAt(bb);
                }
            }
            // With no key left, the joined columns, sorted by name, become the default order.
            if (orderBy.Count == 0)
            {
                zawierskiSlownikow.Sort(SortujWgKoncaUID);
                foreach (string item in zawierskiSlownikow)
                {
                    orderBy.Add(item);
                }
            }
            // porządkowanie kolumn wg nazw
            colNames.Sort(Sortuj);
            #region usuwanie pozostalych powtorzen
            // usuniecie pozostalych powtorzen
            int a = 0;
            // IndexOf uses exact-case equality, so only identical entries are removed. For [A, A,
            // B]: at a=0 the second A is removed, the check repeats, and then a advances.
            while (a < (colNames.Count - 1))
            {

                int b = colNames.IndexOf(colNames[a], a + 1);
                if (b != -1) colNames.RemoveAt(b);
                else a++;
            }
            #endregion

            #region sortowanie wg definicji
            // Each orderBy column that is found moves to position n. Keys therefore lead in
            // orderBy order, and the rest keep their name order. For [T.A, T.B, T.C] with orderBy
            // [T.C], the result is [T.C, T.A, T.B].
            int n = 0;
            int iii;
            foreach (string orderbyItem in orderBy)
            {
                iii = colNames.IndexOf(orderbyItem);
                if (iii != -1)
                {
                    if (iii != n)
                    {
                        string itemForMoving = colNames[iii];
                        colNames.RemoveAt(iii);
                        colNames.Insert(n, itemForMoving);
                    }
                    n++;
                }

            }
            #endregion

            // The column list is joined with ", ", and the from clause with its joins follows on a
            // new line.
            sb.Append("select ");
            NarzedziaString.Zlacz(sb, colNames, ", ");
            sb.AppendLine().Append(sbFrom);

        }
        /// <summary>
        /// The plain generator is listed last because it accepts every table.
        /// </summary>
        public static SQLGenerator[] DajSQLGeneratoryDoGenerowaniaZS7()
        {
            return new SQLGenerator[]{new KontaktSQLGenerator(),
                new AdresSQLGenerator(),
                new AdresEmailSQLGenerator(),
                new TelefonSQLGenerator(),
                new FaxSQLGenerator(),
                new UzytkownikSQLGenerator(),
                
                new SQLGenerator()};
        }
    }

    public class KontaktSQLGenerator : SQLGenerator
    {
        public override bool CzyObslugujeTabele(string nazwaTabeli)
        {
            // The comparison is exact and case-sensitive against the uppercase name.
            return nazwaTabeli == "KONTAKT";
        }
        public override void Generuj(KonfiguracjaPlikuXLS konfiguracjaPlikuXLS, SqlConnection polaczenieDB, StringBuilder sb, IList<string> orderBy)
        {
            base.Generuj(konfiguracjaPlikuXLS, polaczenieDB, sb, orderBy);
            // Keeps only contacts whose uid is listed in zakladKompletacji.
            sb.AppendLine().Append("where kontakt.uid in (select uidKontaktu from zakladKompletacji)");
        }
    }
    public class AdresSQLGenerator : SQLGenerator
    {
        public override bool CzyObslugujeTabele(string nazwaTabeli)
        {
            return nazwaTabeli == "ADRES";
        }
        public override void Generuj(KonfiguracjaPlikuXLS konfiguracjaPlikuXLS, SqlConnection polaczenieDB, StringBuilder sb, IList<string> orderBy)
        {
            base.Generuj(konfiguracjaPlikuXLS, polaczenieDB, sb, orderBy);
            // Uses the configured table name so that subclasses reuse this filter on their own
            // tables, each of which is expected to have uidKontaktu.
            sb.AppendLine().AppendFormat("where {0}.uidKontaktu in (select uidKontaktu from zakladKompletacji)", konfiguracjaPlikuXLS.nazwaTabeli);
        }
    }
    /// <summary>
    /// Inherits the Adres where clause; only the accepted table name differs.
    /// </summary>
    public class AdresEmailSQLGenerator : AdresSQLGenerator
    {
        public override bool CzyObslugujeTabele(string nazwaTabeli)
        {
            return nazwaTabeli == "ADRESEMAIL";
        }
    }
    public class TelefonSQLGenerator : AdresSQLGenerator
    {
        public override bool CzyObslugujeTabele(string nazwaTabeli)
        {
            return nazwaTabeli == "TELEFON";
        }
    }
    public class FaxSQLGenerator : AdresSQLGenerator
    {
        public override bool CzyObslugujeTabele(string nazwaTabeli)
        {
            return nazwaTabeli == "FAX";
        }
    }
    /// <summary>
    /// Like its siblings, it filters by uidKontaktu through the inherited Generuj.
    /// </summary>
    public class UzytkownikSQLGenerator : AdresSQLGenerator
    {
        public override bool CzyObslugujeTabele(string nazwaTabeli)
        {
            return nazwaTabeli == "UZYTKOWNIK";
        }
    }
}
