/*
 * Shows a labelled, masked box for the sa password and exposes the typed text through HasloSa and
 * the editor through KontrolkaEdycjaHasla; Waliduj accepts in every case.
 */
using System.Windows.Forms;
using com.qualelix.KUpdate.Plugin;
using DevExpress.XtraEditors;
using Funkcje = com.qualelix.System7.IntegratorUslug.Funkcje;

namespace com.qualelix.KUpdate.System7Plugin
{
    /// <summary>
    /// Pole hasła sa, o które WyborInstancjiSerwera pyta, gdy domyślne hasło nie pasuje; połączenie
    /// z nim sprawdza wywołujący.
    /// </summary>
    public class WprowadzenieHaslaSa : XtraUserControl, IEdytor
    {
        private readonly TextEdit textEditHaslo = new TextEdit { Name = "textEditHaslo" };

        public WprowadzenieHaslaSa()
        {
            Size = new System.Drawing.Size(300, 80);
            Controls.Add(new LabelControl { Text = Funkcje.Tlumacz.DajTekst(Teksty.HasloSa), AutoSize = true, Location = new System.Drawing.Point(27, 16) });
            // Asterisks hide the typed characters on screen, but HasloSa still returns the plain
            // text.
            textEditHaslo.Properties.PasswordChar = '*';
            textEditHaslo.SetBounds(30, 32, 239, 20);
            Controls.Add(textEditHaslo);
        }

        /// <summary>
        /// Returns the editor itself, so a caller can reach it directly.
        /// </summary>
        public Control KontrolkaEdycjaHasla
        {
            get { return textEditHaslo; }
        }

        public string HasloSa
        {
            get { return textEditHaslo.Text; }
        }

        public string Nazwa()
        {
            return Funkcje.Tlumacz.DajTekst(Teksty.HasloSa);
        }

        public bool Waliduj()
        {
            return true;
        }
    }
}
