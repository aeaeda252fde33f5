/*
 * Shows the revision log of a licence's product as a four-column table. The caller supplies
 * dajZmiany, which is called once in the constructor with the licence and a count, and each
 * returned entry becomes one row of revision, local time, author and message. A failure while
 * fetching or reading entries shows a warning, and any rows added before it stay in the table.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using com.qualelix.System7.IntegratorUslug.Funkcje;
using SharpSvn;

namespace Instalator
{
    /// <summary>
    /// Zmiany w repozytorium produktu licencji: rewizja, data, autor i opis. Pokazuje ostatnie
    /// zmiany albo, gdy pelnaHistoria, wszystkie.
    /// </summary>
    public class InformacjeOZmianachForm : DevExpress.XtraEditors.XtraForm
    {
        private const int LiczbaOstatnichZmian = 20;
        private readonly ListView listViewZmiany = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };

        public InformacjeOZmianachForm(Licencja licencja, Func<Licencja, int, Collection<SvnLogEventArgs>> dajZmiany, bool pelnaHistoria)
        {
            Text = licencja.Nazwa;
            ClientSize = new System.Drawing.Size(600, 300);
            StartPosition = FormStartPosition.CenterParent;
            listViewZmiany.Columns.Add(Tlumacz.DajTekst(Teksty.Wersja), 70);
            listViewZmiany.Columns.Add(Tlumacz.DajTekst(Teksty.Okno_Data), 120);
            listViewZmiany.Columns.Add(Tlumacz.DajTekst(Teksty.Okno_Autor), 100);
            listViewZmiany.Columns.Add(Tlumacz.DajTekst(Teksty.Okno_Opis), 300);
            Controls.Add(listViewZmiany);
            try
            {
                // The count passed is 0 when pelnaHistoria is set and 20 otherwise; how 0 is read
                // is left to dajZmiany.
                foreach (var zmiana in dajZmiany(licencja, pelnaHistoria ? 0 : LiczbaOstatnichZmian))
                {
                    // The server time is converted to local time and printed with the "g" pattern,
                    // which is the culture's short date followed by its short time.
                    listViewZmiany.Items.Add(new ListViewItem(new[] { zmiana.Revision.ToString(), zmiana.Time.ToLocalTime().ToString("g"), zmiana.Author, zmiana.LogMessage }));
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, Tlumacz.DajTekst(Teksty.Blad), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
