/*
 * Hosts a caller-supplied Edytor control inside a dialog with OK and Cancel buttons, sizing the
 * window so the editor gets its own size and minimum size. The extra constructors chain to the
 * two-argument one and then change the OK caption or hide buttons. Pressing OK commits the
 * editor's input while closing, then runs persistent-object validation and the editor's extra
 * validation, and blocks the close with a warning if either fails. When the form is first shown,
 * focus goes to the editor's chosen control.
 */
using System;
using com.qualelix.System7.IntegratorUslug.Funkcje;
using System.Windows.Forms;
using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.IntegratorUslug.EdycjaObiektu
{
    public partial class EdytorForm : DevExpress.XtraEditors.XtraForm
    {
        public Edytor Edytor;

        public EdytorForm(Edytor _edytor,string _tytulOkna)
        {
            InitializeComponent();
            this.Edytor = _edytor;
            // Placing the editor in the panel comes before the size arithmetic, which reads the
            // panel's designer size.
            Edytor.Parent = panelEdytor;

            // The space outside the panel is taken from the outer Height and Width. For example, a
            // form 355 pixels high with a 274-pixel panel adds 81 to the editor's height.
            int wysokoscNaniesionychZmian = this.Height-panelEdytor.Size.Height; 
            int szerokoscNaniesionychZmian = this.Width - panelEdytor.Size.Width;

            this.MinimumSize = new System.Drawing.Size(Edytor.MinimumSize.Width + szerokoscNaniesionychZmian,
                                                    Edytor.MinimumSize.Height + wysokoscNaniesionychZmian);

            this.ClientSize = new System.Drawing.Size(Edytor.Size.Width + szerokoscNaniesionychZmian,
                                                    Edytor.Size.Height + wysokoscNaniesionychZmian);
            // Docking happens only after the editor's Size has been read, because Fill would
            // stretch it to the panel's size.
            this.Edytor.Dock = DockStyle.Fill;            

            this.Text = _tytulOkna;
            // Translated captions replace the designer's fixed button texts.
            this.btnAnuluj.Text = Tlumacz.DajTekst(Teksty.Anuluj);
            this.btnOK.Text = Tlumacz.DajTekst(Teksty.OK);
        }
        public EdytorForm(Edytor _edytor, string _tytulOkna,string tekstPrzyciskuOK)
            : this(_edytor,_tytulOkna)
        {
            // A null or empty caption keeps the translated OK text.
            if(!string.IsNullOrEmpty(tekstPrzyciskuOK))
            {
                this.btnOK.Text = tekstPrzyciskuOK;
                this.btnOK.Font = this.btnAnuluj.Font;
            }
        }
        public EdytorForm(Edytor _edytor, string _tytulOkna, bool ukryjAnuluj)
            : this(_edytor, _tytulOkna)
        {
            if (ukryjAnuluj)
            {
                // OK moves into Cancel's slot so the remaining button stays at the right edge.
                btnOK.Left = btnAnuluj.Left;
                btnAnuluj.Hide();
            }
        }

        public EdytorForm(Edytor _edytor, string _tytulOkna, bool ukryjAnuluj,bool ukryjOK)
            : this(_edytor, _tytulOkna)
        {
            if (ukryjAnuluj)
            {
                btnOK.Left = btnAnuluj.Left;
                btnAnuluj.Hide();
            }
            if (ukryjOK)
            {
                btnOK.Hide();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // DialogResult is set before Close so FormClosing sees OK and runs validation.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnAnuluj_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void EdytorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes with any result other than OK are never blocked.
            e.Cancel = false;
            if (this.DialogResult == DialogResult.OK)
            {
                // Zatwierdz runs first so the validators see the values just entered.
                this.Edytor.Zatwierdz();
                
                if (Edytor.Obiekt is ObiektTrwaly)
                {
                    if(!(Edytor.Obiekt as ObiektTrwaly).Waliduj())
                    {
                        MessageBox.Show(Tlumacz.DajTekst(Teksty.NieWprowadzonoWymaganychInformacji), Tlumacz.DajTekst(Teksty.Uwaga), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // Extra validation still runs after this, so a second warning can follow.
                        e.Cancel = true;
                    }
                }

                string Komunikat;
                if (!this.Edytor.DodatkowaWalidacja(out Komunikat))
                {
                    // An empty message blocks the close without a dialog.
                    if(!string.IsNullOrEmpty(Komunikat))
                    {
                        MessageBox.Show(Komunikat, Tlumacz.DajTekst(Teksty.Uwaga), MessageBoxButtons.OK, MessageBoxIcon.Warning);                        
                    }
                    
                    e.Cancel = true;
                }
            }
        }

        private void EdytorForm_Shown(object sender, EventArgs e)
        {
            if (this.Edytor.kontrolkaFocusowana != null)
            {
                this.Edytor.kontrolkaFocusowana.Focus();
            }
        }

        protected override void Dispose(bool disposing)
        {            
            if (disposing)
            {                
                if(components != null)
                    components.Dispose();

                // Both handlers are detached when disposing, along with the designer components.
                this.Shown -= new EventHandler(EdytorForm_Shown);
                this.FormClosing -= new FormClosingEventHandler(EdytorForm_FormClosing);                
            }
            base.Dispose(disposing);
        }
    }
}
