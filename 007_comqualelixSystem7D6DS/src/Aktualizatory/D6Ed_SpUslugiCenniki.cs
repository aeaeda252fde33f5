/*
 * Maps a price list from S7DS onto D6DS D6ED_SPUSLUGICENNIKI by code and supplies the Firebird SQL
 * and four parameters for sp_uslugi_cenniki. UpdateTable finds or adds the row and sets its
 * currency ID from the D6DS currency matching the input's currency code. It then copies the name,
 * writing database nulls where the input has none. DictionaryTablesImpl lists only the currency
 * table.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Data;

namespace com.qualelix.System7.D6.DS.Aktualizatory
{
	/// <summary>
	/// Klasa aktualizatora tabeli D6ED_SPUSLUGICENNIKI
	/// </summary>
	class D6Ed_SpUslugiCenniki : AktualizatorTabeliAbst
	{
		public D6Ed_SpUslugiCenniki()
		{
			_DeleteCommand = "delete from sp_uslugi_cenniki where kod=@kod";
			_InsertCommand = "insert into sp_uslugi_cenniki (cennikid, nazwa, walutaid, kod) values (@cennikid, @nazwa, @walutaid, @kod)";
			_SelectCommand = "select * from sp_uslugi_cenniki";
			_UpdateCommand = "update sp_uslugi_cenniki set cennikid=@cennikid, nazwa=@nazwa, walutaid=@walutaid where kod=@kod";
		}//D6Ed_SpUslugiCenniki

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
			obParam.DbType = DbType.String;
			obParam.Direction = ParameterDirection.Input;
			obParam.FbDbType = FbDbType.VarChar;
			obParam.ParameterName = "@nazwa";
			obParam.SourceColumn = "nazwa";
			_Parameters.Add(obParam);
			//
			obParam = new FbParameter();
			obParam.DbType = DbType.Int32;
			obParam.Direction = ParameterDirection.Input;
			obParam.FbDbType = FbDbType.Integer;
			obParam.ParameterName = "@walutaid";
			obParam.SourceColumn = "walutaid";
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
			cmDictionaryTables.Add("d6ed_fkwaluta");
		}//DictionaryTablesImpl

		public override bool UpdateTable(DataTable _pfT, DataRow _pfR, Aktualizator.KomunikatDelegate _pfD)
		{
			D6DS.D6ED_SPUSLUGICENNIKIDataTable   dtTarget = _pfT as D6DS.D6ED_SPUSLUGICENNIKIDataTable;
			S7DS.D6Ed_SpUslugiCennikiRow         drInput  = _pfR as S7DS.D6Ed_SpUslugiCennikiRow; 
            if((drInput == null) || (dtTarget == null))
				return false;
			D6DS dsTarget = dtTarget.DataSet as D6DS; 
            if(dsTarget == null)
				return false;

    		// Wyszukaj wiersz
			D6DS.D6ED_SPUSLUGICENNIKIRow   dr  = dtTarget.FindByKOD(drInput.Kod);
			D6DS.D6ED_FKWALUTARow drW = null;
			// The currency lookup is skipped when the input has no currency code, which leaves drW
			// null.
			if (!drInput.IsKodWalutyNull()) // 4.0.104
				drW = dsTarget.D6ED_FKWALUTA.FindByKOD(drInput.KodWaluty);
			// The add branch passes an empty name and either the found currency ID or 0, while the
			// else branch resets the name to empty and WALUTAID to 0. In both cases the lines
			// after the branch replace these values.
			if(dr == null)
				dr = dtTarget.AddD6ED_SPUSLUGICENNIKIRow(
                     "", // Przypisujemy bez nazwy
                    (drW == null ? 0 : drW.WALUTAID),
                     drInput.Kod);
			else
			{
				dr.KOD    = drInput.Kod;
				dr.NAZWA  = "";  // Przypisujemy bez nazwy
				dr.WALUTAID= 0;
            } // if dr
			// 4.0.104
			if (drW == null) dr.SetWALUTAIDNull();
			else dr.WALUTAID = drW.WALUTAID;
			// 4.0.41
			if (drInput.IsNazwaNull()) dr.SetNAZWANull();
			else dr.NAZWA = drInput.Nazwa;
			return true;
		}//UpdateTable

		public override DataTable FindSourceTable(DataSet _pfS)
		{
			try
            {
                S7DS ds = _pfS as S7DS;
                if(ds == null) 
                    return null;
				// The S7DS price-list table supplies the rows that UpdateTable receives.
				return ds.D6Ed_SpUslugiCenniki;
			}
			catch(Exception) { return null; }
		}//FindSourceTable
	}//clD6Ed_SpUslugiCenniki
}//namespace com.qualelix.System7.D6.DS.Aktualizatory
