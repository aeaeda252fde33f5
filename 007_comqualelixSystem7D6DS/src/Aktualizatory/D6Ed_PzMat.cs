/*
 * Copies one D6Ed_PzMat row of S7DS into D6ED_PZMAT of D6DS, keyed by Kod alone. It adds the row
 * when the code is new and overwrites its columns otherwise. No dictionary lookup is needed
 * because no type codes are involved.
 */
using System;
using System.Data;

namespace com.qualelix.System7.D6.DS.Aktualizatory
{
    partial class D6Ed_PzMat
    {
        public override Boolean UpdateTable(System.Data.DataTable _pfT, DataRow _pfR, Aktualizator.KomunikatDelegate _pfD)
        {
            D6DS.D6ED_PZMATDataTable tMat;
            S7DS.D6Ed_PzMatRow rPzMat;
            D6DS.D6ED_PZMATRow rMat;

            Byte[] bTeksturySrc;

            tMat = _pfT as D6DS.D6ED_PZMATDataTable;
            rPzMat = _pfR as S7DS.D6Ed_PzMatRow;
            if (rPzMat == null || tMat == null) return false;

            rMat = tMat.FindByKOD(rPzMat.Kod);

            bTeksturySrc = null;
            // A null Tekstura is passed on as a null array instead of being cast, because reading
            // a typed property on a null column throws.
            if (!rPzMat.IsTeksturaNull()) { bTeksturySrc = (Byte[])rPzMat.Tekstura; }

            if (rMat == null)
            {
                // dodawanie
                rMat = tMat.AddD6ED_PZMATRow
                        (rPzMat.NazwaMaterialu, rPzMat.NazwaKoloru, rPzMat.RGB, rPzMat.Transparent, 0, bTeksturySrc, 
                         rPzMat.Specjalny ? (short)1 : (short)0, rPzMat.Symbol, rPzMat.NazwaSkrocona, rPzMat.Kod);
            }
            else
            {
                // edycja
                rMat.KOD = rPzMat.Kod;
                rMat.NAZWA_KOLORU = rPzMat.NazwaKoloru;
                rMat.NAZWA_MATERIALU = rPzMat.NazwaMaterialu;
                rMat.NAZWA_SKR = rPzMat.NazwaSkrocona;
                // ODBICIE is set to 0 on edit, just as the add path passes 0 in its place,
                // whatever the source row holds.
                rMat.ODBICIE = 0;
                rMat.RGB = rPzMat.RGB;
                // The boolean Specjalny becomes 1 or 0 to fit the SmallInt column.
                rMat.SPECJALNY = rPzMat.Specjalny ? (short)1 : (short)0;
                rMat.SYMBOL = rPzMat.Symbol;
                rMat.TEKSTURA = bTeksturySrc;
                rMat.TRANSPARENT = rPzMat.Transparent;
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
                return ds.D6Ed_PzMat;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
