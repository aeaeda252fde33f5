/*
 * A persistent named group of Element objects with a decimal Rabat. Membership is a set of
 * Element2Grupa links that only this class changes: DodajElement builds a link back to this group
 * and adds it, DajElementyGrupy hands out a copy, and UsunElement clears a contained link and
 * removes it.
 */
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System;
using System.Collections.Generic;
using System.Linq;

namespace com.qualelix.System7.LB
{
  public class Grupa : Obiekt.ObiektTrwaly
  {
    #region Pola

    private string _Nazwa = "";

    private decimal _Rabat;
    private ISet<Element2Grupa> _Elementy = new HashSet<Element2Grupa>();

    #endregion

    #region Właściwości

    /// <summary>
    /// Limits Nazwa to 255 characters. The limit only applies when the Enterprise Library validator
    /// is run on the object.
    /// </summary>
    [StringLengthValidator(255, MessageTemplate = "Group name cannot have more than 255 characters")]
    virtual public string Nazwa
    {
      get { return _Nazwa; }
      set { _Nazwa = value; }
    }

    virtual public decimal Rabat
    {
      get { return _Rabat; }
      set { _Rabat = value; }
    }
    virtual protected ISet<Element2Grupa> Elementy
    {
      get { return _Elementy; }
      set { _Elementy = value; }
    }

    #endregion
    #region Metody

    /// <summary>
    /// Returns a new HashSet over the same links. Adding to or removing from the result does not
    /// change the group, but the link objects inside are shared.
    /// </summary>
    virtual public ISet<Element2Grupa> DajElementyGrupy()
    {
      return new HashSet<Element2Grupa>( _Elementy);
    }

    virtual public Element2Grupa DodajElement(Element elem)
    {
      // Each call makes a new link, so adding the same Element twice gives two links unless link
      // equality treats them as equal.
      Element2Grupa elemG=new Element2Grupa(elem, this);
      _Elementy.Add(elemG);
      return elemG;
    }

    virtual public bool UsunElement(Element2Grupa elem)
    {

      if (!_Elementy.Contains(elem) )//ta funkcja DZIALA tyko jesli kolekcja Elementow w elem jest załadowana i uzupełniona
      {
        return false;
      }
      else
      {
        // Both ends are cleared before Remove. Remove still finds the link only if its hash and
        // equality do not depend on Element or Grupa.
        elem.Element = null;
        elem.Grupa = null;
        return _Elementy.Remove(elem);
      }
    }
    #endregion
    #region Konstruktory

    public Grupa()
      : base()
    { }

    #endregion
    /// <summary>
    /// Returns Nazwa, which is "" for a new group.
    /// </summary>
    public override string ToString()
    {
        return Nazwa;
    }
  }
}
