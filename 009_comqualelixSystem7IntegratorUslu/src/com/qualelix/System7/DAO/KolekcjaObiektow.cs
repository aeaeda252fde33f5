/*
 * Holds a list of descriptors that pair a uid with an optional object of type T, along with a Type
 * given at construction. It can also index the loaded objects by one of their string properties.
 */
using com.qualelix.System7.Obiekt;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace com.qualelix.System7.DAO
{
  public class KolekcjaObiektow<T> where T : IObiektTrwaly
  {
    private Type _Typ;
    public Type Typ { get { return _Typ; } }

    private List<DeskryptorObiektu> _Kolekcja = new List<DeskryptorObiektu>();

    public KolekcjaObiektow(Type _typ)
    {
      _Typ = _typ;
    }

    public List<DeskryptorObiektu> Kolekcja
    {
      get { return _Kolekcja; }
    }

    /// <summary>
    /// Reads the named property from each descriptor's object by reflection. The call throws if the
    /// property is missing, an object is null, a value is not a string, or a key is null or
    /// duplicated.
    /// </summary>
    public Dictionary<String,T> DajJakoSlownik(String _propertyKlucza)
    {
      Dictionary<String,T> rezultat = new Dictionary<string,T>();
      PropertyInfo pi = typeof(T).GetProperty(_propertyKlucza);

      foreach(DeskryptorObiektu d in Kolekcja)
      {
        String key = (String)pi.GetValue(d.Obiekt,null);
        rezultat.Add(key,d.Obiekt);
      }
      return rezultat;
    }

    public class DeskryptorObiektu
    {
      private long _Uid;
      public long Uid
      {
        get { return _Uid; }
        set { _Uid = value; }
      }
      private T _Obiekt = default(T);
      public DeskryptorObiektu() { }
      public DeskryptorObiektu(long _uid, T _obiekt) { Uid = _uid; Obiekt = _obiekt; }
      public DeskryptorObiektu(long _uid) { Uid = _uid; }
      public DeskryptorObiektu(T _obiekt) { Obiekt = _obiekt; }

      public T Obiekt
      {
        get { return _Obiekt; }
        set { _Obiekt = value; }
      }
    }
  }
}
