/*
 * Immutable key of a D6 order: the constructor stores document number, year, document type, branch
 * number, database uid and database prefix in readonly fields, and getter-only properties return
 * them. Equals and GetHashCode are not overridden, so two keys built from the same values are
 * still different keys in a dictionary or a comparison.
 */
namespace com.qualelix.System7.LB
{
    /// <summary>
    /// Klucz zamówienia D6: numer, rok, typ dokumentu i oddział oraz baza (uid i prefiks), z której pochodzi.
    /// </summary>
    public class KluczZamowieniaD6
    {
        private readonly int _DokNr;
        private readonly int _Rok;
        private readonly int _DokTyp;
        private readonly int _OddzialNr;
        private readonly long _UidBazy;
        private readonly string _PrefixBazy;

        /// <summary>
        /// Values are stored as given without checks, so a null prefix or a zero number is kept.
        /// </summary>
        public KluczZamowieniaD6(int dokNr, int rok, int dokTyp, int oddzialNr, long uidBazy, string prefixBazy)
        {
            _DokNr = dokNr;
            _Rok = rok;
            _DokTyp = dokTyp;
            _OddzialNr = oddzialNr;
            _UidBazy = uidBazy;
            _PrefixBazy = prefixBazy;
        }

        public int DokNr { get { return _DokNr; } }
        public int Rok { get { return _Rok; } }
        public int DokTyp { get { return _DokTyp; } }
        public int OddzialNr { get { return _OddzialNr; } }
        public long UidBazy { get { return _UidBazy; } }
        public string PrefixBazy { get { return _PrefixBazy; } }
    }
}
