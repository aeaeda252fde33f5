/*
 * Models one node of a nested product tree: the node, its ordered children, the links to its
 * parent, edge bands, accessory and mirror-foil nodes, a production path of operations with an
 * active flag, three XML documents (params, print params, shape) and many plain attributes.
 * DodajSkladnik and UsunSkladnik are the only ways to change the parent–child pairing, so Rodzic
 * and the child list stay consistent. Eksportuj writes a whole subtree to XML recursively, with
 * cross-node links stored as IdWezla numbers. Importuj reads it back in two passes: it first
 * builds every node and collects the ids it refers to in DaneImportuWezla records, then resolves
 * those ids against all imported nodes. MaterialySpecjalne and Warianty are caches derived lazily
 * from the XML documents and reset by the Params/PrintParams setters and Clone. After binary
 * deserialization, PoSerializacji must be called on the root to rebuild the documents and the
 * read-only child view.
 */
namespace com.qualelix.System7.LB
{
using System;
using System.Xml;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using com.qualelix.System7.Interfejsy;
using com.qualelix.System7.Narzedzia;

/// <summary>
/// Klasa stanowi reprezentację zagnieżdżonej struktury produktu do wyrabiania.
/// </summary>
[Serializable]
[System.Diagnostics.DebuggerDisplay("N:{Nazwa}, I:{Indeks}")]
public class WezelProduktu : ICloneable, IXML2
{
  /// <summary>
  /// Boki formatki.
  /// </summary>
  public enum Bok
  {
    /// <summary>
    /// A starts at 1, so B=2, C=3, D=4 and Inny=5; Inny is also the fallback side in
    /// UsunObrzezeZeSlownika and the default when the import reads a side name.
    /// </summary>
    A=1, B, C, D, Inny
  }

  /// <summary>
  /// Konstrktor inicjujący składniki
  /// </summary>
  public WezelProduktu()
  {
    // The read-only wrapper is a live view over this exact list, so it must be rebuilt whenever
    // _Skladniki is replaced (Clone and PoSerializacji do this); otherwise Skladniki would keep
    // showing the old list.
    _Skladniki=new List<WezelProduktu>();
    _SkladnikiRO=new ReadOnlyCollection<WezelProduktu>(_Skladniki);

    // Every new node starts with all five Bok keys mapped to null, so the second import pass can
    // assign any side through the indexer without adding keys.
    InicjujSlownikObrzezy();
  }
  /// <summary>
  /// Chains to the parameterless constructor so the child list and edge-band dictionary exist
  /// before the type is set.
  /// </summary>
  public WezelProduktu(TypProdukcyjnyWSystem7 typ) :this()
  {
    _Typ=typ;
  }
  public WezelProduktu(TypProdukcyjnyWSystem7 typ, string indeks, string nazwa, long uidElementu, decimal ilosc) : this(typ)
  {
    _Indeks=indeks;
    _Nazwa=nazwa;
    _UidElementu=uidElementu;
    _Ilosc = ilosc;
  }
  /// <summary>
  /// Differs from the previous constructor only in passing the shape string through XmlKsztaltu,
  /// which parses it into the shape document; null or empty leaves an empty document, and malformed
  /// XML throws from LoadXml.
  /// </summary>
  public WezelProduktu(TypProdukcyjnyWSystem7 typ, string indeks, string nazwa, long uidElementu, decimal ilosc,string xmlKsztaltu) : this(typ)
  {
    _Indeks=indeks;
    _Nazwa=nazwa;
    _UidElementu=uidElementu;
    _Ilosc=ilosc;
    XmlKsztaltu=xmlKsztaltu;
  }

  private int _IdWezla;
	public int IdWezla
	{
		get { return _IdWezla;}
		set { _IdWezla=value;}
  }
  private string _NazwaAX=string.Empty;
	public string NazwaAX
	{
		get { return _NazwaAX;}
		set { _NazwaAX=value;}
  }
  private string _KodVatAX = string.Empty;
  /// <summary>
  /// Surowy kod Vat produktu dla AX (bez symbolu sterującego magazynem)
  /// </summary>
  public   string KodVatAX
  {
      get { return _KodVatAX; }
      set { _KodVatAX = value; }
  }
  private long _IdPozycjiZamowieniaAX;
  /// <summary>
  /// Id pozycji zamówienia w AX
  /// </summary>
	public long IdPozycjiZamowieniaAX
	{
		get { return _IdPozycjiZamowieniaAX;}
		set { _IdPozycjiZamowieniaAX=value;}
	}

  private string _IdArkuszaMagazynowegoAX;
  /// <summary>
  /// Id nagłówka arkusza magazynowego w AX.
  /// </summary>
  public string IdArkuszaMagazynowegoAX
  {
    get { return _IdArkuszaMagazynowegoAX; }
    set { _IdArkuszaMagazynowegoAX = value; }
  }
  private string _KodArkuszaMagazynowegoAX;
  /// <summary>
  /// Kod arkusza magazynowego (adnotacja o pierwszym pocięciu).
  /// </summary>
  public string KodArkuszaMagazynowegoAX
  {
    get { return _KodArkuszaMagazynowegoAX; }
    set { _KodArkuszaMagazynowegoAX = value; }
  }

  private long _IdWierszaArkuszaMagazynowegoAX;
  /// <summary>
  /// Id wiersza arkusza magazynowego w AX.
  /// </summary>
  public long IdWierszaArkuszaMagazynowegoAX
  {
    get { return _IdWierszaArkuszaMagazynowegoAX; }
    set { _IdWierszaArkuszaMagazynowegoAX = value; }
  }

  private string _IdArkuszaWGBOMAX;
  /// <summary>
  /// Odwołanie do arkusza organizomieniowego
  /// </summary>
  public string IdArkuszaWGBOMAX
  {
    get { return _IdArkuszaWGBOMAX; }
    set { _IdArkuszaWGBOMAX = value; }
  }

  private long _IdWierszaArkuszaWGBOMAX;
  /// <summary>
  /// Odwołanie do arkusza MBOM
  /// </summary>
  public long IdWierszaArkuszaWGBOMAX
  {
    get { return _IdWierszaArkuszaWGBOMAX; }
    set { _IdWierszaArkuszaWGBOMAX = value; }
  }

  private int _ID;
	public int ID
	{
		get { return _ID;}
		set { _ID=value;}
  }
  private int _A;
	public int A
	{
		get { return _A;}
		set { _A=value;}
  }
  private int _B;
	public int B
	{
		get { return _B;}
		set { _B=value;}
  }
  private int _C;
	public int C
	{
		get { return _C;}
		set { _C=value;}
  }
  private int _D;
	public int D
	{
		get { return _D;}
		set { _D=value;}
  }
  private int _Alfa;
	public int Alfa
	{
		get { return _Alfa;}
		set { _Alfa=value;}
  }
  private int _Beta;
	public int Beta
	{
		get { return _Beta;}
		set { _Beta=value;}
  }
  private string _AWykID;
	public string AWykID
	{
		get { return _AWykID;}
		set { _AWykID=value;}
  }
  private string _BWykID;
	public string BWykID
	{
		get { return _BWykID;}
		set { _BWykID=value;}
  }
  private string _CWykID;
	public string CWykID
	{
		get { return _CWykID;}
		set { _CWykID=value;}
  }
  private string _DWykID;
	public string DWykID
	{
		get { return _DWykID;}
		set { _DWykID=value;}
  }
  private decimal _Wymiar1;
	public decimal Wymiar1
	{
		get { return _Wymiar1;}
		set { _Wymiar1=value;}
  }
  private decimal _Wymiar2;
	public decimal Wymiar2
	{
		get { return _Wymiar2;}
		set { _Wymiar2=value;}
  }
  private decimal _Wymiar3;
	public decimal Wymiar3
	{
		get { return _Wymiar3;}
		set { _Wymiar3=value;}
  }
  /// <summary>
  /// 90 is also the value Eksportuj omits for "k1" and the value Importuj assumes when the
  /// attribute is missing, so the default round-trips without being written.
  /// </summary>
  private int _KatCiecia1=90;
	public int  KatCiecia1
  {
		get { return _KatCiecia1; }
    set
    {
      // Values outside 1..179 throw ArgumentOutOfRangeException and the old angle stays; for
      // example 0 and 180 are rejected, 45 is accepted.
      if(!SprawdzZakresKataCiecia(value))
        throw new ArgumentOutOfRangeException();

      _KatCiecia1 = value;
    }
	}
  private int _KatCiecia2=90;
	public int KatCiecia2
	{
		get { return _KatCiecia2;}
    set
    {
      // Same range rule as KatCiecia1, with the branches written the other way round.
      if(SprawdzZakresKataCiecia(value))
        _KatCiecia2=value;
      else
        throw new ArgumentOutOfRangeException();
    }
  }
	private string _Indeks="";
	public string Indeks
	{
		get { return _Indeks; }
    set { _Indeks=value;}
  }
  /// <summary>
  /// The field starts at 1, but Eksportuj compares against the int default 0, so a node with the
  /// initial count still writes "ilosc-sztuk".
  /// </summary>
  private int _IloscSztuk = 1;
	public int IloscSztuk
  {
    get { return _IloscSztuk; }
    set { _IloscSztuk = value; }
  }
	private string _Nazwa=string.Empty;
	public  string Nazwa
	{
		get { return _Nazwa; }
    set { _Nazwa=value;}
  }
  private int _Subwyr;
	public int Subwyr
	{
		get { return _Subwyr;}
		set { _Subwyr=value;}
  }
  private int _ZadID;
	public int ZadID
	{
		get { return _ZadID;}
		set { _ZadID=value;}
  }
  private decimal _Ilosc;
	public decimal Ilosc
	{
		get { return _Ilosc;}
		set { _Ilosc=value;}
  }
  private int _IDElem;
	public int IDElem
	{
		get { return _IDElem;}
		set { _IDElem=value;}
  }
  private short _Orientacja;
	public short Orientacja
	{
		get { return _Orientacja;}
		set { _Orientacja=value;}
  }
  private string _Dane;
	public string Dane
	{
		get { return _Dane;}
		set { _Dane=value;}
	}
  [NonSerialized]
  private XmlDocument _ParamsXml = new XmlDocument();
  /// <summary>
  /// Only PrzedSerializacja and PoSerializacji use this string; the Params setter parses its value
  /// into the document and does not keep it here.
  /// </summary>
  private string _Params;
	/// <summary>
	/// Write-only. A non-empty string is parsed into a fresh document with external resolving
	/// switched off and replaces the current one; null or empty empties the existing document
	/// instead. Either way both caches are dropped so MaterialySpecjalne and Warianty are rebuilt
	/// from the new XML on next read. Malformed XML throws from LoadXml before the caches are
	/// reset.
	/// </summary>
	public string Params
	{
    set
    {
      if(!string.IsNullOrEmpty(value))
      {
        var doc = new XmlDocument();
        doc.XmlResolver = null;
        doc.LoadXml(value);
        ParamsXml=doc;
      }
      else
      {
        ParamsXml.RemoveAll();
      }
      _MaterialySpecjalne = null;
      _Warianty = null;
    }
	}
  /// <summary>
  /// Assigning a document stores that reference, so later changes made by the caller show through
  /// here. Unlike Params, this setter does not reset the MaterialySpecjalne and Warianty caches.
  /// </summary>
  public XmlDocument ParamsXml
  {
    get { return _ParamsXml; }
    set
    {
      // Null never reaches the field: it empties the current document, so code reading
      // DocumentElement sees null rather than a null document.
      if(value!=null)
        _ParamsXml = value;
      else
       _ParamsXml.RemoveAll();
    }
  }
  [NonSerialized]
  private XmlDocument _PrintParamsXml = new XmlDocument();
  private string _PrintParams;
  /// <summary>
  /// Same pattern as Params; resetting the caches matters here too, because MaterialySpecjalne
  /// looks at the print params first.
  /// </summary>
  public string PrintParams
  {
    set
    {
      if(!string.IsNullOrEmpty(value))
      {
        var doc = new XmlDocument();
        doc.XmlResolver = null;
        doc.LoadXml(value);
        PrintParamsXml=doc;
      }
      else
      {
        PrintParamsXml.RemoveAll();
      }
      _MaterialySpecjalne = null;
      _Warianty = null;
    }
  }
  /// <summary>
  /// Same rules as ParamsXml: stores the given reference, null empties the current document, and
  /// the caches are left as they are.
  /// </summary>
  public XmlDocument PrintParamsXml
  {
    get { return _PrintParamsXml; }
    set
    {
      if(value!=null)
        _PrintParamsXml = value;
      else
        _PrintParamsXml.RemoveAll();
    }
  }

  private string _OpisZReceptury=string.Empty;
	public string OpisZReceptury
	{
		get { return _OpisZReceptury;}
		set { _OpisZReceptury=value;}
  }
  /// <summary>
  /// The live set is handed out, so callers edit tags in place. Eksportuj writes them as one
  /// "znaczniki" attribute, and Importuj splits it on '/' and trims each part, so a tag must not
  /// contain '/' to come back unchanged.
  /// </summary>
  private HashSet<string> _Znaczniki=new HashSet<string>();
	public ISet<string> Znaczniki
	{
		get {return _Znaczniki; }
  }
  private bool _SkrzydloDrzwiSpecjalne;
	public bool SkrzydloDrzwiSpecjalne
	{
		get { return _SkrzydloDrzwiSpecjalne;}
		set { _SkrzydloDrzwiSpecjalne=value;}
  }
  #region ksztalty
  private string _XmlKsztaltu;
	public  string XmlKsztaltu
  {
    // Reads back the root element's OuterXml, or an empty string when the document has no root;
    // setting "" therefore reads back as "".
    get
    {
      if(_KsztaltDocument.DocumentElement!=null)
        return _KsztaltDocument.DocumentElement.OuterXml;
      else
        return string.Empty;
    }
    // Each assignment builds a new document, so an XmlElement obtained earlier from Ksztalt no
    // longer belongs to this node's shape afterwards.
    set
    {
      var doc=new XmlDocument();
      doc.XmlResolver = null;
      if(!string.IsNullOrEmpty(value) )
        doc.LoadXml(value);
      _KsztaltDocument =doc;
    }
  }
  [NonSerialized]
  private XmlDocument _KsztaltDocument= new XmlDocument();
  public XmlElement Ksztalt
  {
    get
    {
      // Fallback for door leaves: a SkrzydloDrzwi node with no shape of its own reports the root
      // of its print params as its shape. Any other type with an empty shape document gets null,
      // and so does a door leaf whose print params are empty too.
      if(_KsztaltDocument.DocumentElement==null&&_PrintParamsXml.DocumentElement!=null && Typ==TypProdukcyjnyWSystem7.SkrzydloDrzwi)
        return _PrintParamsXml.DocumentElement;
      else
        return _KsztaltDocument.DocumentElement;
    }
    set
    {
      // The element is deep-imported into the node's own document, so later edits to the passed
      // element do not affect this node; null only clears the shape.
      _KsztaltDocument.RemoveAll();
      if(value!=null)
      {
        var n = _KsztaltDocument.ImportNode(value, true);
        _KsztaltDocument.AppendChild(n);
      }
    }
  }

  private TypKsztaltu _TypKsztaltu;
	public TypKsztaltu TypKsztaltu
	{
		get { return _TypKsztaltu;}
		set { _TypKsztaltu=value;}
	}

  /// <summary>
  /// This value, DlugoscKrawedziKrzywoliniowych and LiczbaKrawedziOklejanych are plain storage that
  /// round-trip through Eksportuj/Importuj; nothing in this class computes them.
  /// </summary>
  private decimal _DlugoscKrawedziProstoliniowych = new decimal(0);
	public decimal  DlugoscKrawedziProstoliniowych
	{
		get { return _DlugoscKrawedziProstoliniowych;}
		set { _DlugoscKrawedziProstoliniowych=value;}
  }

  private decimal _DlugoscKrawedziKrzywoliniowych;
	public decimal  DlugoscKrawedziKrzywoliniowych
	{
		get { return _DlugoscKrawedziKrzywoliniowych;}
		set { _DlugoscKrawedziKrzywoliniowych=value;}
	}

  private int _LiczbaKrawedziOklejanych = 0;
	public int LiczbaKrawedziOklejanych
	{
		get { return _LiczbaKrawedziOklejanych;}
		set { _LiczbaKrawedziOklejanych=value;}
  }
  #endregion
  #region Reczny Wymiar Przygotowki
  /// <summary>
  /// The flag and the three dimensions below are stored and exported independently; nothing here
  /// ties the dimensions to the flag.
  /// </summary>
  private bool _RecznyWymiarPrzygotowki = false;

  public bool RecznyWymiarPrzygotowki
  {
    get { return _RecznyWymiarPrzygotowki; }
    set { _RecznyWymiarPrzygotowki = value; }
  }
  private decimal _Wymiar1Przygotowki = new decimal(0.0);
  public decimal Wymiar1Przygotowki
  {
      get { return _Wymiar1Przygotowki; }
      set { _Wymiar1Przygotowki = value; }
  }
  private decimal _Wymiar2Przygotowki = new decimal(0.0);
  public decimal Wymiar2Przygotowki
  {
      get { return _Wymiar2Przygotowki; }
      set { _Wymiar2Przygotowki = value; }
  }
  private decimal _Wymiar3Przygotowki = new decimal(0.0);
  public decimal Wymiar3Przygotowki
  {
      get { return _Wymiar3Przygotowki; }
      set { _Wymiar3Przygotowki = value; }
  }
  #endregion
  private long _UidElementu;
	public long UidElementu
	{
		get { return _UidElementu;}
		set { _UidElementu=value;}
  }

  private string _KodJednostkiMiary = string.Empty;
  public string KodJednostkiMiary
  {
    get { return _KodJednostkiMiary; }
    set { _KodJednostkiMiary = value; }
  }

  private long _UidProduktuOperacji;
  public long UidProduktuOperacji
  {
      get { return _UidProduktuOperacji; }
      set { _UidProduktuOperacji = value; }
  }
  /// <summary>
  /// Only UidProduktuOperacji goes to XML ("po-uid"); this reference is neither exported nor
  /// imported, and Clone copies it as the same object.
  /// </summary>
  private ProduktOperacji _ProduktOperacji;
  public ProduktOperacji ProduktOperacji
  {
      get { return _ProduktOperacji; }
      set { _ProduktOperacji = value; }
  }

  private string _AdnotacjeProdukcyjne = string.Empty;
	public string AdnotacjeProdukcyjne
	{
		get { return _AdnotacjeProdukcyjne;}
		set { _AdnotacjeProdukcyjne=value;}
  }
  /// <summary>
  /// Defaults to true; Eksportuj writes "poprawny" only when it is false, and Importuj falls back
  /// to true when the attribute is absent.
  /// </summary>
  private bool _Poprawny=true;
	public bool Poprawny
	{
		get { return _Poprawny;}
		set { _Poprawny=value;}
	}
  private string _IndeksKatalogowyKsztaltu=string.Empty;
	public string IndeksKatalogowyKsztaltu
	{
		get { return _IndeksKatalogowyKsztaltu;}
		set { _IndeksKatalogowyKsztaltu=value;}
  }
  private int _P1;
  public int P1
  {
    get { return _P1; }
    set { _P1 = value; }
  }
  private int _P2;
  public int P2
  {
    get { return _P2; }
    set { _P2 = value; }
  }
  private int _R1;
  public int R1
  {
    get { return _R1; }
    set { _R1 = value; }
  }
  private int _R2;
  public int R2
  {
    get { return _R2; }
    set { _R2 = value; }
  }
  private int _R3;
  public int R3
  {
    get { return _R3; }
    set { _R3 = value; }
  }
  private int _R4;
  public int R4
  {
    get { return _R4; }
    set { _R4 = value; }
  }
  private int _R5;
  public int R5
  {
    get { return _R5; }
    set { _R5 = value; }
  }
  private int _R6;
  public int R6
  {
    get { return _R6; }
    set { _R6 = value; }
  }

  private string _Mpr;
  public string Mpr
  {
    get { return _Mpr; }
    set { _Mpr = value; }
  }
  #region Kolory specjalne
    public bool KolorSpecjalny
    {
        get { return CzyKolorSpecjalny(); }
    }
    /// <summary>
    /// Reading KolorSpecjalny therefore builds the MaterialySpecjalne cache if it is not built yet.
    /// </summary>
    private bool CzyKolorSpecjalny()
    {
        return MaterialySpecjalne.Count > 0;
    }
  [NonSerialized]
  private List<MaterialSpecjalny> _MaterialySpecjalne;
  public IReadOnlyCollection<MaterialSpecjalny> MaterialySpecjalne
  {
    get
    {
      // The first non-empty source wins: SPECJALNY elements anywhere in the print params (the
      // elements themselves), otherwise the children of /PARAMS/ZAM/SPECJALNY, otherwise the
      // children of /ELEMENT/SPECJALNY in the params. The list is built once and reused until
      // Params, PrintParams or Clone drop it.
      if(_MaterialySpecjalne==null)
      {
        _MaterialySpecjalne=new List<MaterialSpecjalny>();
        var specjalneNodes=PrintParamsXml.GetElementsByTagName("SPECJALNY");
        if(specjalneNodes.Count==0)
          specjalneNodes=ParamsXml.SelectNodes("/PARAMS/ZAM/SPECJALNY/*");
        if(specjalneNodes.Count==0)
          specjalneNodes=ParamsXml.SelectNodes("/ELEMENT/SPECJALNY/*");
        foreach(XmlNode specjalneNode in specjalneNodes)
        {
          var specjalny = new MaterialSpecjalny();
          var nazwa=specjalneNode.Attributes["NAZWA"];
          if(nazwa!=null)
            specjalny.Nazwa=nazwa.Value;
          // XmlConvert uses the invariant format, so CENA="12.50" gives 12.50, while "12,50" fails
          // to parse, is ignored and leaves Cena at its default; the entry is still added.
          var cena=specjalneNode.Attributes["CENA"];
          if(cena!=null)
          {
            try
            {
              specjalny.Cena=XmlConvert.ToDecimal(cena.Value);
            }
            catch(Exception)
            {}
          }
          // Each matched node yields one entry, even when it has neither NAZWA nor CENA.
          _MaterialySpecjalne.Add(specjalny);
        }
      }
      return _MaterialySpecjalne;
    }
	}
  #endregion

  public bool FormatkaWarstwowa
  {
    get { return _Typ == TypProdukcyjnyWSystem7.FormatkaWarstwowa; }
  }

  public bool PosiadaAdnotacje
  {
    get { return !string.IsNullOrEmpty(_AdnotacjeProdukcyjne); }
  }

 #region warianty

  /// <summary>
  /// The path is absolute, so the result depends only on the document that contains the given node.
  /// Nodes missing WARIANT_NAZWA or WARTOSC_NAZWA are skipped. Any exception, including a null
  /// argument, is swallowed and the entries gathered so far are returned, which is an empty list
  /// for null.
  /// </summary>
  public static List<NazwaWartosc> DajListeWariantow(XmlNode xml)
  {
    var warianty = new List<NazwaWartosc>();
    try
    {
      var list = xml.SelectNodes(XML_WARIANT_NODES_PATH);
      if(list.Count>0)
      {
        foreach(XmlNode nWariant in list)
        {
          var atrWNazwa = nWariant.Attributes[XML_ATR_WARIANT_NAZWA];
          var atrWWartosc = nWariant.Attributes[XML_ATR_WARTOSC_NAZWA];
          if(atrWNazwa!=null&&atrWWartosc!=null)
          {
            var w=new NazwaWartosc
            {
              Nazwa=atrWNazwa.Value,
              Wartosc=atrWWartosc.Value
            };
            warianty.Add(w);
          }
        }
      }
    }
    catch
    {
    }
    return warianty;
  }

  [NonSerialized]
  private List<string> _Warianty;
  public IReadOnlyCollection<string> Warianty
  {
    get
    {
      // Each variant becomes "Nazwa - Wartosc", e.g. WARIANT_NAZWA="Kolor" and
      // WARTOSC_NAZWA="Biały" give "Kolor - Biały". The list is built once from ParamsXml and
      // reset only by the Params/PrintParams setters and Clone.
      if(_Warianty==null)
      {
        _Warianty=new List<string>();
        foreach(var nw in DajListeWariantow(ParamsXml))
          _Warianty.Add(nw.Nazwa + " - " + nw.Wartosc);
      }
      return _Warianty;
    }
  }
  #endregion

  /// <summary>
  /// Holds other nodes of the same tree. Eksportuj writes them as their IdWezla numbers and
  /// Importuj relinks them by id, so they must carry distinct, non-zero ids before export.
  /// </summary>
  private ISet<WezelProduktu> _Akcesoria=new HashSet<WezelProduktu>();
	public ISet<WezelProduktu> Akcesoria
	{
		get { return _Akcesoria;}
    set { _Akcesoria=value;}
	}
  /// <summary>
  /// Wezeł z przypisaną folią do lustra. Nie będzie to tworzona jako oddzielna operacja klejenia zadania produkcyjnego, a jako dodatkowa operacja klejenia na mateiale do operacji. 
  /// Informacja ta ma być używana tylko na etapie tworzenia mikrozadań.
  /// </summary>
  public WezelProduktu _WezelFoliiDoLustra;
	/// <summary>
	/// Exported as "id-folii" (the linked node's IdWezla) and relinked in the second import pass;
	/// Clone sets it to null.
	/// </summary>
	public WezelProduktu WezelFoliiDoLustra
	{
		get { return _WezelFoliiDoLustra;}
		set { _WezelFoliiDoLustra=value;}
  }

  /// <summary>
  /// Słownik obrzeży dostepnych po stronie SYSTEM 7 - na czas przejściowego okresu PDZ. Obrzeza w tym miejscu będą tylko tymczaswo przypisywane na potrzeby przejście na system7.
  /// </summary>
  private Dictionary<Bok, WezelProduktu> _SlownikObrzezy;
  /// <summary>
  /// Values are edge-band nodes of the same tree, exported by IdWezla. Clone sets the dictionary to
  /// null for types other than FormatkaPlyty and FormatkaWarstwowa, so readers must allow null, as
  /// CzyWezelOklejany, UsunObrzezeZeSlownika and Eksportuj do.
  /// </summary>
  public Dictionary<Bok, WezelProduktu>  SlownikObrzezy
  {
    get { return _SlownikObrzezy; }
    set { _SlownikObrzezy = value; }
  }
  /// <summary>
  /// Zależność na zasadzie składnik-rodzic.
  /// </summary>
  WezelProduktu _WezelFormatki;
	/// <summary>
	/// Exported as "id-formatki" and relinked in the second import pass; Clone keeps the same
	/// reference, so a clone's value still points into the source tree.
	/// </summary>
	public WezelProduktu WezelFormatki
	{
		get { return _WezelFormatki;}
		set { _WezelFormatki=value;}
  }

  /// <summary>
  /// Nadrzędny wyrób.
  /// </summary>
  /// <value></value>
  WezelProduktu _Rodzic;
	/// <summary>
	/// Read-only on purpose: only DodajSkladnik, UsunSkladnik and Clone change _Rodzic, which keeps
	/// it matched with the parent's child list.
	/// </summary>
	public WezelProduktu Rodzic
	{
		get { return _Rodzic;}
	}
	///<summary>
	/// Ścieżka produkcyjna dla {Wezel}a
	/// </summary>
	private Dictionary<OperacjaDoUtworzenia,bool> _SciezkaProdukcyjna =new Dictionary<OperacjaDoUtworzenia,bool>();
	/// <summary>
	/// The bool marks an operation as active; DajOperacje, CzyProduktZawieraOperacjeDoUtworzenia
	/// and DajMagazynProdukcyjnyAXOperacjiWytworzenia look only at active entries, while
	/// UstawSkladnikomStanowiskoKompletacjiWew ignores the flag.
	/// </summary>
	public Dictionary<OperacjaDoUtworzenia,bool>  SciezkaProdukcyjna
	{
		get { return _SciezkaProdukcyjna; }
		set { _SciezkaProdukcyjna = value; }
  }

  /// <summary>
  /// Składniki tego elementu.
  /// </summary>
  /// <value></value>
  private List<WezelProduktu> _Skladniki;
  private ReadOnlyCollection<WezelProduktu> _SkladnikiRO;

  public ReadOnlyCollection<WezelProduktu> Skladniki
  {
    get { return _SkladnikiRO; }
  }

  private ReadOnlyCollection<WezelProduktu> __Skladniki
  {
    get { return _SkladnikiRO; }
  }
  /// <summary>
  /// Dodaje składnik do wezła
  /// </summary>
  /// <param name="skladnik">Singull wyrobu,który będzie dopisany do bieżącego wyrobu.</param>
  public void DodajSkladnik(WezelProduktu skladnik)
  {
    if(skladnik.Rodzic==this)
    {
      throw new Exception("Próba kolejnego dodania składnika");
    }
    if(skladnik.Rodzic!=null)
    {
      throw new Exception("Próba dodania składnika przypisanego do innego rodzica");
    }
    if(_Skladniki.Contains(skladnik))
    {
      throw new Exception("Jka to możliwe?");
    }
    _Skladniki.Add(skladnik);
    skladnik._Rodzic = this;
  }

  /// <summary>
  /// Removes the first matching entry and clears its parent; a node that is not a child of this one
  /// throws, and the list is left unchanged.
  /// </summary>
  public void UsunSkladnik(WezelProduktu skladnik)
  {
    if(_Skladniki.Remove(skladnik))
      skladnik._Rodzic=null;
    else
      throw new Exception("Próba Usunicia nieistniejącego składnika");
  }
  /// <summary>
  /// List.Sort is not stable, so children the comparison treats as equal may change order. With
  /// rekurencyjnie true, the same comparison is applied to every subtree, depth-first.
  /// </summary>
  public void SortujSkladniki(Comparison<WezelProduktu> c,bool rekurencyjnie)
  {
    _Skladniki.Sort(c);
    if(rekurencyjnie)
    {
      foreach(var s in _Skladniki)
        s.SortujSkladniki(c, rekurencyjnie);
    }
  }
  /// <summary>
  /// Typ elementu wytwarzanego - kolumna w DB - (co przyjęto w MI2)
  /// </summary>
  /// <value></value>
  private TypProdukcyjnyWSystem7 _Typ;
	public TypProdukcyjnyWSystem7 Typ
	{
		get { return _Typ;}
		set { _Typ=value;}
	}
  /// <summary>
  /// Technicznie pliki produkcyjne nie są potomkami wezla, przez co 1 WezelProduktu nie moze zawierac do miata 1 pliku
  /// </summary>
  private string _NazwaPlikuProdukcyjnego=string.Empty;
  public string NazwaPlikuProdukcyjnego
  {
    get { return _NazwaPlikuProdukcyjnego; }
    set { _NazwaPlikuProdukcyjnego = value; }
  }
  /// <summary>
  /// Plik programu produkcyjnego sztuki, generowany przez WS
  /// </summary>
  private Byte[] _PlikProdukcyjny;
  public Byte[] PlikProdukcyjny
	{
		get { return _PlikProdukcyjny;}
		set { _PlikProdukcyjny=value;}
  }
  /// <summary>
  /// Zwraca liczbę boków, dla których podano identyfikator wykończenia.
  /// </summary>
  /// <returns></returns>
  public int DajLiczbeOklejanychBokow()
  {
    int liczba = 0;
    var wykonczenia = new string[] { AWykID, BWykID, CWykID, DWykID };
    foreach(var wykonczenie in wykonczenia)
    {
      if(!string.IsNullOrEmpty(wykonczenie) && wykonczenie != "0")
        liczba++;
    }
    return liczba;
  }
  /// <summary>
  /// Cena Jednostkowa elementu
  /// </summary>
  private decimal _CenaJednostkowaNetto;
	public decimal CenaJednostkowaNetto
	{
		get { return _CenaJednostkowaNetto;}
    // Rounds to 2 places away from zero: 10.005 becomes 10.01 and -10.005 becomes -10.01, where
    // banker's rounding would give 10.00.
    set { _CenaJednostkowaNetto = decimal.Round(value, 2, MidpointRounding.AwayFromZero); }
	}
  /// <summary>
  /// Cena montażu sztuki
  /// </summary>
  private decimal _CenaMontazu;
	public decimal CenaMontazu
	{
		get { return _CenaMontazu;}
    set { _CenaMontazu = decimal.Round(value, 2, MidpointRounding.AwayFromZero); }
  }

  private string _Vat = string.Empty;
	public string Vat
	{
		get { return _Vat;}
    set { _Vat = value; }
	}

	private decimal _Rabat;
	public decimal Rabat
	{
		get { return _Rabat;}
    // Same two-place, away-from-zero rounding as the prices.
    set { _Rabat = decimal.Round(value, 2, MidpointRounding.AwayFromZero); }
	}
  private decimal _RabatWspolczynnik;
	public decimal RabatWspolczynnik
	{
		get { return _RabatWspolczynnik;}
    // Three places: 0.8125 becomes 0.813. Eksportuj omits "rabat-wsp" when it equals 1 and
    // Importuj defaults it to 1, so a field left at 0 is written out as "0".
    set { _RabatWspolczynnik = decimal.Round(value, 3, MidpointRounding.AwayFromZero); }
	}
  /// <summary>
  /// Ustawia składnikom skrzydła drzwi stanowisko zużycia na stanowisko wytworzenia skrzydła.
  /// </summary>
  public void UstawStanowiskoZuzyciaDlaSkladnikowSkrzydla()
  {
    if(_Typ==TypProdukcyjnyWSystem7.SkrzydloDrzwi)
    {
      var opWytworzenia = DajOperacje(ZwolnienieMiedzystanowiskowe.RodzajOperacji.Wytworzenie);

      if(opWytworzenia!=null)
      {
        // Passing null as the old code makes ZmienStanowiskoWAdnotacjach append; if the station
        // has no short code, nothing is written.
        ZmienStanowiskoWAdnotacjach(null, opWytworzenia.SkrotStanowiska);

        foreach(var wezelProduktu in _Skladniki)
          wezelProduktu.UstawStanowiskoZuzyciaDlaSkladnikowSkrzydlaWew(opWytworzenia.UidStanowiska, opWytworzenia.SkrotStanowiska);
      }
    }
  }

  /// <summary>
  /// Despite the name, this node's own path is updated too. Only the first KOMPLETACJAZAMOWIENIA
  /// operation found gets the uid, whether active or not, and then the same is applied to every
  /// child, recursively.
  /// </summary>
  internal void UstawSkladnikomStanowiskoKompletacjiWew(long uidStanowiskaKompletacji)
  {
    foreach(var opProd in SciezkaProdukcyjna.Keys)
      if(opProd.TypOperacji == TypOperacjiEnum.KOMPLETACJAZAMOWIENIA)
      {
        opProd.UidStanowiska = uidStanowiskaKompletacji;
        break;
      }
    foreach(var skladnik in this.Skladniki)
      skladnik.UstawSkladnikomStanowiskoKompletacjiWew(uidStanowiskaKompletacji);
  }
  /// <summary>
  /// Ustawia rekurencyjnie stanowisko aktywnej operacji zużycia.
  /// </summary>
  /// <param name="uidStanowiska"></param>
  /// <param name="skrotStanowiska"></param>
  private void UstawStanowiskoZuzyciaDlaSkladnikowSkrzydlaWew(long uidStanowiska, string skrotStanowiska)
  {
    {
      // The annotation is changed before the operation is overwritten, because the replacement
      // needs the old short code. Only the first active Zuzycie operation per node is changed.
      var opWytworzenia=DajOperacje(ZwolnienieMiedzystanowiskowe.RodzajOperacji.Zuzycie);
      if(opWytworzenia!=null)
      {
        ZmienStanowiskoWAdnotacjach(opWytworzenia.SkrotStanowiska, skrotStanowiska);
        opWytworzenia.UidStanowiska=uidStanowiska;
        opWytworzenia.SkrotStanowiska=skrotStanowiska;
      }
    }
    // Recursion continues into every child whether or not this node had a consumption operation,
    // so deeper nodes are reached through nodes without one.
    foreach(var wezelProduktu in _Skladniki)
      wezelProduktu.UstawStanowiskoZuzyciaDlaSkladnikowSkrzydlaWew(uidStanowiska, skrotStanowiska);
  }

  /// <summary>
  /// Three cases: old code null and new one set appends the new code; both set replaces old with
  /// new; a null new code changes nothing.
  /// </summary>
  private void ZmienStanowiskoWAdnotacjach(string skrotStaregoStanowiska,string skrotStanowiska)
  {
    if(skrotStaregoStanowiska==null&&skrotStanowiska!=null)
      DopiszDoAdnotacji(skrotStanowiska);
    if(skrotStaregoStanowiska!=null&&skrotStanowiska!=null)
      ZamienWAdnotacjach(skrotStaregoStanowiska, skrotStanowiska);
  }

  /// <summary>
  /// Nothing is inserted between the texts: "ABC" plus "S1" gives "ABCS1".
  /// </summary>
  private void DopiszDoAdnotacji(string text)
  {
    if(text!=null)
      _AdnotacjeProdukcyjne=_AdnotacjeProdukcyjne+ text;
  }
  
  /// <summary>
  /// string.Replace swaps every occurrence as a substring, so with old "M1" and new "S2", "M1,M10"
  /// becomes "S2,S20".
  /// </summary>
  private void ZamienWAdnotacjach(string staryText, string nowyText)
  {
    if(staryText!=null&&nowyText!=null)
    {
      if(_AdnotacjeProdukcyjne.Contains(staryText))
      {
        _AdnotacjeProdukcyjne = _AdnotacjeProdukcyjne.Replace(staryText, nowyText);
      }
    }
  }
  /// <summary>
  /// Zwraca aktywną operację wskazanego rodzaju ze ścieżki produkcyjnej.
  /// </summary>
  /// <param name="rodzaj"></param>
  /// <returns></returns>
  private OperacjaDoUtworzenia DajOperacje(ZwolnienieMiedzystanowiskowe.RodzajOperacji rodzaj)
  {
    foreach(var kvp in _SciezkaProdukcyjna.Keys)
    {
      if(kvp.RodzajOperacji==rodzaj&&_SciezkaProdukcyjna[kvp])
        return kvp;
    }
    return null;
  }

  /// <summary>
  /// czy posiada aktywne operacje do wytworzenia
  /// </summary>
  /// <returns></returns>
  public bool CzyProduktZawieraOperacjeDoUtworzenia()
  {
    foreach (var opProd in _SciezkaProdukcyjna.Keys)
      if (_SciezkaProdukcyjna[opProd] == true)
        return true;
    return false;
  }


  /// <summary>
  /// Sprawdza czy rodzic {Wezla} jest wskazanego typu.
  /// </summary>
  /// <param name="wezel"></param>
  /// <param name="typ"></param>
  /// <param name="bezposredniRodzic">true: Sprawdza czy bezposredni rodzic jest wskazanego typu.
  ///   false: Sprawdzanie wykonuje się rekurencyjnie, aż do znalezienia wskazanego rodzica lub braku nadrzędnego wyrobu.</param>
  /// <returns></returns>
  public static bool CzyRodzicJestTypu(WezelProduktu wezel,TypProdukcyjnyWSystem7 typ,bool bezposredniRodzic)
  {
    if(wezel.Rodzic==null)
      return false;
    if(wezel.Rodzic.Typ==typ)
      return true;
    if(bezposredniRodzic==false)
      return CzyRodzicJestTypu(wezel.Rodzic, typ, bezposredniRodzic);
    return false;
  }
  /// <summary>
  /// Zwraca wszystkie wezły zawierające składniki o wskazanym typie, w poziomach od 0 - bierzącego węzła do poziomu głębokości iloscPoziomow
  /// </summary>
  /// <param name="typSkladnika"></param>
  /// <param name="iloscPoziomow">0 - pobiera tylko prety ze szkieletu. -1 - nieskończenie wiele poziomów.</param>
  /// <returns></returns>
  public List<WezelProduktu> DajSkladniki(TypProdukcyjnyWSystem7 typSkladnika,int iloscPoziomow)
  {
    List<WezelProduktu> skladniki = new List<WezelProduktu>();
    DajSkladniki(skladniki, this, typSkladnika, iloscPoziomow);
    return skladniki;
  }
  private void DajSkladniki(IList<WezelProduktu> skladniki, WezelProduktu wezel, TypProdukcyjnyWSystem7 typSkladnika, int iloscPoziomow)
  {
    if(iloscPoziomow != 0)
    {
      foreach(var składnik in wezel.Skladniki)
      {
        if(składnik.Typ == typSkladnika)
        {
          skladniki.Add(składnik);
        }
        else
        {
          DajSkladniki(skladniki, składnik, typSkladnika, iloscPoziomow - 1);
        }
      }
    }
  }
  /// <summary>
  /// Kod pobierający składnik WezelProdukt, który jest tego samego typu, co wywoływany WezelProdukt.
  /// Gdy węzeł nie ma składników, zwracany jest on sam; gdy żaden składnik nie pasuje - null.
  /// </summary>
  /// <returns></returns>
  public WezelProduktu DajSkladnikTegoTypu()
  {
    WezelProduktu wezelProduktu = null;
    if(_Skladniki.Count==0)
    {
      wezelProduktu=this;
    }else
      foreach(var wezelProd in _Skladniki)
      {
        if(wezelProd.Typ==Typ)
        {
          wezelProduktu=wezelProd;
          break;
        }
      }
    return wezelProduktu;
  }
  /// <summary>
  /// kod pobierający składnik WezelProdukt, który jest tego samego typu, co wywoływany WezelProdukt.
  /// oraz posiadający nałożone najgłębsze dziecko.
  /// </summary>
  /// <param name="wezelProduktu"></param>
  /// <returns></returns>
  public WezelProduktu DajSkladnikTegoTypuNajnizszegoPoziomu(WezelProduktu wezelProduktu)
  {
    WezelProduktu wynik = wezelProduktu;
    if(wezelProduktu.Skladniki.Count==0)
      wynik=wezelProduktu;
    else
      foreach(WezelProduktu wezP in wezelProduktu.Skladniki)
      {
        if(wezP.Typ==wezelProduktu.Typ)
        {
          wynik=DajSkladnikTegoTypuNajnizszegoPoziomu(wezP);
          break;
        }
      }
    return wynik;
  }
  /// <summary>
  /// Sprawdza, czy żaden składnik nie jest tego samego typu co węzeł.
  /// </summary>
  /// <returns></returns>
  public bool CzyTworzycOperacje()
  {
    foreach(WezelProduktu wezelProduktu in _Skladniki)
    {
      if(wezelProduktu.Typ==_Typ)
      {
        return false;
      }
    }
    return true;
  }

  /// <summary>
  /// Metoda inicjalizujaca słownik obrzeży, tak aby był zawierał instancje o kluczach odpowiadających wszystkim bokom formatki.
  /// </summary>
  /// <returns></returns>
  public void InicjujSlownikObrzezy()
  {
    _SlownikObrzezy=new Dictionary<Bok, WezelProduktu>();
    _SlownikObrzezy.Add(Bok.A, null);
    _SlownikObrzezy.Add(Bok.B, null);
    _SlownikObrzezy.Add(Bok.C, null);
    _SlownikObrzezy.Add(Bok.D, null);
    _SlownikObrzezy.Add(Bok.Inny, null);
  }
  /// <summary>
  /// Sprawdza czy węzeł ma przypisane obrzeże o dodatniej ilości.
  /// </summary>
  /// <returns></returns>
  public bool CzyWezelOklejany()
  {
    if(_SlownikObrzezy==null)
      return false;
    foreach(var item in _SlownikObrzezy.Values)
    {
      if(item!=null&&item.Ilosc>0)
      {
        return true;
      }
    }
    return false;
  }
  /// <summary>
  /// Sprawdza czy kształt zawiera obróbki CNC (mocowania, wiercenia, nutowania, frezowania).
  /// </summary>
  /// <returns></returns>
  public bool CzyKsztaltCNC()
  {
    if(this.Ksztalt==null)
      return false;
    return this.Ksztalt.SelectSingleNode("descendant::Mocowanie2")!=null
      ||this.Ksztalt.SelectSingleNode("descendant::WierceniePionowe")!=null
      ||this.Ksztalt.SelectSingleNode("descendant::WierceniePoziome")!=null
      ||this.Ksztalt.SelectSingleNode("descendant::Nutowanie")!=null
      ||this.Ksztalt.SelectSingleNode("descendant::Frezowanie")!=null
      ||this.Ksztalt.SelectSingleNode("descendant::FrezowanieGniazda")!=null;
  }
  /// <summary>
  /// Usuwa wskazane obrzeże ze słownika obrzeży.
  /// </summary>
  /// <param name="obrzeze"></param>
  /// <returns></returns>
  public void UsunObrzezeZeSlownika(WezelProduktu obrzeze)
  {
    if(_SlownikObrzezy != null)
    {
      Bok bok = Bok.Inny;
      bool znaleziony = false;
      foreach (var kluczBoku in _SlownikObrzezy.Keys)
      {
        if (_SlownikObrzezy[kluczBoku] == obrzeze)
        {
          bok = kluczBoku;
          znaleziony = true;
          break;
        }
      }
      if (znaleziony)
      {
        _SlownikObrzezy[bok] = null;
      }
    }
  }
  /// <summary>
  /// Odłącza folię do lustra, jeżeli to ona jest przypisana do węzła.
  /// </summary>
  /// <param name="folia"></param>
  /// <returns></returns>
  public void UsunFolieDoLustra(WezelProduktu folia)
  {
    if(this.WezelFoliiDoLustra == folia)
      this.WezelFoliiDoLustra = null;
  }
  //*************************************
  //W01 - DANE DO GENEROWANIA PLIKÓW ORGANIZACYJNYCH
  //*************************************
  /// <summary>
  /// Pobranie magazynu produkcyjnego do wyprodukowania elementu, na którym zaksięgowane będą utowory/przeróbki
  /// </summary>
  /// <returns></returns>
  public string DajMagazynProdukcyjnyAXOperacjiWytworzenia()
  {
    foreach(var kvp in SciezkaProdukcyjna)
    {
      if(kvp.Key.JestOperacjaWytworzenia() && kvp.Value==true)//musi być przypisane na daną stację
      {
        return kvp.Key.MagazynProdukryjnyAX;
      }
    }
    return null;
  }


  /// <summary>
  /// Sprawdzenie, czy {Wezel} posiada kształt.
  /// </summary>
  /// <returns></returns>
  public bool PosiadaKsztalt()
  {
    return (this.TypKsztaltu!=TypKsztaltu.Prostokat||PosiadaUslugeKsztaltowa()||PosiadaParametryMPR());
  }
  /// <summary>
  /// Sprawdza czy posiada atrybut o usłudze kształtowej
  /// </summary>
  /// <returns></returns>
  private bool PosiadaUslugeKsztaltowa()
  {
    try
    {
      if(ParamsXml.DocumentElement!=null)
      {
        var attUsluga = ParamsXml.DocumentElement.Attributes["JEST_USLUGA_KSZTALT"];
        if(attUsluga!=null)
          return attUsluga.Value == "1";
      }
      return false;
    }catch
    {
      return false;
    }
  }
  /// <summary>
  /// Sprawdza czy posiada ustawienia dla maszyny MPR - jako prosty identyfikator kształtu dzielonego
  /// </summary>
  /// <returns></returns>
  private bool PosiadaParametryMPR()
  {
    return !string.IsNullOrEmpty(_Mpr);
  }
  /// <summary>
  /// Kształt posiadający wymiar inny niż wymiar pierwotny/orygiannlny materiału.
  /// </summary>
  /// <returns></returns>
  public bool KsztaltNieprostokatny
  {
    get
    {
    return this._TypKsztaltu != TypKsztaltu.Prostokat;
    }
  }
  /// <summary>
  /// Zwraca prawe, jeżeli co najmniej 1 składnik posiada kształt.
  /// </summary>
  /// <returns><c>true</c>, jeżeli co najmniej 1 składnik posiada kształt, <c>false</c> w przeciwnym razie.</returns>
  public bool PosiadaElementyKsztaltowe()
  {
    foreach(var wezel in _Skladniki)
    {
      if(wezel.PosiadaKsztalt())
        return true;
      if(wezel.PosiadaElementyKsztaltowe())
        return true;
    }
    return false;
  }

  /// <summary>
  /// Zwraca prawdę, jeżeli dany wezeł jest jakąś formatką elementarną.
  /// </summary>
  /// <returns></returns>
  public bool JestFormatka()
  {
    return _Typ == TypProdukcyjnyWSystem7.FormatkaPlyty
      || _Typ == TypProdukcyjnyWSystem7.FormatkaSzkla
      || _Typ == TypProdukcyjnyWSystem7.FormatkaWarstwowa;
  }
  /// <summary>
  /// Sprawdza zakres kąta cięcia.
  /// </summary>
  /// <param name="_katCiecia"></param>
  /// <returns></returns>
  public static bool SprawdzZakresKataCiecia(int _katCiecia)
  {
    if(_katCiecia<=0||_katCiecia>=180)
      return false;
    return true;
  }
  /// <summary>
  /// Zwraca korzeń drzewa produktu.
  /// </summary>
  public WezelProduktu Dajkorzen()
  {
    var wezel=this;
    while(wezel._Rodzic!=null)
      wezel=wezel._Rodzic;
    return wezel;
  }

  /// <summary>
  /// Deep copy of the subtree. MemberwiseClone first copies every field by reference, and the steps
  /// below then replace the parts that must not be shared. What is not replaced stays shared with
  /// the source, for example PlikProdukcyjny, WezelFormatki, ProduktOperacji and SlownikObrzezy's
  /// values before it is reset.
  /// </summary>
  public virtual object Clone()
  {
    var wezelSystem7 = (WezelProduktu)this.MemberwiseClone();
    // The clone is returned as a free root. Each child's own Clone also returns with no parent,
    // which is what lets DodajSkladnik accept it.
    wezelSystem7._Rodzic=null;
    // Without a new list the clone would share, and modify, the source's child list.
    wezelSystem7._Skladniki=new List<WezelProduktu>();
    wezelSystem7._SkladnikiRO=new ReadOnlyCollection<WezelProduktu>(wezelSystem7._Skladniki);
    foreach(var wezel in this._Skladniki)
    {
      var wezelClone = wezel.Clone() as WezelProduktu;
      wezelSystem7.DodajSkladnik(wezelClone);
    }
    // Edge bands are nodes of the source tree, so they are not carried over: board and laminated
    // panels get five empty sides, every other type gets null.
    if(wezelSystem7.Typ == TypProdukcyjnyWSystem7.FormatkaPlyty || wezelSystem7.Typ == TypProdukcyjnyWSystem7.FormatkaWarstwowa)
      wezelSystem7.InicjujSlownikObrzezy();
    else
      wezelSystem7.SlownikObrzezy = null;
    // Each operation is copied through OperacjaDoUtworzenia's copy constructor, so changing a
    // station in the clone leaves the source's path alone.
    wezelSystem7.SciezkaProdukcyjna = new Dictionary<OperacjaDoUtworzenia, bool>();
    foreach(var kvp in this.SciezkaProdukcyjna)
    {
      wezelSystem7.SciezkaProdukcyjna.Add(new OperacjaDoUtworzenia(kvp.Key), kvp.Value);
    }
    
    // Each XML document is rebuilt by importing a deep copy of the root; an empty source yields an
    // empty document.
    wezelSystem7._ParamsXml = new XmlDocument();
    if(this._ParamsXml.DocumentElement!=null)
    {
      XmlElement rootClone = wezelSystem7._ParamsXml.ImportNode(this._ParamsXml.DocumentElement, true) as XmlElement;
      wezelSystem7._ParamsXml.AppendChild(rootClone);
    }

    wezelSystem7._PrintParamsXml = new XmlDocument();
    if(this._PrintParamsXml.DocumentElement!=null)
    {
      XmlElement rootClone = wezelSystem7._PrintParamsXml.ImportNode(this._PrintParamsXml.DocumentElement, true) as XmlElement;
      wezelSystem7._PrintParamsXml.AppendChild(rootClone);
    }

    wezelSystem7._KsztaltDocument=new XmlDocument();
    if(this._KsztaltDocument.DocumentElement!=null)
    {
      var n = wezelSystem7._KsztaltDocument.ImportNode(this._KsztaltDocument.DocumentElement, true);
      wezelSystem7._KsztaltDocument.AppendChild(n);
    }
    // The caches are dropped so they are rebuilt from the clone's own documents; the mirror foil
    // is a node of the source tree.
    wezelSystem7._Warianty=null;
    wezelSystem7._WezelFoliiDoLustra=null;
    wezelSystem7._MaterialySpecjalne=null;
    // Tags get their own copy. Accessories point at nodes of the source tree, so they are not carried over.
    wezelSystem7._Znaczniki=new HashSet<string>(this._Znaczniki);
    wezelSystem7._Akcesoria=new HashSet<WezelProduktu>();
    return wezelSystem7;
  }
  private const string XML_NODE_PARAMS = "PARAMS";
  private const string XML_NODE_UZYTE_WARIANTY = "UZYTE_WARIANTY";
  private const string XML_NODE_UZYCIE = "UZYCIE";
  private const string XML_ATR_WARIANT_NAZWA = "WARIANT_NAZWA";
  private const string XML_ATR_WARTOSC_NAZWA = "WARTOSC_NAZWA";
  private const string XML_WARIANT_NODES_PATH = "/PARAMS/UZYTE_WARIANTY/UZYCIE";

  /// <summary>
  /// Every overload writes the attribute only when the value differs from the given default and
  /// returns it, otherwise returns null. Importuj must therefore read each attribute with the same
  /// default, e.g. "k1"=90 is never written and comes back as 90. Bool values are written as
  /// "true"/"false".
  /// </summary>
  public static XmlAttribute DodajAtrybut(XmlNode n, string nazwa, bool wartosc,bool wartoscDomyslna=false)
  {
    var doc = n.OwnerDocument;
    if(wartosc != wartoscDomyslna)
    {
      var atr = doc.CreateAttribute(nazwa);
      atr.Value = XmlConvert.ToString(wartosc);
      n.Attributes.Append(atr);
      return atr;
    }
    return null;
  }

  public static XmlAttribute DodajAtrybut(XmlNode n, string nazwa, int wartosc, int wartoscDomyslna=0)
  {
    var doc = n.OwnerDocument;
    if(wartosc != wartoscDomyslna)
    {
      var atr = doc.CreateAttribute(nazwa);
      atr.Value = XmlConvert.ToString(wartosc);
      n.Attributes.Append(atr);
      return atr;
    }
    return null;
  }
  public static XmlAttribute DodajAtrybut(XmlNode n, string nazwa, decimal wartosc,decimal wartoscDomyslna=0m)
  {
    var doc = n.OwnerDocument;
    if(wartosc != wartoscDomyslna)
    {
      var atr = doc.CreateAttribute(nazwa);
      atr.Value =XmlConvert.ToString(wartosc);
      n.Attributes.Append(atr);
      return atr;
    }
    return null;
  }
  /// <summary>
  /// Null is never written, and with the default "" empty strings are skipped too, so Importuj
  /// reads a missing attribute as null unless it applies its own fallback.
  /// </summary>
  public static XmlAttribute DodajAtrybut(XmlNode n, string nazwa, string wartosc,string wartoscDomyslna="")
  {
    var doc = n.OwnerDocument;
    if(wartosc!=null && wartosc != wartoscDomyslna)
    {
      var atr = doc.CreateAttribute(nazwa);
      atr.Value = wartosc;
      n.Attributes.Append(atr);
      return atr;
    }
    return null;
  }
  #region WEZELPRODUKTU
  /// <summary>
  /// Writes this node's plain values as attributes of the element the caller created, then child
  /// elements: plik-prod, params, print-params, ksztalt, ax, sciezka, obrzeza, one wezel per child
  /// (recursively) and akcesoria. Links to other nodes are written as IdWezla, so ids should be set
  /// first, e.g. with AktualizujIdWezla. Always returns true.
  /// </summary>
  public virtual bool Eksportuj(XmlNode wezelNode)
  {
    var doc = wezelNode.OwnerDocument;
    DodajAtrybut(wezelNode, "id-wezla", this._IdWezla);
    DodajAtrybut(wezelNode, "id", this._ID);
    DodajAtrybut(wezelNode, "a", this._A);
    DodajAtrybut(wezelNode, "b", this._B);
    DodajAtrybut(wezelNode, "c", this._C);
    DodajAtrybut(wezelNode, "d", this._D);
    DodajAtrybut(wezelNode, "alfa", this._Alfa);
    DodajAtrybut(wezelNode, "beta", this._Beta);
    DodajAtrybut(wezelNode, "a-wyk", this._AWykID);
    DodajAtrybut(wezelNode, "b-wyk", this._BWykID);
    DodajAtrybut(wezelNode, "c-wyk", this._CWykID);
    DodajAtrybut(wezelNode, "d-wyk", this._DWykID);
    DodajAtrybut(wezelNode, "w1", this._Wymiar1);
    DodajAtrybut(wezelNode, "w2", this._Wymiar2);
    DodajAtrybut(wezelNode, "w3", this._Wymiar3);
    DodajAtrybut(wezelNode, "k1", this._KatCiecia1, 90);
    DodajAtrybut(wezelNode, "k2", this._KatCiecia2, 90);
    DodajAtrybut(wezelNode, "indeks", this._Indeks);
    DodajAtrybut(wezelNode, "ilosc-sztuk", this._IloscSztuk);
    DodajAtrybut(wezelNode, "nazwa", this._Nazwa);
    DodajAtrybut(wezelNode, "subwyrob", this._Subwyr);
    DodajAtrybut(wezelNode, "zad-id", this._ZadID);
    DodajAtrybut(wezelNode, "ilosc", this._Ilosc);
    DodajAtrybut(wezelNode, "id-elem", this._IDElem);
    DodajAtrybut(wezelNode, "orientacja", this._Orientacja);
    DodajAtrybut(wezelNode, "dale", this._Dane);
    DodajAtrybut(wezelNode, "opis-rec", this._OpisZReceptury);
    DodajAtrybut(wezelNode, "sk-spec", this._SkrzydloDrzwiSpecjalne);
    // The enum is written by name and omitted when it is Prostokat, which Importuj also uses as
    // its default.
    DodajAtrybut(wezelNode, "ksztalt-typ", this._TypKsztaltu.ToString(),TypKsztaltu.Prostokat.ToString());
    DodajAtrybut(wezelNode, "ksztalt-indeks", this._IndeksKatalogowyKsztaltu);
    DodajAtrybut(wezelNode, "p1",this._P1);
    DodajAtrybut(wezelNode, "p2",this._P2);
    DodajAtrybut(wezelNode, "r1",this._R1);
    DodajAtrybut(wezelNode, "r2",this._R2);
    DodajAtrybut(wezelNode, "r3",this._R3);
    DodajAtrybut(wezelNode, "r4",this._R4);
    DodajAtrybut(wezelNode, "r5",this._R5);
    DodajAtrybut(wezelNode, "r6",this._R6);
    DodajAtrybut(wezelNode, "dlugosc-krawedzi-prostoliniowych", this._DlugoscKrawedziProstoliniowych);
    DodajAtrybut(wezelNode, "dlugosc-krawedzi-krzywoliniowych", this._DlugoscKrawedziKrzywoliniowych);
    DodajAtrybut(wezelNode, "liczba-krawedzi-oklejanych", this._LiczbaKrawedziOklejanych);
    DodajAtrybut(wezelNode, "reczny-wymiar-przygotowki", this._RecznyWymiarPrzygotowki);
    DodajAtrybut(wezelNode, "w1-przygotowki", this._Wymiar1Przygotowki);
    DodajAtrybut(wezelNode, "w2-przygotowki", this._Wymiar2Przygotowki);
    DodajAtrybut(wezelNode, "w3-przygotowki", this._Wymiar3Przygotowki);
    DodajAtrybut(wezelNode, "uid-elementu", this._UidElementu);
    DodajAtrybut(wezelNode, "jm-kod", this._KodJednostkiMiary);
    DodajAtrybut(wezelNode, "po-uid", this._UidProduktuOperacji);
    DodajAtrybut(wezelNode, "adn-prod", this._AdnotacjeProdukcyjne);
    DodajAtrybut(wezelNode, "poprawny", this._Poprawny, true);
    DodajAtrybut(wezelNode, "mpr", this._Mpr);
    // Written by name and omitted for Brak, the import default.
    DodajAtrybut(wezelNode, "typ", this._Typ.ToString(),TypProdukcyjnyWSystem7.Brak.ToString());
    // The bytes go in as Base64 text; the file name attribute is written only when it is
    // non-empty.
    if(this._PlikProdukcyjny!= null && this._PlikProdukcyjny.Length>0)
    {
      var childProd = doc.CreateElement("plik-prod");
      DodajAtrybut(childProd, "nazwa", this._NazwaPlikuProdukcyjnego);
      DodajAtrybut(childProd, "kodowanie", "base64");
      var textNode = doc.CreateTextNode(Convert.ToBase64String(this._PlikProdukcyjny));
      childProd.AppendChild(textNode);
      wezelNode.AppendChild(childProd);
    }
    
    DodajAtrybut(wezelNode, "cena-jed-netto", this._CenaJednostkowaNetto);
    DodajAtrybut(wezelNode, "cena-mon", this._CenaMontazu);
    DodajAtrybut(wezelNode, "vat", this._Vat);
    DodajAtrybut(wezelNode, "rabat", this._Rabat);
    DodajAtrybut(wezelNode, "rabat-wsp", this._RabatWspolczynnik, 1);
    var wszystkieZnaczniki = NarzedziaString.Zlacz(this.Znaczniki, "/");
    DodajAtrybut(wezelNode, "znaczniki", wszystkieZnaczniki);
    DodajAtrybut(wezelNode, "dane", this._Dane);
    // An id of 0 would not be written because it equals the int default, and the import only
    // relinks ids above 0, so a linked node needs a non-zero IdWezla.
    if(_WezelFoliiDoLustra != null)
    {
      DodajAtrybut(wezelNode, "id-folii", this._WezelFoliiDoLustra.IdWezla);
    }
    if(_WezelFormatki != null)
    {
      DodajAtrybut(wezelNode, "id-formatki", this._WezelFormatki.IdWezla);
    }
    // The stored root is wrapped in a <params> element; ImportujDrzewoProduktow_Params reads that
    // wrapper back.
    if(_ParamsXml.DocumentElement != null)
    {
      var pn=doc.CreateElement("params");
      pn.AppendChild(doc.ImportNode(_ParamsXml.DocumentElement, true));
      wezelNode.AppendChild(pn);
    }
    if(_PrintParamsXml.DocumentElement != null)
    {
      var pn=doc.CreateElement("print-params");
      pn.AppendChild(doc.ImportNode(_PrintParamsXml.DocumentElement, true));
      wezelNode.AppendChild(pn);
    }
    if(_KsztaltDocument.DocumentElement != null)
    {
      var pn=doc.CreateElement("ksztalt");
      pn.AppendChild(doc.ImportNode(_KsztaltDocument.DocumentElement, true));
      wezelNode.AppendChild(pn);
    }

    {
      // The ax element is appended only when at least one attribute differed from its default; it
      // never gets child nodes here.
      var axNode=doc.CreateElement("ax");
      DodajAtrybut(axNode, "nazwa", this._NazwaAX);
      DodajAtrybut(axNode, "kod-vat", this._KodVatAX);
      DodajAtrybut(axNode, "id-pozycji-zamowienia", this._IdPozycjiZamowieniaAX);
      DodajAtrybut(axNode, "id-arkusza-magazynowego", this._IdArkuszaMagazynowegoAX);
      DodajAtrybut(axNode, "kod-arkusza-magazynowego", this._KodArkuszaMagazynowegoAX);
      DodajAtrybut(axNode, "id-wiersza-arkusza-magazynowego", this._IdWierszaArkuszaMagazynowegoAX);
      DodajAtrybut(axNode, "id-arkusza-wgbom", this._IdArkuszaWGBOMAX);
      DodajAtrybut(axNode, "id-wiersz-arkusza-wgbom", this._IdWierszaArkuszaWGBOMAX);
      if(axNode.ChildNodes.Count>0||axNode.Attributes.Count>0)
        wezelNode.AppendChild(axNode);
    }


    // Each operation becomes an element named by its NazwaWezlaXML and fills itself through its
    // own Eksportuj; "aktywna" is written only when true. ImportujDrzewoProduktow_Sciezka reads
    // only children named "operacja".
    if(_SciezkaProdukcyjna!=null&&_SciezkaProdukcyjna.Count>0)
    {
      var sn = doc.CreateElement("sciezka");
      foreach(var opp in _SciezkaProdukcyjna)
      {
        var opn = doc.CreateElement(opp.Key.NazwaWezlaXML);
        DodajAtrybut(opn, "aktywna", opp.Value, false);
        opp.Key.Eksportuj(opn);
        sn.AppendChild(opn);
      }
      wezelNode.AppendChild(sn);
    }

    { // obrzeza
      // The obrzeza element is created only for the first assigned side, and each side becomes <id
      // bok="A">12</id> with the band's IdWezla as text.
      if(_SlownikObrzezy!=null&&_SlownikObrzezy.Count>0)
      {
        XmlNode on = null;
        foreach(var kvp in _SlownikObrzezy)
        {
          if(kvp.Value!=null)
          {
            if (on == null)
            {
              on = doc.CreateElement("obrzeza");
              wezelNode.AppendChild(on);
            }
            var n = doc.CreateElement("id");
            DodajAtrybut(n, "bok", kvp.Key.ToString());
            n.AppendChild(doc.CreateTextNode(XmlConvert.ToString(kvp.Value.IdWezla)));
            on.AppendChild(n);
          }
        }
      }
      //składniki
      foreach(var ws in Skladniki)
      {
        var n = doc.CreateElement("wezel");
        ws.Eksportuj(n);
        wezelNode.AppendChild(n);
      }
      // Accessories are written only as ids; on import both this element and "rafiksy" feed the
      // same Akcesoria set.
      if(Akcesoria.Count>0)
      {
        var n = doc.CreateElement("akcesoria");
        foreach(var acs in Akcesoria)
        {
          var ik = doc.CreateElement("id");
          ik.AppendChild(doc.CreateTextNode(XmlConvert.ToString(acs.IdWezla)));
          n.AppendChild(ik);
        }
        wezelNode.AppendChild(n);
      }
    }

    return true;
  }

  /// <summary>
  /// Numbers the subtree in pre-order: with a counter returning 1, 2, 3…, the root gets 1, its
  /// first child 2, that child's first child 3, and the root's second child 4.
  /// </summary>
  protected void AktualizujIdWezla(Func<int> getId)
  {
    this._IdWezla = getId.Invoke();
    foreach(var w in this._Skladniki)
      w.AktualizujIdWezla(getId);
  }

  /// <summary>
  /// Second pass. After the recursive read has collected one DaneImportuWezla per node in
  /// pre-order, every stored id is looked up among all imported nodes. If two nodes share an
  /// IdWezla, Find returns the first in pre-order; ids with no match are skipped. Always returns
  /// true.
  /// </summary>
  public virtual bool Importuj(XmlReader xml)
  {
    var daneImportu = new List<DaneImportuWezla>();
    this.Importuj(xml, daneImportu);
    foreach(var diw in daneImportu)
    {
      var w = diw.Wezel;
      foreach(var akcesoriumId in diw.WezlyRafks)
      {
        // Rafiksy and akcesoria ids end up in the same Akcesoria set, which ignores duplicates.
        var tempWwAcId = daneImportu.Find((ww) => ww.Wezel.IdWezla == akcesoriumId);
        if(tempWwAcId!=null)
          w.Akcesoria.Add(tempWwAcId.Wezel);
      }
      foreach(var akcesoriumId in diw.Akcesoria)
      {
        var tempWwAcId = daneImportu.Find((ww) => ww.Wezel.IdWezla == akcesoriumId);
        if(tempWwAcId!=null)
          w.Akcesoria.Add(tempWwAcId.Wezel);
      }
      foreach(var kvpObrzezy in diw.WezlyObrzeza)
      {
        var tempWwObrzIdWezla = daneImportu.Find((ww) => ww.Wezel.IdWezla == kvpObrzezy.Value);
        if(tempWwObrzIdWezla!=null)
          w.SlownikObrzezy[kvpObrzezy.Key] = tempWwObrzIdWezla.Wezel;
      }

      // Zero means no link, matching Eksportuj, which never writes a zero id.
      if(diw.IdFolii>0)
      {
        var tempWwZFolIdWezla = daneImportu.Find((ww) => ww.Wezel.IdWezla == diw.IdFolii);
        if(tempWwZFolIdWezla!=null)
          w.WezelFoliiDoLustra=tempWwZFolIdWezla.Wezel;
      }
      if(diw.IdFormatki>0)
      {
        var tempWwZFormatkaIdWezla = daneImportu.Find((ww) => ww.Wezel.IdWezla == diw.IdFormatki);
        if(tempWwZFormatkaIdWezla!=null)
          w.WezelFormatki=tempWwZFormatkaIdWezla.Wezel;
      }
    }
    return true;
  }
  /// <summary>
  /// First pass. The record is registered before any child, so the list ends up in pre-order. All
  /// attributes are read while the reader is on the element start, before IterujPodelementy walks
  /// the children.
  /// </summary>
  bool Importuj(XmlReader xml, List<DaneImportuWezla> daneImportu)
  {
    var Imp=new DaneImportuWezla(this);
    daneImportu.Add(Imp);
    this.IdWezla=NarzedziaXML.ToIntDef(xml.GetAttribute("id-wezla"), 0);
    this.ID=NarzedziaXML.ToIntDef(xml.GetAttribute("id"), 0);
    this.A=NarzedziaXML.ToIntDef(xml.GetAttribute("a"), 0);
    this.B=NarzedziaXML.ToIntDef(xml.GetAttribute("b"), 0);
    this.C=NarzedziaXML.ToIntDef(xml.GetAttribute("c"), 0);
    this.D=NarzedziaXML.ToIntDef(xml.GetAttribute("d"), 0);
    this.Alfa=NarzedziaXML.ToIntDef(xml.GetAttribute("alfa"), 0);
    this.Beta=NarzedziaXML.ToIntDef(xml.GetAttribute("beta"), 0);
    this.AWykID=xml.GetAttribute("a-wyk");
    this.BWykID=xml.GetAttribute("b-wyk");
    this.CWykID=xml.GetAttribute("c-wyk");
    this.DWykID=xml.GetAttribute("d-wyk");
    this.Wymiar1=NarzedziaXML.ToDecimalDef(xml.GetAttribute("w1"), 0m);
    this.Wymiar2=NarzedziaXML.ToDecimalDef(xml.GetAttribute("w2"), 0m);
    this.Wymiar3=NarzedziaXML.ToDecimalDef(xml.GetAttribute("w3"), 0m);
    // An out-of-range "k1" or "k2" throws ArgumentOutOfRangeException from the setter and aborts
    // the whole import.
    this.KatCiecia1=NarzedziaXML.ToIntDef(xml.GetAttribute("k1"), 90);
    this.KatCiecia2=NarzedziaXML.ToIntDef(xml.GetAttribute("k2"), 90);
    this.Indeks=xml.GetAttribute("indeks");
    this.Nazwa=xml.GetAttribute("nazwa");
    this.IloscSztuk=NarzedziaXML.ToIntDef(xml.GetAttribute("ilosc-sztuk"), 0);
    // The attribute forms of print-params, params and ksztalt are parsed through their setters; a
    // child element of the same kind is handled later in IterujPodelementy and replaces what the
    // attribute gave.
    this.PrintParams=xml.GetAttribute("print-params");
    this.Subwyr=NarzedziaXML.ToIntDef(xml.GetAttribute("subwyrob"), 0);
    this.ZadID=NarzedziaXML.ToIntDef(xml.GetAttribute("zad-id"), 0);
    this.Ilosc=NarzedziaXML.ToDecimalDef(xml.GetAttribute("ilosc"), 0m);
    this.IDElem=NarzedziaXML.ToIntDef(xml.GetAttribute("id-elem"), 0);
    this.Orientacja=NarzedziaXML.ToShortDef(xml.GetAttribute("orientacja"), 0);
    this.Dane=xml.GetAttribute("dane") ?? string.Empty;
    var sParams=xml.GetAttribute("params");
    if(!string.IsNullOrEmpty(sParams))
      this.Params=sParams;
    this.OpisZReceptury=xml.GetAttribute("opis-rec");
    this.SkrzydloDrzwiSpecjalne=NarzedziaXML.ToBooleanDef(xml.GetAttribute("sk-spec"), false);
    TypKsztaltu tempTypKsztaltu;
    NarzedziaXML.ToEnumDef<TypKsztaltu>(xml.GetAttribute("ksztalt-typ"), out tempTypKsztaltu, TypKsztaltu.Prostokat);
    this.TypKsztaltu=tempTypKsztaltu;
    this.IndeksKatalogowyKsztaltu=xml.GetAttribute("ksztalt-indeks");
    var sKsztalt=xml.GetAttribute("ksztalt");
    if(!string.IsNullOrEmpty(sKsztalt))
      this.XmlKsztaltu=sKsztalt;
    this.P1=NarzedziaXML.ToIntDef(xml.GetAttribute("p1"), 0);
    this.P2=NarzedziaXML.ToIntDef(xml.GetAttribute("p2"), 0);
    this.R1=NarzedziaXML.ToIntDef(xml.GetAttribute("r1"), 0);
    this.R2=NarzedziaXML.ToIntDef(xml.GetAttribute("r2"), 0);
    this.R3=NarzedziaXML.ToIntDef(xml.GetAttribute("r3"), 0);
    this.R4=NarzedziaXML.ToIntDef(xml.GetAttribute("r4"), 0);
    this.R5=NarzedziaXML.ToIntDef(xml.GetAttribute("r5"), 0);
    this.R6=NarzedziaXML.ToIntDef(xml.GetAttribute("r6"), 0);
    this.DlugoscKrawedziProstoliniowych=NarzedziaXML.ToDecimalDef(xml.GetAttribute("dlugosc-krawedzi-prostoliniowych"), 0m);
    this.DlugoscKrawedziKrzywoliniowych=NarzedziaXML.ToDecimalDef(xml.GetAttribute("dlugosc-krawedzi-krzywoliniowych"), 0m);
    this.LiczbaKrawedziOklejanych=NarzedziaXML.ToIntDef(xml.GetAttribute("liczba-krawedzi-oklejanych"), 0);
    this.RecznyWymiarPrzygotowki=NarzedziaXML.ToBooleanDef(xml.GetAttribute("reczny-wymiar-przygotowki"), false);
    this.Wymiar1Przygotowki=NarzedziaXML.ToDecimalDef(xml.GetAttribute("w1-przygotowki"), 0m);
    this.Wymiar2Przygotowki=NarzedziaXML.ToDecimalDef(xml.GetAttribute("w2-przygotowki"), 0m);
    this.Wymiar3Przygotowki=NarzedziaXML.ToDecimalDef(xml.GetAttribute("w3-przygotowki"), 0m);
    this.UidElementu=NarzedziaXML.ToLongDef(xml.GetAttribute("uid-elementu"), 0);
    this.KodJednostkiMiary=xml.GetAttribute("jm-kod");
    this.UidProduktuOperacji=NarzedziaXML.ToLongDef(xml.GetAttribute("po-uid"), 0);
    this.AdnotacjeProdukcyjne=xml.GetAttribute("adn-prod") ?? string.Empty;
    this.Poprawny=NarzedziaXML.ToBooleanDef(xml.GetAttribute("poprawny"), true);
    this.Mpr=xml.GetAttribute("mpr");
    TypProdukcyjnyWSystem7 tempTypProdukcyjny;
    // Parsed by enum name; a missing or unknown value gives Brak.
    NarzedziaXML.ToEnumDef<TypProdukcyjnyWSystem7>(xml.GetAttribute("typ"), out tempTypProdukcyjny, TypProdukcyjnyWSystem7.Brak);
    this.Typ=tempTypProdukcyjny;
    this.CenaJednostkowaNetto=NarzedziaXML.ToDecimalDef(xml.GetAttribute("cena-jed-netto"), 0m);
    this.CenaMontazu=NarzedziaXML.ToDecimalDef(xml.GetAttribute("cena-mon"), 0m);
    this.Vat=xml.GetAttribute("vat");
    this.Rabat=NarzedziaXML.ToDecimalDef(xml.GetAttribute("rabat"), 0m);
    this.RabatWspolczynnik = NarzedziaXML.ToDecimalDef(xml.GetAttribute("rabat-wsp"), 1);
    Imp.IdFolii=NarzedziaXML.ToIntDef(xml.GetAttribute("id-folii"), 0);
    Imp.IdFormatki=NarzedziaXML.ToIntDef(xml.GetAttribute("id-formatki"), 0);
    // Tags are cleared first so importing into an existing node replaces them rather than adding
    // to them.
    _Znaczniki.Clear();
    var wszystkieZnaczniki=xml.GetAttribute("znaczniki");
    if(!string.IsNullOrEmpty(wszystkieZnaczniki))
    {
      var tablicaZnacznikow=wszystkieZnaczniki.Split(new char[] { '/' },StringSplitOptions.RemoveEmptyEntries);
      foreach(var znacznik in tablicaZnacznikow)
        if(!string.IsNullOrWhiteSpace(znacznik))
          _Znaczniki.Add(znacznik.Trim());
    }
    this._Dane=xml.GetAttribute("dane");

    // Child elements are dispatched by name; any other name is ignored.
    NarzedziaXML.IterujPodelementy(xml, n =>
    {
      switch(n.Name)
      {
      case "wezel":
        var wezelProduktu=new WezelProduktu();
        if(!wezelProduktu.Importuj(n, daneImportu))
          break;
        // The child is attached only after its whole subtree has been read, and DodajSkladnik
        // throws if it already has a parent.
        this.DodajSkladnik(wezelProduktu);
        break;
      case "sciezka":
        ImportujDrzewoProduktow_Sciezka(n);
        break;
      case "rafiksy":
        ImportujDrzewoProduktow_Rafiksy(n, Imp);
        break;
      case "obrzeza":
        ImportujDrzewoProduktow_Obrzeza(n, Imp);
        break;
      case "plik-prod":
        string tempPlikProdNazwa;
        byte[] tempPlikProdBytes;
        ImportujDrzewoProduktow_Plik(n, out tempPlikProdNazwa, out tempPlikProdBytes);
        this.NazwaPlikuProdukcyjnego=tempPlikProdNazwa;
        this.PlikProdukcyjny=tempPlikProdBytes;
        break;
      case "ax":
        ImportujDrzewoProduktow_AX(n);
        break;
      case "params":
        ImportujDrzewoProduktow_Params(n);
        break;
      case "print-params":
        ImportujDrzewoProduktow_PrintParams(n);
        break;
      case "ksztalt":
        ImportujDrzewoProduktow_Ksztalt(n);
        break;
      case "akcesoria":
        ImportujDrzewoProduktow_Akcesoria(n,Imp);
        break;
      }
    });

    return true;
  }
  // Importuje ścieżkę produkcyjną
  void ImportujDrzewoProduktow_Sciezka(XmlReader xml)
  {
    // Only "operacja" children are read; "aktywna" defaults to false. Adding an operation that
    // compares equal to one already in the path throws from Dictionary.Add.
    NarzedziaXML.IterujPodelementy(xml, "operacja", n =>
    {
      bool opAktywna = NarzedziaXML.ToBooleanDef(n.GetAttribute("aktywna"), false);
      var op=new OperacjaDoUtworzenia();
      op.Importuj(n);
      this._SciezkaProdukcyjna.Add(op, opAktywna);
    });
  }
  void ImportujDrzewoProduktow_Rafiksy(XmlReader xml, DaneImportuWezla diw)
  {
    NarzedziaXML.IterujPodelementy(xml, "id", n =>
    {
      try
      {
        // Content that is not an integer is skipped without an error.
        diw.WezlyRafks.Add(n.ReadElementContentAsInt());
      }
      catch{}
    });
  }
  void ImportujDrzewoProduktow_Obrzeza(XmlReader xml, DaneImportuWezla diw)
  {
    NarzedziaXML.IterujPodelementy(xml, "id", n =>
    {
      Bok bok;
      // Entries the enum parse rejects are skipped. A second id for a side already seen throws
      // from Add inside the try, so the first value for that side is kept.
      if(NarzedziaXML.ToEnumDef(n.GetAttribute("bok"), out bok, Bok.Inny))
      {
        try
        {
          diw.WezlyObrzeza.Add(bok, n.ReadElementContentAsInt());
        }
        catch{}
      }
    });
  }
  /// <summary>
  /// Only "base64" content is decoded, in chunks of up to 60000 bytes, until
  /// ReadElementContentAsBase64 returns 0; any other or missing encoding leaves the file null. A
  /// missing name becomes an empty string.
  /// </summary>
  void ImportujDrzewoProduktow_Plik(XmlReader xml,out string nazwa,out Byte[] plik)
  {
    plik=null;
    nazwa=xml.GetAttribute("nazwa");
    if(nazwa==null)
      nazwa=string.Empty;
    string typ=xml.GetAttribute("kodowanie");
    if(typ=="base64")
    {
      var ms=new System.IO.MemoryStream();
      var bw=new System.IO.BinaryWriter(ms);
      byte[] ba=new Byte[60000];
      int len;
      while((len=xml.ReadElementContentAsBase64(ba, 0, 60000)) > 0)
      {
        bw.Write(ba, 0, len);
      }
      plik=ms.ToArray();
    }
  }
  void ImportujDrzewoProduktow_AX(XmlReader xml)
  {
    // Missing text attributes are stored as null, and missing numeric ones as 0.
    this.NazwaAX=xml.GetAttribute("nazwa");
    this.KodVatAX=xml.GetAttribute("kod-vat");
    this.IdPozycjiZamowieniaAX=NarzedziaXML.ToIntDef(xml.GetAttribute("id-pozycji-zamowienia"), 0);
    this.IdArkuszaMagazynowegoAX=xml.GetAttribute("id-arkusza-magazynowego");
    this.KodArkuszaMagazynowegoAX=xml.GetAttribute("kod-arkusza-magazynowego");
    this.IdWierszaArkuszaMagazynowegoAX=NarzedziaXML.ToIntDef(xml.GetAttribute("id-wiersza-arkusza-magazynowego"), 0);
    this.IdArkuszaWGBOMAX=xml.GetAttribute("id-arkusza-wgbom");
    this.IdWierszaArkuszaWGBOMAX=NarzedziaXML.ToIntDef(xml.GetAttribute("id-wiersz-arkusza-wgbom"), 0); 
  }
  void ImportujDrzewoProduktow_Params(XmlReader xml)
  {
    NarzedziaXML.IterujPodelementy(xml, n =>
    {
      // The document is emptied for each child element, so when <params> holds several elements
      // only the last one survives.
      this._ParamsXml.RemoveAll();
      this._ParamsXml.AppendChild(this._ParamsXml.ReadNode(n));
    });
  }
  void ImportujDrzewoProduktow_PrintParams(XmlReader xml)
  {
    NarzedziaXML.IterujPodelementy(xml, n =>
    {
      // Same rule as ImportujDrzewoProduktow_Params: the last child element inside <print-params>
      // wins.
      this._PrintParamsXml.RemoveAll();
      this._PrintParamsXml.AppendChild(this._PrintParamsXml.ReadNode(n));
    });
  }
  void ImportujDrzewoProduktow_Ksztalt(XmlReader xml)
  {
    NarzedziaXML.IterujPodelementy(xml, n =>
    {
      // Same rule: the last child element inside <ksztalt> wins.
      this._KsztaltDocument.RemoveAll();
      this._KsztaltDocument.AppendChild(this._KsztaltDocument.ReadNode(n));
    });
  }
  void ImportujDrzewoProduktow_Akcesoria(XmlReader xml,DaneImportuWezla diw)
  {
    NarzedziaXML.IterujPodelementy(xml, "id", n =>
    {
      // Unlike the rafiksy reader, this call is not guarded, so a non-integer accessory id throws
      // out of the whole import.
      var acces=n.ReadElementContentAsInt();
      diw.Akcesoria.Add(acces);
    });
  }
  #endregion
  /// <summary>
  /// Pobiera wezelProduktu w zależności od ilości poziomów
  /// </summary>
  /// <param name="iloscPoziomow"></param>
  /// <returns></returns>
  public WezelProduktu DajWezelZKsztaltem(int iloscPoziomow)
  {
    var pierwotnyWezel = this;
    for(int i = 0;i<iloscPoziomow&&pierwotnyWezel!=null;pierwotnyWezel = pierwotnyWezel.Rodzic,i++)
    {
      if(
        (pierwotnyWezel.TypKsztaltu != TypKsztaltu.Prostokat)
        || pierwotnyWezel.CzyKsztaltCNC())
      {
        return pierwotnyWezel;
      }
    }
    return null;
  }

  /// <summary>
  /// A document with no root leaves its string null, and PoSerializacji then empties that document
  /// instead of parsing it.
  /// </summary>
  [System.Runtime.Serialization.OnSerializing]
  private void PrzedSerializacja(System.Runtime.Serialization.StreamingContext context)
  {
    // The documents are not serialized, so their XML is kept in the string fields for PoSerializacji.
    _Params = _ParamsXml != null && _ParamsXml.DocumentElement != null ? _ParamsXml.DocumentElement.OuterXml : null;
    _PrintParams = _PrintParamsXml != null && _PrintParamsXml.DocumentElement != null ? _PrintParamsXml.DocumentElement.OuterXml : null;
    _XmlKsztaltu = _KsztaltDocument != null && _KsztaltDocument.DocumentElement != null ? _KsztaltDocument.DocumentElement.OuterXml : null;
  }

  /// <summary>
  /// No deserialization callback calls this, so the deserializing code must call it on the root; it
  /// recurses into every child. The NonSerialized documents come back null, so each is recreated
  /// before its setter runs, because the setters call RemoveAll on the current document for a null
  /// string. The setters also drop both caches, and the string fields are cleared afterwards.
  /// </summary>
  public void PoSerializacji()
  {
    if(_Skladniki==null)
      _Skladniki=new List<WezelProduktu>();
    _SkladnikiRO=new ReadOnlyCollection<WezelProduktu>(_Skladniki);

    if(_ParamsXml==null)
      _ParamsXml=new XmlDocument();
    this.Params=this._Params;
    this._Params=null;

    if(_PrintParamsXml==null)
      _PrintParamsXml=new XmlDocument();
    this.PrintParams=this._PrintParams;
    this._PrintParams=null;

    if(_KsztaltDocument==null)
      _KsztaltDocument=new XmlDocument();
    this.XmlKsztaltu=this._XmlKsztaltu;
    this._XmlKsztaltu=null;

    foreach(var s in _Skladniki)
      s.PoSerializacji();

    // The tag and accessory sets are recreated if deserialization left them null, so later
    // Eksportuj calls can enumerate them.
    if(_Znaczniki==null)
      _Znaczniki=new HashSet<string>();
    if(_Akcesoria==null)
      _Akcesoria=new HashSet<WezelProduktu>();
  }
}

}
