/*
 * Copies goods groups from S7DS into the D6DS group table, matching by code. It turns each group's
 * parent code into the parent's id and name. The parent is looked up in the same target table, so
 * a parent is linked only if its row was copied earlier; UpdateTable itself imposes no order on
 * the rows. FindSourceTable returns the S7DS group table. The constructor and CreateParametersImpl
 * set up the SQL and parameters for mg_grupy, keyed by code.
 */
using System;
using FirebirdSql.Data.FirebirdClient;

namespace com.qualelix.System7.D6.DS.Aktualizatory
{
    internal class D6ED_MgGrupy : AktualizatorTabeliAbst
    {

        #region Konstruktory

        public D6ED_MgGrupy()
        {
            _DeleteCommand = "delete from mg_grupy where kod=@kod";
            _InsertCommand = "insert into mg_grupy (id_grupy, nazwa, nad_grupa, nad_nazwa, kod, grupasystemowa) values(@id_grupy, @nazwa, @nad_grupa, @nad_nazwa, @kod, @grupasystemowa)";
            _SelectCommand = "select * from mg_grupy";
            // Code appears only in the WHERE clause; id, name, parent id, parent name and the
            // system-group flag are rewritten.
            _UpdateCommand = "update mg_grupy set id_grupy=@id_grupy, nazwa=@nazwa, nad_grupa=@nad_grupa, nad_nazwa=@nad_nazwa, grupasystemowa=@grupasystemowa where kod=@kod";
        }

        #endregion Konstruktory


        #region Metody wirtualne

        /// <summary>
        /// Adds six input parameters, one for each column in the insert; the update uses the same
        /// set.
        /// </summary>
        protected override bool CreateParametersImpl()
        {
            FbParameter lfParametr = null;
            // pole [ID_GRUPY] typu INTEGER
            lfParametr = new FbParameter();
            lfParametr.DbType = System.Data.DbType.Int32;
            lfParametr.Direction = System.Data.ParameterDirection.Input;
            lfParametr.FbDbType = FbDbType.Integer;
            lfParametr.ParameterName = "@id_grupy";
            lfParametr.SourceColumn = "id_grupy";
            this._Parameters.Add(lfParametr);

            // pole [NAZWA] typu VARCHAR
            lfParametr = new FbParameter();
            lfParametr.DbType = System.Data.DbType.AnsiString;
            lfParametr.Direction = System.Data.ParameterDirection.Input;
            lfParametr.FbDbType = FbDbType.VarChar;
            lfParametr.ParameterName = "@nazwa";
            lfParametr.SourceColumn = "nazwa";
            this._Parameters.Add(lfParametr);

            // pole [NAD_GRUPA] typu INTEGER
            lfParametr = new FbParameter();
            // Parent id and parent name can reach the database as null, which UpdateTable sets
            // when no parent row is found.
            lfParametr.DbType = System.Data.DbType.Int32;
            lfParametr.Direction = System.Data.ParameterDirection.Input;
            lfParametr.FbDbType = FbDbType.Integer;
            lfParametr.ParameterName = "@nad_grupa";
            lfParametr.SourceColumn = "nad_grupa";
            this._Parameters.Add(lfParametr);

            // pole [NAD_NAZWA] typu VARCHAR
            lfParametr = new FbParameter();
            lfParametr.DbType = System.Data.DbType.AnsiString;
            lfParametr.Direction = System.Data.ParameterDirection.Input;
            lfParametr.FbDbType = FbDbType.VarChar;
            lfParametr.ParameterName = "@nad_nazwa";
            lfParametr.SourceColumn = "nad_nazwa";
            this._Parameters.Add(lfParametr);

            // pole [KOD] typu VARCHAR
            lfParametr = new FbParameter();
            lfParametr.DbType = System.Data.DbType.AnsiString;
            lfParametr.Direction = System.Data.ParameterDirection.Input;
            lfParametr.FbDbType = FbDbType.VarChar;
            lfParametr.ParameterName = "@kod";
            lfParametr.SourceColumn = "kod";
            this._Parameters.Add(lfParametr);
            
            // pole [GRUPASYSTEMOWA] typu INTEGER
            lfParametr = new FbParameter();
            lfParametr.DbType = System.Data.DbType.Int32;
            lfParametr.Direction = System.Data.ParameterDirection.Input;
            lfParametr.FbDbType = FbDbType.Integer;
            lfParametr.ParameterName = "@grupasystemowa";
            lfParametr.SourceColumn = "grupasystemowa";
            this._Parameters.Add(lfParametr);

            return true;
        }

        public override bool UpdateTable(System.Data.DataTable _pfT, System.Data.DataRow _pfR, Aktualizator.KomunikatDelegate _pfD)
        {
            D6DS.D6ED_MGGRUPYDataTable lfTTabela = _pfT as D6DS.D6ED_MGGRUPYDataTable;
            S7DS.D6Ed_MgGrupyRow lfTRekord = _pfR as S7DS.D6Ed_MgGrupyRow;

            if ((lfTRekord != null) && (lfTTabela != null))
            {
                // Both lookups run before any row is added. A source row whose parent code equals
                // its own code therefore finds itself only if that row was already in the table.
                D6DS.D6ED_MGGRUPYRow lfTRekord1 = lfTTabela.FindByKOD(lfTRekord.Kod);

                D6DS.D6ED_MGGRUPYRow lfTRekord2 = null;
                // A null parent code leaves the parent unresolved, which later clears both parent
                // columns.
                if (!lfTRekord.IsKodNadgrupyNull()) lfTRekord2 = lfTTabela.FindByKOD(lfTRekord.KodNadgrupy);

                if (lfTRekord1 == null)
                {
                    // Zero and an empty name are placeholders; the parent step below always
                    // replaces them, either with the parent's values or with null.
                    lfTRekord1 = lfTTabela.AddD6ED_MGGRUPYRow(lfTRekord.Nazwa, (short)0, "", lfTRekord.Kod, lfTRekord.GrupaSystemowa);
                }
                else
                {
                    lfTRekord1.KOD = lfTRekord.Kod;
                    lfTRekord1.NAZWA = lfTRekord.Nazwa;
                    // These are the same placeholders as for a new row, so both branches reach the
                    // parent step in the same state.
                    lfTRekord1.NAD_GRUPA = 0;
                    lfTRekord1.NAD_NAZWA = "";
                    lfTRekord1.GRUPASYSTEMOWA = lfTRekord.GrupaSystemowa;
                }

                // A parent code that matches no row yet is treated like having no parent: both
                // parent columns become null.
                if (lfTRekord2 == null)
                {
                    lfTRekord1.SetNAD_GRUPANull();
                    lfTRekord1.SetNAD_NAZWANull();
                }
                else
                {
                    // Example: KodNadgrupy "A" is found with ID_GRUPY 3 and NAZWA "Food", which
                    // gives NAD_GRUPA 3 and NAD_NAZWA "Food".
                    lfTRekord1.NAD_GRUPA = lfTRekord2.ID_GRUPY;
                    lfTRekord1.NAD_NAZWA = lfTRekord2.NAZWA;
                }

                return true;
            }

            // A mismatched table or row type gives false; exceptions aren't caught in this method.
            return false;
        }

        public override System.Data.DataTable FindSourceTable(System.Data.DataSet _pfS)
        {
            try
            {
                S7DS lfTZbior = _pfS as S7DS;
                if (lfTZbior != null)
                {
                    return lfTZbior.D6Ed_MgGrupy;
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
