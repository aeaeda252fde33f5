/*
 * Checks the typed datasets and the per-table updaters without a database. One test walks every
 * table name that Aktualizator holds privately, in upper and lower case, through
 * FabrykaAktualizatorow. It checks each updater's source table in S7DS, its target in D6DS and its
 * dictionary tables. Another test round-trips an S7DS through BinaryFormatter, the form the update
 * file carries. The last test feeds S7DS rows one at a time to UpdateTable on D6DS tables and
 * checks how codes become ids and what is reported when a code is missing.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using com.qualelix.System7.D6.DS;
using Xunit;

public class D6DSTests
{
    // The S7DS table each D6DS table is updated from.
    private static readonly Dictionary<string, string> Zrodla = new Dictionary<string, string>
    {
        { "D6ED_FKWALUTA", "D6Ed_FkWaluta" }, { "D6ED_MGSTVAT", "D6Ed_MgStVat" }, { "D6ED_LOGO", "D6Ed_Logo" },
        { "D6ED_MGCENNIKI", "D6Ed_MgCenniki" }, { "D6ED_MGJEDMIAR", "D6Ed_MgJedMiar" }, { "D6ED_MGGRUPY", "D6Ed_MgGrupy" },
        { "D6ED_PZMAT", "D6Ed_PzMat" }, { "D6ED_PZTYPY", "D6Ed_PzTypy" }, { "D6ED_MGELEM", "D6Ed_MgElem" },
        { "D6ED_MGCENY", "D6Ed_MgCeny" }, { "D6ED_MGGRTOW", "D6Ed_MgGrTow" }, { "D6ED_MGMAGAZYNY", "D6Ed_MgMagazyny" },
        { "D6ED_MGSTANOWISKA", "D6Ed_MgStanowiska" }, { "D6ED_PZBIBL", "D6Ed_PzBibl" }, { "D6ED_PZBIBLELEM", "D6Ed_PzBiblElem" },
        { "D6ED_PZFRDEF", "D6Ed_PzFrDef" }, { "D6ED_PZKONST", "D6Ed_PzKonstr" }, { "D6ED_PZMARG", "D6Ed_PzMarg" },
        { "D6ED_PZMOC", "D6Ed_PzMoc" }, { "D6ED_PZRECEP", "D6Ed_PzRecep" }, { "D6ED_SPUSLUGI", "D6Ed_SpUslugi" },
        { "D6ED_PZTYPYDEF", "D6Ed_PzTypy" }, { "D6ED_SPUSLUGICENNIKI", "D6Ed_SpUslugiCenniki" },
        { "D6ED_CONFIG", "D6Ed_UstawieniaBazyDanych" }, { "D6ED_REFCONFIG", "D6Ed_UstawieniaBazyDanych" },
        { "D6ED_PZZACH", "D6Ed_PzZach" }, { "D6ED_SPUSLUGICENNIK", "D6Ed_SpUslugiCennik" },
        { "D6ED_ZMFORMATKI", "D6Ed_UstawieniaBazyDanych" }, { "D6ED_CIAGIWYMIAROWE", "D6Ed_CiagiWymiarowe" },
    };

    [Fact]
    public void EveryTableAndDictionaryOfTheUpdateHasItsUpdater()
    {
        // _Tabele is read by reflection. If the field is renamed or stops being static, GetField
        // returns null and the test stops with a NullReferenceException rather than a failed
        // assert.
        var tabele = (string[])typeof(Aktualizator).GetField("_Tabele", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        var s7 = new S7DS();
        var d6 = new D6DS();
        // The count pins the list: a table added to Aktualizator fails this line until the number
        // and Zrodla are updated too.
        Assert.Equal(28, tabele.Length);
        foreach (string tabela in tabele)
        {
            // The lowercase pass checks that both the factory and the D6DS table lookup accept
            // names in any case; DataTableCollection's indexer matches case-insensitively when
            // only one table fits.
            foreach (string nazwa in new[] { tabela, tabela.ToLowerInvariant() })
            {
                AktualizatorTabeliAbst aktualizator = FabrykaAktualizatorow.Instancja.GetAktualizator(nazwa);
                // A name missing from Zrodla fails here with KeyNotFoundException. Several D6
                // tables share one source: D6ED_PZTYPY and D6ED_PZTYPYDEF both read D6Ed_PzTypy,
                // and three tables take D6Ed_UstawieniaBazyDanych.
                Assert.Equal(Zrodla[tabela], aktualizator.FindSourceTable(s7).TableName);
                Assert.NotNull(d6.Tables[nazwa]);
                // Aktualizator reads each dictionary table with its updater's select, unchecked.
                foreach (string slownik in aktualizator.DictionaryTables())
                {
                    Assert.NotNull(d6.Tables[slownik]);
                    // GetAktualizator returns null for an unknown name, as the last assert shows,
                    // so a dictionary without an updater shows up here as null.
                    Assert.NotNull(FabrykaAktualizatorow.Instancja.GetAktualizator(slownik));
                }
            }
        }
        // A direct lowercase lookup of D6ED_CIAGIWYMIAROWE, independent of whether _Tabele lists
        // it.
        Assert.Equal("D6Ed_CiagiWymiarowe", FabrykaAktualizatorow.Instancja.GetAktualizator("d6ed_ciagiwymiarowe").FindSourceTable(s7).TableName);
        // An unknown name yields null, not an exception.
        Assert.Null(FabrykaAktualizatorow.Instancja.GetAktualizator("D6ED_KOLOR"));
    }

    [Fact]
    public void S7DSComesBackWholeFromTheUpdateFile()
    {
        // As GenerujAktualizacjeD6 writes the file and AktualizujD6 reads it.
        var s7 = new S7DS();
        // The binary remoting format is set before Serialize, as it is when the update file is
        // written.
        s7.RemotingFormat = SerializationFormat.Binary;
        // Tekstura gets a byte array and Specjalny gets true, so blob and bool columns are both
        // checked after the trip.
        s7.D6Ed_PzMat.AddD6Ed_PzMatRow("M1", "Dab", "Naturalny", 255, 0, new byte[] { 1, 2 }, true, "D", "DN");
        // Only Kod and Min_Szer are set; the other columns stay null so the round trip can be
        // shown to keep nulls.
        S7DS.D6Ed_PzTypyRow typ = s7.D6Ed_PzTypy.NewD6Ed_PzTypyRow();
        typ.Kod = "T1";
        typ.Min_Szer = 300;
        s7.D6Ed_PzTypy.AddD6Ed_PzTypyRow(typ);

        var strumien = new MemoryStream();
        new BinaryFormatter().Serialize(strumien, s7);
        strumien.Position = 0;
        var wczytany = (S7DS)new BinaryFormatter().Deserialize(strumien);

        Assert.Equal(27, wczytany.Tables.Count);
        Assert.Equal(new byte[] { 1, 2 }, wczytany.D6Ed_PzMat[0].Tekstura);
        Assert.True(wczytany.D6Ed_PzMat[0].Specjalny);
        Assert.Equal(300, wczytany.D6Ed_PzTypy[0].Min_Szer);
        Assert.True(wczytany.D6Ed_PzTypy[0].IsDomyslny_KonstrNull());
        // The typed property and the Tables entry are one object after deserialization, so rows
        // reached through either one are the same rows.
        Assert.Same(wczytany.D6Ed_PzTypy, wczytany.Tables["D6Ed_PzTypy"]);
    }

    [Fact]
    public void TypesFastenTypesAndRecipesResolveThroughTheD6Tables()
    {
        var s7 = new S7DS();
        var d6 = new D6DS();
        var komunikaty = new List<string>();
        // Messages go into a list so the final assert can check that only the two failing rows
        // reported anything, and in which order.
        Aktualizator.KomunikatDelegate zapisz = komunikaty.Add;
        // A type already in the D6 base, as Fill loads it.
        d6.D6ED_PZTYPY.LoadDataRow(new object[] { 41, "Stary", null, null, null, null, null, null, null, "T0" }, true);
        S7DS.D6Ed_PzTypyRow t1 = s7.D6Ed_PzTypy.NewD6Ed_PzTypyRow();
        t1.Kod = "T1";
        t1.Nazwa_Typu = "Szafka";
        s7.D6Ed_PzTypy.AddD6Ed_PzTypyRow(t1);
        S7DS.D6Ed_PzTypyRow t0 = s7.D6Ed_PzTypy.NewD6Ed_PzTypyRow();
        t0.Kod = "T0";
        s7.D6Ed_PzTypy.AddD6Ed_PzTypyRow(t0);

        AktualizatorTabeliAbst typy = FabrykaAktualizatorow.Instancja.GetAktualizator("D6ED_PZTYPY");
        // T1 is new, so it gets the next id: the largest present, 41, plus one gives 42.
        Assert.True(typy.UpdateTable(d6.D6ED_PZTYPY, t1, zapisz));
        // T0 matches the loaded row by KOD and keeps id 41.
        Assert.True(typy.UpdateTable(d6.D6ED_PZTYPY, t0, zapisz));
        Assert.Equal(42, d6.D6ED_PZTYPY.FindByKOD("T1").ID_TYPU);
        Assert.Equal("Szafka", d6.D6ED_PZTYPY.FindByKOD("T1").NAZWA_TYPU);
        Assert.Equal(41, d6.D6ED_PZTYPY.FindByKOD("T0").ID_TYPU);
        // The S7 row for T0 has no Nazwa_Typu, and that null overwrites "Stary".
        Assert.True(d6.D6ED_PZTYPY.FindByKOD("T0").IsNAZWA_TYPUNull());

        AktualizatorTabeliAbst moc = FabrykaAktualizatorow.Instancja.GetAktualizator("d6ed_pzmoc");
        // The arguments are type code T1, number 2, then six flags. The first and last flags are
        // true, and true becomes 1 and false 0 in the smallint STR_ columns. T1 is turned into id
        // 42 through D6ED_PZTYPY.
        S7DS.D6Ed_PzMocRow m = s7.D6Ed_PzMoc.AddD6Ed_PzMocRow("T1", 2, true, false, false, false, false, true, null, 5, null);
        Assert.True(moc.UpdateTable(d6.D6ED_PZMOC, m, zapisz));
        D6DS.D6ED_PZMOCRow d6Moc = d6.D6ED_PZMOC.FindByNUMERKOD_TYPU(2, "T1");
        // ID_TYPU is cast to short so all four values compare in one short array.
        Assert.Equal(new short[] { 42, 1, 0, 1 }, new[] { (short)d6Moc.ID_TYPU, d6Moc.STR_LEWA, d6Moc.STR_PRAWA, d6Moc.STR_TYLNA });
        Assert.True(d6Moc.IsPARAMSNull());
        // A type code absent from D6ED_PZTYPY makes UpdateTable return false and send one message.
        Assert.False(moc.UpdateTable(d6.D6ED_PZMOC, s7.D6Ed_PzMoc.AddD6Ed_PzMocRow("T9", 1, true, true, true, true, true, true, "", 0, null), zapisz));

        AktualizatorTabeliAbst recep = FabrykaAktualizatorow.Instancja.GetAktualizator("D6ED_PZRECEP");
        S7DS.D6Ed_PzRecepRow r = s7.D6Ed_PzRecep.NewD6Ed_PzRecepRow();
        foreach (DataColumn kolumna in s7.D6Ed_PzRecep.Columns)
        {
            // Every bool column is set to false first so none stays null; afterwards only Wymagany
            // is turned on.
            if (kolumna.DataType == typeof(bool)) { r[kolumna] = false; }
        }
        r.Wymagany = true;
        r.Kod = "R1";
        r.KodTypu = "T1";
        r.Skladnik = "T0";
        // An empty Id_Elem ends up as a null ID_ELEM rather than a failed lookup.
        r.Id_Elem = "";
        r.Korekta_Lewa = -3;
        s7.D6Ed_PzRecep.AddD6Ed_PzRecepRow(r);
        // KodTypu T1 resolves to 42 and Skladnik T0 to 41, both through D6ED_PZTYPY by KOD.
        Assert.True(recep.UpdateTable(d6.D6ED_PZRECEP, r, zapisz));
        D6DS.D6ED_PZRECEPRow d6Recep = d6.D6ED_PZRECEP.FindByKOD("R1");
        Assert.Equal(new[] { 42, 41, -3, 1 }, new[] { d6Recep.ID_TYPU, d6Recep.SKLADNIK, d6Recep.KOREKTA_LEWA, d6Recep.WYMAGANY });
        Assert.True(d6Recep.IsID_ELEMNull() && d6Recep.IsKOREKTA_PRAWANull());
        r.Skladnik = "T9";
        // Pointing Skladnik at an unknown code makes the update of the same row fail.
        Assert.False(recep.UpdateTable(d6.D6ED_PZRECEP, r, zapisz));
        // Only the two failures wrote messages. Each message names the D6 table, the S7 column and
        // the value that was not found.
        Assert.Equal(new[] { "[D6ED_PZMOC] KodTypu=T9 not found!", "[D6ED_PZRECEP] Skladnik=T9 not found!" }, komunikaty);
    }
}
