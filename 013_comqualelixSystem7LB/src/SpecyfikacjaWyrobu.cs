/*
 * A persistent product specification that pairs a ProduktOperacji with a PoziomNadrzednosci level,
 * a NazwaWyrobu and an optional parent ElementKrotki. Four constructors set different subsets of
 * these, and any field a constructor skips keeps its initializer value.
 */
using System;

namespace com.qualelix.System7.LB
{
  public class SpecyfikacjaWyrobu : Obiekt.ObiektTrwaly
  {
    #region Konstruktor

    /// <summary>
    /// Sets the product, level and name. ElementNadrzedny stays null.
    /// </summary>
    public SpecyfikacjaWyrobu(ProduktOperacji produkt, Int32 poziomNadrzednosci, string nazwaWyrobu)
    {
      _ProduktOperacji = produkt;
      _PoziomNadrzednosci = poziomNadrzednosci;
      _NazwaWyrobu = nazwaWyrobu;
    }

    /// <summary>
    /// The only constructor that sets all four fields.
    /// </summary>
    public SpecyfikacjaWyrobu(ProduktOperacji produkt, Int32 poziomNadrzednosci, string nazwaWyrobu, ElementKrotki elementNadrzedny)
    {
      _ProduktOperacji = produkt;
      _PoziomNadrzednosci = poziomNadrzednosci;
      _NazwaWyrobu = nazwaWyrobu;
      _ElementNadrzedny = elementNadrzedny;
    }

    /// <summary>
    /// Sets the level, name and parent, but leaves ProduktOperacji null.
    /// </summary>
    public SpecyfikacjaWyrobu(int poziomNadrzednosci, string nazwaWyrobu, ElementKrotki elementNadrzedny)
    {
      _PoziomNadrzednosci = poziomNadrzednosci;
      _NazwaWyrobu = nazwaWyrobu;
      _ElementNadrzedny = elementNadrzedny;
    }

    /// <summary>
    /// Sets only the level and name, so both references stay null.
    /// </summary>
    public SpecyfikacjaWyrobu(int poziomNadrzednosci, string nazwaWyrobu)
    {
      _PoziomNadrzednosci = poziomNadrzednosci;
      _NazwaWyrobu = nazwaWyrobu;
    }

    /// <summary>
    /// Keeps every initializer: level 1, an empty name, and a null product and parent.
    /// </summary>
    public SpecyfikacjaWyrobu()
    { }
    #endregion

    #region Pola

    private ProduktOperacji _ProduktOperacji;

    /// <summary>
    /// Every constructor with a level argument overwrites this 1. The setter and constructors
    /// accept any int, including 0 or negative values.
    /// </summary>
    private Int32 _PoziomNadrzednosci = 1;

    private string _NazwaWyrobu = string.Empty;

    private ElementKrotki _ElementNadrzedny;
    #endregion

    #region Właściwości

    public ProduktOperacji ProduktOperacji
    {
      get { return _ProduktOperacji; }
      set { _ProduktOperacji = value; }
    }

    public Int32 PoziomNadrzednosci
    {
      get { return _PoziomNadrzednosci; }
      set { _PoziomNadrzednosci = value; }
    }

    public string NazwaWyrobu
    {
      get { return _NazwaWyrobu; }
      set { _NazwaWyrobu = value; }
    }

    public ElementKrotki ElementNadrzedny
    {
      get { return _ElementNadrzedny; }
      set { _ElementNadrzedny = value; }
    }
    #endregion
  }
}
