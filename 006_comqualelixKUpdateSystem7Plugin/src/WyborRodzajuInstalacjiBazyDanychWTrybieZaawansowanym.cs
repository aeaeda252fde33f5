using System;
using System.Windows.Forms;
using com.qualelix.KUpdate.Plugin;
using Funkcje = com.qualelix.System7.IntegratorUslug.Funkcje;

namespace com.qualelix.KUpdate.System7Plugin
{
    /// <summary>
    /// Krok trybu zaawansowanego: nowa baza w istniejącej albo w nowej instancji serwera SQL,
    /// aktualizacja istniejącej bazy albo podłączenie istniejącej bazy.
    /// </summary>
    public class WyborRodzajuInstalacjiBazyDanychWTrybieZaawansowanym : DevExpress.XtraEditors.XtraUserControl, IEdytor, IStanInstalatoraBazyDanychS7
    {
        private readonly RadioButton[] _Rodzaje = new RadioButton[4];

        public WyborRodzajuInstalacjiBazyDanychWTrybieZaawansowanym(System7 system7)
        {
            Dock = DockStyle.Fill;
            var teksty = new[] { Teksty.NowaBazaWIstniejacejInstancji, Teksty.NowaBazaWNowejInstancji, Teksty.AktualizacjaIstniejacejBazy, Teksty.IstniejacaBaza };
            for (int i = 0; i < _Rodzaje.Length; i++)
            {
                // Indeks przycisku to wartość RodzajInstalacjiZaawansowanej.
                _Rodzaje[i] = new RadioButton { Name = "radio" + (RodzajInstalacjiZaawansowanej)i, AutoSize = true, Location = new System.Drawing.Point(30, 30 + 30 * i) };
                _Rodzaje[i].Text = Funkcje.Tlumacz.DajTekst(teksty[i]);
                Controls.Add(_Rodzaje[i]);
            }
            _Rodzaje[0].Checked = true;
        }

        public RodzajInstalacjiZaawansowanej RodzajInstalacjiZaawansowanej
        {
            get { return (RodzajInstalacjiZaawansowanej)Array.FindIndex(_Rodzaje, r => r.Checked); }
        }

        public string Nazwa()
        {
            return Funkcje.Tlumacz.DajTekst(Teksty.InstalacjaZaawansowana);
        }

        public bool Waliduj()
        {
            return true;
        }

        /// <summary>
        /// Nowa instancja przechodzi do definicji hasła sa. Pozostałe rodzaje przechodzą do wyboru
        /// instancji i bazy, przygotowanego dla wybranego rodzaju: instancja z konfiguracji (albo
        /// lokalna System7), baza System7.
        /// </summary>
        public DevExpress.XtraEditors.XtraUserControl WykonajDalej(System7 system7, Edytory edytory)
        {
            if (RodzajInstalacjiZaawansowanej == RodzajInstalacjiZaawansowanej.NowaBazaWNowejInstancji)
            {
                return edytory.DefinicjaHaslaSA;
            }

            string instancja = Konfiguracja.Wczytaj().InstancjaSerwera;
            var wis = NowyWyborInstancjiSerwera(edytory, String.IsNullOrEmpty(instancja) ? Environment.MachineName + "\\" + System7.DomyslnaInstancjaSerwera : instancja, "");
            switch (RodzajInstalacjiZaawansowanej)
            {
                case RodzajInstalacjiZaawansowanej.NowaBazaWIstniejacejInstancji:
                    wis.SprawdzajCzyBazaDanychNieIstnieje = true;
                    break;
                case RodzajInstalacjiZaawansowanej.IstniejacaBaza:
                    // Bez konfiguracji serwera baza jest podłączana loginem System7App, więc hasło sa
                    // jest potrzebne dopiero po zaznaczeniu "Skonfiguruj serwer".
                    wis.WidocznoscOpcjiKonfigurujSerwer = true;
                    wis.SprawdzajPolaczenieZInstancjaSerwera = false;
                    break;
            }
            return wis;
        }

        public DevExpress.XtraEditors.XtraUserControl WykonajWstecz(System7 system7, Edytory edytory)
        {
            return edytory.WyborRodzajuInstalacjiBazyDanych;
        }

        /// <summary>
        /// Zastępuje krok wyboru instancji nowym, z podanymi instancją i hasłem sa, aby ustawienia
        /// wcześniej wybranego rodzaju instalacji nie przechodziły na następny.
        /// </summary>
        internal static WyborInstancjiSerwera NowyWyborInstancjiSerwera(Edytory edytory, string instancja, string hasloSa)
        {
            edytory.WyborInstancjiSerwera.Dispose();
            edytory.WyborInstancjiSerwera = new WyborInstancjiSerwera(instancja, System7.DomyslnaBazaSystem7, hasloSa);
            return edytory.WyborInstancjiSerwera;
        }
    }
}
