/*
 * Supplies the Firebird SQL text and the typed parameter list used to store rows of pz_konst. The
 * constructor fills the four command strings, and CreateParametersImpl builds one shared list of
 * eight named input parameters. Each parameter is tied by SourceColumn to the row column of the
 * same name, so every @name used in a command must match a ParameterName set here. A pz_konst row
 * is addressed by three type codes plus poziom, while the id_ columns carry the numeric ids that
 * UpdateTable in the other part of this class fills in.
 */
using System;
using System.Data;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;

namespace com.qualelix.System7.D6.DS.Aktualizatory
{
    partial class D6Ed_PzKonst : AktualizatorTabeliAbst
    {
        /// <summary>
        /// Storage commands for pz_konst; delete and update match a row by the three type codes and
        /// poziom, so one call reaches only the row at that level.
        /// </summary>
        public D6Ed_PzKonst()
        : base()
        {
            // Delete binds only the three codes and poziom from the shared parameter list.
            base._DeleteCommand = "delete from pz_konst where kod_typu=@kod_typu and kod_typu_moc=@kod_typu_moc and kod_typu_konstr=@kod_typu_konstr and poziom=@poziom";
            base._InsertCommand = "insert into pz_konst (id_biblioteki, id_typu, id_typu_moc, id_typu_konst, poziom, kod_typu, kod_typu_moc, kod_typu_konstr) values (@id_biblioteki, @id_typu, @id_typu_moc, @id_typu_konstr, @poziom, @kod_typu, @kod_typu_moc, @kod_typu_konstr)";
            base._SelectCommand = "select * from pz_konst";
            // The three codes appear only in the where clause, so an update rewrites the ids of a
            // row but never its codes.
            base._UpdateCommand = "update pz_konst set id_biblioteki=@id_biblioteki, id_typu=@id_typu, id_typu_moc=@id_typu_moc, id_typu_konst=@id_typu_konstr, poziom=@poziom where kod_typu=@kod_typu and kod_typu_moc=@kod_typu_moc and kod_typu_konstr=@kod_typu_konstr and poziom=@poziom";
        }

        /// <summary>
        /// Always returns true after appending eight parameters: five Int32 ids and levels, then
        /// three VarChar codes.
        /// </summary>
        protected override bool CreateParametersImpl()
        {
            FbParameter pm = null;

            pm = new FbParameter();
            pm.DbType = DbType.Int32; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.Integer; pm.ParameterName = "@id_biblioteki"; pm.SourceColumn = "id_biblioteki";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            pm.DbType = DbType.Int32; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.Integer; pm.ParameterName = "@id_typu"; pm.SourceColumn = "id_typu";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            pm.DbType = DbType.Int32; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.Integer; pm.ParameterName = "@id_typu_moc"; pm.SourceColumn = "id_typu_moc";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            pm.DbType = DbType.Int32; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.Integer; pm.ParameterName = "@id_typu_konstr"; pm.SourceColumn = "id_typu_konstr";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            pm.DbType = DbType.Int32; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.Integer; pm.ParameterName = "@poziom"; pm.SourceColumn = "poziom";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            // The codes go as AnsiString/VarChar, the same string Kod values that UpdateTable uses
            // as lookup keys.
            pm.DbType = DbType.AnsiString; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.VarChar; pm.ParameterName = "@kod_typu"; pm.SourceColumn = "kod_typu";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            pm.DbType = DbType.AnsiString; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.VarChar; pm.ParameterName = "@kod_typu_moc"; pm.SourceColumn = "kod_typu_moc";
            base._Parameters.Add(pm);
            pm = new FbParameter();
            pm.DbType = DbType.AnsiString; pm.Direction = ParameterDirection.Input; pm.FbDbType = FbDbType.VarChar; pm.ParameterName = "@kod_typu_konstr"; pm.SourceColumn = "kod_typu_konstr";
            base._Parameters.Add(pm);
            return true;
        }
    }
}
