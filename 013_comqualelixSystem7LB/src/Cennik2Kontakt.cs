/*
 * Pairs one Kontakt with one CennikKrotki as a persistent ObiektTrwaly record, which links a price
 * list to a contact. The public constructor stores both references exactly as passed, with no null
 * checks. The protected constructor leaves both null, so they are filled later through the virtual
 * Kontakt and Cennik setters.
 */
using com.qualelix.System7.Obiekt;
using com.qualelix.System7.LB.Cenniki;

namespace com.qualelix.System7.LB
{
    public class Cennik2Kontakt : ObiektTrwaly
    {
        #region POLA PRYWATNE
        Kontakt _Kontakt;
        CennikKrotki _Cennik;
        #endregion

        public virtual Kontakt Kontakt
        {
            get
            {
                return _Kontakt;
            }
            set
            {
                _Kontakt = value;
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
        /// Inicjalizuje obiekt bez definiowania obiektów Kontahent, Cennik. Składowa zostaną wypełnione wartościami NULL.
        /// </summary>
        protected Cennik2Kontakt()
            : base()
        {
        }

        /// <summary>
        /// Konstruktor domniemany.
        /// </summary>
        /// <param name="kontakt">Kontahent.</param>
        /// <param name="cennik">Cennik</param>
        public Cennik2Kontakt(Kontakt kontakt, CennikKrotki cennik)
            : base()
        {
            // No check is made here, so a null contact or price list is stored as is.
            _Kontakt = kontakt;
            _Cennik = cennik;
        }
    }
}
