/*
 * ProduktOperacji subtype with two cut angles defaulting to 90. Unlike Ramiak, the setters store
 * any int without calling WezelProduktu.SprawdzZakresKataCiecia, so out-of-range values are kept
 * as given.
 */
namespace com.qualelix.System7.LB
{
    /// <summary>
    /// Tor
    /// </summary>
    public class Tor : ProduktOperacji
    {
        #region Constructor

        public Tor()
            : base()
        {
        }
        #endregion Constructor

        #region Property

        private int _KatCiecia1 = 90;
        public int KatCiecia1
        {
            get
            {
                return _KatCiecia1;
            }
            set
            {
                _KatCiecia1 = value;
            }
        }

        private int _KatCiecia2 = 90;
        public int KatCiecia2
        {
            get
            {
                return _KatCiecia2;
            }
            set
            {
                _KatCiecia2 = value;
            }
        }
        #endregion Property

    }
}
