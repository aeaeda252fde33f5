/*
 * Copies front definitions from an S7DS dataset into the pz_frdef table of a D6DS dataset, with
 * the SQL and Firebird parameters that write it. A definition is keyed by element index.
 * UpdateTable also looks up that index in the element table to get the numeric element identifier.
 * It rejects a definition whose element is missing. Nullable numeric fields are copied with nulls
 * kept as database nulls. The text params field is stored as encoded bytes.
 */
using System;
using System.Text;
using System.Data;

namespace com.qualelix.System7.D6.DS.Aktualizatory
{
    /// <summary>
    /// Klasa aktualizująca tabelę definicji frontów.
    /// </summary>
    class D6Ed_PzFrDef : AktualizatorTabeliAbst
    {
        /// <summary>
        /// Rows are matched by indeks alone. Update rewrites every other column, including
        /// id_elstd.
        /// </summary>
        public D6Ed_PzFrDef()
            : base()
        {
            _DeleteCommand = @"delete from pz_frdef where indeks=@indeks";

            _InsertCommand = @"insert into pz_frdef (id_elstd, zakladka, tory, min_skrzydel, max_skrzydel, params, indeks) values (@id_elstd, @zakladka, @tory, @min_skrzydel, @max_skrzydel, @params, @indeks)";

            _SelectCommand = @"select * from pz_frdef";

            _UpdateCommand = @"update pz_frdef set id_elstd=@id_elstd, zakladka=@zakladka, tory=@tory, min_skrzydel=@min_skrzydel, max_skrzydel=@max_skrzydel, params=@params where indeks=@indeks";
        }

        /// <summary>
        /// Seven input parameters, one for each placeholder: five integers, params as Binary and
        /// indeks as VarChar. Each is filled from the row column of the same name. The method
        /// always returns true.
        /// </summary>
        protected override bool CreateParametersImpl()
        {
            FirebirdSql.Data.FirebirdClient.FbParameter pl_Paramert = null;

            pl_Paramert = new FirebirdSql.Data.FirebirdClient.FbParameter();
            pl_Paramert.DbType = System.Data.DbType.Int32;
            pl_Paramert.Direction = System.Data.ParameterDirection.Input;
            pl_Paramert.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Integer;
            pl_Paramert.ParameterName = "@id_elstd";
            pl_Paramert.SourceColumn = "id_elstd";
            this._Parameters.Add(pl_Paramert);
            pl_Paramert = new FirebirdSql.Data.FirebirdClient.FbParameter();
            pl_Paramert.DbType = System.Data.DbType.Int32;
            pl_Paramert.Direction = System.Data.ParameterDirection.Input;
            pl_Paramert.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Integer;
            pl_Paramert.ParameterName = "@zakladka";
            pl_Paramert.SourceColumn = "zakladka";
            this._Parameters.Add(pl_Paramert);
            pl_Paramert = new FirebirdSql.Data.FirebirdClient.FbParameter();
            pl_Paramert.DbType = System.Data.DbType.Int32;
            pl_Paramert.Direction = System.Data.ParameterDirection.Input;
            pl_Paramert.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Integer;
            pl_Paramert.ParameterName = "@tory";
            pl_Paramert.SourceColumn = "tory";
            this._Parameters.Add(pl_Paramert);
            pl_Paramert = new FirebirdSql.Data.FirebirdClient.FbParameter();
            pl_Paramert.DbType = System.Data.DbType.Int32;
            pl_Paramert.Direction = System.Data.ParameterDirection.Input;
            pl_Paramert.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Integer;
            pl_Paramert.ParameterName = "@min_skrzydel";
            pl_Paramert.SourceColumn = "min_skrzydel";
            this._Parameters.Add(pl_Paramert);
            pl_Paramert = new FirebirdSql.Data.FirebirdClient.FbParameter();
            pl_Paramert.DbType = System.Data.DbType.Int32;
            pl_Paramert.Direction = System.Data.ParameterDirection.Input;
            pl_Paramert.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Integer;
            pl_Paramert.ParameterName = "@max_skrzydel";
            pl_Paramert.SourceColumn = "max_skrzydel";
            this._Parameters.Add(pl_Paramert);
            // params is Binary because UpdateTable stores the source text as encoded bytes.
            pl_Paramert = new FirebirdSql.Data.FirebirdClient.FbParameter();
            pl_Paramert.DbType = System.Data.DbType.Binary;
            pl_Paramert.Direction = System.Data.ParameterDirection.Input;
            pl_Paramert.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Binary;
            pl_Paramert.ParameterName = "@params";
            pl_Paramert.SourceColumn = "params";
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
        /// Names the element table that UpdateTable looks up the index in.
        /// </summary>
        protected override void  DictionaryTablesImpl()
        {
            cmDictionaryTables.Add("d6ed_mgelem");
        }

        /// <summary>
        /// Returns false and changes nothing on a wrong table or row type, on a table outside a
        /// D6DS dataset, or on an element index missing from D6ED_MGELEM. Otherwise it inserts or
        /// overwrites the row keyed by that index and returns true.
        /// </summary>
        public override bool  UpdateTable(DataTable _pfT, DataRow _pfR, Aktualizator.KomunikatDelegate _pfD)
        {
            D6DS.D6ED_PZFRDEFDataTable pfT = _pfT as D6DS.D6ED_PZFRDEFDataTable;
            S7DS.D6Ed_PzFrDefRow pfN = _pfR as S7DS.D6Ed_PzFrDefRow;
            if (pfN == null || pfT == null)
                return false;
            D6DS pfS = pfT.DataSet as D6DS;
            if (pfS == null)
                return false;
            // The same Id_ElStd value is both the element lookup code and this table's key.
            D6DS.D6ED_MGELEMRow pfRow = pfS.D6ED_MGELEM.FindByINDEKS(pfN.Id_ElStd);
            if (pfRow == null)
                return false;
            D6DS.D6ED_PZFRDEFRow pfB = pfT.FindByINDEKS(pfN.Id_ElStd);
            // A new row starts with zeros and null params. The blocks below then set every one of
            // these fields to the source value or to a database null.
            if (pfB == null)
                pfB = pfT.AddD6ED_PZFRDEFRow(pfRow.ID_ELEM, 0, 0, 0, 0, null, pfN.Id_ElStd);
            else
            {
                // The reset gives an existing row the same starting values as a new one. The
                // blocks below always overwrite each of them.
                pfB.MAX_SKRZYDEL = 0;
                pfB.MIN_SKRZYDEL = 0;
                pfB.PARAMS = null;
                pfB.TORY = 0;
                pfB.ZAKLADKA = 0;
            }
            if (pfN.IsMax_SkrzydelNull())
                pfB.SetMAX_SKRZYDELNull();
            else
                pfB.MAX_SKRZYDEL = pfN.Max_Skrzydel;
            if (pfN.IsMin_SkrzydelNull())
                pfB.SetMIN_SKRZYDELNull();
            else
                pfB.MIN_SKRZYDEL = pfN.Min_Skrzydel;
            // Encoding.Default turns the text into bytes, so the stored bytes depend on the
            // platform's default encoding. With an ASCII-compatible default, "AB" becomes the two
            // bytes 0x41 0x42.
            if (pfN.IsParamsNull())
                pfB.SetPARAMSNull();
            else
                pfB.PARAMS = System.Text.Encoding.Default.GetBytes(pfN.Params);
            if (pfN.IsToryNull())
                pfB.SetTORYNull();
            else
                pfB.TORY = pfN.Tory;
            if (pfN.IsZakladkaNull())
                pfB.SetZAKLADKANull();
            else
                pfB.ZAKLADKA = pfN.Zakladka;
            return true;
        }

        /// <summary>
        /// Returns the front-definition table of an S7DS dataset. Any other dataset, or an
        /// exception while getting the table, gives null.
        /// </summary>
        public override DataTable FindSourceTable(DataSet _pfS)
        {
            try
            {
                S7DS pfS = _pfS as S7DS;
                if (pfS == null)
                    return null;
                return pfS.D6Ed_PzFrDef;
            }
            catch (Exception)
            {
            }
            return null;
        }
    }
}
