/*
 * Fills a list box with the given language codes and preselects the current one. Jezyk returns
 * whichever code the user has selected, and Waliduj accepts only while some code is selected, so a
 * host such as EdytorForm keeps its OK button from closing until a choice is made.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using com.qualelix.System7.IntegratorUslug.Funkcje;

namespace Instalator.Edytory
{
    /// <summary>
    /// Wybór języka aplikacji spośród kodów, dla których są pliki tłumaczeń.
    /// </summary>
    public class WyborJezykaAplikacji : DevExpress.XtraEditors.XtraUserControl, com.qualelix.KUpdate.Plugin.IEdytor
    {
        private readonly DevExpress.XtraEditors.ListBoxControl listBoxJezyki = new DevExpress.XtraEditors.ListBoxControl();

        public WyborJezykaAplikacji(List<string> kody, string kodBiezacy)
        {
            Size = new System.Drawing.Size(240, 160);
            listBoxJezyki.Dock = DockStyle.Fill;
            listBoxJezyki.Items.AddRange(kody.ToArray());
            listBoxJezyki.SelectedItem = kodBiezacy;
            Controls.Add(listBoxJezyki);
        }

        public string Jezyk
        {
            // Null while nothing is selected, which is the one case Waliduj rejects.
            get { return (string)listBoxJezyki.SelectedItem; }
        }

        public string Nazwa()
        {
            return Tlumacz.DajTekst(Teksty.Okno_Jezyk);
        }

        public bool Waliduj()
        {
            return Jezyk != null;
        }
    }
}
