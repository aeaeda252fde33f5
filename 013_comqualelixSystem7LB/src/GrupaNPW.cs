/*
 * Holds a group identified by Indeks, with a MaksymalnaLiczbaSztuk limit, a link to its
 * GrupaWymiarowaNPW, and two counters, LiczbaWyprodukowanychFormatek and
 * AktualnaLiczbaSurowcowNPW. The limit and counters are plain settable ints. Nothing here
 * increments the counters or compares them with the limit, so any such bookkeeping happens outside
 * this class.
 */
using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB
{
    public class GrupaNPW : ObiektTrwaly
    {
        public string Indeks
        {
            get { return _Indeks; }
            set { _Indeks = value; }
        }

        public int MaksymalnaLiczbaSztuk
        {
            get { return _MaksymalnaLiczbaSztuk; }
            set { _MaksymalnaLiczbaSztuk = value; }
        }

        public GrupaWymiarowaNPW GrupaWymiarowaNPW
        {
            get { return _GrupaWymiarowaNPW; }
            set { _GrupaWymiarowaNPW = value; }
        }

        public int LiczbaWyprodukowanychFormatek
        {
            get { return _LiczbaWyprodukowanychFormatek; }
            set { _LiczbaWyprodukowanychFormatek = value; }
        }

        public int AktualnaLiczbaSurowcowNPW
        {
            get { return _AktualnaLiczbaSurowcowNPW; }
            set { _AktualnaLiczbaSurowcowNPW = value; }
        }

        #region ATRYBUTY PRYWATNE

        private string _Indeks="";
        private int _MaksymalnaLiczbaSztuk;
        private GrupaWymiarowaNPW _GrupaWymiarowaNPW;
        private int _LiczbaWyprodukowanychFormatek;
        private int _AktualnaLiczbaSurowcowNPW;

        #endregion

        /// <summary>
        /// Returns the index, which starts as an empty string rather than null.
        /// </summary>
        public override string ToString()
        {
            return _Indeks;
        }
    }
}
