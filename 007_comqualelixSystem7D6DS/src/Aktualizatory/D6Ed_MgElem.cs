/*
 * Copies article element rows from a source dataset into a Firebird-backed destination table and
 * defines the SQL and parameters used to store that table. The constructor prepares delete,
 * insert, select and update statements, all keyed on the indeks column except the select.
 * CreateParametersImpl binds one input parameter to each column through its SourceColumn.
 * UpdateTable first resolves a row's material, unit and type codes against three lookup tables in
 * the destination dataset and aborts if any code is missing. Only then does it insert or overwrite
 * the matching destination row. FindSourceTable picks the source table out of the source dataset.
 */
namespace com.qualelix.System7.D6.DS.Aktualizatory
{
  using System;
  using System.Data;
  using S7DS = com.qualelix.System7.D6.DS.S7DS;
  using D6DS = com.qualelix.System7.D6.DS.D6DS;
  using Aktualizator = com.qualelix.System7.D6.DS.Aktualizator;
  using FirebirdSql.Data.FirebirdClient;
  
  
  /// <summary>
  /// Table updater for mg_elem; the base class supplies the command strings, the _Parameters list,
  /// cmDictionaryTables and the hooks overridden here.
  /// </summary>
  internal class D6Ed_MgElem : com.qualelix.System7.D6.DS.AktualizatorTabeliAbst
  {
    /// <summary>
    /// Only sets the command texts; no connection or parameter objects are created here, and the
    /// placeholders only work once CreateParametersImpl has added parameters with the same names.
    /// </summary>
    public D6Ed_MgElem()
    {
      // Rows are deleted by indeks rather than by id_elem, so indeks has to identify a single
      // element for a delete to hit only one row.
      _DeleteCommand = "delete from mg_elem where indeks=@indeks";
      
      // Lists all 40 mg_elem columns, including id_elem, and each @name here has a matching
      // parameter in CreateParametersImpl; adding a column means changing both places and
      // UpdateTable.
      _InsertCommand = "insert into mg_elem (id_elem, id_typu, indeks, nazwa, sww, jedn_miary, rabat, wyrob," +
          " termin_waz, usuniety, szer, wys, gleb, mat1, mat2, mat3, mat4, mat5, cena_mo, w" +
          "yliczany, projekt, waga_netto, kierunek_slojow, waga_op, ilosc_w_op, vat, vat2, " +
          "vat_mo, vat2_mo, use_vat, use_vat_mo, use_vat2, use_vat2_mo, wycofany, params, t" +
          "ransparent, grupa_rabatowa, rabat_ad, punktacja_linii_produktowej, ideogram) val" +
          "ues (@id_elem, @id_typu, @indeks, @nazwa, @sww, @jedn_miary, @rabat, @wyrob, @te" +
          "rmin_waz, @usuniety, @szer, @wys, @gleb, @mat1, @mat2, @mat3, @mat4, @mat5, @cen" +
          "a_mo, @wyliczany, @projekt, @waga_netto, @kierunek_slojow, @waga_op, @ilosc_w_op" +
          ", @vat, @vat2, @vat_mo, @vat2_mo, @use_vat, @use_vat_mo, @use_vat2, @use_vat2_mo" +
          ", @wycofany, @params, @transparent, @grupa_rabatowa, @rabat_ad, @punktacja_linii" +
          "_produktowej, @ideogram)";

      // Selects every column, so the loaded table's column set follows the database table's
      // layout.
      _SelectCommand = "select * from mg_elem";

      // The single @indeks parameter feeds both the SET and the WHERE clause, so both receive the
      // same value and the statement looks the row up by the indeks it writes.
      _UpdateCommand = "update mg_elem set id_elem=@id_elem, id_typu=@id_typu, indeks=@indeks, nazwa=@na" +
          "zwa, sww=@sww, jedn_miary=@jedn_miary, rabat=@rabat, wyrob=@wyrob, termin_waz=@t" +
          "ermin_waz, usuniety=@usuniety, szer=@szer, wys=@wys, gleb=@gleb, mat1=@mat1, mat" +
          "2=@mat2, mat3=@mat3, mat4=@mat4, mat5=@mat5, cena_mo=@cena_mo, wyliczany=@wylicza" +
          "ny, projekt=@projekt, waga_netto=@waga_netto, kierunek_slojow=@kierunek_slojow, w" +
          "aga_op=@waga_op, ilosc_w_op=@ilosc_w_op, vat=@vat, vat2=@vat2, vat_mo=@vat_mo, v" +
          "at2_mo=@vat2_mo, use_vat=@use_vat, use_vat_mo=@use_vat_mo, use_vat2=@use_vat2, u" +
          "se_vat2_mo=@use_vat2_mo, wycofany=@wycofany, params=@params, transparent=@transp" +
          "arent, grupa_rabatowa=@grupa_rabatowa, rabat_ad=@rabat_ad, punktacja_linii_produk" +
          "towej=@punktacja_linii_produktowej, ideogram=@ideogram where indeks=@indeks";
    }
    
    /// <summary>
    /// Builds 40 input FbParameter objects in the same order as the insert's column list. Each one
    /// gives both a DbType and an FbDbType, a name equal to the SQL placeholder, and a SourceColumn
    /// equal to the column name, so each row's values are read by column name. It always returns
    /// true.
    /// </summary>
    protected override bool CreateParametersImpl()
    {
      // One variable is reused, but each block creates a new FbParameter before adding it, so
      // every list entry is a separate object.
      FbParameter pParam = null;
      
      pParam = new FbParameter();
      // Integer columns use DbType.Int32 together with FbDbType.Integer; the two settings have to
      // agree or the value sent to Firebird may be converted unexpectedly.
      pParam.DbType = System.Data.DbType.Int32;
      pParam.Direction = System.Data.ParameterDirection.Input;
      pParam.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Integer;
      pParam.ParameterName = "@id_elem";
      pParam.SourceColumn = "id_elem";
      this._Parameters.Add(pParam);
      
      pParam = new FbParameter();
      pParam.DbType = System.Data.DbType.Int32;
      pParam.Direction = System.Data.ParameterDirection.Input;
      pParam.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Integer;
      pParam.ParameterName = "@id_typu";
      pParam.SourceColumn = "id_typu";
      this._Parameters.Add(pParam);
      
      pParam = new FbParameter();
      // indeks is the key of the delete and update statements and the key UpdateTable searches by,
      // so this varchar parameter decides which row those statements touch.
      pParam.DbType = System.Data.DbType.AnsiString;
      pParam.Direction = System.Data.ParameterDirection.Input;
      pParam.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.VarChar;
      pParam.ParameterName = "@indeks";
      pParam.SourceColumn = "indeks";
      this._Parameters.Add(pParam);
      
      pParam = new FbParameter();
      pParam.DbType = System.Data.DbType.AnsiString;
      pParam.Direction = System.Data.ParameterDirection.Input;
      pParam.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.VarChar;
      pParam.ParameterName = "@nazwa";
      pParam.SourceColumn = "nazwa";
      this._Parameters.Add(pParam);
      
      pParam = new FbParameter();
      pParam.DbType = System.Data.DbType.AnsiString;
      pParam.Direction = System.Data.ParameterDirection.Input;
      pParam.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.VarChar;
      pParam.ParameterName = "@sww";
      pParam.SourceColumn = "sww";
      this._Parameters.Add(pParam);
      
      pParam = new FbParameter();
      pParam.DbType = System.Data.DbType.Int32;
      pParam.Direction = System.Data.ParameterDirection.Input;
      pParam.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Integer;
      pParam.ParameterName = "@jedn_miary";
      pParam.SourceColumn = "jedn_miary";
      this._Parameters.Add(pParam);
      
      pParam = new FbParameter();
      // Money-like and percentage columns use Decimal for both type settings so fractional values
      // are not rounded to integers on the way to the database.
      pParam.DbType = System.Data.DbType.Decimal;
      pParam.Direction = System.Data.ParameterDirection.Input;
      pParam.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Decimal;
      pParam.ParameterName = "@rabat";
      pParam.SourceColumn = "rabat";
      this._Parameters.Add(pParam);
      
      pParam = new FbParameter();
      // Flag columns are smallint; UpdateTable writes the source booleans into them as 1 for true
      // and 0 for false.
      pParam.DbType = System.Data.DbType.Int16;
      pParam.Direction = System.Data.ParameterDirection.Input;
      pParam.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt;
      pParam.ParameterName = "@wyrob";
      pParam.SourceColumn = "wyrob";
      this._Parameters.Add(pParam);
      
      pParam = new FbParameter();
      pParam.DbType = System.Data.DbType.Int32;
      pParam.Direction = System.Data.ParameterDirection.Input;
      pParam.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Integer;
      pParam.ParameterName = "@termin_waz";
      pParam.SourceColumn = "termin_waz";
      this._Parameters.Add(pParam);
      
      pParam = new FbParameter();
      pParam.DbType = System.Data.DbType.Int16;
      pParam.Direction = System.Data.ParameterDirection.Input;
      pParam.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt;
      pParam.ParameterName = "@usuniety";
      pParam.SourceColumn = "usuniety";
      this._Parameters.Add(pParam);
      
      pParam = new FbParameter();
      // szer, wys and gleb are integers copied unchanged from the source row's Szer, Wys and Gleb.
      pParam.DbType = System.Data.DbType.Int32;
      pParam.Direction = System.Data.ParameterDirection.Input;
      pParam.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Integer;
      pParam.ParameterName = "@szer";
      pParam.SourceColumn = "szer";
      this._Parameters.Add(pParam);
      
      pParam = new FbParameter();
      pParam.DbType = System.Data.DbType.Int32;
      pParam.Direction = System.Data.ParameterDirection.Input;
      pParam.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Integer;
      pParam.ParameterName = "@wys";
      pParam.SourceColumn = "wys";
      this._Parameters.Add(pParam);
      
      pParam = new FbParameter();
      pParam.DbType = System.Data.DbType.Int32;
      pParam.Direction = System.Data.ParameterDirection.Input;
      pParam.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Integer;
      pParam.ParameterName = "@gleb";
      pParam.SourceColumn = "gleb";
      this._Parameters.Add(pParam);
      
      pParam = new FbParameter();
      // mat1 to mat5 receive the ID_MATERIALU values that UpdateTable resolved from material
      // codes, or null when the source gave no code, never the codes themselves.
      pParam.DbType = System.Data.DbType.Int32;
      pParam.Direction = System.Data.ParameterDirection.Input;
      pParam.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Integer;
      pParam.ParameterName = "@mat1";
      pParam.SourceColumn = "mat1";
      this._Parameters.Add(pParam);
      
      pParam = new FbParameter();
      pParam.DbType = System.Data.DbType.Int32;
      pParam.Direction = System.Data.ParameterDirection.Input;
      pParam.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Integer;
      pParam.ParameterName = "@mat2";
      pParam.SourceColumn = "mat2";
      this._Parameters.Add(pParam);
      
      pParam = new FbParameter();
      pParam.DbType = System.Data.DbType.Int32;
      pParam.Direction = System.Data.ParameterDirection.Input;
      pParam.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Integer;
      pParam.ParameterName = "@mat3";
      pParam.SourceColumn = "mat3";
      this._Parameters.Add(pParam);
      
      pParam = new FbParameter();
      pParam.DbType = System.Data.DbType.Int32;
      pParam.Direction = System.Data.ParameterDirection.Input;
      pParam.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Integer;
      pParam.ParameterName = "@mat4";
      pParam.SourceColumn = "mat4";
      this._Parameters.Add(pParam);
      
      pParam = new FbParameter();
      pParam.DbType = System.Data.DbType.Int32;
      pParam.Direction = System.Data.ParameterDirection.Input;
      pParam.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Integer;
      pParam.ParameterName = "@mat5";
      pParam.SourceColumn = "mat5";
      this._Parameters.Add(pParam);
      
      pParam = new FbParameter();
      // cena_mo is copied directly from the source row's Cena_Mo in both the insert and the update
      // path.
      pParam.DbType = System.Data.DbType.Decimal;
      pParam.Direction = System.Data.ParameterDirection.Input;
      pParam.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Decimal;
      pParam.ParameterName = "@cena_mo";
      pParam.SourceColumn = "cena_mo";
      this._Parameters.Add(pParam);
      
      pParam = new FbParameter();
      pParam.DbType = System.Data.DbType.Int16;
      pParam.Direction = System.Data.ParameterDirection.Input;
      pParam.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt;
      pParam.ParameterName = "@wyliczany";
      pParam.SourceColumn = "wyliczany";
      this._Parameters.Add(pParam);
      
      pParam = new FbParameter();
      pParam.DbType = System.Data.DbType.Int16;
      pParam.Direction = System.Data.ParameterDirection.Input;
      pParam.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt;
      pParam.ParameterName = "@projekt";
      pParam.SourceColumn = "projekt";
      this._Parameters.Add(pParam);
      
      // waga_netto, waga_op and ilosc_w_op are decimal and may carry null, because UpdateTable
      // sets them to null whenever the source value is null.
      pParam = new FbParameter();
      pParam.DbType = System.Data.DbType.Decimal;
      pParam.Direction = System.Data.ParameterDirection.Input;
      pParam.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Decimal;
      pParam.ParameterName = "@waga_netto";
      pParam.SourceColumn = "waga_netto";
      this._Parameters.Add(pParam);
      
      // kierunek_slojow is a smallint that UpdateTable copies from the source or sets to null.
      pParam = new FbParameter();
      pParam.DbType = System.Data.DbType.Int16;
      pParam.Direction = System.Data.ParameterDirection.Input;
      pParam.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt;
      pParam.ParameterName = "@kierunek_slojow";
      pParam.SourceColumn = "kierunek_slojow";
      this._Parameters.Add(pParam);
      
      pParam = new FbParameter();
      pParam.DbType = System.Data.DbType.Decimal;
      pParam.Direction = System.Data.ParameterDirection.Input;
      pParam.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Decimal;
      pParam.ParameterName = "@waga_op";
      pParam.SourceColumn = "waga_op";
      this._Parameters.Add(pParam);
      
      pParam = new FbParameter();
      pParam.DbType = System.Data.DbType.Decimal;
      pParam.Direction = System.Data.ParameterDirection.Input;
      pParam.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Decimal;
      pParam.ParameterName = "@ilosc_w_op";
      pParam.SourceColumn = "ilosc_w_op";
      this._Parameters.Add(pParam);
      
      pParam = new FbParameter();
      pParam.DbType = System.Data.DbType.Decimal;
      pParam.Direction = System.Data.ParameterDirection.Input;
      pParam.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Decimal;
      pParam.ParameterName = "@vat";
      pParam.SourceColumn = "vat";
      this._Parameters.Add(pParam);
      
      pParam = new FbParameter();
      pParam.DbType = System.Data.DbType.Decimal;
      pParam.Direction = System.Data.ParameterDirection.Input;
      pParam.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Decimal;
      pParam.ParameterName = "@vat2";
      pParam.SourceColumn = "vat2";
      this._Parameters.Add(pParam);
      
      pParam = new FbParameter();
      pParam.DbType = System.Data.DbType.Decimal;
      pParam.Direction = System.Data.ParameterDirection.Input;
      pParam.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Decimal;
      pParam.ParameterName = "@vat_mo";
      pParam.SourceColumn = "vat_mo";
      this._Parameters.Add(pParam);
      
      pParam = new FbParameter();
      pParam.DbType = System.Data.DbType.Decimal;
      pParam.Direction = System.Data.ParameterDirection.Input;
      pParam.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Decimal;
      pParam.ParameterName = "@vat2_mo";
      pParam.SourceColumn = "vat2_mo";
      this._Parameters.Add(pParam);
      
      pParam = new FbParameter();
      pParam.DbType = System.Data.DbType.Int16;
      pParam.Direction = System.Data.ParameterDirection.Input;
      pParam.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt;
      pParam.ParameterName = "@use_vat";
      pParam.SourceColumn = "use_vat";
      this._Parameters.Add(pParam);
      
      pParam = new FbParameter();
      pParam.DbType = System.Data.DbType.Int16;
      pParam.Direction = System.Data.ParameterDirection.Input;
      pParam.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt;
      pParam.ParameterName = "@use_vat_mo";
      pParam.SourceColumn = "use_vat_mo";
      this._Parameters.Add(pParam);
      
      pParam = new FbParameter();
      pParam.DbType = System.Data.DbType.Int16;
      pParam.Direction = System.Data.ParameterDirection.Input;
      pParam.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt;
      pParam.ParameterName = "@use_vat2";
      pParam.SourceColumn = "use_vat2";
      this._Parameters.Add(pParam);
      
      pParam = new FbParameter();
      pParam.DbType = System.Data.DbType.Int16;
      pParam.Direction = System.Data.ParameterDirection.Input;
      pParam.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt;
      pParam.ParameterName = "@use_vat2_mo";
      pParam.SourceColumn = "use_vat2_mo";
      this._Parameters.Add(pParam);
      
      pParam = new FbParameter();
      pParam.DbType = System.Data.DbType.Int16;
      pParam.Direction = System.Data.ParameterDirection.Input;
      pParam.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt;
      pParam.ParameterName = "@wycofany";
      pParam.SourceColumn = "wycofany";
      this._Parameters.Add(pParam);
      
      // params travels as a varchar and is copied straight from the source row's Params.
      pParam = new FbParameter();
      pParam.DbType = System.Data.DbType.AnsiString;
      pParam.Direction = System.Data.ParameterDirection.Input;
      pParam.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.VarChar;
      pParam.ParameterName = "@params";
      pParam.SourceColumn = "params";
      this._Parameters.Add(pParam);
      
      pParam = new FbParameter();
      pParam.DbType = System.Data.DbType.Int16;
      pParam.Direction = System.Data.ParameterDirection.Input;
      pParam.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt;
      pParam.ParameterName = "@transparent";
      pParam.SourceColumn = "transparent";
      this._Parameters.Add(pParam);
      
      // UpdateTable sets GRUPA_RABATOWA to null on every row it handles, so for those rows this
      // parameter sends a database null.
      pParam = new FbParameter();
      pParam.DbType = System.Data.DbType.Int16;
      pParam.Direction = System.Data.ParameterDirection.Input;
      pParam.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt;
      pParam.ParameterName = "@grupa_rabatowa";
      pParam.SourceColumn = "grupa_rabatowa";
      this._Parameters.Add(pParam);
      
      pParam = new FbParameter();
      pParam.DbType = System.Data.DbType.Decimal;
      pParam.Direction = System.Data.ParameterDirection.Input;
      pParam.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Decimal;
      pParam.ParameterName = "@rabat_ad";
      pParam.SourceColumn = "rabat_ad";
      this._Parameters.Add(pParam);
      
      pParam = new FbParameter();
      pParam.DbType = System.Data.DbType.Int32;
      pParam.Direction = System.Data.ParameterDirection.Input;
      pParam.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Integer;
      pParam.ParameterName = "@punktacja_linii_produktowej";
      pParam.SourceColumn = "punktacja_linii_produktowej";
      this._Parameters.Add(pParam);
      
      // ideogram is the last of the 40 parameters, matching the last placeholder of the insert
      // statement.
      pParam = new FbParameter();
      pParam.DbType = System.Data.DbType.AnsiString;
      pParam.Direction = System.Data.ParameterDirection.Input;
      pParam.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.VarChar;
      pParam.ParameterName = "@ideogram";
      pParam.SourceColumn = "ideogram";
      this._Parameters.Add(pParam);
      // No step above can report failure, so the method returns true unconditionally.
      return true;
    }
    
    /// <summary>
    /// Registers the three destination tables that UpdateTable reads codes from: materials for mat1
    /// to mat5, units for jedn_miary, and types for id_typu.
    /// </summary>
    protected override void DictionaryTablesImpl()
    {
      this.cmDictionaryTables.Add("d6ed_pzmat");
      this.cmDictionaryTables.Add("d6ed_mgjedmiar");
      this.cmDictionaryTables.Add("d6ed_pztypy");
    }
    
    /// <summary>
    /// Inserts or overwrites one destination row from one source row. It returns false, leaving the
    /// destination unchanged, when a cast fails or a referenced code is missing; in the
    /// missing-code case the delegate is told which one. Returns true once every column has been
    /// set, and false if any exception occurs.
    /// </summary>
    public override bool UpdateTable(DataTable _pfT, DataRow _pfR, Aktualizator.KomunikatDelegate _pfD)
    {
      try
      {
        //Załatwienie rzutowań
        D6DS.D6ED_MGELEMDataTable _lfT = _pfT as D6DS.D6ED_MGELEMDataTable;
        // The as casts give null instead of throwing when the caller passes a table or row of
        // another type.
        S7DS.D6Ed_MgElemRow _lfR = _pfR as S7DS.D6Ed_MgElemRow;

        // A wrong table or row type ends the call quietly; the delegate gets no message in this
        // case.
        if (_lfR == null || _lfT == null) return false;

        // The INDEKS lookup decides the path below: null means a new row is added, otherwise the
        // existing row is overwritten in place.
        D6DS.D6ED_MGELEMRow _lfDestRow = _lfT.FindByINDEKS(_lfR.Indeks);

        // The lookup tables hang off the destination table's own dataset, so a table that is not
        // inside a D6DS cannot be processed.
        D6DS _lfDestDS = _lfT.DataSet as D6DS;
        if (_lfDestDS == null) return false;

        // These hold the resolved material rows between the validation phase and the final
        // assignments at the end.
        D6DS.D6ED_PZMATRow _lfD6ED_PZMATmat1 = null, _lfD6ED_PZMATmat2 = null, _lfD6ED_PZMATmat3 = null,
          _lfD6ED_PZMATmat4 = null, _lfD6ED_PZMATmat5 = null;
        // A null or empty material code means there is no material; any other code must exist in
        // D6ED_PZMAT. Example: Mat1 "X" with no KOD "X" reports "D6ED_PZMAT[MAT1=X] not exist!"
        // and returns false before any destination row is touched.
        if (!_lfR.IsMat1Null() && _lfR.Mat1.Length > 0)
        {
          _lfD6ED_PZMATmat1 = _lfDestDS.D6ED_PZMAT.FindByKOD(_lfR.Mat1);
          if (_lfD6ED_PZMATmat1 == null)
          {
            _pfD(String.Format("D6ED_PZMAT[MAT1={0}] not exist!", _lfR.Mat1));
            return false;
          }
        }
        // Same rule for the second material slot, with its own slot named in the message.
        if (!_lfR.IsMat2Null() && _lfR.Mat2.Length > 0)
        {
          _lfD6ED_PZMATmat2 = _lfDestDS.D6ED_PZMAT.FindByKOD(_lfR.Mat2);
          if (_lfD6ED_PZMATmat2 == null)
          {
            _pfD(String.Format("D6ED_PZMAT[MAT2={0}] not exist!", _lfR.Mat2));
            return false;
          }
        }
        // Same rule for the third material slot.
        if (!_lfR.IsMat3Null() && _lfR.Mat3.Length > 0)
        {
          _lfD6ED_PZMATmat3 = _lfDestDS.D6ED_PZMAT.FindByKOD(_lfR.Mat3);
          if (_lfD6ED_PZMATmat3 == null)
          {
            _pfD(String.Format("D6ED_PZMAT[MAT3={0}] not exist!", _lfR.Mat3));
            return false;
          }
        }
        // Same rule for the fourth material slot.
        if (!_lfR.IsMat4Null() && _lfR.Mat4.Length > 0)
        {
          _lfD6ED_PZMATmat4 = _lfDestDS.D6ED_PZMAT.FindByKOD(_lfR.Mat4);
          if (_lfD6ED_PZMATmat4 == null)
          {
            _pfD(String.Format("D6ED_PZMAT[MAT4={0}] not exist!", _lfR.Mat4));
            return false;
          }
        }
        // Same rule for the fifth material slot; once all five pass, every non-empty code has a
        // non-null row here.
        if (!_lfR.IsMat5Null() && _lfR.Mat5.Length > 0)
        {
          _lfD6ED_PZMATmat5 = _lfDestDS.D6ED_PZMAT.FindByKOD(_lfR.Mat5);
          if (_lfD6ED_PZMATmat5 == null)
          {
            _pfD(String.Format("D6ED_PZMAT[MAT5={0}] not exist!", _lfR.Mat5));
            return false;
          }
        }
        // The unit of measure is resolved on every call with no null or empty shortcut, so every
        // element needs a unit code present in D6ED_MGJEDMIAR.
        D6DS.D6ED_MGJEDMIARRow _lfD6ED_MGJEDMIAR = _lfDestDS.D6ED_MGJEDMIAR.FindByKOD
          (_lfR.Jedn_Miary);
        if (_lfD6ED_MGJEDMIAR == null)
        {
          _pfD(String.Format("D6ED_MGJEDMIAR[JEDN_MIARY={0}] not exist!", _lfR.Jedn_Miary));
          return false;
        }
        // The type is optional, but unlike the materials only a null Id_Typu skips the lookup; any
        // non-null value must be found.
        D6DS.D6ED_PZTYPYRow _lfD6ED_PZTYPY = null;
        if (!_lfR.IsId_TypuNull())
        {
          _lfD6ED_PZTYPY = _lfDestDS.D6ED_PZTYPY.FindByKOD
            (_lfR.Id_Typu);
          if (_lfD6ED_PZTYPY == null)
          {
            _pfD(String.Format("D6ED_PZTYPY[ID_TYPU={0}] not exist!", _lfR.Id_Typu));
            return false;
          }
        }

        // Validation has passed, so from here on the lookup rows used below are non-null whenever
        // the matching source value was present.
        if (_lfDestRow == null)
        {
          // The arguments are positional and must follow the order of the typed Add method's
          // parameters; a shift between columns of the same type would compile and silently fill
          // the wrong columns. Placeholder zeros, the empty SWW and GRUPA_RABATOWA 0 are replaced
          // or set to null in the common section after the if/else.
          _lfDestRow = _lfT.AddD6ED_MGELEMRow(
            0,
            _lfR.Indeks, //INDEKS
            _lfR.Nazwa, //NAZWA
            "", //SWW
            _lfD6ED_MGJEDMIAR.ID_MIARY, //JEDN_MIARY
            _lfR.Rabat, //RABAT
            (short)(_lfR.Wyrob ? 1 : 0), //WYROB
            _lfR.Termin_Waz, //TERMIN_WAZ
            (short)(_lfR.Usuniety ? 1 : 0), //USUNIETY
            _lfR.Szer, //SZER
            _lfR.Wys, //WYS
            _lfR.Gleb, //GLEB
            0,
            0,
            0,
            _lfR.Cena_Mo, //CENA_MO
            (short)(_lfR.Wyliczany ? 1 : 0), //WYLICZANY
            (short)(_lfR.Projekt ? 1 : 0), //PROJEKT
            0, //WAGA_NETTO
            0, //KIERUNEK_SLOJOW
            0, //WAGA_OP
            0, //ILOSC_W_OP
            _lfR.Vat, //VAT
            _lfR.Vat2, //VAT2
            _lfR.Vat_MO, //VAT_MO
            _lfR.Vat2_MO, //VAT2_MO
            (short)(_lfR.Use_Vat ? 1 : 0), //USE_VAT
            (short)(_lfR.Use_Vat_Mo ? 1 : 0), //USE_VAT_MO
            (short)(_lfR.Use_Vat2 ? 1 : 0), //USE_VAT2
            (short)(_lfR.Use_Vat2_Mo ? 1 : 0), //USE_VAT2_MO
            (short)(_lfR.Wycofany ? 1 : 0), //WYCOFANY
            _lfR.Params, //PARAMS
            0,
            0,
            (short)(_lfR.Transparent ? 1 : 0), //TRANSPARENT
            (short)0, //GRUPA_RABATOWA
            _lfR.Rabat_AD, //RABAT_AD
            _lfR.Punktacja_Linii_Produktowej, //PUNKTACJA_LINII_PRODUKTOWEJ
            _lfR.Ideogram); //IDEOGRAM
        }
        else
        {
          // The existing row is overwritten field by field. The columns given 0 or "" here
          // (ID_TYPU, MAT1 to MAT5, ILOSC_W_OP, KIERUNEK_SLOJOW, WAGA_NETTO, WAGA_OP, SWW,
          // GRUPA_RABATOWA) receive their final value in the common section.
          _lfDestRow.CENA_MO = _lfR.Cena_Mo;
          _lfDestRow.GLEB = _lfR.Gleb;
          _lfDestRow.GRUPA_RABATOWA = 0;
          _lfDestRow.ID_TYPU = 0;
          _lfDestRow.ILOSC_W_OP = 0;
          // This row was found by this same INDEKS, so the assignment leaves the key unchanged.
          _lfDestRow.INDEKS = _lfR.Indeks;
          // The destination stores the unit's ID_MIARY from the lookup row, not the code used to
          // find it.
          _lfDestRow.JEDN_MIARY = _lfD6ED_MGJEDMIAR.ID_MIARY;
          _lfDestRow.KIERUNEK_SLOJOW = 0;
          _lfDestRow.MAT1 = 0;
          _lfDestRow.MAT2 = 0;
          _lfDestRow.MAT3 = 0;
          _lfDestRow.MAT4 = 0;
          _lfDestRow.MAT5 = 0;
          _lfDestRow.NAZWA = _lfR.Nazwa;
          _lfDestRow.PARAMS = _lfR.Params;
          _lfDestRow.PROJEKT = _lfR.Projekt ? (short)1 : (short)0;
          _lfDestRow.RABAT = _lfR.Rabat;
          _lfDestRow.SWW = "";
          _lfDestRow.SZER = _lfR.Szer;
          _lfDestRow.TERMIN_WAZ = _lfR.Termin_Waz;
          _lfDestRow.TRANSPARENT = _lfR.Transparent ? (short)1 : (short)0;
          _lfDestRow.USE_VAT = _lfR.Use_Vat ? (short)1 : (short)0;
          _lfDestRow.USE_VAT_MO = _lfR.Use_Vat_Mo ? (short)1 : (short)0;
          _lfDestRow.USE_VAT2 = _lfR.Use_Vat2 ? (short)1 : (short)0;
          _lfDestRow.USE_VAT2_MO = _lfR.Use_Vat2_Mo ? (short)1 : (short)0;
          _lfDestRow.USUNIETY = _lfR.Usuniety ? (short)1 : (short)0;
          _lfDestRow.VAT = _lfR.Vat;
          _lfDestRow.VAT_MO = _lfR.Vat_MO;
          _lfDestRow.VAT2 = _lfR.Vat2;
          _lfDestRow.VAT2_MO = _lfR.Vat2_MO;
          _lfDestRow.WAGA_NETTO = 0;
          _lfDestRow.WAGA_OP = 0;
          _lfDestRow.WYCOFANY = _lfR.Wycofany ? (short)1 : (short)0;
          _lfDestRow.WYLICZANY = _lfR.Wyliczany ? (short)1 : (short)0;
          _lfDestRow.WYROB = _lfR.Wyrob ? (short)1 : (short)0;
          _lfDestRow.WYS = _lfR.Wys;
          _lfDestRow.RABAT_AD = _lfR.Rabat_AD;
          _lfDestRow.PUNKTACJA_LINII_PRODUKTOWEJ = _lfR.Punktacja_Linii_Produktowej;
          _lfDestRow.IDEOGRAM = _lfR.Ideogram;
        }

        // Runs for both new and existing rows, so GRUPA_RABATOWA always ends up null whatever was
        // assigned above.
        _lfDestRow.SetGRUPA_RABATOWANull();

        // ID_TYPU is taken from the looked-up type row; the validation above guarantees that row
        // exists whenever Id_Typu is not null.
        if (_lfR.IsId_TypuNull()) _lfDestRow.SetID_TYPUNull();
        else _lfDestRow.ID_TYPU = _lfD6ED_PZTYPY.ID_TYPU;

        // Nullable values are copied as they are, with a source null becoming a destination null
        // instead of the 0 set earlier.
        if (_lfR.IsIlosc_W_OpNull()) _lfDestRow.SetILOSC_W_OPNull();
        else _lfDestRow.ILOSC_W_OP = _lfR.Ilosc_W_Op;

        // Same null handling for KIERUNEK_SLOJOW.
        if (_lfR.IsKierunek_SlojowNull()) _lfDestRow.SetKIERUNEK_SLOJOWNull();
        else _lfDestRow.KIERUNEK_SLOJOW = _lfR.Kierunek_Slojow;

        // This test is the reverse of the validation test, since Length > 0 and == "" agree for
        // non-null strings, so the else branch only runs when a row was found. Example: Mat1 ""
        // gives MAT1 null; Mat1 "K1" whose row has ID_MATERIALU 7 gives MAT1 7.
        if (_lfR.IsMat1Null() || _lfR.Mat1 == "") _lfDestRow.SetMAT1Null();
        else _lfDestRow.MAT1 = _lfD6ED_PZMATmat1.ID_MATERIALU;

        // Same mapping for the second material slot.
        if (_lfR.IsMat2Null() || _lfR.Mat2 == "") _lfDestRow.SetMAT2Null();
        else _lfDestRow.MAT2 = _lfD6ED_PZMATmat2.ID_MATERIALU;

        // Same mapping for the third material slot.
        if (_lfR.IsMat3Null() || _lfR.Mat3 == "") _lfDestRow.SetMAT3Null();
        else _lfDestRow.MAT3 = _lfD6ED_PZMATmat3.ID_MATERIALU;

        // Same mapping for the fourth material slot.
        if (_lfR.IsMat4Null() || _lfR.Mat4 == "") _lfDestRow.SetMAT4Null();
        else _lfDestRow.MAT4 = _lfD6ED_PZMATmat4.ID_MATERIALU;

        // Same mapping for the fifth material slot.
        if (_lfR.IsMat5Null() || _lfR.Mat5 == "") _lfDestRow.SetMAT5Null();
        else _lfDestRow.MAT5 = _lfD6ED_PZMATmat5.ID_MATERIALU;

        // An empty SWW is stored as null rather than as an empty string, unlike the "" assigned in
        // the branches above.
        if (_lfR.IsSWWNull() || _lfR.SWW == "") _lfDestRow.SetSWWNull();
        else _lfDestRow.SWW = _lfR.SWW;

        // Null weights stay null; otherwise the source value replaces the 0 set earlier.
        if (_lfR.IsWaga_NettoNull()) _lfDestRow.SetWAGA_NETTONull();
        else _lfDestRow.WAGA_NETTO = _lfR.Waga_Netto;

        // Same null handling for WAGA_OP.
        if (_lfR.IsWaga_OpNull()) _lfDestRow.SetWAGA_OPNull();
        else _lfDestRow.WAGA_OP = _lfR.Waga_Op;

        // Only the in-memory DataTable has changed at this point; nothing in this method sends the
        // row to Firebird.
        return true;
      }
      catch (Exception e)
      {
        // Exceptions are written to the console rather than passed to the delegate, and values
        // already assigned to an existing row before the exception remain in place.
        System.Console.WriteLine(e.Message);
      }
      return false;
    }
      
    #region IAktualizatorTabeli Members
    
    /// <summary>
    /// Returns the D6Ed_MgElem table when given an S7DS, and null for any other dataset or when
    /// reading the table throws.
    /// </summary>
    public override DataTable FindSourceTable(DataSet _pfS)
    {
      try
      {
        S7DS _lfPSDS = _pfS as S7DS;
        if (_lfPSDS == null) return null;
        return _lfPSDS.D6Ed_MgElem;
      }
      catch (Exception)
      {
        return null;
      }
    }
    
    #endregion
    
  }
  
}
