/*
 * Maps fastening rows from the S7DS table D6Ed_PzMoc onto the Firebird table pz_moc held in D6DS.
 * The constructor sets the four SQL commands, and CreateParametersImpl builds the parameters that
 * tie those commands to DataTable columns. DictionaryTablesImpl registers d6ed_pztypy,
 * FindSourceTable picks the source table, and UpdateTable turns one source row into an added or
 * changed D6ED_PZMOC row. Types are matched by code: kod_typu is looked up in D6ED_PZTYPY to get
 * id_typu.
 */
using System;
using System.Data;
using FirebirdSql.Data.FirebirdClient;

namespace com.qualelix.System7.D6.DS.Aktualizatory
{
    /// <summary>
    /// Updater for pz_moc, the fastenings of a type: one row per numer and kod_typu, with the sides
    /// it is fastened on. Aktualizator empties pz_moc before every run, so rows are mostly added.
    /// </summary>
    internal class D6Ed_PzMoc : AktualizatorTabeliAbst
    {
        public D6Ed_PzMoc()
            : base()
        {
            // Delete and update locate a row by the pair kod_typu and numer, the same pair
            // FindByNUMERKOD_TYPU uses in UpdateTable; the update never rewrites those key
            // columns.
            base._DeleteCommand = "delete from pz_moc where kod_typu=@kod_typu and numer=@numer";
            base._InsertCommand = "insert into pz_moc (id_typu, numer, str_lewa, str_prawa, str_dolna, str_gorna, str_przednia, str_tylna, params, priorytet, siatka, kod_typu) values (@id_typu, @numer, @str_lewa, @str_prawa, @str_dolna, @str_gorna, @str_przednia, @str_tylna, @params, @priorytet, @siatka, @kod_typu)";
            base._SelectCommand = "select * from pz_moc";
            base._UpdateCommand = "update pz_moc set id_typu=@id_typu, str_lewa=@str_lewa, str_prawa=@str_prawa, str_dolna=@str_dolna, str_gorna=@str_gorna, str_przednia=@str_przednia, str_tylna=@str_tylna, params=@params, priorytet=@priorytet, siatka=@siatka where kod_typu=@kod_typu and numer=@numer";
        }

        /// <summary>
        /// Each ParameterName matches a marker in the commands, and each SourceColumn names the
        /// DataTable column that supplies its value; the six str_ sides are SmallInt because
        /// UpdateTable stores them as 0 or 1.
        /// </summary>
        protected override bool CreateParametersImpl()
        {
            FbParameter pm = null;

            pm = new FbParameter();
            pm.DbType = DbType.Int32; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.Integer; pm.ParameterName = "@id_typu"; pm.SourceColumn = "id_typu";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            pm.DbType = DbType.Int32; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.Integer; pm.ParameterName = "@numer"; pm.SourceColumn = "numer";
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
            pm.DbType = DbType.AnsiString; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.VarChar; pm.ParameterName = "@params"; pm.SourceColumn = "params";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            pm.DbType = DbType.Int32; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.Integer; pm.ParameterName = "@priorytet"; pm.SourceColumn = "priorytet";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            // siatka is bound as raw binary and takes the byte array that UpdateTable assigns from
            // the source row.
            pm.DbType = DbType.Binary; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.Binary; pm.ParameterName = "@siatka"; pm.SourceColumn = "siatka";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            pm.DbType = DbType.AnsiString; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.VarChar; pm.ParameterName = "@kod_typu"; pm.SourceColumn = "kod_typu";
            base._Parameters.Add(pm);
            return true;
        }

        protected override void DictionaryTablesImpl()
        {
            // UpdateTable resolves kod_typu through the D6ED_PZTYPY table of the same dataset, so
            // the type table is registered here; if it has no rows, every source row fails the
            // type lookup.
            cmDictionaryTables.Add("d6ed_pztypy");
        }

        /// <summary>
        /// Adds or updates the fastening keyed by numer and kod_typu; returns false without changes
        /// when the types don't match or kod_typu has no type row.
        /// </summary>
        public override Boolean UpdateTable(System.Data.DataTable _pfT, DataRow _pfR, Aktualizator.KomunikatDelegate _pfD)
        {
            D6DS.D6ED_PZMOCDataTable tMoc = _pfT as D6DS.D6ED_PZMOCDataTable;
            S7DS.D6Ed_PzMocRow rMoc = _pfR as S7DS.D6Ed_PzMocRow;
            // A table or row of another type, or a table not held in a D6DS, ends the call with
            // false before anything is read.
            if (rMoc == null || tMoc == null) return false;
            D6DS dsMoc = tMoc.DataSet as D6DS;
            if (dsMoc == null) return false;

            // The type must exist first: a missing code is reported through the callback and the
            // row is skipped, so KodTypu X1 gives "[D6ED_PZMOC] KodTypu=X1 not found!".
            D6DS.D6ED_PZTYPYRow rTyp = dsMoc.D6ED_PZTYPY.FindByKOD(rMoc.KodTypu);
            if (rTyp == null)
            {
                _pfD(String.Format("[D6ED_PZMOC] KodTypu={0} not found!", rMoc.KodTypu));
                return false;
            }

            // The pair numer and kod_typu is the key, so a second source row with the same pair
            // edits the row the first one added instead of adding a duplicate.
            D6DS.D6ED_PZMOCRow rD6 = tMoc.FindByNUMERKOD_TYPU(rMoc.Numer, rMoc.KodTypu);
            if (rD6 == null)
            {
                // dodawanie
                rD6 = tMoc.AddD6ED_PZMOCRow(rTyp.ID_TYPU, rMoc.Numer,
                    rMoc.Str_Lewa ? (short)1 : (short)0, rMoc.Str_Prawa ? (short)1 : (short)0,
                    rMoc.Str_Dolna ? (short)1 : (short)0, rMoc.Str_Gorna ? (short)1 : (short)0,
                    rMoc.Str_Przednia ? (short)1 : (short)0, rMoc.Str_Tylna ? (short)1 : (short)0,
                    "", 0, null, rMoc.KodTypu);
            }
            else
            {
                // edycja
                rD6.ID_TYPU = rTyp.ID_TYPU;
                // An existing row has every side overwritten, with true becoming 1 and false 0, so
                // Str_Lewa true and the rest false give 1,0,0,0,0,0.
                rD6.STR_LEWA = rMoc.Str_Lewa ? (short)1 : (short)0;
                rD6.STR_PRAWA = rMoc.Str_Prawa ? (short)1 : (short)0;
                rD6.STR_DOLNA = rMoc.Str_Dolna ? (short)1 : (short)0;
                rD6.STR_GORNA = rMoc.Str_Gorna ? (short)1 : (short)0;
                rD6.STR_PRZEDNIA = rMoc.Str_Przednia ? (short)1 : (short)0;
                rD6.STR_TYLNA = rMoc.Str_Tylna ? (short)1 : (short)0;
            }

            // These three optional columns are set for both new and existing rows, replacing the
            // "", 0 and null put in by the add branch; a null in the source clears the target
            // value.
            if (rMoc.IsParamsNull()) { rD6.SetPARAMSNull(); } else { rD6.PARAMS = rMoc.Params; }
            if (rMoc.IsPriorytetNull()) { rD6.SetPRIORYTETNull(); } else { rD6.PRIORYTET = rMoc.Priorytet; }
            if (rMoc.IsSiatkaNull()) { rD6.SetSIATKANull(); } else { rD6.SIATKA = rMoc.Siatka; }

            return true;
        }

        /// <summary>
        /// Returns the D6Ed_PzMoc table when given an S7DS, and null for anything else, including
        /// an exception while reading it.
        /// </summary>
        public override System.Data.DataTable FindSourceTable(System.Data.DataSet _pfS)
        {
            try
            {
                S7DS ds;
                ds = _pfS as S7DS;
                if (ds == null) { return null; }
                return ds.D6Ed_PzMoc;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
