/*
 * Holds what PobierzInformacjeOBazieS7 learns about one database: its connection, its name, the
 * first-row values of ParametryBazy and its version, plus the start, stop and numbered update
 * scripts found in the update directory. Setters are internal, so only this assembly fills it.
 */
using System.Collections.Generic;
using System.IO;
using com.qualelix.tools.MSSqlHelper.Definicje;

namespace S7DBBHelper
{
  public class S7DBInfo
  {
    private ParametryPolaczenia _Polaczenie;

  /// <summary>
  /// Maps each column name to its text value, sorted by column name; null columns hold the text
  /// NULL.
  /// </summary>
  private SortedDictionary<string, string> _Wartosci = new SortedDictionary<string,string>(); 
    
    public  SortedDictionary<string, string> Wartosci
    {
      get { return _Wartosci; }
    }

    private long _WersjaBazy = -1;
    /// <summary>
    /// -1 - nie można zidentyfikować, 0- wersja bazy w nieistniejąca, 1-N wersja z bazy
    /// </summary>
    public long WersjaBazy
    {
      get { return _WersjaBazy; }
      internal set { _WersjaBazy = value; }
    }
    private string _Nazwa = "";
    
    public ParametryPolaczenia Polaczenie
    {
      get { return _Polaczenie; }
      internal set { _Polaczenie = value; }
    }
    public string Nazwa
    {
      get { return _Nazwa; }
      internal set { _Nazwa = value; }
    }

    /// <summary>
    /// uwaga!, porawne tylko po wywołaniu metody DostarczListeAktualizacji
    /// różnica wartości indentyfikujących pliki aktualizujące, oznaczająca
    /// konieczność wykonania danej aktualizacji
    /// </summary>
    public bool WymagaAktualizacji
    {
      get
      {
        // True whenever any numbered script was listed, whatever WersjaBazy is; AktualizujBaze
        // itself skips files at or below the version.
        if (_WymaganePlikiAktualizacji.Count > 0)
        {
          return true;
        }
        return false;  
      }
    }
    /// <summary>
    /// Keyed by the number in the file name; the ascending key order is the order in which
    /// AktualizujBaze applies the files.
    /// </summary>
    protected SortedDictionary<long, FileInfo> _WymaganePlikiAktualizacji=new SortedDictionary<long, FileInfo>();
    
    public SortedDictionary<long, FileInfo> WymaganePlikiAktualizacji
    {
      get { return _WymaganePlikiAktualizacji; }
      internal set { _WymaganePlikiAktualizacji = value; }
    }
    protected FileInfo _PlikAktualizacjiStart;

    public FileInfo PlikAktualizacjiStart
    {
      get { return _PlikAktualizacjiStart; }
      internal set { _PlikAktualizacjiStart = value; }
    }
    protected FileInfo _PlikAktualizacjiStop;

    public FileInfo PlikAktualizacjiStop
    {
      get { return _PlikAktualizacjiStop; }
      internal set { _PlikAktualizacjiStop = value; }
    }
  }
}
