/** \file
 *  Deklaracja klasy WezelSpecyfikacjaProdukcji
 */

using System;
using System.Collections.Generic;
using System.Linq;
namespace com.qualelix.System7.LB
{
    /** \brief Klasa opisuje wezeł specyfikacji produkcji
      */
    public class WezelSpecyfikacjaProdukcji
    {
        /// <summary>
        /// Deklaracja prywatnych zmiennych
        /// </summary>
        private long _Wersja;
        /// <summary>
        /// Copied by KopiujZ and compared by Equals and GetHashCode like the other scalar fields.
        /// </summary>
        private bool _SpecyfikacjaWezlaBazowego;
        private string _DID = string.Empty;
        private string _KlasaGeneratoraDrzewaProdukcji = string.Empty;
        /// <summary>
        /// Starts as an empty Dictionary; the Parametry setter may swap in the caller's own
        /// dictionary instance.
        /// </summary>
        private IDictionary<string, string> _Parametry = new Dictionary<string, string>();
        /// <summary>
        /// Child nodes; KopiujZ fills this list with deep copies, and Equals compares it element by
        /// element through each child's Equals.
        /// </summary>
        private IList<WezelSpecyfikacjaProdukcji> _ListaSpecyfikacji = new List<WezelSpecyfikacjaProdukcji>();
        private Guid _Identyfikator = Guid.Empty;
        /// <summary>
        /// A new node starts with the formula "1"; KopiujZ overwrites it from the source.
        /// </summary>
        private string _FormulaAktywnosci = "1";

        /// <summary>
        /// Formuła aktywności węzła. Na tej podstawie można wykrywać węzły, które w danej konfiguracji nie występują
        /// </summary>
        public string FormulaAktywnosci
        {
            get { return _FormulaAktywnosci; }
            set { _FormulaAktywnosci = value; }
        }

        /// <summary>
        /// Konstruktor wezła specyfikacji 
        /// </summary>
        public WezelSpecyfikacjaProdukcji()
        {
        }

        /// <summary>
        /// Konstruktor wezła specyfikacji 
        /// </summary>
        public WezelSpecyfikacjaProdukcji(string did, Guid id, long wersja)
        {
            // Only DID, identifier and version are set; the other fields keep their initial
            // values.
            _DID = did;
            _Identyfikator = id;
            _Wersja = wersja;
        }

        /// <summary>
        /// Deklaracja DID
        /// </summary>
        public string DID
        {
            get { return _DID; }
            set { _DID = value; }
        }


        /// <summary>
        /// Deklaracja Wersja
        /// </summary>
        public long Wersja
        {
            get { return _Wersja; }
            set { _Wersja = value; }
        }


        /// <summary>
        /// Deklaracja KlasaGeneratoraDrzewaProdukcji
        /// </summary>
        public string KlasaGeneratoraDrzewaProdukcji
        {
            get { return _KlasaGeneratoraDrzewaProdukcji; }
            set { _KlasaGeneratoraDrzewaProdukcji = value; }
        }

        /// <summary>
        ///  Odwołanie do parametrów
        /// </summary>
        /// <returns></returns>
        public IDictionary<string, string> Parametry
        {
            get { return _Parametry; }
            set
            {
                // A non-null value is stored by reference, so later changes through the caller's
                // dictionary show here. Null does not replace the reference but empties the
                // current dictionary, so this setter never leaves Parametry null.
                if (value != null)
                    _Parametry = value;
                else
                    _Parametry.Clear();
            }
        }

        /// <summary>
        /// Odwołanie do listy widełek specyfikacji produkcji
        /// </summary>
        public IList<WezelSpecyfikacjaProdukcji> ListaSpecyfikacji
        {
            get { return _ListaSpecyfikacji; }
            set { _ListaSpecyfikacji = value; }
        }

        /// <summary>
        /// Deklaracja Identyfikator
        /// </summary>
        public Guid Identyfikator
        {
            get { return _Identyfikator; }
            set { _Identyfikator = value; }
        }

        /// <summary>
        /// Deklaracja SpecyfikacjaWezlaBazowego
        /// </summary>
        public bool SpecyfikacjaWezlaBazowego
        {
            get { return _SpecyfikacjaWezlaBazowego; }
            set { _SpecyfikacjaWezlaBazowego = value; }
        }

        /// <summary>
        /// Kopiuje całe drzewo specyfikacji
        /// </summary>
        public WezelSpecyfikacjaProdukcji Kopiuj()
        {
            // Always creates a plain WezelSpecyfikacjaProdukcji, so the copy and every child copy
            // are of this base type even when the source is derived.
            WezelSpecyfikacjaProdukcji nowyWezelSpecyfikacji = new WezelSpecyfikacjaProdukcji();
            if (nowyWezelSpecyfikacji != null)
            {
                if (nowyWezelSpecyfikacji.KopiujZ(this))
                {
                    return nowyWezelSpecyfikacji;
                }
            }
            // Reached only if KopiujZ returns false, which it does only for a null source; with
            // this as the source that case does not arise.
            return null;
        }

        /// <summary>
        /// Metoda kopiuje dane ze specyfikacji węzła
        /// </summary>
        public virtual bool KopiujZ(WezelSpecyfikacjaProdukcji spec)
        {
            if (spec == null)
            {
                return false;
            }
            else
            {
                // The scalar fields are strings, a Guid, a long and a bool, so these assignments
                // leave no mutable state shared with the source.
                _DID = spec.DID;
                _Wersja = spec.Wersja;
                _KlasaGeneratoraDrzewaProdukcji = spec.KlasaGeneratoraDrzewaProdukcji;
                _Identyfikator = spec.Identyfikator;
                _SpecyfikacjaWezlaBazowego = spec.SpecyfikacjaWezlaBazowego;
                _FormulaAktywnosci = spec.FormulaAktywnosci;
                // Pairs are copied into this node's own dictionary after it is cleared, rather
                // than taking the source's reference, so no stale keys remain.
                _Parametry.Clear();
                foreach (KeyValuePair<string, string> iPU in spec.Parametry)
                {
                    _Parametry.Add(iPU.Key, iPU.Value);
                }
                // Children are replaced by deep copies via Kopiuj, which calls KopiujZ
                // recursively; null entries in the source list are skipped, so the copy can have
                // fewer children.
                _ListaSpecyfikacji.Clear();
                foreach (WezelSpecyfikacjaProdukcji iStruktura in spec.ListaSpecyfikacji)
                {
                    if (iStruktura != null)
                    {
                        _ListaSpecyfikacji.Add((WezelSpecyfikacjaProdukcji)iStruktura.Kopiuj());
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Sprawdza czy wezeł specyfikacji jest identyczny z innym wezłem 
        /// jeśli obiekty mają wszystkie właściwości takie same to uznajemy je za identyczne
        /// </summary>
        private bool Equals(WezelSpecyfikacjaProdukcji other)
        {
            // Compares every field, including Parametry in enumeration order and ListaSpecyfikacji
            // element by element. SequenceEqual calls Equals on each child, so the comparison
            // recurses through the whole tree. Being private, this overload is reached only
            // through Equals(object), after the null, reference and exact-type checks.
            return DID.Equals(other.DID) && Wersja.Equals(other.Wersja) && KlasaGeneratoraDrzewaProdukcji.Equals(other.KlasaGeneratoraDrzewaProdukcji) && Identyfikator.Equals(other.Identyfikator) && SpecyfikacjaWezlaBazowego.Equals(other.SpecyfikacjaWezlaBazowego) && FormulaAktywnosci.Equals(other.FormulaAktywnosci) && Parametry.SequenceEqual(other.Parametry) && ListaSpecyfikacji.SequenceEqual(other.ListaSpecyfikacji);
        }

        /// <summary>
        /// Override metody Equals
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Requires the exact same runtime type, so a derived node never equals a base node
            // holding the same data.
            if (obj.GetType() != this.GetType()) return false;
            return Equals((WezelSpecyfikacjaProdukcji)obj);
        }

        /// <summary>
        /// Override metody GetHashCode
        /// </summary>
        public override int GetHashCode()
        {
            // Combines the six scalar fields with a multiplier of 13, wrapping on overflow in the
            // default unchecked context. Parametry and ListaSpecyfikacji are left out, so equal
            // nodes still hash alike while nodes differing only in those collections share a hash.
            // The fields have setters, so the hash changes with them.
            int hash = DID.GetHashCode();
            hash = (hash * 13) + Wersja.GetHashCode();
            hash = (hash * 13) + KlasaGeneratoraDrzewaProdukcji.GetHashCode();
            hash = (hash * 13) + Identyfikator.GetHashCode();
            hash = (hash * 13) + SpecyfikacjaWezlaBazowego.GetHashCode();
            hash = (hash * 13) + FormulaAktywnosci.GetHashCode();
            return hash;
        }
    }
}
