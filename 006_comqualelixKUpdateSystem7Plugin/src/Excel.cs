/*
 * Updates a SQL Server database from XLS files listed in the XLSUpdate folder under the database
 * directory. The public entry point reads a text list of files filtered by database type and loads
 * one configuration per table. It orders the tables so that tables referenced by relations come
 * first, and pairs each with an .xml file of the same name. Each table is then processed over one
 * shared open connection, either on the calling thread or with a background reader thread feeding
 * rows through a bounded queue. Progress, total time and peak memory are reported on the progress
 * form.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using System.Data.SqlClient;
using com.qualelix.ZentaRo.ExcelGenerator;
using com.qualelix.tools.MSSqlHelper.Definicje;
using com.qualelix.KUpdate.PasekPostepuSVN;
using Instalator;
using com.qualelix.tools.MSSqlHelper;
using Microsoft.SqlServer.Management.Smo;
using com.qualelix.System7.Narzedzia;
using Microsoft.SqlServer.Management.Common;

namespace com.qualelix.KUpdate.System7Plugin
{
  /// <summary>
  /// Dictionary with string keys compared by invariant culture rules, optionally ignoring case; the
  /// comparer is fixed at construction.
  /// </summary>
  public class StringDictionary<TValue> : Dictionary<string, TValue>
  {
    public StringDictionary(bool ignoreCase)
      :base(ignoreCase ? StringComparer.InvariantCultureIgnoreCase : StringComparer.InvariantCulture )
    {
    }
  }

  public class Excel
  {
    /// <summary>
    /// The database type arrives as the numeric value of TypBazyDanychEnum in text, so int.Parse
    /// throws on non-numeric input. A failure in one table is rethrown wrapped in a translated
    /// message naming its XLS file, and this stops the remaining tables.
    /// </summary>
    public void InicjujBazeZPlikowExcela(
      KontekstBazy kbz,
      string katalogDB,
      bool nowaBaza,
      PasekPostepuForm ppf,
      string typBazyDanychJakoString,
      bool info,
      bool wielowatkowo
      )
    {
      var katalogXLSUpdate = Path.Combine(katalogDB, "XLSUpdate");

      string plikBB = Path.Combine(katalogDB, "tb.dat");
      // For ZK databases, the presence of tb.dat decides whether the price list file may delete
      // rows missing from its XLS.
      var czyTBPresent = File.Exists(plikBB);

      var typBazyDanych = (TypBazyDanychEnum) int.Parse(typBazyDanychJakoString);
      //Lista plików z konfiguracją XML

      //Sortuj listę
      //Sortuj w taki sposób, żeby kolejność importowania była właściwa
      //tzn w pierwszej kolejności są importowane tabele, które są wykorzystywane przez kolejne pliki xls.
      //Sprawdzaj więzy integralności bazy danych

      var listaPlikow = DajPlikiAktualizujaceBazeDanych(katalogXLSUpdate, typBazyDanych);

      string connStringToDB;
      SerwerHelper.ZbudujConnectionString(kbz, out connStringToDB);

      using(var sqlConn = new SqlConnection(connStringToDB))
      {
          // One connection is opened here and shared by every table's processing through the
          // parameters object. It closes when the using block ends.
          sqlConn.Open();

          //Tworzy listę konfiguracji ukconfig
          var konfiguracje = DajKonfiguracje(sqlConn, listaPlikow);

          var nazwyTabelDlaPrzetwarzaniaTylkoTypu = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);

          var ppt = new PrzetwarzanieTabeli_Parametry(sqlConn, ppf);
          ppt.Info = info;
          ppt.NowaBaza = nowaBaza;

          if (info)
          {
            if (wielowatkowo)
              ppf.WyswietlKomunikat("*** Przetwarzanie wielowątkowe");
            else
              ppf.WyswietlKomunikat("*** Przetwarzanie jednowątkowe");
          }

          PrzetwarzanieTabeli pt;

          foreach (var konf in konfiguracje)
          {
              // For the KT_SYSTEM7_DBO_CENNIK file on a ZK database without tb.dat, records absent
              // from the XLS are kept rather than removed.
              if (ExcelTools.SprawdzNazwePliku(konf.plikXLS.Name, "KT_SYSTEM7_DBO_CENNIK") && typBazyDanych == TypBazyDanychEnum.ZK && !czyTBPresent)
              {
                  konf.usunRekordyNieWystepujaceWPlikuXLS = false;
              }

              pt = new PrzetwarzanieTabeli(ppt, konf);
              //podmiana rozszerzenia na xml
              pt.plikXml = Path.ChangeExtension(konf.plikXLS.FullName, ".xml");
              if (!File.Exists(pt.plikXml))
                  throw new FileNotFoundException(null, pt.plikXml);

            // Keyed by table name; the configuration list already keeps only one entry per
            // upper-cased name.
            ppt.PtDict.Add(konf.nazwaTabeli, pt);
          }

          int t1 = Environment.TickCount;

          foreach (var pt1 in ppt.PtDict.Values)
          {
            try
            {
              int t2 = Environment.TickCount;

              ppf.WyswietlKomunikat(Teksty.PrzetwarzaniePliku.Tlumaczony("file", pt1.Konfig.plikXLS.Name));
              if (!File.Exists(pt1.plikXml))
                  throw new FileNotFoundException(null, pt1.plikXml);

              // The processor is disposed whether or not processing succeeds. ZakonczPrzetwarzanie
              // runs only after all rows were passed to it.
              using (pt1)
              {
                if (wielowatkowo)
                {
                  PrzetwarzajWielowatkowo(pt1);
                }
                else
                {
                  PrzetwarzajJednowatkowo(pt1);
                }

                pt1.ZakonczPrzetwarzanie();
              }
            }
            catch (Exception ex)
            {
              throw new Exception(Teksty.BladPrzetwarzaniaPliku.Tlumaczony("file", pt1.Konfig.plikXLS.Name), ex);
            }

          }

          ppf.WyswietlKomunikat("*** Całkowity czas aktualizacji: " + ppt.Czas(t1));
          // Integer division by 1024 twice drops fractions, e.g. 157286400 becomes 150.
          ppf.WyswietlKomunikat("*** Maksymalne zuzycie pamięci:  " 
            + (ppt.PamiecMaks / 1024 / 1024 )
            + "MB"
            );
      }
    }

    /// <summary>
    /// The structure callback forwards its argument to InicjujPrzetwarzanie and the row callback
    /// forwards each row array to Przetwarzaj, both on the calling thread.
    /// </summary>
    private void PrzetwarzajJednowatkowo(PrzetwarzanieTabeli pt)
    {
      var pidt = new NarzedziaXML.ParametryImportujDataTable();
      pidt.NullObj = DBNull.Value;

      pidt.fStruktura = 
        delegate(NarzedziaXML.ImportujDataTableArg a)
        {
          pt.InicjujPrzetwarzanie(a);
        };
      
      pidt.fRekord =  delegate(NarzedziaXML.ImportujDataTableArg a)
        {
          pt.Przetwarzaj((object[]) a.r);
        };

      NarzedziaXML.ImportujDataTable(pt.plikXml, pidt);
    }

    /// <summary>
    /// A new thread parses the XML and pushes rows into a ring buffer of maks slots, while the
    /// calling thread pops and processes them, so parsing and database work overlap. The buffer,
    /// counters and flag przerwano are touched only while holding synchonizator.
    /// </summary>
    private void PrzetwarzajWielowatkowo(PrzetwarzanieTabeli pt)
    {
      int maks= 500;
      object[][] rekordy = new object[maks][];
      // Both indexes wrap to 0 at maks. ilosc counts occupied slots from 0 to maks, which tells
      // full from empty when the indexes are equal.
      int indeksZapisu = 0, indeksOdczytu = 0;
      int ilosc = 0;
      bool koniec = false;
      bool przerwano = false;
      Exception bladOdczytu = null;
      var synchonizator = new Object();

      var pidt = new NarzedziaXML.ParametryImportujDataTable();
      pidt.NullObj = DBNull.Value;

      // Runs on the reader thread, not the calling one.
      pidt.fStruktura =
          delegate(NarzedziaXML.ImportujDataTableArg a)
          {
            pt.InicjujPrzetwarzanie(a);
          };

      pidt.fRekord = delegate(NarzedziaXML.ImportujDataTableArg a)
      {
        // A shallow Clone makes the queued array independent of the array object handed to the
        // callback.
        object[] row = (object[]) ((object[]) a.r).Clone(); 
        while (true)
        {
          bool blokada = false;
	        try 
	        {
            Monitor.Enter(synchonizator, ref blokada);

            // Once the consumer has failed, the next enqueue attempt throws, ending the parse so
            // the Join below can return.
            if (przerwano)
              throw new OperationCanceledException();
            if (ilosc < maks)
            {
              // With maks 500, writing slot 499 moves indeksZapisu to 500, which wraps to 0.
              rekordy[indeksZapisu++] = row;
              if (indeksZapisu >= maks)
              {
                indeksZapisu = 0;
              }
              ilosc++;
              break;
            }
	        }
	        finally
	        {
		        if (blokada) Monitor.Exit(synchonizator); 
	        }
          // When the queue is full, the lock has been released and the reader retries after a
          // millisecond.
          Thread.Sleep(1);
        }

      };
      
      var t = new Thread(
          delegate()
          {
            try
            {
              NarzedziaXML.ImportujDataTable(pt.plikXml, pidt);
            }
            catch (Exception ex)
            {
              // Reader errors, including the cancellation above, are kept for the calling thread.
              bladOdczytu = ex;
            }
            // Set only after reading has ended and every row read was queued.
            koniec = true;
          }
      );
      t.Start();

      while (true)
      {
        object[] r = null;
        bool zakonczono = false;
        bool blokada = false;
	      try 
	      {
          Monitor.Enter(synchonizator, ref blokada);
          // koniec is sampled under the same lock as the dequeue. Every enqueue happened before
          // koniec was set, so a true value with an empty queue means no rows remain.
          zakonczono = koniec;
          if (ilosc > 0)
          {
            r = rekordy[indeksOdczytu];
            // Clearing the slot drops the buffer's reference to the row.
            rekordy[indeksOdczytu++] = null;
            if (indeksOdczytu >= maks)
            {
              indeksOdczytu = 0;
            }
            ilosc--;
          }
	      }
	      finally
	      {
		      if (blokada) Monitor.Exit(synchonizator); 
	      }

        if (r != null)
        {
          try
          {
            pt.Przetwarzaj(r);
          }
          catch
          {
            // On a processing error the reader is told to stop and is joined before the original
            // exception is rethrown.
            lock (synchonizator)
            {
              przerwano = true;
            }
            t.Join();
            throw;
          }
        }
        else
        {
          if (zakonczono)
            break;
          Thread.Sleep(1);
        }
      }
      t.Join();
      // A reader error surfaces only after every row queued before it was processed.
      if (bladOdczytu != null)
        throw new Exception(bladOdczytu.Message, bladOdczytu);
    }

    /// <summary>
    /// Keeps only the first file for each table name, compared in upper case.
    /// </summary>
    private List<KonfiguracjaPlikuXLS> DajKonfiguracje(SqlConnection sqlConn, ISet<FileInfo> pliki)
    {
      var listaPlikow = new List<KonfiguracjaPlikuXLS>();
      var listaTabel = new List<string>();
      foreach(FileInfo filek in pliki)
      {
        var nowaKonf = ExcelTools.PobierzKonfiguracje( filek );

        if (!listaTabel.Contains(nowaKonf.nazwaTabeli.ToUpper()))
        {
            listaTabel.Add(nowaKonf.nazwaTabeli.ToUpper());
            listaPlikow.Add( nowaKonf );
        }
      }

      //Zamiana kolejności plików...
      //Pierwszy plik musi być ten, który jest wskakiwany przez inne pliki XLS

      for (int p = 0; p < listaPlikow.Count; p++) //pedziemy przez listę wszystkich konfiguracji
      {
        // Each pass moves a later configuration in front of an earlier one whose relations name it
        // as TabelaDocelowa, e.g. [A, B] with A relating to B becomes [B, A]. Passes stop after
        // one without changes, and never exceed Count.
        bool zmieniono = false;

        for (int i = 0; i < listaPlikow.Count - 1; i++)
        {
          var matryca = listaPlikow[i];

          foreach (Relacja rel in matryca.relacje)
          {
            for (int j = i + 1; j < listaPlikow.Count; j++)
            {
              var matryca2 = listaPlikow[j];

              if (rel.TabelaDocelowa.Equals(matryca2.nazwaTabeli, StringComparison.InvariantCultureIgnoreCase))
              {
                listaPlikow.RemoveAt(j);
                listaPlikow.Insert(i, matryca2);
                zmieniono = true;
                // After the insert, matryca sits at i+1. Incrementing i keeps i on it, so its
                // remaining relations are checked against the entries after it.
                i++;
                break;
              }
            }
          }
        }

        if (!zmieniono)
        {
          break;
        }
      }

    	return listaPlikow;
    }

    //sciezkaXLSUpdate - sciezka do katalogu XLSUpdate
    private ISet<FileInfo> DajPlikiAktualizujaceBazeDanych(string katalogXLSUpdate, TypBazyDanychEnum typBazyDanych)
    {
      var katalog = new DirectoryInfo(katalogXLSUpdate);

      var result = new HashSet<FileInfo>();

      // The list holds one file name per line, and blank lines are ignored. A missing list aborts
      // the update.
      string sciezkaPlikuSpisTresci = katalog + @"\PlikiAktualizujaceBazeDanych.txt";
      if (File.Exists(sciezkaPlikuSpisTresci))
      {
        string[] linie = File.ReadAllLines(sciezkaPlikuSpisTresci);
        foreach (string linia in linie)
        {
            string plikDoUpdateowania = linia.Trim();

            if (plikDoUpdateowania != "")
            {
                bool czyWA = plikDoUpdateowania.StartsWith("WA:");

                if (czyWA)
                {
                    plikDoUpdateowania = plikDoUpdateowania.Replace("WA:", "");
                }

                bool czyZK = plikDoUpdateowania.StartsWith("ZK:");

                if (czyZK)
                {
                    plikDoUpdateowania = plikDoUpdateowania.Replace("ZK:", "");
                }

                // Unprefixed lines apply to every database type. WA: and ZK: lines apply only to a
                // matching type; other lines are skipped silently.
                if ((!czyWA && !czyZK) || (czyWA && typBazyDanych == TypBazyDanychEnum.WA) || (czyZK && typBazyDanych == TypBazyDanychEnum.ZK))
                {
                    var plikInfo = new FileInfo(katalog + @"\" + plikDoUpdateowania);
                    if (plikInfo.Exists)
                    {
                        result.Add(plikInfo);
                    }
                    else
                    {
                        // A listed file that applies but does not exist aborts the whole update.
                        throw new Exception(Teksty.PlikNieIstnieje.Tlumaczony("file", plikInfo.FullName));
                    }
                }
            }
        }
      }
      else
        throw new Exception(Teksty.PlikNieIstnieje.Tlumaczony("file", sciezkaPlikuSpisTresci));

      return result;
    }
  }

}
