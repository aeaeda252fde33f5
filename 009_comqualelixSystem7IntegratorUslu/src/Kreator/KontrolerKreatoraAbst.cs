/*
 * Runs a multi-step wizard over an ordered list of steps, keeping the current index and a shared
 * DaneKreatora bag that each step's CzyAktywny reads. Dalej validates the current step's
 * persistent object, moves to the next active step and then calls the protected Dalej hook. Wstecz
 * moves back without validation. MozliweDalej and MozliweWstecz run the same searches without
 * moving.
 */
using System;
using com.qualelix.System7.IntegratorUslug.Funkcje;

namespace com.qualelix.System7.IntegratorUslug.Kreator
{
    public abstract class KontrolerKreatoraAbst
    {
        protected KontekstProcesu _KP;

        /// <summary>
        /// Index into _KrokiKreatora. It starts at the first step whether or not that step is
        /// active.
        /// </summary>
        protected int _NumerAktualnegoKroku = 0;

        public KontrolerKreatoraAbst(KontekstProcesu _KP)
        {
            this._KP = _KP;
        }

        public abstract string Tytul { get; }

        /// <summary>
        /// Handler with the EventHandler signature that forwards a change to the subscribers of
        /// ZmianaWObiekcie.
        /// </summary>
        protected virtual void ZmianaWObiekcieAktualnegoKroku(object sender, EventArgs e)
        {
            GenerujZdarzenieZmianaWObiekcie();
        }

        

        public abstract bool Zakoncz();

        public abstract void Anuluj();

        event EventHandler _ZmianaWObiekcie;
        public event EventHandler ZmianaWObiekcie
        {
            add
            {
                _ZmianaWObiekcie += value;
            }
            remove
            {
                _ZmianaWObiekcie -= value;
            }
        }

        protected void GenerujZdarzenieZmianaWObiekcie()
        {
            // The event is raised with null EventArgs, and the check skips the call when nothing
            // is subscribed.
            if (_ZmianaWObiekcie != null)
            {
                _ZmianaWObiekcie(this, null);
            }
        }

        /// <summary>
        /// Compares only the index with the last list position and does not consult CzyAktywny. An
        /// empty list gives false.
        /// </summary>
        public bool CzyOstatniKrok()
        {
            if (_KrokiKreatora.Count > 0)
            {
                if (_NumerAktualnegoKroku == (_KrokiKreatora.Count - 1))
                {
                    return true;
                }
            }
            return false;
        }

        public KrokKreatoraAbst AktualnyKrok
        {
            get
            {
                KrokKreatoraAbst k = _KrokiKreatora[_NumerAktualnegoKroku];
                return _KrokiKreatora[_NumerAktualnegoKroku];
            }
        }

        
        protected System.Collections.Generic.List<KrokKreatoraAbst> _KrokiKreatora = new System.Collections.Generic.List<KrokKreatoraAbst>();
        protected DaneKreatora _DaneKreatora = new DaneKreatora();

        /// <summary>
        /// Runs after a forward search. When no later step is active, both arguments are equal:
        /// from step 2 with no active step after it, the call is Dalej(2, 2).
        /// </summary>
        protected virtual void Dalej(int _krokZrodlowy, int _krokDocelowy)
        { 
        }

        public void Dalej()
        {
            int krokZrodlowy = _NumerAktualnegoKroku;
            // Only a persistent object is validated. On failure a warning is shown, and the index
            // and hook are left untouched.
            if (_KrokiKreatora[krokZrodlowy].Edytor.Obiekt is com.qualelix.System7.Obiekt.ObiektTrwaly)
            {
                if (!((com.qualelix.System7.Obiekt.ObiektTrwalySpecjalizowany)(_KrokiKreatora[krokZrodlowy].Edytor.Obiekt as com.qualelix.System7.Obiekt.ObiektTrwaly)).Waliduj())
                {
                    System.Windows.Forms.MessageBox.Show(
                            Funkcje.Tlumacz.DajTekst(Teksty.NieWprowadzonoWymaganychInformacji),
                            Funkcje.Tlumacz.DajTekst(Teksty.Uwaga),
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Exclamation);

                    return;
                }
            }
            // Stops at the first later step whose CzyAktywny accepts the shared data. From step 0
            // with step 1 inactive, it lands on step 2.
            for(int i=_NumerAktualnegoKroku+1;i<_KrokiKreatora.Count;i++)
            {
                if (_KrokiKreatora[i].CzyAktywny(_DaneKreatora))
                {
                    _NumerAktualnegoKroku = i;
                    break;
                }
            }
            Dalej(krokZrodlowy,_NumerAktualnegoKroku);
        }

        /// <summary>
        /// Goes back to the nearest earlier active step without validation or the hook. If there is
        /// none, the index stays where it is.
        /// </summary>
        public void Wstecz()
        {
            for (int i = _NumerAktualnegoKroku-1; i >= 0; i--)
            {
                if (_KrokiKreatora[i].CzyAktywny(_DaneKreatora))
                {
                    _NumerAktualnegoKroku = i;
                    return;
                }
            }
        }

        /// <summary>
        /// Uses the same search as Dalej but does no validation and does not move.
        /// </summary>
        public bool MozliweDalej()
        {
            bool wynik = false;
            for (int i = _NumerAktualnegoKroku + 1; i < _KrokiKreatora.Count; i++)
            {
                if (_KrokiKreatora[i].CzyAktywny(_DaneKreatora))
                {
                    wynik = true;
                    break;
                }
            }

            return wynik;
        }

        public bool MozliweWstecz()
        {
            bool wynik = false;

            for (int i = _NumerAktualnegoKroku - 1; i >= 0; i--)
            {
                if (_KrokiKreatora[i].CzyAktywny(_DaneKreatora))
                {
                    wynik = true;
                    break;
                }
            }

            return wynik;
        }
    }
}
