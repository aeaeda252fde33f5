/*
 * Copies workstation rows from S7DS into the D6DS workstation table, matching by code, and turns
 * each row's warehouse code into the warehouse id. The warehouse is looked up in the D6DS
 * warehouse table named in DictionaryTablesImpl. That table must hold the warehouse before a
 * workstation can be copied; otherwise the row is skipped. The constructor and
 * CreateParametersImpl prepare SQL and parameters for mg_stanowiska keyed by code, and
 * FindSourceTable returns the S7DS source table.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using FirebirdSql.Data.FirebirdClient;

namespace com.qualelix.System7.D6.DS.Aktualizatory
{
    /// <summary>
    /// Aktualizator tabeli D6Ed_MgStanowiska.
    /// </summary>
    internal class D6Ed_MgStanowiska : AktualizatorTabeliAbst
    {

        #region Konstruktory

        public D6Ed_MgStanowiska()
        {
            _DeleteCommand = "delete from mg_stanowiska where kod=@kod";
            _InsertCommand = "insert into mg_stanowiska (id_stanowiska, nazwa, nazwa_skr, id_mag, drukparam, kod) values (@id_stanowiska, @nazwa, @nazwa_skr, @id_mag, @drukparam, @kod)";
            _SelectCommand = "select * from mg_stanowiska";
            // Code only selects the row; id, name, short name, warehouse id and print params are
            // rewritten.
            _UpdateCommand = "update mg_stanowiska set id_stanowiska=@id_stanowiska, nazwa=@nazwa, nazwa_skr=@nazwa_skr, id_mag=@id_mag, drukparam=@drukparam where kod=@kod";
        }

        #endregion Konstruktory

        /// <summary>
        /// Utworzenie struktury kolekcji _Parameters.
        /// </summary>
        protected override bool CreateParametersImpl()
        {
            FbParameter lfParametr = null;

            // pole [ID_STANOWISKA] typu INTEGER
            lfParametr = new FbParameter();
            // Each parameter is input-only and bound by SourceColumn to the like-named column of
            // the row being written.
            lfParametr.DbType = System.Data.DbType.Int32;
            lfParametr.Direction = System.Data.ParameterDirection.Input;
            lfParametr.FbDbType = FbDbType.Integer;
            lfParametr.ParameterName = "@id_stanowiska";
            lfParametr.SourceColumn = "id_stanowiska";
            this._Parameters.Add(lfParametr);

            // pole [NAZWA] typu VARCHAR
            lfParametr = new FbParameter();
            lfParametr.DbType = System.Data.DbType.AnsiString;
            lfParametr.Direction = System.Data.ParameterDirection.Input;
            lfParametr.FbDbType = FbDbType.VarChar;
            lfParametr.ParameterName = "@nazwa";
            lfParametr.SourceColumn = "nazwa";
            this._Parameters.Add(lfParametr);

            // pole [NAZWA_SKR] typu VARCHAR
            lfParametr = new FbParameter();
            lfParametr.DbType = System.Data.DbType.AnsiString;
            lfParametr.Direction = System.Data.ParameterDirection.Input;
            lfParametr.FbDbType = FbDbType.VarChar;
            lfParametr.ParameterName = "@nazwa_skr";
            lfParametr.SourceColumn = "nazwa_skr";
            this._Parameters.Add(lfParametr);

            // pole [ID_MAG] typu SMALLINT
            lfParametr = new FbParameter();
            // The warehouse id goes out as a 16-bit SMALLINT here, narrower than the 32-bit id_mag
            // parameter of the warehouse table.
            lfParametr.DbType = System.Data.DbType.Int16;
            lfParametr.Direction = System.Data.ParameterDirection.Input;
            lfParametr.FbDbType = FbDbType.SmallInt;
            lfParametr.ParameterName = "@id_mag";
            lfParametr.SourceColumn = "id_mag";
            this._Parameters.Add(lfParametr);

            // pole [DRUKPARAM] typu VARCHAR
            lfParametr = new FbParameter();
            lfParametr.DbType = System.Data.DbType.AnsiString;
            lfParametr.Direction = System.Data.ParameterDirection.Input;
            lfParametr.FbDbType = FbDbType.VarChar;
            lfParametr.ParameterName = "@drukparam";
            lfParametr.SourceColumn = "drukparam";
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

        /// <summary>
        /// Names the warehouse table that UpdateTable reads warehouse ids from.
        /// </summary>
        protected override void DictionaryTablesImpl()
        {
            this.cmDictionaryTables.Add("d6ed_mgmagazyny");
        }

        public override bool UpdateTable(DataTable _pfT, DataRow _pfR, Aktualizator.KomunikatDelegate _pfD)
        {
            D6DS.D6ED_MGSTANOWISKADataTable lfTTabela = _pfT as D6DS.D6ED_MGSTANOWISKADataTable;
            S7DS.D6Ed_MgStanowiskaRow lfTRekord = _pfR as S7DS.D6Ed_MgStanowiskaRow;
            if ((lfTRekord != null) && (lfTTabela != null))
            {
                // The warehouse table is reached through the data set the target table belongs to,
                // so both tables must be in the same D6DS.
                D6DS lfTZbior = lfTTabela.DataSet as D6DS;
                if (lfTZbior != null)
                {
                    D6DS.D6ED_MGMAGAZYNYRow lfTRekord1 = lfTZbior.D6ED_MGMAGAZYNY.FindByKOD(lfTRekord.KodMagazynu);

                    // An unknown warehouse code makes the method return false without adding or
                    // changing any workstation.
                    if (lfTRekord1 != null)
                    {
                        // Example: KodMagazynu "M1" is found with ID_MAG 4 and Kod "S1" is absent,
                        // so the row (name, short name, 4, "", "S1") is added. If "S1" is present,
                        // that row is overwritten with the same values.
                        D6DS.D6ED_MGSTANOWISKARow lfTRekord2 = lfTTabela.FindByKOD(lfTRekord.Kod);
                        if (lfTRekord2 == null)
                        {
                            // The (Int16) cast narrows the warehouse id to fit the SMALLINT
                            // column; an id outside -32768..32767 doesn't fit in it.
                            lfTRekord2 = lfTTabela.AddD6ED_MGSTANOWISKARow(
                                lfTRekord.Nazwa,
                                lfTRekord.NazwaSkr,
                                (System.Int16)lfTRekord1.ID_MAG,
                                "",
                                lfTRekord.Kod);
                        }
                        else
                        {
                            // Print params are reset to an empty string on each copy, as for a new
                            // row.
                            lfTRekord2.DRUKPARAM = "";
                            lfTRekord2.ID_MAG = (System.Int16)lfTRekord1.ID_MAG;
                            lfTRekord2.KOD = lfTRekord.Kod;
                            lfTRekord2.NAZWA = lfTRekord.Nazwa;
                            lfTRekord2.NAZWA_SKR = lfTRekord.NazwaSkr;

                        }

                        return true;

                    }

                }

            }

            // Reached on a type mismatch, a table outside a D6DS set, or an unknown warehouse;
            // exceptions aren't caught here.
            return false;
        }

        public override DataTable FindSourceTable(DataSet _pfS)
        {
            try
            {
                // Any set other than S7DS, including null, gives null.
                S7DS lfTZbior = _pfS as S7DS;
                if (lfTZbior != null)
                {
                    return lfTZbior.D6Ed_MgStanowiska;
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

    }

}
