/*
 * Sets up logging and WinForms rendering, builds the controller and the main window, links them,
 * and loads licences. With a numeric first argument that matches a product ID and a second
 * argument present, it launches that product with the second argument as login and returns without
 * ever showing the window. Otherwise it fills the licence list and runs the window as the
 * application's main loop.
 */
using System;
using System.Windows.Forms;
using com.qualelix.System7.IntegratorUslug.Funkcje;

namespace Instalator
{
    static class Program
    {
        /// <summary>
        /// Starts KUpdate: the main window with the user's licences and products. Started from a
        /// product's desktop shortcut (arguments: product id and login) it launches that product.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            log4net.Config.XmlConfigurator.Configure();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Kontroler kontroler = new Kontroler();
            ZaawansowaneForm okno = new ZaawansowaneForm(kontroler);
            // Widok is assigned before WczytajLicencje, so the window is already attached to the
            // controller while licences load.
            kontroler.Widok = okno;
            kontroler.WczytajLicencje();

            long idProduktu;
            // Fewer than two arguments or a non-numeric first one skip straight to the normal
            // window.
            if (args.Length >= 2 && long.TryParse(args[0], out idProduktu))
            {
                Produkt produkt = kontroler.Produkty.Find(p => p.ID == idProduktu);
                if (produkt != null)
                {
                    try
                    {
                        kontroler.Uruchom(produkt, args[1], kontroler.Haslo, true);
                    }
                    catch (Exception wyjatek)
                    {
                        MessageBox.Show(wyjatek.Message, Tlumacz.DajTekst(Teksty.Blad), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    // Returns whether or not the launch succeeded, so a matching product never
                    // opens the main window; an unknown ID falls through to it.
                    return;
                }
            }

            okno.OdswiezListBoxLicencje(kontroler.Licencje);
            Application.Run(okno);
        }
    }
}
