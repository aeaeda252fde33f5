/*
 * Shows the result of the database installation in one label whose text is set through
 * UstawKomunikat; Dalej keeps the step in place and Wstecz returns null.
 */
using System.Windows.Forms;
using com.qualelix.KUpdate.Plugin;
using DevExpress.XtraEditors;
using Funkcje = com.qualelix.System7.IntegratorUslug.Funkcje;

namespace com.qualelix.KUpdate.System7Plugin
{
    /// <summary>
    /// Ostatni krok instalatora bazy danych: wynik tworzenia albo aktualizacji bazy, z opisem błędu.
    /// </summary>
    public class ZakonczenieInstalacji : XtraUserControl, IEdytor, IStanInstalatoraBazyDanychS7
    {
        private readonly LabelControl labelKomunikat = new LabelControl { Name = "labelKomunikat", Location = new System.Drawing.Point(27, 26) };

        public ZakonczenieInstalacji()
        {
            Dock = DockStyle.Fill;
            labelKomunikat.Size = new System.Drawing.Size(540, 340);
            Controls.Add(labelKomunikat);
        }

        /// <summary>
        /// A creation failure wins when both flags are set, the error text gets opis after a blank
        /// line, and opis is ignored on success; for example, (false, true, "timeout") gives the
        /// translated BladAktualizacjiBazy, two line breaks, then "timeout".
        /// </summary>
        public void UstawKomunikat(bool bladTworzenia, bool bladAktualizacji, string opis)
        {
            if (bladTworzenia)
                labelKomunikat.Text = Funkcje.Tlumacz.DajTekst(Teksty.BladTworzeniaBazy) + "\n\n" + opis;
            else if (bladAktualizacji)
                labelKomunikat.Text = Funkcje.Tlumacz.DajTekst(Teksty.BladAktualizacjiBazy) + "\n\n" + opis;
            else
                labelKomunikat.Text = Funkcje.Tlumacz.DajTekst(Teksty.InstalacjaZakonczona);
        }

        public string Nazwa()
        {
            return Funkcje.Tlumacz.DajTekst(Teksty.ZakonczenieInstalacji);
        }

        public bool Waliduj()
        {
            return true;
        }

        /// <summary>
        /// Zakończ zamyka okno (przycisk ma ustawiony DialogResult), więc krok zostaje ten sam.
        /// </summary>
        public XtraUserControl WykonajDalej(System7 system7, Edytory edytory)
        {
            return this;
        }

        public XtraUserControl WykonajWstecz(System7 system7, Edytory edytory)
        {
            // Returns null for Wstecz, the same value the first installer step returns.
            return null;
        }
    }
}
