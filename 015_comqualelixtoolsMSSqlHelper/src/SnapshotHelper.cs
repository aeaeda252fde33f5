#define USE_BCP

using System;
using System.IO;
using System.Collections.Generic;

using Microsoft.SqlServer.Management.Smo;

using com.qualelix.tools.Procesy;
using BCP = com.qualelix.tools.Procesy.BCP;

namespace com.qualelix.tools.MSSqlHelper
{
	public static class SnapshotHelper
	{
		#region struct SchematSnapshotaArgs --------------------------------------
		public class SchematSnapshotaArgs
		{
			#region Pola i składowe
			public List<String> ListaPlikow
			{
				[System.Diagnostics.DebuggerStepThrough]
				get
				{
					return _ListaPlikow;
				}
			}

			protected List<String> _ListaPlikow = new List<String>();
			#endregion
		}
		#endregion
		#region delegate SchematSnapshotaHandler ---------------------------------
		public delegate void SchematSnapshotaHandler(Object _pfS, SchematSnapshotaArgs _pfA);
		#endregion

		#region Métodos
		#region WykonajSnapshot -- 
		public static Boolean WykonajSnapshot(Definicje.KontekstBazy _pfKB, ref DirectoryInfo _pfDI, Boolean _pfGenDane, SchematSnapshotaHandler _pfSch)
		{
			try
			{
				if (_pfKB == null
					|| _pfKB.DB == null
					|| _pfDI == null
					|| _pfDI.Exists == false)
				{
					Komunikaty.DystrybutorKomunikatow.Instancja.ZglosBledneWejscie();
					return false;
				}
				
				if (_pfSch != null)
					_pfSch.Invoke(null, null);

				_pfDI = PrzygotujKatalog(_pfDI, _pfKB.DB.Name, true);
				if (_pfDI != null)
					_pfDI.Refresh();
				SkonfigurujOpcje();

				if (_pfDI == null || _pfDI.Exists == false)
				{
					Komunikaty.DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Komunikaty.Komunikat("Target directory not created"));
					return false;
				}
				
				foreach (DatabaseRole _DR in _pfKB.DB.Roles)
				{
					if (_DR.IsFixedRole == false)
					{
						_ScriptingOptions.FileName = PrzygotujPlik(_pfDI.FullName, _DR.Name, "", "ROLE");
						_DR.Script(_ScriptingOptions);
					}
					else
						Komunikaty.DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Komunikaty.Komunikat(String.Format("Skipping role: {0}", _DR.Name)));
				}

				foreach (User _U in _pfKB.DB.Users)
				{
					if (_U.Name == "EvdalixApp") // strasznie zapaszcze pod SQL Server 2005 Express File Stream generuje usera "Dbo" i takim sie nie da zaimportowac. 
					{
						_ScriptingOptions.FileName = PrzygotujPlik(_pfDI.FullName, _U.Name, "", "USER");
						_U.Script(_ScriptingOptions);
					}
					else
						Komunikaty.DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Komunikaty.Komunikat(String.Format("Skipping user: {0}", _U.Name)));
				}

				foreach (Schema _S in _pfKB.DB.Schemas)
				{
					_ScriptingOptions.FileName = PrzygotujPlik(_pfDI.FullName, _S.Name, "", "SCHM");
					_S.Script(_ScriptingOptions);
				}

				foreach (Synonym _SYNO in _pfKB.DB.Synonyms)
				{
				}

				foreach (Table _TBL in _pfKB.DB.Tables)
				{
					if (_TBL.IsSystemObject == false)
					{
						_ScriptingOptions.FileName = PrzygotujPlik(_pfDI.FullName, _TBL.Name, _TBL.Schema, "TBLS");
						_TBL.Script(_ScriptingOptions);

						foreach (Check _CH in _TBL.Checks)
						{
							_CH.Script(_ScriptingOptions);
						}

						foreach (ForeignKey _FK in _TBL.ForeignKeys)
						{
							_FK.Script(_ScriptingOptions);
						}

						foreach (Index _I in _TBL.Indexes)
						{
							_I.Script(_ScriptingOptions);
						}

						foreach (Trigger _TR in _TBL.Triggers)
						{
							_TR.Script(_ScriptingOptions);
						}

						if (_pfGenDane == true)
						{
							String _SC = String.Format("{0}\\{1}.{2}.dat", _pfDI.FullName, _TBL.Schema, _TBL.Name);

							BCP.BCPParametry _PARAMS = new BCP.BCPParametry(_pfKB.SK.ParametryPolaczenia.Nazwa, _pfKB.SK.ParametryPolaczenia.Uzytkownik, _pfKB.SK.ParametryPolaczenia.Haslo, _SC, BCP.BCPParametry.enTryb.Eksport, _pfKB.DB.Name, _TBL.Schema, _TBL.Name);
							System.Diagnostics.Process _PROC = BCP.BCPWywolanie.Wykonaj(_PARAMS);
							if (_PROC.ExitCode != 0)
							{
								Komunikaty.DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Komunikaty.Komunikat(String.Format("Export failed: {0}", _TBL.Name)));
								return false;
							}
						}
					}
					else
						Komunikaty.DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Komunikaty.Komunikat(String.Format("Skipping table: {0}", _TBL.Name)));
				}

				foreach (StoredProcedure _SP in _pfKB.DB.StoredProcedures)
				{
					if ((_SP.IsSystemObject == false) && !_SP.IsEncrypted)
					{
						_ScriptingOptions.FileName = PrzygotujPlik(_pfDI.FullName, _SP.Name, _SP.Schema, "SPRO");
						_SP.Script(_ScriptingOptions);
					}
					else
						Komunikaty.DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Komunikaty.Komunikat(String.Format("Skipping stored procedure: {0}", _SP.Name)));
				}

				foreach (DatabaseDdlTrigger _TR in _pfKB.DB.Triggers)
				{
					if (_TR.IsSystemObject == false)
					{
						_ScriptingOptions.FileName = PrzygotujPlik(_pfDI.FullName, _TR.Name, "", "TRGR");
						_TR.Script(_ScriptingOptions);
					}
					else
						Komunikaty.DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Komunikaty.Komunikat(String.Format("Skipping trigger: {0}", _TR.Name)));
				}

				foreach (UserDefinedAggregate _UDA in _pfKB.DB.UserDefinedAggregates)
				{
				}

				foreach (UserDefinedDataType _UDDT in _pfKB.DB.UserDefinedDataTypes)
				{
				}

				foreach (UserDefinedFunction _UDF in _pfKB.DB.UserDefinedFunctions)
				{
					if (_UDF.IsSystemObject == false)
					{
						_ScriptingOptions.FileName = PrzygotujPlik(_pfDI.FullName, _UDF.Name, _UDF.Schema, "USDF");
						_UDF.Script(_ScriptingOptions);
					}
					else
						Komunikaty.DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Komunikaty.Komunikat(String.Format("Skipping udf: {0}", _UDF.Name)));
				}

				foreach (UserDefinedType _UDT in _pfKB.DB.UserDefinedTypes)
				{
				}

				foreach (View _V in _pfKB.DB.Views)
				{
					if (_V.IsSystemObject == false && !_V.IsEncrypted)
					{
						_ScriptingOptions.FileName = PrzygotujPlik(_pfDI.FullName, _V.Name, _V.Schema, "VIEW");
						_V.Script(_ScriptingOptions);
					}
					else
						Komunikaty.DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Komunikaty.Komunikat(String.Format("Skipping view: {0}", _V.Name)));
				}

				foreach (XmlSchemaCollection _XSC in _pfKB.DB.XmlSchemaCollections)
				{
				}

				return true;
			}
			catch (Exception _EXC)
			{
				Komunikaty.DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Komunikaty.Komunikat(_EXC.Message, _EXC));
			}
			return false;
		}
		#endregion

		#region PrzygotujKatalog -- 
		static DirectoryInfo PrzygotujKatalog(DirectoryInfo _pfDI, String _pfdb, Boolean _pfczysc)
		{
			try
			{
				if (_pfDI == null || _pfDI.Exists == false || _pfdb == null || _pfdb.Length == 0)
				{
					Komunikaty.DystrybutorKomunikatow.Instancja.ZglosBledneWejscie();
					return null;
				}

				DateTime _CDT = DateTime.Now;
				String _FN = String.Format("{0}\\{1}.{2:0000}{3:00}{4:00}.{5:00}{6:00}", _pfDI.FullName, _pfdb, _CDT.Year, _CDT.Month, _CDT.Day, _CDT.Hour, _CDT.Minute);
				DirectoryInfo _DI = new DirectoryInfo(_FN);

				if (_DI.Exists == false)
					_DI.Create();

				if (_pfczysc == true)
				{
					foreach (FileSystemInfo _FSI in _DI.GetFileSystemInfos())
					{
						FileInfo _FI = (FileInfo)_FSI;
						_FI.Delete();
					}
				}

				return _DI;
			}
			catch (Exception _EXC)
			{
				Komunikaty.DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Komunikaty.Komunikat(_EXC.Message, _EXC));
			}
			return null;
		}
		#endregion

		#region SkonfigurujOpcje -- 
		static void SkonfigurujOpcje()
		{
			_ScriptingOptions.AllowSystemObjects = false;
			_ScriptingOptions.Default = true; // scripts database defaults
			_ScriptingOptions.DriAll = false; // dali wszystko dali bez sensu
			_ScriptingOptions.DriAllConstraints = true;
			_ScriptingOptions.DriAllKeys = true;
			_ScriptingOptions.DriChecks = false; // wydupczy nam pozniej temat
			_ScriptingOptions.DriClustered = true;
			_ScriptingOptions.DriDefaults = true;
			_ScriptingOptions.DriForeignKeys = false; // wydupczy nam pozniej temat, bo to klucze w samych tabelach
			_ScriptingOptions.DriIncludeSystemNames = true;
			_ScriptingOptions.DriIndexes = false; // by wyeliminowac indeksy xmlowe co powoduja errory - dodamy je pozniej w trascie
			_ScriptingOptions.DriNonClustered = true;
			_ScriptingOptions.DriPrimaryKey = true;
			_ScriptingOptions.DriUniqueKeys = true;
			_ScriptingOptions.DriWithNoCheck = true; // bez tego zostana wygenerowane CHECK NO CHECK, co nam sie nie spodoba
			_ScriptingOptions.EnforceScriptingOptions = true; // niesamowicie wazne
	
			_ScriptingOptions.AppendToFile = true;
			_ScriptingOptions.SchemaQualifyForeignKeysReferences = true;
			_ScriptingOptions.Permissions = true;
			_ScriptingOptions.IncludeIfNotExists = true;
			_ScriptingOptions.NoExecuteAs = false;
			_ScriptingOptions.NoCollation = true;
		}
		#endregion

		#region PrzygotujPlik -- 
		static String PrzygotujPlik(String _pfkatalog, String _pfnazwa, String _pfschemat, String _pftyp)
		{
			try
			{
				if (_pfkatalog == null || _pfkatalog.Length == 0 || _pfnazwa == null || _pfnazwa.Length == 0 || _pftyp == null || _pftyp.Length == 0)
				{
					Komunikaty.DystrybutorKomunikatow.Instancja.ZglosBledneWejscie();
					return null;
				}

				Komunikaty.DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Komunikaty.Komunikat(String.Format("Generating script for {0}: {1}", _pftyp, _pfnazwa)));
				String _NAZWA = String.Format("{0}\\{1}.{2}.{3}.sql", _pfkatalog, _pftyp, _pfschemat, _pfnazwa);
				return _NAZWA;
			}
			catch (Exception _EXC)
			{
				Komunikaty.DystrybutorKomunikatow.Instancja.PublikujKomunikat(_EXC);
			}
			return null;
		}
		#endregion

		#region ZaimportujSnapshot -- 
		public static Boolean ZaimportujSnapshot(Definicje.KontekstBazy _pfKB, DirectoryInfo _pfDI, Boolean _pfGenDane, SchematSnapshotaHandler _pfSch)
		{
			try
			{
				if (_pfKB == null || _pfDI == null || _pfDI.Exists == false)
				{
					Komunikaty.DystrybutorKomunikatow.Instancja.ZglosBledneWejscie();
					return false;
				}

				SchematSnapshotaArgs _SCHRARGS = new SchematSnapshotaArgs();
				ZaladujPliki(_pfDI, _SCHRARGS);

				if (_pfSch != null)
					_pfSch.Invoke(null, _SCHRARGS);

				Dictionary<String, FileInfo> _validFiles = new Dictionary<String, FileInfo>();
				foreach (FileInfo _FI in _pfDI.GetFileSystemInfos("*.sql"))
					if (_SCHRARGS.ListaPlikow.Contains(_FI.Name) == true)
						_validFiles.Add(_FI.Name, _FI);

				/* upewniamy sie, ze petla while sie uruchomi */
				Int32 _licz = _validFiles.Count + 1;
				Boolean _interactive = false;

				while (_validFiles.Count > 0)
				{
					if (_licz == _validFiles.Count)
					{
						if (!_interactive)
						{
							Komunikaty.KomunikatPytanie _KOMPYT = new Komunikaty.KomunikatPytanie("\r\nLast iteration failed. You can select:\r\nYES - next iteration will be interactive (every operations you must accept)\r\nNO - for finishing process", Komunikaty.KomunikatPytanie.enWariantOdpowiedzi.YesNo);
							Komunikaty.DystrybutorKomunikatow.Instancja.PublikujKomunikat(_KOMPYT);
							if (_KOMPYT.Odpowiedz == Komunikaty.KomunikatPytanie.enOdpowiedz.Yes)
							{
								Komunikaty.DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Komunikaty.Komunikat("Interactive"));
								_interactive = true;
							}
							else
							{
								Komunikaty.DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Komunikaty.Komunikat("User aborted operation"));
								return false;
							}
						}
						else
						{
							return false;
						}
					}

					_licz = _validFiles.Count;
					Dictionary<String, FileInfo> _tmp = new Dictionary<String, FileInfo>();

					foreach (FileInfo _FI in _validFiles.Values)
					{
						if (_FI != null)
						{
							Boolean _exec = true;

							if (_interactive)
							{
								Komunikaty.KomunikatPytanie _KOMPYT2 = new Komunikaty.KomunikatPytanie(String.Format("Do you want execute script: {0}", _FI.Name), Komunikaty.KomunikatPytanie.enWariantOdpowiedzi.YesNo);
								Komunikaty.DystrybutorKomunikatow.Instancja.PublikujKomunikat(_KOMPYT2);
								if (_KOMPYT2.Odpowiedz == Komunikaty.KomunikatPytanie.enOdpowiedz.No)
									_exec = false;
							}

							if (_exec)
							{
								if (SkryptHelper.WykonajSkrypt(_pfKB, _FI) == true)
									Komunikaty.DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Komunikaty.Komunikat("Script finished"));
								else
								{
									_tmp.Add(_FI.Name, _FI);
									Komunikaty.DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Komunikaty.Komunikat("Script failed"));
								}
							}
						}
					}

					/* dla rekurencji sprawdzajacej, czy nadal istnieja jeszcze pliki  */
					_validFiles.Clear();
					foreach (FileInfo _FI in _tmp.Values)
						_validFiles.Add(_FI.Name, _FI);

					_tmp.Clear();
				}
			
#if (USE_BCP)
				if (_pfGenDane == true)
				{
					foreach (FileSystemInfo _FSI in _pfDI.GetFileSystemInfos("*.*.dat"))
					{
						FileInfo _FI = (FileInfo)_FSI;
						_validFiles.Add(_FI.Name, _FI);
					}

					_licz = _validFiles.Count + 1;
					_interactive = false;

					while (_validFiles.Count > 0 && _licz > _validFiles.Count)
					{
						_licz = _validFiles.Count;
						Dictionary<String, FileInfo> _tmp = new Dictionary<String, FileInfo>();

						foreach (FileInfo _FI in _validFiles.Values)
						{
							if (_FI != null)
							{
								Komunikaty.DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Komunikaty.Komunikat(String.Format("Loading script: {0}", _FI.Name)));
								String[] _BITS = _FI.Name.Split('.');
								String _SCHEMAT = _BITS[0];
								String _TABELA = _BITS[1];

								BCP.BCPParametry _PARAMS = new BCP.BCPParametry(_pfKB.SK.ParametryPolaczenia.Nazwa, _pfKB.SK.ParametryPolaczenia.Uzytkownik, _pfKB.SK.ParametryPolaczenia.Haslo, _FI.FullName, BCP.BCPParametry.enTryb.Import, _pfKB.DB.Name, _SCHEMAT, _TABELA);
								System.Diagnostics.Process _PROC = BCP.BCPWywolanie.Wykonaj(_PARAMS);

								if (_PROC.ExitCode == 0)
									Komunikaty.DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Komunikaty.Komunikat("Script finished"));
								else
								{
									_tmp.Add(_FI.Name, _FI);
									Komunikaty.DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Komunikaty.Komunikat("Script failed"));
								}
							}
						}

						/* dla rekurencji sprawdzajacej, czy nadal istnieja jeszcze pliki  */
						_validFiles.Clear();
						foreach (FileInfo _FI in _tmp.Values)
							_validFiles.Add(_FI.Name, _FI);

						_tmp.Clear();
					}

					if (_validFiles.Count > 0)
					{
						Komunikaty.DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Komunikaty.Komunikat("Import failed"));
						return false;
					}


				} // if _pfgendane
#endif
				return true;
			}
			catch (Exception _EXC)
			{
				Komunikaty.DystrybutorKomunikatow.Instancja.PublikujKomunikat(_EXC);
			}
			return false;
		}
		#endregion

		#region ZaladujPliki -- 
		static Boolean ZaladujPliki(DirectoryInfo _pfDI, SchematSnapshotaArgs _pfA)
		{
			try
			{
				if (_pfDI == null || _pfDI.Exists == false || _pfA == null)
					return false;

				_pfA.ListaPlikow.Clear();
				foreach (String _WZORZEC in _WzorcePlikowSnapshota)
					foreach (FileSystemInfo _FSI in _pfDI.GetFileSystemInfos(_WZORZEC))
					{
						FileInfo _FI = (FileInfo)_FSI;
						_pfA.ListaPlikow.Add(_FI.Name);
					}

				return true;
			}
			catch (Exception _EXC)
			{
				Komunikaty.DystrybutorKomunikatow.Instancja.PublikujKomunikat(_EXC);
			}
			return false;
		}
		#endregion
		#endregion

		#region Klasowe
		static String[] _WzorcePlikowSnapshota = { "*.sql", "*.dat" };
		static ScriptingOptions _ScriptingOptions = new ScriptingOptions();
		#endregion
	}
}
