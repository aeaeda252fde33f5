using System;
using System.Windows.Forms;
using com.qualelix.KUpdate.Plugin;
using Funkcje = com.qualelix.System7.IntegratorUslug.Funkcje;

namespace com.qualelix.KUpdate.System7Plugin
{
    /// <summary>
    /// Pierwszy krok instalatora bazy danych: instalacja automatyczna (domyślna instancja serwera SQL
    /// i domyślna baza danych, bez dalszych pytań) albo zaawansowana (kolejne kroki).
    /// </summary>
    public class WyborRodzajuInstalacjiBazyDanych : DevExpress.XtraEditors.XtraUserControl, IEdytor, IStanInstalatoraBazyDanychS7
    {
        /// <summary>
        /// Hasło sa nowej instancji instalowanej automatycznie: to samo domyślne hasło, którym
        /// WyborInstancjiSerwera.Waliduj najpierw próbuje się zalogować.
        /// </summary>
        private const string DomyslneHasloSa = "<DOMYSLNE_HASLO_SA>";

        private RadioButton radioAutomatyczna;
        private RadioButton radioZaawansowana;

        public WyborRodzajuInstalacjiBazyDanych(System7 system7)
        {
            Dock = DockStyle.Fill;
            radioAutomatyczna = new RadioButton { Name = "radioAutomatyczna", Checked = true, AutoSize = true, Location = new System.Drawing.Point(30, 30) };
            radioZaawansowana = new RadioButton { Name = "radioZaawansowana", AutoSize = true, Location = new System.Drawing.Point(30, 60) };
            radioAutomatyczna.Text = Funkcje.Tlumacz.DajTekst(Teksty.InstalacjaAutomatyczna);
            radioZaawansowana.Text = Funkcje.Tlumacz.DajTekst(Teksty.InstalacjaZaawansowana);
            Controls.Add(radioAutomatyczna);
            Controls.Add(radioZaawansowana);
        }

        public TrybInstalacjiTyp TrybInstalacji
        {
            get { return radioZaawansowana.Checked ? TrybInstalacjiTyp.TrybZaawansowany : TrybInstalacjiTyp.TrybAutomatyczny; }
        }

        public string Nazwa()
        {
            return Funkcje.Tlumacz.DajTekst(Teksty.WyborRodzajuInstalacji);
        }

        public bool Waliduj()
        {
            return true;
        }

        /// <summary>
        /// Tryb zaawansowany przechodzi do wyboru rodzaju instalacji. Tryb automatyczny instaluje
        /// (gdy jej nie ma) lokalną instancję System7 i tworzy w niej bazę System7, po czym przechodzi
        /// do zakończenia; gdy baza już istnieje, zostaje na tym kroku.
        /// </summary>
        public DevExpress.XtraEditors.XtraUserControl WykonajDalej(System7 system7, Edytory edytory)
        {
            if (TrybInstalacji == TrybInstalacjiTyp.TrybZaawansowany)
            {
                return edytory.WyborRodzajuInstalacjiBazyDanychWTrybieZaawansowanym;
            }

            var parentForm = (InstalatorBazyDanychS7Form)Parent;
            string serwer = Environment.MachineName + "\\" + System7.DomyslnaInstancjaSerwera;
            string baza = System7.DomyslnaBazaSystem7;
            bool istniejeInstancja, polaczenie, istniejeBaza;
            WyborInstancjiSerwera.DajInformacjeOInstancjiSerweraIBazie(serwer, DomyslneHasloSa, baza, out istniejeInstancja, out polaczenie, out istniejeBaza);
            if (istniejeBaza)
            {
                MessageBox.Show(Funkcje.Tlumacz.DajTekst(Teksty.WInstancjiSerweraIstniejeJuzBazaWprowadzInna).Replace("{server}", serwer).Replace("{database}", baza),
                                Funkcje.Tlumacz.DajTekst(Teksty.Uwaga), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return this;
            }

            string opisBledu = string.Empty;
            parentForm.BladTworzeniaBazy = !system7.InstalacjaProsta(system7._KatalogProduktu, system7._ZalogowanyUzytkownik, system7._HasloZalogowanegoUzytkownika,
                DomyslneHasloSa, !istniejeInstancja, serwer, baza, ref opisBledu);
            parentForm.OpisBledu = opisBledu;
            system7._Serwer = serwer;
            system7._Baza = baza;
            return edytory.ZakonczenieInstalacji;
        }

        public DevExpress.XtraEditors.XtraUserControl WykonajWstecz(System7 system7, Edytory edytory)
        {
            return null;
        }
    }
}
