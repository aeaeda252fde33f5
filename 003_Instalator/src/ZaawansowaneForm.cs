/*
 * Main window: a split view with the licence list on the left, the selected licence's products on
 * the right, a button row under each list, and a general row at the bottom. Each button runs one
 * Kontroler operation on the current selection, turns any exception into a warning box, and then
 * recomputes which buttons are enabled. Selecting a licence refilters the products from the
 * controller's full list, while selecting a product only toggles the product buttons. The
 * constructor leaves the licence list empty; OdswiezListBoxLicencje fills it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using com.qualelix.Api.DTO;
using com.qualelix.KUpdate.Plugin;
using com.qualelix.KUpdate.System7Plugin;
using com.qualelix.System7.IntegratorUslug.Funkcje;

namespace Instalator
{
    /// <summary>
    /// Główne okno KUpdate: licencje użytkownika i produkty zaznaczonej licencji, z operacjami
    /// Kontrolera na zaznaczonej licencji lub produkcie. Rozmiar okna z Konfiguracji.
    /// </summary>
    public class ZaawansowaneForm : DevExpress.XtraEditors.XtraForm
    {
        private readonly Kontroler _Kontroler;
        private readonly DevExpress.XtraEditors.ListBoxControl listBoxLicencje = new DevExpress.XtraEditors.ListBoxControl { Dock = DockStyle.Fill };
        private readonly DevExpress.XtraEditors.ListBoxControl listBoxProdukty = new DevExpress.XtraEditors.ListBoxControl { Dock = DockStyle.Fill };
        /// <summary>
        /// Buttons that are enabled exactly while a licence is selected; two of them get stricter
        /// rules through the fields below.
        /// </summary>
        private readonly List<Button> _PrzyciskiLicencji = new List<Button>();
        private readonly List<Button> _PrzyciskiProduktu = new List<Button>();
        /// <summary>
        /// Kept apart because it also needs the licence's product to be installed.
        /// </summary>
        private Button _PrzyciskNowyProdukt;
        /// <summary>
        /// Kept apart because it also needs an installed product and the DEV licence code.
        /// </summary>
        private Button _PrzyciskWyslijZmianyDEV;

        public ZaawansowaneForm(Kontroler kontroler)
        {
            _Kontroler = kontroler;
            Text = Tlumacz.DajTekst(Teksty.Okno_Tytul);
            StartPosition = FormStartPosition.CenterScreen;
            // A stored width or height of 0 or less falls back to 900 or 600; for example, width
            // 1200 with height 0 gives a 1200 by 600 window.
            Size = new Size(kontroler.Konfiguracja.SzerokoscOknaZaawansowane > 0 ? kontroler.Konfiguracja.SzerokoscOknaZaawansowane : 900,
                            kontroler.Konfiguracja.WysokoscOknaZaawansowane > 0 ? kontroler.Konfiguracja.WysokoscOknaZaawansowane : 600);

            // The lambdas read Licencja and Produkt only when clicked, so each acts on the
            // selection at click time. The assignments inside the argument list keep references to
            // two buttons for later enabling.
            var licencje = Panel(Teksty.Okno_Licencje, listBoxLicencje, _PrzyciskiLicencji,
                Przycisk(Teksty.Okno_Instaluj, () => _Kontroler.InstalujLicencje(Licencja)),
                _PrzyciskNowyProdukt = Przycisk(Teksty.Okno_NowyProdukt, () => _Kontroler.UtworzNowyProdukt(Licencja)),
                Przycisk(Teksty.Okno_ImportujZZip, () => _Kontroler.ImportujFolderAplikacjiZPliku(Licencja)),
                Przycisk(Teksty.Okno_Zmiany, () => _Kontroler.WyswietlInformacjeOZmianach(Licencja)),
                Przycisk(Teksty.Okno_OtworzFolder, () => _Kontroler.OtworzFolderProduktu(Licencja)),
                _PrzyciskWyslijZmianyDEV = Przycisk(Teksty.Okno_WyslijZmianyDEV, WyslijZmianyDEV));
            var produkty = Panel(Teksty.Okno_Produkty, listBoxProdukty, _PrzyciskiProduktu,
                Przycisk(Teksty.Okno_Uruchom, () => _Kontroler.Uruchom(Produkt, _Kontroler.Login, _Kontroler.Haslo, true)),
                Przycisk(Teksty.Okno_Domyslny, () => _Kontroler.UstawProduktJakoDomyslny(Produkt)),
                Przycisk(Teksty.Okno_UsunProdukt, () => _Kontroler.UsunProdukt(Produkt)),
                Przycisk(Teksty.Okno_Skrot, () => _Kontroler.UtworzSkrotDoProduktu(Produkt)),
                Przycisk(Teksty.Okno_Backup, () => _Kontroler.WykonajBackupBazyDanych(Licencja, Produkt, true)),
                Przycisk(Teksty.Okno_Odtworz, () => _Kontroler.OdtworzBazeDanychZBackupu(Licencja, Produkt)),
                Przycisk(Teksty.Okno_BackupD6, () => _Kontroler.WykonajBackupBazyDanychD6(Licencja, Produkt, true)));
            // These buttons are in neither button list, so no refresh ever disables them.
            var ogolne = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            ogolne.Controls.AddRange(new Control[] {
                Przycisk(Teksty.Okno_Zaloguj, _Kontroler.OdswiezListeLicencji),
                Przycisk(Teksty.Okno_UsunBazy, _Kontroler.UsunBazyDanych),
                Przycisk(Teksty.Okno_NowszaWersja, SprawdzNowszaWersje),
                Przycisk(Teksty.Okno_Jezyk, _Kontroler.WybierzJezykAplikacji) });

            var podzial = new SplitContainer { Dock = DockStyle.Fill };
            podzial.Panel1.Controls.Add(licencje);
            podzial.Panel2.Controls.Add(produkty);
            // The Fill split container is added before the Bottom row on purpose: WinForms docks
            // in reverse z-order, so the bottom row is placed first and the split takes the space
            // left.
            Controls.Add(podzial);
            Controls.Add(ogolne);

            // A licence change must refilter the products first, because the button rules below
            // read the new product selection.
            listBoxLicencje.SelectedIndexChanged += (s, e) => { OdswiezListBoxProdukty(_Kontroler.Produkty); OdswiezKontrolkiLicencji(); };
            listBoxProdukty.SelectedIndexChanged += (s, e) => OdswiezKontrolkiProduktow();
            listBoxProdukty.Format += (s, e) =>
            {
                var p = (Produkt)e.ListItem;
                // For example, a default product A with ID 5, revision 120, server S and database
                // B shows as "A (5) Wersja: 120 * S / B"; without a database, the part after the
                // revision is empty.
                e.Value = string.Format("{0} ({1}) {2}: {3}{4} {5}", p.Nazwa, p.ID, Tlumacz.DajTekst(Teksty.Wersja), p.Rewizja, p.Domyslny ? " *" : "", string.IsNullOrEmpty(p.Baza) ? "" : p.Serwer + " / " + p.Baza);
            };
            listBoxProdukty.FormattingEnabled = true;
            // Must run after every button exists, since it touches _PrzyciskNowyProdukt; with
            // nothing selected yet, every licence and product button starts disabled.
            OdswiezKontrolkiLicencji();
        }

        private Licencja Licencja
        {
            // Null while nothing is selected; every button that uses it is disabled then.
            get { return (Licencja)listBoxLicencje.SelectedItem; }
        }

        private Produkt Produkt
        {
            get { return (Produkt)listBoxProdukty.SelectedItem; }
        }

        public void OdswiezListBoxLicencje(List<Licencja> licencje)
        {
            // The old selection is read before Clear, because clearing drops it.
            var zaznaczona = Licencja;
            listBoxLicencje.Items.Clear();
            listBoxLicencje.Items.AddRange(licencje.ToArray());
            // The previous licence is kept if List.Contains, which uses Licencja's equality, still
            // finds it; otherwise the first is selected, and an empty list leaves nothing
            // selected.
            if (zaznaczona != null && licencje.Contains(zaznaczona)) listBoxLicencje.SelectedItem = zaznaczona;
            else if (licencje.Count > 0) listBoxLicencje.SelectedIndex = 0;
        }

        /// <summary>
        /// Produkty zaznaczonej licencji.
        /// </summary>
        public void OdswiezListBoxProdukty(List<Produkt> produkty)
        {
            var zaznaczony = Produkt;
            listBoxProdukty.Items.Clear();
            // With no licence selected the product list stays empty; otherwise it shows only
            // products whose IdProduktu matches the licence's.
            if (Licencja != null)
            {
                listBoxProdukty.Items.AddRange(produkty.FindAll(p => p.IdProduktu == Licencja.IdProduktu).ToArray());
            }
            // A product that is no longer listed is not replaced, so nothing is selected, unlike
            // licences, which fall back to the first.
            if (zaznaczony != null && listBoxProdukty.Items.Contains(zaznaczony)) listBoxProdukty.SelectedItem = zaznaczony;
            OdswiezKontrolkiProduktow();
        }

        public void OdswiezKontrolkiLicencji()
        {
            // Runs after every click through Przycisk, so the selected licence's text is redrawn
            // after each operation.
            OdswiezZaznaczonaLicecncjeWListBox();
            _PrzyciskiLicencji.ForEach(p => p.Enabled = Licencja != null);
            _PrzyciskNowyProdukt.Enabled = Licencja != null && Licencja.ProduktZainstalowany;
            // Sending DEV changes requires all three: a selected licence, an installed product,
            // and a licence code equal to KontrolerPlikowUSR.KodLicencjiDEV.
            _PrzyciskWyslijZmianyDEV.Enabled = Licencja != null && Licencja.ProduktZainstalowany && Licencja.KodLicencji == KontrolerPlikowUSR.KodLicencjiDEV;
            // Chains into the product buttons, so one call updates both panels.
            OdswiezKontrolkiProduktow();
        }

        public void OdswiezKontrolkiProduktow()
        {
            _PrzyciskiProduktu.ForEach(p => p.Enabled = Produkt != null);
        }

        /// <summary>
        /// Odświeża tekst zaznaczonej licencji (stan wersji).
        /// </summary>
        public void OdswiezZaznaczonaLicecncjeWListBox()
        {
            int indeks = listBoxLicencje.SelectedIndex;
            if (indeks >= 0)
            {
                // Assigning the same item back makes the list box redraw that row and re-read its
                // text without moving the selection; with no selection there is nothing to redraw.
                listBoxLicencje.Items[indeks] = listBoxLicencje.Items[indeks];
            }
        }

        private void WyslijZmianyDEV()
        {
            string adresSVN, loginSVN, hasloSVN;
            // Requests read-write SVN credentials for the licence's product from the CR server,
            // using the login and password held by the controller.
            System7.DajDaneSVN(_Kontroler.AdresSerweraCR, _Kontroler.Login, _Kontroler.Haslo, Licencja.IdProduktu, RodzajDostepu.OdczytZapis, out adresSVN, out loginSVN, out hasloSVN);
            // Collects the changed files in the product folder for the licence's revision; nothing
            // is sent until the user confirms a message.
            var zmienionePliki = _Kontroler.DajPlikiDlaCommitSVN(loginSVN, hasloSVN, PoleceniePobierzPlikiZSVN.DajKatalogProduktu(Licencja.IdProduktu, Licencja.Rewizja));
            if (zmienionePliki.Count == 0)
            {
                MessageBox.Show(Tlumacz.DajTekst(Teksty.Okno_BrakZmian));
                return;
            }
            var opis = new TextBox { Dock = DockStyle.Top };
            var ok = new Button { Text = Tlumacz.DajTekst(Teksty.OK), DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            using (var okno = new Form { Text = Tlumacz.DajTekst(Teksty.Okno_OpisZmian), ClientSize = new Size(400, 60), AcceptButton = ok, StartPosition = FormStartPosition.CenterParent })
            {
                okno.Controls.AddRange(new Control[] { opis, ok });
                // Only OK, by button or Enter through AcceptButton, commits; closing the dialog
                // sends nothing, and an empty message is passed on as it is.
                if (okno.ShowDialog(this) == DialogResult.OK)
                {
                    _Kontroler.WykonajCommitSVN(zmienionePliki, loginSVN, hasloSVN, opis.Text);
                }
            }
        }

        private void SprawdzNowszaWersje()
        {
            string wersjaNaSerwerze, adresSerweraCR;
            // On false, a returned server version means it is not newer and the user is told so; a
            // null version shows nothing here.
            if (!_Kontroler.SprawdzCzyJestNowszaWersjaKUpdateNaSerwerze(out wersjaNaSerwerze, out adresSerweraCR))
            {
                if (wersjaNaSerwerze != null) MessageBox.Show(Tlumacz.DajTekst(Teksty.Okno_BrakNowszejWersji));
                return;
            }
            if (MessageBox.Show(Tlumacz.DajTekst(Teksty.Okno_NowszaWersjaCzyPobrac).Replace("{version}", wersjaNaSerwerze), adresSerweraCR, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                var ppf = new PasekPostepuForm(Tlumacz.DajTekst(Teksty.Okno_NowszaWersja), true, false);
                ppf.OnUruchonienieWatku += _Kontroler.PobierzInstalatorZentaRoWPaskuPostepu;
                // ShowDialog blocks until the progress window closes; afterwards an exception
                // stored under "Blad" is shown in place of the download path.
                ppf.ShowDialog();
                MessageBox.Show(ppf.SlownikDanych.ContainsKey("Blad") ? ((Exception)ppf.SlownikDanych["Blad"]).Message
                    : Tlumacz.DajTekst(Teksty.Okno_Pobrano).Replace("{file}", Kontroler.SciezkDoPlikuInstalatoraZentaRo));
            }
        }

        private static Control Panel(KString tytul, Control lista, List<Button> przyciski, params Button[] nowe)
        {
            // Registers the new buttons in the caller's list, so later enable passes reach them.
            przyciski.AddRange(nowe);
            var panelPrzyciskow = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            panelPrzyciskow.Controls.AddRange(nowe);
            var grupa = new GroupBox { Text = Tlumacz.DajTekst(tytul), Dock = DockStyle.Fill };
            // The list is added before the Bottom button row, so the row is docked first and the
            // list fills the rest of the group.
            grupa.Controls.Add(lista);
            grupa.Controls.Add(panelPrzyciskow);
            return grupa;
        }

        /// <summary>
        /// Przycisk operacji; jej wyjątek pokazuje komunikat zamiast zamykać program.
        /// </summary>
        private Button Przycisk(KString tekst, Action operacja)
        {
            var przycisk = new Button { Text = Tlumacz.DajTekst(tekst), AutoSize = true };
            przycisk.Click += (s, e) =>
            {
                try
                {
                    operacja();
                }
                catch (Exception wyjatek)
                {
                    MessageBox.Show(wyjatek.Message, Tlumacz.DajTekst(Teksty.Blad), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                // Enabling is recomputed after every click, whether the operation failed or not,
                // since any operation may change licences or products.
                OdswiezKontrolkiLicencji();
            };
            return przycisk;
        }
    }
}
