/*
 * Maps a price-list entry from S7DS, keyed by price-list code and service code, onto D6DS
 * D6ED_SPUSLUGICENNIK, and supplies the Firebird SQL and six parameters for sp_uslugi_cennik.
 * UpdateTable needs both parent rows already present in the target data set. The price list gives
 * CENNIKID, the service gives TYP and POZYCJANR, and only the price CENAN comes from the input
 * row. If either parent is absent, it returns false without writing.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Data;

namespace com.qualelix.System7.D6.DS.Aktualizatory
{
	/// <summary>
	/// Klasa aktualizatora tabeli D6ED_SPUSLUGICENNIK
	/// </summary>
	class D6Ed_SpUslugiCennik : AktualizatorTabeliAbst
	{
		public D6Ed_SpUslugiCennik()
		{
			// The pair kod_uslugi and kod_cennika identifies a row, and the update statement
			// changes only the other four columns.
			_DeleteCommand = "delete from sp_uslugi_cennik where kod_uslugi=@kod_uslugi and kod_cennika=@kod_cennika";
			_InsertCommand = "insert into sp_uslugi_cennik (cennikid, typ, pozycjanr, cenan, kod_cennika, kod_uslugi) values (@cennikid, @typ, @pozycjanr, @cenan, @kod_cennika, @kod_uslugi)";
			_SelectCommand = "select * from sp_uslugi_cennik";
			_UpdateCommand = "update sp_uslugi_cennik set cennikid=@cennikid, typ=@typ, pozycjanr=@pozycjanr, cenan=@cenan where kod_uslugi=@kod_uslugi and kod_cennika=@kod_cennika";
		}//D6Ed_SpUslugiCennik

		protected override bool CreateParametersImpl()
		{
			FbParameter obParam = null;
			obParam = new FbParameter();
			obParam.DbType = DbType.Int32;
			obParam.Direction = ParameterDirection.Input;
			obParam.FbDbType = FbDbType.Integer;
			obParam.ParameterName = "@cennikid";
			obParam.SourceColumn = "cennikid";
			_Parameters.Add(obParam);
			//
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
			obParam.DbType = DbType.Decimal;
			obParam.Direction = ParameterDirection.Input;
			obParam.FbDbType = FbDbType.Decimal;
			obParam.ParameterName = "@cenan";
			obParam.SourceColumn = "cenan";
			_Parameters.Add(obParam);
			//
			obParam = new FbParameter();
			obParam.DbType = DbType.String;
			obParam.Direction = ParameterDirection.Input;
			obParam.FbDbType = FbDbType.VarChar;
			obParam.ParameterName = "@kod_cennika";
			obParam.SourceColumn = "kod_cennika";
			_Parameters.Add(obParam);
			//
			obParam = new FbParameter();
			obParam.DbType = DbType.String;
			obParam.Direction = ParameterDirection.Input;
			obParam.FbDbType = FbDbType.VarChar;
			obParam.ParameterName = "@kod_uslugi";
			obParam.SourceColumn = "kod_uslugi";
			_Parameters.Add(obParam);
			return true;
		}//CreateParametersImpl

		protected override void DictionaryTablesImpl()
		{
			cmDictionaryTables.Add("d6ed_spuslugicenniki");
			cmDictionaryTables.Add("d6ed_spuslugi");
		}//DictionaryTablesImpl

		public override bool UpdateTable(DataTable _pfT, DataRow _pfR, Aktualizator.KomunikatDelegate _pfD)
		{
			D6DS.D6ED_SPUSLUGICENNIKDataTable    dtTarget = _pfT as D6DS.D6ED_SPUSLUGICENNIKDataTable;
			S7DS.D6Ed_SpUslugiCennikRow          drInput  = _pfR as S7DS.D6Ed_SpUslugiCennikRow; 
            if((drInput == null) || (dtTarget == null))
				return false;
			D6DS dsTarget = dtTarget.DataSet as D6DS; 
            if(dsTarget == null)
				return false;

    		// Wyszukaj wiersz
			D6DS.D6ED_SPUSLUGICENNIKRow   dr  = dtTarget.FindByKOD_CENNIKAKOD_USLUGI(drInput.KodCennika, drInput.KodUslugi);

			// Wyszukaj wpisy nadrzędne
			D6DS.D6ED_SPUSLUGICENNIKIRow   drC = dsTarget.D6ED_SPUSLUGICENNIKI.FindByKOD(drInput.KodCennika);
			D6DS.D6ED_SPUSLUGIRow          drU = dsTarget.D6ED_SPUSLUGI.FindByKOD(drInput.KodUslugi);
			if((drC == null) || (drU == null))
				return false;
			
			// Both branches copy the same values, so running it again for a pair leaves one row
			// with a refreshed price and refreshed parent data.
			if(dr == null)
				dr = dtTarget.AddD6ED_SPUSLUGICENNIKRow(
                    drC.CENNIKID,   // @cennikid, 
                    drU.TYP,        // @typ, 
                    drU.POZYCJANR,  // @pozycjanr, 
			        drInput.Cena,   // @cenan,                                     
			        drInput.KodCennika, // @kod_cennika, 
			        drInput.KodUslugi); // @kod_uslugi
			else
			{
				dr.CENAN        = drInput.Cena;
				dr.CENNIKID     = drC.CENNIKID;
				dr.KOD_CENNIKA  = drInput.KodCennika;
				dr.KOD_USLUGI   = drInput.KodUslugi;
                dr.POZYCJANR    = drU.POZYCJANR;
			    dr.TYP          = drU.TYP;
            } // if dr
			return true;
		}//UpdateTable

		public override DataTable FindSourceTable(DataSet _pfS)
		{
			try
            {
                S7DS ds = _pfS as S7DS;
                if(ds == null) 
                    return null;
				// The S7DS price-entry table supplies the rows that UpdateTable receives.
				return ds.D6Ed_SpUslugiCennik;
			}
			catch(Exception) { return null; }
		}//FindSourceTable
	}//clD6Ed_SpUslugiCennik
}//namespace com.qualelix.System7.D6.DS.Aktualizatory
