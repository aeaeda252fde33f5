/*
 * Holds import data for one WezelProduktu: the node fixed by the constructor, two public integer
 * identifiers that stay 0 until set, and three collections created empty with the object. The
 * properties hand out those same collections, so callers fill them in place.
 */
using com.qualelix.System7.Narzedzia;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace com.qualelix.System7.LB
{
    internal class DaneImportuWezla
    {
        public DaneImportuWezla(WezelProduktu wezel)
        { _Wezel = wezel; }

        private WezelProduktu _Wezel;
        private List<int> _WezlyRafks = new List<int>();
        /// <summary>
        /// Keyed by side, so each Bok holds at most one integer: Add throws on a repeated side
        /// while the indexer overwrites it.
        /// </summary>
        private Dictionary<WezelProduktu.Bok, int> _WezlyObrzeza = new Dictionary<WezelProduktu.Bok,int>();
        /// <summary>
        /// A set, so adding the same accessory identifier twice keeps a single entry.
        /// </summary>
        private HashSet<int> _Akcesoria = new HashSet<int>();

        public int IdFolii;
        public int IdFormatki;

        public WezelProduktu Wezel
        {
            get { return _Wezel; }
        }

        public IList<int> WezlyRafks
        {
            get { return _WezlyRafks; }
        }

        public IDictionary<WezelProduktu.Bok, int> WezlyObrzeza
        {
            get { return _WezlyObrzeza; }
        }

        public ISet<int> Akcesoria
        {
            get { return _Akcesoria; }
        }
    }
}
