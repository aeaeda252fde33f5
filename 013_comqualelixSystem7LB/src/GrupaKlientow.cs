/*
 * A persistent named group of Klient objects, kept as a set of Klient2GrupaKlientow links.
 * DodajKlienta builds a link back to this group and adds it, DajKlientowGrupy returns a copy of
 * the set, and UsunKlienta detaches a contained link and removes it.
 */
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System;
using System.Collections.Generic;
using System.Linq;

namespace com.qualelix.System7.LB
{
  public class GrupaKlientow : Obiekt.ObiektTrwaly
  {

    #region Pola

    private string _Nazwa = "";

    private ISet<Klient2GrupaKlientow> _Klienci = new HashSet<Klient2GrupaKlientow>();

    #endregion

    #region Właściwości

    [StringLengthValidator(255, MessageTemplate = "Group name cannot have more than 255 characters")]
    virtual public string Nazwa
    {
      get { return _Nazwa; }
      set { _Nazwa = value; }
    }

    virtual protected ISet<Klient2GrupaKlientow> Klienci
    {
      get { return _Klienci; }
      set { _Klienci = value; }
    }

    #endregion
    #region Metody

    /// <summary>
    /// The result is a new set, so changing it leaves the group's own set untouched. The link
    /// objects are shared, not copied.
    /// </summary>
    virtual public ISet<Klient2GrupaKlientow> DajKlientowGrupy()
    {
      return new HashSet<Klient2GrupaKlientow>(_Klienci);
    }

    virtual public Klient2GrupaKlientow DodajKlienta(Klient elem)
    {
      // Each call makes a new link object, so repeated calls for one Klient can add more than one
      // link.
      Klient2GrupaKlientow elemG = new Klient2GrupaKlientow(elem, this);
      _Klienci.Add(elemG);
      return elemG;
    }

    virtual public bool UsunKlienta(Klient2GrupaKlientow elem)
    {

      if (!_Klienci.Contains(elem))//ta funkcja DZIALA tyko jesli kolekcja Elementow w elem jest załadowana i uzupełniona
      {
        return false;
      }
      else
      {
        // Both references are cleared before Remove. Remove succeeds only if the link's hash and
        // equality ignore Klient and Grupa.
        elem.Klient = null;
        elem.Grupa = null;
        return _Klienci.Remove(elem);
      }
    }
    #endregion
    #region Konstruktory

    public GrupaKlientow()
      : base()
    { }

    #endregion
    public override string ToString()
    {
        return Nazwa;
    }
  }
}
