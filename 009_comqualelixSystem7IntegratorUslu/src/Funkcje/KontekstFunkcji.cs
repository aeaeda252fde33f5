/*
 * Runs one named function within a process context and reports its state. Uruchom looks the
 * function up through the IntegratorUslug instance. For an independent visual function it swaps in
 * a new UI context and remembers the old one, then subscribes to the function's changes and
 * executes it. Zwolnij undoes this: it clears the display, restores the old UI context, ends the
 * function with the accept flag, stores the outcome and drops the function. The status properties
 * read the live function while it is held and the stored flags afterwards. Zwolnij reads the
 * stored process context, so it needs an earlier Uruchom.
 */
using System;
using com.qualelix.System7.IntegratorUslug.Interfejsy;
using log4net;

namespace com.qualelix.System7.IntegratorUslug.Funkcje
{
    public class KontekstFunkcji
    {
        private static ILog _Logger = LogManager.GetLogger(typeof(KontekstFunkcji));

        /// <summary>
        /// After Zwolnij this is true only if both the caller's flag and Zakoncz were true. For
        /// example, Zwolnij(true) with Zakoncz returning false gives false.
        /// </summary>
        public bool ZakonczonaAkceptacja
        {
            get
            {
                if (_Funkcja != null)
                    return _Funkcja.StanAkceptujacy;
                else
                    return _ZakonczonaAkceptacja;
            }
        }

        public KontekstFunkcji(string _nazwa)
        {
            _NazwaFunkcji = _nazwa;
            _Funkcja = null;
        }
        private IFunkcja _Funkcja;
        private string _NazwaFunkcji;
        private KontekstProcesu _KontekstProcesu;
        private IKontekstUI _StaryKontekstUI;
        private bool _Zakonczona;
        private bool _ZakonczonaAkceptacja;

        public bool CzyFunkcjaZakonczona 
        {
            get
            {
                if (_Funkcja != null)
                    return _Funkcja.Stan == StanFunkcji.Zakonczona;
                else
                    return _Zakonczona;
            }
        }

        public IFunkcja Funkcja
        {
            get
            {
                return _Funkcja;
            }
        }

        public string NazwaFunkcji
        {
            get
            {
                return _NazwaFunkcji;
            }
        }

        public bool Uruchom(KontekstProcesu _kontekstProcesu)
        {            
            // The context is stored before the lookup so that Zwolnij can still reach it if
            // starting fails.
            _KontekstProcesu = _kontekstProcesu;
            IntegratorUslug _integratorUslug = IntegratorUslug.DajInstancje();

            try
            {
                _Funkcja = _integratorUslug.DajFunkcje(_NazwaFunkcji, _KontekstProcesu);

                if (_Funkcja == null)
                {
                    _Logger.Error("Nie znaleziono funkcji o nazwie:" + _NazwaFunkcji );

                    return false;
                }

                IFunkcjaWizualna funkcja = _Funkcja as IFunkcjaWizualna;
                // Only visual functions that report themselves as independent get their own UI
                // context; the others reuse the current one.
                if (funkcja != null && funkcja.CzyNiezalezna())
                {
                    IKontrolerUI KontrolerUI = _integratorUslug.KontrolerUI;
                    if (KontrolerUI == null)
                    {
                        _Logger.Error("Nie pobrano prawidłowiego kontrolera UI. IKontrolerUI = NULL");
                        return false;
                    }

                    // The old active interface is saved before it is replaced so that Zwolnij can
                    // restore it.
                    _StaryKontekstUI = KontrolerUI.DajAktywnyInterfejs(_KontekstProcesu);
                    _KontekstProcesu.KontekstUI = KontrolerUI.UtworzInterfejs(funkcja, _KontekstProcesu);
                    KontrolerUI.UstawAktywnyInterfejs(_KontekstProcesu.KontekstUI, _KontekstProcesu);
                }

                _Funkcja.OnZmiana += new EventHandler(_Funkcja_OnZmiana);

                if (_Funkcja.Wykonaj(_KontekstProcesu))
                {
                    // After a successful run, listeners are notified once so they can read the
                    // starting status.
                    _Funkcja_OnZmiana(_Funkcja, new EventArgs());
                    return true;
                }
                else
                {
                    _Logger.Error("Błąd metody Wykonaj funkcji:" + _NazwaFunkcji );
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception during lookup, UI setup or execution is logged and reported as
                // false.
                _Logger.Error("Błąd uruchamiania funkcji:\n" + ex.ToString());
                return false;
            }
        }

        private void _Funkcja_OnZmiana(object sender, EventArgs e)
        {
            if (OnZmianaStatusu != null)
                OnZmianaStatusu(this, new EventArgs());
        }

        public bool Zwolnij(bool _OK)
        {
            // With no UI context, the display and interface steps are skipped.
            if (_KontekstProcesu.KontekstUI != null)
            {
                _KontekstProcesu.KontekstUI.Wyswietl(null);
                IFunkcjaWizualna funkcjaWizualna = _Funkcja as IFunkcjaWizualna;
                if (funkcjaWizualna != null && funkcjaWizualna.CzyNiezalezna())
                {
                    IKontrolerUI KontrolerUI = IntegratorUslug.DajInstancje().KontrolerUI;
                    KontrolerUI.ZwolnijInterfejs(_KontekstProcesu.KontekstUI);
                    KontrolerUI.UstawAktywnyInterfejs(_StaryKontekstUI, _KontekstProcesu);
                    _KontekstProcesu.KontekstUI = _StaryKontekstUI;
                }
            }

            if (_Funkcja != null)
            {
                bool wynikZakonczeniaFunkcji = _Funkcja.Zakoncz(_OK);
                _Zakonczona = true;
                // Both operands are already computed, so the non-short-circuit & gives the same
                // result as &&.
                _ZakonczonaAkceptacja = _OK & wynikZakonczeniaFunkcji;

                // With the function cleared, the status properties switch to the stored flags, and
                // a second Zwolnij returns false.
                _Funkcja = null;

                return wynikZakonczeniaFunkcji;
            }

            return false;
        }

        public event EventHandler OnZmianaStatusu;

        public KontekstProcesu KontekstProcesu
        {
            get { return _KontekstProcesu; }
        }
    }
}
