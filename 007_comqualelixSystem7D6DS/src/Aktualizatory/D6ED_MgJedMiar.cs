/*
 * Keeps the units-of-measure table in step between two typed data sets. UpdateTable copies one
 * S7DS unit row into the D6DS unit table and matches on code, so copying the same row again
 * updates it instead of adding a duplicate. FindSourceTable picks the S7DS table that supplies
 * those rows. The constructor fixes the SQL text for mg_jed_miar, and CreateParametersImpl builds
 * the parameters those statements name, each bound to a like-named column. Update and delete pick
 * rows by code, not by the numeric identifier.
 */
using System;
using FirebirdSql.Data.FirebirdClient;


namespace com.qualelix.System7.D6.DS.Aktualizatory
{
    internal class D6ED_MgJedMiar : AktualizatorTabeliAbst
    {

        #region Konstruktory
        
        public D6ED_MgJedMiar()
        {
            // Delete removes by code alone, so in the database the code serves as a unit's
            // identity.
            _DeleteCommand = "delete from mg_jed_miar where Kod=@Kod";

            _InsertCommand = "insert into mg_jed_miar (id_miary, nazwa, przelicznik, wymiar, kod) values (@id_miary, @nazwa, @przelicznik, @wymiar, @kod)\r\n         ";

            _SelectCommand = "select * from mg_jed_miar";
            
            // Code appears only in the WHERE clause, so an update never changes a unit's code; all
            // other listed columns are rewritten from the row.
            _UpdateCommand = @"update mg_jed_miar set id_miary=@id_miary, nazwa=@nazwa, przelicznik=@przelicznik, wymiar=@wymiar where kod=@kod";
        }

        #endregion Konstruktory


        #region Metody wirtualne

        /// <summary>
        /// Adds one input parameter for each column the insert and update name. ParameterName
        /// matches the @ placeholder, and SourceColumn names the DataTable column an ADO.NET data
        /// adapter reads the value from. Returns true unconditionally.
        /// </summary>
        protected override bool CreateParametersImpl()
        {
            FbParameter lfParametr = null;

            // pole [ID_MIARY] typu INTEGER
            lfParametr = new FbParameter();
            lfParametr.DbType = System.Data.DbType.Int32;
            lfParametr.Direction = System.Data.ParameterDirection.Input;
            lfParametr.FbDbType = FbDbType.Integer;
            lfParametr.ParameterName = "@id_miary";
            lfParametr.SourceColumn = "id_miary";
            this._Parameters.Add(lfParametr);

            // pole [NAZWA] typu VARCHAR
            lfParametr = new FbParameter();
            lfParametr.DbType = System.Data.DbType.AnsiString;
            lfParametr.Direction = System.Data.ParameterDirection.Input;
            lfParametr.FbDbType = FbDbType.VarChar;
            lfParametr.ParameterName = "@nazwa";
            lfParametr.SourceColumn = "nazwa";
            this._Parameters.Add(lfParametr);

            // pole [przelicznik] typu NUMERIC(36,18)
            lfParametr = new FbParameter();
            // Decimal on both the ADO.NET side and the Firebird side keeps the conversion factor
            // exact instead of passing it as a floating-point value.
            lfParametr.DbType = System.Data.DbType.Decimal;
            lfParametr.Direction = System.Data.ParameterDirection.Input;
            lfParametr.FbDbType = FbDbType.Decimal;
            lfParametr.ParameterName = "@przelicznik";
            lfParametr.SourceColumn = "przelicznik";
            this._Parameters.Add(lfParametr);

            // pole [WYMIAR] typu INTEGER
            lfParametr = new FbParameter();
            lfParametr.DbType = System.Data.DbType.Int32;
            lfParametr.Direction = System.Data.ParameterDirection.Input;
            lfParametr.FbDbType = FbDbType.Integer;
            lfParametr.ParameterName = "@wymiar";
            lfParametr.SourceColumn = "wymiar";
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
            try
            {
                // Both casts yield null on a mismatched type; then nothing is changed and false is
                // returned.
                D6DS.D6ED_MGJEDMIARDataTable lfTTabela = _pfT as D6DS.D6ED_MGJEDMIARDataTable;
                S7DS.D6Ed_MgJedMiarRow lfTRekord = _pfR as S7DS.D6Ed_MgJedMiarRow;
                if ((lfTRekord != null) && (lfTTabela != null))
                {
                    // Lookup by code: a source row with Kod "KG" that is absent from the table
                    // leads to a new row. A later pass with the same code finds that row and
                    // overwrites it.
                    D6DS.D6ED_MGJEDMIARRow lfTNowaJM = lfTTabela.FindByKOD(lfTRekord.Kod);

                    if (lfTNowaJM == null)
                    {
                        // The new row gets name, factor, dimension and code from the source row;
                        // the identifier isn't copied from it.
                        lfTNowaJM = lfTTabela.AddD6ED_MGJEDMIARRow(
                            lfTRekord.Nazwa, lfTRekord.Przelicznik, lfTRekord.Wymiar, lfTRekord.Kod);
                    }
                    else
                    {
                        // Writing KOD back leaves its value as it was, since the row was found by
                        // that same code.
                        lfTNowaJM.KOD = lfTRekord.Kod;
                        lfTNowaJM.NAZWA = lfTRekord.Nazwa;
                        lfTNowaJM.PRZELICZNIK = lfTRekord.Przelicznik;
                        lfTNowaJM.WYMIAR = lfTRekord.Wymiar;

                    }

                    return true;
                }


                return false;
            }
            catch (Exception)
            {
                // Any exception is swallowed and reported as false, for example reading a typed
                // column that holds DBNull.
                return false;
            }
        }

        public override System.Data.DataTable FindSourceTable(System.Data.DataSet _pfS)
        {
            try
            {
                S7DS lfTZbior = _pfS as S7DS;
                // Any set other than S7DS, including null, gives null.
                if (lfTZbior != null)
                {
                    return lfTZbior.D6Ed_MgJedMiar;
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
