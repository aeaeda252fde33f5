/*
 * Turns rows of the S7DS source table D6Ed_PzRecep into rows of the D6DS table for pz_recep, and
 * supplies the Firebird commands and parameters that write them back by kod. The constructor's SQL
 * texts and the parameters built in CreateParametersImpl meet by name, and each parameter's
 * SourceColumn names the D6DS column it reads. UpdateTable takes one source row per call. It
 * resolves the row's type code, element index and component code to ids in the D6DS pz_typy and
 * mg_elem tables, which DictionaryTablesImpl asks to have loaded, and then adds or edits the row
 * with the same kod. FindSourceTable hands the caller the source table.
 */
using System;
using System.Data;
using FirebirdSql.Data.FirebirdClient;

namespace com.qualelix.System7.D6.DS.Aktualizatory
{
    /// <summary>
    /// Updater for pz_recep, the recipe components of a type, matched by kod. The type, the
    /// element (by indeks) and the component's type are stored by their ids.
    /// </summary>
    internal class D6Ed_PzRecep : AktualizatorTabeliAbst
    {
        public D6Ed_PzRecep()
            : base()
        {
            // Deletes by kod alone, so every pz_recep row with that kod is removed.
            base._DeleteCommand = "delete from pz_recep where kod=@kod";
            // Lists all twenty columns with kod last; id_typu, id_elem and skladnik take the ids
            // that UpdateTable resolved, not the codes of the source.
            base._InsertCommand = "insert into pz_recep (id_typu, id_elem, skladnik, wymagany, skrzydlo_drzwi, str_lewa, str_prawa, str_dolna, str_gorna, str_przednia, str_tylna, korekta_lewa, korekta_prawa, korekta_dolna, korekta_gorna, korekta_przednia, korekta_tylna, params, trans_wym, kod) values (@id_typu, @id_elem, @skladnik, @wymagany, @skrzydlo_drzwi, @str_lewa, @str_prawa, @str_dolna, @str_gorna, @str_przednia, @str_tylna, @korekta_lewa, @korekta_prawa, @korekta_dolna, @korekta_gorna, @korekta_przednia, @korekta_tylna, @params, @trans_wym, @kod)";
            base._SelectCommand = "select * from pz_recep";
            // Rewrites every column except kod, which only selects the row; a kod with no row
            // updates nothing.
            base._UpdateCommand = "update pz_recep set id_typu=@id_typu, id_elem=@id_elem, skladnik=@skladnik, wymagany=@wymagany, skrzydlo_drzwi=@skrzydlo_drzwi, str_lewa=@str_lewa, str_prawa=@str_prawa, str_dolna=@str_dolna, str_gorna=@str_gorna, str_przednia=@str_przednia, str_tylna=@str_tylna, korekta_lewa=@korekta_lewa, korekta_prawa=@korekta_prawa, korekta_dolna=@korekta_dolna, korekta_gorna=@korekta_gorna, korekta_przednia=@korekta_przednia, korekta_tylna=@korekta_tylna, params=@params, trans_wym=@trans_wym where kod=@kod";
        }

        protected override bool CreateParametersImpl()
        {
            FbParameter pm = null;

            pm = new FbParameter();
            // Each parameter takes its value from the D6DS column named in SourceColumn, so
            // renaming a column means changing this assignment too.
            pm.DbType = DbType.Int32; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.Integer; pm.ParameterName = "@id_typu"; pm.SourceColumn = "id_typu";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            pm.DbType = DbType.Int32; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.Integer; pm.ParameterName = "@id_elem"; pm.SourceColumn = "id_elem";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            pm.DbType = DbType.Int32; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.Integer; pm.ParameterName = "@skladnik"; pm.SourceColumn = "skladnik";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            // The flags go out as SMALLINT; UpdateTable stores them as 1 or 0 from the source's
            // booleans.
            pm.DbType = DbType.Int16; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.SmallInt; pm.ParameterName = "@wymagany"; pm.SourceColumn = "wymagany";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            pm.DbType = DbType.Int16; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.SmallInt; pm.ParameterName = "@skrzydlo_drzwi"; pm.SourceColumn = "skrzydlo_drzwi";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            pm.DbType = DbType.Int16; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.SmallInt; pm.ParameterName = "@str_lewa"; pm.SourceColumn = "str_lewa";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            pm.DbType = DbType.Int16; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.SmallInt; pm.ParameterName = "@str_prawa"; pm.SourceColumn = "str_prawa";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            pm.DbType = DbType.Int16; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.SmallInt; pm.ParameterName = "@str_dolna"; pm.SourceColumn = "str_dolna";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            pm.DbType = DbType.Int16; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.SmallInt; pm.ParameterName = "@str_gorna"; pm.SourceColumn = "str_gorna";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            pm.DbType = DbType.Int16; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.SmallInt; pm.ParameterName = "@str_przednia"; pm.SourceColumn = "str_przednia";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            pm.DbType = DbType.Int16; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.SmallInt; pm.ParameterName = "@str_tylna"; pm.SourceColumn = "str_tylna";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            // The six corrections are INTEGER and may be null when the source has none.
            pm.DbType = DbType.Int32; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.Integer; pm.ParameterName = "@korekta_lewa"; pm.SourceColumn = "korekta_lewa";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            pm.DbType = DbType.Int32; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.Integer; pm.ParameterName = "@korekta_prawa"; pm.SourceColumn = "korekta_prawa";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            pm.DbType = DbType.Int32; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.Integer; pm.ParameterName = "@korekta_dolna"; pm.SourceColumn = "korekta_dolna";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            pm.DbType = DbType.Int32; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.Integer; pm.ParameterName = "@korekta_gorna"; pm.SourceColumn = "korekta_gorna";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            pm.DbType = DbType.Int32; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.Integer; pm.ParameterName = "@korekta_przednia"; pm.SourceColumn = "korekta_przednia";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            pm.DbType = DbType.Int32; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.Integer; pm.ParameterName = "@korekta_tylna"; pm.SourceColumn = "korekta_tylna";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            // params and kod are the only text parameters, and both are sent as VARCHAR.
            pm.DbType = DbType.AnsiString; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.VarChar; pm.ParameterName = "@params"; pm.SourceColumn = "params";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            pm.DbType = DbType.Int32; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.Integer; pm.ParameterName = "@trans_wym"; pm.SourceColumn = "trans_wym";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            pm.DbType = DbType.AnsiString; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.VarChar; pm.ParameterName = "@kod"; pm.SourceColumn = "kod";
            base._Parameters.Add(pm);
            // Always returns true; nothing here is checked or can fail.
            return true;
        }

        protected override void DictionaryTablesImpl()
        {
            // Types and elements must be loaded first; the codes below are resolved against them.
            cmDictionaryTables.Add("d6ed_pztypy");
            // d6ed_pztypy serves both the type code and the component code, and d6ed_mgelem serves
            // the element index.
            cmDictionaryTables.Add("d6ed_mgelem");
        }

        /// <summary>
        /// Adds or updates the component keyed by kod. Returns false without changes when the types
        /// don't match or a code that is given has no row (reported through _pfD); an empty element
        /// or component code and a missing correction give nulls.
        /// </summary>
        public override Boolean UpdateTable(System.Data.DataTable _pfT, DataRow _pfR, Aktualizator.KomunikatDelegate _pfD)
        {
            // Both casts must succeed; a table or row of any other type gives false without a
            // message.
            D6DS.D6ED_PZRECEPDataTable tRecep = _pfT as D6DS.D6ED_PZRECEPDataTable;
            S7DS.D6Ed_PzRecepRow rRecep = _pfR as S7DS.D6Ed_PzRecepRow;
            if (rRecep == null || tRecep == null) return false;
            // The lookups below run against tables of the same D6DS as the target table, so a
            // target table outside such a dataset gives false.
            D6DS dsRecep = tRecep.DataSet as D6DS;
            if (dsRecep == null) return false;

            // The type code is required: unlike the element and the component, a missing match
            // here always stops the row. For example, KodTypu "X" with no pz_typy row reports
            // "[D6ED_PZRECEP] KodTypu=X not found!" and returns false.
            D6DS.D6ED_PZTYPYRow rTyp = dsRecep.D6ED_PZTYPY.FindByKOD(rRecep.KodTypu);
            if (rTyp == null)
            {
                _pfD(String.Format("[D6ED_PZRECEP] KodTypu={0} not found!", rRecep.KodTypu));
                return false;
            }
            D6DS.D6ED_MGELEMRow rElem = null;
            // Null and empty both mean no element; only a non-empty index that mg_elem lacks is an
            // error.
            if (!rRecep.IsId_ElemNull() && rRecep.Id_Elem.Length > 0)
            {
                // Id_Elem in the source holds an element index, which is looked up by INDEKS and
                // later replaced by that row's ID_ELEM.
                rElem = dsRecep.D6ED_MGELEM.FindByINDEKS(rRecep.Id_Elem);
                if (rElem == null)
                {
                    _pfD(String.Format("[D6ED_PZRECEP] Id_Elem={0} not found!", rRecep.Id_Elem));
                    return false;
                }
            }
            D6DS.D6ED_PZTYPYRow rSkladnik = null;
            // The component is another type: its code is looked up in pz_typy like KodTypu and
            // stored as that type's ID_TYPU.
            if (!rRecep.IsSkladnikNull() && rRecep.Skladnik.Length > 0)
            {
                rSkladnik = dsRecep.D6ED_PZTYPY.FindByKOD(rRecep.Skladnik);
                if (rSkladnik == null)
                {
                    _pfD(String.Format("[D6ED_PZRECEP] Skladnik={0} not found!", rRecep.Skladnik));
                    return false;
                }
            }

            // All three lookups finish before this point, so a failed lookup leaves the target
            // table unchanged.
            D6DS.D6ED_PZRECEPRow rD6 = tRecep.FindByKOD(rRecep.Kod);
            // A new row gets 0 for the element and component ids, zero corrections, empty params
            // and 0 for trans_wym; the steps after the if-else overwrite all of these, so only the
            // type id, flags and kod from this call remain.
            if (rD6 == null)
            {
                // dodawanie
                rD6 = tRecep.AddD6ED_PZRECEPRow(rTyp.ID_TYPU, 0, 0,
                    rRecep.Wymagany ? (short)1 : (short)0, rRecep.Skrzydlo_Drzwi ? (short)1 : (short)0,
                    rRecep.Str_Lewa ? (short)1 : (short)0, rRecep.Str_Prawa ? (short)1 : (short)0,
                    rRecep.Str_Dolna ? (short)1 : (short)0, rRecep.Str_Gorna ? (short)1 : (short)0,
                    rRecep.Str_Przednia ? (short)1 : (short)0, rRecep.Str_Tylna ? (short)1 : (short)0,
                    0, 0, 0, 0, 0, 0, "", 0, rRecep.Kod);
            }
            else
            {
                // edycja
                rD6.ID_TYPU = rTyp.ID_TYPU;
                // On edit, kod stays as found, while the type id and the eight flags are rewritten
                // with true as 1 and false as 0.
                rD6.WYMAGANY = rRecep.Wymagany ? (short)1 : (short)0;
                rD6.SKRZYDLO_DRZWI = rRecep.Skrzydlo_Drzwi ? (short)1 : (short)0;
                rD6.STR_LEWA = rRecep.Str_Lewa ? (short)1 : (short)0;
                rD6.STR_PRAWA = rRecep.Str_Prawa ? (short)1 : (short)0;
                rD6.STR_DOLNA = rRecep.Str_Dolna ? (short)1 : (short)0;
                rD6.STR_GORNA = rRecep.Str_Gorna ? (short)1 : (short)0;
                rD6.STR_PRZEDNIA = rRecep.Str_Przednia ? (short)1 : (short)0;
                rD6.STR_TYLNA = rRecep.Str_Tylna ? (short)1 : (short)0;
            }

            // Runs for added and edited rows alike; with no element the id becomes null, not the 0
            // given on add.
            if (rElem == null) { rD6.SetID_ELEMNull(); } else { rD6.ID_ELEM = rElem.ID_ELEM; }
            // Example: Skladnik "" leaves rSkladnik null, so SKLADNIK is set to null; a code that
            // was found stores that type's ID_TYPU.
            if (rSkladnik == null) { rD6.SetSKLADNIKNull(); } else { rD6.SKLADNIK = rSkladnik.ID_TYPU; }
            // A null correction stays null in the target, and a value is copied unchanged.
            if (rRecep.IsKorekta_LewaNull()) { rD6.SetKOREKTA_LEWANull(); } else { rD6.KOREKTA_LEWA = rRecep.Korekta_Lewa; }
            if (rRecep.IsKorekta_PrawaNull()) { rD6.SetKOREKTA_PRAWANull(); } else { rD6.KOREKTA_PRAWA = rRecep.Korekta_Prawa; }
            if (rRecep.IsKorekta_DolnaNull()) { rD6.SetKOREKTA_DOLNANull(); } else { rD6.KOREKTA_DOLNA = rRecep.Korekta_Dolna; }
            if (rRecep.IsKorekta_GornaNull()) { rD6.SetKOREKTA_GORNANull(); } else { rD6.KOREKTA_GORNA = rRecep.Korekta_Gorna; }
            if (rRecep.IsKorekta_PrzedniaNull()) { rD6.SetKOREKTA_PRZEDNIANull(); } else { rD6.KOREKTA_PRZEDNIA = rRecep.Korekta_Przednia; }
            if (rRecep.IsKorekta_TylnaNull()) { rD6.SetKOREKTA_TYLNANull(); } else { rD6.KOREKTA_TYLNA = rRecep.Korekta_Tylna; }
            // params and trans_wym follow the same rule and replace the empty string and 0 used on
            // add.
            if (rRecep.IsParamsNull()) { rD6.SetPARAMSNull(); } else { rD6.PARAMS = rRecep.Params; }
            if (rRecep.IsTrans_WymNull()) { rD6.SetTRANS_WYMNull(); } else { rD6.TRANS_WYM = rRecep.Trans_Wym; }

            // True means the row was added or updated in the D6DS table; nothing is written to the
            // database here.
            return true;
        }

        /// <summary>
        /// Returns the S7DS table D6Ed_PzRecep, or null when the dataset is not an S7DS.
        /// </summary>
        public override System.Data.DataTable FindSourceTable(System.Data.DataSet _pfS)
        {
            try
            {
                S7DS ds;
                ds = _pfS as S7DS;
                if (ds == null) { return null; }
                return ds.D6Ed_PzRecep;
            }
            catch (Exception)
            {
                // Any exception while reading the table also gives null.
                return null;
            }
        }
    }
}
