/*
 * Copies one D6Ed_PzMarg row of S7DS into D6ED_PZMARG of D6DS, matched by Numer and KodTypu, after
 * resolving KodTypu to ID_TYPU through D6ED_PZTYPY; an unknown code returns false with no change.
 */
using System;

namespace com.qualelix.System7.D6.DS.Aktualizatory
{
    partial class D6Ed_PzMarg
    {
        protected override void DictionaryTablesImpl()
        {
            cmDictionaryTables.Add("d6ed_pztypy");
        }
        public override Boolean UpdateTable(System.Data.DataTable _pfT, System.Data.DataRow _pfR, Aktualizator.KomunikatDelegate _pfD)
        {
            D6DS.D6ED_PZMARGDataTable tSrodek;
            S7DS.D6Ed_PzMargRow rD;
            D6DS.D6ED_PZMARGRow rSrodek;

            D6DS dsSrodek;

            D6DS.D6ED_PZTYPYRow rTypObcy;

            tSrodek = _pfT as D6DS.D6ED_PZMARGDataTable;
            rD = _pfR as S7DS.D6Ed_PzMargRow;
            if (rD == null || tSrodek == null) return false;
            dsSrodek = tSrodek.DataSet as D6DS;
            if (dsSrodek == null) return false;

            rSrodek = tSrodek.FindByNUMERKOD_TYPU(rD.Numer, rD.KodTypu);

            rTypObcy = dsSrodek.D6ED_PZTYPY.FindByKOD(rD.KodTypu);

            if (rTypObcy == null) return false;

            if (rSrodek == null)
            {
                // dodawanie
                rSrodek = tSrodek.AddD6ED_PZMARGRow(rTypObcy.ID_TYPU, rD.Numer, "", "", 0, rD.KodTypu);
            }
            else
            {
                // edycja
                rSrodek.ID_TYPU = rTypObcy.ID_TYPU;
                // Both paths first set MARGINES to 0 and the two sides to empty strings. The three
                // lines below then overwrite them, so these defaults never survive into the stored
                // row.
                rSrodek.KOD_TYPU = rD.KodTypu;
                rSrodek.MARGINES = 0;
                rSrodek.NUMER = rD.Numer;
                rSrodek.STRONA = "";
                rSrodek.STRONA_SASIEDNIA = "";
            }

            // A null in the source gives DBNull in the target, not 0 or an empty string. For
            // example, a source row with Margines null and Strona set to a value stores MARGINES
            // as null and STRONA as that value.
            if (rD.IsMarginesNull()) { rSrodek.SetMARGINESNull(); } else { rSrodek.MARGINES = rD.Margines; }
            if (rD.IsStrona_SasiedniaNull()) { rSrodek.SetSTRONA_SASIEDNIANull(); } else { rSrodek.STRONA_SASIEDNIA = rD.Strona_Sasiednia; }
            if (rD.IsStronaNull()) { rSrodek.SetSTRONANull(); } else { rSrodek.STRONA = rD.Strona; }

            return true;
        }
        /// <summary>
        /// Returns null both for a DataSet that is not S7DS and for any exception thrown while
        /// reading the table.
        /// </summary>
        public override System.Data.DataTable FindSourceTable(System.Data.DataSet _pfS)
        {
            try
            {
                S7DS ds;
                ds = _pfS as S7DS;
                if (ds == null) { return null; }
                return ds.D6Ed_PzMarg;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
