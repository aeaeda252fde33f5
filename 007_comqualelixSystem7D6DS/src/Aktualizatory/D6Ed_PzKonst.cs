/*
 * Copies one D6Ed_PzKonstr row of S7DS into D6ED_PZKONST of D6DS, adding the row when its key is
 * new and editing it otherwise. The three type codes of the source row are resolved to ID_TYPU
 * values through D6ED_PZTYPY, which is why d6ed_pztypy is registered as a dictionary table.
 * FindSourceTable names the S7DS table the rows come from.
 */
using System;

namespace com.qualelix.System7.D6.DS.Aktualizatory
{
    partial class D6Ed_PzKonst
    {
        protected override void DictionaryTablesImpl()
        {
            cmDictionaryTables.Add("d6ed_pztypy");
        }
        public override Boolean UpdateTable(System.Data.DataTable _pfT, System.Data.DataRow _pfR, Aktualizator.KomunikatDelegate _pfD)
        {
            D6DS.D6ED_PZKONSTDataTable tSrodek;
            S7DS.D6Ed_PzKonstrRow rD;
            D6DS.D6ED_PZKONSTRow rSrodek;

            D6DS dsSrodek;

            D6DS.D6ED_PZTYPYRow rTypObcy;
            D6DS.D6ED_PZTYPYRow rPrzekladka;
            D6DS.D6ED_PZTYPYRow rMaterial;

            tSrodek = _pfT as D6DS.D6ED_PZKONSTDataTable;
            rD = _pfR as S7DS.D6Ed_PzKonstrRow;
            if (rD == null || tSrodek == null) return false;
            dsSrodek = tSrodek.DataSet as D6DS;
            if (dsSrodek == null) return false;

            // The key order is level, construction code, material code, type code, and the source
            // fields must be passed in that same order.
            rSrodek = tSrodek.FindByPOZIOMKOD_TYPU_KONSTRKOD_TYPU_MOCKOD_TYPU(rD.Poziom, rD.KodTypuKonstr, rD.KodTypuMoc, rD.KodTypu);

            rTypObcy = dsSrodek.D6ED_PZTYPY.FindByKOD(rD.KodTypu);
            rPrzekladka = dsSrodek.D6ED_PZTYPY.FindByKOD(rD.KodTypuKonstr);
            rMaterial = dsSrodek.D6ED_PZTYPY.FindByKOD(rD.KodTypuMoc);

            // A code missing from D6ED_PZTYPY makes the call return false before any row is added
            // or changed.
            if (rTypObcy == null || rPrzekladka == null || rMaterial == null) return false;

            if (rSrodek == null)
            {
                // dodawanie
                rSrodek = tSrodek.AddD6ED_PZKONSTRow(0, rTypObcy.ID_TYPU, rMaterial.ID_TYPU, rPrzekladka.ID_TYPU, rD.Poziom, rD.KodTypu, rD.KodTypuMoc, rD.KodTypuKonstr);
            }
            else
            {
                // edycja
                rSrodek.ID_BIBLIOTEKI = 0;
                // The codes are not reassigned because the row was found by them; only the ids and
                // the level are refreshed.
                rSrodek.ID_TYPU = rTypObcy.ID_TYPU;
                rSrodek.ID_TYPU_KONSTR = rPrzekladka.ID_TYPU;
                rSrodek.ID_TYPU_MOC = rMaterial.ID_TYPU;
                rSrodek.POZIOM = rD.Poziom;
            }

            return true;
        }
        public override System.Data.DataTable FindSourceTable(System.Data.DataSet _pfS)
        {
            try
            {
                S7DS ds;
                ds = _pfS as S7DS;
                if (ds == null) { return null; }
                return ds.D6Ed_PzKonstr;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
