/*
 * Defines four table updaters that copy reference data from an S7DS source data set into matching
 * D6DS tables: currencies, logos, price lists and prices. Each class sets the SQL texts for its
 * Firebird table in its constructor and builds the matching FbParameter list in
 * CreateParametersImpl. FindSourceTable returns its source table. UpdateTable finds the target row
 * by a business key and either adds it or overwrites its columns. Price lists resolve their
 * currency through the D6ED_FKWALUTA table of the target data set, and prices resolve their price
 * list and element the same way, so those rows must already be present in the target before the
 * dependent rows are processed.
 */
using System;
using System.Data;


namespace com.qualelix.System7.D6.DS.Aktualizatory
{
    /// <summary>
    /// Updater for the FK_Waluta_Def table. Each source row is matched to a target row by its
    /// currency code, which is also the key of the delete and update statements.
    /// </summary>
    internal class D6ED_FKWaluta : AktualizatorTabeliAbst
    {
        #region Constructors

        public D6ED_FKWaluta()
        {
            // All statements that pick out a single row do it by Kod, so a currency's code
            // identifies it both in the data set and in the database. Only the insert writes the
            // WalutaId column.
            this._DeleteCommand = "delete from FK_Waluta_Def where Kod=@Kod";
            this._InsertCommand = @"
            insert into FK_Waluta_Def
            (WalutaId, Waluta, Kraj, Num_Digits, Leading_Zero, Grouping, Decimal_Separator, Thousand_Separator, Negative_Order, Positive_Order, Symbol, Kod) 
            values 
            (@WalutaId, @Waluta, @Kraj, @Num_Digits, @Leading_Zero, @Grouping, @Decimal_Separator, @Thousand_Separator, @Negative_Order, @Positive_Order, @Symbol, @Kod)
         ";
            // Selects every column, so a loaded table also carries WalutaId, which neither the
            // update statement nor UpdateTable changes.
            this._SelectCommand = "select * from FK_Waluta_Def";
            // Sets every column except WalutaId and Kod. Kod is only the match condition, so this
            // statement cannot change a currency's code.
            this._UpdateCommand = "update FK_Waluta_Def set Waluta=@Waluta, Kraj=@Kraj, Num_Digits=@Num_Digits, Leading_Zero=@Leading_Zero, Grouping=@Grouping, Decimal_Separator=@Decimal_Separator, Thousand_Separator=@Thousand_Separator, Negative_Order=@Negative_Order, Positive_Order=@Positive_Order, Symbol=@Symbol where Kod=@Kod";
        }

        #endregion

        #region Override From AktualizatorTabeliAbst

        /// <summary>
        /// Returns the source table only when the given data set is an S7DS. Any other data set, a
        /// null argument (the cast yields null) or an exception raised while reading the table
        /// yields null instead of an error.
        /// </summary>
        public override DataTable FindSourceTable(DataSet _pfS)
        {
            try
            {
                S7DS sourceDataSet = _pfS as S7DS;
                if (sourceDataSet == null)
                    return null;

                return sourceDataSet.D6Ed_FkWaluta;
            }
            catch (Exception)
            {
                // Every exception is swallowed here, so callers see a failure only as a null
                // table.
                return null;
            }
        }

        #endregion

        #region Override From AktualizatorTabeliAbst

        /// <summary>
        /// Registers one input FbParameter per column of the insert statement, twelve in all, each
        /// with both the generic DbType and the Firebird-specific FbDbType. SourceColumn names the
        /// DataRow column that an ADO.NET data adapter reads to fill the parameter for each row it
        /// saves. Always returns true.
        /// </summary>
        protected override bool CreateParametersImpl()
        {
            // One variable is reused, but each block assigns a fresh FbParameter before filling
            // it, so every entry added to _Parameters is a separate object.
            FirebirdSql.Data.FirebirdClient.FbParameter parameter = null;

            // Identifier column as Int32/Integer. Text columns below use AnsiString with Firebird
            // Char, and the numeric formatting columns use Int32 with Integer.
            parameter = new FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.DbType = System.Data.DbType.Int32;
            parameter.Direction = System.Data.ParameterDirection.Input;
            parameter.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Integer;
            parameter.ParameterName = "@WalutaId";
            parameter.SourceColumn = "WalutaId";
            this._Parameters.Add(parameter);

            parameter = new FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.DbType = System.Data.DbType.AnsiString;
            parameter.Direction = System.Data.ParameterDirection.Input;
            parameter.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Char;
            parameter.ParameterName = "@Waluta";
            parameter.SourceColumn = "Waluta";
            this._Parameters.Add(parameter);

            parameter = new FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.DbType = System.Data.DbType.AnsiString;
            parameter.Direction = System.Data.ParameterDirection.Input;
            parameter.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Char;
            parameter.ParameterName = "@Kraj";
            parameter.SourceColumn = "Kraj";
            this._Parameters.Add(parameter);

            parameter = new FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.DbType = System.Data.DbType.Int32;
            parameter.Direction = System.Data.ParameterDirection.Input;
            parameter.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Integer;
            parameter.ParameterName = "@NUM_DIGITS";
            parameter.SourceColumn = "NUM_DIGITS";
            this._Parameters.Add(parameter);

            parameter = new FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.DbType = System.Data.DbType.Int32;
            parameter.Direction = System.Data.ParameterDirection.Input;
            parameter.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Integer;
            parameter.ParameterName = "@LEADING_ZERO";
            parameter.SourceColumn = "LEADING_ZERO";
            this._Parameters.Add(parameter);

            parameter = new FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.DbType = System.Data.DbType.Int32;
            parameter.Direction = System.Data.ParameterDirection.Input;
            parameter.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Integer;
            parameter.ParameterName = "@GROUPING";
            parameter.SourceColumn = "GROUPING";
            this._Parameters.Add(parameter);

            parameter = new FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.DbType = System.Data.DbType.AnsiString;
            parameter.Direction = System.Data.ParameterDirection.Input;
            parameter.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Char;
            parameter.ParameterName = "@DECIMAL_SEPARATOR";
            parameter.SourceColumn = "DECIMAL_SEPARATOR";
            this._Parameters.Add(parameter);

            parameter = new FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.DbType = System.Data.DbType.AnsiString;
            parameter.Direction = System.Data.ParameterDirection.Input;
            parameter.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Char;
            parameter.ParameterName = "@THOUSAND_SEPARATOR";
            parameter.SourceColumn = "THOUSAND_SEPARATOR";
            this._Parameters.Add(parameter);

            parameter = new FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.DbType = System.Data.DbType.Int32;
            parameter.Direction = System.Data.ParameterDirection.Input;
            parameter.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Integer;
            parameter.ParameterName = "@NEGATIVE_ORDER";
            parameter.SourceColumn = "NEGATIVE_ORDER";
            this._Parameters.Add(parameter);

            parameter = new FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.DbType = System.Data.DbType.Int32;
            parameter.Direction = System.Data.ParameterDirection.Input;
            parameter.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Integer;
            parameter.ParameterName = "@POSITIVE_ORDER";
            parameter.SourceColumn = "POSITIVE_ORDER";
            this._Parameters.Add(parameter);

            parameter = new FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.DbType = System.Data.DbType.AnsiString;
            parameter.Direction = System.Data.ParameterDirection.Input;
            parameter.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Char;
            parameter.ParameterName = "@SYMBOL";
            parameter.SourceColumn = "SYMBOL";
            this._Parameters.Add(parameter);

            parameter = new FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.DbType = System.Data.DbType.AnsiString;
            parameter.Direction = System.Data.ParameterDirection.Input;
            parameter.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Char;
            // Kod is registered last, but its position does not matter for the statements, which
            // refer to parameters by name.
            parameter.ParameterName = "@KOD";
            parameter.SourceColumn = "KOD";
            this._Parameters.Add(parameter);

            return true;
        }

        /// <summary>
        /// Copies one source currency row into the D6DS currency table. Returns false without
        /// changes when either argument is not of the expected typed class. Otherwise it looks the
        /// currency up by code, adds a new row if none exists or overwrites the existing one, and
        /// returns true. The message delegate is not used.
        /// </summary>
        public override bool UpdateTable(System.Data.DataTable _pfT, System.Data.DataRow _pfR, Aktualizator.KomunikatDelegate _pfD)
        {
            // wirtualny
            D6DS.D6ED_FKWALUTADataTable targetTable = _pfT as D6DS.D6ED_FKWALUTADataTable;
            S7DS.D6Ed_FkWalutaRow sourceRow = _pfR as S7DS.D6Ed_FkWalutaRow;
            // A null argument also casts to null, so it takes this same early return.
            if (sourceRow == null || targetTable == null)
                return false;

            // szukamy 
            D6DS.D6ED_FKWALUTARow targetRow = targetTable.FindByKOD(sourceRow.Kod);

            // aktualizujemy
            if (targetRow == null)
            {
                // The source row's Leading_Zero is not used: a new row always gets 0 there, and no
                // WalutaId is passed to the add method.
                targetRow = targetTable.AddD6ED_FKWALUTARow(
                    sourceRow.Waluta,
                    sourceRow.Kraj,
                    sourceRow.Num_Digits,
                    (short)0,
                    sourceRow.Grouping,
                    sourceRow.Decimal_Separator,
                    sourceRow.Thousand_Separator,
                    sourceRow.Negative_Order,
                    sourceRow.Positive_Order,
                    sourceRow.Symbol,
                    sourceRow.Kod); 
            }
            else
            {
                targetRow.DECIMAL_SEPARATOR = sourceRow.Decimal_Separator;
                targetRow.GROUPING = sourceRow.Grouping;
                targetRow.KRAJ = sourceRow.Kraj;
                // Leading zero is forced to 0 on update as well, so both branches store the same
                // value whatever the source holds.
                targetRow.LEADING_ZERO = 0;
                targetRow.NEGATIVE_ORDER = sourceRow.Negative_Order;
                targetRow.NUM_DIGITS = sourceRow.Num_Digits;
                targetRow.POSITIVE_ORDER = sourceRow.Positive_Order;
                targetRow.SYMBOL = sourceRow.Symbol;
                targetRow.THOUSAND_SEPARATOR = sourceRow.Thousand_Separator;
                targetRow.WALUTA = sourceRow.Waluta;
                // Kod is the lookup key, so writing it keeps the value the row was found by. The
                // row then matches the source except for LEADING_ZERO and the untouched WALUTAID.
                targetRow.KOD = sourceRow.Kod;
            }

            return true;
        }

        #endregion
    }

    /// <summary>
    /// Updater for the logo table, keyed by kod in the data set and in the delete and update
    /// statements. The image itself travels as a binary parameter.
    /// </summary>
    internal class D6Ed_Logo : AktualizatorTabeliAbst
    {
        #region Constructors

        public D6Ed_Logo()
        {
            this._DeleteCommand = "delete from logo where Kod=@Kod";
            this._InsertCommand = "insert into logo (id_loga, logo, szer_mm, wys_mm, kod) values (@id_loga, @logo, @szer_mm, @wys_mm, @kod)";
            this._SelectCommand = "select * from logo";
            // Matches on kod only and rewrites id_loga together with the image and its dimensions.
            this._UpdateCommand = "update logo set id_loga=@id_loga, logo=@logo, szer_mm=@szer_mm, wys_mm=@wys_mm where kod=@kod";
        }

        #endregion

        #region Override From AktualizatorTabeliAbst

        /// <summary>
        /// Same contract as the currency updater: an S7DS yields its logo table, and anything else,
        /// or an exception, yields null.
        /// </summary>
        public override DataTable FindSourceTable(DataSet _pfS)
        {
            try
            {
                S7DS sourceDataSet = _pfS as S7DS;
                if (sourceDataSet == null)
                    return null;

                return sourceDataSet.D6Ed_Logo;
            }
            catch (Exception)
            {
                return null;
            }
        }

        #endregion

        #region Override From AktualizatorTabeliAbst

        /// <summary>
        /// Five input parameters, one per insert column. The image uses Binary for both the generic
        /// and the Firebird type, szer_mm and wys_mm are integers, and kod is text.
        /// </summary>
        protected override bool CreateParametersImpl()
        {
            FirebirdSql.Data.FirebirdClient.FbParameter parameter = null;

            parameter = new FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.DbType = System.Data.DbType.Int32;
            parameter.Direction = System.Data.ParameterDirection.Input;
            parameter.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Integer;
            parameter.ParameterName = "@id_loga";
            parameter.SourceColumn = "id_loga";
            this._Parameters.Add(parameter);

            parameter = new FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.DbType = System.Data.DbType.Binary;
            parameter.Direction = System.Data.ParameterDirection.Input;
            parameter.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Binary;
            parameter.ParameterName = "@logo";
            parameter.SourceColumn = "logo";
            this._Parameters.Add(parameter);

            parameter = new FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.DbType = System.Data.DbType.Int32;
            parameter.Direction = System.Data.ParameterDirection.Input;
            parameter.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Integer;
            parameter.ParameterName = "@szer_mm";
            parameter.SourceColumn = "szer_mm";
            this._Parameters.Add(parameter);

            parameter = new FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.DbType = System.Data.DbType.Int32;
            parameter.Direction = System.Data.ParameterDirection.Input;
            parameter.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Integer;
            parameter.ParameterName = "@wys_mm";
            parameter.SourceColumn = "wys_mm";
            this._Parameters.Add(parameter);

            parameter = new FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.DbType = System.Data.DbType.AnsiString;
            parameter.Direction = System.Data.ParameterDirection.Input;
            parameter.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Char;
            parameter.ParameterName = "@kod";
            parameter.SourceColumn = "kod";
            this._Parameters.Add(parameter);

            return true;
        }

        /// <summary>
        /// Same flow as the currency version: cast both arguments, return false on a mismatch, find
        /// the target by code, then add or overwrite, returning true.
        /// </summary>
        public override bool UpdateTable(System.Data.DataTable _pfT, System.Data.DataRow _pfR, Aktualizator.KomunikatDelegate _pfD)
        {
            // wirtualny
            D6DS.D6ED_LOGODataTable targetTable = _pfT as D6DS.D6ED_LOGODataTable;
            S7DS.D6Ed_LogoRow sourceRow = _pfR as S7DS.D6Ed_LogoRow;
            if (sourceRow == null || targetTable == null)
                return false;

            // szukamy 
            D6DS.D6ED_LOGORow targetRow = targetTable.FindByKOD(sourceRow.Kod);

            // aktualizujemy
            if (targetRow == null)
            {
                // id_loga is not among the values given to the add method. Only the image, the two
                // dimensions and the code come from the source row.
                targetRow = targetTable.AddD6ED_LOGORow(
                   sourceRow.Logo,
                   sourceRow.Szer_MM,
                   sourceRow.Wys_MM,
                   sourceRow.Kod);
            }
            else
            {
                // Every column taken from the source is overwritten, so an existing logo ends up
                // with the source image and size.
                targetRow.KOD = sourceRow.Kod;
                targetRow.LOGO = sourceRow.Logo;
                targetRow.SZER_MM = sourceRow.Szer_MM;
                targetRow.WYS_MM = sourceRow.Wys_MM;
            }

            return true;
        }

        #endregion
    }

    /// <summary>
    /// Updater for price lists. Unlike the currency and logo updaters, it does not copy a currency
    /// value from the source row; it translates the source's currency code into the target currency
    /// table's WALUTAID.
    /// </summary>
    internal class D6ED_MgCenniki : AktualizatorTabeliAbst
    {
        #region Constructors

        public D6ED_MgCenniki()
        {
            // Delete and update both match on kod. id_cennika is written by the insert and by the
            // update.
            this._DeleteCommand = "delete from mg_cenniki where Kod=@kod";
            this._InsertCommand = "insert into mg_cenniki (id_cennika, nazwa, walutaid, kod) values (@id_cennika, @nazwa, @walutaid, @kod)";
            this._SelectCommand = "select * from mg_cenniki";
            this._UpdateCommand = "update mg_cenniki set id_cennika=@id_cennika, nazwa=@nazwa, walutaid=@walutaid where kod=@kod";
        }

        #endregion

        #region Override From AktualizatorTabeliAbst

        public override DataTable FindSourceTable(DataSet _pfS)
        {
            try
            {
                S7DS sourceDataSet = _pfS as S7DS;
                if (sourceDataSet == null)
                    return null;

                return sourceDataSet.D6Ed_MgCenniki;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Adds the currency table name to cmDictionaryTables. That is the table UpdateTable reads
        /// currencies from, looked up there under the upper-case name D6ED_FKWALUTA.
        /// </summary>
        protected override void DictionaryTablesImpl()
        {
            this.cmDictionaryTables.Add("d6ed_fkwaluta");
        }

        #endregion

        #region Override From AktualizatorTabeliAbst

        /// <summary>
        /// id_cennika is a 16-bit SmallInt, the same type the prices updater uses for its
        /// id_cennika parameter, while walutaid is a 32-bit Integer like WalutaId in the currency
        /// updater.
        /// </summary>
        protected override bool CreateParametersImpl()
        {
            FirebirdSql.Data.FirebirdClient.FbParameter parameter = null;

            parameter = new FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.DbType = System.Data.DbType.Int16;
            parameter.Direction = System.Data.ParameterDirection.Input;
            parameter.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt;
            parameter.ParameterName = "@id_cennika";
            parameter.SourceColumn = "id_cennika";
            this._Parameters.Add(parameter);

            parameter = new FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.DbType = System.Data.DbType.AnsiString;
            parameter.Direction = System.Data.ParameterDirection.Input;
            parameter.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Char;
            parameter.ParameterName = "@nazwa";
            parameter.SourceColumn = "nazwa";
            this._Parameters.Add(parameter);

            parameter = new FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.DbType = System.Data.DbType.Int32;
            parameter.Direction = System.Data.ParameterDirection.Input;
            parameter.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Integer;
            parameter.ParameterName = "@walutaid";
            parameter.SourceColumn = "walutaid";
            this._Parameters.Add(parameter);

            parameter = new FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.DbType = System.Data.DbType.AnsiString;
            parameter.Direction = System.Data.ParameterDirection.Input;
            parameter.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Char;
            parameter.ParameterName = "@kod";
            parameter.SourceColumn = "kod";
            this._Parameters.Add(parameter);

            return true;
        }

        /// <summary>
        /// Maps a source price list to the target. The row is found by Kod, and its currency is
        /// resolved by KodWaluty in the D6ED_FKWALUTA table of the same target data set. If that
        /// table is missing or the code has no row, the method returns false and adds or changes
        /// nothing, for new and existing price lists alike.
        /// </summary>
        public override bool UpdateTable(System.Data.DataTable _pfT, System.Data.DataRow _pfR, Aktualizator.KomunikatDelegate _pfD)
        {
            // wirtualny
            D6DS.D6ED_MGCENNIKIDataTable targetTable = _pfT as D6DS.D6ED_MGCENNIKIDataTable;
            S7DS.D6Ed_MgCennikiRow sourceRow = _pfR as S7DS.D6Ed_MgCennikiRow;
            if (sourceRow == null || targetTable == null)
                return false;

            // szukamy 
            D6DS.D6ED_MGCENNIKIRow targetRow = targetTable.FindByKOD(sourceRow.Kod);

            // aktualizujemy
            if (targetRow == null)
            {
                // szukamy waluty
                D6DS.D6ED_FKWALUTADataTable walutaTable = _pfT.DataSet.Tables["D6ED_FKWALUTA"] as D6DS.D6ED_FKWALUTADataTable;
                // The cast gives null both when no table has this name and when the table found is
                // not the typed currency table.
                if (walutaTable == null)
                    return false;

                // Example: a source price list with KodWaluty 'EUR' is stored only if a row with
                // KOD 'EUR' is already in the target currency table, so currencies have to be in
                // place before their price lists.
                D6DS.D6ED_FKWALUTARow walutaRow = walutaTable.FindByKOD(sourceRow.KodWaluty);
                if (walutaRow == null)
                    return false;

                // The stored currency reference is the target's WALUTAID, not a value from the
                // source row. id_cennika is not among the values passed.
                targetRow = targetTable.AddD6ED_MGCENNIKIRow(
                    sourceRow.Nazwa,
                    walutaRow.WALUTAID,
                    sourceRow.Kod);
            }
            else
            {
                // szukamy waluty
                D6DS.D6ED_FKWALUTADataTable walutaTable = _pfT.DataSet.Tables["D6ED_FKWALUTA"] as D6DS.D6ED_FKWALUTADataTable;
                // The existing-row branch repeats the same lookup before any assignment, so an
                // existing price list with an unknown currency is left untouched rather than
                // partly updated.
                if (walutaTable == null)
                    return false;

                D6DS.D6ED_FKWALUTARow walutaRow = walutaTable.FindByKOD(sourceRow.KodWaluty);
                if (walutaRow == null)
                    return false;

                // All three columns are written only after the currency was found.
                targetRow.KOD = sourceRow.Kod;
                targetRow.NAZWA = sourceRow.Nazwa;
                targetRow.WALUTAID = walutaRow.WALUTAID;
            }

            return true;
        }

        #endregion
    }

    /// <summary>
    /// Updater for prices. A price is identified by a composite key: a text hash built from the
    /// element's index and up to five material codes, together with the price list id. The delete
    /// and update statements match on the same pair.
    /// </summary>
    internal class D6Ed_MgCeny : AktualizatorTabeliAbst
    {
        #region Constructors

        public D6Ed_MgCeny()
        {
            // Both columns of the composite key are needed to identify one price, because the same
            // hash can appear in several price lists.
            this._DeleteCommand = "delete from mg_ceny where hash=@hash and id_cennika=@id_cennika";
            this._InsertCommand = "insert into mg_ceny (hash, id_elem, indeks, nazwa, id_cennika, mat1, mat2, mat3, mat4, mat5, cena) values (@hash, @id_elem, @indeks, @nazwa, @id_cennika, @mat1, @mat2, @mat3, @mat4, @mat5, @cena)";
            this._SelectCommand = "select * from mg_ceny";
            // Matches on hash and id_cennika and rewrites the remaining columns, so the key itself
            // is never changed by this statement.
            this._UpdateCommand = "update mg_ceny set indeks=@indeks, nazwa=@nazwa, cena=@cena, id_elem=@id_elem, mat1=@mat1, mat2=@mat2, mat3=@mat3, mat4=@mat4, mat5=@mat5 where hash=@hash and id_cennika=@id_cennika";
        }

        #endregion

        #region Override From AktualizatorTabeliAbst

        public override DataTable FindSourceTable(DataSet _pfS)
        {
            try
            {
                S7DS sourceDataSet = _pfS as S7DS;
                if (sourceDataSet == null)
                    return null;

                return sourceDataSet.D6Ed_MgCeny;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Registers the three tables that UpdateTable reads from the target data set: price lists,
        /// elements and materials.
        /// </summary>
        protected override void DictionaryTablesImpl()
        {
            this.cmDictionaryTables.Add("d6ed_mgcenniki");
            this.cmDictionaryTables.Add("d6ed_mgelem");
            this.cmDictionaryTables.Add("d6ed_pzmat");
        }

        #endregion

        #region Override From AktualizatorTabeliAbst

        /// <summary>
        /// Eleven input parameters, one for each insert column. cena is the only Decimal,
        /// id_cennika the only SmallInt, and hash, indeks and nazwa are text.
        /// </summary>
        protected override bool CreateParametersImpl()
        {
            FirebirdSql.Data.FirebirdClient.FbParameter parameter = null;

            parameter = new FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.DbType = System.Data.DbType.Int32;
            parameter.Direction = System.Data.ParameterDirection.Input;
            parameter.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Integer;
            parameter.ParameterName = "@id_elem";
            parameter.SourceColumn = "id_elem";
            this._Parameters.Add(parameter);

            parameter = new FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.DbType = System.Data.DbType.AnsiString;
            parameter.Direction = System.Data.ParameterDirection.Input;
            parameter.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Char;
            parameter.ParameterName = "@indeks";
            parameter.SourceColumn = "indeks";
            this._Parameters.Add(parameter);

            parameter = new FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.DbType = System.Data.DbType.AnsiString;
            parameter.Direction = System.Data.ParameterDirection.Input;
            parameter.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Char;
            parameter.ParameterName = "@nazwa";
            parameter.SourceColumn = "nazwa";
            this._Parameters.Add(parameter);

            // The five material slots are integers. They receive material ids, and UpdateTable may
            // set them to null.
            parameter = new FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.DbType = System.Data.DbType.Int32;
            parameter.Direction = System.Data.ParameterDirection.Input;
            parameter.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Integer;
            parameter.ParameterName = "@mat1";
            parameter.SourceColumn = "mat1";
            this._Parameters.Add(parameter);

            parameter = new FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.DbType = System.Data.DbType.Int32;
            parameter.Direction = System.Data.ParameterDirection.Input;
            parameter.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Integer;
            parameter.ParameterName = "@mat2";
            parameter.SourceColumn = "mat2";
            this._Parameters.Add(parameter);

            parameter = new FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.DbType = System.Data.DbType.Int32;
            parameter.Direction = System.Data.ParameterDirection.Input;
            parameter.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Integer;
            parameter.ParameterName = "@mat3";
            parameter.SourceColumn = "mat3";
            this._Parameters.Add(parameter);

            parameter = new FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.DbType = System.Data.DbType.Int32;
            parameter.Direction = System.Data.ParameterDirection.Input;
            parameter.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Integer;
            parameter.ParameterName = "@mat4";
            parameter.SourceColumn = "mat4";
            this._Parameters.Add(parameter);

            parameter = new FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.DbType = System.Data.DbType.Int32;
            parameter.Direction = System.Data.ParameterDirection.Input;
            parameter.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Integer;
            parameter.ParameterName = "@mat5";
            parameter.SourceColumn = "mat5";
            this._Parameters.Add(parameter);

            parameter = new FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.DbType = System.Data.DbType.Decimal;
            parameter.Direction = System.Data.ParameterDirection.Input;
            parameter.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Decimal;
            parameter.ParameterName = "@cena";
            parameter.SourceColumn = "cena";
            this._Parameters.Add(parameter);

            parameter = new FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.DbType = System.Data.DbType.Int16;
            parameter.Direction = System.Data.ParameterDirection.Input;
            parameter.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt;
            parameter.ParameterName = "@id_cennika";
            parameter.SourceColumn = "id_cennika";
            this._Parameters.Add(parameter);

            // hash carries the composite text key built by WygenerujHash.
            parameter = new FirebirdSql.Data.FirebirdClient.FbParameter();
            parameter.DbType = System.Data.DbType.AnsiString;
            parameter.Direction = System.Data.ParameterDirection.Input;
            parameter.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Char;
            parameter.ParameterName = "@hash";
            parameter.SourceColumn = "hash";
            this._Parameters.Add(parameter);

            return true;
        }

        /// <summary>
        /// Resolves a source price into a target row. The price list (by Kod_Cennika) and the
        /// element (by Indeks) must exist in the target data set, or the method returns false
        /// without changes; material codes are optional. It then builds the hash, looks up the
        /// price by hash and price list id, adds or overwrites it, and finally sets each material
        /// column to the material's id or to null.
        /// </summary>
        public override bool UpdateTable(System.Data.DataTable _pfT, System.Data.DataRow _pfR, Aktualizator.KomunikatDelegate _pfD)
        {
            // wirtualny
            D6DS.D6ED_MGCENYDataTable targetTable = _pfT as D6DS.D6ED_MGCENYDataTable;
            S7DS.D6Ed_MgCenyRow sourceRow = _pfR as S7DS.D6Ed_MgCenyRow;
            if (sourceRow == null || targetTable == null)
                return false;
            // The related tables are reached through the target table's own data set, so a table
            // that does not belong to a D6DS is rejected here.
            D6DS targetDataSet = targetTable.DataSet as D6DS;
            if (targetDataSet == null)
                return false;

            // szukamy cennika
            D6DS.D6ED_MGCENNIKIRow cennikRow = targetDataSet.D6ED_MGCENNIKI.FindByKOD(sourceRow.Kod_Cennika);
            // A price whose price list is not yet in the target is refused with false, so price
            // lists have to be processed before their prices.
            if (cennikRow == null)
                return false;

            // szukamy elementu
            D6DS.D6ED_MGELEMRow elemRow = targetDataSet.D6ED_MGELEM.FindByINDEKS(sourceRow.Indeks);
            // The element found by index supplies both ID_ELEM for the row and INDEKS for the
            // hash.
            if (elemRow == null)
                return false;

            // szukamy materiału
            D6DS.D6ED_PZMATRow mat1Row = null;
            // A null material code is not looked up. Checking IsKod_Mat1Null first also avoids
            // reading the typed property, which throws for a null column. A code with no material
            // row leaves the variable null as well.
            if (sourceRow.IsKod_Mat1Null() == false)
                mat1Row = targetDataSet.D6ED_PZMAT.FindByKOD(sourceRow.Kod_Mat1);
            D6DS.D6ED_PZMATRow mat2Row = null;
            if (sourceRow.IsKod_Mat2Null() == false)
                mat2Row = targetDataSet.D6ED_PZMAT.FindByKOD(sourceRow.Kod_Mat2);
            D6DS.D6ED_PZMATRow mat3Row = null;
            if (sourceRow.IsKod_Mat3Null() == false)
                mat3Row = targetDataSet.D6ED_PZMAT.FindByKOD(sourceRow.Kod_Mat3);
            D6DS.D6ED_PZMATRow mat4Row = null;
            if (sourceRow.IsKod_Mat4Null() == false)
                mat4Row = targetDataSet.D6ED_PZMAT.FindByKOD(sourceRow.Kod_Mat4);
            D6DS.D6ED_PZMATRow mat5Row = null;
            if (sourceRow.IsKod_Mat5Null() == false)
                mat5Row = targetDataSet.D6ED_PZMAT.FindByKOD(sourceRow.Kod_Mat5);

            // generujemy hash
            string hash = "";
            // Since elemRow was already checked for null, false here means the hash formatting
            // threw. The update then ends without any change.
            if (this.WygenerujHash(elemRow, mat1Row, mat2Row, mat3Row, mat4Row, mat5Row, out hash) == false)
                return false;

            // szukamy w Comarchu 
            D6DS.D6ED_MGCENYRow cenaRow = targetTable.FindByHASHID_CENNIKA(hash, cennikRow.ID_CENNIKA);

            // aktualizujemy
            if (cenaRow == null)
            {
                // New rows start with all five material columns at 0. The assignments after the
                // if/else replace each one with an id or null.
                cenaRow = targetTable.AddD6ED_MGCENYRow(hash, elemRow.ID_ELEM, sourceRow.Indeks, sourceRow.Nazwa, cennikRow.ID_CENNIKA, 0, 0, 0, 0, 0, sourceRow.Cena);
            }
            else
            {
                // Existing rows get their price, key fields, element and index refreshed, and
                // their material slots reset to 0 before the same assignments.
                cenaRow.CENA = sourceRow.Cena;
                cenaRow.HASH = hash;
                cenaRow.ID_CENNIKA = cennikRow.ID_CENNIKA;
                cenaRow.ID_ELEM = elemRow.ID_ELEM;
                cenaRow.INDEKS = sourceRow.Indeks;
                cenaRow.MAT1 = 0;
                cenaRow.MAT2 = 0;
                cenaRow.MAT3 = 0;
                cenaRow.MAT4 = 0;
                cenaRow.MAT5 = 0;
            }

            // przypisujemy identyfikatory materiałów
            if ((sourceRow.IsKod_Mat1Null() == true) || (sourceRow.Kod_Mat1 == "") || (mat1Row == null))
                cenaRow.SetMAT1Null();
            else
                cenaRow.MAT1 = mat1Row.ID_MATERIALU;

            // Each slot gets the material's ID_MATERIALU only when the source code is present,
            // non-empty and found; otherwise it is set to null and never left at 0. The null test
            // comes first because reading a null typed column throws. Example: a Kod_Mat2 of 'X'
            // with no material row gives MAT2 null and an empty mat2 part in the hash.
            if ((sourceRow.IsKod_Mat2Null() == true) || (sourceRow.Kod_Mat2 == "") || (mat2Row == null))
                cenaRow.SetMAT2Null();
            else
                cenaRow.MAT2 = mat2Row.ID_MATERIALU;

            if ((sourceRow.IsKod_Mat3Null() == true) || (sourceRow.Kod_Mat3 == "") || (mat3Row == null))
                cenaRow.SetMAT3Null();
            else
                cenaRow.MAT3 = mat3Row.ID_MATERIALU;

            if ((sourceRow.IsKod_Mat4Null() == true) || (sourceRow.Kod_Mat4 == "") || (mat4Row == null))
                cenaRow.SetMAT4Null();
            else
                cenaRow.MAT4 = mat4Row.ID_MATERIALU;

            if ((sourceRow.IsKod_Mat5Null() == true) || (sourceRow.Kod_Mat5 == "") || (mat5Row == null))
                cenaRow.SetMAT5Null();
            else
                cenaRow.MAT5 = mat5Row.ID_MATERIALU;

            return true;
        }

        /// <summary>
        /// Builds the price key text: the element's INDEKS followed by the five material codes,
        /// joined by '|', with an empty part for each missing material. Example: index 'A1' with
        /// only material 1 present and coded '0012' gives 'A1|0012||||'. An absent material and one
        /// not found both give an empty part, so the key depends only on materials found in the
        /// target. Returns false and an empty string when the element is null or formatting throws.
        /// </summary>
        private bool WygenerujHash(D6DS.D6ED_MGELEMRow _pfE, D6DS.D6ED_PZMATRow _pfM1, D6DS.D6ED_PZMATRow _pfM2, D6DS.D6ED_PZMATRow _pfM3, D6DS.D6ED_PZMATRow _pfM4, D6DS.D6ED_PZMATRow _pfM5, out string _pfHash)
        {
            // Stays false unless the whole key is built, so every exit other than the success path
            // reports failure.
            bool result = false;

            // wyznaczamy hash dla tabeli/wiersza w Comarchu
            try
            {
                // The out parameter is assigned before any return, which the language requires for
                // the early exit below and which gives callers a defined empty value.
                _pfHash = "";

                if (_pfE == null)
                    return false;

                // co do "materiałów" to sprawdzikonwertowanie do 4 znaków (oczekiwane przez Comarch formatowanie)
                string mat1 = _pfM1 == null ? "" : string.Format("{0:0000}", _pfM1.KOD);
                // Each material code goes through the same four-digit pattern, and a missing
                // material row gives an empty string rather than a placeholder.
                string mat2 = _pfM2 == null ? "" : string.Format("{0:0000}", _pfM2.KOD);
                string mat3 = _pfM3 == null ? "" : string.Format("{0:0000}", _pfM3.KOD);
                string mat4 = _pfM4 == null ? "" : string.Format("{0:0000}", _pfM4.KOD);
                string mat5 = _pfM5 == null ? "" : string.Format("{0:0000}", _pfM5.KOD);
                // The index comes from the element row found by the source index, not from the
                // source row itself.
                string indeks = string.Format("{0}", _pfE.INDEKS);

                // There are always six parts and five separators, so a part's position tells which
                // material slot it belongs to even when some parts are empty.
                _pfHash = string.Format("{0}|{1}|{2}|{3}|{4}|{5}", indeks, mat1, mat2, mat3, mat4, mat5);
                result = true;
            }
            catch (Exception)
            {
                // On any exception the out value is reset to empty and false is returned, which
                // UpdateTable treats as a failed row.
                _pfHash = "";
                return false;
            }

            return result;
        }

        #endregion
    }
}
