/*
 * Copies one record of the S7DS D6Ed_PzTypy table into the D6DS D6ED_PZTYPYDEF table, matching
 * rows by the string code KOD, and sets up the Firebird statements and parameters for the
 * pz_typy_def table. The constructor fixes the four SQL statements, and CreateParametersImpl
 * builds one input parameter for each column those statements use. DictionaryTablesImpl names the
 * two lookup tables that UpdateTable reads. UpdateTable turns the source row's codes into numeric
 * ids through D6ED_PZTYPY and D6ED_SPUSLUGI, then either adds a target row or overwrites the
 * existing one, and finally resolves every optional column to a copied value or null.
 * FindSourceTable gives the source table of an S7DS dataset.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace com.qualelix.System7.D6.DS.Aktualizatory
{
    /// <summary>
    /// Fills the command strings, the _Parameters list and the cmDictionaryTables list that it
    /// inherits from AktualizatorTabeliAbst, all for the pz_typy_def table.
    /// </summary>
    internal class D6Ed_PzTypyDef : AktualizatorTabeliAbst
    {
        public D6Ed_PzTypyDef()
            : base()
        {
            // Rows are deleted by kod, the same key that UpdateTable uses with FindByKOD on both
            // the source and target tables.
            _DeleteCommand = "delete from pz_typy_def where kod=@kod";
            // Lists 27 columns with kod last, in the same order as the parameters that
            // CreateParametersImpl adds, so each @name here has exactly one matching parameter.
            _InsertCommand = "insert into pz_typy_def (id_typu, modyfik_szer, modyfik_wys, " +
                             "modyfik_gleb, min_szer, min_wys, min_gleb, dopasowuj_elstd, " +
                             "pokazuj_na_linijce, symbol, rysunek, trans_wym, wysuwany, " +
                             "domyslny_konstr, przyciaganie_x, offset_x, przyciaganie_y, " +
                             "offset_y, przyciaganie_z, offset_z, typ_uslugi, id_uslugi, " +
                             "params, komentarz, uzycie, projekt, kod) values (@id_typu, " +
                             "@modyfik_szer, @modyfik_wys, @modyfik_gleb, @min_szer, " +
                             "@min_wys, @min_gleb, @dopasowuj_elstd, @pokazuj_na_linijce, " +
                             "@symbol, @rysunek, @trans_wym, @wysuwany, @domyslny_konstr, " +
                             "@przyciaganie_x, @offset_x, @przyciaganie_y, @offset_y, " +
                             "@przyciaganie_z, @offset_z, @typ_uslugi, @id_uslugi, @params, " +
                             "@komentarz, @uzycie, @projekt, @kod)";
            // Reads every column of the database table, so the loaded table follows the database
            // layout rather than the insert list.
            _SelectCommand = "select * from pz_typy_def";
            // Sets the 26 non-key columns and finds the row by kod, so kod itself is never changed
            // by an update; a row with a new code can only arrive through the insert.
            _UpdateCommand = "update pz_typy_def set id_typu=@id_typu, " +
                             "modyfik_szer=@modyfik_szer, modyfik_wys=@modyfik_wys, " +
                             "modyfik_gleb=@modyfik_gleb, min_szer=@min_szer, " +
                             "min_wys=@min_wys, min_gleb=@min_gleb, " +
                             "dopasowuj_elstd=@dopasowuj_elstd, " +
                             "pokazuj_na_linijce=@pokazuj_na_linijce, symbol=@symbol, " +
                             "rysunek=@rysunek, trans_wym=@trans_wym, wysuwany=@wysuwany, " +
                             "domyslny_konstr=@domyslny_konstr, przyciaganie_x=@przyciaganie_x, " +
                             "offset_x=@offset_x, przyciaganie_y=@przyciaganie_y, " +
                             "offset_y=@offset_y, przyciaganie_z=@przyciaganie_z, " +
                             "offset_z=@offset_z, typ_uslugi=@typ_uslugi, id_uslugi=@id_uslugi, " +
                             "params=@params, komentarz=@komentarz, uzycie=@uzycie, " +
                             "projekt=@projekt where kod=@kod";
        }
        /// <summary>
        /// Builds the 27 parameters named in the statements. Each one is input-only, carries both a
        /// generic DbType and the matching Firebird type, and has a SourceColumn equal to its name
        /// without the @, which ties it to the row column of that name. The method has no failure
        /// path and returns true every time.
        /// </summary>
        protected override bool CreateParametersImpl()
        {
            // Reused for every column, but each block assigns a new FbParameter first, so the list
            // ends up with 27 separate objects.
            FbParameter param = null;
            // @ID_TYPU
            param = new FbParameter();
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            param.FbDbType = FbDbType.Integer;
            param.ParameterName = "@id_typu";
            param.SourceColumn = "id_typu";
            _Parameters.Add(param);
            // @MODYFIK_SZER
            param = new FbParameter();
            // The three modyfik columns are SMALLINT; UpdateTable converts the source booleans to
            // 1 or 0 so they fit here.
            param.DbType = DbType.Int16;
            param.Direction = ParameterDirection.Input;
            param.FbDbType = FbDbType.SmallInt;
            param.ParameterName = "@modyfik_szer";
            param.SourceColumn = "modyfik_szer";
            _Parameters.Add(param);
            // @MODYFIK_WYS
            param = new FbParameter();
            param.DbType = DbType.Int16;
            param.Direction = ParameterDirection.Input;
            param.FbDbType = FbDbType.SmallInt;
            param.ParameterName = "@modyfik_wys";
            param.SourceColumn = "modyfik_wys";
            _Parameters.Add(param);
            // @MODYFIK_GLEB
            param = new FbParameter();
            param.DbType = DbType.Int16;
            param.Direction = ParameterDirection.Input;
            param.FbDbType = FbDbType.SmallInt;
            param.ParameterName = "@modyfik_gleb";
            param.SourceColumn = "modyfik_gleb";
            _Parameters.Add(param);
            // @MIN_SZER
            param = new FbParameter();
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            param.FbDbType = FbDbType.Integer;
            param.ParameterName = "@min_szer";
            param.SourceColumn = "min_szer";
            _Parameters.Add(param);
            // @MIN_WYS
            param = new FbParameter();
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            param.FbDbType = FbDbType.Integer;
            param.ParameterName = "@min_wys";
            param.SourceColumn = "min_wys";
            _Parameters.Add(param);
            // @MIN_GLEB
            param = new FbParameter();
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            param.FbDbType = FbDbType.Integer;
            param.ParameterName = "@min_gleb";
            param.SourceColumn = "min_gleb";
            _Parameters.Add(param);
            // @DOPASOWUJ_ELSTD
            param = new FbParameter();
            // Declared as INTEGER, while UpdateTable copies Dopasowuj_ElStd from the source row or
            // leaves it null.
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            param.FbDbType = FbDbType.Integer;
            param.ParameterName = "@dopasowuj_elstd";
            param.SourceColumn = "dopasowuj_elstd";
            _Parameters.Add(param);
            // @POKAZUJ_NA_LINIJCE
            param = new FbParameter();
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            param.FbDbType = FbDbType.Integer;
            param.ParameterName = "@pokazuj_na_linijce";
            param.SourceColumn = "pokazuj_na_linijce";
            _Parameters.Add(param);
            // @SYMBOL
            param = new FbParameter();
            // symbol and rysunek are sent as raw bytes, and UpdateTable copies them from the
            // source row without any conversion.
            param.DbType = DbType.Binary;
            param.Direction = ParameterDirection.Input;
            param.FbDbType = FbDbType.Binary;
            param.ParameterName = "@symbol";
            param.SourceColumn = "symbol";
            _Parameters.Add(param);
            // @RYSUNEK
            param = new FbParameter();
            param.DbType = DbType.Binary;
            param.Direction = ParameterDirection.Input;
            param.FbDbType = FbDbType.Binary;
            param.ParameterName = "@rysunek";
            param.SourceColumn = "rysunek";
            _Parameters.Add(param);
            // @TRANS_WYM
            param = new FbParameter();
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            param.FbDbType = FbDbType.Integer;
            param.ParameterName = "@trans_wym";
            param.SourceColumn = "trans_wym";
            _Parameters.Add(param);
            // @WYSUWANY
            param = new FbParameter();
            // wysuwany and projekt are SMALLINT flags that UpdateTable fills as 1 for true and 0
            // for false.
            param.DbType = DbType.Int16;
            param.Direction = ParameterDirection.Input;
            param.FbDbType = FbDbType.SmallInt;
            param.ParameterName = "@wysuwany";
            param.SourceColumn = "wysuwany";
            _Parameters.Add(param);
            // @DOMYSLNY_KONSTR
            param = new FbParameter();
            // domyslny_konstr holds a numeric type id, not the code string that the source row
            // carries; UpdateTable does the translation.
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            param.FbDbType = FbDbType.Integer;
            param.ParameterName = "@domyslny_konstr";
            param.SourceColumn = "domyslny_konstr";
            _Parameters.Add(param);
            // @PRZYCIAGANIE_X
            param = new FbParameter();
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            param.FbDbType = FbDbType.Integer;
            param.ParameterName = "@przyciaganie_x";
            param.SourceColumn = "przyciaganie_x";
            _Parameters.Add(param);
            // @OFFSET_X
            param = new FbParameter();
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            param.FbDbType = FbDbType.Integer;
            param.ParameterName = "@offset_x";
            param.SourceColumn = "offset_x";
            _Parameters.Add(param);
            // @PRZYCIAGANIE_Y
            param = new FbParameter();
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            param.FbDbType = FbDbType.Integer;
            param.ParameterName = "@przyciaganie_y";
            param.SourceColumn = "przyciaganie_y";
            _Parameters.Add(param);
            // @OFFSET_Y
            param = new FbParameter();
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            param.FbDbType = FbDbType.Integer;
            param.ParameterName = "@offset_y";
            param.SourceColumn = "offset_y";
            _Parameters.Add(param);
            // @PRZYCIAGANIE_Z
            param = new FbParameter();
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            param.FbDbType = FbDbType.Integer;
            param.ParameterName = "@przyciaganie_z";
            param.SourceColumn = "przyciaganie_z";
            _Parameters.Add(param);
            // @OFFSET_Z
            param = new FbParameter();
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            param.FbDbType = FbDbType.Integer;
            param.ParameterName = "@offset_z";
            param.SourceColumn = "offset_z";
            _Parameters.Add(param);
            // @TYP_USLUGI
            param = new FbParameter();
            // typ_uslugi is copied straight from the source, while id_uslugi below is looked up
            // from the service code.
            param.DbType = DbType.Int16;
            param.Direction = ParameterDirection.Input;
            param.FbDbType = FbDbType.SmallInt;
            param.ParameterName = "@typ_uslugi";
            param.SourceColumn = "typ_uslugi";
            _Parameters.Add(param);
            // @ID_USLUGI
            param = new FbParameter();
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            param.FbDbType = FbDbType.Integer;
            param.ParameterName = "@id_uslugi";
            param.SourceColumn = "id_uslugi";
            _Parameters.Add(param);
            // @PARAMS
            param = new FbParameter();
            // params is a plain ANSI VARCHAR; it is one of the two text columns here, kod being
            // the other.
            param.DbType = DbType.AnsiString;
            param.Direction = ParameterDirection.Input;
            param.FbDbType = FbDbType.VarChar;
            param.ParameterName = "@params";
            param.SourceColumn = "params";
            _Parameters.Add(param);
            // @KOMENTARZ
            param = new FbParameter();
            // komentarz and uzycie are sent as binary even though the source holds them as
            // strings; UpdateTable encodes them as Windows-1250 bytes before they reach these
            // parameters.
            param.DbType = DbType.Binary;
            param.Direction = ParameterDirection.Input;
            param.FbDbType = FbDbType.Binary;
            param.ParameterName = "@komentarz";
            param.SourceColumn = "komentarz";
            _Parameters.Add(param);
            // @UZYCIE
            param = new FbParameter();
            param.DbType = DbType.Binary;
            param.Direction = ParameterDirection.Input;
            param.FbDbType = FbDbType.Binary;
            param.ParameterName = "@uzycie";
            param.SourceColumn = "uzycie";
            _Parameters.Add(param);
            // @PROJEKT
            param = new FbParameter();
            param.DbType = DbType.Int16;
            param.Direction = ParameterDirection.Input;
            param.FbDbType = FbDbType.SmallInt;
            param.ParameterName = "@projekt";
            param.SourceColumn = "projekt";
            _Parameters.Add(param);
            // @KOD
            param = new FbParameter();
            // kod comes last, matching its position in the insert and its role as the key in
            // delete and update.
            param.DbType = DbType.AnsiString;
            param.Direction = ParameterDirection.Input;
            param.FbDbType = FbDbType.VarChar;
            param.ParameterName = "@kod";
            param.SourceColumn = "kod";
            _Parameters.Add(param);

            // Reached every time; the caller gets no signal about individual parameters.
            return true;
        }
        /// <summary>
        /// These are the two tables that UpdateTable searches by code: d6ed_pztypy for the type id
        /// and the default-construction id, and d6ed_spuslugi for the service id.
        /// </summary>
        protected override void DictionaryTablesImpl()
        {
            cmDictionaryTables.Add("d6ed_pztypy");
            cmDictionaryTables.Add("d6ed_spuslugi");
        }
        /// <summary>
        /// Returns false and changes nothing when either argument is null, when the row or table is
        /// not of the expected typed class, when the table does not belong to a D6DS, or when
        /// D6ED_PZTYPY has no row with the source Kod. Otherwise it writes the target row and ends
        /// with true. The message delegate _pfD is not used in this method.
        /// </summary>
        public override bool UpdateTable(DataTable _pfT, 
            DataRow _pfR, 
            Aktualizator.KomunikatDelegate _pfD)
        {
            // Jeœli któryœ z parametrów jest pusty
            if (_pfT == null || _pfR == null)
                return false;
            // Skonwertuj parametry
            S7DS.D6Ed_PzTypyRow wiersz = _pfR as S7DS.D6Ed_PzTypyRow;
            // The source row comes from S7DS and the target table from D6DS; if either object has
            // another type, the as-cast gives null and the check below stops the update.
            D6DS.D6ED_PZTYPYDEFDataTable tabela = _pfT as D6DS.D6ED_PZTYPYDEFDataTable;
            // Jeœli któraœ z wartoœci konwersji jest pusta
            if (wiersz == null || tabela == null)
                return false;
            // Pobierz strukturê bazy danych
            D6DS strukturaBazy = tabela.DataSet as D6DS;
            // Jeœli wyst¹pi³ b³¹d
            if (strukturaBazy == null)
                return false;
            // Pobierz wiersz z numerem docelowym
            D6DS.D6ED_PZTYPYDEFRow wierszTabeli = tabela.FindByKOD(wiersz.Kod);
            // Pobierz rodzic bazowy
            D6DS.D6ED_PZTYPYRow rodzic = strukturaBazy.D6ED_PZTYPY.FindByKOD(wiersz.Kod);
            // Jeœli nie odnaleziono bazowego rodzica
            if (rodzic == null)
                return false;
            // Pobierz rodzic puszki
            D6DS.D6ED_PZTYPYRow rodzicPuszki = null;
            // Jeœli istnieje rodzic puszki
            if (!wiersz.IsDomyslny_KonstrNull() && wiersz.Domyslny_Konstr != "")
                rodzicPuszki = strukturaBazy.D6ED_PZTYPY.FindByKOD(wiersz.Domyslny_Konstr);
            // Pobierz us³ugê
            D6DS.D6ED_SPUSLUGIRow usluga = null;
            // Jeœli istnieje us³uga
            if (!wiersz.IsKod_UslugiNull())
                usluga = strukturaBazy.D6ED_SPUSLUGI.FindByKOD(wiersz.Kod_Uslugi);
            // Jeœli nie odnaleziono wiersza docelowego, stwórz i uzupe³nij
            if (wierszTabeli == null)
            {
                // A missing target row is added with ID_TYPU taken from the D6ED_PZTYPY row of the
                // same code, and with sizes, snap and offset values copied from the source.
                // Booleans become 1 or 0, so Modyfik_Szer true stores 1. The literal values given
                // for DOPASOWUJ_ELSTD, POKAZUJ_NA_LINIJCE, SYMBOL, RYSUNEK, TRANS_WYM,
                // DOMYSLNY_KONSTR, TYP_USLUGI, ID_USLUGI, PARAMS, KOMENTARZ and UZYCIE never
                // remain, because every one of those eleven columns is set again after the
                // if/else.
                wierszTabeli = tabela.AddD6ED_PZTYPYDEFRow(
                    ID_TYPU                 : rodzic.ID_TYPU,
                    MODYFIK_SZER            : Convert.ToInt16(wiersz.Modyfik_Szer ? 1 : 0),
                    MODYFIK_WYS             : Convert.ToInt16(wiersz.Modyfik_Wys ? 1 : 0),
                    MODYFIK_GLEB            : Convert.ToInt16(wiersz.Modyfik_Gleb ? 1 : 0),
                    MIN_SZER                : wiersz.Min_Szer,
                    MIN_WYS                 : wiersz.Min_Wys,
                    MIN_GLEB                : wiersz.Min_Gleb,
                    DOPASOWUJ_ELSTD         : 0x00000001,
                    POKAZUJ_NA_LINIJCE      : 0x00000001,
                    SYMBOL                  : null,
                    RYSUNEK                 : null,
                    TRANS_WYM               : 0x00000001,
                    WYSUWANY                : wiersz.Wysuwany ? (short)1 : (short)0,
                    DOMYSLNY_KONSTR         : 0x00000001,
                    PRZYCIAGANIE_X          : wiersz.Przyciaganie_X,
                    OFFSET_X                : wiersz.Offset_X,
                    PRZYCIAGANIE_Y          : wiersz.Przyciaganie_Y,
                    OFFSET_Y                : wiersz.Offset_Y,
                    PRZYCIAGANIE_Z          : wiersz.Przyciaganie_Z,
                    OFFSET_Z                : wiersz.Offset_Z,
                    TYP_USLUGI              : 0,
                    ID_USLUGI               : 0,
                    PARAMS                  : "",
                    KOMENTARZ               : null,
                    UZYCIE                  : null,
                    PROJEKT                 : wiersz.Projekt ? (short)1 : (short)0,
                    KOD                     : wiersz.Kod);
            }
            // Jeœli istnieje wiersz docelowy, uzupe³nij
            else
            {
                // An existing row keeps its KOD, since it was found by that code, and every other
                // column is rewritten. The value written here is later replaced by the ID_TYPU of
                // the D6ED_PZTYPY row whose code is Domyslny_Konstr. A null or empty code, or one
                // missing from D6ED_PZTYPY, leaves the column null rather than failing the update.
                wierszTabeli.DOMYSLNY_KONSTR = 0x00000000;
                // Later replaced by the source Dopasowuj_ElStd, or by null when the source value
                // is null.
                wierszTabeli.DOPASOWUJ_ELSTD = 0x00000000;
                // Refreshed from the base row on every call, so a changed ID_TYPU in D6ED_PZTYPY
                // reaches this table the next time the record is copied.
                wierszTabeli.ID_TYPU = rodzic.ID_TYPU;
                // Later replaced by POZYCJANR of the D6ED_SPUSLUGI row found by Kod_Uslugi; a null
                // service code, or one with no row, leaves the column null.
                wierszTabeli.ID_USLUGI = 0;
                // Later replaced by the source Komentarz encoded with Windows-1250, a single-byte
                // code page, so a 12-character comment becomes 12 bytes; a null comment stays
                // null.
                wierszTabeli.KOMENTARZ = null;
                // The minimum sizes and, below, the snap and offset values are copied as they are,
                // with no range check.
                wierszTabeli.MIN_GLEB = wiersz.Min_Gleb;
                wierszTabeli.MIN_SZER = wiersz.Min_Szer;
                wierszTabeli.MIN_WYS = wiersz.Min_Wys;
                // SMALLINT flag: true stores 1 and false stores 0, matching the add branch.
                wierszTabeli.MODYFIK_GLEB = wiersz.Modyfik_Gleb ? (short)1 : (short)0;
                wierszTabeli.MODYFIK_SZER = wiersz.Modyfik_Szer ? (short)1 : (short)0;
                wierszTabeli.MODYFIK_WYS = wiersz.Modyfik_Wys ? (short)1 : (short)0;
                wierszTabeli.OFFSET_X = wiersz.Offset_X;
                wierszTabeli.OFFSET_Y = wiersz.Offset_Y;
                wierszTabeli.OFFSET_Z = wiersz.Offset_Z;
                // Later replaced by the source Params text, or by null.
                wierszTabeli.PARAMS = "";
                // Later replaced by the source Pokazuj_Na_Linijce, or by null.
                wierszTabeli.POKAZUJ_NA_LINIJCE = 0;
                wierszTabeli.PROJEKT = wiersz.Projekt ? (short)1 : (short)0;
                wierszTabeli.PRZYCIAGANIE_X = wiersz.Przyciaganie_X;
                wierszTabeli.PRZYCIAGANIE_Y = wiersz.Przyciaganie_Y;
                wierszTabeli.PRZYCIAGANIE_Z = wiersz.Przyciaganie_Z;
                // RYSUNEK and SYMBOL are later replaced by the source bytes, or by null.
                wierszTabeli.RYSUNEK = null;
                wierszTabeli.SYMBOL = null;
                // TRANS_WYM and TYP_USLUGI are later replaced by the source values, or by null.
                wierszTabeli.TRANS_WYM = 0;
                wierszTabeli.TYP_USLUGI = 0;
                // Later replaced by the source Uzycie encoded with Windows-1250, the same encoding
                // used for KOMENTARZ, or by null.
                wierszTabeli.UZYCIE = null;
                wierszTabeli.WYSUWANY = wiersz.Wysuwany ? (short)1 : (short)0;
            }
            // Uzupe³nij DOMYSLNY_KONSTR
            if (rodzicPuszki == null)
                wierszTabeli.SetDOMYSLNY_KONSTRNull();
            else
                wierszTabeli.DOMYSLNY_KONSTR = rodzicPuszki.ID_TYPU;
            // Uzupe³nij DOPASOWUJ_ELSTD
            if (wiersz.IsDopasowuj_ElStdNull())
                wierszTabeli.SetDOPASOWUJ_ELSTDNull();
            else
                wierszTabeli.DOPASOWUJ_ELSTD = wiersz.Dopasowuj_ElStd;
            // Uzupe³nij ID_USLUGI
            if (usluga == null)
                wierszTabeli.SetID_USLUGINull();
            else
                wierszTabeli.ID_USLUGI = usluga.POZYCJANR;
            // Kodowanie
            Encoding cp1250 = Encoding.GetEncoding("Windows-1250");
            // Uzupe³nij KOMENTARZ
            if (wiersz.IsKomentarzNull())
                wierszTabeli.SetKOMENTARZNull();
            else
                wierszTabeli.KOMENTARZ = cp1250.GetBytes(wiersz.Komentarz);
            // Uzupe³nij PARAMS
            if (wiersz.IsParamsNull())
                wierszTabeli.SetPARAMSNull();
            else
                wierszTabeli.PARAMS = wiersz.Params;
            // Uzupe³nij POKAZUJ_NA_LINIJCE
            if (wiersz.IsPokazuj_Na_LinijceNull())
                wierszTabeli.SetPOKAZUJ_NA_LINIJCENull();
            else
                wierszTabeli.POKAZUJ_NA_LINIJCE = wiersz.Pokazuj_Na_Linijce;
            // Uzupe³nij RYSUNEK
            if (wiersz.IsRysunekNull())
                wierszTabeli.SetRYSUNEKNull();
            else
                wierszTabeli.RYSUNEK = wiersz.Rysunek;
            // Uzupe³nij SYMBOL
            if (wiersz.IsSymbolNull())
                wierszTabeli.SetSYMBOLNull();
            else
                wierszTabeli.SYMBOL = wiersz.Symbol;
            // Uzupe³nij TRANS_WYM
            if (wiersz.IsTrans_WymNull())
                wierszTabeli.SetTRANS_WYMNull();
            else
                wierszTabeli.TRANS_WYM = wiersz.Trans_Wym;
            // Uzupe³nij TYP_USLUGI
            if (wiersz.IsTyp_UslugiNull())
                wierszTabeli.SetTYP_USLUGINull();
            else
                wierszTabeli.TYP_USLUGI = wiersz.Typ_Uslugi;
            // Uzupe³nij UZYCIE
            if (wiersz.IsUzycieNull())
                wierszTabeli.SetUZYCIENull();
            else
                wierszTabeli.UZYCIE = cp1250.GetBytes(wiersz.Uzycie);

            // At this point every column has been set from the source or from a lookup. The row
            // change is only made in the in-memory table, and writing it to Firebird relies on the
            // statements and parameters defined above.
            return true;
        }
        /// <summary>
        /// Returns the D6Ed_PzTypy table when the dataset is an S7DS, and null for any other
        /// dataset or a null argument.
        /// </summary>
        public override DataTable FindSourceTable(DataSet _pfS)
        {
            try
            {
                // Skonwertuj parametr
                S7DS zrodloDane = _pfS as S7DS;
                // Jeœli wyst¹pi³ b³¹d
                if (zrodloDane == null)
                    return null;
                // Zwróæ tabelê Ÿród³ow¹
                return zrodloDane.D6Ed_PzTypy;
            }
            catch (Exception)
            {
            }
            // Reached only when the body throws; the exception is swallowed and the caller sees
            // the same null as for a dataset of the wrong type.
            return null;
        }
    }
}
