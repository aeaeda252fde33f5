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
            buttonAnuluj.Text = Tlumacz.DajTekst(Teksty.Anuluj);
            buttonAnuluj.DialogResult = DialogResult.Cancel;
            buttonAnuluj.SetBounds(ClientSize.Width - 90, edytor.Height + 8, 80, 24);
            buttonOK.Text = Tlumacz.DajTekst(Teksty.OK);
            buttonOK.SetBounds(ClientSize.Width - 180, edytor.Height + 8, 80, 24);
            buttonOK.Click += (s, e) =>
            {
                if (((IEdytor)_Edytor).Waliduj())
                {
                    DialogResult = DialogResult.OK;
                }
            };
            Controls.AddRange(new Control[] { edytor, buttonOK, buttonAnuluj });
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
