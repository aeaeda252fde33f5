/*
 * Copies warehouse rows from S7DS into the D6DS warehouse table by code and supplies the SQL and
 * parameters for mg_magazyny. Only name and code come from the source row. Stock state and params
 * are set to 0 and an empty string on every copy, for new and existing rows alike. FindSourceTable
 * returns the S7DS warehouse table the rows come from.
 */
using System;
using FirebirdSql.Data.FirebirdClient;

namespace com.qualelix.System7.D6.DS.Aktualizatory
{
    internal class D6Ed_MgMagazyny : AktualizatorTabeliAbst
    {

        #region Konstruktory

        public D6Ed_MgMagazyny()
        {
            _DeleteCommand = "delete from mg_magazyny where kod=@kod";
            _InsertCommand = "insert into mg_magazyny (id_mag, nazwa, stan_magazynu, params, kod) values (@id_mag, @nazwa, @stan_magazynu, @params, @kod)";
            _SelectCommand = "select * from mg_magazyny";
            // The update finds the row by code and rewrites id, name, stock state and params, so
            // the reset values from UpdateTable reach the database.
            _UpdateCommand = "update mg_magazyny set id_mag=@id_mag, nazwa=@nazwa, stan_magazynu=@stan_magazynu, params=@params where kod=@kod";
        }

        #endregion Konstruktory

        #region Metody wirtualne

        protected override bool CreateParametersImpl()
        {
            FbParameter lfParametr = null;

            // pole [ID_MAG] typu INTEGER
            lfParametr = new FbParameter();
            lfParametr.DbType = System.Data.DbType.Int32;
            lfParametr.Direction = System.Data.ParameterDirection.Input;
            lfParametr.FbDbType = FbDbType.Integer;
            lfParametr.ParameterName = "@id_mag";
            lfParametr.SourceColumn = "id_mag";
            this._Parameters.Add(lfParametr);

            // pole [NAZWA] typu VARCHAR
            lfParametr = new FbParameter();
            lfParametr.DbType = System.Data.DbType.AnsiString;
            lfParametr.Direction = System.Data.ParameterDirection.Input;
            lfParametr.FbDbType = FbDbType.VarChar;
            lfParametr.ParameterName = "@nazwa";
            lfParametr.SourceColumn = "nazwa";
            this._Parameters.Add(lfParametr);
            
            // pole [stan_magazynu] typu INTEGER
            lfParametr = new FbParameter();
            // stan_magazynu is passed as a 32-bit integer; in this file UpdateTable only sets it
            // to 0.
            lfParametr.DbType = System.Data.DbType.Int32;
            lfParametr.Direction = System.Data.ParameterDirection.Input;
            lfParametr.FbDbType = FbDbType.Integer;
            lfParametr.ParameterName = "@stan_magazynu";
            lfParametr.SourceColumn = "stan_magazynu";
            this._Parameters.Add(lfParametr);

            // pole [PARAMS] typu VARCHAR
            lfParametr = new FbParameter();
            lfParametr.DbType = System.Data.DbType.AnsiString;
            lfParametr.Direction = System.Data.ParameterDirection.Input;
            lfParametr.FbDbType = FbDbType.VarChar;
            lfParametr.ParameterName = "@params";
            lfParametr.SourceColumn = "params";
            this._Parameters.Add(lfParametr);

            // pole [KOD] typu VARCHAR
            lfParametr = new FbParameter();
            lfParametr.DbType = System.Data.DbType.AnsiString;
            lfParametr.Direction = System.Data.ParameterDirection.Input;
            lfParametr.FbDbType = FbDbType.VarChar;
            lfParametr.ParameterName = "@kod";
            lfParametr.SourceColumn = "kod";
            this._Parameters.Add(lfParametr);
            
            return true;
        }

        public override bool UpdateTable(System.Data.DataTable _pfT, System.Data.DataRow _pfR, Aktualizator.KomunikatDelegate _pfD)
        {
            D6DS.D6ED_MGMAGAZYNYDataTable lfTTabela = _pfT as D6DS.D6ED_MGMAGAZYNYDataTable;
            S7DS.D6Ed_MgMagazynyRow lfTRekord = _pfR as S7DS.D6Ed_MgMagazynyRow;
            if ((lfTRekord != null) && (lfTTabela != null))
            {
                // A table not attached to a D6DS set makes the method return false without
                // touching any row.
                D6DS lfTZbior = lfTTabela.DataSet as D6DS;
                if (lfTZbior != null)
	            {
		            // Example: Kod "M1" absent adds a row (name, 0, "", "M1"). If it is present,
		            // its name is refreshed and its stock state and params are reset.
		            D6DS.D6ED_MGMAGAZYNYRow lfTRekord1 = lfTTabela.FindByKOD(lfTRekord.Kod);

                    if (lfTRekord1 == null)
                    {
                        // The id isn't taken from the source row; only name and code are.
                        lfTRekord1 = lfTTabela.AddD6ED_MGMAGAZYNYRow(lfTRekord.Nazwa, 0, "", lfTRekord.Kod);
                    }
                    else
                    {
                        lfTRekord1.KOD = lfTRekord.Kod;
                        lfTRekord1.NAZWA = lfTRekord.Nazwa;
                        // Any params or stock state set on the D6DS side is overwritten here on
                        // each copy.
                        lfTRekord1.PARAMS = "";
                        lfTRekord1.STAN_MAGAZYNU = 0;
                    }

                    return true;	 
	            }

            }

            // Reached on a type mismatch or when the table isn't in a D6DS set; exceptions aren't
            // caught in this method.
            return false;
        }

        public override System.Data.DataTable FindSourceTable(System.Data.DataSet _pfS)
        {
            try
            {
                // Returns null for any set that isn't S7DS, including null.
                S7DS lfTZbior = _pfS as S7DS;
                if (lfTZbior != null)
                {
                    return lfTZbior.D6Ed_MgMagazyny;
                }
                else
                {
                    return null;

                }
            }
            catch (Exception)
            {

                return null;
            }
        }

        #endregion Metody wirtualne

    }
}
