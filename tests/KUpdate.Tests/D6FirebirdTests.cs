/*
 * Runs Aktualizator.AktualizujD6 end to end against a Firebird server. Each test creates a fresh
 * database, builds the D6 tables and two seed rows from D6Ddl, and writes an S7DS with
 * BinaryFormatter to a temporary update file. It then applies the file and reads the results back
 * over a new connection. One test applies two updates in turn to check ids, dictionary links and
 * that the second run updates rows instead of adding them. The other checks results and messages
 * for a missing file, an unreachable server and a table that fails mid-update, where nothing may
 * remain.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using com.qualelix.System7.D6.DS;
using FirebirdSql.Data.FirebirdClient;
using Xunit;

// AktualizujD6 against a real Firebird server (.ci/run installs and starts it on loopback and
// exports FIREBIRD_PASSWORD; FIREBIRD_HOST and FIREBIRD_USER may override the defaults).
public class D6FirebirdTests
{
    // The D6 base belongs to another program: the tables its updaters read and write, with the
    // columns of their select/insert/update commands, and two rows that were there before.
    private const string D6Ddl = @"
create table FK_WALUTA_DEF (WALUTAID integer, WALUTA varchar(250), KRAJ varchar(250), NUM_DIGITS integer, LEADING_ZERO integer, GROUPING integer, DECIMAL_SEPARATOR varchar(250), THOUSAND_SEPARATOR varchar(250), NEGATIVE_ORDER integer, POSITIVE_ORDER integer, SYMBOL varchar(250), KOD varchar(250));
create table MG_ST_VAT (VAT numeric(18,4), KOD varchar(250));
create table LOGO (ID_LOGA integer, LOGO blob, SZER_MM integer, WYS_MM integer, KOD varchar(250));
create table MG_CENNIKI (ID_CENNIKA smallint, NAZWA varchar(250), WALUTAID integer, KOD varchar(250));
create table MG_JED_MIAR (ID_MIARY smallint, NAZWA varchar(250), PRZELICZNIK numeric(18,4), WYMIAR integer, KOD varchar(250));
create table MG_GRUPY (ID_GRUPY smallint, NAZWA varchar(250), NAD_GRUPA integer, NAD_NAZWA varchar(250), KOD varchar(250), GRUPASYSTEMOWA integer);
create table PZ_MAT (ID_MATERIALU integer, NAZWA_MATERIALU varchar(250), NAZWA_KOLORU varchar(250), RGB integer, TRANSPARENT integer, ODBICIE integer, TEKSTURA blob, SPECJALNY smallint, SYMBOL varchar(250), NAZWA_SKR varchar(250), KOD varchar(250));
create table PZ_TYPY (ID_TYPU integer, NAZWA_TYPU varchar(250), NAZWA_GRUPY varchar(250), WARSTWA integer, NAZWA_KOLORU1 varchar(250), NAZWA_KOLORU2 varchar(250), NAZWA_KOLORU3 varchar(250), NAZWA_KOLORU4 varchar(250), NAZWA_KOLORU5 varchar(250), KOD varchar(250));
create table MG_ELEM (ID_ELEM integer, ID_TYPU integer, INDEKS varchar(250), NAZWA varchar(250), SWW varchar(250), JEDN_MIARY integer, RABAT numeric(18,4), WYROB smallint, TERMIN_WAZ integer, USUNIETY smallint, SZER integer, WYS integer, GLEB integer, MAT1 integer, MAT2 integer, MAT3 integer, MAT4 integer, MAT5 integer, CENA_MO numeric(18,4), WYLICZANY smallint, PROJEKT smallint, WAGA_NETTO numeric(18,4), KIERUNEK_SLOJOW smallint, WAGA_OP numeric(18,4), ILOSC_W_OP numeric(18,4), VAT numeric(18,4), VAT2 numeric(18,4), VAT_MO numeric(18,4), VAT2_MO numeric(18,4), USE_VAT smallint, USE_VAT_MO smallint, USE_VAT2 smallint, USE_VAT2_MO smallint, WYCOFANY smallint, PARAMS varchar(250), TRANSPARENT smallint, GRUPA_RABATOWA smallint, RABAT_AD numeric(18,4), PUNKTACJA_LINII_PRODUKTOWEJ integer, IDEOGRAM varchar(250));
create table MG_CENY (HASH varchar(250), ID_ELEM integer, INDEKS varchar(250), NAZWA varchar(250), ID_CENNIKA smallint, MAT1 integer, MAT2 integer, MAT3 integer, MAT4 integer, MAT5 integer, CENA numeric(18,4));
create table MG_GR_TOW (ID_GRUPY integer, ID_ELEM integer);
create table MG_MAGAZYNY (ID_MAG integer, NAZWA varchar(250), STAN_MAGAZYNU integer, PARAMS varchar(250), KOD varchar(250));
create table MG_STANOWISKA (ID_STANOWISKA integer, NAZWA varchar(250), NAZWA_SKR varchar(250), ID_MAG smallint, DRUKPARAM varchar(250), KOD varchar(250));
create table PZ_BIBL (ID_BIBLIOTEKI integer, NAZWA_BIBLIOTEKI varchar(250), HASLO varchar(250), PARAMS varchar(250), KOD varchar(250), PRJ_WSP_USE smallint, PRJ_WSP_ST double precision, PRJ_WSP_WSP double precision, PRJ_WSP_MOD smallint, PRJ_IDGRUPY_RAB1 smallint, PRJ_IDGRUPY_RAB2 smallint, PRJ_IDGRUPY_RABM smallint, KOD_CENNIKA varchar(250), ZM_OWS blob);
create table PZ_BIBL_ELEM (ID_BIBLIOTEKI integer, ID_ELEM integer, KOD_BIBLIOTEKI varchar(250), INDEKS varchar(250));
create table PZ_FRDEF (ID_ELSTD integer, ZAKLADKA integer, TORY integer, MIN_SKRZYDEL integer, MAX_SKRZYDEL integer, PARAMS blob, INDEKS varchar(250));
create table PZ_KONST (ID_BIBLIOTEKI integer, ID_TYPU integer, ID_TYPU_MOC integer, ID_TYPU_KONST integer, POZIOM integer, KOD_TYPU varchar(250), KOD_TYPU_MOC varchar(250), KOD_TYPU_KONSTR varchar(250));
create table PZ_MARG (ID_TYPU integer, NUMER integer, STRONA varchar(250), STRONA_SASIEDNIA varchar(250), MARGINES integer, KOD_TYPU varchar(250));
create table PZ_MOC (ID_TYPU integer, NUMER integer, STR_LEWA smallint, STR_PRAWA smallint, STR_DOLNA smallint, STR_GORNA smallint, STR_PRZEDNIA smallint, STR_TYLNA smallint, PARAMS varchar(250), PRIORYTET integer, SIATKA blob, KOD_TYPU varchar(250));
create table PZ_RECEP (ID_TYPU integer, ID_ELEM integer, SKLADNIK integer, WYMAGANY smallint, SKRZYDLO_DRZWI smallint, STR_LEWA smallint, STR_PRAWA smallint, STR_DOLNA smallint, STR_GORNA smallint, STR_PRZEDNIA smallint, STR_TYLNA smallint, KOREKTA_LEWA integer, KOREKTA_PRAWA integer, KOREKTA_DOLNA integer, KOREKTA_GORNA integer, KOREKTA_PRZEDNIA integer, KOREKTA_TYLNA integer, PARAMS varchar(250), TRANS_WYM integer, KOD varchar(250));
create table SP_USLUGI (TYP smallint, POZYCJANR integer, INDEKS varchar(250), NAZWA varchar(250), SWW varchar(250), JM varchar(250), JMID smallint, STVAT numeric(18,4), STVAT2 numeric(18,4), USEVAT smallint, USEVAT2 smallint, PARAMS blob, KOD varchar(250));
create table PZ_TYPY_DEF (ID_TYPU integer, MODYFIK_SZER smallint, MODYFIK_WYS smallint, MODYFIK_GLEB smallint, MIN_SZER integer, MIN_WYS integer, MIN_GLEB integer, DOPASOWUJ_ELSTD integer, POKAZUJ_NA_LINIJCE integer, SYMBOL blob, RYSUNEK blob, TRANS_WYM integer, WYSUWANY smallint, DOMYSLNY_KONSTR integer, PRZYCIAGANIE_X integer, OFFSET_X integer, PRZYCIAGANIE_Y integer, OFFSET_Y integer, PRZYCIAGANIE_Z integer, OFFSET_Z integer, TYP_USLUGI smallint, ID_USLUGI integer, PARAMS varchar(250), KOMENTARZ blob, UZYCIE blob, PROJEKT smallint, KOD varchar(250));
create table SP_USLUGI_CENNIKI (CENNIKID integer, NAZWA varchar(250), WALUTAID integer, KOD varchar(250));
create table CONFIG (NAME varchar(250), DATA blob);
create table REF_CONFIG (""KEY"" integer, WALUTA integer);
create table PZ_ZACH (ID_TYPU integer, ID_TYPU_2 integer, BOK varchar(250), PARAMS varchar(250), KOD_TYPU varchar(250), KOD_TYPU_2 varchar(250), UID integer);
create table SP_USLUGI_CENNIK (CENNIKID integer, TYP smallint, POZYCJANR integer, CENAN numeric(18,4), KOD_CENNIKA varchar(250), KOD_USLUGI varchar(250));
create table ZM_FORMATKI (IDELEM integer);
insert into MG_JED_MIAR (ID_MIARY, NAZWA, PRZELICZNIK, WYMIAR, KOD) values (7, 'kilogram', 1, 0, 'KG');
insert into PZ_TYPY (ID_TYPU, NAZWA_TYPU, KOD) values (41, 'stary', 'T0');
";

    private static string Env(string nazwa, string domyslna)
    {
        // GetEnvironmentVariable returns null only when the variable is unset, so only then is the
        // default used.
        return Environment.GetEnvironmentVariable(nazwa) ?? domyslna;
    }

    private static string NowaBazaD6()
    {
        // A fresh GUID in the name gives every call its own file. The path is handed to the server
        // as the database location, so it names a file on the server's machine.
        string plik = Path.Combine(Path.GetTempPath(), "d6-" + Guid.NewGuid().ToString("N") + ".fdb");
        // Pooling is off so a closed connection detaches at once; otherwise a pooled attachment
        // could still be open when DropDatabase runs at the end of a test.
        var cs = new FbConnectionStringBuilder
        {
            DataSource = Env("FIREBIRD_HOST", "127.0.0.1"),
            Database = plik,
            UserID = Env("FIREBIRD_USER", "SYSDBA"),
            Password = Env("FIREBIRD_PASSWORD", "masterkey"),
            Charset = "UTF8",
            Pooling = false,
        }.ToString();
        FbConnection.CreateDatabase(cs);
        using (var c = new FbConnection(cs))
        {
            c.Open();
            // The DDL is split on semicolons; no statement or literal contains one, and the blank
            // tail after the last semicolon is skipped by the length check.
            foreach (string polecenie in D6Ddl.Split(';'))
            {
                if (polecenie.Trim().Length > 0)
                    new FbCommand(polecenie, c).ExecuteNonQuery();
            }
        }
        // The connection string is returned rather than the file path; callers pass it to
        // AktualizujD6, Wiersze and DropDatabase.
        return cs;
    }

    private static List<object[]> Wiersze(string cs, string sql)
    {
        // Each call opens its own connection, so it sees only committed data; this lets the
        // rollback test check that nothing stayed. Values come back as the provider returns them:
        // integer as int, smallint as short, null as DBNull.
        var wynik = new List<object[]>();
        using (var c = new FbConnection(cs))
        {
            c.Open();
            using (var cmd = new FbCommand(sql, c))
            using (var r = cmd.ExecuteReader())
            {
                while (r.Read())
                {
                    var w = new object[r.FieldCount];
                    r.GetValues(w);
                    wynik.Add(w);
                }
            }
        }
        return wynik;
    }

    // As GenerujAktualizacjeD6 writes it.
    private static FileInfo ZapiszAktualizacje(S7DS s7, string plik)
    {
        s7.RemotingFormat = SerializationFormat.Binary;
        // FileMode.Create overwrites the empty file that GetTempFileName has already made.
        using (var fs = new FileStream(plik, FileMode.Create))
        {
            new BinaryFormatter().Serialize(fs, s7);
        }
        return new FileInfo(plik);
    }

    // The flags and numbers of a source row, which the S7 base never leaves empty.
    private static T Zera<T>(T w) where T : DataRow
    {
        // Sets each bool column to false and each column that is neither string nor byte[] to 0.
        // DataRow converts the boxed int 0 to the column's own type, such as short or decimal, and
        // string and blob columns stay null. The same row is returned, so the call can wrap
        // NewRow.
        foreach (DataColumn k in w.Table.Columns)
        {
            if (k.DataType == typeof(bool)) w[k] = false;
            else if (k.DataType != typeof(string) && k.DataType != typeof(byte[])) w[k] = 0;
        }
        return w;
    }

    private static S7DS Aktualizacja(string nazwaElementu, string nazwaTypu)
    {
        var s7 = new S7DS();
        // The update carries codes, not ids. The price list names its currency PLN, and the
        // element names unit SZT, type T1 and material M1; the updaters must turn these into ids
        // of rows in the D6 base.
        s7.D6Ed_FkWaluta.AddD6Ed_FkWalutaRow("PLN", "zloty", "Polska", 2, 3, ",", " ", 1, 1, "zl");
        s7.D6Ed_MgCenniki.AddD6Ed_MgCennikiRow("C1", "Cennik detaliczny", "PLN");
        s7.D6Ed_MgJedMiar.AddD6Ed_MgJedMiarRow(1, "SZT", "sztuka", 1, 0);
        // The type and element names come from the arguments, so a second run with other names
        // shows an update rather than an insert.
        S7DS.D6Ed_PzTypyRow typ = Zera(s7.D6Ed_PzTypy.NewD6Ed_PzTypyRow());
        typ.Kod = "T1";
        typ.Nazwa_Typu = nazwaTypu;
        s7.D6Ed_PzTypy.AddD6Ed_PzTypyRow(typ);
        // The last argument is the SIATKA blob that is checked after the second run.
        s7.D6Ed_PzMoc.AddD6Ed_PzMocRow("T1", 1, true, false, false, false, false, true, null, 5, new byte[] { 1, 2, 3 });
        // The same construction at two levels.
        s7.D6Ed_PzKonstr.AddD6Ed_PzKonstrRow(1, "T1", "T1", "T1");
        s7.D6Ed_PzKonstr.AddD6Ed_PzKonstrRow(2, "T1", "T1", "T1");
        s7.D6Ed_PzMat.AddD6Ed_PzMatRow("M1", "Dab", "Naturalny", 255, 0, null, false, "D", "DN");
        S7DS.D6Ed_MgElemRow e = Zera(s7.D6Ed_MgElem.NewD6Ed_MgElemRow());
        e.Indeks = "E1";
        e.Nazwa = nazwaElementu;
        e.Jedn_Miary = "SZT";
        e.Id_Typu = "T1";
        e.Mat1 = "M1";
        e.Params = "";
        e.Ideogram = "";
        s7.D6Ed_MgElem.AddD6Ed_MgElemRow(e);
        return s7;
    }

    private static bool Aktualizuj(string cs, S7DS s7, List<string> komunikaty)
    {
        string plik = Path.GetTempFileName();
        try
        {
            // The last two arguments are the same in every test; the temporary file is deleted in
            // finally, even when AktualizujD6 throws.
            return Aktualizator.AktualizujD6(cs, ZapiszAktualizacje(s7, plik), komunikaty.Add, false, "Windows-1250");
        }
        finally
        {
            File.Delete(plik);
        }
    }

    [Fact]
    public void AktualizujD6InsertsThenUpdatesAndResolvesTheDictionaries()
    {
        string cs = NowaBazaD6();
        var komunikaty = new List<string>();
        // Joins the element to its unit and material by id, so a row comes back only if the ids
        // written into MG_ELEM match rows that the other updaters wrote.
        const string Element = "select e.NAZWA, e.ID_TYPU, e.JEDN_MIARY, e.MAT1, m.KOD, p.KOD from MG_ELEM e join MG_JED_MIAR m on m.ID_MIARY = e.JEDN_MIARY join PZ_MAT p on p.ID_MATERIALU = e.MAT1";

        // New rows get the next id after those in the base; the element points at them by id.
        Assert.True(Aktualizuj(cs, Aktualizacja("Szafka", "Korpus"), komunikaty), string.Join("\n", komunikaty));
        // Expected ids: type 42 is the seed 41 plus one, unit 8 is the seed KG row's 7 plus one,
        // and material 1 is the first in an empty PZ_MAT.
        Assert.Equal(new object[] { "Szafka", 42, 8, 1, "SZT", "M1" }, Assert.Single(Wiersze(cs, Element)));
        // The currency gets id 1 in an empty FK_WALUTA_DEF, and the price list points at it.
        Assert.Equal(new object[] { "C1", 1, "PLN" }, Assert.Single(Wiersze(cs, "select c.KOD, c.WALUTAID, w.KOD from MG_CENNIKI c join FK_WALUTA_DEF w on w.WALUTAID = c.WALUTAID")));

        // Applied again with other values: the same rows are updated, none is added.
        Assert.True(Aktualizuj(cs, Aktualizacja("Szafka duza", "Korpus 2"), komunikaty), string.Join("\n", komunikaty));
        // Ids stay 42, 8 and 1 on the second run; only the name changes.
        Assert.Equal(new object[] { "Szafka duza", 42, 8, 1, "SZT", "M1" }, Assert.Single(Wiersze(cs, Element)));
        var typy = Wiersze(cs, "select KOD, ID_TYPU, NAZWA_TYPU from PZ_TYPY order by KOD");
        // T0 is not in the update, so its seed row is left as it was.
        Assert.Equal(new[] { new object[] { "T0", 41, "stary" }, new object[] { "T1", 42, "Korpus 2" } }, typy);
        // Two units: the seed KG row and SZT, which was added only once across both runs.
        Assert.Equal(2, Wiersze(cs, "select * from MG_JED_MIAR").Count);
        Assert.Single(Wiersze(cs, "select * from MG_CENNIKI"));
        // PZ_TYPY_DEF is filled from the same S7 type row as PZ_TYPY and carries the same id.
        Assert.Single(Wiersze(cs, "select * from PZ_TYPY_DEF where ID_TYPU = 42"));
        // Each level's row is updated alone.
        Assert.Equal(new[] { new object[] { 1 }, new object[] { 2 } }, Wiersze(cs, "select POZIOM from PZ_KONST order by POZIOM"));
        // PZ_MOC is emptied before each update and written anew.
        Assert.Equal(new object[] { 42, (short)1, new byte[] { 1, 2, 3 } }, Assert.Single(Wiersze(cs, "select ID_TYPU, STR_LEWA, SIATKA from PZ_MOC")));
        FbConnection.DropDatabase(cs);
    }

    [Fact]
    public void AktualizujD6ReportsAMissingFileABadConnectionAndRollsBackOnAFault()
    {
        var komunikaty = new List<string>();
        string brak = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".upd");
        // A missing update file makes AktualizujD6 return false and name the file's path in a
        // message.
        Assert.False(Aktualizator.AktualizujD6("DataSource=127.0.0.1;Database=x", new FileInfo(brak), komunikaty.Add, false, "Windows-1250"));
        Assert.Contains(komunikaty, k => k != null && k.Contains(brak));

        komunikaty.Clear();
        // Port 1 on loopback is expected to refuse the connection, while the update file itself is
        // valid.
        Assert.False(Aktualizuj("DataSource=127.0.0.1;Port=1;Database=x;User=SYSDBA;Password=x;Pooling=false", Aktualizacja("Szafka", "Korpus"), komunikaty));
        Assert.Contains(komunikaty, k => k != null && k.Contains("127.0.0.1"));
        // DoesNotContain compares whole messages, so this checks that no message equal to
        // "Cleaning data tables" was sent when the connection failed.
        Assert.DoesNotContain("Cleaning data tables", komunikaty);

        // A table the update writes last is missing: nothing written before it stays.
        string cs = NowaBazaD6();
        using (var c = new FbConnection(cs))
        {
            c.Open();
            // Dropping ZM_FORMATKI from a fresh base makes a late step of the update fail after
            // earlier tables have been written in the same run.
            new FbCommand("drop table ZM_FORMATKI", c).ExecuteNonQuery();
        }
        komunikaty.Clear();
        Assert.False(Aktualizuj(cs, Aktualizacja("Szafka", "Korpus"), komunikaty));
        Assert.Contains(komunikaty, k => k != null && k.Contains("ZM_FORMATKI"));
        // The currency inserted earlier in the run is gone, and PZ_TYPY keeps only the seed T0
        // row, without the T1 row the update would have added.
        Assert.Empty(Wiersze(cs, "select * from FK_WALUTA_DEF"));
        Assert.Single(Wiersze(cs, "select * from PZ_TYPY"));
        FbConnection.DropDatabase(cs);
    }
}
