/*
 * Copies one library record from an S7DS dataset into the pz_bibl table of a D6DS dataset, and
 * holds the SQL and Firebird parameters used to write that table. UpdateTable matches the incoming
 * row to the target by library code. It then either appends a new row or overwrites the found one.
 * Group codes in the source are turned into numeric group identifiers through the D6ED_MGGRUPY
 * table of the target dataset. A group missing from that table at copy time therefore ends up as a
 * database null. The parameters tie each SQL placeholder to the row column of the same name.
 */
using System;
using System.Data;

namespace com.qualelix.System7.D6.DS.Aktualizatory
{
    /// <summary>
    /// Klasa aktualizująca tabelę bibliotek.
    /// </summary>
    class D6Ed_PzBibl : AktualizatorTabeliAbst
    {
        /// <summary>
        /// Delete and update find a row by kod alone, so kod works as the row key here. Update
        /// rewrites every other column, including id_biblioteki.
        /// </summary>
        public D6Ed_PzBibl()
            : base()
        {
            _DeleteCommand = @"delete from pz_bibl where kod=@kod";

            _InsertCommand = @"insert into pz_bibl (id_biblioteki, nazwa_biblioteki, haslo, params, kod, prj_wsp_use, prj_wsp_st, prj_wsp_wsp, prj_wsp_mod, prj_idgrupy_rab1, prj_idgrupy_rab2, prj_idgrupy_rabm, kod_cennika, zm_ows) values (@id_biblioteki, @nazwa_biblioteki, @haslo, @params, @kod, @prj_wsp_use, @prj_wsp_st, @prj_wsp_wsp, @prj_wsp_mod, @prj_idgrupy_rab1, @prj_idgrupy_rab2, @prj_idgrupy_rabm, @kod_cennika, @zm_ows)";

            _SelectCommand = @"select * from pz_bibl";

            _UpdateCommand = @"update pz_bibl set id_biblioteki=@id_biblioteki, nazwa_biblioteki=@nazwa_biblioteki, haslo=@haslo, params=@params, prj_wsp_use=@prj_wsp_use, prj_wsp_st=@prj_wsp_st, prj_wsp_wsp=@prj_wsp_wsp, prj_wsp_mod=@prj_wsp_mod, prj_idgrupy_rab1=@prj_idgrupy_rab1, prj_idgrupy_rab2=@prj_idgrupy_rab2, prj_idgrupy_rabm=@prj_idgrupy_rabm, kod_cennika=@kod_cennika, zm_ows=@zm_ows where kod=@kod";
        }

        /// <summary>
        /// Builds one input parameter for each placeholder in the commands, 14 in all. Each
        /// ParameterName matches an @ placeholder, and each SourceColumn names the DataTable column
        /// that gives its value when a command runs for a row. A column added to the commands needs
        /// a matching entry here. The method always returns true.
        /// </summary>
        protected override bool CreateParametersImpl()
        {
            FirebirdSql.Data.FirebirdClient.FbParameter pl_Paramert = null;

            pl_Paramert = new FirebirdSql.Data.FirebirdClient.FbParameter();
            pl_Paramert.DbType = System.Data.DbType.Int32;
            pl_Paramert.Direction = System.Data.ParameterDirection.Input;
            pl_Paramert.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Integer;
            pl_Paramert.ParameterName = "@id_biblioteki";
            pl_Paramert.SourceColumn = "id_biblioteki";
            this._Parameters.Add(pl_Paramert);
            pl_Paramert = new FirebirdSql.Data.FirebirdClient.FbParameter();
            pl_Paramert.DbType = System.Data.DbType.AnsiString;
            pl_Paramert.Direction = System.Data.ParameterDirection.Input;
            pl_Paramert.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.VarChar;
            pl_Paramert.ParameterName = "@nazwa_biblioteki";
            pl_Paramert.SourceColumn = "nazwa_biblioteki";
            this._Parameters.Add(pl_Paramert);
            pl_Paramert = new FirebirdSql.Data.FirebirdClient.FbParameter();
            pl_Paramert.DbType = System.Data.DbType.AnsiString;
            pl_Paramert.Direction = System.Data.ParameterDirection.Input;
            pl_Paramert.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.VarChar;
            pl_Paramert.ParameterName = "@haslo";
            pl_Paramert.SourceColumn = "haslo";
            this._Parameters.Add(pl_Paramert);
            pl_Paramert = new FirebirdSql.Data.FirebirdClient.FbParameter();
            pl_Paramert.DbType = System.Data.DbType.AnsiString;
            pl_Paramert.Direction = System.Data.ParameterDirection.Input;
            pl_Paramert.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.VarChar;
            pl_Paramert.ParameterName = "@params";
            pl_Paramert.SourceColumn = "params";
            this._Parameters.Add(pl_Paramert);
            pl_Paramert = new FirebirdSql.Data.FirebirdClient.FbParameter();
            pl_Paramert.DbType = System.Data.DbType.AnsiString;
            pl_Paramert.Direction = System.Data.ParameterDirection.Input;
            pl_Paramert.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.VarChar;
            pl_Paramert.ParameterName = "@kod";
            pl_Paramert.SourceColumn = "kod";
            this._Parameters.Add(pl_Paramert);
            // prj_wsp_use and prj_wsp_mod are sent as SmallInt because UpdateTable stores the
            // source booleans as 1 or 0.
            pl_Paramert = new FirebirdSql.Data.FirebirdClient.FbParameter();
            pl_Paramert.DbType = System.Data.DbType.Int16;
            pl_Paramert.Direction = System.Data.ParameterDirection.Input;
            pl_Paramert.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt;
            pl_Paramert.ParameterName = "@prj_wsp_use";
            pl_Paramert.SourceColumn = "prj_wsp_use";
            this._Parameters.Add(pl_Paramert);
            pl_Paramert = new FirebirdSql.Data.FirebirdClient.FbParameter();
            pl_Paramert.DbType = System.Data.DbType.Decimal;
            pl_Paramert.Direction = System.Data.ParameterDirection.Input;
            pl_Paramert.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Double;
            pl_Paramert.ParameterName = "@prj_wsp_st";
            pl_Paramert.SourceColumn = "prj_wsp_st";
            this._Parameters.Add(pl_Paramert);
            pl_Paramert = new FirebirdSql.Data.FirebirdClient.FbParameter();
            pl_Paramert.DbType = System.Data.DbType.Decimal;
            pl_Paramert.Direction = System.Data.ParameterDirection.Input;
            pl_Paramert.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Double;
            pl_Paramert.ParameterName = "@prj_wsp_wsp";
            pl_Paramert.SourceColumn = "prj_wsp_wsp";
            this._Parameters.Add(pl_Paramert);
            pl_Paramert = new FirebirdSql.Data.FirebirdClient.FbParameter();
            pl_Paramert.DbType = System.Data.DbType.Int16;
            pl_Paramert.Direction = System.Data.ParameterDirection.Input;
            pl_Paramert.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt;
            pl_Paramert.ParameterName = "@prj_wsp_mod";
            pl_Paramert.SourceColumn = "prj_wsp_mod";
            this._Parameters.Add(pl_Paramert);
            // The three group columns carry numeric group identifiers worked out in UpdateTable,
            // not the group codes held in the source row.
            pl_Paramert = new FirebirdSql.Data.FirebirdClient.FbParameter();
            pl_Paramert.DbType = System.Data.DbType.Int16;
            pl_Paramert.Direction = System.Data.ParameterDirection.Input;
            pl_Paramert.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt;
            pl_Paramert.ParameterName = "@prj_idgrupy_rab1";
            pl_Paramert.SourceColumn = "prj_idgrupy_rab1";
            this._Parameters.Add(pl_Paramert);
            pl_Paramert = new FirebirdSql.Data.FirebirdClient.FbParameter();
            pl_Paramert.DbType = System.Data.DbType.Int16;
            pl_Paramert.Direction = System.Data.ParameterDirection.Input;
            pl_Paramert.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt;
            pl_Paramert.ParameterName = "@prj_idgrupy_rab2";
            pl_Paramert.SourceColumn = "prj_idgrupy_rab2";
            this._Parameters.Add(pl_Paramert);
            pl_Paramert = new FirebirdSql.Data.FirebirdClient.FbParameter();
            pl_Paramert.DbType = System.Data.DbType.Int16;
            pl_Paramert.Direction = System.Data.ParameterDirection.Input;
            pl_Paramert.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt;
            pl_Paramert.ParameterName = "@prj_idgrupy_rabm";
            pl_Paramert.SourceColumn = "prj_idgrupy_rabm";
            this._Parameters.Add(pl_Paramert);
            pl_Paramert = new FirebirdSql.Data.FirebirdClient.FbParameter();
            pl_Paramert.DbType = System.Data.DbType.AnsiString;
            pl_Paramert.Direction = System.Data.ParameterDirection.Input;
            pl_Paramert.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.VarChar;
            pl_Paramert.ParameterName = "@kod_cennika";
            pl_Paramert.SourceColumn = "kod_cennika";
            this._Parameters.Add(pl_Paramert);
            // zm_ows is sent as raw bytes, copied unchanged from the source row.
            pl_Paramert = new FirebirdSql.Data.FirebirdClient.FbParameter();
            pl_Paramert.DbType = System.Data.DbType.Binary;
            pl_Paramert.Direction = System.Data.ParameterDirection.Input;
            pl_Paramert.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Binary;
            pl_Paramert.ParameterName = "@zm_ows";
            pl_Paramert.SourceColumn = "zm_ows";
            this._Parameters.Add(pl_Paramert);
            return true;
        }

        /// <summary>
        /// Names the group table. UpdateTable looks up the three group codes in the D6ED_MGGRUPY
        /// table of the target dataset.
        /// </summary>
        protected override void  DictionaryTablesImpl()
        {
            cmDictionaryTables.Add("d6ed_mggrupy");
        }

        /// <summary>
        /// Returns false and changes nothing when the table or row is not of the expected typed
        /// class, or when the table belongs to no D6DS dataset. Otherwise it writes the source row
        /// into the target and returns true.
        /// </summary>
        public override bool  UpdateTable(DataTable _pfT, DataRow _pfR, Aktualizator.KomunikatDelegate _pfD)
        {
            D6DS.D6ED_PZBIBLDataTable pfT = _pfT as D6DS.D6ED_PZBIBLDataTable;
            S7DS.D6Ed_PzBiblRow pfN = _pfR as S7DS.D6Ed_PzBiblRow;
            if (pfN == null || pfT == null)
                return false;
            D6DS pfS = pfT.DataSet as D6DS;
            if (pfS == null)
                return false;
            // The source Kod is the lookup key and decides between update and insert. For example,
            // Kod "B1" already in the target overwrites that row, while an unseen code appends a
            // new one.
            D6DS.D6ED_PZBIBLRow pfB = pfT.FindByKOD(pfN.Kod);
            S7DS.D6Ed_PzBiblRow pfSs = _pfR as S7DS.D6Ed_PzBiblRow;
            // A lookup runs only for a non-null code. A code missing from the group table leaves
            // pfR1 null, which the block after the if/else turns into a database null.
            D6DS.D6ED_MGGRUPYRow pfR1 = null;
            if (!pfSs.IsPrj_IdGrupy_Rab1Null())
                pfR1 = pfS.D6ED_MGGRUPY.FindByKOD(pfSs.Prj_IdGrupy_Rab1);
            D6DS.D6ED_MGGRUPYRow pfR2 = null;
            if (!pfSs.IsPrj_IdGrupy_Rab2Null())
                pfR2 = pfS.D6ED_MGGRUPY.FindByKOD(pfSs.Prj_IdGrupy_Rab2);
            D6DS.D6ED_MGGRUPYRow pfRm = null;
            if (!pfSs.IsPrj_IdGrupy_RabMNull())
                pfRm = pfS.D6ED_MGGRUPY.FindByKOD(pfSs.Prj_IdGrupy_RabM);
            // The null check comes first, so a null column is passed on as a null array.
            byte[] pfOws = pfSs.IsZm_OwsNull() ? null : pfSs.Zm_Ows;
            if (pfB == null)
            {
                // Booleans become SmallInt flags: true gives 1 and false gives 0. The zero group
                // identifiers and the empty kod_cennika are placeholders. The code below always
                // replaces them with a real value or a database null.
                pfB = pfT.AddD6ED_PZBIBLRow(pfSs.Nazwa, pfSs.Haslo, pfSs.Params, pfSs.Kod,
                    pfSs.Prj_Wsp_Use ? (short)1 : (short)0, pfSs.Prj_Wsp_St, pfSs.Prj_Wsp_Wsp,
                    pfSs.Prj_Wsp_Mod ? (short)1 : (short)0, (short)0, (short)0, (short)0, "", pfOws);
            }
            else
            {
                // Wpisanie wartości.
                pfB.HASLO = pfSs.Haslo;
                pfB.KOD = pfSs.Kod;
                pfB.NAZWA_BIBLIOTEKI = pfSs.Nazwa;
                pfB.PARAMS = pfSs.Params;
                // These zeros are also always replaced below, the same way as in a new row.
                pfB.PRJ_IDGRUPY_RAB1 = 0;
                pfB.PRJ_IDGRUPY_RAB2 = 0;
                pfB.PRJ_IDGRUPY_RABM = 0;
                pfB.PRJ_WSP_MOD = pfSs.Prj_Wsp_Mod ? (short)1 : (short)0;
                pfB.PRJ_WSP_ST = pfSs.Prj_Wsp_St;
                pfB.PRJ_WSP_USE = pfSs.Prj_Wsp_Use ? (short)1 : (short)0;
                pfB.PRJ_WSP_WSP = pfSs.Prj_Wsp_Wsp;
                pfB.KOD_CENNIKA = "";
                pfB.ZM_OWS = pfOws;
            }
            // A null or empty group code, or one missing from the group dictionary, clears the
            // identifier to database null. Otherwise the identifier of the resolved dictionary row
            // is used.
            if (pfSs.IsPrj_IdGrupy_Rab1Null() || pfSs.Prj_IdGrupy_Rab1 == "" || pfR1 == null)
                pfB.SetPRJ_IDGRUPY_RAB1Null();
            else
                pfB.PRJ_IDGRUPY_RAB1 = pfR1.ID_GRUPY;
            if (pfSs.IsPrj_IdGrupy_Rab2Null() || pfSs.Prj_IdGrupy_Rab2 == "" || pfR2 == null)
                pfB.SetPRJ_IDGRUPY_RAB2Null();
            else
                pfB.PRJ_IDGRUPY_RAB2 = pfR2.ID_GRUPY;
            if (pfSs.IsPrj_IdGrupy_RabMNull() || pfSs.Prj_IdGrupy_RabM == "" || pfRm == null)
                pfB.SetPRJ_IDGRUPY_RABMNull();
            else
                pfB.PRJ_IDGRUPY_RABM = pfRm.ID_GRUPY;
            // KodCennika is copied as it is, and a null stays a database null. Unlike the group
            // codes, it is not looked up in any table.
            if (pfSs.IsKodCennikaNull())
                pfB.SetKOD_CENNIKANull();
            else
                pfB.KOD_CENNIKA = pfSs.KodCennika;
            return true;
        }

        /// <summary>
        /// Returns the library table of an S7DS dataset. Any other dataset, or an exception while
        /// getting the table, gives null.
        /// </summary>
        public override DataTable FindSourceTable(DataSet _pfS)
        {
            try
            {
                S7DS pfS = _pfS as S7DS;
                if (pfS == null)
                    return null;
                return pfS.D6Ed_PzBibl;
            }
            catch (Exception)
            {
            }
            return null;
        }
    }
}
