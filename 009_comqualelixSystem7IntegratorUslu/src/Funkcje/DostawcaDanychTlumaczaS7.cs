using System.Collections.Generic;
using com.qualelix.System7.LB;
using com.qualelix.System7.DAO;
using System.IO;
using com.qualelix.krk.Contracts;
using System;

namespace com.qualelix.System7.IntegratorUslug.Funkcje
{
  /// <summary>
  /// Klasa zapewnia połączenie tłumacza z Bazą Danych Systemu 7
  /// </summary>
  public class DostawcaDanychTlumaczaS7 : IDostawcaDanychTlumacza
  {
    private KontekstProcesu _KP;

    /// <summary>
    /// Cache file in the user's roaming application data folder. Its first line holds the language
    /// code.
    /// </summary>
    private string _PlikKonfiguracji = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),"Tlumaczenia.cfg");

    #region Konstruktor
    /// <summary>
    /// Konstruktor dostawcy danych
    /// </summary>
    /// <param name="kp">Kontekst procesu</param>
    public DostawcaDanychTlumaczaS7(KontekstProcesu kp)
    {
      Throw.If.ArgumentIsNull(kp, "kp");
      _KP = kp;
    }
    #endregion

    #region IDostawcaDanychTlumacza Members

    /// <summary>
    /// Pobiera listę języków z bazy danych
    /// </summary>
    public List<Jezyk> DajJezyki()
    {
      // Each method opens and disposes its own DAO session.
      using (ISesjaDAO sesja = _KP.KontrolerDAO.DajSesjeDAO())
      {
        List<Jezyk> rezultat = _KP.KontrolerDAO.DajJezyki(sesja);
        return rezultat;
      }
    }


    /// <summary>
    /// Zabezpieczenie, gdyby w buforze nie było kodu języka
    /// </summary>
    public string DajKodJezykaZParametrowBazy()
    {
      using (ISesjaDAO sesja = _KP.KontrolerDAO.DajSesjeDAO())
      {
        ParametryBazy rezultat = _KP.KontrolerDAO.DajParametryBazy(sesja);
        return rezultat.Jezyk;
      }
    }

    /// <summary>
    /// Pobiera tłumaczenia tekstów dla podanego języka z bazy danych
    /// </summary>
    public List<TlumaczenieTekstu> DajTlumaczeniaTekstowDlaJezyka(Jezyk jezyk)
    {
      using (ISesjaDAO sesja = _KP.KontrolerDAO.DajSesjeDAO())
      {
        List<TlumaczenieTekstu> rezultat = _KP.KontrolerDAO.DajTlumaczeniaTekstow(sesja, jezyk.Uid);
        return rezultat;
      }
    }


    /// <summary>
    /// Synchronizuje tłumaczenia z bazą.
    /// </summary>
    /// <param name="jezykPolski">Obiekt trwały jezyka polskiego (wymagany przez tłumacza w takiej postaci).</param>
    /// <param name="liczbaDodanychTekstow">Liczba nowych tekstów dodanych do tłumaczenia. Jako reference, żeby można było go pobrać w aplikacji</param>
    public void SynchronizujTlumaczeniaWBazieZTlumaczeniamiWKlasach(Jezyk jezykPolski, Dictionary<string,string> tlumaczeniaWKlasach, ref int liczbaDodanychTekstow)
    {
      // Adds only codes missing from the database. Existing texts are not updated, and codes found
      // only in the database are kept. For example, 10 codes in the classes with 7 already stored
      // gives 3.
      using (ISesjaDAO sesja = _KP.KontrolerDAO.DajSesjeDAO())
      {
      
      Dictionary<string,string>tlumaczeniaWBazie = _KP.KontrolerDAO.DajKodyTlumaczen(sesja, jezykPolski.Uid);

      // The counter is reset here, so the value passed in by ref is overwritten.
      liczbaDodanychTekstow = 0;
      foreach (string kod in tlumaczeniaWKlasach.Keys)
      {
        if (!tlumaczeniaWBazie.ContainsKey(kod))
        {
          TlumaczenieTekstu tlumaczenie = new TlumaczenieTekstu();
          tlumaczenie.KodTekstu = kod;
          tlumaczenie.Tekst = tlumaczeniaWKlasach[kod];
          tlumaczenie.Jezyk = jezykPolski;

          sesja.Zachowaj(tlumaczenie);
          liczbaDodanychTekstow++;
        }
      }
      
      // A single commit at the end stores all the new texts together.
      sesja.ZatwierdzTransakcje();
      }
    }


    /// <summary>
    /// Pobranie informacji o domyśnym języku z buforu
    /// </summary>
    public string DajKodJezykaZBufora()
    {
      string kod;

      // Returns null when the file is missing, and also when it is empty, since ReadLine then
      // returns null.
      if (File.Exists(_PlikKonfiguracji))
      {
        using (TextReader tr = new StreamReader(_PlikKonfiguracji))
        {
          kod = tr.ReadLine();
        }
        
        return kod;
      }
      else
      {
        return null;
      }
    }

    /// <summary>
    /// Zapisanie do buforu
    /// </summary>
    public void ZapiszKodJezykaDlaBufora(string kodJezyka)
    {
      // Overwrites the whole file, creating it if it does not exist.
      using (TextWriter tw = new StreamWriter(_PlikKonfiguracji))
      {
        tw.WriteLine(kodJezyka);
      }
    }
    #endregion
  }
}
