/*
 * Base for one wizard step that pairs the process context with the Edytor whose Obiekt the
 * controller validates.
 */
using com.qualelix.System7.IntegratorUslug.EdycjaObiektu;
using com.qualelix.System7.IntegratorUslug.Funkcje;
using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.IntegratorUslug.Kreator
{
    public abstract class KrokKreatoraAbst
    {
        private KrokKreatoraAbst() { }

        public KrokKreatoraAbst(KontekstProcesu _KP, Edytor _edytor)
        {
            this._KP = _KP;
            this._Edytor = _edytor;
        }

        protected KontekstProcesu _KP;

        protected Edytor _Edytor;

        public abstract Edytor Edytor { get; }

        public abstract string Opis { get; }

        public abstract bool Zakoncz { get; }

        public abstract bool Dalej { get; }

        public abstract bool Wstecz { get; }

        /// <summary>
        /// The default of false means that any step which does not override this is skipped by
        /// navigation.
        /// </summary>
        public virtual bool CzyAktywny(DaneKreatora _daneKreatora)
        {
            return false;
        }
    }
}
