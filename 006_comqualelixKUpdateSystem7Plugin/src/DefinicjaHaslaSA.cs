/*
 * A wizard step for a new SQL Server instance. The operator enters an instance name and the sa
 * password twice; Waliduj checks them in order and reports the first problem. WykonajDalej hands
 * the values to the next server-selection step, and WykonajWstecz returns to the installation-type
 * step held in edytory.
 */
using System;
using System.Windows.Forms;
using com.qualelix.KUpdate.Plugin;
using DevExpress.XtraEditors;
using Funkcje = com.qualelix.System7.IntegratorUslug.Funkcje;

namespace com.qualelix.KUpdate.System7Plugin
{
    /// <summary>
    /// Krok nowej instancji serwera SQL: nazwa instancji i hasło sa (wpisane dwa razy), z którymi
    /// WyborInstancjiSerwera ją zainstaluje.
    /// </summary>
    public class DefinicjaHaslaSA : XtraUserControl, IEdytor, IStanInstalatoraBazyDanychS7
    {
        private readonly TextEdit textEditInstancja = new TextEdit { Name = "textEditInstancja" };
        private readonly TextEdit textEditHaslo = new TextEdit { Name = "textEditHaslo" };
        private readonly TextEdit textEditPowtorzHaslo = new TextEdit { Name = "textEditPowtorzHaslo" };

        public DefinicjaHaslaSA()
        {
            Dock = DockStyle.Fill;
            // Prefilled with System7.DomyslnaInstancjaSerwera, which the operator may overwrite.
            textEditInstancja.Text = System7.DomyslnaInstancjaSerwera;
            textEditHaslo.Properties.PasswordChar = '*';
            textEditPowtorzHaslo.Properties.PasswordChar = '*';
            var etykiety = new[] { Teksty.InstancjaSerwera, Teksty.HasloSa, Teksty.PowtorzHasloSa };
            var pola = new[] { textEditInstancja, textEditHaslo, textEditPowtorzHaslo };
            // Rows are 56 pixels apart, each label 16 pixels above its field; row i = 2, for
            // example, puts the label at y = 138 and the field at y = 154.
            for (int i = 0; i < pola.Length; i++)
            {
                Controls.Add(new LabelControl { Text = Funkcje.Tlumacz.DajTekst(etykiety[i]), AutoSize = true, Location = new System.Drawing.Point(27, 26 + 56 * i) });
                pola[i].SetBounds(30, 42 + 56 * i, 239, 20);
                Controls.Add(pola[i]);
            }
        }

        /// <summary>
        /// Nazwa nowej instancji, jak ją podał operator (bez nazwy komputera).
        /// </summary>
        public string InstancjaSewera
        {
            // Trimmed, so a name of blanks alone counts as empty in Waliduj.
            get { return textEditInstancja.Text.Trim(); }
        }

        public string HasloSa
        {
            // Not trimmed: leading and trailing spaces belong to the password and are compared as
            // typed.
            get { return textEditHaslo.Text; }
        }

        public string Nazwa()
        {
            return Funkcje.Tlumacz.DajTekst(Teksty.DefinicjaHaslaSA);
        }

        public bool Waliduj()
        {
            Funkcje.KString blad = null;
            // Stops at the first failure: empty name, then empty password, then mismatch; a valid
            // name with passwords "a" and "b" reports HaslaSaRozne.
            if (InstancjaSewera.Length == 0)
                blad = Teksty.PodajNazweInstancji;
            else if (HasloSa.Length == 0)
                blad = Teksty.PodajHasloSa;
            else if (HasloSa != textEditPowtorzHaslo.Text)
                blad = Teksty.HaslaSaRozne;
            if (blad != null)
            {
                MessageBox.Show(Funkcje.Tlumacz.DajTekst(blad), Funkcje.Tlumacz.DajTekst(Teksty.Uwaga), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Dalej prowadzi do wyboru bazy w nowej instancji: nazwa instancji z nazwą komputera, bez
        /// możliwości zmiany, instancja nie może jeszcze istnieć, a połączenia nie da się sprawdzić
        /// przed instalacją.
        /// </summary>
        public XtraUserControl WykonajDalej(System7 system7, Edytory edytory)
        {
            // A name that already contains a backslash is kept as given; otherwise the computer
            // name is prefixed, so SQL2 on PC1 becomes PC1\SQL2.
            string instancja = InstancjaSewera.IndexOf('\\') >= 0 ? InstancjaSewera : Environment.MachineName + "\\" + InstancjaSewera;
            var wis = WyborRodzajuInstalacjiBazyDanychWTrybieZaawansowanym.NowyWyborInstancjiSerwera(edytory, instancja, HasloSa);
            wis.ZablokujEdycjeSerwera();
            wis.SprawdzajPolaczenieZInstancjaSerwera = false;
            wis.SprawdzajCzyInstancjaNieIstnieje = true;
            return wis;
        }

        public XtraUserControl WykonajWstecz(System7 system7, Edytory edytory)
        {
            return edytory.WyborRodzajuInstalacjiBazyDanychWTrybieZaawansowanym;
        }
    }
}
