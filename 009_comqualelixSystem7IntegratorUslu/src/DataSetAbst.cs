/*
 * Keeps a data source that is either a list of persistent objects or a DataSet, and converts
 * between the two through hooks a subclass supplies. Assigning the DataSet or Kolekcja property
 * records the source type, and the public methods branch on it. Odswiez reloads the active source,
 * DajDataSeta builds and caches a DataSet from the list and stamps helper columns onto its first
 * table, and DajKolekcje rebuilds the list from the DataSet. Subclasses reach the private set only
 * through the DataSet property, so assigning it there resets the source to LBDataSet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using com.qualelix.System7.DAO;
using com.qualelix.System7.LB;
using com.qualelix.System7.Obiekt;
using System.Windows.Forms;
namespace com.qualelix.System7.IntegratorUslug
{
  public abstract class DataSetAbst
  {
    /// <summary>
    /// Names of the helper columns added to the first table: the row's object, a copy of a plain
    /// uid column, a 1-based row number, and a copy of a plain idStr column.
    /// </summary>
    public static readonly string NazwaKolumnyUID    = "__uid";
    public static readonly string NazwaKolumnyObiektu = "__obiekt";
    public static readonly string NazwaKolumnyID     = "__id";
    public static readonly string NazwaKolumnyIDSTR     = "__idStr";

    private Dictionary<string, object> _Parametry = new Dictionary<string, object>();
    public Dictionary<string, object> Parametry
    {
      get { return _Parametry; }
    }

    /// <summary>
    /// Brak is the starting state; Odswiez and DajKolekcje treat FantomLBDataSet exactly like
    /// LBDataSet, and only the ZrodloDanych setter can select it.
    /// </summary>
    public enum ZrodloDanychTyp { Kolekcja, LBDataSet, FantomLBDataSet, Brak };
    protected ZrodloDanychTyp _ZrodloDanych = ZrodloDanychTyp.Brak;
    public ZrodloDanychTyp ZrodloDanych
    {
      get { return _ZrodloDanych; }
      set
      {
        _ZrodloDanych = value;
      }
    }

    private DataSet _DataSet = null;
    public DataSet DataSet
    {
      get
      {
        return _DataSet;
      }
      set
      {
        _DataSet = value;
        // Any assignment, including one made by OdswiezDataSet, marks the source as LBDataSet, so
        // FantomLBDataSet has to be set again afterwards through ZrodloDanych.
        _ZrodloDanych = ZrodloDanychTyp.LBDataSet;
      }
    }

    private IList<ObiektTrwaly> _Kolekcja;
    public IList<ObiektTrwaly> Kolekcja
    {
      get
      {
        return _Kolekcja;
      }
      set
      {
        _Kolekcja = value;
        _ZrodloDanych = ZrodloDanychTyp.Kolekcja;
      }
    }

    private Dictionary<String, String> _Formatowanie = new Dictionary<String, String>();
    public IDictionary<String, String> Formatowanie
    {
      get { return _Formatowanie; }
    }

    /// <summary>
    /// Cache of the DataSet built from the list; DajDataSeta reuses it until Odswiez clears it in
    /// Kolekcja mode.
    /// </summary>
    private DataSet _DataSetKolekcji = null;

    #region Funkcje publiczne

    /// <summary>
    /// Odświeża dane tworzące DataSet i Kolekcję. 
    /// Odświeża tylko tę ze struktur danych, której używa DataSetAbst.
    /// Aby pobrać zaktualizowane dane, należy wywołać DajDataSeta() 
    /// lub DajKolekcje() ponownie.
    /// </summary>
    /// <param name="_sesja">Sesja do bazy danych.</param>
    public void Odswiez(ISesjaDAO _sesja)
    {
      if (_ZrodloDanych == ZrodloDanychTyp.LBDataSet || _ZrodloDanych == ZrodloDanychTyp.FantomLBDataSet)
      {
        // The old set is disposed and dropped before the subclass reloads, so OdswiezDataSet has
        // to assign a new one through the DataSet property, or the next DajDataSeta meets null.
        if (_DataSet != null)
        {
          _DataSet.Dispose();
          _DataSet = null;
        }
        OdswiezDataSet(_sesja);
      }
      if (_ZrodloDanych == ZrodloDanychTyp.Kolekcja)
      {
        OdswiezKolekcje(_sesja);
        // Clearing the cache after the list is reloaded forces the next DajDataSeta to rebuild the
        // set from the new objects.
        _DataSetKolekcji = null;
      }
    }

    /// <summary>
    /// Generuje DataSet ze źródła danych.
    /// </summary>
    /// <returns>Odwołanie do data setu.</returns>
    public DataSet DajDataSeta()
    {
      Cursor tmp = Cursor.Current;
      Cursor.Current = Cursors.WaitCursor;

      if (_ZrodloDanych == ZrodloDanychTyp.Kolekcja)
      {
        if (_DataSetKolekcji != null)
        {
          _DataSet = _DataSetKolekcji;
        }
        else
        {
          // The empty set is stored first because Kolekcja2DataSet can only fill the set it reads
          // back through the DataSet getter.
          _DataSet = new DataSet();
          Kolekcja2DataSet();
          _DataSetKolekcji = _DataSet;
        }
      }
      // Helper columns go only to the first table; on a cached set they already exist, so only
      // their values are rewritten.
      if (_DataSet.Tables.Count > 0)
      {
        DodajKolumnySpecjalne(_DataSet.Tables[0]);
      }

      Cursor.Current = tmp;

      return _DataSet;
    }

    /// <summary>
    /// Generuje Kolekcję ze źródła danych.
    /// </summary>
    /// <param name="_sesja">Sesja do bazy danych.</param>
    /// <returns>Kolekcja.</returns>
    public IList<ObiektTrwaly> DajKolekcje(ISesjaDAO _sesja)
    {
      if (_ZrodloDanych == ZrodloDanychTyp.LBDataSet || _ZrodloDanych == ZrodloDanychTyp.FantomLBDataSet)
      {
        // In a DataSet mode each call replaces the list with a new one filled by DataSet2Kolekcja;
        // in Kolekcja mode the assigned list is returned as is.
        _Kolekcja = new List<ObiektTrwaly>();
        DataSet2Kolekcja(_sesja);
      }

      return _Kolekcja;
    }

    #endregion

    #region Funkcje prywatne

    /// <summary>
    /// Dodaje kolumny specjalne do DataSeta.
    /// </summary>
    /// <param name="tabela">Tabela do której dodajemy kolumny.</param>
    private void DodajKolumnySpecjalne(DataTable tabela)
    {
      DataColumn kolObiektu;
      DataColumn kolUID;
      DataColumn kolID;
      DataColumn kolIDStr;

      // Each helper column is added only if missing, so repeated calls on one table keep a single
      // copy.
      if (!tabela.Columns.Contains(NazwaKolumnyObiektu))
      {
        kolObiektu = new DataColumn();
        kolObiektu.DataType = typeof(ObiektTrwaly);
        kolObiektu.ColumnName = NazwaKolumnyObiektu;
        tabela.Columns.Add(kolObiektu);
      }

      if (!tabela.Columns.Contains(NazwaKolumnyUID))
      {
        kolUID = new DataColumn();
        kolUID.DataType = typeof(long);
        kolUID.ColumnName = NazwaKolumnyUID;
        tabela.Columns.Add(kolUID);
      }


      if (!tabela.Columns.Contains(NazwaKolumnyID))
      {
        kolID = new DataColumn();
        kolID.DataType = typeof(long);
        kolID.ColumnName = NazwaKolumnyID;
        tabela.Columns.Add(kolID);
      }

      if (!tabela.Columns.Contains(NazwaKolumnyIDSTR))
      {
        kolIDStr = new DataColumn();
        kolIDStr.DataType = typeof(String);
        kolIDStr.ColumnName = NazwaKolumnyIDSTR;
        tabela.Columns.Add(kolIDStr);
      }

      bool uidProsty = tabela.Columns.Contains("uid");
      bool idStrProsty = tabela.Columns.Contains("idStr");

      if (ZrodloDanych == ZrodloDanychTyp.Kolekcja)
      {
        // Rows are matched to objects by position, so the table needs at least as many rows as the
        // list; the third object goes into row 2 with __id 3.
        int i = 0;
        foreach (ObiektTrwaly o in _Kolekcja)
        {
          tabela.Rows[i][NazwaKolumnyObiektu] = o;

          if (uidProsty) tabela.Rows[i][NazwaKolumnyUID] = tabela.Rows[i]["uid"];

          long id = i + 1;
          tabela.Rows[i][NazwaKolumnyID] = id;

          if (idStrProsty) tabela.Rows[i][NazwaKolumnyIDSTR] = tabela.Rows[i]["idStr"];
          i++;
        }
      }
      else
      {
        // tabela z bazy
        DataColumn kolObiektuWTabeli = tabela.Columns[NazwaKolumnyObiektu];
        // Columns are resolved once before the loop, so each row assignment uses the DataColumn
        // directly.
        DataColumn kolIDWTabeli = tabela.Columns[NazwaKolumnyID];
        DataColumn kolUIDWTabeli = null;
        DataColumn kolUIDprostaWTabeli = null;
        if (uidProsty && NazwaKolumnyUID != "uid")
        {
          kolUIDWTabeli = tabela.Columns["uid"];
          kolUIDprostaWTabeli = tabela.Columns[NazwaKolumnyUID];
        }

        DataColumn kolIDStrWTabeli = null;
        DataColumn kolIDStrProstaWTabeli = null;
        if (idStrProsty && NazwaKolumnyIDSTR != "idStr")
        {
          kolIDStrWTabeli = tabela.Columns["idStr"];
          kolIDStrProstaWTabeli = tabela.Columns[NazwaKolumnyIDSTR];
        }

        // Rows from the database get no object and a running number from 1; a 5-row table gets
        // __id 1 to 5 in row order.
        long id = 1;
        foreach (DataRow r in tabela.Rows)
        {
          r[kolObiektuWTabeli] = null;
          r[kolIDWTabeli] = id++;

          if (kolUIDprostaWTabeli != null)
            r[kolUIDprostaWTabeli] = r[kolUIDWTabeli];
          if (kolIDStrProstaWTabeli != null)
            r[kolIDStrProstaWTabeli] = r[kolIDStrWTabeli];
        }
      }
    }

    #endregion

    #region Funkcje wirtualne

    /// <summary>
    /// OdswiezKolekcje does nothing by default, while the three abstract hooks must reload the
    /// DataSet and convert in both directions.
    /// </summary>
    protected virtual void OdswiezKolekcje(ISesjaDAO _sesja) { }
    protected abstract void OdswiezDataSet(ISesjaDAO _sesja);
    protected abstract void Kolekcja2DataSet();
    protected abstract void DataSet2Kolekcja(ISesjaDAO _sesja);

    #endregion
  }
}
