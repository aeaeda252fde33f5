/*
 * Keeps the REF_CONFIG table's single configuration row (key 0) in step with the default system
 * currency taken from the S7DS database-settings row. The constructor supplies the Firebird SQL
 * texts and CreateParametersImpl binds their two integer parameters to columns. FindSourceTable
 * picks the input table, and UpdateTable turns the currency code into a D6DS currency ID and
 * writes it into the target row.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Data;

namespace com.qualelix.System7.D6.DS.Aktualizatory
{ 
	/// <summary>
	/// Klasa aktualizatora tabeli D6ED_REFCONFIG
	/// </summary>
	class D6ED_RefConfig : AktualizatorTabeliAbst
	{
		public D6ED_RefConfig()
		{
			// KEY is double-quoted in every statement so Firebird reads it as an exact identifier
			// rather than as a keyword.
			_DeleteCommand = "delete from REF_CONFIG where \"KEY\"=@key";
			_InsertCommand = "insert into REF_CONFIG (\"KEY\", waluta) values (@key, @waluta) ";
			_SelectCommand = "select \"KEY\", waluta from REF_CONFIG";
			_UpdateCommand = "update REF_CONFIG set waluta=@waluta where \"KEY\"=@key";
		}//D6ED_RefConfig

		protected override bool CreateParametersImpl()
		{
			FbParameter obParam = null;
			obParam = new FbParameter();
			obParam.DbType = DbType.Int32;
			obParam.Direction = ParameterDirection.Input;
			obParam.FbDbType = FbDbType.Integer;
			obParam.ParameterName = "@key";
			obParam.SourceColumn = "KEY";
			_Parameters.Add(obParam);
			//
			obParam = new FbParameter();
			obParam.DbType = DbType.Int32;
			obParam.Direction = ParameterDirection.Input;
			obParam.FbDbType = FbDbType.Integer;
			obParam.ParameterName = "@waluta";
			obParam.SourceColumn = "waluta";
			_Parameters.Add(obParam);
			return true;
		}//CreateParametersImpl

		protected override void DictionaryTablesImpl()
		{
			cmDictionaryTables.Add("d6ed_fkwaluta");
			cmDictionaryTables.Add("d6ed_refconfig");
		}//DictionaryTablesImpl

		public override bool UpdateTable(DataTable _pfT, DataRow _pfR, Aktualizator.KomunikatDelegate _pfD)
		{
			try
			{
				D6DS.D6ED_REFCONFIGDataTable dtTarget = _pfT as D6DS.D6ED_REFCONFIGDataTable;
				S7DS.D6Ed_UstawieniaBazyDanychRow drInput = _pfR as S7DS.D6Ed_UstawieniaBazyDanychRow; 
                // A cast gives null when the caller passes a table or row of another type, and
                // false then reports that nothing was written.
                if(drInput == null || dtTarget == null)
				    return false;
				D6DS dsTarget = dtTarget.DataSet as D6DS; 
                if(dsTarget == null)
				    return false;

				// Wyszukuj waluty po kodzie
				D6DS.D6ED_FKWALUTARow drW = dsTarget.D6ED_FKWALUTA.FindByKOD(drInput.DomyslnaWalutaSystemu);
				// An unknown currency code leaves the configuration row untouched.
				if(drW == null)
					return false;

				// Wyszukaj wiersz konfiguracji
				D6DS.D6ED_REFCONFIGRow dr = dtTarget.FindByKEY(0);
				if(dr == null)
				    dr = dtTarget.AddD6ED_REFCONFIGRow(0, drW.WALUTAID);
				else
				    dr.WALUTA = drW.WALUTAID;
				return true;
			}
			catch(Exception) { return false; }
		}//UpdateTable

		public override DataTable FindSourceTable(DataSet _pfS)
		{
			try
			{
				S7DS ds = _pfS as S7DS;
				if(ds == null)
					return null;
				return ds.D6Ed_UstawieniaBazyDanych;

			}
			catch(Exception) { return null; }
		}//FindSourceTable

	}//D6ED_RefConfig
}//namespace com.qualelix.System7.D6.DS.Aktualizatory
