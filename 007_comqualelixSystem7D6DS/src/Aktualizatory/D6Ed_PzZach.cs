/*
 * Copies one record of the S7DS D6Ed_PzZach table into the D6DS D6ED_PZZACH table and sets up the
 * Firebird statements for pz_zach, which find rows by uid. UpdateTable first uses WyszukajWiersz
 * to look for an existing target by type code, optional second type code and Bok. It then turns
 * both codes into ids through D6ED_PZTYPY and either adds the row or overwrites it, sending
 * failures to the message delegate. EscapeFiltr keeps quotes inside the DataTable filter that
 * WyszukajWiersz builds from being read as the end of a value.
 */
using System;
using System.Data;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;

namespace com.qualelix.System7.D6.DS.Aktualizatory
{
    internal class D6Ed_PzZach : AktualizatorTabeliAbst
    {
        public D6Ed_PzZach()
            : base()
        {
            // Delete and update find rows by uid, while UpdateTable matches rows by codes and Bok.
            // The update writes only id_typu, id_typu_2, bok and params, so a kod_typu or
            // kod_typu_2 change made in memory is not sent by it.
            _DeleteCommand = "delete from pz_zach where uid=@uid";
            _InsertCommand = "insert into pz_zach (id_typu, id_typu_2, bok, params, kod_typu, kod_typu_2, " +
                             "uid) values (@id_typu, @id_typu_2, @bok, @params, @kod_typu, @kod_typu_2, " +
                             "@uid)";
            _SelectCommand = "select * from pz_zach";
            _UpdateCommand = "update pz_zach set id_typu=@id_typu, id_typu_2=@id_typu_2, bok=@bok, " +
                             "params=@params where uid=@uid";
        }
        /// <summary>
        /// Adds seven input parameters, one for each insert column and in the same order; each
        /// SourceColumn is the parameter name without the @.
        /// </summary>
        protected override bool CreateParametersImpl()
        {
            FbParameter param = null;
            // @ID_TYPU
            param = new FbParameter();
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            param.FbDbType = FbDbType.Integer;
            param.ParameterName = "@id_typu";
            param.SourceColumn = "id_typu";
            _Parameters.Add(param);
            // @ID_TYPU_2
            param = new FbParameter();
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            param.FbDbType = FbDbType.Integer;
            param.ParameterName = "@id_typu_2";
            param.SourceColumn = "id_typu_2";
            _Parameters.Add(param);
            // @BOK
            param = new FbParameter();
            param.DbType = DbType.AnsiString;
            param.Direction = ParameterDirection.Input;
            param.FbDbType = FbDbType.VarChar;
            param.ParameterName = "@bok";
            param.SourceColumn = "bok";
            _Parameters.Add(param);
            // @PARAMS
            param = new FbParameter();
            param.DbType = DbType.AnsiString;
            param.Direction = ParameterDirection.Input;
            param.FbDbType = FbDbType.VarChar;
            param.ParameterName = "@params";
            param.SourceColumn = "params";
            _Parameters.Add(param);
            // @KOD_TYPU
            param = new FbParameter();
            param.DbType = DbType.AnsiString;
            param.Direction = ParameterDirection.Input;
            param.FbDbType = FbDbType.VarChar;
            param.ParameterName = "@kod_typu";
            param.SourceColumn = "kod_typu";
            _Parameters.Add(param);
            // @KOD_TYPU_2
            param = new FbParameter();
            param.DbType = DbType.AnsiString;
            param.Direction = ParameterDirection.Input;
            param.FbDbType = FbDbType.VarChar;
            param.ParameterName = "@kod_typu_2";
            param.SourceColumn = "kod_typu_2";
            // Only kod_typu_2 is marked nullable, matching the optional second type that
            // UpdateTable may leave null.
            param.IsNullable = true;
            _Parameters.Add(param);
            // @UID
            param = new FbParameter();
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            param.FbDbType = FbDbType.Integer;
            param.ParameterName = "@uid";
            param.SourceColumn = "uid";
            _Parameters.Add(param);

            return true;
        }
        /// <summary>
        /// d6ed_pztypy is the only table that UpdateTable searches by code.
        /// </summary>
        protected override void DictionaryTablesImpl()
        {
            cmDictionaryTables.Add("d6ed_pztypy");
        }
        /// <summary>
        /// Returns false when the inputs are null or of the wrong type, when the table is not in a
        /// D6DS, when more than one target row matches, or when KodTypu has no D6ED_PZTYPY row. The
        /// last two cases are reported through _pfD, and every other path ends with true.
        /// </summary>
        public override bool UpdateTable(DataTable _pfT, 
            DataRow _pfR, 
            Aktualizator.KomunikatDelegate _pfD)
        {
            // Jeœli któryœ z parametrów jest pusty
            if (_pfT == null || _pfR == null)
                return false;
            // Skonwertuj parametry
            S7DS.D6Ed_PzZachRow wiersz = _pfR as S7DS.D6Ed_PzZachRow;
            D6DS.D6ED_PZZACHDataTable tabela = _pfT as D6DS.D6ED_PZZACHDataTable;
            // Jeœli któraœ z wartoœci konwersji jest pusta
            if (wiersz == null || tabela == null)
                return false;
            // Pobierz strukturê bazy danych
            D6DS strukturaBazy = tabela.DataSet as D6DS;
            // Jeœli wyst¹pi³ b³¹d
            if (strukturaBazy == null)
                return false;
            // Pobierz wiersz docelowy
            D6DS.D6ED_PZZACHRow wierszDocelowy = null;
            // Wyszukaj wiersz docelowy - poprzez tabelê w parametrze
            if (!WyszukajWiersz(wiersz, strukturaBazy.D6ED_PZZACH, out wierszDocelowy, _pfD))
            {
                // WyszukajWiersz returns false only for null arguments or for more than one match;
                // a search with no match is not a failure.
                _pfD(String.Format("[D6ED_PZZACH][WyszukajWiersz] returns false!"));
                return false;
            }
            // Pobierz rodzic typu
            D6DS.D6ED_PZTYPYRow rodzicTypu = strukturaBazy.D6ED_PZTYPY.FindByKOD(wiersz.KodTypu);
            // Jeœli nie odnaleziono rodzica typu
            if (rodzicTypu == null)
            {
                // The first type is required, so an unknown KodTypu stops the update before any
                // row is added or changed.
                _pfD(String.Format("[D6ED_PZZACH] KodTypu={0} not found!", wiersz.KodTypu));
                return false;
            }
            // Pobierz rodzic typu 2
            D6DS.D6ED_PZTYPYRow rodzicTypu2 = null;
            // Jeœli rodzic typu 2 istnieje
            if (!wiersz.IsKodTypu2Null())
                rodzicTypu2 = strukturaBazy.D6ED_PZTYPY.FindByKOD(wiersz.KodTypu2);
            // Jeœli nie odnaleziono wiersza docelowego, stwórz i uzupe³nij
            if (wierszDocelowy == null)
            {
                // Jeœli rodzic typu 2 nie istnieje
                if (rodzicTypu2 == null)
                    wierszDocelowy = tabela.AddD6ED_PZZACHRow(
                        ID_TYPU : rodzicTypu.ID_TYPU,
                        ID_TYPU_2: 0,
                        BOK     : wiersz.Bok,
                        PARAMS  : "",
                        KOD_TYPU: wiersz.KodTypu,
                        KOD_TYPU_2: "");
                else
                    wierszDocelowy = tabela.AddD6ED_PZZACHRow(
                        ID_TYPU: rodzicTypu.ID_TYPU,
                        ID_TYPU_2: rodzicTypu2.ID_TYPU,
                        BOK: wiersz.Bok,
                        PARAMS: "",
                        KOD_TYPU: wiersz.KodTypu,
                        KOD_TYPU_2: wiersz.KodTypu2);
            }
            // Jeœli istnieje wiersz docelowy, uzupe³nij
            else
            {
                // BOK is left alone because the row was found by that value. ID_TYPU is refreshed
                // from the current base row, and PARAMS is replaced below.
                wierszDocelowy.ID_TYPU = rodzicTypu.ID_TYPU;
                wierszDocelowy.KOD_TYPU = wiersz.KodTypu;
                wierszDocelowy.PARAMS = "";
            }
            // Uzupe³nij ID_TYPU_2 i KOD_TYPU_2
            if (rodzicTypu2 == null)
            {
                // When KodTypu2 is null, or names no row in D6ED_PZTYPY, both columns become null.
                // This also replaces the 0 and the empty string that the add branch stored.
                wierszDocelowy.SetID_TYPU_2Null();
                wierszDocelowy.SetKOD_TYPU_2Null();
            }
            else
            {
                // The id comes from the base row and the code from the source row.
                wierszDocelowy.ID_TYPU_2 = rodzicTypu2.ID_TYPU;
                wierszDocelowy.KOD_TYPU_2 = wiersz.KodTypu2;
            }
            // Uzupe³nij PARAMS
            if (wiersz.IsParamsNull())
                wierszDocelowy.SetPARAMSNull();
            else
                wierszDocelowy.PARAMS = wiersz.Params;
            // The change stays in the in-memory table.
            return true;
        }
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted DataTable filter literal;
        /// for example a'b becomes a''b. Null stays null, and String.Format prints it as empty
        /// text.
        /// </summary>
        private static string EscapeFiltr(string wartosc)
        {
            return wartosc == null ? null : wartosc.Replace("'", "''");
        }
        /// <summary>
        /// Sets _pfW to the one D6ED_PZZACH row whose Kod_Typu, Kod_Typu_2 and Bok equal the source
        /// values, or leaves it null when none does. Returns false only for null arguments or more
        /// than one match, so true with a null _pfW tells the caller to add a new row.
        /// </summary>
        private bool WyszukajWiersz(S7DS.D6Ed_PzZachRow _pfR, D6DS.D6ED_PZZACHDataTable _pfT, out D6DS.D6ED_PZZACHRow _pfW, Aktualizator.KomunikatDelegate _pfD)
        {
            _pfW = null;
            // Jeœli któryœ z parametrów jest pusty
            if (_pfR == null || _pfT == null)
                return false;
            // Zadeklaruj tablicê znalezionych wierszy
            DataRow[] wiersze;
            // Zadeklaruj parametry wyszukiwania
            string filtr = "";
            // Jeœli rodzic 2 nie istnieje
            if (_pfR.IsKodTypu2Null())
            {
                // For example, KodTypu A1, a null KodTypu2 and Bok L give Kod_Typu='A1' and
                // Kod_Typu_2 is null and Bok='L'. The is null form is needed because an equality
                // test never matches a null column.
                filtr = String.Format("Kod_Typu='{0}' and Kod_Typu_2 is null and Bok='{1}'", EscapeFiltr(_pfR.KodTypu), EscapeFiltr(_pfR.Bok));
                // The logged text shows the raw values, without the doubled quotes used in the
                // real filter.
                _pfD(String.Format("Kod_Typu='{0}' and Kod_Typu_2 is null and Bok='{1}'", _pfR.KodTypu, _pfR.Bok));
            }
            else
            {
                // Both codes and Bok must match exactly; a target row with a null Kod_Typu_2 does
                // not match here.
                filtr = String.Format("Kod_Typu='{0}' and Kod_Typu_2='{1}' and Bok='{2}'", EscapeFiltr(_pfR.KodTypu), EscapeFiltr(_pfR.KodTypu2), EscapeFiltr(_pfR.Bok));
                _pfD(String.Format("Kod_Typu='{0}' and Kod_Typu_2='{1}' and Bok='{2}'", _pfR.KodTypu, _pfR.KodTypu2, _pfR.Bok));
            }
            // Wyszukaj wiersze zgodne z tym wzorcem
            wiersze = _pfT.Select(filtr);
            // Jeœli wyst¹pi³ b³¹d w kwerendzie
            if (wiersze.Length > 1)
            {
                // More than one match means the natural key is not unique in the target table, and
                // the update stops instead of picking one of the rows.
                _pfD(String.Format("D6ED_PZZACH - More than one record!"));
                return false;
            }
            // Jeœli istnieje wiersz
            else if (wiersze.Length == 1)
            {
                // The single match becomes the row that UpdateTable overwrites.
                _pfW = wiersze[0] as D6DS.D6ED_PZZACHRow;
                return true;
            }
            // Jeœli nie wyst¹pi³ b³¹d kwerendy
            return true;
        }
        /// <summary>
        /// Returns the D6Ed_PzZach table when the dataset is an S7DS, and null for any other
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
                return zrodloDane.D6Ed_PzZach;
            }
            catch (Exception)
            {
            }
            // Reached only when the body throws; the exception is swallowed and null is returned,
            // as for a dataset of the wrong type.
            return null;
        }
    }
}
