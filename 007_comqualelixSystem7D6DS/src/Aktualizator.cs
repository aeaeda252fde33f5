/*
 * Copies a fixed set of tables from one database to another by way of a binary file.
 * GenerujAktualizacjeD6 reads the tables over a SQL Server connection into one S7DS DataSet and
 * writes it to the file with BinaryFormatter. AktualizujD6 reads that file back through a
 * type-restricting binder, deletes rows in a Firebird database, then writes the loaded rows table
 * by table, recoding string columns into a chosen charset. All Firebird work runs in one snapshot
 * transaction that either commits at the end or rolls back on any exception. Progress and errors
 * go to an optional caller delegate.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using FirebirdSql.Data.FirebirdClient;
using System.Data.SqlClient;
using System.Security.Principal;
using System.Data;
using System.Runtime.Serialization.Formatters.Binary;
using System.Data.Common;
using System.Security.AccessControl;
using System.Collections;
using System.Runtime.Serialization;

namespace com.qualelix.System7.D6.DS
{
    public class Aktualizator
    {
        /// <summary>
        /// Receives each progress or error line; every method here accepts a null delegate and then
        /// publishes nothing.
        /// </summary>
        public delegate void KomunikatDelegate(string _pfS);

        /// <summary>
        /// Static copy of the caller's delegate, set before each target table is filled in
        /// AktualizujD6; adapter_RowUpdating builds the last-row text only while it is non-null.
        /// Being static, it is shared by every call in the process.
        /// </summary>
        private static KomunikatDelegate _Komunikaty;
        /// <summary>
        /// Published when GenerujAktualizacjeD6 gets an empty or null connection string or no file.
        /// </summary>
        private static string KOM_BledneWejscie = "Invalid parameters";

        /// <summary>
        /// Returns true only after every table has been filled and the file written; returns false
        /// on bad input, or after publishing the exception chain when any step throws. The file it
        /// writes is the input AktualizujD6 expects.
        /// </summary>
        public static bool GenerujAktualizacjeD6(string _pfCS, System.IO.FileInfo pfFile, KomunikatDelegate _pfD)
        {
            OpublikujKomunikat("Start", _pfD);
            try
            {
                // Checked after "Start" is published, so a caller with a delegate sees "Start"
                // even on bad input.
                if (_pfCS == null || _pfCS.Length == 0 || pfFile == null)
                {
                    OpublikujKomunikat(KOM_BledneWejscie, _pfD);
                    return false;
                }

                OpublikujKomunikat("Connecting to database", _pfD);
                // One connection object is shared by all adapters below; it is created but not
                // opened in this method.
                SqlConnection _pC = new SqlConnection(_pfCS);
                
                S7DS _pfDS = new S7DS();
                // Makes BinaryFormatter store the DataSet's tables in binary form instead of as
                // XML text.
                _pfDS.RemotingFormat = System.Data.SerializationFormat.Binary;

                {
                    // Every adapter is pointed at the one connection above, so all reads use the
                    // same connection string.
                    S7DSTableAdapters.D6Ed_CiagiWymiaroweTableAdapter _pzA_CiagiWymiarowe = new S7DSTableAdapters.D6Ed_CiagiWymiaroweTableAdapter();
                    _pzA_CiagiWymiarowe.Connection = _pC;

                    S7DSTableAdapters.D6Ed_FkWalutaTableAdapter _pzA_FkWaluta = new S7DSTableAdapters.D6Ed_FkWalutaTableAdapter();
                    _pzA_FkWaluta.Connection = _pC;

                    S7DSTableAdapters.D6Ed_KolorTableAdapter _pzA_Kolor = new S7DSTableAdapters.D6Ed_KolorTableAdapter();
                    _pzA_Kolor.Connection = _pC;

                    S7DSTableAdapters.D6Ed_LogoTableAdapter _pzA_Logo = new S7DSTableAdapters.D6Ed_LogoTableAdapter();
                    _pzA_Logo.Connection = _pC;

                    S7DSTableAdapters.D6Ed_MgCennikiTableAdapter _pzA_MgCenniki = new S7DSTableAdapters.D6Ed_MgCennikiTableAdapter();
                    _pzA_MgCenniki.Connection = _pC;

                    S7DSTableAdapters.D6Ed_MgCenyTableAdapter _pzA_MgCeny = new S7DSTableAdapters.D6Ed_MgCenyTableAdapter();
                    _pzA_MgCeny.Connection = _pC;

                    S7DSTableAdapters.D6Ed_MgElemTableAdapter _pzA_MgElem = new S7DSTableAdapters.D6Ed_MgElemTableAdapter();
                    _pzA_MgElem.Connection = _pC;

                    S7DSTableAdapters.D6Ed_MgGrTowTableAdapter _pzA_MgGrTow = new S7DSTableAdapters.D6Ed_MgGrTowTableAdapter();
                    _pzA_MgGrTow.Connection = _pC;

                    S7DSTableAdapters.D6Ed_MgGrupyTableAdapter _pzA_MgGrupy = new S7DSTableAdapters.D6Ed_MgGrupyTableAdapter();
                    _pzA_MgGrupy.Connection = _pC;

                    S7DSTableAdapters.D6Ed_MgJedMiarTableAdapter _pzA_MgJedMiar = new S7DSTableAdapters.D6Ed_MgJedMiarTableAdapter();
                    _pzA_MgJedMiar.Connection = _pC;

                    S7DSTableAdapters.D6Ed_MgMagazynyTableAdapter _pzA_MgMagazyny = new S7DSTableAdapters.D6Ed_MgMagazynyTableAdapter();
                    _pzA_MgMagazyny.Connection = _pC;

                    S7DSTableAdapters.D6Ed_MgStanowiskaTableAdapter _pzA_MgStanowiska = new S7DSTableAdapters.D6Ed_MgStanowiskaTableAdapter();
                    _pzA_MgStanowiska.Connection = _pC;

                    S7DSTableAdapters.D6Ed_MgStVatTableAdapter _pzA_MgStVat = new S7DSTableAdapters.D6Ed_MgStVatTableAdapter();
                    _pzA_MgStVat.Connection = _pC;

                    S7DSTableAdapters.D6Ed_PzBiblElemTableAdapter _pzA_PzBiblElem = new S7DSTableAdapters.D6Ed_PzBiblElemTableAdapter();
                    _pzA_PzBiblElem.Connection = _pC;

                    S7DSTableAdapters.D6Ed_PzBiblTableAdapter _pzA_PzBibl = new S7DSTableAdapters.D6Ed_PzBiblTableAdapter();
                    _pzA_PzBibl.Connection = _pC;

                    S7DSTableAdapters.D6Ed_PzFrDefTableAdapter _pzA_PzFrDef = new S7DSTableAdapters.D6Ed_PzFrDefTableAdapter();
                    _pzA_PzFrDef.Connection = _pC;

                    S7DSTableAdapters.D6Ed_PzKonstrTableAdapter _pzA_PzKonstr = new S7DSTableAdapters.D6Ed_PzKonstrTableAdapter();
                    _pzA_PzKonstr.Connection = _pC;

                    S7DSTableAdapters.D6Ed_PzMargTableAdapter _pzA_PzMarg = new S7DSTableAdapters.D6Ed_PzMargTableAdapter();
                    _pzA_PzMarg.Connection = _pC;

                    S7DSTableAdapters.D6Ed_PzMatTableAdapter _pzA_PzMat = new S7DSTableAdapters.D6Ed_PzMatTableAdapter();
                    _pzA_PzMat.Connection = _pC;

                    S7DSTableAdapters.D6Ed_PzMocTableAdapter _pzA_PzMoc = new S7DSTableAdapters.D6Ed_PzMocTableAdapter();
                    _pzA_PzMoc.Connection = _pC;

                    S7DSTableAdapters.D6Ed_PzRecepTableAdapter _pzA_PzRecep = new S7DSTableAdapters.D6Ed_PzRecepTableAdapter();
                    _pzA_PzRecep.Connection = _pC;

                    S7DSTableAdapters.D6Ed_PzTypyTableAdapter _pzA_PzTypy = new S7DSTableAdapters.D6Ed_PzTypyTableAdapter();
                    _pzA_PzTypy.Connection = _pC;

                    S7DSTableAdapters.D6Ed_PzZachTableAdapter _pzA_PzZach = new S7DSTableAdapters.D6Ed_PzZachTableAdapter();
                    _pzA_PzZach.Connection = _pC;

                    S7DSTableAdapters.D6Ed_SpUslugiCennikiTableAdapter _pzA_SpUslugiCenniki = new S7DSTableAdapters.D6Ed_SpUslugiCennikiTableAdapter();
                    _pzA_SpUslugiCenniki.Connection = _pC;

                    S7DSTableAdapters.D6Ed_SpUslugiCennikTableAdapter _pzA_SpUslugiCennik = new S7DSTableAdapters.D6Ed_SpUslugiCennikTableAdapter();
                    _pzA_SpUslugiCennik.Connection = _pC;

                    S7DSTableAdapters.D6Ed_SpUslugiTableAdapter _pzA_SpUslugi = new S7DSTableAdapters.D6Ed_SpUslugiTableAdapter();
                    _pzA_SpUslugi.Connection = _pC;

                    S7DSTableAdapters.D6Ed_UstawieniaBazyDanychTableAdapter _pzA_UstawieniaBazyDanych = new S7DSTableAdapters.D6Ed_UstawieniaBazyDanychTableAdapter();
                    _pzA_UstawieniaBazyDanych.Connection = _pC;

                    OpublikujKomunikat("Connected", _pfD);

                    // Tables are filled one after another in this order; if any Fill throws, the
                    // remaining tables are not read and the file is not written, because control
                    // jumps to the catch. The published names are labels only and need not match
                    // the table names exactly, e.g. "PzKonst" for D6Ed_PzKonstr.
                    OpublikujKomunikat(string.Format("Processing: {0}", "CiagiWymiarowe"), _pfD);
                    _pzA_CiagiWymiarowe.Fill(_pfDS.D6Ed_CiagiWymiarowe);

                    OpublikujKomunikat(string.Format("Processing: {0}", "FK_Waluta"), _pfD);
                    _pzA_FkWaluta.Fill(_pfDS.D6Ed_FkWaluta);

                    OpublikujKomunikat(string.Format("Processing: {0}", "Kolor"), _pfD);
                    _pzA_Kolor.Fill(_pfDS.D6Ed_Kolor);

                    OpublikujKomunikat(string.Format("Processing: {0}", "Logo"), _pfD);
                    _pzA_Logo.Fill(_pfDS.D6Ed_Logo);

                    OpublikujKomunikat(string.Format("Processing: {0}", "MgCenniki"), _pfD);
                    _pzA_MgCenniki.Fill(_pfDS.D6Ed_MgCenniki);

                    OpublikujKomunikat(string.Format("Processing: {0}", "MgCeny"), _pfD);
                    _pzA_MgCeny.Fill(_pfDS.D6Ed_MgCeny);

                    OpublikujKomunikat(string.Format("Processing: {0}", "MgElem"), _pfD);
                    _pzA_MgElem.Fill(_pfDS.D6Ed_MgElem);

                    OpublikujKomunikat(string.Format("Processing: {0}", "MgGrTow"), _pfD);
                    _pzA_MgGrTow.Fill(_pfDS.D6Ed_MgGrTow);

                    OpublikujKomunikat(string.Format("Processing: {0}", "MgGrupy"), _pfD);
                    _pzA_MgGrupy.Fill(_pfDS.D6Ed_MgGrupy);

                    OpublikujKomunikat(string.Format("Processing: {0}", "MgJedMiary"), _pfD);
                    _pzA_MgJedMiar.Fill(_pfDS.D6Ed_MgJedMiar);

                    OpublikujKomunikat(string.Format("Processing: {0}", "MgMagazyny"), _pfD);
                    _pzA_MgMagazyny.Fill(_pfDS.D6Ed_MgMagazyny);

                    OpublikujKomunikat(string.Format("Processing: {0}", "MgStanowiska"), _pfD);
                    _pzA_MgStanowiska.Fill(_pfDS.D6Ed_MgStanowiska);

                    OpublikujKomunikat(string.Format("Processing: {0}", "MgStVat"), _pfD);
                    _pzA_MgStVat.Fill(_pfDS.D6Ed_MgStVat);

                    OpublikujKomunikat(string.Format("Processing: {0}", "PzBiblElem"), _pfD);
                    _pzA_PzBiblElem.Fill(_pfDS.D6Ed_PzBiblElem);

                    OpublikujKomunikat(string.Format("Processing: {0}", "PzBibl"), _pfD);
                    _pzA_PzBibl.Fill(_pfDS.D6Ed_PzBibl);

                    OpublikujKomunikat(string.Format("Processing: {0}", "PzFrDef"), _pfD);
                    _pzA_PzFrDef.Fill(_pfDS.D6Ed_PzFrDef);

                    OpublikujKomunikat(string.Format("Processing: {0}", "PzKonst"), _pfD);
                    _pzA_PzKonstr.Fill(_pfDS.D6Ed_PzKonstr);

                    OpublikujKomunikat(string.Format("Processing: {0}", "PzMarg"), _pfD);
                    _pzA_PzMarg.Fill(_pfDS.D6Ed_PzMarg);

                    OpublikujKomunikat(string.Format("Processing: {0}", "PzMat"), _pfD);
                    _pzA_PzMat.Fill(_pfDS.D6Ed_PzMat);

                    OpublikujKomunikat(string.Format("Processing: {0}", "PzMoc"), _pfD);
                    _pzA_PzMoc.Fill(_pfDS.D6Ed_PzMoc);

                    OpublikujKomunikat(string.Format("Processing: {0}", "PzRecep"), _pfD);
                    _pzA_PzRecep.Fill(_pfDS.D6Ed_PzRecep);

                    OpublikujKomunikat(string.Format("Processing: {0}", "PzTypy"), _pfD);
                    _pzA_PzTypy.Fill(_pfDS.D6Ed_PzTypy);

                    OpublikujKomunikat(string.Format("Processing: {0}", "PzZach"), _pfD);
                    _pzA_PzZach.Fill(_pfDS.D6Ed_PzZach);

                    OpublikujKomunikat(string.Format("Processing: {0}", "SpUslugiCenniki"), _pfD);
                    _pzA_SpUslugiCenniki.Fill(_pfDS.D6Ed_SpUslugiCenniki);

                    OpublikujKomunikat(string.Format("Processing: {0}", "SpUslugiCennik"), _pfD);
                    _pzA_SpUslugiCennik.Fill(_pfDS.D6Ed_SpUslugiCennik);

                    OpublikujKomunikat(string.Format("Processing: {0}", "SpUslugi"), _pfD);
                    _pzA_SpUslugi.Fill(_pfDS.D6Ed_SpUslugi);

                    OpublikujKomunikat(string.Format("Processing: {0}", "UstawieniaBazyDanych"), _pfD);
                    _pzA_UstawieniaBazyDanych.Fill(_pfDS.D6Ed_UstawieniaBazyDanych);
                }

                OpublikujKomunikat("Writing update data", _pfD);
                // The whole DataSet, schema and rows, goes into the file as one serialized object;
                // AktualizujD6 reads it back as a single S7DS.
                using (FileStream _pfFS = new FileStream(pfFile.FullName, FileMode.OpenOrCreate))
                {
                    BinaryFormatter _pfF = new BinaryFormatter();
                    _pfF.Serialize(_pfFS, _pfDS);
                }

                OpublikujKomunikat("Finished", _pfD);
                return true;
            }
            catch (Exception _pE)
            {
                // Publishes the innermost exception message first, then each outer one, and falls
                // through to return false.
                OpublikujKomunikat(_pE, _pfD);
            }

            return false;
        }

        /// <summary>
        /// Order in which AktualizujD6 processes the target tables of D6DS. A name missing from
        /// D6DS, or with no updater or no source table, is skipped without a message, so an entry
        /// here has effect only if both sides know that table.
        /// </summary>
        private static string[] _Tabele = new string[]{
        "D6ED_FKWALUTA",
        "D6ED_MGSTVAT",
        "D6ED_LOGO",
        "D6ED_MGCENNIKI",
        "D6ED_MGJEDMIAR",
        "D6ED_MGGRUPY",
        "D6ED_PZMAT",
        "D6ED_PZTYPY",
        "D6ED_MGELEM",
        "D6ED_MGCENY",
        "D6ED_MGGRTOW",
        "D6ED_MGMAGAZYNY",
        "D6ED_MGSTANOWISKA",
        "D6ED_PZBIBL",
        "D6ED_PZBIBLELEM",
        "D6ED_PZFRDEF",
        "D6ED_PZKONST",
        "D6ED_PZMARG",
        "D6ED_PZMOC",
        "D6ED_PZRECEP",
        "D6ED_SPUSLUGI",
        "D6ED_PZTYPYDEF",
        "D6ED_SPUSLUGICENNIKI",
        "D6ED_CONFIG",
        "D6ED_REFCONFIG",
        "D6ED_PZZACH",
        "D6ED_SPUSLUGICENNIK",
        "D6ED_ZMFORMATKI"
        };

        /// <summary>
        /// Tables emptied when a full clean is not requested; WyczyscBazeD6 deletes them from last
        /// to first, so PZ_BIBL_ELEM goes first and PZ_MARG last.
        /// </summary>
        private static string[] _TabeleDoCzyszczenia = new string[] { 
        "PZ_MARG",  
        "PZ_MOC",
        "MG_GRUPY",
        "MG_GR_TOW",
        "PZ_BIBL_ELEM",
        };

        /// <summary>
        /// Targets of a full clean, walked from the end. Each entry is pasted after "delete from ",
        /// so an entry with a where clause deletes only matching rows: "mg_cenniki where id_cennika
        /// &gt; 100" runs "delete from mg_cenniki where id_cennika &gt; 100". Some tables appear
        /// twice, in upper and lower case, and are therefore deleted twice in the same transaction.
        /// </summary>
        private static string[] _TabeleDoPelnegoCzyszczenia = new string[] {
        "FK_WALUTA",
        "LOGO",
        "MG_CENNIKI",
        "MG_JED_MIAR",
        "MG_GRUPY",
        "PZ_MAT",
        "PZ_TYPY",
        "MG_MAGAZYNY",
        "MG_ST_VAT", 
        "PZ_RECEP",
        "SP_USLUGI_CENNIKI",
        "SP_POZ_BUF",
        "SP_USLUGI",
        "ZM_POZ_BUF",
        "PZ_BIBL",
        "REF_CONFIG",
        "MG_CENYTEMP",
        "MG_DPOM",
        "PZ_ELPRJ_TMP",
        "SP_POZ",
        "ZM_POZ",
        "MG_ELEM",
        "PZ_MARG",
        "PZ_MOC",
        "PZ_TYPY_DEF",
        "PZ_ZACH",
        "MG_CENY",
        "MG_GR_TOW",
        "MG_HISTORIA",
        "MG_INWT",
        "MG_KART_MAG1",
        "MG_KOSZTY_PROD",
        "MG_MIARY",
        "MG_OBCE",
        "MG_OBRAZKI_ELEM",
        "MG_ODPADY",
        "MG_REZERWACJE",
        "MG_SKLD_DOK",
        "OPT_BOARD_DEF",
        "OPT_INPUT",
        "OPT_OUTPUT",
        "PRDN_ROZCHOD_SUR",
        "PRDN_ROZKROJ",
        "PRDN_ZLEC_ELEM",
        "PRDN_ZLEC_ELEM_ARCH",
        "PRD_ZADANIA",
        "PRD_ZADANIA_ARCH",
        "PRD_ZADANIA_POZ",
        "PRD_ZADANIA_POZ_ARCH",
        "PZ_FRDEF",
        "MG_STANOWISKA",
        "MG_STANY",
        "PS_POZ",
        "ZPT_CODOW",
        "MG_RECEPTURY",
        "PZ_BIBL_ELEM",
        "PZ_KONST",
        "PZ_PRJ",
        "PZ_PRJ_TMP",
        "PZ_ELPRJ",
        "PZ_ELPRJ_USL",
        "SP_USLUGI_CENNIK",
        "kontrahe",
        "rozliczenia",
        "pz_prj where rodzaj_projektu=3",
        "pz_prj where rodzaj_projektu=2",
        "pz_prj where rodzaj_projektu=0",
        "pz_prj where id_projektu=4 and rodzaj_projektu=1",
        "zpt_codow",
        "zm_pz_elprj_tmp",
        "zm_nadawca_map",
        "sp_poz_buf",
        "sp_dokkor",
        "zm_poz_buf",
        "zm_pierwszy_nadawca",
        "zm_grupa where grupaId>=8",
        "zmag_dok",
        "prd_harm",
        "prdn_zlec_prod",
        "prdn_zlec_elem",
        "prdn_rozchod_sur",
        "sp_dok",
        "zm_montaz",
        "zm_dok",
        "po_konta",
        "po_foldery",
        "po_wiadomosci",
        "pm_dok",
        "opt_board_def where idelem<0",
        "opt_elementy",
        "opt_history",
        "opt_rest",
        "opt_output",
        "opt_input",
        "mg_rabaty",
        "mg_zmdokTemp",
        "mg_zest_temp",
        "mg_zesttemp",
        "mg_stany",
        "mg_rezerwacje",
        "mg_koszty_prod",
        "mg_inwt_arch",
        "mg_inwt",
        "mg_fifo_tmp",
        "mg_dpom",
        "mg_odpady",
        "mg_kart_mag1",
        "mg_historia",
        "mg_dokumenty",
        "mg_skld_dok",
        "mg_cenniki where id_cennika > 100",
        "mg_ceny where id_cennika=10 or (id_cennika > 100)",
        "mg_cenytemp",
        "ks_kasy",
        "ks_kfg",
        "ks_dokpoz_temp",
        "ks_dok",
        "ks_dokpoz",
        "ks_raporty",
        "fk_eksport",
        "doc_history",
        "docedit",
        "config_user",
        "config where name like 'REP_%'",
        "config where name like 'MG_DOKMAG%'",
        "ba_ra",
        "ba_wyc",
        "ba_tra",
        "ba_poz",
        "banki",
        "ad_right_init where programid=8 and rightid>100",
        "ad_right_init where programid=3 and rightid>10",
        "ad_right",
        "ad_user where user_id <> 1",
        };

        /// <summary>
        /// Lazily built list of lower-case source table names that CanClear refuses to clear; null
        /// until the first CanClear call.
        /// </summary>
        private static List<string> notCleanTables = null;
        /// <summary>
        /// Text of the last row handed to the Firebird adapter for writing, built by
        /// adapter_RowUpdating and published from AktualizujD6's catch to show which row was being
        /// sent when the failure happened.
        /// </summary>
        private static string _OstatniRekord;
        /// <summary>
        /// Running count of rows sent for the current target table; reset to 0 before each table,
        /// so the first row reported is number 1.
        /// </summary>
        private static int _NumerOstatniegoRekordu;

        /// <summary>
        /// Limits what BinaryFormatter may create while reading the update file. Every type named
        /// in the stream is resolved here and must pass TypDozwolony; otherwise deserialization
        /// stops with SerializationException, which AktualizujD6's catch reports before rolling
        /// back.
        /// </summary>
        private sealed class AktualizacjaBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Resolves the stream's assembly-qualified name without throwing; a type that
                // cannot be found yields null and is rejected the same way as a disallowed one.
                Type _t = Type.GetType(string.Format("{0}, {1}", typeName, assemblyName), false);
                if (_t == null || !TypDozwolony(_t))
                {
                    throw new SerializationException(string.Format("Type not allowed: {0}", typeName));
                }
                return _t;
            }

            private static bool TypDozwolony(Type _t)
            {
                // Arrays of any rank or nesting are judged by their element type, so int[][]
                // passes as int, while an array of a disallowed type fails.
                while (_t.IsArray)
                {
                    _t = _t.GetElementType();
                }
                // Allowed are primitives, enums, a fixed set of framework value and collection
                // types, S7DS itself and any type declared directly inside S7DS;
                // UnitySerializationHolder is matched by its full name. Generic collections and
                // all other types are refused, so a new type carried in the file must be added
                // here.
                return _t.IsPrimitive || _t.IsEnum || _t == typeof(string) || _t == typeof(decimal)
                    || _t == typeof(DateTime) || _t == typeof(DateTimeOffset) || _t == typeof(TimeSpan)
                    || _t == typeof(Guid) || _t == typeof(Version) || _t == typeof(object) || _t == typeof(DBNull)
                    || _t == typeof(ArrayList) || _t == typeof(Hashtable) || _t == typeof(BitArray)
                    || _t == typeof(PropertyCollection) || _t == typeof(S7DS) || _t.DeclaringType == typeof(S7DS)
                    || _t.FullName == "System.UnitySerializationHolder";
            }
        }

        /// <summary>
        /// Returns false only for the four listed source tables, compared through ToLower:
        /// "D6Ed_MgGrupy" becomes "d6ed_mggrupy", is found, and gives false. Rows of those source
        /// tables survive after their target is written, so a later target whose updater returns
        /// the same source table still sees them.
        /// </summary>
        private static bool CanClear(string _table_name)
        {
            if(notCleanTables==null)
            {
                notCleanTables = new List<string>();
                notCleanTables.Add("d6ed_mgjedmiar");
                notCleanTables.Add("d6ed_pztypy");
                notCleanTables.Add("d6ed_ustawieniabazydanych");
                notCleanTables.Add("d6ed_mggrupy");
            }

            return notCleanTables.Contains(_table_name.ToLower())?false:true;
        }

        /// <summary>
        /// Reads the file written by GenerujAktualizacjeD6 and writes its rows into the Firebird
        /// database named by _pfCS. pfPelneCzyszczenie picks the full or the short delete list;
        /// pfCharsetD6U names the charset that string values are recoded into. Returns true after
        /// commit and false if cleaning fails. When anything throws, it rolls back, publishes the
        /// exception chain and the last row text, and returns false.
        /// </summary>
        public static bool AktualizujD6(
            string _pfCS, 
            System.IO.FileInfo pfFile, 
            KomunikatDelegate _pfD, 
            bool pfPelneCzyszczenie, 
            string pfCharsetD6U)
        {
            // Declared outside the try so the catch can roll back and the finally can close the
            // connection on every path.
            FbConnection _pC = null;
            FbTransaction _pT = null;
            try
            {
                OpublikujKomunikat("Start", _pfD);

                D6DS _pfD6 = new D6DS();

                S7DS _pfS7 = new S7DS();
                _pfS7.RemotingFormat = System.Data.SerializationFormat.Binary;

                // FileMode.Open makes a missing file throw before any database work, so the catch
                // runs with no transaction to roll back.
                using (FileStream _pfFS = new FileStream(pfFile.FullName, FileMode.Open))
                {
                    BinaryFormatter _pfF = new BinaryFormatter();
                    // The binder limits the types the stream may name; see AktualizacjaBinder.
                    _pfF.Binder = new AktualizacjaBinder();
                    _pfS7 = (S7DS)_pfF.Deserialize(_pfFS);
                }

                _pC = new FirebirdSql.Data.FirebirdClient.FbConnection(_pfCS);

                if (_pC != null)
                {
                    _pC.Open();

                    // Cleaning, dictionary reads and all writes share this one snapshot
                    // transaction. The deletes become permanent only together with the new rows at
                    // Commit, and an exception anywhere undoes both.
                    _pT = _pC.BeginTransaction(IsolationLevel.Snapshot);
                    // On a failed clean this returns false without Commit; the finally block still
                    // closes the connection.
                    if (!WyczyscBazeD6(_pC, _pT, _pfD6, _pfS7, _pfD, pfPelneCzyszczenie))
                    {
                        return false;
                    }

                    // Windows-1250 is the fixed encoding used to turn recoded bytes back into a
                    // .NET string; pfCharsetD6U is the target charset. An unknown name makes
                    // GetEncoding throw, which the catch turns into a rollback.
                    Encoding _pufEnc = Encoding.GetEncoding("Windows-1250");
                    Encoding _pufEnc2 = Encoding.GetEncoding(pfCharsetD6U);

                    if (_pufEnc2 == null || _pufEnc == null)
                    {
                        OpublikujKomunikat("Encodings creation problem", _pfD);
                        return false;
                    }

                    // Names of source tables whose string columns have already been recoded in
                    // this run.
                    List<string> _Tab = new List<string>();

                    foreach (string _sTable in _Tabele)
                    {
                        // The DataTableCollection indexer returns null for an unknown name, so
                        // names missing from D6DS are skipped.
                        DataTable _D = _pfD6.Tables[_sTable];

                        if (_D != null)
                        {
                            // The updater, found by table name, supplies the SQL commands, the
                            // source table in S7DS, the dictionary tables and the per-row update;
                            // a null updater or source table skips this target.
                            AktualizatorTabeliAbst _pE = FabrykaAktualizatorow.Instancja.GetAktualizator(_D.TableName);

                            if (_pE != null)
                            {
                                DataTable _pUpdD = _pE.FindSourceTable(_pfS7);

                                if (_pUpdD != null)
                                {
                                    // Formatting the DataTable prints its name.
                                    OpublikujKomunikat(string.Format("Processing: {0}", _D), _pfD);

                                    // When two target tables share one source table, only the
                                    // first recodes its strings; a second pass would apply the
                                    // byte conversion to already converted values again. Both
                                    // targets still run UpdateTable on every row.
                                    bool _proces_uaktualnienia = true;

                                    if (_Tab.Contains(_pUpdD.TableName))
                                    {
                                        _proces_uaktualnienia = false;
                                    }
                                    else
                                    {
                                        _Tab.Add(_pUpdD.TableName);
                                    }

                                    #region Adapter
                                    // Each of the four commands comes from the updater and is
                                    // bound to the shared transaction, so all reads and writes
                                    // belong to the snapshot.
                                    FbDataAdapter _pAdapter = new FbDataAdapter();
                                    _pAdapter.DeleteCommand = _pE.DeleteCommand(_pC);
                                    _pAdapter.DeleteCommand.Transaction = _pT;
                                    _pAdapter.InsertCommand = _pE.InsertCommand(_pC);
                                    _pAdapter.InsertCommand.Transaction = _pT;
                                    _pAdapter.SelectCommand = _pE.SelectCommand(_pC);
                                    _pAdapter.SelectCommand.Transaction = _pT;
                                    _pAdapter.UpdateCommand = _pE.UpdateCommand(_pC);
                                    _pAdapter.UpdateCommand.Transaction = _pT;
                                    // Records each row just before it is sent, so the catch can
                                    // report it; the handler is removed again after Update.
                                    _pAdapter.RowUpdating += new EventHandler<FbRowUpdatingEventArgs>(adapter_RowUpdating);

                                    // Restarts row numbering for this table and gives the handler
                                    // the delegate it checks before building text.
                                    _NumerOstatniegoRekordu = 0;
                                    _Komunikaty = _pfD;

                                    // Loads the target's current database rows, as left after
                                    // cleaning, into _D before UpdateTable works on it.
                                    _pAdapter.Fill(_D);
                                    #endregion

                                    // Dictionary tables get only a SelectCommand, are filled fresh
                                    // for each target and are cleared afterwards. Because they are
                                    // read in the same transaction, they already include rows
                                    // written for earlier targets.
                                    List<string> _Dictionary = _pE.DictionaryTables();

                                    foreach (string _sDictTable in _Dictionary)
                                    {
                                        DataTable _Dict = _pfD6.Tables[_sDictTable];

                                        if (_Dict != null)
                                        {
                                            OpublikujKomunikat(string.Format("Dictionary table: {0}", _sDictTable), _pfD);

                                            AktualizatorTabeliAbst _pS = FabrykaAktualizatorow.Instancja.GetAktualizator(_sDictTable);
                                            FbDataAdapter _pADict = new FbDataAdapter();
                                            _pADict.SelectCommand = _pS.SelectCommand(_pC);
                                            _pADict.SelectCommand.Transaction = _pT;
                                            _pADict.Fill(_Dict);
                                        }
                                        else
                                        {
                                            // A missing dictionary table is reported and skipped;
                                            // processing of the target continues.
                                            OpublikujKomunikat(string.Format("Table does not exist: {0} (from {1})", _sDictTable, _D.TableName), _pfD);
                                        }
                                    }

                                    // Every source row goes through UpdateTable even when recoding
                                    // is skipped.
                                    foreach (DataRow _pR in _pUpdD.Rows)
                                    {
                                        if (_proces_uaktualnienia)
                                        {
                                            #region Codage
                                            for (int _i = 0; _i < _pUpdD.Columns.Count; _i++)
                                            {
                                                // Only String columns are recoded: the type name
                                                // "String" lower-cased contains "string", while
                                                // Int32, DateTime or Byte[] do not.
                                                if (_pUpdD.Columns[_i].DataType.Name.ToLower().Contains("string"))
                                                {
                                                    // DBNull values are left as they are.
                                                    if (_pR[_i] != DBNull.Value)
                                                    {
                                                        #region CodeXML
                                                        // Each string is first tried as an XML document;
                                                        // text that is not well-formed XML makes LoadXml
                                                        // throw and goes to the plain byte conversion in the
                                                        // catch.
                                                        try
                                                        {
                                                            System.Xml.XmlDocument _pXDoc = new System.Xml.XmlDocument();
                                                            System.Xml.XmlDocument _pXDoc2 = new System.Xml.XmlDocument();
                                                            Encoding _pufC = null;

                                                            _pXDoc.LoadXml((string)_pR[_i]);

                                                            // The declared encoding is taken from the XML
                                                            // declaration; an unknown name there is ignored and
                                                            // treated like no declaration.
                                                            if (_pXDoc.FirstChild.NodeType == XmlNodeType.XmlDeclaration)
                                                            {
                                                                XmlDeclaration _pXD = (XmlDeclaration)_pXDoc.FirstChild;

                                                                try
                                                                {
                                                                    _pufC = Encoding.GetEncoding(_pXD.Encoding);
                                                                }
                                                                catch (Exception) { }
                                                            }

                                                            // Without a usable declaration the text is taken to
                                                            // be UTF-16, whose BodyName is "utf-16".
                                                            if (_pufC == null)
                                                            {
                                                                _pufC = Encoding.Unicode;
                                                            }

                                                            // Only XML whose declared encoding differs from the
                                                            // target is rewritten, so XML that already declares
                                                            // the target charset stays untouched. Example: with
                                                            // target "utf-8" and the value "<a>x</a>" with no
                                                            // declaration, utf-16 differs from utf-8, so the
                                                            // value becomes a utf-8 declaration followed by the
                                                            // element.
                                                            if (_pufC.BodyName != _pufEnc2.BodyName)
                                                            {
                                                                // The new declaration names the target charset; the
                                                                // old declaration and anything outside the document
                                                                // element are dropped, because only the root's
                                                                // OuterXml is carried over.
                                                                string _S = string.Format("<?xml version=\"1.0\" encoding=\"{0}\" ?>", _pufEnc2.HeaderName);
                                                                string _Xml = _pXDoc.DocumentElement.OuterXml;
                                                                // Encoding the root text with its source encoding
                                                                // and reading it back with the same encoding yields
                                                                // the same characters; the StreamWriter then encodes
                                                                // them in the target charset into _pOStream.
                                                                MemoryStream _pIStream = new MemoryStream(_pufC.GetBytes(_Xml));
                                                                MemoryStream _pOStream = new MemoryStream();
                                                                StreamReader _pR2 = new StreamReader(_pIStream, _pufC);
                                                                StreamWriter _pW = new StreamWriter(_pOStream, _pufEnc2);

                                                                char[] _chB = new char[4096];
                                                                int _iBufLng;
                                                                while ((_iBufLng = _pR2.Read(_chB, 0, 4096)) > 0)
                                                                {
                                                                    _pW.Write(_chB, 0, _iBufLng);
                                                                }

                                                                _pR2.Close();
                                                                _pW.Flush();

                                                                // Rewinds so the reader starts at the first written
                                                                // byte.
                                                                _pOStream.Position = 0;

                                                                // The target-charset bytes are read back through a
                                                                // StreamReader given Windows-1250 and appended after
                                                                // the new declaration. The writer is closed only
                                                                // after this read, since closing it also closes
                                                                // _pOStream.
                                                                _S += new StreamReader(_pOStream, _pufEnc).ReadToEnd();
                                                                _pW.Close();

                                                                _pR[_i] = _S;
                                                            }
                                                        }
                                                        catch (Exception)
                                                        {
                                                            // Plain text, or any failure in the XML branch, is
                                                            // converted byte-wise: encoded in the target charset
                                                            // and decoded as Windows-1250, one character per
                                                            // byte. With target "utf-8", ASCII text is unchanged
                                                            // while a character taking two UTF-8 bytes becomes
                                                            // two characters; with target Windows-1250 the value
                                                            // comes back unchanged.
                                                            _pR[_i] = _pufEnc.GetString(_pufEnc2.GetBytes((string)_pR[_i]));
                                                        }
                                                        #endregion
                                                    }
                                                }
                                            }
                                            #endregion
                                        }

                                        // A false result only publishes a message; the loop
                                        // carries on with the next row.
                                        if (!_pE.UpdateTable(_D, _pR, _pfD))
                                        {
                                            OpublikujKomunikat(string.Format("Update record problem"), _pfD);
                                        }
                                    }

                                    // Sends all pending changes of _D through the adapter's
                                    // commands in the shared transaction; an error here aborts the
                                    // whole run through the catch, where _OstatniRekord shows the
                                    // row being sent.
                                    _pAdapter.Update(_D);

                                    _pAdapter.RowUpdating -= new EventHandler<FbRowUpdatingEventArgs>(adapter_RowUpdating);

                                    // Target and dictionary rows are dropped after writing, so the
                                    // next target starts from empty tables.
                                    _D.Clear();

                                    // Source rows are kept only for the tables CanClear protects.
                                    if (CanClear(_pUpdD.TableName))
                                    {
                                        _pUpdD.Clear();
                                    }

                                    foreach (string _sDictTable in _Dictionary)
                                    {
                                        DataTable _Dict = _pfD6.Tables[_sDictTable];

                                        if (_Dict != null)
                                        {
                                            _Dict.Clear();
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Commit happens once, after every listed table has been written.
                    _pT.Commit();
                }
                else
                {
                    OpublikujKomunikat(string.Format("Connection problem: {0}", _pfCS), _pfD);
                }

                OpublikujKomunikat("Stop", _pfD);

                return true;
            }
            catch (Exception _pE)
            {
                // Anything thrown after BeginTransaction undoes the cleaning and all writes
                // together.
                if (_pT != null)
                {
                    _pT.Rollback();
                }

                OpublikujKomunikat(_pE, _pfD);

                // Shows the text of the last row passed to any adapter; if no row of the current
                // table was sent before the failure, it is from an earlier table or run.
                OpublikujKomunikat("Last record:", _pfD);
                OpublikujKomunikat(_OstatniRekord, _pfD);
            }
            finally
            {
                // Runs on every exit, including the early false returns inside the try.
                if (_pC != null)
                {
                    _pC.Close();
                }
            }

            return false;
        }

        /// <summary>
        /// Fires for each row just before the adapter sends its command and rebuilds _OstatniRekord
        /// from scratch. For the second row of a table with columns ID and NAME it holds "Number:
        /// 2", then "[ID]: 5" and "[NAME]: x", one per line.
        /// </summary>
        private static void adapter_RowUpdating(object sender, FbRowUpdatingEventArgs e)
        {
            if (_Komunikaty != null)
            {
                _OstatniRekord = "";
                _NumerOstatniegoRekordu++;

                _OstatniRekord += string.Format("Number: {0}\r\n", _NumerOstatniegoRekordu);

                for (int _i = 0; _i < e.Row.Table.Columns.Count; _i++)
                {
                    // Each column prints through DataColumn.ToString and each value through
                    // ToString, so DBNull appears as empty text.
                    _OstatniRekord += string.Format("[{0}]: {1}\r\n", e.Row.Table.Columns[_i], e.Row.ItemArray[_i].ToString());
                }
            }
        }

        /// <summary>
        /// Runs the delete statements of the chosen list in the caller's transaction, so nothing is
        /// removed for good until AktualizujD6 commits. Returns true when every delete succeeded;
        /// at the first failing statement it publishes the exception and returns false, and the
        /// later entries are not run.
        /// </summary>
        private static bool WyczyscBazeD6(FbConnection _pfC, FbTransaction _pfT, D6DS _pfD6, S7DS _pfS7, KomunikatDelegate _pfD, bool pfPelneCzyszczenie)
        {
            OpublikujKomunikat("Cleaning data tables", _pfD);
            List<string> _pL = new List<string>();

            try
            {
                #region Przygotowanie
                // A null connection returns false; "Finished" is still published by the finally.
                if (_pfC == null)
                {
                    return false;
                }

                int _i;
                // Both lists are copied in reverse, so the last array entry is deleted first.
                if (pfPelneCzyszczenie)
                {
                    for (_i = _TabeleDoPelnegoCzyszczenia.Length - 1; _i >= 0; _i--)
                    {
                        _pL.Add(_TabeleDoPelnegoCzyszczenia[_i]);
                    }
                }
                else
                {
                    for (_i = _TabeleDoCzyszczenia.Length - 1; _i >= 0; _i--)
                    {
                        _pL.Add(_TabeleDoCzyszczenia[_i]);
                    }
                }
                #endregion

                foreach (string _pS in _pL)
                {
                    // The entry is pasted as it stands, which is how entries with a where clause
                    // limit the delete.
                    string _sQry = string.Format("delete from {0}", _pS);

                    OpublikujKomunikat(string.Format("Processing: {0}", _pS), _pfD);
                    // Each statement gets the shared connection and transaction.
                    using (FbCommand _pCmd = new FbCommand(_sQry))
                    {
                        _pCmd.Connection = _pfC;
                        _pCmd.Transaction = _pfT;
                        _pCmd.ExecuteNonQuery();
                    }
                }

                OpublikujKomunikat("Stop", _pfD);
                return true;
            }
            catch (Exception _pE)
            {
                OpublikujKomunikat(_pE, _pfD);
            }
            finally
            {
                // Published on success and on failure alike, after "Stop" or after the error
                // messages.
                OpublikujKomunikat("Finished", _pfD);
            }

            return false;
        }

        /// <summary>
        /// Writes a table through the adapter. When a DBConcurrencyException occurs, it removes
        /// every row flagged with errors and tries again on the rows that remain, repeating until
        /// one Update call completes. Other exceptions go to the caller.
        /// </summary>
        private static bool ZapiszTabeleDoBazy(FbDataAdapter _pfA, DataTable _pfT)
        {
            try
            {
                _pfA.Update(_pfT);
                return true;
            }
            catch (DBConcurrencyException)
            {
                // Rows are collected first, because removing rows while enumerating Rows would
                // break the foreach.
                List<DataRow> _pR = new List<DataRow>();

                foreach (DataRow _pfDR in _pfT.Rows)
                {
                    if (_pfDR.HasErrors)
                    {
                        _pR.Add(_pfDR);
                    }
                }

                foreach (DataRow _Drow in _pR)
                {
                    // Rows.Remove drops a row from the table entirely, so the next Update does not
                    // send it.
                    _pfT.Rows.Remove(_Drow);
                }

                return ZapiszTabeleDoBazy(_pfA, _pfT);
            }
        }

        /// <summary>
        /// Walks the exception chain recursively so the innermost message is published first: for A
        /// wrapping B, the delegate gets B's message, then A's. Always returns false.
        /// </summary>
        private static bool OpublikujKomunikat(Exception ex, KomunikatDelegate _pfD)
        {
            if (_pfD != null)
            {
                if (ex.InnerException != null)
                {
                    OpublikujKomunikat(ex.InnerException, _pfD);
                }

                _pfD(ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Passes the text straight to the delegate when there is one; always returns false.
        /// </summary>
        private static bool OpublikujKomunikat(string s, KomunikatDelegate _pfD)
        {
            if (_pfD != null)
            {
                _pfD(s);
            }

            return false;
        }
    }
}
