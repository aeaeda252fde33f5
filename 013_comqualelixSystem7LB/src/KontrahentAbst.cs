using System;
using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB
{
    /// <summary>
    /// Wspólna podstawa kontrahentów (klient, dostawca, użytkownik, pracownik, wykonawca...):
    /// każdy z nich ma swój kontakt z danymi osoby lub firmy.
    /// </summary>
    [Serializable]
    public abstract class KontrahentAbst : ObiektTrwaly
    {
        private Kontakt _Kontakt;
        /// <summary>
        /// Kontakt kontrahenta; null dopóki nie zostanie przypisany.
        /// </summary>
        public virtual Kontakt Kontakt
        {
            get { return _Kontakt; }
            set { _Kontakt = value; }
        }
    }
}
