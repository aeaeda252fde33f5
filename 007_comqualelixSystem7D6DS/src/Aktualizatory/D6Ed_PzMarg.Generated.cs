using System;
using System.Data;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;

namespace com.qualelix.System7.D6.DS.Aktualizatory
{
    partial class D6Ed_PzMarg : AktualizatorTabeliAbst
    {
        /// <summary>
        /// Storage commands for pz_marg; delete and update match on kod_typu and numer, so one call
        /// reaches only the margin row with that numer.
        /// </summary>
        public D6Ed_PzMarg()
        : base()
        {
            base._DeleteCommand = "delete from pz_marg where kod_typu=@kod_typu and numer=@numer ";
            base._InsertCommand = "insert into pz_marg (id_typu, numer, strona, strona_sasiednia, margines, kod_typu) values (@id_typu, @numer, @strona, @strona_sasiednia, @margines, @kod_typu)";
            base._SelectCommand = "select * from pz_marg";
            // numer is in the set list and the where clause, so an update writes the values of
            // one row only into the row with the same kod_typu and numer.
            base._UpdateCommand = "update pz_marg set id_typu=@id_typu, numer=@numer, strona=@strona, strona_sasiednia=@strona_sasiednia, margines=@margines where kod_typu=@kod_typu and numer=@numer";
        }

        /// <summary>
        /// Parameters used by the pz_marg commands; strona and strona_sasiednia are VarChar,
        /// margines is Integer.
        /// </summary>
        protected override bool CreateParametersImpl()
        {
            FbParameter pm = null;

            pm = new FbParameter();
            pm.DbType = DbType.Int32; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.Integer; pm.ParameterName = "@id_typu"; pm.SourceColumn = "id_typu";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            pm.DbType = DbType.Int32; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.Integer; pm.ParameterName = "@numer"; pm.SourceColumn = "numer";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            pm.DbType = DbType.AnsiString; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.VarChar; pm.ParameterName = "@strona"; pm.SourceColumn = "strona";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            pm.DbType = DbType.AnsiString; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.VarChar; pm.ParameterName = "@strona_sasiednia"; pm.SourceColumn = "strona_sasiednia";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            pm.DbType = DbType.Int32; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.Integer; pm.ParameterName = "@margines"; pm.SourceColumn = "margines";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            pm.DbType = DbType.AnsiString; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.VarChar; pm.ParameterName = "@kod_typu"; pm.SourceColumn = "kod_typu";
            base._Parameters.Add(pm);
            return true;
        }
    }
}
