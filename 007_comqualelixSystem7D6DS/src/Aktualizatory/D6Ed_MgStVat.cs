/*
 * Copies VAT rates from S7DS into the D6DS VAT table, matching by code. It also sets up the SQL
 * and parameters for mg_st_vat, where a row holds just a rate and a code. FindSourceTable returns
 * the S7DS table that supplies the rows.
 */
using System;
using FirebirdSql.Data.FirebirdClient;

namespace com.qualelix.System7.D6.DS.Aktualizatory
{
    internal class D6Ed_MgStVat : AktualizatorTabeliAbst
    {

        #region Konstruktory

        public D6Ed_MgStVat()
        {
            _DeleteCommand = "delete from mg_st_vat where kod=@kod";
            _InsertCommand = "insert into mg_st_vat (vat, kod) values (@vat, @kod)";
            _SelectCommand = "select * from mg_st_vat";
            // Only the rate changes on update; the code selects the row and stays fixed.
            _UpdateCommand = "update mg_st_vat set vat=@vat where kod=@kod";
        }

        #endregion Konstruktory


        #region Metody wirtualne

        protected override bool CreateParametersImpl()
        {
            FbParameter lfParametr = null;

            // pole [VAT] typu NUMERIC(36,18)
            lfParametr = new FbParameter();
            // Decimal on both sides keeps the rate exact instead of passing it as a floating-point
            // value.
            lfParametr.DbType = System.Data.DbType.Decimal;
            lfParametr.Direction = System.Data.ParameterDirection.Input;
            lfParametr.FbDbType = FbDbType.Decimal;
            lfParametr.ParameterName = "@vat";
            lfParametr.SourceColumn = "vat";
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
            D6DS.D6ED_MGSTVATDataTable lfTTabela = _pfT as D6DS.D6ED_MGSTVATDataTable;
            S7DS.D6Ed_MgStVatRow lfTRekord = _pfR as S7DS.D6Ed_MgStVatRow;
            // Both casts must succeed; otherwise no row is looked at and false is returned.
            if ((lfTRekord != null) && (lfTTabela != null))
            {
                D6DS lfTZbior = lfTTabela.DataSet as D6DS;
                if (lfTZbior != null)
                {
                    // Example: Kod "A" with Vat 23, absent from the table, adds (23, "A"). A later
                    // copy with Vat 8 sets that same row's VAT to 8.
                    D6DS.D6ED_MGSTVATRow lfTRekord1 = lfTTabela.FindByKOD(lfTRekord.Kod);

                    if (lfTRekord1 == null)
                    {
                        lfTRekord1 = lfTTabela.AddD6ED_MGSTVATRow(lfTRekord.Vat, lfTRekord.Kod);
                    }
                    else
                    {
                        // KOD already equals the source code, since the code was the lookup key.
                        lfTRekord1.KOD = lfTRekord.Kod;
                        lfTRekord1.VAT = lfTRekord.Vat;
                    }

                    return true;
                }

            }

            // Reached on a type mismatch or when the table isn't in a D6DS set; exceptions aren't
            // caught here.
            return false;
        }

        public override System.Data.DataTable FindSourceTable(System.Data.DataSet _pfS)
        {
            try
            {
                // Any set other than S7DS gives null.
                S7DS lfTZbior = _pfS as S7DS;
                if (lfTZbior != null)
                {
                    return lfTZbior.D6Ed_MgStVat;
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
