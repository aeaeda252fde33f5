/*
 * Maps a service row from the S7DS input onto the D6DS D6ED_SPUSLUGI table, matched by code, and
 * supplies the Firebird SQL and thirteen parameters for sp_uslugi. UpdateTable first turns the
 * input's unit-of-measure UID into a D6DS unit row through WyszukajJednostkeMiary6, which goes
 * through the code held in the S7DS unit table. Only when that succeeds does it add or overwrite
 * the service row. Boolean VAT flags become 1 or 0 smallints, and PARAMS is set to null in both
 * branches. FindSourceTable names the table the updater reads.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Data;

namespace com.qualelix.System7.D6.DS.Aktualizatory
{
	/// <summary>
	/// Klasa aktualizatora tabeli D6ED_SPUSLUGI
	/// </summary>
	class D6Ed_SpUslugi : AktualizatorTabeliAbst
	{
		public D6Ed_SpUslugi()
		{
			// Rows are identified by kod alone, so the update statement changes every other column
			// but never kod.
			_DeleteCommand = "delete from sp_uslugi where kod=@kod";
			_InsertCommand = "insert into sp_uslugi (typ, pozycjanr, indeks, nazwa, sww, jm, jmid, stvat, stvat2, usevat, usevat2, params, kod) values (@typ, @pozycjanr, @indeks, @nazwa, @sww, @jm, @jmid, @stvat, @stvat2, @usevat, @usevat2, @params, @kod)";
			_SelectCommand = "select * from sp_uslugi";
			_UpdateCommand = "update sp_uslugi set typ=@typ, pozycjanr=@pozycjanr, indeks=@indeks, nazwa=@nazwa, sww=@sww, jm=@jm, jmid=@jmid, stvat=@stvat, stvat2=@stvat2, usevat=@usevat, usevat2=@usevat2, params=@params where kod=@kod";
		}//D6ED_SPUSLUGI

		/// <summary>
		/// Each parameter's SourceColumn names the row column its value comes from, so the thirteen
		/// names must match the placeholders in the SQL texts above.
		/// </summary>
		protected override bool CreateParametersImpl()
		{
			FbParameter obParam = null;
			obParam = new FbParameter();
			obParam.DbType = DbType.Int16;
			obParam.Direction = ParameterDirection.Input;
			obParam.FbDbType = FbDbType.SmallInt;
			obParam.ParameterName = "@typ";
			obParam.SourceColumn = "typ";
			_Parameters.Add(obParam);
			//
			obParam = new FbParameter();
			obParam.DbType = DbType.Int32;
			obParam.Direction = ParameterDirection.Input;
			obParam.FbDbType = FbDbType.Integer;
			obParam.ParameterName = "@pozycjanr";
			obParam.SourceColumn = "pozycjanr";
			_Parameters.Add(obParam);
			//
			obParam = new FbParameter();
			obParam.DbType = DbType.String;
			obParam.Direction = ParameterDirection.Input;
			obParam.FbDbType = FbDbType.VarChar;
			obParam.ParameterName = "@indeks";
			obParam.SourceColumn = "indeks";
			_Parameters.Add(obParam);
			//
			obParam = new FbParameter();
			obParam.DbType = DbType.String;
			obParam.Direction = ParameterDirection.Input;
			obParam.FbDbType = FbDbType.VarChar;
			obParam.ParameterName = "@nazwa";
			obParam.SourceColumn = "nazwa";
			_Parameters.Add(obParam);
			//
			obParam = new FbParameter();
			obParam.DbType = DbType.String;
			obParam.Direction = ParameterDirection.Input;
			obParam.FbDbType = FbDbType.VarChar;
			obParam.ParameterName = "@sww";
			obParam.SourceColumn = "sww";
			_Parameters.Add(obParam);
			//
			obParam = new FbParameter();
			obParam.DbType = DbType.String;
			obParam.Direction = ParameterDirection.Input;
			obParam.FbDbType = FbDbType.VarChar;
			obParam.ParameterName = "@jm";
			obParam.SourceColumn = "jm";
			_Parameters.Add(obParam);
			//
			obParam = new FbParameter();
			obParam.DbType = DbType.Int16;
			obParam.Direction = ParameterDirection.Input;
			obParam.FbDbType = FbDbType.SmallInt;
			obParam.ParameterName = "@jmid";
			obParam.SourceColumn = "jmid";
			_Parameters.Add(obParam);
			//
			obParam = new FbParameter();
			obParam.DbType = DbType.Decimal;
			obParam.Direction = ParameterDirection.Input;
			obParam.FbDbType = FbDbType.Decimal;
			obParam.ParameterName = "@stvat";
			obParam.SourceColumn = "stvat";
			_Parameters.Add(obParam);
			//
			obParam = new FbParameter();
			obParam.DbType = DbType.Decimal;
			obParam.Direction = ParameterDirection.Input;
			obParam.FbDbType = FbDbType.Decimal;
			obParam.ParameterName = "@stvat2";
			obParam.SourceColumn = "stvat2";
			_Parameters.Add(obParam);
			//
			obParam = new FbParameter();
			obParam.DbType = DbType.Int16;
			obParam.Direction = ParameterDirection.Input;
			obParam.FbDbType = FbDbType.SmallInt;
			obParam.ParameterName = "@usevat";
			obParam.SourceColumn = "usevat";
			_Parameters.Add(obParam);
			//
			obParam = new FbParameter();
			obParam.DbType = DbType.Int16;
			obParam.Direction = ParameterDirection.Input;
			obParam.FbDbType = FbDbType.SmallInt;
			obParam.ParameterName = "@usevat2";
			obParam.SourceColumn = "usevat2";
			_Parameters.Add(obParam);
			//
			obParam = new FbParameter();
			// params is sent as binary, but UpdateTable only ever stores null in it.
			obParam.DbType = DbType.Binary;
			obParam.Direction = ParameterDirection.Input;
			obParam.FbDbType = FbDbType.Binary;
			obParam.ParameterName = "@params";
			obParam.SourceColumn = "params";
			_Parameters.Add(obParam);
			//
			obParam = new FbParameter();
			obParam.DbType = DbType.String;
			obParam.Direction = ParameterDirection.Input;
			obParam.FbDbType = FbDbType.VarChar;
			obParam.ParameterName = "@kod";
			obParam.SourceColumn = "kod";
			_Parameters.Add(obParam);
			return true;
		}//CreateParametersImpl

		protected override void DictionaryTablesImpl()
		{
			cmDictionaryTables.Add("d6ed_spuslugi");
			cmDictionaryTables.Add("d6ed_mgjedmiar");
		}//DictionaryTablesImpl

		public override bool UpdateTable(DataTable _pfT, DataRow _pfR, Aktualizator.KomunikatDelegate _pfD)
		{
			D6DS.D6ED_SPUSLUGIDataTable      dtTarget = _pfT as D6DS.D6ED_SPUSLUGIDataTable;
			S7DS.D6Ed_SpUslugiRow            drInput  = _pfR as S7DS.D6Ed_SpUslugiRow; 
            if((drInput == null) || (dtTarget == null))
				return false;
			D6DS dsTarget = dtTarget.DataSet as D6DS; 
            if(dsTarget == null)
				return false;

    		// Wyszukaj wiersz
			D6DS.D6ED_SPUSLUGIRow   dr  = dtTarget.FindByKOD(drInput.Kod);

            // 4.10 
            D6DS.D6ED_MGJEDMIARRow  drM = WyszukajJednostkeMiary6(dsTarget, _pfR.Table.DataSet as S7DS, (int)drInput.UidMgJedMiar);  
			// The unit is resolved before anything is written, so a service whose unit cannot be
			// matched leaves the target table unchanged.
			if(drM == null) 
				return false;
			
			// A new row gets the unit's NAZWA as jm and its ID_MIARY as jmid. The flags map true
			// to 1 and false to 0.
			if(dr == null)
				dr = dtTarget.AddD6ED_SPUSLUGIRow(
                     (short)drInput.Typ,     // @typ, 
                     drInput.Indeks,         // @indeks, 
                     drInput.Nazwa,          // @nazwa, 
                     drInput.Sww,            // @sww, 
                     drM.NAZWA,              // @jm, 
			         drM.ID_MIARY,           // @jmid,                                     
			         drInput.StawkaVat,      // @stvat, 
			         drInput.StawkaVat2,     // @stvat2, 
                     (drInput.UzywajStawkiVat ? (short)1 : (short)0),    // @usevat, 
                     (drInput.UzywajStawkiVat2 ? (short)1 : (short)0),   // @usevat2, 
                     null,                   // @params, 
			         drInput.Kod);           // @kod
			else
			{
				// The existing row is overwritten field by field with the same values the add
				// branch uses, so running it again for one code gives the same result.
				dr.INDEKS   = drInput.Indeks;
				dr.JM       = drM.NAZWA;
				dr.JMID     = drM.ID_MIARY;
			    dr.KOD      = drInput.Kod;
				dr.NAZWA    = drInput.Nazwa;
			    dr.PARAMS   = null;
			    dr.STVAT    = drInput.StawkaVat;
    			dr.STVAT2   = drInput.StawkaVat2;
			    dr.SWW      = drInput.Sww;
			    dr.TYP      = (short)drInput.Typ;
			    dr.USEVAT   = (drInput.UzywajStawkiVat ? (short)1 : (short)0);
    			dr.USEVAT2  = (drInput.UzywajStawkiVat2 ? (short)1 : (short)0);
            } // if dr
			return true;
		}//UpdateTable

        /// <summary>Wyszukaj jednostke miary po UID w systemie 7/6</summary>
        private D6DS.D6ED_MGJEDMIARRow WyszukajJednostkeMiary6(D6DS _pfDs6, S7DS _pfDs7, int _pfUid)
        {
            // Resolves a unit in two steps: the S7DS unit row with the given Uid supplies a code,
            // and that code is looked up in the D6DS unit table. A missing data set on either side
            // yields null.
            if((_pfDs6 == null) || (_pfDs7 == null)) 
                return null;
            S7DS.D6Ed_MgJedMiarDataTable dts7=_pfDs7.D6Ed_MgJedMiar; 
            // The filter is built from the integer, so Uid 12 gives the expression "Uid = 12".
            // DataTable.Select returns every row that matches.
            DataRow[] dr = dts7.Select(string.Format("Uid = {0}", _pfUid));
            // Zero matches and more than one match both count as not found, so an ambiguous UID
            // never picks a unit.
            if(dr.Length != 1) 
                return null;
            S7DS.D6Ed_MgJedMiarRow dr7 = dr[0] as S7DS.D6Ed_MgJedMiarRow;
            if(dts7 == null) 
                return null;

            // Returns null when the D6DS side has no unit with that code.
            return _pfDs6.D6ED_MGJEDMIAR.FindByKOD(dr7.Kod);
        }//WyszukajJednostkeMiary6

		public override DataTable FindSourceTable(DataSet _pfS)
		{
			try
            {
                S7DS ds = _pfS as S7DS;
                if(ds == null) 
                    return null;
				// The S7DS service table supplies the rows that UpdateTable receives.
				return ds.D6Ed_SpUslugi;
			}
			catch(Exception) { return null; }
		}//FindSourceTable
	}//clD6Ed_SpUslugi
}//namespace com.qualelix.System7.D6.DS.Aktualizatory
