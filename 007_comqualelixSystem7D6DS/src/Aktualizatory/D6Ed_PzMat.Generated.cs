/*
 * Supplies the Firebird SQL text and the eleven typed input parameters used to store rows of
 * pz_mat, a material table addressed by kod alone. Each parameter's SourceColumn names the row
 * column of the same name, and its ParameterName must match an @name in the commands set by the
 * constructor. No type codes are involved here, unlike the pz_konst and pz_marg storage, so delete
 * and update need only the single kod parameter to find a row.
 */
using System;
using System.Data;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;

namespace com.qualelix.System7.D6.DS.Aktualizatory
{
    partial class D6Ed_PzMat : AktualizatorTabeliAbst
    {
        public D6Ed_PzMat()
        : base()
        {
            // kod is the only match column, so one delete removes every pz_mat row carrying that
            // code.
            base._DeleteCommand = "delete from pz_mat where kod=@kod";
            base._InsertCommand = "insert into pz_mat (id_materialu, nazwa_materialu, nazwa_koloru, rgb, transparent, odbicie, tekstura, specjalny, symbol, nazwa_skr, kod) values (@id_materialu, @nazwa_materialu, @nazwa_koloru, @rgb, @transparent, @odbicie, @tekstura, @specjalny, @symbol, @nazwa_skr, @kod)";
            base._SelectCommand = "select * from pz_mat";
            // All columns except kod are in the set list. kod appears only in the where clause, so
            // an update cannot change a material's code.
            base._UpdateCommand = "update pz_mat set id_materialu=@id_materialu, nazwa_materialu=@nazwa_materialu, nazwa_koloru=@nazwa_koloru, rgb=@rgb, transparent=@transparent, odbicie=@odbicie, tekstura=@tekstura, specjalny=@specjalny, symbol=@symbol, nazwa_skr=@nazwa_skr where kod=@kod";
        }

        protected override bool CreateParametersImpl()
        {
            FbParameter pm = null;

            pm = new FbParameter();
            pm.DbType = DbType.Int32; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.Integer; pm.ParameterName = "@id_materialu"; pm.SourceColumn = "id_materialu";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            pm.DbType = DbType.AnsiString; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.VarChar; pm.ParameterName = "@nazwa_materialu"; pm.SourceColumn = "nazwa_materialu";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            pm.DbType = DbType.AnsiString; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.VarChar; pm.ParameterName = "@nazwa_koloru"; pm.SourceColumn = "nazwa_koloru";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            // rgb travels as one Int32, so a colour value must fit in 32 bits.
            pm.DbType = DbType.Int32; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.Integer; pm.ParameterName = "@rgb"; pm.SourceColumn = "rgb";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            pm.DbType = DbType.Int32; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.Integer; pm.ParameterName = "@transparent"; pm.SourceColumn = "transparent";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            pm.DbType = DbType.Int32; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.Integer; pm.ParameterName = "@odbicie"; pm.SourceColumn = "odbicie";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            // tekstura goes as Binary and takes the byte array that UpdateTable reads from the
            // source Tekstura column.
            pm.DbType = DbType.Binary; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.Binary; pm.ParameterName = "@tekstura"; pm.SourceColumn = "tekstura";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            // specjalny is a SmallInt; UpdateTable stores the source boolean as 1 for true and 0
            // for false.
            pm.DbType = DbType.Int16; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.SmallInt; pm.ParameterName = "@specjalny"; pm.SourceColumn = "specjalny";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            pm.DbType = DbType.AnsiString; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.VarChar; pm.ParameterName = "@symbol"; pm.SourceColumn = "symbol";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            pm.DbType = DbType.AnsiString; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.VarChar; pm.ParameterName = "@nazwa_skr"; pm.SourceColumn = "nazwa_skr";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            pm.DbType = DbType.AnsiString; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.VarChar; pm.ParameterName = "@kod"; pm.SourceColumn = "kod";
            base._Parameters.Add(pm);
            return true;
        }
    }
}
