/*
 * Locates installed 6.9 applications through the Windows registry and lets the user pick one
 * application folder and database file for the update. OkreslBazeDanych can run a bundled setup
 * first, then shows a selection control. That control fills two parallel lists by calling
 * WczytajZRejestruListyFolderowAplikacjiIPlikowBazDanych, and the chosen folder and database path
 * are stored in this object's fields. PrzetworzZawartoscPlikuBat later puts those stored values
 * into batch text, so it relies on OkreslBazeDanych having returned true first.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using com.qualelix.KUpdate.Plugin;
using com.qualelix.System7.IntegratorUslug.Funkcje;

namespace com.qualelix.KUpdate.Designer69Plugin
{
	public class Designer69 : IKonfiguratorProduktu
	{
		/// <summary>
		/// Set only by a confirmed choice in OkreslBazeDanych; both stay null until then.
		/// </summary>
		private string _FolderAplikacji;
		private string _SciezkaDoPlikuBazyDanych;

		public string FolderAplikacji
		{
			get { return _FolderAplikacji; }
			set { _FolderAplikacji = value; }
		}

		public string SciezkaDoPlikuBazyDanych
		{
			get { return _SciezkaDoPlikuBazyDanych; }
			set { _SciezkaDoPlikuBazyDanych = value; }
		}

		public Designer69() { }

		/// <summary>
		/// Parallel with _SciezkiDoPlikowBazyDanych: entry i of each list describes one
		/// installation, and the two lists are always appended together.
		/// </summary>
		private List<string> _FolderyAplikacji = new List<string>();

		public List<string> FolderyAplikacji
		{
			get { return _FolderyAplikacji; }
		}

		private List<string> _SciezkiDoPlikowBazyDanych = new List<string>();

		public List<string> SciezkiDoPlikowBazyDanych
		{
			get { return _SciezkiDoPlikowBazyDanych; }
		}

		#region IKonfiguratorProduktu Members

        public bool OkreslBazeDanych(string katalogProduktu,
			                         string zalogowanyUzytkownik, 
									 string hasloZalogowanegoUzytkownika, 
			                         LicencjaInfo licencjaInfo,
			                         out string serwer, 
									 out string baza,
									 out string folderAplikacji)
		{
            //instalacja D69
			string sciezkaDoInstalatoraD69 = string.Format("{0}\\setup\\setup.exe", katalogProduktu);
			// Setup is offered only when setup\setup.exe exists under the product folder;
			// WaitForExit blocks, so the registry scan below runs only after setup has finished.
			if(File.Exists(sciezkaDoInstalatoraD69))
			{
				if(MessageBox.Show(Tlumacz.DajTekst(Teksty.CzyZainstalowacD69),
						 Tlumacz.DajTekst(Teksty.Instalacja),
						 MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					Process procesInstalacji = new Process();
					procesInstalacji.StartInfo.FileName = sciezkaDoInstalatoraD69;
					procesInstalacji.Start();
					procesInstalacji.WaitForExit();
				}
			}

            // Out parameters are cleared first so that every path returning false still assigns
            // them.
            serwer = "";
            baza = "";
            folderAplikacji = "";

			// The control works on a separate Designer69 instance that holds the registry lists;
			// only the chosen strings are copied back into this object's fields below.
			WyborAplikacjiD69 okno = new WyborAplikacjiD69(new Designer69());
			// When the scan found no installation, no dialog is shown and false is returned.
			if(okno.IstniejeZainstalowanaAplikacja)
			{
				EdytorForm oknoKonfiguracji = new EdytorForm(okno);

				if (oknoKonfiguracji.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					WyborAplikacjiD69 edytor = (WyborAplikacjiD69)oknoKonfiguracji.Edytor;
                    // The server is fixed to localhost, and baza receives the database file path
                    // rather than a database name.
                    serwer = "localhost";
					_SciezkaDoPlikuBazyDanych = edytor.SciezkaDoPlikuBazyDanych;
					baza = edytor.SciezkaDoPlikuBazyDanych;
					_FolderAplikacji = edytor.FolderAplikacji;
					folderAplikacji = edytor.FolderAplikacji;
					return true;
				}
			}

            return false;
        }

		public bool AktualizujBazeDanych(string katalogProduktu, 
			                             string serwer, 
			                             string baza, 
			                             string hasloSa, 
			                             string zalogowanyUzytkownik, 
			                             string hasloZalogowanegoUzytkownika, 
			                             LicencjaInfo licencjaInfo, 
			                             ref string opisBledu)
		{
			return true;
		}

		public string PrzetworzZawartoscPlikuBat(string zawartoscPlikuBat, string katalogProduktu)
		{
			// Where a field is still null, string.Replace with a null replacement removes the
			// placeholder entirely.
			zawartoscPlikuBat = zawartoscPlikuBat.Replace("[ApplicationFolder]", katalogProduktu);
			zawartoscPlikuBat = zawartoscPlikuBat.Replace("[D6DataBase]", _SciezkaDoPlikuBazyDanych);
			zawartoscPlikuBat = zawartoscPlikuBat.Replace("[D6ApplicationFolder]", _FolderAplikacji);
			return zawartoscPlikuBat;
		}

		#endregion

		#region informacje o programie D69 zapisane w rejestrze

		/// <summary>
		/// Adds to the lists without clearing them and skips a folder/database pair that is already
		/// present, compared case-insensitively, so repeated calls do not duplicate entries.
		/// </summary>
		public void WczytajZRejestruListyFolderowAplikacjiIPlikowBazDanych()
		{
			//Jedna aplikacja 6.9 na maszynie
			RegistryKey klucz69 = Registry.LocalMachine.OpenSubKey("Software\\QUALELIX\\6.9");
			// Wow6432Node is the branch where keys of 32-bit programs appear on 64-bit Windows.
			if (klucz69 == null)
			{
				klucz69 = Registry.LocalMachine.OpenSubKey("Software\\Wow6432Node\\QUALELIX\\6.9");
			}

			if (klucz69 != null)
			{
				string folderAplikacjiD6 = null;
				string[] nazwyWartosc = klucz69.GetValueNames();
				foreach(string nazwaWartosc in nazwyWartosc)
				{
					// The Path value supplies the folder, and the database path comes from the
					// machine-wide Start key.
					if(nazwaWartosc == "Path" && klucz69.GetValue("Path") != null)
					{
						folderAplikacjiD6 = (string)klucz69.GetValue(nazwaWartosc);

						RegistryKey klucz = Registry.LocalMachine.OpenSubKey("Software\\QUALELIX\\6.9\\Start");
						if (klucz == null)
						{
							klucz = Registry.LocalMachine.OpenSubKey("Software\\Wow6432Node\\QUALELIX\\6.9\\Start");
						}

						if(klucz != null)
						{
							string sciezkaDoPlikuBazyD6 = DajSciezkeDoBazyD6ZKlucza(klucz);

							bool dodajNowyElement = true;
							for (int i=0; i < _FolderyAplikacji.Count; i++)
							{
								if(_FolderyAplikacji[i].Equals(folderAplikacjiD6, StringComparison.OrdinalIgnoreCase) && 
									_SciezkiDoPlikowBazyDanych[i].Equals(sciezkaDoPlikuBazyD6, StringComparison.OrdinalIgnoreCase))
								{
									dodajNowyElement = false;
									break;
								}
							}

							if (dodajNowyElement)
							{
								_FolderyAplikacji.Add(folderAplikacjiD6);
								_SciezkiDoPlikowBazyDanych.Add(sciezkaDoPlikuBazyD6);
							}
							// Stops the scan once the Path value has been handled.
							break;
						}
					}
				}
			}

			//więcej niż jedna aplikacja na maszynie
			RegistryKey klucz69Local = Registry.CurrentUser.OpenSubKey("Software\\QUALELIX\\6.9_Local");
			if (klucz69Local == null)
			{
				klucz69Local = Registry.CurrentUser.OpenSubKey("Software\\Wow6432Node\\QUALELIX\\6.9_Local");
			}

			if (klucz69Local != null)
			{
				List<RegistryKey> foldery = new List<RegistryKey>();
				// Collects every key named Start at any depth below 6.9_Local, because each
				// application's exe path is spread over nested subkeys.
				DajSciezkiDoFolderowAplikacjiD6(klucz69Local, ref foldery);
				foreach(RegistryKey a in foldery)
				{
					string sciezkaDoPlikuBazyD6 = DajSciezkeDoBazyD6ZKlucza(a);

					// Example: for a key named
					// HKEY_CURRENT_USER\Software\QUALELIX\6.9_Local\C:\App\prog.exe\Start,
					// podKlucz is C:\App\prog.exe\Start, cutting at the last backslash gives
					// C:\App\prog.exe, and cutting again gives the folder C:\App.
					string podklucz69 = a.ToString();
					int indexKlucza69Local = podklucz69.IndexOf("6.9_Local", StringComparison.OrdinalIgnoreCase);
					string podKlucz = podklucz69.Substring(indexKlucza69Local + "6.9_Local\\".Length);

					string zawartoscPodKlucza = podKlucz.Substring(0, podKlucz.LastIndexOf("\\"));
					string zaw = zawartoscPodKlucza.Substring(0, zawartoscPodKlucza.LastIndexOf("\\"));

					bool dodajNowyElement = true;
					for (int i=0; i < _FolderyAplikacji.Count; i++)
					{
						if(_FolderyAplikacji[i].Equals(zaw, StringComparison.OrdinalIgnoreCase) && 
							_SciezkiDoPlikowBazyDanych[i].Equals(sciezkaDoPlikuBazyD6, StringComparison.OrdinalIgnoreCase))
						{
							dodajNowyElement = false;
							break;
						}
					}

					if (dodajNowyElement)
					{
						_SciezkiDoPlikowBazyDanych.Add(sciezkaDoPlikuBazyD6);
						_FolderyAplikacji.Add(zaw);
					}
				}
			}
		}

		/// <summary>
		/// Returns the Database name value of a key whose name ends in \Start. For any other key it
		/// returns null.
		/// </summary>
		private string DajSciezkeDoBazyD6ZKlucza(RegistryKey klucz)
		{
			if (klucz.Name.EndsWith("\\Start", StringComparison.OrdinalIgnoreCase))
			{
				string[] nazwyWartosc = klucz.GetValueNames();
				foreach(string nazwaWartosc in nazwyWartosc)
				{
					if(nazwaWartosc == "Database name" && klucz.GetValue("Database name") != null)
					{
						return (string)klucz.GetValue(nazwaWartosc);
					}
				}

				// When the given key lacks the value, the machine-wide Start key is read instead.
				// The method throws if that key exists in neither branch and returns null if it
				// has no Database name either.
				RegistryKey klucz2 = Registry.LocalMachine.OpenSubKey("Software\\QUALELIX\\6.9\\Start");
				if(klucz2 == null)
				{
					klucz2 = Registry.LocalMachine.OpenSubKey("Software\\Wow6432Node\\QUALELIX\\6.9\\Start");
					if (klucz2 == null)
					{
						throw new Exception(Tlumacz.DajTekst(Teksty.BrakKluczaWRejestrzeLM));
					}
				}

				nazwyWartosc = klucz2.GetValueNames();
				foreach(string nazwaWartosc in nazwyWartosc)
				{
					if(nazwaWartosc == "Database name" && klucz2.GetValue("Database name") != null)
					{
						return (string)klucz2.GetValue(nazwaWartosc);
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Recursive search that stops descending at a Start key and skips subkeys that cannot be
		/// opened.
		/// </summary>
		public void DajSciezkiDoFolderowAplikacjiD6(RegistryKey klucz, ref List<RegistryKey> folderyAplikacjiD6)
		{
			if(klucz.Name.EndsWith("\\Start", StringComparison.OrdinalIgnoreCase))
			{
				folderyAplikacjiD6.Add(klucz);
				return;
			}

			string[] podklucze = klucz.GetSubKeyNames();
			foreach(string podKlucz in podklucze)
			{
				RegistryKey obiektPodKlucza = klucz.OpenSubKey(podKlucz);
				if (obiektPodKlucza != null)
				{
					DajSciezkiDoFolderowAplikacjiD6(obiektPodKlucza, ref folderyAplikacjiD6);
				}
			}
		}

		#endregion

		/// <summary>
		/// Reads the server and database stored under the per-user key named after the exe path.
		/// </summary>
		public bool DajSerwerIBazeD69ZRejestru(string sciezkaDoPlikuExe, out string serwerD69ZRejestru, out string bazaD69ZRejestru)
		{
			serwerD69ZRejestru = "";
			bazaD69ZRejestru = "";

			string sciezkaDoKlucza = String.Format("Software\\QUALELIX\\6.9_Local\\{0}\\Start", sciezkaDoPlikuExe);
			RegistryKey kluczAplikacji = Registry.CurrentUser.OpenSubKey(sciezkaDoKlucza);
			if(kluczAplikacji != null)
			{
				serwerD69ZRejestru = kluczAplikacji.GetValue("Server name") as string;
				bazaD69ZRejestru = kluczAplikacji.GetValue("Database name") as string;
				// The as casts give null for non-string values, so true requires both values to be
				// non-empty strings.
				return !string.IsNullOrEmpty(serwerD69ZRejestru) && !string.IsNullOrEmpty(bazaD69ZRejestru);
			}

			return false;
		}
	}
}
