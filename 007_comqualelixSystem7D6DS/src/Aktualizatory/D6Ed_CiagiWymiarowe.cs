/*
 * Copies rows of the S7DS D6Ed_CiagiWymiarowe table into the D6DS D6ED_CiagiWymiarowe table and
 * builds the commands that write the Firebird table CiagiWymiarowe. The four parameters feed the
 * insert, and the update keyed on Uid; delete uses Uid alone. UpdateTable handles one source row
 * per call: it finds the target row by name, then adds it or overwrites its fields.
 * FindSourceTable returns the matching S7DS table, or null for any other dataset.
 */
using System;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;
using System.Data;

namespace com.qualelix.System7.D6.DS.Aktualizatory
{
    class D6Ed_CiagiWymiarowe : AktualizatorTabeliAbst
    {
        public D6Ed_CiagiWymiarowe()
            : base()
        {
            _DeleteCommand = "delete from CiagiWymiarowe where Uid=@Uid";
            _InsertCommand = @"
            insert into CiagiWymiarowe 
            (Uid, Nazwa, Wymiar, Mnemonik) 
            values 
            (@Uid, @Nazwa, @Wymiar, @Mnemonik)
         ";
            _SelectCommand = "select * from CiagiWymiarowe";
            _UpdateCommand = "update CiagiWymiarowe set Nazwa=@Nazwa, Wymiar=@Wymiar, Mnemonik=@Mnemonik where Uid=@Uid";
        }

        /// <summary>
        /// Builds the Uid integer, Nazwa and Mnemonik varchar, and Wymiar numeric parameters; the
        /// select text uses none of them.
        /// </summary>
        protected override bool CreateParametersImpl()
        {
            FbParameter loP = null;
            loP = new FbParameter();
            loP.DbType = DbType.Int32;
            loP.Direction = ParameterDirection.Input;
            loP.FbDbType = FbDbType.Integer;
            loP.ParameterName = "@Uid";
            loP.SourceColumn = "Uid";
            _Parameters.Add(loP);
            loP = new FbParameter();
            loP.DbType = DbType.AnsiString;
            loP.Direction = ParameterDirection.Input;
            loP.FbDbType = FbDbType.VarChar;
            loP.ParameterName = "@Nazwa";
            loP.SourceColumn = "Nazwa";
            _Parameters.Add(loP);
            loP = new FbParameter();
            loP.DbType = DbType.Decimal;
            loP.Direction = ParameterDirection.Input;
            loP.FbDbType = FbDbType.Numeric;
            loP.ParameterName = "@Wymiar";
            loP.SourceColumn = "Wymiar";
            _Parameters.Add(loP);
            loP = new FbParameter();
            loP.DbType = DbType.AnsiString;
            loP.Direction = ParameterDirection.Input;
            loP.FbDbType = FbDbType.VarChar;
            loP.ParameterName = "@Mnemonik";
            loP.SourceColumn = "Mnemonik";
            _Parameters.Add(loP);
            return true;
        }
        /// <summary>
        /// Has no try/catch: wrongly typed arguments return false, but any other exception reaches
        /// the caller.
        /// </summary>
        public override bool UpdateTable(System.Data.DataTable _pfT, System.Data.DataRow _pfR, Aktualizator.KomunikatDelegate _pfD)
        {
            D6DS.D6ED_CiagiWymiaroweDataTable ltT = _pfT as D6DS.D6ED_CiagiWymiaroweDataTable;
            S7DS.D6Ed_CiagiWymiaroweRow lsg = _pfR as S7DS.D6Ed_CiagiWymiaroweRow;
            if ((lsg == null) || (ltT == null)) { return false; }

            // Matching is by Nazwa, not Uid, so a renamed source row is treated as new. For
            // example, after "A" becomes "B", FindByNAZWA("B") finds nothing and a new row is
            // added, while the row for "A" stays.
            D6DS.D6ED_CiagiWymiaroweRow l = ltT.FindByNAZWA(lsg.Nazwa);
            if (l == null)
            {
                // Uid is converted with an explicit int cast to fit the target's integer key.
                l = ltT.AddD6ED_CiagiWymiaroweRow((int)(lsg.Uid), lsg.Nazwa, lsg.Wymiar, lsg.Mnemonik);
            }
            else
            {
                // Fields are assigned even when unchanged.
                l.MNEMONIK = lsg.Mnemonik;
                l.NAZWA = lsg.Nazwa;
                // UID is the key used by the update and delete commands, so it is only set on a
                // row that has not yet been stored.
                if (l.RowState == DataRowState.Added) { l.UID = (int)(lsg.Uid); }
                l.WYMIAR = lsg.Wymiar;
            }
            return true;
        }
        public override System.Data.DataTable FindSourceTable(System.Data.DataSet _pfS)
        {
            try
            {
                S7DS lT = _pfS as S7DS;
                if (lT == null) { return null; }
                // Non-S7DS datasets give null, as does any exception.
                return lT.D6Ed_CiagiWymiarowe;
            }
            catch (System.Exception)
            {
                return null;
            }
        }
    }
}
