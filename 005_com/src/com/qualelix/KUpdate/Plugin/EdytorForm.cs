using System.Drawing;
using System.Windows.Forms;
using com.qualelix.System7.IntegratorUslug.Funkcje;

namespace com.qualelix.KUpdate.Plugin
{
    /// <summary>
    /// Okno z edytorem (kontrolka implementująca IEdytor) i przyciskami OK / Anuluj. OK zamyka okno
    /// tylko wtedy, gdy edytor przejdzie walidację.
    /// </summary>
    public class EdytorForm : DevExpress.XtraEditors.XtraForm
    {
        private readonly Control _Edytor;
        private readonly DevExpress.XtraEditors.SimpleButton buttonOK = new DevExpress.XtraEditors.SimpleButton();
        private readonly DevExpress.XtraEditors.SimpleButton buttonAnuluj = new DevExpress.XtraEditors.SimpleButton();

        public EdytorForm(Control edytor)
        {
            _Edytor = edytor;
            Text = ((IEdytor)edytor).Nazwa();
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;

            edytor.Location = new Point(0, 0);
            ClientSize = new Size(edytor.Width, edytor.Height + 40);
            var panelPrzyciskow = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft };
            buttonAnuluj.Text = Tlumacz.DajTekst(Teksty.Anuluj);
            buttonAnuluj.DialogResult = DialogResult.Cancel;
            buttonOK.Text = Tlumacz.DajTekst(Teksty.OK);
            panelPrzyciskow.Controls.AddRange(new Control[] { buttonAnuluj, buttonOK });
            buttonOK.Click += (s, e) =>
            {
                if (((IEdytor)_Edytor).Waliduj())
                {
                    DialogResult = DialogResult.OK;
                }
            };
            // The editor is added first, so a docked (Fill) editor takes what the buttons leave.
            Controls.AddRange(new Control[] { edytor, panelPrzyciskow });
            CancelButton = buttonAnuluj;
        }

        public Control Edytor
        {
            get { return _Edytor; }
        }

        /// <summary>
        /// Enter działa jak przycisk OK.
        /// </summary>
        public void UstawAkceptacjePrzezEnter()
        {
            AcceptButton = buttonOK;
        }
    }
}
