/*
 * Copies links between libraries and elements from an S7DS dataset into the pz_bibl_elem table of
 * a D6DS dataset, with the SQL and Firebird parameters that write it. Each link is keyed by
 * library code and element index. UpdateTable turns both codes into numeric identifiers through
 * the library and element tables of the target dataset. A link is therefore written only when its
 * library and its element are both already present there.
 */
using System;
using System.Data;

namespace com.qualelix.System7.D6.DS.Aktualizatory
{
    /// <summary>
    /// Klasa aktualizująca tabelę elementów w bibliotekach.
    /// </summary>
    class D6Ed_PzBiblElem : AktualizatorTabeliAbst
    {
        /// <summary>
        /// Delete and update match on the pair kod_biblioteki and indeks. Update rewrites only the
        /// two numeric identifiers.
        /// </summary>
        public D6Ed_PzBiblElem()
            : base()
        {
            _DeleteCommand = @"delete from pz_bibl_elem where kod_biblioteki=@kod_biblioteki and indeks=@indeks";

            _InsertCommand = @"insert into pz_bibl_elem (id_biblioteki, id_elem, kod_biblioteki, indeks) values (@id_biblioteki, @id_elem, @kod_biblioteki, @indeks)";

            _SelectCommand = @"select * from pz_bibl_elem";

            _UpdateCommand = @"update pz_bibl_elem set id_biblioteki=@id_biblioteki, id_elem=@id_elem where kod_biblioteki=@kod_biblioteki and indeks=@indeks";
        }

        /// <summary>
        /// Four input parameters, one for each placeholder, each filled from the row column of the
        /// same name. The method always returns true.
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
            pl_Paramert.DbType = System.Data.DbType.Int32;
            pl_Paramert.Direction = System.Data.ParameterDirection.Input;
            pl_Paramert.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Integer;
            pl_Paramert.ParameterName = "@id_elem";
            pl_Paramert.SourceColumn = "id_elem";
            this._Parameters.Add(pl_Paramert);
            pl_Paramert = new FirebirdSql.Data.FirebirdClient.FbParameter();
            pl_Paramert.DbType = System.Data.DbType.AnsiString;
            pl_Paramert.Direction = System.Data.ParameterDirection.Input;
            pl_Paramert.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.VarChar;
            pl_Paramert.ParameterName = "@kod_biblioteki";
            pl_Paramert.SourceColumn = "kod_biblioteki";
            this._Parameters.Add(pl_Paramert);
            pl_Paramert = new FirebirdSql.Data.FirebirdClient.FbParameter();
            pl_Paramert.DbType = System.Data.DbType.AnsiString;
            pl_Paramert.Direction = System.Data.ParameterDirection.Input;
            pl_Paramert.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.VarChar;
            pl_Paramert.ParameterName = "@indeks";
            pl_Paramert.SourceColumn = "indeks";
            this._Parameters.Add(pl_Paramert);
            return true;
        }

        /// <summary>
        /// Names the two tables that UpdateTable looks codes up in: elements by index and libraries
        /// by code.
        /// </summary>
        protected override void  DictionaryTablesImpl()
        {
            cmDictionaryTables.Add("d6ed_mgelem");
            cmDictionaryTables.Add("d6ed_pzbibl");
        }

        /// <summary>
        /// Returns false and leaves the table unchanged on a wrong table or row type, on a table
        /// outside a D6DS dataset, or on a library code or element index not found in the target
        /// dataset.
        /// </summary>
        public override bool  UpdateTable(DataTable _pfT, DataRow _pfR, Aktualizator.KomunikatDelegate _pfD)
        {
            D6DS.D6ED_PZBIBLELEMDataTable pfT = _pfT as D6DS.D6ED_PZBIBLELEMDataTable;
            S7DS.D6Ed_PzBiblElemRow pfN = _pfR as S7DS.D6Ed_PzBiblElemRow;
            if (pfN == null || pfT == null)
                return false;
            D6DS pfS = pfT.DataSet as D6DS;
            if (pfS == null)
                return false;
            // Id_Biblioteki and Id_Elem hold the library code and the element index, not numeric
            // ids. They are both the composite key here and the lookup codes below.
            D6DS.D6ED_PZBIBLELEMRow pfB = pfT.FindByKOD_BIBLIOTEKIINDEKS(pfN.Id_Biblioteki, pfN.Id_Elem);
            D6DS.D6ED_PZBIBLRow pfR1 = pfS.D6ED_PZBIBL.FindByKOD(pfN.Id_Biblioteki);
            D6DS.D6ED_MGELEMRow pfRe = pfS.D6ED_MGELEM.FindByINDEKS(pfN.Id_Elem);
            if (pfR1 == null || pfRe == null)
                return false;
            // Both on insert and on overwrite, the numeric identifiers come from the rows found
            // above. For example, a library row with ID_BIBLIOTEKI 5 gives 5 here.
            if (pfB == null)
                pfB = pfT.AddD6ED_PZBIBLELEMRow(pfR1.ID_BIBLIOTEKI, pfRe.ID_ELEM, pfN.Id_Biblioteki, pfN.Id_Elem);
            else
            {
                // Wpisanie wartości do rekordu.
                pfB.ID_BIBLIOTEKI = pfR1.ID_BIBLIOTEKI;
                pfB.ID_ELEM = pfRe.ID_ELEM;
                pfB.KOD_BIBLIOTEKI = pfN.Id_Biblioteki;
                pfB.INDEKS = pfN.Id_Elem;
            }
            return true;
        }

        public override DataTable FindSourceTable(DataSet _pfS)
        {
            try
            {
                S7DS pfS = _pfS as S7DS;
                if (pfS == null)
                    return null;
                return pfS.D6Ed_PzBiblElem;
            }
            catch (Exception)
            {
            }
            return null;
        }
    }
}
