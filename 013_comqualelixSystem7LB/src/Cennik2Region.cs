/*
 * Links one Region to one CennikKrotki as a persistent ObiektTrwaly record, with the same shape as
 * the contact link but keyed by region. The public constructor stores both references exactly as
 * passed, nulls included. The protected one leaves them null, so they are filled afterwards
 * through the virtual Region and Cennik setters.
 */
using com.qualelix.System7.Obiekt;
using com.qualelix.System7.LB.Cenniki;

namespace com.qualelix.System7.LB
{
    public class Cennik2Region : ObiektTrwaly
    {
        #region POLA PRYWATNE
        Region _Region;
        CennikKrotki _Cennik;
        #endregion

        public virtual Region Region
        {
            get
            {
                return _Region;
            }
            set
            {
                _Region = value;
            }
        }

        public virtual CennikKrotki Cennik
        {
            get
            {
                return _Cennik;
            }
            set
            {
                _Cennik = value;
            }
        }

        /// <summary>
        /// Inicjalizuje obiekt bez definiowania obiektów Region, Cennik. Składowa zostaną wypełnione wartościami NULL.
        /// </summary>
        protected Cennik2Region()
            : base()
        {
        }

        /// <summary>
        /// Konstruktor domniemany.
        /// </summary>
        /// <param name="region">Region.</param>
        /// <param name="cennik">Cennik</param>
        public Cennik2Region(Region region, CennikKrotki cennik)
            : base()
        {
            // Nothing is validated here, so a null region is kept as it is.
            _Region = region;
            _Cennik = cennik;
        }
    }
}
