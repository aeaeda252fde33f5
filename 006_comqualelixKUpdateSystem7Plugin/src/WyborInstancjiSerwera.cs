/*
 * A wizard page that collects a SQL Server instance name and a database name and acts on them.
 * Waliduj checks that the instance accepts an sa connection, trying a fixed password first and
 * then asking for one, and can reject an instance or database that already exists. WykonajDalej
 * then runs the install mode chosen on an earlier page: create a database, install an instance and
 * create a database, upgrade a database after an optional backup, or attach an existing one. It
 * reports results through flags on the parent form. It returns this to keep the page or the
 * completion page to move on, and it uses HasloSa, which Waliduj may overwrite.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using com.qualelix.KUpdate.Plugin;
using com.qualelix.System7.Narzedzia;
using DevExpress.XtraEditors;
using Funkcje = com.qualelix.System7.IntegratorUslug.Funkcje;

namespace com.qualelix.KUpdate.System7Plugin
{
    /// <summary>
    /// Serves as one step of the installer wizard, exposing a title, validation and forward/back
    /// navigation through IEdytor.
    /// </summary>
    public class WyborInstancjiSerwera : DevExpress.XtraEditors.XtraUserControl, IEdytor, IStanInstalatoraBazyDanychS7
    {
        #region Zmienne
        /// <summary>
        /// When true, Waliduj refuses an instance name that is already in the local instance list;
        /// false until a caller sets it.
        /// </summary>
        private bool _SprawdzajCzyInstancjaNieIstnieje;
        /// <summary>
        /// When true, Waliduj refuses a database name already present in the instance; false until
        /// a caller sets it.
        /// </summary>
        private bool _SprawdzajCzyBazaDanychNieIstnieje;
        /// <summary>
        /// Page title returned by Nazwa; set in the constructor and replaced by
        /// UstawWTrybiePodlaczeniaDoSerwera.
        /// </summary>
        string _Nazwa;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelInstancja;
        private DevExpress.XtraEditors.TextEdit textEditBazaDanych;
        private System.Windows.Forms.Label labelNazwaBazyDanych;
        private DevExpress.XtraEditors.TextEdit textEditInstancjaSerwera;
        private DevExpress.XtraEditors.CheckEdit checkEditKonfigurujSerwer;
        #endregion

        #region Właściwości
        /// <summary>
        /// Reads and writes the text box directly, so the value is whatever the operator typed at
        /// the moment of the call.
        /// </summary>
        public string InstancjaSewera
        {
            get { return textEditInstancjaSerwera.Text; }
            set { textEditInstancjaSerwera.Text = value; }
        }

        /// <summary>
        /// Starts as the constructor argument and is replaced by Waliduj with whichever password
        /// actually opened a connection.
        /// </summary>
        public string HasloSa { get; set; }

        /// <summary>
        /// Read-only view of the database text box; the designer default is overwritten by the
        /// constructor's argument.
        /// </summary>
        public string BazaDanych
        {
            get { return textEditBazaDanych.Text; }
        }

        /// <summary>
        /// Defaults to true, unlike the two existence checks, and is also rewritten whenever the
        /// configure-server checkbox changes.
        /// </summary>
        bool _SprawdzajPolaczenieZInstancjaSerwera = true;
        public bool SprawdzajPolaczenieZInstancjaSerwera
        {
            get { return _SprawdzajPolaczenieZInstancjaSerwera; }
            set { _SprawdzajPolaczenieZInstancjaSerwera = value; }
        }

        public bool SprawdzajCzyInstancjaNieIstnieje
        {
            get { return _SprawdzajCzyInstancjaNieIstnieje; }
            set { _SprawdzajCzyInstancjaNieIstnieje = value; }
        }

        public bool SprawdzajCzyBazaDanychNieIstnieje
        {
            get { return _SprawdzajCzyBazaDanychNieIstnieje; }
            set { _SprawdzajCzyBazaDanychNieIstnieje = value; }
        }

        /// <summary>
        /// Write-only switch for the checkbox, which the designer creates hidden.
        /// </summary>
        public bool WidocznoscOpcjiKonfigurujSerwer
        {
            set { checkEditKonfigurujSerwer.Visible = value; }
        }
        
        #endregion

        #region Konstruktory

        /// <summary>
        /// Fills both fields and the sa password from the arguments, then replaces the designer
        /// captions with translated texts.
        /// </summary>
        public WyborInstancjiSerwera(string serwer, string baza, string hasloSa)
        {
            InitializeComponent();

            Dock = DockStyle.Fill;
            textEditInstancjaSerwera.Text = serwer;
            textEditBazaDanych.Text = baza;
            HasloSa = hasloSa;

            labelInstancja.Text = Funkcje.Tlumacz.DajTekst(Teksty.InstancjaSerwera);
            labelNazwaBazyDanych.Text = Funkcje.Tlumacz.DajTekst(Teksty.BazaDanych);
            checkEditKonfigurujSerwer.Text = Funkcje.Tlumacz.DajTekst(Teksty.SkonfigurujSerwer);
            _Nazwa = Funkcje.Tlumacz.DajTekst(Teksty.ParametryPolaczeniaDoBazyDanych);
        }

        #endregion

        #region Funkcje publiczne

        /// <summary>
        /// Hides the database field and retitles the page, but BazaDanych still returns the hidden
        /// box's text to Waliduj and WykonajDalej.
        /// </summary>
        public void UstawWTrybiePodlaczeniaDoSerwera()
        {
            labelNazwaBazyDanych.Visible = false;
            textEditBazaDanych.Visible = false;

            _Nazwa = Funkcje.Tlumacz.DajTekst(Teksty.ParametryPolaczeniaDoSerwera);
        }

        public void ZablokujEdycjeSerweraIBazy()
        {
            textEditInstancjaSerwera.Enabled = false;
            textEditBazaDanych.Enabled = false;
        }

        public void ZablokujEdycjeSerwera()
        {
            textEditInstancjaSerwera.Enabled = false;
        }

        #endregion

        #region IEdytor Members

        /// <summary>
        /// Returns the title chosen by the constructor or by UstawWTrybiePodlaczeniaDoSerwera.
        /// </summary>
        public string Nazwa()
        {
            return _Nazwa;
        }

        /// <summary>
        /// Returns false to keep the operator on the page. The sa connection test runs first
        /// because its password is reused by both existence checks. A cancelled or failed password
        /// dialog ends validation before those checks.
        /// </summary>
        public bool Waliduj()
        {
            string bladPolaczenia;
            if (_SprawdzajPolaczenieZInstancjaSerwera)
            {
                //Najpierw próba połączenia jako sa z domyślnym hasłem, aby nie pytać operatora o hasło, gdy nie jest to potrzebne
                string hasloSA = "<DOMYSLNE_HASLO_SA>";
                // A success here sets HasloSa without showing any dialog.
                bool otwartoPolaczenie = PolaczenieZInstancjaMozliwe(textEditInstancjaSerwera.Text, hasloSA,out bladPolaczenia);

                if (otwartoPolaczenie)
                {
                    HasloSa = hasloSA;
                }
                else
                {
                    var definicjaHaslaSA = new WprowadzenieHaslaSa();

                    var edytorForm = new KUpdate.Plugin.EdytorForm(definicjaHaslaSA);
                    edytorForm.UstawAkceptacjePrzezEnter();
                    // Puts keyboard focus straight into the password box so the operator can type
                    // and confirm with Enter.
                    edytorForm.ActiveControl = ((WprowadzenieHaslaSa) edytorForm.Edytor).KontrolkaEdycjaHasla;

                    if (edytorForm.ShowDialog() == DialogResult.OK)
                    {
                        // The typed password is tested once; it is kept only if the connection
                        // opens.
                        if (PolaczenieZInstancjaMozliwe(textEditInstancjaSerwera.Text, definicjaHaslaSA.HasloSa,out bladPolaczenia))
                        {
                            HasloSa = definicjaHaslaSA.HasloSa;
                        }
                        else
                        {
                            // The exception message from the failed attempt is appended in
                            // brackets on a new line under the translated warning.
                            MessageBox.Show(Funkcje.Tlumacz.DajTekst(Teksty.NieMoznaPolaczycSieZWybranaInstancja) + string.Format("\n({0})", bladPolaczenia),
                                            Funkcje.Tlumacz.DajTekst(Teksty.Uwaga), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            // When both checks are on, the lookup runs twice with the same arguments; the second
            // call overwrites these results.
            bool serwerIstnieje = false;
            bool polaczenieZSerwerem = false;
            bool bazaIstnieje = false;
            if (_SprawdzajCzyInstancjaNieIstnieje)
            {
                // serwerIstnieje is true only when the name matches an entry in the local instance
                // list, regardless of whether a connection opens.
                DajInformacjeOInstancjiSerweraIBazie(InstancjaSewera, HasloSa, BazaDanych, out serwerIstnieje, out polaczenieZSerwerem,out bazaIstnieje);
                if (serwerIstnieje)
                {
                    MessageBox.Show(Funkcje.Tlumacz.DajTekst(Teksty.InstancjaSerweraJuzIstnieje), Funkcje.Tlumacz.DajTekst(Teksty.Uwaga),
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            if (_SprawdzajCzyBazaDanychNieIstnieje)
            {
                // bazaIstnieje stays false if the instance is not local or the connection fails,
                // so the check passes in those cases.
                DajInformacjeOInstancjiSerweraIBazie(InstancjaSewera, HasloSa, BazaDanych, out serwerIstnieje, out polaczenieZSerwerem , out bazaIstnieje);
                if (bazaIstnieje)
                {
                    MessageBox.Show(Funkcje.Tlumacz.DajTekst(Teksty.InstancjaSerweraZawieraJuzBaze), Funkcje.Tlumacz.DajTekst(Teksty.Uwaga),
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Turns any exception from opening the connection into false and hands its message back;
        /// opisBledu stays null on success.
        /// </summary>
        public static bool PolaczenieZInstancjaMozliwe(string instancja, string hasloSa,out string opisBledu)
        {
            opisBledu = null;
            try
            {
                SQLSerwer.DajPodlaczonySerwer(instancja, hasloSa);
                return true;
            }
            catch (Exception e)
            {
                opisBledu = e.Message;
                return false;
            }
        }

        /// <summary>
        /// Fills the three flags in order, each depending on the previous one. The instance must be
        /// in the local list, then a connection must open, then the database must be listed. All
        /// start false, so a failure at any stage leaves the later flags false.
        /// </summary>
        public static void DajInformacjeOInstancjiSerweraIBazie(string instancja, string hasloSa, string baza, out bool istniejeInstancja, out bool istniejePolaczenieZInstancja,out bool istniejeBazaWInstancji)
        {
            istniejeInstancja = false;
            istniejePolaczenieZInstancja = false;
            istniejeBazaWInstancji = false;
            List<string> listaInstancji = SQLSerwer.DajListeLokalnychInstancjiSerwera();

            foreach (string instancjaTmp in listaInstancji)
            {
                // Names are compared upper-cased, so "sql2019" matches "SQL2019".
                if (instancjaTmp.ToUpper() == instancja.ToUpper())
                {
                    istniejeInstancja = true;
                    break;
                }
            }

            if (istniejeInstancja)
            {
                try
                {
                    // A connection error is swallowed here, leaving istniejePolaczenieZInstancja
                    // and istniejeBazaWInstancji false.
                    var serverSql = SQLSerwer.DajPodlaczonySerwer(instancja, hasloSa);
                    istniejePolaczenieZInstancja = true;
                    if (serverSql.Databases.Contains(baza))
                    {
                        istniejeBazaWInstancji = true;
                    }
                }
                catch (Exception)
                {

                }
                
            }
        }


        /// <summary>
        /// Unlike DajInformacjeOInstancjiSerweraIBazie, this does not check the local list and lets
        /// connection exceptions propagate to the caller.
        /// </summary>
        public static bool SprawdzCzyIstniejeBazaWInstancjiSerwera(string instancja, string hasloSa, string baza)
        {
            var serverSql = SQLSerwer.DajPodlaczonySerwer(instancja, hasloSa);
            if (serverSql.Databases.Contains(baza))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Each path ends in a choice of the next page. Returning this keeps the operator here
        /// after a warning or error. Returning ZakonczenieInstalacji moves on, with the outcome
        /// stored in parentForm.BladTworzeniaBazy, BladAktualizacjiBazy and OpisBledu.
        /// </summary>
        public DevExpress.XtraEditors.XtraUserControl WykonajDalej(System7 _System7, Edytory _Edytory)
        {
            DevExpress.XtraEditors.XtraUserControl Kontrolka = null;
            try
            {
                //weryfikujemy czy baza danych nie jest talo juz podlaczona do innego produktu
                long idProduktuOdpytane;
                // Stops before any change when the database is already registered to a product
                // other than the licensed one.
                bool idProduktuZnaleziony = _System7.SprawdzCzyBazaJestPodlaczonaDoInnegoProduktu(InstancjaSewera, BazaDanych, _System7.LicencjaInfo.IdProduktu, out idProduktuOdpytane);

                if (idProduktuZnaleziony)
                {
                    //mamy idProduktu odpytywany i idProduktu znaleziony   w bazie danych , 
                    MessageBox.Show((Funkcje.Tlumacz.DajTekst(Teksty.NieMoznaPodlaczycBazyDanychDoWybranegoProduktu)).Replace("{idProduct1}", _System7.LicencjaInfo.IdProduktu.ToString()).Replace("{idProduct2}", idProduktuOdpytane.ToString()), Funkcje.Tlumacz.DajTekst(Teksty.Uwaga), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Kontrolka = this;
                    // This early return also skips the assignment of _System7._Serwer and _Baza at
                    // the end.
                    return Kontrolka;
                }

                // The instance name is saved to the configuration before the mode-specific work,
                // so it is kept even if that work fails.
                var konfiguracja = Konfiguracja.Wczytaj();
                konfiguracja.InstancjaSerwera = InstancjaSewera;
                Konfiguracja.Zapisz(konfiguracja);

                // The cast requires this control to sit directly inside an
                // InstalatorBazyDanychS7Form; any other parent throws and lands in the catch
                // below.
                var parentForm = (InstalatorBazyDanychS7Form) Parent;
                string opisBledu = string.Empty;

                switch (_Edytory.WyborRodzajuInstalacjiBazyDanychWTrybieZaawansowanym.RodzajInstalacjiZaawansowanej)
                {
                    case RodzajInstalacjiZaawansowanej.NowaBazaWIstniejacejInstancji:
                        // An exception here, for example from a failed connection, is handled by
                        // the outer catch, which keeps the page.
                        var istniejeNowaBaza = SprawdzCzyIstniejeBazaWInstancjiSerwera(InstancjaSewera, HasloSa, BazaDanych);
                        if (istniejeNowaBaza)
                        {
                            var message = Funkcje.Tlumacz.DajTekst(Teksty.WInstancjiSerweraIstniejeJuzBazaWprowadzInna).Replace("{server}", InstancjaSewera).Replace("{database}", BazaDanych);
                            MessageBox.Show(message, Funkcje.Tlumacz.DajTekst(Teksty.Uwaga), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Kontrolka = this;
                        }
                        else
                        {
                            // The completion page is chosen before creation; a failure is reported
                            // only through BladTworzeniaBazy and OpisBledu.
                            Kontrolka = _Edytory.ZakonczenieInstalacji;
                            parentForm.BladTworzeniaBazy = !_System7.TworzBazeDanych(_System7._KatalogProduktu, InstancjaSewera, BazaDanych, HasloSa, _System7._ZalogowanyUzytkownik,_System7._HasloZalogowanegoUzytkownika, ref opisBledu);
                            parentForm.OpisBledu = opisBledu;
                        }
                        break;
                    case RodzajInstalacjiZaawansowanej.NowaBazaWNowejInstancji:
                        Kontrolka = _Edytory.ZakonczenieInstalacji;
                        parentForm.BladTworzeniaBazy = false;
                        // The instance is installed with the name and password from the
                        // DefinicjaHaslaSA page, while the database is then created with this
                        // page's InstancjaSewera and HasloSa.
                        if (_System7.InstalujSQLSerwer(_Edytory.DefinicjaHaslaSA.InstancjaSewera, _Edytory.DefinicjaHaslaSA.HasloSa))
                        {
                            parentForm.BladTworzeniaBazy = !_System7.TworzBazeDanych(_System7._KatalogProduktu, InstancjaSewera, BazaDanych, HasloSa, _System7._ZalogowanyUzytkownik,_System7._HasloZalogowanegoUzytkownika, ref opisBledu);
                            parentForm.OpisBledu = opisBledu;
                        }
                        else
                        {
                            // A failed instance install skips database creation, so OpisBledu is
                            // not set on this path.
                            parentForm.BladTworzeniaBazy = true;
                        }

                        break;
                    case RodzajInstalacjiZaawansowanej.AktualizacjaIstniejacejBazy:
                        {
                            long wersjaBaza;
                            long wersjaApp;
                            // Versions are read with the sa login and the validated password.
                            System7.DajWersjeBazy(_System7._KatalogProduktu, InstancjaSewera, BazaDanych, "sa", HasloSa, out wersjaBaza, out wersjaApp);
                            // For example, a database at 120 and an application at 118 stop the
                            // upgrade; equal or lower database versions continue.
                            if (wersjaBaza > wersjaApp)
                            {
                                var msg = Funkcje.Tlumacz.DajTekst(Teksty.WersjaBazyWyzszaNizWAplikacji).Replace("{dbVersion}", wersjaBaza.ToString()).Replace("{appVersion}", wersjaApp.ToString());
                                MessageBox.Show(msg, Funkcje.Tlumacz.DajTekst(Teksty.Uwaga), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                Kontrolka = this;
                            }
                            else
                            {
                                Kontrolka = _Edytory.ZakonczenieInstalacji;

                                // With AutomatycznyBackup set, the question is never shown,
                                // because || stops at the first true operand.
                                if (konfiguracja.AutomatycznyBackup || MessageBox.Show(Funkcje.Tlumacz.DajTekst(Teksty.CzyWykonacBackup), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    try
                                    {
                                        System7.WykonajBackupBazyDanych(InstancjaSewera, BazaDanych, _System7._KatalogProduktu, HasloSa, false);
                                    }
                                    catch (Exception ex)
                                    {
                                        MessageBox.Show(Funkcje.Tlumacz.DajTekst(Teksty.NieMoznaWykonacBackupu).Replace("{msg1}", ex.Message).Replace("{msg2}", ex.StackTrace),
                                                        Funkcje.Tlumacz.DajTekst(Teksty.Uwaga), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        Kontrolka = this;
                                        // Leaves the switch and skips the upgrade, so a failed
                                        // backup keeps the operator on this page.
                                        break;
                                    }
                                }

                                // Runs after a successful backup or when the backup was declined.
                                parentForm.BladAktualizacjiBazy = !_System7.AktualizujBazeDanych(_System7._KatalogProduktu, InstancjaSewera, BazaDanych, HasloSa, _System7._ZalogowanyUzytkownik,_System7._HasloZalogowanegoUzytkownika, _System7.LicencjaInfo, ref opisBledu);
                                parentForm.OpisBledu = opisBledu;
                            }
                        }
                        break;
                    case RodzajInstalacjiZaawansowanej.IstniejacaBaza:
                        {
                            // The checkbox is only visible when a caller sets
                            // WidocznoscOpcjiKonfigurujSerwer.
                            if (checkEditKonfigurujSerwer.Checked)
                            {
                                var par = new com.qualelix.tools.MSSqlHelper.Definicje.ParametryPolaczenia(InstancjaSewera, "sa", HasloSa);
                                if (!S7DBBHelper.S7DBBFasada.SkonfigurujSerwer(par))
                                {
                                    MessageBox.Show(Funkcje.Tlumacz.DajTekst(Teksty.S7_NieMoznaSkonfigurowacSerweraSQL).Replace("{server}", InstancjaSewera), Funkcje.Tlumacz.DajTekst(Teksty.Uwaga), MessageBoxButtons.OK);
                                    Kontrolka = this;
                                    // Skips the version check and keeps the page when the server
                                    // could not be configured.
                                    break;
                                }
                                // Runs only after the server configuration succeeded.
                                System7.PrzypiszLoginSystem7AppDoUzytkownikaBazy(par, BazaDanych);
                            }
                            long wersjaBaza;
                            long wersjaApp;
                            // This overload takes no sa credentials, unlike the one used for the
                            // upgrade.
                            System7.DajWersjeBazy(_System7._KatalogProduktu, InstancjaSewera, BazaDanych, out wersjaBaza, out wersjaApp);
                            if (wersjaBaza > wersjaApp)
                            {
                                var msg = Funkcje.Tlumacz.DajTekst(Teksty.WersjaBazyWyzszaNizWAplikacji).Replace("{dbVersion}", wersjaBaza.ToString()).Replace("{appVersion}", wersjaApp.ToString());
                                MessageBox.Show(msg, Funkcje.Tlumacz.DajTekst(Teksty.Uwaga), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                Kontrolka = this;
                            }
                            else
                            {
                                // A database older than the application only produces a warning;
                                // the wizard still moves on.
                                if (wersjaBaza < wersjaApp)
                                {
                                    var msg = Funkcje.Tlumacz.DajTekst(Teksty.WersjaBazyNizszaNizWAplikacji).Replace("{dbVersion}", wersjaBaza.ToString()).Replace("{appVersion}", wersjaApp.ToString());
                                    MessageBox.Show(msg, Funkcje.Tlumacz.DajTekst(Teksty.Uwaga), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                                Kontrolka = _Edytory.ZakonczenieInstalacji;
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the steps above is shown in full, including its stack, and
                // keeps the operator on this page.
                MessageBox.Show(ex.ToString(), Funkcje.Tlumacz.DajTekst(Teksty.Uwaga), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Kontrolka = this;
            }

            // Reached after every switch branch and after the catch, so the values are stored even
            // when the page is kept.
            _System7._Serwer = InstancjaSewera;
            _System7._Baza = BazaDanych;
            return Kontrolka;
        }

        /// <summary>
        /// Goes back to the sa password page only in the new-instance mode, because that page comes
        /// before this one in that mode. Every other mode returns to the install-type choice.
        /// </summary>
        public DevExpress.XtraEditors.XtraUserControl WykonajWstecz(System7 system7, Edytory edytory)
        {
            // If the box was checked, unchecking it fires the handler below, which also turns the
            // sa connection test off.
            checkEditKonfigurujSerwer.Checked = false;
            if (edytory.WyborRodzajuInstalacjiBazyDanychWTrybieZaawansowanym.RodzajInstalacjiZaawansowanej == RodzajInstalacjiZaawansowanej.NowaBazaWNowejInstancji)
            {
                return edytory.DefinicjaHaslaSA;
            }
            else
            {
                return edytory.WyborRodzajuInstalacjiBazyDanychWTrybieZaawansowanym;
            }

        }

        #endregion

        /// <summary>
        /// Ties the sa connection test in Waliduj to the checkbox, so an unchecked box skips the
        /// test and the password dialog.
        /// </summary>
        private void checkEditKonfigurujSerwer_CheckedChanged(object sender, EventArgs e)
        {
            SprawdzajPolaczenieZInstancjaSerwera = checkEditKonfigurujSerwer.Checked;
        }

        #region Kod projektanta

        /// <summary>
        /// Disposes designer components only on an explicit dispose, then lets the base control
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed layout. The database box defaults to "System7", the checkbox starts
        /// hidden, and captions are replaced in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelInstancja = new System.Windows.Forms.Label();
            this.textEditBazaDanych = new DevExpress.XtraEditors.TextEdit();
            this.labelNazwaBazyDanych = new System.Windows.Forms.Label();
            this.textEditInstancjaSerwera = new DevExpress.XtraEditors.TextEdit();
            this.checkEditKonfigurujSerwer = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditBazaDanych.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditInstancjaSerwera.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditKonfigurujSerwer.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelInstancja
            // 
            this.labelInstancja.AutoSize = true;
            this.labelInstancja.Location = new System.Drawing.Point(27, 26);
            this.labelInstancja.Name = "labelInstancja";
            this.labelInstancja.Size = new System.Drawing.Size(52, 13);
            this.labelInstancja.TabIndex = 14;
            this.labelInstancja.Text = "Instancja";
            // 
            // textEditBazaDanych
            // 
            this.textEditBazaDanych.EditValue = "System7";
            this.textEditBazaDanych.Location = new System.Drawing.Point(30, 100);
            this.textEditBazaDanych.Margin = new System.Windows.Forms.Padding(2);
            this.textEditBazaDanych.Name = "textEditBazaDanych";
            this.textEditBazaDanych.Size = new System.Drawing.Size(122, 20);
            this.textEditBazaDanych.TabIndex = 2;
            // 
            // labelNazwaBazyDanych
            // 
            this.labelNazwaBazyDanych.AutoSize = true;
            this.labelNazwaBazyDanych.Location = new System.Drawing.Point(27, 85);
            this.labelNazwaBazyDanych.Name = "labelNazwaBazyDanych";
            this.labelNazwaBazyDanych.Size = new System.Drawing.Size(106, 13);
            this.labelNazwaBazyDanych.TabIndex = 33;
            this.labelNazwaBazyDanych.Text = "Nazwa  bazy danych";
            // 
            // textEditInstancjaSerwera
            // 
            this.textEditInstancjaSerwera.Location = new System.Drawing.Point(30, 42);
            this.textEditInstancjaSerwera.Name = "textEditInstancjaSerwera";
            this.textEditInstancjaSerwera.Size = new System.Drawing.Size(239, 20);
            this.textEditInstancjaSerwera.TabIndex = 0;
            // 
            // checkEditKonfigurujSerwer
            // 
            this.checkEditKonfigurujSerwer.Location = new System.Drawing.Point(275, 43);
            this.checkEditKonfigurujSerwer.Name = "checkEditKonfigurujSerwer";
            this.checkEditKonfigurujSerwer.Properties.Caption = "Skonfiguruj serwer";
            this.checkEditKonfigurujSerwer.Size = new System.Drawing.Size(193, 19);
            this.checkEditKonfigurujSerwer.TabIndex = 34;
            this.checkEditKonfigurujSerwer.Visible = false;
            this.checkEditKonfigurujSerwer.CheckedChanged += new System.EventHandler(this.checkEditKonfigurujSerwer_CheckedChanged);
            // 
            // WyborInstancjiSerwera
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkEditKonfigurujSerwer);
            this.Controls.Add(this.textEditInstancjaSerwera);
            this.Controls.Add(this.textEditBazaDanych);
            this.Controls.Add(this.labelNazwaBazyDanych);
            this.Controls.Add(this.labelInstancja);
            this.Name = "WyborInstancjiSerwera";
            this.Size = new System.Drawing.Size(471, 152);
            ((System.ComponentModel.ISupportInitialize)(this.textEditBazaDanych.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditInstancjaSerwera.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditKonfigurujSerwer.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
