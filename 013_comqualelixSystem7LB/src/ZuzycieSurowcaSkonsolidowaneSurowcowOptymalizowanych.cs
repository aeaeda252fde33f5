/*
 * Links one consolidated raw-material consumption record to one optimization sheet as a persistent
 * object with two reference properties. There is no logic here; both properties only read and
 * write their backing fields, and both are null until assigned.
 */
using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB
{
    public class ZuzycieSurowcaSkonsolidowaneSurowcowOptymalizowanych : ObiektTrwaly
    {
        private ZuzycieSurowcaSkonsolidowane _ZuzycieSurowcaSkonsolidowane;
        /// <summary>
        /// Odwołanie do obiektu zużycia surowca skonsolidowanego
        /// </summary>
        public virtual ZuzycieSurowcaSkonsolidowane ZuzycieSurowcaSkonsolidowane
        {
            get { return _ZuzycieSurowcaSkonsolidowane; }
            set { _ZuzycieSurowcaSkonsolidowane = value; }
        }

        private ArkuszOptymalizacji _ArkuszOptymalizacji;
        /// <summary>
        /// Odwołanie do obiektu przechowującego arkusz optymalizacji
        /// </summary>
        public virtual ArkuszOptymalizacji ArkuszOptymalizacji
        {
            get { return _ArkuszOptymalizacji; }
            set { _ArkuszOptymalizacji = value; }
        }

    }
}
