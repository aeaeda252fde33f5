/*
 * Fills the single-column ZM_FORMATKI table with the element IDs of every group that the source
 * dataset flags with formatkiwzamowieniu. UpdateTable reads the flagged groups from the S7DS
 * dataset of the passed row. It matches each group by KOD in the D6DS group table, collects that
 * group's element rows by ID_GRUPY, and adds any element ID not yet in the target table. Both D6DS
 * tables it reads are named in DictionaryTables.
 */
using System;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;
using System.Data;

namespace com.qualelix.System7.D6.DS.Aktualizatory
{
    class D6ED_ZmFormatki :AktualizatorTabeliAbst
    {
        public D6ED_ZmFormatki()
            : base()
        {
            _DeleteCommand = "delete from ZM_FORMATKI where idelem=@idelem";
            _InsertCommand = "insert into ZM_FORMATKI (idelem) values (@idelem) ";
            _SelectCommand = "select * from ZM_FORMATKI";
            _UpdateCommand = "update ZM_FORMATKI set idelem=@idelem where idelem=@idelem";
        }

        protected override bool CreateParametersImpl()
        {
            FbParameter loP = null;
            loP = new FbParameter();
            loP.DbType = DbType.Int32;
            loP.Direction = ParameterDirection.Input;
            loP.FbDbType = FbDbType.Integer;
            loP.ParameterName = "@idelem";
            loP.SourceColumn = "idelem";
            _Parameters.Add(loP);
            return true;
        }

        protected override void DictionaryTablesImpl()
        {
            cmDictionaryTables.Add("d6ed_mggrupy");
            cmDictionaryTables.Add("d6ed_mggrtow");
        }

        public override bool UpdateTable(System.Data.DataTable _pfT, System.Data.DataRow _pfR, Aktualizator.KomunikatDelegate _pfD)
        {
            try
            {
                // Two datasets are involved: the target D6DS comes from _pfT and the source S7DS
                // from _pfR. A null or differently typed argument throws, and the catch then
                // returns false.
                D6DS.D6ED_ZMFORMATKIDataTable ltT = _pfT as D6DS.D6ED_ZMFORMATKIDataTable;
                D6DS laDs = ltT.DataSet as D6DS;
                if (laDs == null) { return false; }
                DataRow[] laGrupyForFormatki = (_pfR.Table.DataSet as S7DS).D6Ed_MgGrupy.Select("formatkiwzamowieniu = true");
                foreach (DataRow laRo in laGrupyForFormatki)
                {
                    S7DS.D6Ed_MgGrupyRow lg = (S7DS.D6Ed_MgGrupyRow)laRo;
                    // Groups are matched by KOD across the datasets; for example, a target group
                    // with ID_GRUPY 7 gives the filter "id_grupy = 7".
                    D6DS.D6ED_MGGRUPYRow laG = laDs.D6ED_MGGRUPY.FindByKOD(lg.Kod);
                    DataRow[] laElFormatki = laDs.D6ED_MGGRTOW.Select(string.Format("id_grupy = {0}", laG.ID_GRUPY));
                    foreach (DataRow laRe in laElFormatki)
                    {
                        D6DS.D6ED_MGGRTOWRow lre = (D6DS.D6ED_MGGRTOWRow)laRe;
                        D6DS.D6ED_ZMFORMATKIRow l = ltT.FindByIDELEM(lre.ID_ELEM);
                        // Looking up by the same ID keeps each element ID in the table at most
                        // once. Rows whose elements are no longer in a flagged group are left in
                        // place.
                        if (l == null)
                        {
                            l = ltT.AddD6ED_ZMFORMATKIRow(lre.ID_ELEM);
                        }
                        else
                        {
                            l.IDELEM = lre.ID_ELEM;
                        }
                    }
                }
                return true;
            }
            catch (System.Exception)
            {
                // Any exception returns false, including a flagged group whose KOD has no match in
                // D6ED_MGGRUPY. Rows added before the exception stay in the table.
                return false;
            }
        }
        /// <summary>
        /// Returns the S7DS D6Ed_UstawieniaBazyDanych table, or null for any other dataset type.
        /// </summary>
        public override System.Data.DataTable FindSourceTable(System.Data.DataSet _pfS)
        {
            try
            {
                S7DS lT = _pfS as S7DS;
                if (lT == null) { return null; }
                return lT.D6Ed_UstawieniaBazyDanych;
            }
            catch (System.Exception)
            {
                return null;
            }
        }
    }
}
