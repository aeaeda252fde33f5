/*
 * Lets the user pick one backup file from a list and read that pick through PlikBackupu once the
 * dialog closes. The constructor keeps both arrays, builds the controls and calls PokazPliki.
 * PokazPliki fills the list from doPokazania, or from wszystkie when the check box is ticked, and
 * selects the first entry. OK is enabled only while an entry is selected.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Funkcje = com.qualelix.System7.IntegratorUslug.Funkcje;

namespace com.qualelix.KUpdate.System7Plugin
{
    /// <summary>
    /// Wybór kopii zapasowej do odtworzenia: lista kopii przygotowana dla bazy (najnowsza pierwsza
    /// i zaznaczona); w trybie zaawansowanym można pokazać kopie wszystkich baz.
    /// </summary>
    public class WyborPlikuBackupuForm : XtraForm
    {
        /// <summary>
        /// Both arrays are kept as given and read again by PokazPliki on every toggle of the check
        /// box.
        /// </summary>
        private readonly string[] _Wszystkie;
        private readonly string[] _DoPokazania;
        private readonly ListBoxControl listBoxPliki = new ListBoxControl { Name = "listBoxPliki" };
        private readonly CheckEdit checkEditWszystkie = new CheckEdit { Name = "checkEditWszystkie" };
        private readonly SimpleButton buttonOK = new SimpleButton { Name = "buttonOK", DialogResult = DialogResult.OK };
        private readonly SimpleButton buttonAnuluj = new SimpleButton { Name = "buttonAnuluj", DialogResult = DialogResult.Cancel };

        public WyborPlikuBackupuForm(string[] wszystkie, string[] doPokazania, bool trybZaawansowany)
        {
            _Wszystkie = wszystkie;
            _DoPokazania = doPokazania;
            Text = Funkcje.Tlumacz.DajTekst(Teksty.WyborPlikuBackupu);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(500, 300);

            listBoxPliki.SetBounds(10, 10, 480, 220);
            // Keeps OK in step with the selection whenever the user changes it.
            listBoxPliki.SelectedIndexChanged += (s, e) => buttonOK.Enabled = listBoxPliki.SelectedIndex >= 0;
            checkEditWszystkie.Properties.Caption = Funkcje.Tlumacz.DajTekst(Teksty.PokazWszystkieKopie);
            checkEditWszystkie.SetBounds(10, 236, 300, 20);
            // Hidden outside advanced mode, so the box stays unchecked there and only doPokazania
            // is listed.
            checkEditWszystkie.Visible = trybZaawansowany;
            checkEditWszystkie.CheckedChanged += (s, e) => PokazPliki();
            buttonOK.Text = Funkcje.Tlumacz.DajTekst(Teksty.OK);
            buttonOK.SetBounds(320, 266, 80, 24);
            buttonAnuluj.Text = Funkcje.Tlumacz.DajTekst(Teksty.Anuluj);
            buttonAnuluj.SetBounds(410, 266, 80, 24);
            Controls.AddRange(new Control[] { listBoxPliki, checkEditWszystkie, buttonOK, buttonAnuluj });
            // Enter and Escape press OK and Anuluj, and each button's DialogResult closes a modal
            // dialog with that result.
            AcceptButton = buttonOK;
            CancelButton = buttonAnuluj;
            // Runs last because it uses listBoxPliki, checkEditWszystkie and buttonOK, which must
            // already be set up.
            PokazPliki();
        }

        /// <summary>
        /// Wybrany plik kopii (null, gdy lista jest pusta).
        /// </summary>
        public string PlikBackupu
        {
            get { return (string)listBoxPliki.SelectedItem; }
        }

        private void PokazPliki()
        {
            listBoxPliki.Items.Clear();
            listBoxPliki.Items.AddRange(checkEditWszystkie.Checked ? _Wszystkie : _DoPokazania);
            if (listBoxPliki.Items.Count > 0)
                listBoxPliki.SelectedIndex = 0;
            // With an empty array nothing is selected and SelectedIndex stays -1, so OK is
            // disabled; this is also why PlikBackupu can return null.
            buttonOK.Enabled = listBoxPliki.SelectedIndex >= 0;
        }
    }
}
