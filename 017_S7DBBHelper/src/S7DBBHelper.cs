/*
 * Inspects and maintains SQL Server databases through SMO, using one helper instance for the whole
 * process. OdswiezBazyNaSerwerze walks every database on a server and, through
 * PobierzInformacjeOBazieS7, fills the Dane table of the matching open connection with each
 * database's name, backup data, version and update status. A database with a dbo.ParametryBazy
 * table is read as S7: its version comes from that table and, when present, from the F_WersjaBazy
 * function, and the numbered .sql files in an update directory are listed against it.
 * AktualizujBaze then runs the start script, every numbered script above the version in ascending
 * order, and finally the stop script. Other methods create a Firebird linked server with views
 * that depend on it, and map the System7App user into the S7_U role.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using SysMath = System.Math;
using SysText = System.Text;
using Microsoft.SqlServer.Management.Smo;
using com.qualelix.tools.Komunikaty;
using com.qualelix.tools.MSSqlHelper;
using com.qualelix.tools.MSSqlHelper.Definicje;

namespace S7DBBHelper
{
  public class S7DBBHelper
  {
    /// <summary>
    /// informcje o zapytaniach w połączeniu
    /// </summary>
    private Dictionary<ParametryPolaczenia, Dane> _OtwartePolaczenia = new Dictionary<ParametryPolaczenia, Dane>();

    private DirectoryInfo _KatalogAktualizacjiD6 = new DirectoryInfo(@"C:\");

    #region konstruktor, singleton
    private static S7DBBHelper _Instancja;
    private S7DBBHelper()
    {
    }
        
    /// <summary>
    /// metoda tworzenia instancji klasy Singleton
    /// </summary>
    public static S7DBBHelper Instancja
    {
      get
      {
        // Created lazily on first access; later calls return the same instance, so every caller
        // shares OtwartePolaczenia.
        if (_Instancja == null)
          {
            _Instancja = new S7DBBHelper();
          }
        return _Instancja;
      }
    }

    public Dictionary<ParametryPolaczenia, Dane> OtwartePolaczenia
    {
      get { return _OtwartePolaczenia; }
    } 
    #endregion


    // metoda odświeżania informacji o bazach na serwerze
    public bool OdswiezBazyNaSerwerze(KontekstSerwera _SK, DirectoryInfo _pfKatAkt)
    {
        if (_SK == null)
        {
          DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Komunikat("Invalid parameters"));
          return false;
        }

        // The indexer throws KeyNotFoundException when the connection was never added to
        // OtwartePolaczenia; the null check below only catches an entry stored as null.
        Dane D = _OtwartePolaczenia[_SK.ParametryPolaczenia];
        if (D == null)
        {
          DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Komunikat("Internal error"));
          return false;
        }


        // czyszczenie danych
        D.Clear();
        //wyszukanie wszystkich baz
        foreach (Database SmoDB in _SK.Serwer.Databases)
          {
            S7DBInfo DBI = null;
            KontekstBazy KB=null;
            // If any database has no context, the whole refresh stops with false, and the rows
            // already added for earlier databases stay in D.
            SerwerHelper.UtworzKontekstBazy(_SK, SmoDB.Name, out KB);
            if(KB==null)
            {
              DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Komunikat("Database context not created"));
              return false;
            }
            // DBI stays null for databases without ParametryBazy, which sends them to the else
            // branch below.
            PobierzInformacjeOBazieS7(KB, _pfKatAkt, out DBI);
            if (DBI != null)
              {
                try
                {
                  // The fourth argument is true only when S7 information was obtained. The version
                  // and update flag come from DBI, where a version of -1 means it could not be
                  // read.
                  D.tBazy.AddtBazyRow(SmoDB.Name, SmoDB.IsDbBackupOperator, SmoDB.LastBackupDate, true, DBI.WersjaBazy, DBI.WymagaAktualizacji);
                }
                catch (Exception e)
                {
                  // A row that fails to add is published and skipped, and the loop goes on to the
                  // next database.
                  DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Komunikat(e.Message, e));
                }
              }
            else
              {
                // na wszelki wypadek, gdyby pobrieranie wersji się nie powiodło - stan pozostaje niezdefiniowany
                bool bCzyS7 = false;
                // Fallbacks used when the SMO properties throw, so the row can still be added.
                DateTime pfDTLastBackup = DateTime.MinValue;

                try
                {
                  bCzyS7 = SmoDB.IsDbBackupOperator;
                  pfDTLastBackup = SmoDB.LastBackupDate;
                }
                catch (Exception)
                {
                }

                // Rows for non-S7 databases get false, version 0 and no update required.
                D.tBazy.AddtBazyRow(SmoDB.Name, bCzyS7, pfDTLastBackup, false, 0, false);
              }
          }
        return true;
    }

    public bool PobierzInformacjeOBazieS7(KontekstBazy _KB, DirectoryInfo _pfKatAk, out S7DBInfo _pfdbi)
    {
      // Set first so that every early return leaves the out value defined.
      _pfdbi = null;
      
      if (_KB == null)
      {
        DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Komunikat("Invalid parameters"));
        return false;
      }

      Database SmoDB = _KB.DB;

      if (SmoDB != null)
        {
          _pfdbi = new S7DBInfo();
          _pfdbi.Polaczenie = _KB.SK.ParametryPolaczenia;
          _pfdbi.Nazwa = SmoDB.Name;
          
          Table ParametryBazy = null;
          

          //próbujemy wyszukać tabelę parametry bazy
          try
            {
              // An exception from this lookup counts as a non-S7 database and returns true with a
              // null result; a table that is simply absent leads to the false branch further down.
              ParametryBazy = SmoDB.Tables["ParametryBazy", "dbo"];
            }
          catch (Exception)
            {
              //to nie jest baza z narzędzia s7
              _pfdbi = null;
              return true;
            }

          if (ParametryBazy != null)
            {
              try
                {
                  #region pobranie list aktualizacji
                  //jeśli tak próbujemy wyciągnąć wersję bazy
                  PobierzWersjeBazy(_KB, _pfdbi);
                  //na koniec próbujemy pobrać listę aktualizacji
                  DostarczListeAktualizacji(_pfdbi, _pfKatAk);
                  #endregion pobranie list aktualizacji

                  // Also reached when DostarczListeAktualizacji returned false for an invalid
                  // directory; the freshly created info then has an empty update list.
                  return true;
                }
              catch (Exception e)
                {
                  DystrybutorKomunikatow.Instancja.PublikujKomunikat(e);
                }
              // An exception from reading the version or listing files is published, and the info
              // is still returned with version -1: an S7 database whose version is unknown.
              _pfdbi.WersjaBazy = -1;
              return true;
            }
          else
            {
              _pfdbi = null;
              return false;
            }
        }
      else
        {
          _pfdbi = null;
          return false;
        }
    }

    private void PobierzWersjeBazy(KontekstBazy _KB, S7DBInfo _pfdbi)
    {
      #region pobranie wersji z bazy
      // Looked up before the queries; when the function is absent, the table column alone sets
      // WersjaBazy.
      UserDefinedFunction udfWersja = _KB.DB.UserDefinedFunctions["F_WersjaBazy"];
      //sprawdzamy czy jest jakaś parametryzowana tabela parametry w bazie
      Database SmoDB = _KB.DB;

      // Only the first row of ParametryBazy is read, and each of its columns is copied into
      // Wartosci as text.
      DataSet dsParametry = SmoDB.ExecuteWithResults("select top(1) * from ParametryBazy");
      DataTable dtParametry = null;
      DataRow drParametry = null;
      if (dsParametry != null &&
             dsParametry.Tables.Count > 0)
        {
          dtParametry = dsParametry.Tables[0];
          if (dtParametry != null &&
                   dtParametry.Rows.Count > 0)
            {
              drParametry = dtParametry.Rows[0];
              if (drParametry != null)
              {
                foreach (DataColumn dc in dtParametry.Columns)
                {
                  if (drParametry.IsNull(dc))
                  {
                    // Null columns are stored as the text NULL instead of being skipped, so every
                    // column name appears in Wartosci.
                    _pfdbi.Wartosci[dc.ColumnName] = "NULL";
                  }
                  else
                  {
                    _pfdbi.Wartosci[dc.ColumnName] = drParametry[dc].ToString();
                    // The unboxing cast requires the column to be bigint. Any other type throws,
                    // and PobierzInformacjeOBazieS7 turns that into version -1.
                    if (dc.ColumnName == "WersjaBazy") _pfdbi.WersjaBazy = (long)drParametry[dc];
                  }
                }
              }
            }
        }

      if (udfWersja != null)
        {
          // Runs after the table read, so a non-null function result overrides the WersjaBazy
          // column; a null result keeps the column value.
          DataSet dsFunkcja = SmoDB.ExecuteWithResults("select [dbo].[F_WersjaBazy]()");
          DataTable dtFunkcja = null;
          DataRow drFunkcja = null;
          if (dsFunkcja != null &&
                 dsFunkcja.Tables.Count > 0)
            {
              dtFunkcja = dsFunkcja.Tables[0];
              if (dtFunkcja != null &&
                       dtFunkcja.Rows.Count > 0)
                {
                  drFunkcja = dtFunkcja.Rows[0];
                  if (drFunkcja != null && !drFunkcja.IsNull(0)) _pfdbi.WersjaBazy = (long)drFunkcja[0];
                }
            }
        }
      #endregion pobranie wersji z bazy
    }

    /// <summary>
    /// Rebuilds the linked server named D6_ plus the database name, using _pfs as the rest of the
    /// ODBC provider string. It then records the server in ParametryBazy and recreates the views
    /// that depend on it.
    /// </summary>
    public bool UtworzSerwerD6(KontekstBazy _K, string _pfs)
    {
      if (_K == null ||
            _pfs==null)
      {
        DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Komunikat("Invalid parameters"));
        return false;
      }

      List<string> lSkrypt = new List<string>();
      // Single quotes are doubled because the name is placed inside N'...' literals; for a
      // database named Ab'c the literal becomes N'D6_Ab''c'.
      string pfsd6serwer = string.Format("D6_{0}", _K.DB.Name).Replace("'", "''");
      string pfsProvStr = _pfs.Replace("'", "''");

      // Any existing server of that name is dropped first, together with its logins, so the method
      // can be run again on a database that is already configured.
      lSkrypt.Add(string.Format("IF  EXISTS (SELECT srv.name FROM sys.servers srv WHERE srv.server_id != 0 AND srv.name = N'{0}')EXEC master.dbo.sp_dropserver @server=N'{0}', @droplogins='droplogins'",
                        pfsd6serwer));
      // The caller's string is passed through MSDASQL as an ODBC connection string, after a fixed
      // Firebird driver entry.
      lSkrypt.Add(string.Format("EXEC master.dbo.sp_addlinkedserver @server = N'{0}', @srvproduct=N'{0}', @provider=N'MSDASQL', @provstr=N'DRIVER=Firebird/Interbase(r) driver; {1}'",
                        pfsd6serwer, pfsProvStr));
      // Every local login reaches the remote side with its own credentials (useself True).
      lSkrypt.Add(string.Format("EXEC master.dbo.sp_addlinkedsrvlogin @rmtsrvname=N'{0}',@useself=N'True',@locallogin=NULL,@rmtuser=NULL,@rmtpassword=NULL",
                      pfsd6serwer));
      lSkrypt.Add(string.Format("EXEC master.dbo.sp_serveroption @server=N'{0}', @optname=N'collation compatible', @optvalue=N'false'",
                        pfsd6serwer));
      lSkrypt.Add(string.Format("EXEC master.dbo.sp_serveroption @server=N'{0}', @optname=N'data access', @optvalue=N'true'",
                        pfsd6serwer));
      lSkrypt.Add(string.Format("EXEC master.dbo.sp_serveroption @server=N'{0}', @optname=N'dist', @optvalue=N'false'",
                        pfsd6serwer));
      lSkrypt.Add(string.Format("EXEC master.dbo.sp_serveroption @server=N'{0}', @optname=N'pub', @optvalue=N'false'",
                        pfsd6serwer));
      lSkrypt.Add(string.Format("EXEC master.dbo.sp_serveroption @server=N'{0}', @optname=N'rpc', @optvalue=N'false'",
                        pfsd6serwer));
      lSkrypt.Add(string.Format("EXEC master.dbo.sp_serveroption @server=N'{0}', @optname=N'rpc out', @optvalue=N'false'",
                        pfsd6serwer));
      lSkrypt.Add(string.Format("EXEC master.dbo.sp_serveroption @server=N'{0}', @optname=N'sub', @optvalue=N'false'",
                        pfsd6serwer));
      lSkrypt.Add(string.Format("EXEC master.dbo.sp_serveroption @server=N'{0}', @optname=N'connect timeout', @optvalue=N'0'",
                        pfsd6serwer));
      lSkrypt.Add(string.Format("EXEC master.dbo.sp_serveroption @server=N'{0}', @optname=N'collation name', @optvalue=null",
                        pfsd6serwer));
      lSkrypt.Add(string.Format("EXEC master.dbo.sp_serveroption @server=N'{0}', @optname=N'lazy schema validation', @optvalue=N'false'",
                        pfsd6serwer));
      lSkrypt.Add(string.Format("EXEC master.dbo.sp_serveroption @server=N'{0}', @optname=N'query timeout', @optvalue=N'0'",
                        pfsd6serwer));
      lSkrypt.Add(string.Format("EXEC master.dbo.sp_serveroption @server=N'{0}', @optname=N'use remote collation', @optvalue=N'true'",
                        pfsd6serwer));

      // These two updates come last in the list, so ParametryBazy changes only after every
      // linked-server step has succeeded.
      lSkrypt.Add(string.Format("update dbo.ParametryBazy set SerwerD6='{0}'",
                        pfsd6serwer));
      lSkrypt.Add(string.Format("update dbo.ParametryBazy set SerwerCutrite=''"));
      DataSet d=null;
      foreach (string skrypt in lSkrypt)
        {
          // Scripts run one by one in list order. On the first failure the linked server is
          // dropped again and false is returned, before any view is created.
          if(!SkryptHelper.WykonajSkrypt(_K, skrypt, SkryptHelper.enTypWyniku.bezwyniku, out d))
            {
              //próbujemy jeszcze wyczyścić połączenie
              SkryptHelper.WykonajSkrypt(_K, string.Format("IF  EXISTS (SELECT srv.name FROM sys.servers srv WHERE srv.server_id != 0 AND srv.name = N'{0}')EXEC master.dbo.sp_dropserver @server=N'{0}', @droplogins='droplogins'",
                        pfsd6serwer), SkryptHelper.enTypWyniku.bezwyniku, out d);
              return false;
            }
        }
      // The overall result is the result of creating the views.
      return UtworzWidokiZalezneD6( _K);
    }

    public bool UtworzWidokiZalezneD6(KontekstBazy _K)
    {
      if (_K == null)
      {
        DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Komunikat("Invalid parameters"));
        return false;
      }

      List<string> lSkrypt = new List<string>();
      // Here the name sits inside square brackets, so closing brackets are doubled instead: D6_a]b
      // becomes [D6_a]]b].
      string pfsd6serwer = string.Format("D6_{0}", _K.DB.Name).Replace("]", "]]");

      // Each view is dropped if it exists and then recreated over an OPENQUERY pass-through, so
      // the quoted query text is sent unchanged to the linked server.
      lSkrypt.Add(string.Format("IF  EXISTS (SELECT * FROM sys.views WHERE object_id = OBJECT_ID(N'[dbo].[d6_elementy]')) DROP VIEW [dbo].[d6_elementy]"));
      lSkrypt.Add(string.Format(@"CREATE VIEW [dbo].[d6_elementy] AS SELECT     ID_ELEM, INDEKS, NAZWA, JEDN_MIARY, CENA_MO, WAGA_NETTO, SZER, WYS, GLEB FROM OPENQUERY([{0}], 'select el.id_elem, el.indeks, el.nazwa, el.jedn_miary, el.cena_mo, el.waga_netto, el.szer, el.wys, el.gleb  from mg_elem el group by el.id_elem, el.indeks, el.nazwa, el.jedn_miary, el.cena_mo, el.waga_netto, el.szer, el.wys, el.gleb ')", pfsd6serwer));
      
      lSkrypt.Add(string.Format("IF  EXISTS (SELECT * FROM sys.views WHERE object_id = OBJECT_ID(N'[dbo].[d6_mgelem]')) DROP VIEW [dbo].[d6_mgelem]"));
      lSkrypt.Add(string.Format(@"CREATE VIEW [dbo].[d6_mgelem] AS SELECT ID_ELEM, INDEKS, NAZWA, JEDN_MIARY, CENA_MO, WAGA_NETTO, SZER, WYS, GLEB FROM OPENQUERY([{0}], 'select Id_Elem, Indeks, Nazwa, jedn_miary, CENA_MO, WAGA_NETTO, SZER, WYS, GLEB from mg_elem')", pfsd6serwer));
      
      lSkrypt.Add(string.Format("IF  EXISTS (SELECT * FROM sys.views WHERE object_id = OBJECT_ID(N'[dbo].[vw_D6_Typy]')) DROP VIEW [dbo].[vw_D6_Typy]"));
      lSkrypt.Add(string.Format(@"create view [dbo].[vw_D6_Typy] as SELECT     IDTYPU, NAZWATYPU FROM         OPENQUERY ([{0}], 'select id_typu as IdTypu, 	nazwa_typu as NazwaTypu	from pz_typy ')", pfsd6serwer));            
                  
      DataSet d = null;
      foreach (string skrypt in lSkrypt)
      {
        // Stops at the first failing script; views created before it stay in place.
        if (!SkryptHelper.WykonajSkrypt(_K, skrypt, SkryptHelper.enTypWyniku.bezwyniku, out d))
        {
          return false;
        }
      }
      return true;
    }
    
    /// <summary>
    /// Ensures that a database user System7App, mapped to the login of the same name, exists and is
    /// a member of the existing role S7_U.
    /// </summary>
    public bool PrzydzielS7AppDoRoli(KontekstBazy _K)
      {
      if (_K == null)
        {
          DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Komunikat("Invalid parameters"));
          return false;
        }
      try
        {
          User S7_U = _K.DB.Users["System7App"];
          DatabaseRole S7_RU = _K.DB.Roles["S7_U"];
          // The role is not created here; without it nothing is changed.
          if (S7_RU == null)
            {
              DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Komunikat("S7_U role not found"));
              return false;
            }
        if (S7_U == null)
            {
              // A missing user is created for the login System7App.
              S7_U = new User(_K.DB, "System7App");
              S7_U.Login = "System7App";
              S7_U.Create();
            }
        else if (!S7_U.Login.Equals("System7App"))
            {
              // A user of that name tied to another login is dropped and recreated with the
              // System7App login.
              S7_U.Drop();
              S7_U.Login = "System7App";
              S7_U.Create();
            }
        S7_RU.AddMember("System7App");
        return true;
      }
      catch (Exception e)
      {
        // SMO failures are published and reported as false; changes made before the failure stay.
        DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Komunikat(e.Message, e));
      }
      return false;
    }

    /// <summary>
    /// Scans the directory for *.sql files. A file named start or stop (case-insensitive, without
    /// extension) becomes the start or stop script, names that parse as a long become numbered
    /// updates, and all other names are ignored.
    /// </summary>
    private bool DostarczListeAktualizacji(S7DBInfo _pfdbi, DirectoryInfo _pfKatAk)
      {
      if (_pfKatAk == null || !_pfKatAk.Exists)
      {
        Komunikat k = new Komunikat("Update directory not valid");
        DystrybutorKomunikatow.Instancja.PublikujKomunikat(k);
        return false;
      }
      // The numbered list is rebuilt from scratch on every call.
      _pfdbi.WymaganePlikiAktualizacji.Clear();

      FileInfo pkpfi;
      string pfsNaz;
      long pfIDNaz;
      //dla każdego elementu
      foreach (FileSystemInfo fsi in _pfKatAk.GetFileSystemInfos("*.sql"))
      {
        pkpfi = (FileInfo)fsi;
        pfsNaz = Path.GetFileNameWithoutExtension(pkpfi.Name);
        if (string.Equals(pfsNaz, "start", StringComparison.InvariantCultureIgnoreCase))
        {
          _pfdbi.PlikAktualizacjiStart = pkpfi;
        }
        else
          if (string.Equals(pfsNaz, "stop", StringComparison.InvariantCultureIgnoreCase))
          {
            _pfdbi.PlikAktualizacjiStop = pkpfi;
          }
          else
            if (long.TryParse(pfsNaz, out pfIDNaz))
            {
              // Names that parse to the same number, such as 7.sql and 007.sql, share one key, and
              // the file enumerated last wins.
              _pfdbi.WymaganePlikiAktualizacji[pfIDNaz] = pkpfi;
            }
      }
      return true;
    }

    /// <summary>
    /// Applies the updates through a new server and database context built from the connection and
    /// name stored in _pfdbi.
    /// </summary>
    public bool AktualizujBaze(S7DBInfo _pfdbi, DirectoryInfo _pfKatAk)
    {
      if (_pfdbi == null)
      {
        Komunikat k = new Komunikat("S7DBInfo not valid");
        DystrybutorKomunikatow.Instancja.PublikujKomunikat(k);
        return false;
      }

      if (!DostarczListeAktualizacji(_pfdbi, _pfKatAk))
        return false;

      KontekstSerwera sk = null;

      SerwerHelper.UtworzKontekstSerwera(_pfdbi.Polaczenie, out sk);
      if (sk != null)
        {
          KontekstBazy kb = null;
          SerwerHelper.UtworzKontekstBazy(sk, _pfdbi.Nazwa, out kb);
          if (kb == null)
            return false;
          //jeśli zdefiniowany plik startowy
          if (_pfdbi.PlikAktualizacjiStart != null)
            {
              // to przetwarzamy plik startowy
              if (!WykonajSkryptKomunikat(kb, _pfdbi.PlikAktualizacjiStart))
                {
                  // If the start script fails and the user chooses not to skip it, the update
                  // aborts before any numbered script runs.
                  return false;
                }
              //i ponownie pobieramy wartość wersji bazy - aktualizacja start mogła zmienić strukturę bazy
              PobierzWersjeBazy(kb, _pfdbi);
            }

          //dla wszystkich plików aktualizacji po kolei
          foreach (long i in _pfdbi.WymaganePlikiAktualizacji.Keys)
            {
              // Compared with the version read before the loop, which is re-read after the start
              // script; keys run in ascending order. Example: at version 5, files 3, 6 and 7 run
              // as 6 and then 7.
              if (i > _pfdbi.WersjaBazy)
                {
                  FileInfo pfn = _pfdbi.WymaganePlikiAktualizacji[i];
                  //przetwarzamy skrypt
                  if (!WykonajSkryptKomunikat(kb, pfn))
                    {
                      return false;
                    }
              // przy czym, dla wszystkich plików aktualizacji, konieczne jest wykonanie skryptu
              // tworzącego funkcję F_WersjaBazy
              string sSkryptWersja = string.Format(
@"
                            IF EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[F_WersjaBazy]') AND type in (N'FN', N'IF', N'TF', N'FS', N'FT')) 
                            BEGIN
                                DROP FUNCTION [dbo].[F_WersjaBazy];
                            END
                            execute dbo.sp_executesql @statement = N'
                            CREATE FUNCTION [dbo].[F_WersjaBazy]()
                            RETURNS bigint WITH EXECUTE AS CALLER
                            AS 
                            begin
                                return {0};
                            end' 
                            update [dbo].[ParametryBazy] set WersjaBazy=0;", i);
              DataSet d = null;
              // After each applied file, the function is recreated to return that file's number
              // and the ParametryBazy column is set to 0, so a later PobierzWersjeBazy takes the
              // version from the function.
              SkryptHelper.WykonajSkrypt(kb, sSkryptWersja, SkryptHelper.enTypWyniku.bezwyniku, out d);
                }
            }

          //jeśli zdefiniowany plik stop
          if (_pfdbi.PlikAktualizacjiStop != null)
            {
              // to przetwarzamy plik stop
              if (!WykonajSkryptKomunikat(kb, _pfdbi.PlikAktualizacjiStop))
                {
                  // The stop script runs only when every earlier script succeeded or was skipped.
                  return false;
                }
            }
        }
      else
        return false;

      // Finished is published only when every step has completed.
      DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Komunikat("Finished"));
      return true;
    }

    private static bool WykonajSkryptKomunikat(KontekstBazy SB, FileInfo fi)
    {
      // On failure the user is asked whether to skip the script. Odpowiedz is read right after
      // publishing: only an explicit Nie aborts, and any other value lets the update go on.
      if (!SkryptHelper.WykonajSkrypt(SB, fi))
        {
          KomunikatPytanie k = new KomunikatPytanie(
                "Execution of script failed. Skip? If <NO>, update will abort", KomunikatPytanie.enWariantOdpowiedzi.TakNie);
          DystrybutorKomunikatow.Instancja.PublikujKomunikat(k);
          if (k.Odpowiedz == KomunikatPytanie.enOdpowiedz.Nie)
            {
              return false;
            }
        }
      return true;
    }
  }
}
