/*
 * Collects a login and password, uses them to fetch the user's licences from the server at
 * AdresSerweraCR, and stores the result as an XML tree in Licencje. The second constructor chains
 * to the first, which builds the controls, sets Dock and translates the labels, then pre-fills
 * both editors and the matching properties. Waliduj is the entry point that runs Wykonaj and turns
 * any failure into a logged warning and a false result.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using com.qualelix.System7.IntegratorUslug.Funkcje;
using com.qualelix.KUpdate.System7Plugin;
using System.Xml;
using com.qualelix.KUpdate.Plugin;
using log4net;

namespace Instalator.Edytory
{
    public partial class LogowanieDoWebSerwisu : DevExpress.XtraEditors.XtraUserControl, com.qualelix.KUpdate.Plugin.IEdytor
    {


        /// <summary>
        /// Root NewDataSet element built by the last Wykonaj that completed; it stays null until
        /// then and keeps its older value if a later call throws.
        /// </summary>
        public XmlNode Licencje
        {
            get;
            private set;
        }

        public String Login
        {
            get;
            private set;
        }

        public String Haslo
        {
            get;
            private set;
        }

        /// <summary>
        /// Used by Waliduj to log the full exception text, stack trace included.
        /// </summary>
        private static ILog _Logger = LogManager.GetLogger("zentaro");


        public LogowanieDoWebSerwisu(String adresSerweraCR)
        {
            InitializeComponent();
            this.Dock = DockStyle.Fill;
            this.AdresSerweraCR = adresSerweraCR;
            this.labelHasloUzytkownika.Text = Tlumacz.DajTekst(Teksty.LogowanieDoWebSerwisu_Haslo);
            this.labelUzytkownik.Text = Tlumacz.DajTekst(Teksty.LogowanieDoWebSerwisu_Uzytkownik);
        }

        /// <summary>
        /// When pozwalajNaZmianeLoginu is false the login editor is disabled, so only the password
        /// can be changed; Login and Haslo already hold values before Wykonaj runs.
        /// </summary>
        public LogowanieDoWebSerwisu(string adresSerweraCR, String login, String haslo, bool pozwalajNaZmianeLoginu = true) : this(adresSerweraCR)
        {
            this.EditLogin.Text = login;
            this.Login = login;
            this.EditHaslo.Text = haslo;
            this.Haslo = haslo;
            this.EditLogin.Enabled = pozwalajNaZmianeLoginu;
        }

        /// <summary>
        /// Login and Haslo are copied from the editors before the service call, so they keep the
        /// typed values even when the call throws; exceptions are not caught here and reach the
        /// caller.
        /// </summary>
        public void Wykonaj()
        {
            Login = this.EditLogin.Text;
            Haslo = this.EditHaslo.Text;

            System.Collections.Generic.List<com.qualelix.Api.DTO.Licencja> licencje =  System7.DajLicencjeUzytkownika(AdresSerweraCR, Login, Haslo);

            XmlDocument doc = new XmlDocument();
            XmlElement glowny = doc.CreateElement("NewDataSet");
            doc.AppendChild(glowny);
            // Each licence becomes one Table element with nine children in a fixed order; an empty
            // list leaves NewDataSet with no children.
            foreach (var licencja in licencje)
            {
                XmlElement tabela = doc.CreateElement("Table");
                glowny.AppendChild(tabela);
                XmlElement nazwa = doc.CreateElement("Nazwa");
                XmlElement numerBazy = doc.CreateElement("NumerBazy");
                XmlElement typBazyDanych = doc.CreateElement("TypBazyDanych");
                XmlElement tworzenieBazy = doc.CreateElement("TworzenieBazyDanych");
                XmlElement aktualizacjaBazy = doc.CreateElement("AktualizacjaBazyDanych");
                XmlElement kodLicencji = doc.CreateElement("KodLicencji");
                XmlElement kod = doc.CreateElement("Kod");
                XmlElement idProduktu = doc.CreateElement("IdProduktu");
                XmlElement dataWaznosci = doc.CreateElement("DataWaznosci");

                tabela.AppendChild(nazwa);
                tabela.AppendChild(numerBazy);
                tabela.AppendChild(typBazyDanych);
                tabela.AppendChild(tworzenieBazy);
                tabela.AppendChild(aktualizacjaBazy);
                tabela.AppendChild(kodLicencji);
                tabela.AppendChild(kod);
                tabela.AppendChild(idProduktu);
                tabela.AppendChild(dataWaznosci);

                nazwa.InnerText = licencja.NazwaProduktu;
                numerBazy.InnerText = licencja.NumerBazy;
                typBazyDanych.InnerText = licencja.TypBazyDanych.ToString();
                tworzenieBazy.InnerText = licencja.TworzenieBazy.ToString();
                aktualizacjaBazy.InnerText = licencja.AktualizacjaBazy.ToString();
                // Type and version are each prefixed with a slash, so a type A with version 5
                // gives "/A/5".
                kodLicencji.InnerText = String.Format("/{0}/{1}", licencja.TypProduktu.ToString(), licencja.WersjaProduktu.ToString());
                idProduktu.InnerText = licencja.IdentyfikatorProduktu.ToString();
                kod.InnerText = licencja.NumerZakladuKompletacji;
                // Written in XML date-time format as local time with its offset.
                dataWaznosci.InnerText = XmlConvert.ToString(licencja.DataWaznosci, XmlDateTimeSerializationMode.Local);
            }

            // The root element is stored, not the document; the document stays reachable through
            // its OwnerDocument.
            this.Licencje = glowny;
        }


        public string Nazwa()
        {
            return Tlumacz.DajTekst(Teksty.LogowanieDoWebSerwisu_Logowanie);
        }

        public System.Windows.Forms.Control KontrolkaEdycjaHasla
        {
            get { return this.EditHaslo; }
        }
        public string AdresSerweraCR
        {
            get;
            private set;
        }


        /// <summary>
        /// Returns true only when Wykonaj completes. On any exception it logs it, shows the message
        /// in a warning box and returns false.
        /// </summary>
        public bool Waliduj()
        {
            try
            {
                Wykonaj();
                return true;
            }
            catch (Exception wyjatek)
            {
                _Logger.Error(wyjatek.ToString());
                System.Windows.Forms.MessageBox.Show(wyjatek.Message, Tlumacz.DajTekst(Teksty.Uwaga), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }
        }
    }
}
