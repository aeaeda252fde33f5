/*
 * Mirrors the links between goods elements and groups into the D6DS mg_gr_tow table, which holds
 * only pairs of ids. UpdateTable turns the source row's element index and group code into ids by
 * looking them up in the D6DS element and group tables. Those tables must therefore already hold
 * the matching rows, and DictionaryTablesImpl names both of them. FindSourceTable returns the S7DS
 * table the links come from, and the SQL statements address a row by the pair id_grupy, id_elem.
 */
using System;
using System.Data;
using FirebirdSql.Data.FirebirdClient;

namespace com.qualelix.System7.D6.DS.Aktualizatory
{
    internal class D6Ed_MgGrTow : AktualizatorTabeliAbst
    {

        #region Konstruktory

        public D6Ed_MgGrTow()
        {
            // With no other columns, the pair of ids is the whole row, so delete and update both
            // key on the pair.
            _DeleteCommand = "delete from mg_gr_tow where id_grupy=@id_grupy and id_elem=@id_elem";
            _InsertCommand = "insert into mg_gr_tow (id_grupy, id_elem) values (@id_grupy, @id_elem)";
            _SelectCommand = "select * from mg_gr_tow";
            _UpdateCommand = "update mg_gr_tow set id_grupy=@id_grupy, id_elem=@id_elem where id_grupy=@id_grupy and id_elem=@id_elem";
        }

        #endregion Konstruktory


        #region Metody wirtualne

        protected override bool CreateParametersImpl()
        {
            FbParameter lfParametr = null;

            // pole [ID_ELEM] typu INTEGER
            lfParametr = new FbParameter();
            lfParametr.DbType = System.Data.DbType.Int32;
            lfParametr.Direction = System.Data.ParameterDirection.Input;
            lfParametr.FbDbType = FbDbType.Integer;
            lfParametr.ParameterName = "@id_elem";
            lfParametr.SourceColumn = "id_elem";
            this._Parameters.Add(lfParametr);

            // pole [ID_GRUPY] typu INTEGER
            lfParametr = new FbParameter();
            lfParametr.DbType = System.Data.DbType.Int32;
            lfParametr.Direction = System.Data.ParameterDirection.Input;
            lfParametr.FbDbType = FbDbType.Integer;
            lfParametr.ParameterName = "@id_grupy";
            lfParametr.SourceColumn = "id_grupy";
            this._Parameters.Add(lfParametr);

            return true;
        }

        /// <summary>
        /// Registers the lowercase names of the element and group tables that UpdateTable reads ids
        /// from.
        /// </summary>
        protected override void DictionaryTablesImpl()
        {
            this.cmDictionaryTables.Add("d6ed_mgelem");
            this.cmDictionaryTables.Add("d6ed_mggrupy");
        }

        public override bool UpdateTable(DataTable _pfT, DataRow _pfR, Aktualizator.KomunikatDelegate _pfD)
        {
            D6DS.D6ED_MGGRTOWDataTable lfTTabela = _pfT as D6DS.D6ED_MGGRTOWDataTable;
            S7DS.D6Ed_MgGrTowRow lfTRekord = _pfR as S7DS.D6Ed_MgGrTowRow;
            if ((lfTRekord != null) && (lfTTabela != null))
            {
                // The element and group tables are reached through the data set the target table
                // belongs to; a table outside a D6DS set gives false.
                D6DS lfTZbior = lfTTabela.DataSet as D6DS;
                if (lfTZbior != null)
                {
                    D6DS.D6ED_MGELEMRow lfTRekord1;
                    D6DS.D6ED_MGGRUPYRow lfTRekord2;
                    // Example: Indeks "A1" resolves to ID_ELEM 5 and KodGrupy "G" to ID_GRUPY 2.
                    // The method then looks up the pair (2, 5) and adds it if absent.
                    lfTRekord1 = lfTZbior.D6ED_MGELEM.FindByINDEKS(lfTRekord.Indeks);
                    lfTRekord2 = lfTZbior.D6ED_MGGRUPY.FindByKOD(lfTRekord.KodGrupy);
                    // If either lookup misses, the link is skipped and false is returned, so this
                    // method never adds a link to an element or group absent from D6DS.
                    if ((lfTRekord1 != null) && (lfTRekord2 != null))
                    {
                        D6DS.D6ED_MGGRTOWRow lfTRekord3 = lfTTabela.FindByID_GRUPYID_ELEM(
                            lfTRekord2.ID_GRUPY, lfTRekord1.ID_ELEM);

                        if (lfTRekord3 == null)
                        {
                            lfTRekord3 = lfTTabela.AddD6ED_MGGRTOWRow(lfTRekord2.ID_GRUPY, lfTRekord1.ID_ELEM);
                        }
                        else
                        {
                            // The found row already holds these ids, so both assignments leave it
                            // as it was.
                            lfTRekord3.ID_ELEM = lfTRekord1.ID_ELEM;
                            lfTRekord3.ID_GRUPY = lfTRekord2.ID_GRUPY;
                        }

                        return true;

                    }
                }

            }

            // Unlike FindSourceTable there is no try/catch here, so exceptions from the lookups
            // reach the caller.
            return false;
        }

        public override DataTable FindSourceTable(DataSet _pfS)
        {
            try
            {
                S7DS lfTZbior = _pfS as S7DS;
                if (lfTZbior != null)
                {
                    return lfTZbior.D6Ed_MgGrTow;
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
