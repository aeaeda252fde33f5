/*
 * Ties one Surowiec to a set of TypSurowca codes held as dictionary keys, each with a per-type
 * bool flag, alongside the object-wide Wycofany and Zestaw flags. Constructors build the set from
 * one type, a sequence of types or codes, or a single code with its flag. KopiujZ replaces all of
 * this state from another instance, and Waliduj requires a Surowiec and at least one code.
 */
using System.Collections.Generic;
using System.Linq;
using com.qualelix.krk;
using com.qualelix.krk.Collections;
using com.qualelix.System7.Obiekt;
using System.Runtime.InteropServices;
using com.qualelix.System7.Narzedzia;

namespace com.qualelix.System7.LB
{
    /// <summary>
    /// Pojedynczy surowiec, może istnieć w kilku plikach.
    /// </summary>
    [ComVisibleAttribute(true)]
    public class SurowiecWPliku : ObiektTrwaly
    {
        public Surowiec Surowiec { get; private set; }

        /// <summary>
        /// Definicje typów surowca (linie), wycofanie na poziomie typu
        /// </summary>
        protected Dictionary<string, bool> _TypySurowcow= new Dictionary<string, bool>();
        

        public Dictionary<string, bool> TypySurowcow
        {
            get { return _TypySurowcow; }
        }

        public IReadOnlyDictionary<string, bool> PosortowaneTypySurowcow
        {
            get
            {
               // Works on a copy and builds a new dictionary from the keys in sorted order, so
               // callers get a read-only view that is detached from _TypySurowcow and does not
               // reflect later changes.
               var TypySurowcowTekst=new Dictionary<string, bool>(_TypySurowcow);
               return TypySurowcowTekst.OrderBy(pair => pair.Key).ToDictionary(pair => pair.Key, pair => pair.Value).AsReadOnly();
            }
        }

        public string MaterialCaption
        {
            get
            {
                // Throws NullReferenceException when Surowiec is null, which is how the protected
                // constructor leaves it.
                return Surowiec.Indeks + " " + Surowiec.Nazwa;
            }
        }
        
        public bool Wycofany { get; set; }
        public bool Zestaw { get; set; }

        protected SurowiecWPliku()
        {
        }

        public SurowiecWPliku(Surowiec _S, TypSurowca _TS)
        {
            Surowiec = _S;
            _TypySurowcow.Add(_TS.Kod,false);
        }

        public SurowiecWPliku(Surowiec _S, IEnumerable<TypSurowca> _TS)
        {
            Surowiec = _S;
            if (_TS==null)
                return;
            // Add throws ArgumentException when two types share a Kod; a null sequence instead
            // leaves the set empty, which makes Waliduj return false.
            foreach (TypSurowca typ in _TS)
                _TypySurowcow.Add(typ.Kod,false);
        }

        public SurowiecWPliku(Surowiec _S, string kodTypu, bool wycofanyWTypie)
        {
            Surowiec = _S;
            // The indexer overwrites rather than throws, so this constructor stores exactly the
            // one code with the given flag.
            _TypySurowcow[kodTypu] = wycofanyWTypie;
        }

        public SurowiecWPliku(Surowiec _S, IEnumerable<string> _TS)
        {
            Surowiec = _S;
            if (_TS==null)
                return;
            foreach (string typ in _TS)
                _TypySurowcow.Add(typ, false);
        }

        public override string ToString()
        {
            return (Surowiec.Indeks +" "+Surowiec.Nazwa);
        }

        public void KopiujZ(SurowiecWPliku _zrodlo)
        {
            Surowiec = _zrodlo.Surowiec;
            Uid = _zrodlo.Uid;
            // Clear empties the old dictionary instance before the field is replaced, so a
            // reference obtained earlier from TypySurowcow sees no entries afterwards.
            _TypySurowcow.Clear();
            _TypySurowcow = KLinqa.ToDictionary(_zrodlo.TypySurowcow);
            Wycofany = _zrodlo.Wycofany;
            Zestaw = _zrodlo.Zestaw;
        }

        public override bool Waliduj()
        {
            if (Surowiec == null || _TypySurowcow == null || _TypySurowcow.Count == 0)
                return false;
            return true;
        }

        public bool JestTypu(string typ)
        {
          // Only checks key presence, so a type whose flag is true still counts.
          return  _TypySurowcow.ContainsKey(typ);
        }
    }
}
