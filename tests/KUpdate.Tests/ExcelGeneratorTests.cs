/*
 * Checks the table import and export helpers against files built on the spot. ZapiszXls uses
 * Rekord and Bajty to assemble minimal BIFF8 workbooks from rows of strings and numbers, so
 * PobierzKonfiguracje can be tested on template sheets. EksportujSqlDataReader runs on a
 * DataTableReader and its XML output is inspected. Generuj is pointed at a folder of templates and
 * an unreachable server to see what it writes first, and each test deletes its temporary folder or
 * file at the end.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml;
using com.qualelix.System7.Narzedzia;
using com.qualelix.ZentaRo.ExcelGenerator;
using Xunit;

public class ExcelGeneratorTests
{
    /// <summary>
    /// Writes one record as a 16-bit id, a 16-bit payload length and the payload, so a payload must
    /// stay under 65536 bytes to fit.
    /// </summary>
    private static void Rekord(BinaryWriter w, int id, byte[] dane)
    {
        w.Write((ushort)id);
        w.Write((ushort)dane.Length);
        w.Write(dane);
    }

    /// <summary>
    /// Runs f on a BinaryWriter over a memory stream and returns the bytes written, in
    /// BinaryWriter's little-endian layout.
    /// </summary>
    private static byte[] Bajty(Action<BinaryWriter> f)
    {
        var m = new MemoryStream();
        using (var w = new BinaryWriter(m)) { f(w); }
        return m.ToArray();
    }

    // A template as Excel 97 keeps it, a bare BIFF8 stream (which ExcelDataReader reads too): per
    // sheet its rows of cells, a string or a number each; null leaves the cell empty.
    private static void ZapiszXls(string plik, params KeyValuePair<string, object[][]>[] arkusze)
    {
        // Payload of the leading record: two 16-bit values, then 12 zero bytes, making 16 bytes in
        // all.
        byte[] bof(int typ) => Bajty(w => { w.Write((ushort)0x0600); w.Write((ushort)typ); w.Write(0L); w.Write(0); });
        // Each sheet becomes its own byte block: a leading record with 0x10, one record per
        // non-null cell and a closing record.
        var dane = arkusze.Select(a => Bajty(w =>
        {
            Rekord(w, 0x0809, bof(0x10));
            for (int r = 0; r < a.Value.Length; r++)
                for (int c = 0; c < a.Value[r].Length; c++)
                {
                    object o = a.Value[r][c];
                    if (o == null) continue;
                    // String cells store the row, the column, a zero, the character count, a flag
                    // byte 1 and the UTF-16 text. Any other value is unboxed as double, so numbers
                    // must be passed as 1.0; a boxed 1 would throw InvalidCastException.
                    Rekord(w, o is string ? 0x0204 : 0x0203, Bajty(x =>
                    {
                        x.Write((ushort)r); x.Write((ushort)c); x.Write((ushort)0);
                        if (o is string s) { x.Write((ushort)s.Length); x.Write((byte)1); x.Write(Encoding.Unicode.GetBytes(s)); }
                        else x.Write((double)o);
                    }));
                }
            Rekord(w, 0x000A, new byte[0]);
        })).ToList();
        // Offset of the first sheet block. The leading record takes 20 bytes and the closing one
        // 4, giving 24, and each sheet-name record takes 4 + 8 + 2 * name length. For one sheet
        // named Arkusz2, the block starts at 24 + 12 + 14 = 50.
        int poz = 24 + arkusze.Sum(a => 12 + 2 * a.Key.Length);
        File.WriteAllBytes(plik, Bajty(w =>
        {
            Rekord(w, 0x0809, bof(0x05));
            for (int i = 0; i < arkusze.Length; i++)
            {
                string n = arkusze[i].Key;
                // A local copy, so the lambda writes this sheet's offset before poz moves past its
                // block.
                int p = poz;
                Rekord(w, 0x0085, Bajty(x => { x.Write(p); x.Write((ushort)0); x.Write((byte)n.Length); x.Write((byte)1); x.Write(Encoding.Unicode.GetBytes(n)); }));
                poz += dane[i].Length;
            }
            Rekord(w, 0x000A, new byte[0]);
            // The sheet blocks follow in the same order as their name records, which matches the
            // offsets written above.
            dane.ForEach(w.Write);
        }));
    }

    private static KeyValuePair<string, object[][]> Arkusz(string nazwa, params object[][] wiersze)
    {
        return new KeyValuePair<string, object[][]>(nazwa, wiersze);
    }

    private static string NowyKatalog()
    {
        return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
    }

    [Fact]
    public void PobierzKonfiguracjeReadsKeyFlagsAndRelationsFromTheTemplateSheets()
    {
        string katalog = NowyKatalog();
        string adres = Path.Combine(katalog, "KT_SYSTEM7_DBO_Adres.xls");
        ZapiszXls(adres,
            Arkusz("Arkusz1", new object[] { "Kod" }),
            Arkusz("Arkusz2",
                new object[] { "kluczUnikalny", "czyscTabelePrzedAktualizacja", "usunRekordyNieWystepujaceWPlikuXLS" },
                new object[] { "Kod: nvarchar, Wersja", 1.0, 0.0 }),
            Arkusz("Arkusz4",
                new object[] { "KolumnaZrodlowaUID", "TabelaDocelowa", "KolumnaZrodlowa", "KolumnaDocelowa", "TabelaSlownika", "KolumnaSlownika" },
                new object[] { "UidKontaktu", "kontakt", " KodKontaktu ", "Kod" },
                new object[] { "UidKraju", "Kraj", "Kraj", null },
                new object[] { "UidKontaktu ", "Kontakt", "Jezyk", "UidJezyka", " jezyk", "Kod" }));
        string zgloszenie = Path.Combine(katalog, "KT_SYSTEM7_BUGTRACK_Zgloszenie.xls");
        ZapiszXls(zgloszenie, Arkusz("Arkusz2", new object[] { "kluczUnikalny" }));

        KonfiguracjaPlikuXLS k = ExcelTools.PobierzKonfiguracje(new FileInfo(adres));
        // The table name is taken from the file name; with the DBO part the name stands alone.
        Assert.Equal("Adres", k.nazwaTabeli);
        // The key cell lists comma-separated columns; text after a colon is dropped from the name,
        // and there is a type entry for each column.
        Assert.Equal(new[] { "Kod", "Wersja" }, k.kluczUnikalny);
        Assert.Equal(2, k.kluczUnikalnyTyp.Length);
        // Numeric flag cells 1.0 and 0.0 read as true and false, and a flag column missing from
        // the header stays false.
        Assert.True(k.czyscTabelePrzedAktualizacja);
        Assert.False(k.usunRekordyNieWystepujaceWPlikuXLS || k.usunRekordyWystepujaceWPlikuXLS);
        // Rows with the same UID column and target table make one relation; a row without a
        // target column is left out.
        Relacja relacja = Assert.Single(k.relacje);
        // Column names are trimmed and the target table is upper-cased, so the rows with "kontakt"
        // and with "UidKontaktu " / "Kontakt" join the same relation.
        Assert.Equal(new[] { "UidKontaktu", "KONTAKT" }, new[] { relacja.KolumnaZrodlowaUID, relacja.TabelaDocelowa });
        // " KodKontaktu " loses its spaces and " jezyk" becomes JEZYK; a row without a dictionary
        // table leaves TabelaSlownika null.
        Assert.Equal(new[] { "KodKontaktu>Kod>", "Jezyk>UidJezyka>JEZYK.Kod" },
            relacja.Skladniki.Select(s => s.KolumnaZrodlowa + ">" + s.KolumnaDocelowa + ">" + (s.TabelaSlownika == null ? "" : s.TabelaSlownika + "." + s.KolumnaSlownika)));

        // A schema other than DBO prefixes the name; without a data row or Arkusz4 the defaults stay.
        k = ExcelTools.PobierzKonfiguracje(new FileInfo(zgloszenie));
        Assert.Equal("BUGTRACK.Zgloszenie", k.nazwaTabeli);
        Assert.Empty(k.kluczUnikalny);
        Assert.Empty(k.relacje);
        Directory.Delete(katalog, true);
    }

    [Fact]
    public void EksportujSqlDataReaderWritesTheRowsInTheS7Format()
    {
        var t = new DataTable();
        t.Columns.Add("Kod", typeof(string));
        t.Columns.Add("Ilosc", typeof(int));
        t.Columns.Add("Cena", typeof(decimal));
        t.Columns.Add("Data", typeof(DateTime));
        t.Columns.Add("Aktywny", typeof(bool));
        t.Columns.Add("Obraz", typeof(byte[]));
        t.Rows.Add("Łódź <1>", 5, 1.5m, new DateTime(2024, 2, 29, 13, 5, 0), true, new byte[] { 1, 2 });
        t.Rows.Add("", DBNull.Value, -0.25m, DBNull.Value, false, DBNull.Value);
        string plik = Path.GetTempFileName();
        CultureInfo kultura = Thread.CurrentThread.CurrentCulture;
        // A culture with a decimal comma shows that the export writes numbers and dates the same
        // way whatever the thread culture is.
        Thread.CurrentThread.CurrentCulture = new CultureInfo("pl-PL");
        try
        {
            using (DataTableReader r = t.CreateDataReader())
                r.EksportujSqlDataReader("ADRES", plik);
        }
        finally
        {
            // Restored in finally, so a failure cannot leave pl-PL on the test thread.
            Thread.CurrentThread.CurrentCulture = kultura;
        }

        var xml = new XmlDocument();
        xml.Load(plik);
        File.Delete(plik);
        Assert.Equal("ADRES", xml.DocumentElement.GetAttribute("tabela"));
        Assert.Equal(new[] { "Kod:System.String", "Ilosc:System.Int32", "Cena:System.Decimal", "Data:System.DateTime", "Aktywny:System.Boolean", "Obraz:System.Byte[]" },
            xml.SelectNodes("/s7/kolumna").Cast<XmlElement>().Select(k => k.GetAttribute("nazwa") + ":" + k.GetAttribute("typ")));
        // A null is written as an element named n, while an empty string stays an empty value
        // element. Decimals use a dot, dates the sortable form and booleans lower case.
        Assert.Equal(new[] { "Łódź <1>|5|1.5|2024-02-29T13:05:00|true|AQI=", "|NULL|-0.25|NULL|false|NULL" },
            xml.SelectNodes("/s7/w").Cast<XmlElement>().Select(w => string.Join("|", w.ChildNodes.Cast<XmlElement>().Select(k => k.Name == "n" ? "NULL" : k.InnerText))));
    }

    [Fact]
    public void GenerujCopiesTheTemplatesAndRecordsTheFormatBeforeReachingTheServer()
    {
        // Magazyn.mag holds a folder per warehouse, each listing its tables.
        string katalog = NowyKatalog();
        string magazyn = Directory.CreateDirectory(Path.Combine(katalog, "Magazyn.mag", "XLS_SYSTEM7_EXPORT")).FullName;
        // The list names the template with a prefix before a colon and also holds a blank line and
        // a file that is absent from the folder.
        File.WriteAllLines(Path.Combine(magazyn, "PlikiAktualizujaceBazeDanych.txt"), new[] { "ZK:KT_SYSTEM7_DBO_Adres.xls", "", "Inny.xls" });
        ZapiszXls(Path.Combine(magazyn, "KT_SYSTEM7_DBO_Adres.xls"), Arkusz("Arkusz2", new object[] { "kluczUnikalny" }));
        string db = Path.Combine(katalog, "DB");

        // No SQL Server answers on port 1 of this machine.
        var e = Assert.Throws<InvalidOperationException>(() => new ExcelGenerator().Generuj(magazyn, db, "127.0.0.1,1", "System7", false, FormatPlikuXML.s7));
        Assert.Equal("Tabela: ", e.Message);
        string xlsUpdate = Path.Combine(db, "XLSUpdate");
        // format.txt and the copied template under DB/XLSUpdate already exist at this point, so
        // both are written before the database is contacted.
        Assert.Equal("s7", File.ReadAllText(Path.Combine(xlsUpdate, "format.txt")));
        Assert.True(File.Exists(Path.Combine(xlsUpdate, "KT_SYSTEM7_DBO_Adres.xls")));
        Directory.Delete(katalog, true);
    }
}
