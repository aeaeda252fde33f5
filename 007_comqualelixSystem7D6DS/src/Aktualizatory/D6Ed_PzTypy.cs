/*
 * Carries element types from the S7DS source table D6Ed_PzTypy into the D6DS table for pz_typy,
 * matching rows by kod, and supplies the Firebird SQL and parameters that write them back.
 * UpdateTable adds a type that is not there yet or edits the one it finds, copying the names,
 * group, layer and five colour names with nulls kept. FindSourceTable gives the source table.
 */
using System;
using System.Data;
using FirebirdSql.Data.FirebirdClient;

namespace com.qualelix.System7.D6.DS.Aktualizatory
{
    /// <summary>
    /// Updater for pz_typy, the element types. A type is matched by kod; a new one gets its id_typu
    /// from the typed table. The updaters of pz_typy_def, pz_konst, pz_marg, pz_zach, pz_moc,
    /// pz_recep and mg_elem look types up here by kod, so this table comes before them.
    /// </summary>
    internal class D6Ed_PzTypy : AktualizatorTabeliAbst
    {
        public D6Ed_PzTypy()
            : base()
        {
            // Deletes by kod, the same key UpdateTable matches on.
            base._DeleteCommand = "delete from pz_typy where kod=@kod";
            // id_typu is written as well, taken from the D6DS row.
            base._InsertCommand = "insert into pz_typy (id_typu, nazwa_typu, nazwa_grupy, warstwa, nazwa_koloru1, nazwa_koloru2, nazwa_koloru3, nazwa_koloru4, nazwa_koloru5, kod) values (@id_typu, @nazwa_typu, @nazwa_grupy, @warstwa, @nazwa_koloru1, @nazwa_koloru2, @nazwa_koloru3, @nazwa_koloru4, @nazwa_koloru5, @kod)";
            base._SelectCommand = "select * from pz_typy";
            // kod is the match key and is not changed by the update.
            base._UpdateCommand = "update pz_typy set id_typu=@id_typu, nazwa_typu=@nazwa_typu, nazwa_grupy=@nazwa_grupy, warstwa=@warstwa, nazwa_koloru1=@nazwa_koloru1, nazwa_koloru2=@nazwa_koloru2, nazwa_koloru3=@nazwa_koloru3, nazwa_koloru4=@nazwa_koloru4, nazwa_koloru5=@nazwa_koloru5 where kod=@kod";
        }

        /// <summary>
        /// Builds ten input parameters, with id_typu and warstwa as INTEGER and the rest as
        /// VARCHAR, each bound to the D6DS column named in its SourceColumn.
        /// </summary>
        protected override bool CreateParametersImpl()
        {
            FbParameter pm = null;

            pm = new FbParameter();
            pm.DbType = DbType.Int32; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.Integer; pm.ParameterName = "@id_typu"; pm.SourceColumn = "id_typu";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            pm.DbType = DbType.AnsiString; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.VarChar; pm.ParameterName = "@nazwa_typu"; pm.SourceColumn = "nazwa_typu";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            pm.DbType = DbType.AnsiString; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.VarChar; pm.ParameterName = "@nazwa_grupy"; pm.SourceColumn = "nazwa_grupy";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            pm.DbType = DbType.Int32; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.Integer; pm.ParameterName = "@warstwa"; pm.SourceColumn = "warstwa";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            pm.DbType = DbType.AnsiString; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.VarChar; pm.ParameterName = "@nazwa_koloru1"; pm.SourceColumn = "nazwa_koloru1";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            pm.DbType = DbType.AnsiString; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.VarChar; pm.ParameterName = "@nazwa_koloru2"; pm.SourceColumn = "nazwa_koloru2";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            pm.DbType = DbType.AnsiString; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.VarChar; pm.ParameterName = "@nazwa_koloru3"; pm.SourceColumn = "nazwa_koloru3";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            pm.DbType = DbType.AnsiString; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.VarChar; pm.ParameterName = "@nazwa_koloru4"; pm.SourceColumn = "nazwa_koloru4";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            pm.DbType = DbType.AnsiString; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.VarChar; pm.ParameterName = "@nazwa_koloru5"; pm.SourceColumn = "nazwa_koloru5";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            pm.DbType = DbType.AnsiString; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.VarChar; pm.ParameterName = "@kod"; pm.SourceColumn = "kod";
            base._Parameters.Add(pm);
            // Always returns true.
            return true;
        }

        /// <summary>
        /// Adds or updates the type keyed by kod; returns false only when the table or row is of the
        /// wrong type. A null in the source gives a null in the target.
        /// </summary>
        public override Boolean UpdateTable(System.Data.DataTable _pfT, DataRow _pfR, Aktualizator.KomunikatDelegate _pfD)
        {
            D6DS.D6ED_PZTYPYDataTable tTypy = _pfT as D6DS.D6ED_PZTYPYDataTable;
            S7DS.D6Ed_PzTypyRow rTyp = _pfR as S7DS.D6Ed_PzTypyRow;
            // No message goes through _pfD here; this updater looks up no other table, so only
            // these casts can fail.
            if (rTyp == null || tTypy == null) return false;

            // Whether a row with this kod exists decides between adding and editing.
            D6DS.D6ED_PZTYPYRow rD6 = tTypy.FindByKOD(rTyp.Kod);
            // A new row gets empty names, layer 0 and the kod; the copies below replace the
            // placeholders, so of the values passed here only kod remains.
            if (rD6 == null)
            {
                // dodawanie
                rD6 = tTypy.AddD6ED_PZTYPYRow("", "", 0, "", "", "", "", "", rTyp.Kod);
            }
            else
            {
                // edycja
                rD6.KOD = rTyp.Kod;
            }

            // Runs for new and found rows alike: a null name stays null and a value is copied. For
            // example, a null Nazwa_Grupy on a new row replaces its placeholder "" with null.
            if (rTyp.IsNazwa_TypuNull()) { rD6.SetNAZWA_TYPUNull(); } else { rD6.NAZWA_TYPU = rTyp.Nazwa_Typu; }
            if (rTyp.IsNazwa_GrupyNull()) { rD6.SetNAZWA_GRUPYNull(); } else { rD6.NAZWA_GRUPY = rTyp.Nazwa_Grupy; }
            // warstwa follows the same rule; on a new row it replaces the 0 given on add.
            if (rTyp.IsWarstwaNull()) { rD6.SetWARSTWANull(); } else { rD6.WARSTWA = rTyp.Warstwa; }
            if (rTyp.IsNazwa_Koloru1Null()) { rD6.SetNAZWA_KOLORU1Null(); } else { rD6.NAZWA_KOLORU1 = rTyp.Nazwa_Koloru1; }
            if (rTyp.IsNazwa_Koloru2Null()) { rD6.SetNAZWA_KOLORU2Null(); } else { rD6.NAZWA_KOLORU2 = rTyp.Nazwa_Koloru2; }
            if (rTyp.IsNazwa_Koloru3Null()) { rD6.SetNAZWA_KOLORU3Null(); } else { rD6.NAZWA_KOLORU3 = rTyp.Nazwa_Koloru3; }
            if (rTyp.IsNazwa_Koloru4Null()) { rD6.SetNAZWA_KOLORU4Null(); } else { rD6.NAZWA_KOLORU4 = rTyp.Nazwa_Koloru4; }
            // Only these eight columns and kod are copied; the source view has more columns, such
            // as Modyfik_Szer or Params, which this method leaves alone.
            if (rTyp.IsNazwa_Koloru5Null()) { rD6.SetNAZWA_KOLORU5Null(); } else { rD6.NAZWA_KOLORU5 = rTyp.Nazwa_Koloru5; }

            // True means the typed row was added or updated; the database is not written here.
            return true;
        }

        /// <summary>
        /// The same source table as the pz_typy_def updater; Aktualizator keeps it after this table
        /// for that one.
        /// </summary>
        public override System.Data.DataTable FindSourceTable(System.Data.DataSet _pfS)
        {
            try
            {
                S7DS ds;
                ds = _pfS as S7DS;
                // A dataset other than S7DS gives null, and so does any exception caught below.
                if (ds == null) { return null; }
                return ds.D6Ed_PzTypy;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
