/*
 * Synchronizes one database table with rows imported from a spreadsheet. InicjujPrzetwarzanie
 * loads the table, builds maps from input positions to table columns, and builds string-keyed
 * lookups. Przetwarzaj is then called once per input row: it resolves relation Uids, then updates
 * the row with the same unique key or adds a new one. ZakonczPrzetwarzanie writes the result back,
 * by bulk copy into an empty table or by adapter updates otherwise. Relation and dictionary
 * lookups use other instances found in P.PtDict, and their Klucze caches are shared so a lookup is
 * built once per target table and column set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using com.qualelix.ZentaRo.ExcelGenerator;
using com.qualelix.System7.Narzedzia;
using com.qualelix.tools;

namespace com.qualelix.KUpdate.System7Plugin
{
	class PrzetwarzanieTabeli : IDisposable
	{
		/// <summary>
		/// Only wraps the configured relations here; their target instances and key dictionaries
		/// are resolved later in InicjujPrzetwarzanie, because they need other instances already
		/// registered in P.PtDict.
		/// </summary>
		public PrzetwarzanieTabeli(PrzetwarzanieTabeli_Parametry _p, KonfiguracjaPlikuXLS _konfig)
		{
			P = _p;
			Konfig = _konfig;
			foreach (Relacja r in Konfig.relacje)
			{
				Relacje.Add(new PrzetwarzanieTabeli_Relacja(r));
			}
		}

		public PrzetwarzanieTabeli_Parametry P { get; private set; }

		public KonfiguracjaPlikuXLS Konfig { get; private set; }

		/// <summary>
		/// Filled by PobierzTabele and kept until ZakonczPrzetwarzanie, where SqlCommandBuilder
		/// derives the insert, update and delete commands from its select.
		/// </summary>
		public SqlDataAdapter daDB;
		public DataTable Tabela { get; private set; }
		/// <summary>
		/// True when the loaded table had no rows, for example after CzyscTabelePrzedAktualizacja;
		/// ZakonczPrzetwarzanie then uses SqlBulkCopy instead of adapter updates.
		/// </summary>
		public bool TabelaPusta { get; private set; }

		private List<string> _Kolumny;
		private List<string> _KolumnyAktualizowane;
		/// <summary>
		/// Working copy of the current input row, sized to _Kolumny so that relation UID columns
		/// appended after the input columns have a slot to receive resolved Uids.
		/// </summary>
		private object[] _Wiersz;
		/// <summary>
		/// Paired with the Dst array: entry i copies source position Src[i] into table column
		/// Dst[i]; only the first _IloscKolumnAktualizacji entries are valid.
		/// </summary>
		private int[] _IndeksyKolumnAktualizacjiSrc;
		private int[] _IndeksyKolumnAktualizacjiDst;
		private int _IloscKolumnAktualizacji = 0;
		private int[] _IndeksyKolumnDodawaniaSrc;
		private int[] _IndeksyKolumnDodawaniaDst;
		private int _IloscKolumnDodawania = 0;
		private int indeksUidDodawaniaDst;
		/// <summary>
		/// Decremented before use, so added rows get temporary Uids -1, -2, -3 and so on.
		/// </summary>
		private long uidNowegoWiersza = 0;
		private PrzetwarzanieTabeli_Kolumna[] _KolumnyPkSrc;
		private PrzetwarzanieTabeli_Kolumna[] _KolumnyPkDst;
		/// <summary>
		/// Maps the unique-key string of each existing or added row to that row, so repeated keys
		/// in the input update one row instead of adding duplicates.
		/// </summary>
		private IDictionary<string, DataRow> _PK;
		public int WierszeDodane { get; private set; }
		public int WierszeZmodyfikowane { get; private set; }

		private List<PrzetwarzanieTabeli_Relacja> Relacje = new List<PrzetwarzanieTabeli_Relacja>();
		/// <summary>
		/// Key-to-Uid lookups over this table, filled by other instances whose relations or
		/// dictionaries point here; relation lookups use the target columns joined with '_',
		/// dictionary lookups use the dictionary column name.
		/// </summary>
		private Dictionary<string, IDictionary<string, Int64>> _Klucze = new Dictionary<string, IDictionary<string, Int64>>();
		public Dictionary<string, IDictionary<string, Int64>> Klucze
		{
			get { return _Klucze; }
		}

		public string plikXml;
		public long tPrzetwarzanie { get; set; }

		public void InicjujPrzetwarzanie(NarzedziaXML.ImportujDataTableArg _a)
		{
			int ticks;
			// The delete runs before PobierzTabele, so the loaded table is empty and the final
			// write takes the bulk-copy path.
			if (Konfig.czyscTabelePrzedAktualizacja)
			{
				ticks = Environment.TickCount;
				CzyscTabelePrzedAktualizacja();
				if (P.Info) P.PPF.WyswietlKomunikat("- czyszczenie tabeli: " + P.Czas(ticks));
			}

			daDB = new SqlDataAdapter();

			ticks = Environment.TickCount;
			PobierzTabele();
			if (P.Info) P.PPF.WyswietlKomunikat("- wczytywanie tabeli z bazy: " + P.Czas(ticks));

			// Positions in this list are the source indexes used against rows passed to
			// Przetwarzaj, so its order must match the layout of those rows.
			_Kolumny = new List<string>();
			foreach (NarzedziaXML.KonwerterDanych kd in _a.konwertery.Values)
			{
				_Kolumny.Add(kd.Nazwa);
			}

			//Dodanie do kolumn xls kolumn UID relacji (niewystepujacych w xls)
			foreach (PrzetwarzanieTabeli_Relacja r in Relacje)
			{
				// A relation UID column that is absent from the input gets a slot at the end,
				// where AktualizujRelacjeUIDWWierszu stores the resolved Uid.
				if (IndeksKolumny(r.Relacja.KolumnaZrodlowaUID) == -1)
				{
					_Kolumny.Add(r.Relacja.KolumnaZrodlowaUID);
				}
			}

			_KolumnyAktualizowane = new List<string>();
			// Runs after the UID columns are appended, so when no explicit list exists the default
			// list can include them.
			UstawKolumnyAktualizowane();

			//przygotowanie kluczy relacji
			if (Relacje.Count > 0)
			{
				ticks = Environment.TickCount;

				foreach (PrzetwarzanieTabeli_Relacja r in Relacje)
				{
					if (IndeksKolumny(_Kolumny, r.Relacja.KolumnaZrodlowaUID) == -1)
					{
						_Kolumny.Add(r.Relacja.KolumnaZrodlowaUID);
					}

					PrzetwarzanieTabeli pt;
					// A relation target must have its own configuration in P.PtDict; its lookup is
					// built from the database table, not from rows processed in this run.
					if (!P.PtDict.TryGetValue(r.Relacja.TabelaDocelowa, out pt))
					{
						throw new Exception("Brak pliku konfiguracji XLS dla tabeli " + r.Relacja.TabelaDocelowa);
					}

					r.TabelaDocelowaPT = pt;

					r.KolumnaZrodlowaUIDIndeks = IndeksKolumny(r.Relacja.KolumnaZrodlowaUID);

					foreach (PrzetwarzanieTabeli_Skladnik s in r.Skladniki)
					{
						int ix = IndeksKolumny(s.Skladnik.KolumnaZrodlowa);
						// The case flag follows the target column, unless the component goes
						// through a dictionary table, where the compared value lives in the
						// dictionary column instead.
						bool cs = P.KolumnaCS(pt.Konfig.nazwaTabeli, s.Skladnik.KolumnaDocelowa);
						if (!String.IsNullOrEmpty(s.Skladnik.TabelaSlownika))
						{
							PrzetwarzanieTabeli ptSlownika;
							if (!P.PtDict.TryGetValue(s.Skladnik.TabelaSlownika, out ptSlownika))
							{
								throw new Exception("Brak pliku konfiguracji XLS dla tabeli " + s.Skladnik.TabelaSlownika);
							}
							s.TabelaSlownikaPT = ptSlownika;
							s.KluczTabeliSlownika = DajKluczTabeliSlownika(s);
							cs = P.KolumnaCS(ptSlownika.Konfig.nazwaTabeli, s.Skladnik.KolumnaSlownika);
						}
						s.KolumnaZrodlowa = PrzetwarzanieTabeli_Kolumna.Daj(ix, cs);
					}
					r.Klucz = DajKluczRelacji(r);
				}

				if (P.Info) P.PPF.WyswietlKomunikat("- generowanie kluczy relacji: " + P.Czas(ticks));
			}

			// Both arrays are sized to the full list, but columns missing from either the input or
			// the table are skipped, so the used count can be smaller.
			_IndeksyKolumnAktualizacjiSrc = new int[_KolumnyAktualizowane.Count];
			_IndeksyKolumnAktualizacjiDst = new int[_KolumnyAktualizowane.Count];
			_IloscKolumnAktualizacji = 0;
			foreach (string s in _KolumnyAktualizowane)
			{
				int ixSrc = IndeksKolumny(s);
				int ixDst = Tabela.Columns.IndexOf(s);
				if (ixSrc >= 0 && ixDst >= 0)
				{
					_IndeksyKolumnAktualizacjiSrc[_IloscKolumnAktualizacji] = ixSrc;
					_IndeksyKolumnAktualizacjiDst[_IloscKolumnAktualizacji] = ixDst;
					_IloscKolumnAktualizacji++;
				}
			}

			// The add map covers every table column that also appears in the input, not just the
			// updated ones.
			_IndeksyKolumnDodawaniaSrc = new int[Tabela.Columns.Count];
			_IndeksyKolumnDodawaniaDst = new int[Tabela.Columns.Count];
			_IloscKolumnDodawania = 0;
			foreach (DataColumn dc in Tabela.Columns)
			{
				int ixSrc = IndeksKolumny(dc.ColumnName);
				int ixDst = Tabela.Columns.IndexOf(dc.ColumnName);
				if (ixSrc >= 0 && ixDst >= 0)
				{
					_IndeksyKolumnDodawaniaSrc[_IloscKolumnDodawania] = ixSrc;
					_IndeksyKolumnDodawaniaDst[_IloscKolumnDodawania] = ixDst;
					_IloscKolumnDodawania++;
				}
			}

			// Is -1 when the table has no Uid column; added rows then keep the column defaults.
			indeksUidDodawaniaDst = Tabela.Columns.IndexOf("Uid");
			uidNowegoWiersza = 0;

			ticks = Environment.TickCount;
			_KolumnyPkSrc = IndeksyKolumn(_Kolumny, Konfig.kluczUnikalny);
			_KolumnyPkDst = DajIndeksyKolumn(Tabela.Columns, Konfig.kluczUnikalny);
			// GetTotalMemory(true) forces a collection, so the difference roughly measures the key
			// dictionary; this runs even when Info is off.
			long mem1 = GC.GetTotalMemory(true);
			_PK = DajKlucz(Tabela, _KolumnyPkDst);
			if (P.Info)
			{
				long mem2 = GC.GetTotalMemory(true);
				P.PPF.WyswietlKomunikat("- generowanie klucza tabeli: " + P.Czas(ticks) + ",  pamięć: " + ((mem2 - mem1) / 1024 / 1024) + "MB");
			}

			WierszeDodane = 0;
			WierszeZmodyfikowane = 0;
			_Wiersz = new object[_Kolumny.Count];
			tPrzetwarzanie = Environment.TickCount;
		}

		public void Przetwarzaj(object[] r)
		{
			// Relation Uids are written into the copy, so the caller's array is not changed.
			r.CopyTo(_Wiersz, 0);

			//wszystkie tabele wczesniej przeliczone i zapisane w Relacje
			AktualizujRelacjeUIDWWierszu();

			// In this mode only relations are resolved; the row is neither matched, updated nor
			// added.
			if (Konfig.usunRekordyWystepujaceWPlikuXLS)
			{
				return;
			}

			DataRow dr = null;
			string key = String.Empty;
			// Without a unique key every input row updates the first table row. On an empty table
			// the first row is added under key "", and later calls update that row.
			if (_KolumnyPkSrc.Length > 0)
			{
				key = DajWartoscKlucza(_Wiersz, _KolumnyPkSrc);
				_PK.TryGetValue(key, out dr);
			}
			else
			{
				if (Tabela.Rows.Count > 0)
					dr = Tabela.Rows[0];
			}
			if (dr != null)
			{
				KopiujRekord(_Wiersz, _IndeksyKolumnAktualizacjiSrc, dr, _IndeksyKolumnAktualizacjiDst, _IloscKolumnAktualizacji);
				// SetModified throws on rows that are not Unchanged, such as rows added earlier in
				// this run. It also makes the adapter send an update even when the values are
				// equal, and it keeps the row from being deleted by
				// UsunRekordyNieWystepujaceWPlikuXLS.
				if (dr.RowState == DataRowState.Unchanged)
					dr.SetModified();
				WierszeZmodyfikowane++;
				return;
			}

			dr = Tabela.NewRow();
			KopiujRekord(_Wiersz, _IndeksyKolumnDodawaniaSrc, dr, _IndeksyKolumnDodawaniaDst, _IloscKolumnDodawania);
			if (indeksUidDodawaniaDst >= 0)
			{
				dr[indeksUidDodawaniaDst] = --uidNowegoWiersza;
			}
			Tabela.Rows.Add(dr);
			// Registers the new row so a later input row with the same key updates it instead of
			// adding another.
			_PK.Add(key, dr);
			WierszeDodane++;
		}

		private void AktualizujRelacjeUIDWWierszu()
		{
			foreach (PrzetwarzanieTabeli_Relacja r in Relacje)
			{
				StringBuilder sb = new StringBuilder();
				bool first = false;
				foreach (PrzetwarzanieTabeli_Skladnik s in r.Skladniki)
				{
					if (first) sb.Append('\n');
					first = true;
					object o = _Wiersz[s.KolumnaZrodlowa.Indeks];
					if (s.TabelaSlownikaPT != null)
					{
						if (!(o is DBNull))
						{
							string x = s.KolumnaZrodlowa.ToString(o);
							// Replaces the raw value with the dictionary's Uid; a value missing
							// from the dictionary table makes the indexer throw
							// KeyNotFoundException.
							o = s.KluczTabeliSlownika[x];
						}
						if (o is DBNull)
						{
							sb.Append('\u0001');
						}
						else
						{
							sb.Append(o.ToString());
						}
					}
					else
					{
						if (o is DBNull)
						{
							sb.Append('\u0001');
						}
						else
						{
							sb.Append(s.KolumnaZrodlowa.ToString(o));
						}
					}
				}

				long ix;
				// With no matching target row, the relation column is set to DBNull.
				if (r.Klucz.TryGetValue(sb.ToString(), out ix))
				{
					_Wiersz[r.KolumnaZrodlowaUIDIndeks] = ix;
				}
				else
				{
					_Wiersz[r.KolumnaZrodlowaUIDIndeks] = DBNull.Value;
				}
			}
		}

		void KopiujRekord(object[] rSrc, int[] indekstKolumnSrc, DataRow rDst, int[] indeksyKolumnDst, int iloscKolumn)
		{
			for (int i = 0; i < iloscKolumn; i++)
			{
				try
				{
					rDst[indeksyKolumnDst[i]] = rSrc[indekstKolumnSrc[i]];
				}
				catch (Exception e)
				{
					// Rethrows with the column name so a type or constraint failure can be traced
					// to a column; the original error is kept as the inner exception.
					throw new Exception(String.Format("Cannot write data in column: {0}", rDst.Table.Columns[indeksyKolumnDst[i]].ColumnName), e);
				}
			}
		}

		private IDictionary<string, Int64> DajKluczRelacji(PrzetwarzanieTabeli_Relacja relacja)
		{
			IDictionary<string, Int64> dict = null;
			// Returns null when the relation has no components.
			if (relacja.Relacja.Skladniki.Count > 0)
			{
				PrzetwarzanieTabeli pt = relacja.TabelaDocelowaPT;
				StringBuilder sb = new StringBuilder();
				bool first = false;
				foreach (PrzetwarzanieTabeli_Skladnik s in relacja.Skladniki)
				{
					// For target columns Kod and Typ the cache key is "Kod_Typ"; another relation
					// over the same columns reuses the cached lookup.
					if (first) sb.Append('_');
					sb.Append(s.Skladnik.KolumnaDocelowa);
					first = true;
				}
				string key = sb.ToString();
				if (!pt.Klucze.TryGetValue(key, out dict))
				{
					List<string> kolumny = new List<String>();
					foreach (PrzetwarzanieTabeli_Skladnik s in relacja.Skladniki)
					{
						kolumny.Add(s.Skladnik.KolumnaDocelowa);
					}
					dict = DajKlucz(relacja.Relacja.TabelaDocelowa, kolumny);
					pt.Klucze.Add(key, dict);
				}
			}
			return dict;
		}

		public int IndeksKolumny(string nazwaKolumny)
		{
			return IndeksKolumny(_Kolumny, nazwaKolumny);
		}

		public int IndeksKolumny(List<string> _kolumny, string nazwaKolumny)
		{
			// Case-insensitive match; returns -1 when the name is absent.
			return _kolumny.FindIndex(s => String.Compare(s, nazwaKolumny, true) == 0);
		}

		public PrzetwarzanieTabeli_Kolumna[] IndeksyKolumn(List<string> _kolumny, string[] nazwyKolumn)
		{
			List<PrzetwarzanieTabeli_Kolumna> tmp = new List<PrzetwarzanieTabeli_Kolumna>(nazwyKolumn.Length);
			foreach (string nazwaKolumny in nazwyKolumn)
			{
				int ix = IndeksKolumny(_kolumny, nazwaKolumny);
				bool cs = P.KolumnaCS(Konfig.nazwaTabeli, nazwaKolumny);
				tmp.Add(PrzetwarzanieTabeli_Kolumna.Daj(ix, cs));
			}
			return tmp.ToArray();
		}

		private PrzetwarzanieTabeli_Kolumna[] DajIndeksyKolumn(DataColumnCollection dcc, string[] nazwyKolumn)
		{
			List<PrzetwarzanieTabeli_Kolumna> tmp = new List<PrzetwarzanieTabeli_Kolumna>(nazwyKolumn.Length);
			foreach (string nazwaKolumny in nazwyKolumn)
			{
				int ix = dcc.IndexOf(nazwaKolumny);
				bool cs = P.KolumnaCS(Konfig.nazwaTabeli, nazwaKolumny);
				tmp.Add(PrzetwarzanieTabeli_Kolumna.Daj(ix, cs));
			}
			return tmp.ToArray();
		}

		private void PobierzTabele()
		{
			string cmd;

			ISet<string> wyliczane = P.DajKolumnyWyliczane(Konfig.nazwaTabeli);
			if (wyliczane != null && wyliczane.Count > 0)
			{
				StringBuilder sb = new StringBuilder();
				// "where 0 = 1" returns only the schema, which is enough to list the columns and
				// leave out the computed ones.
				cmd = string.Format("select * from {0} where 0 = 1", Konfig.nazwaTabeli);
				using (DataTable t = ExcelTools.DajTabeleZBazyDanych(P.SqlConn, cmd))
				{
					foreach (DataColumn dc in t.Columns)
					{
						if (!wyliczane.Contains(dc.ColumnName))
							sb.Append(dc.ColumnName).Append(',');
					}
					// Removes the trailing comma.
					sb.Length -= 1;
				}
				cmd = string.Format("select {0} from {1}", sb.ToString(), Konfig.nazwaTabeli);
			}
			else
			{
				cmd = string.Format("select * from {0}", Konfig.nazwaTabeli);
			}

			Tabela = ExcelTools.DajTabeleZBazyDanych(P.SqlConn, daDB, cmd);
			TabelaPusta = (Tabela.Rows.Count == 0);
		}

		private void CzyscTabelePrzedAktualizacja()
		{
			string cmd = string.Format("delete from {0}", Konfig.nazwaTabeli);
			using (SqlCommand sqlCmd = new SqlCommand(cmd, P.SqlConn))
			{
				// Waits up to 300 seconds, since a full-table delete can be slow.
				sqlCmd.CommandTimeout = 300;
				sqlCmd.CommandType = CommandType.Text;
				sqlCmd.ExecuteNonQuery();
			}
		}

		private void KopiujDaneZTabeliDoBazy(SqlConnection sqlConn, int timeout, string nazwaTabeli, DataTable tabela)
		{
			using (SqlBulkCopy bulkCopy = new SqlBulkCopy(sqlConn))
			{
				bulkCopy.BulkCopyTimeout = timeout;
				bulkCopy.DestinationTableName = nazwaTabeli;
				foreach (DataColumn dc in tabela.Columns)
				{
					// Columns are mapped by name, so column order in the database table does not
					// matter.
					bulkCopy.ColumnMappings.Add(dc.ColumnName, dc.ColumnName);
				}
				bulkCopy.WriteToServer(tabela);
			}
		}

		private void UsunRekordyNieWystepujaceWPlikuXLS(DataTable tabelaDB)
		{
			//wszystkie wiersze nieprzetworzone - znaczy ze nie wystepuja w pliku XLS
			//usunac ich
			foreach (DataRow dr in tabelaDB.Rows)
			{
				// Rows that were matched are Modified and new rows are Added, so only rows still
				// Unchanged were absent from the input.
				if (dr.RowState == DataRowState.Unchanged)
				{
					dr.Delete();
				}
			}
		}

		private void UstawKolumnyAktualizowane()
		{
			string plikXLS = Konfig.plikXLS.FullName;
			_KolumnyAktualizowane.Clear();
			// Sheet Arkusz3 may list the updated columns explicitly. Only when it lists none is
			// the default list built, and then optionally trimmed by sheet Arkusz6; a failure to
			// read Arkusz6 counts as no such sheet.
			DataTable zap = ExcelTools.DajTabeleZPlikuXLS(plikXLS, @"select * from [Arkusz3$]", "Arkusz3");

			if (zap.Columns.Contains("KolumnaAktualizowana"))
			{
				foreach (DataRow dr in zap.Rows)
				{
					if (dr["KolumnaAktualizowana"] != DBNull.Value)
					{
						_KolumnyAktualizowane.Add((string)dr["KolumnaAktualizowana"]);
					}
				}
			}

			if (_KolumnyAktualizowane.Count == 0)
			{
				//cala kolumny z _Kolumny nie wystepujace w relacjach
				foreach (string s in _Kolumny)
				{
					// The default excludes the uid column and every column used as a relation
					// component source.
					if (String.Compare(s, "uid", true) != 0)
					{
						bool addKolumna = true;
						foreach (Relacja r in Konfig.relacje)
						{
							foreach (SkladnikRelacji sr in r.Skladniki)
							{
								if (String.Compare(s, sr.KolumnaZrodlowa, true) == 0)
								{
									addKolumna = false;
									break;
								}
							}
						}
						if (addKolumna)
						{
							_KolumnyAktualizowane.Add(s);
						}
					}
				}

				//tylko wskazane przez (KolumnaNieaktualizowana) - jezeli taki arkusz istnieje
				DataTable kna;
				try
				{
					kna = ExcelTools.DajTabeleZPlikuXLS(plikXLS, @"select * from [Arkusz6$]", "Arkusz6");
				}
				catch
				{
					kna = null;
				}
				if (kna != null)
				{
					if (kna.Columns.Contains("KolumnaNieaktualizowana"))
					{
						foreach (DataRow dr in kna.Rows)
						{
							if (dr["KolumnaNieaktualizowana"] != DBNull.Value)
							{
								string column = (string)dr["KolumnaNieaktualizowana"];
								int ix = IndeksKolumny(_KolumnyAktualizowane, column);
								if (ix != -1)
								{
									//jezeli kolumna nieaktualizowalna zostala wskzana w Alrkusz6,
									//to usunac ja z tablicy kolumn do aktualizacji
									_KolumnyAktualizowane.RemoveAt(ix);
								}
							}
						}
					}
				}
			}

			//usuniecie kolumn niezbedne w wersji desktop
			if (plikXLS.ToUpper().Contains("KT_SYSTEM7_DBO_PARAMETRYBAZY"))
			{
				// These columns are removed for this file even when Arkusz3 lists them explicitly.
				string[] skipColumns = new string[] {"NUMERZAKLADUKOMPLETACJI", "NumerTworcyBibliotek", "NumerWykonawcy", "NUMERPROJEKTANTA",
					"NUMEREKSPOZYCJI", "NUMERMONTERA", "NUMERZGLASZAJACEGO", "NumerPrzedstawicielaHandlowego", "NUMERBIURAZARZADU"
					, "IdentyfikatorBazy", "KodSerweraCR"
				};
				foreach (string scol in skipColumns)
				{
					int ix = IndeksKolumny(_KolumnyAktualizowane, scol);
					if (ix != -1)
					{
						_KolumnyAktualizowane.RemoveAt(ix);
					}
				}
			}
		}

		public static string DajWartoscKlucza(object[] r, PrzetwarzanieTabeli_Kolumna[] kolumny)
		{
			StringBuilder sb = new StringBuilder();
			int ilosc = kolumny.Length;
			for (int i = 0; i < ilosc; i++)
			{
				object o = r[kolumny[i].Indeks];
				if (i > 0) sb.Append('\n');//znak wyjatkowy
				if (o is DBNull)
				{
					sb.Append('\u0001');//znak wyjatkowy
				}
				else
				{
					sb.Append(kolumny[i].ToString(o));
				}
			}
			return sb.ToString();
		}

		private IDictionary<string, Int64> DajKluczTabeliSlownika(PrzetwarzanieTabeli_Skladnik skladnik)
		{
			IDictionary<string, Int64> dict = null;
			PrzetwarzanieTabeli Pt = skladnik.TabelaSlownikaPT;
			if (Pt != null)
			{
				// Dictionary lookups are cached under the column name alone, unlike relation
				// lookups.
				if (!Pt.Klucze.TryGetValue(skladnik.Skladnik.KolumnaSlownika, out dict))
				{
					List<string> kolumny = new List<string>();
					kolumny.Add(skladnik.Skladnik.KolumnaSlownika);
					dict = DajKlucz(Pt.Konfig.nazwaTabeli, kolumny);
					Pt.Klucze.Add(skladnik.Skladnik.KolumnaSlownika, dict);
				}
			}
			return dict;
		}

		private IDictionary<string, Int64> DajKlucz(string nazwaTabeli, List<string> kolumny)
		{
			IDictionary<string, Int64> dict = new Dictionary<string, Int64>();
			StringBuilder cmd = new StringBuilder("select ");
			foreach (string kolumna in kolumny)
			{
				// Columns that are not case-sensitive are selected as upper(...). For columns A
				// (case-sensitive) and B (not) the query is "select A, upper(B),  Uid from T".
				if (P.KolumnaCS(nazwaTabeli, kolumna))
				{
					cmd.Append(kolumna);
				}
				else
				{
					cmd.AppendFormat("upper({0})", kolumna);
				}
				cmd.Append(", ");
			}
			cmd.Append(" Uid from ").Append(nazwaTabeli);
			int iloscKolumn = kolumny.Count;
			// Uid is selected last, so its ordinal equals the number of key columns; the cast
			// requires it to arrive as a 64-bit integer.
			int ixKluczaDst = iloscKolumn;
			using (SqlCommand sqlCmd = new SqlCommand(cmd.ToString(), P.SqlConn))
			{
				using (SqlDataReader rdr = sqlCmd.ExecuteReader())
				{
					while (rdr.Read())
					{
						StringBuilder sb = new StringBuilder();
						for (int i = 0; i < iloscKolumn; i++)
						{
							object o = rdr[i];
							if (i > 0) sb.Append('\n');//znak wyjatkowy
							if (o is DBNull)
							{
								sb.Append('\u0001');//znak wyjatkowy
							}
							else
							{
								sb.Append(o.ToString());
							}
						}
						string key = sb.ToString();
						long value = (long)rdr[ixKluczaDst];
						// For duplicate keys the first Uid read is kept.
						if (!dict.ContainsKey(key))
						{
							dict.Add(key, value);
						}
					}
				}
			}
			return dict;
		}

		public IDictionary<string, DataRow> DajKlucz(DataTable dt, PrzetwarzanieTabeli_Kolumna[] kolumny)
		{
			Dictionary<string, DataRow> dict = new Dictionary<string, DataRow>();
			foreach (DataRow dr in dt.Rows)
			{
				string key = DajWartoscKlucza(dr.ItemArray, kolumny);
				// For duplicate keys the first row is kept; later rows with that key are not
				// reachable through the lookup.
				if (!dict.ContainsKey(key))
					dict.Add(key, dr);
			}
			return dict;
		}

		public void ZakonczPrzetwarzanie()
		{
			if (P.Info) P.PPF.WyswietlKomunikat("- przygotowanie paczki zapisu: " + P.Czas(tPrzetwarzanie));

			const int sqlTimeout = 600;

			// Deletes run before the write so they go out in the same adapter update.
			if (Konfig.usunRekordyNieWystepujaceWPlikuXLS)
			{
				UsunRekordyNieWystepujaceWPlikuXLS(Tabela);
			}

			long gct = 0;
			long t4 = Environment.TickCount;
			// An empty table holds only added rows, so all of them can be bulk-copied without
			// generated commands.
			if (TabelaPusta)
			{
				KopiujDaneZTabeliDoBazy(P.SqlConn, sqlTimeout, Konfig.nazwaTabeli, Tabela);
				if (P.Info) P.PPF.WyswietlKomunikat("- zapis danych do bazy \"BULK\": " + P.Czas(t4));
			}
			else
			{
				using (SqlCommandBuilder b = new SqlCommandBuilder(daDB))
				{
					daDB.InsertCommand = b.GetInsertCommand();
					daDB.UpdateCommand = b.GetUpdateCommand();
					daDB.DeleteCommand = b.GetDeleteCommand();

					daDB.InsertCommand.CommandTimeout = sqlTimeout;
					daDB.UpdateCommand.CommandTimeout = sqlTimeout;
					daDB.DeleteCommand.CommandTimeout = sqlTimeout;

					// Failing rows are marked with errors and the rest continue; the handler keeps
					// the first error of each pass.
					daDB.ContinueUpdateOnError = true;

					Exception wyjatek = null;
					daDB.RowUpdated += delegate(object s, SqlRowUpdatedEventArgs a)
					{
						if (a.Errors != null)
						{
							if (wyjatek == null)
								wyjatek = a.Errors;
						}
					};

					int nwierszy = Tabela.Rows.Count;
					// Each pass sends only rows still pending, because successful rows are
					// accepted. Passes repeat at most once per row, stopping when a pass updates
					// nothing or updates every row at once.
					for (int i = 0; i < nwierszy; i++)
					{
						//To ponowne wywolanie metody Update dla tyc wierszacg
						// ktorych operacja wyzwolona sin ie udala (z pustym Errors)
						wyjatek = null;

						int updated = daDB.Update(Tabela);

						if (updated == 0 || updated == nwierszy)
						{
							break;
						}
					}

					if (wyjatek != null)
					{
						// Only an error from the last pass is raised; errors from earlier passes
						// are cleared before each retry.
						throw wyjatek;
					}

					gct = GC.GetTotalMemory(true);
					// PamiecMaks keeps the highest memory use seen across tables.
					if (gct > P.PamiecMaks) P.PamiecMaks = gct;

					if (P.Info) P.PPF.WyswietlKomunikat("- zapis do bazy: " + P.Czas(t4));
				}
			}

			if (P.Info)
			{
				P.PPF.WyswietlKomunikat("- wierszy dodanych: " + WierszeDodane + ", wierszy zmodyfikowanych: " + WierszeZmodyfikowane);
				P.PPF.WyswietlKomunikat("- całkowity czas przetwarzania pliku: " + P.Czas(tPrzetwarzanie));
				P.PPF.WyswietlKomunikat("- zuzycie pamięci:  " + (gct / 1024 / 1024) + "MB");
			}

		}

		#region IDisposable Members

		/// <summary>
		/// Releases the key dictionary, the loaded table and the adapter; calling it again is
		/// harmless because each is checked for null.
		/// </summary>
		public void Dispose()
		{
			if (_PK != null)
				_PK.Clear();

			if (Tabela != null)
			{
				Tabela.Dispose();
				Tabela = null;
			}
			if (daDB != null)
			{
				daDB.Dispose();
				daDB = null;
			}
		}

		#endregion
	}
}
