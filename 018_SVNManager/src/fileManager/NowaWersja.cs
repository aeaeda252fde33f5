/*
 * Modal dialog for choosing a licence, a version name and a revision. The constructor fills the
 * licence list from the Table elements of an XML node. Selecting a licence reads its SVN log and
 * lists each revision number. Ok copies the three selections into the public fields
 * wybranaPozycja, nazwaWersji and wybranaRewizja and closes with DialogResult.OK; callers read
 * those fields after ShowDialog returns.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SharpSvn;
using Instalator;

namespace fileManager
{
    public partial class NowaWersja : DevExpress.XtraEditors.XtraForm
    {
        private Label labelNazwaWersji;
        private TextBox textBoxNazwaWersji;
        private DevExpress.XtraEditors.ListBoxControl listBoxWybor;
        private Label labelWyborWersji;
        public Instalator.Licencja wybranaPozycja;

        private Button buttonOk;
        private Button buttonAnuluj;
        public string nazwaWersji;
        private System.Windows.Forms.Label labelWyborRewizji;
        private DevExpress.XtraEditors.ListBoxControl listBoxControlRewizje;
        public long wybranaRewizja;

        public NowaWersja()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only the first Nazwa and first SvnUrl of each Table are read. A Table lacking either
        /// yields a null node, and reading its InnerText throws. Entries named PrzygotujInstalacje
        /// are skipped.
        /// </summary>
        public NowaWersja(System.Xml.XmlNode Licencje,int licencjaWybrana)
        {
            InitializeComponent();

            System.Xml.XmlNode xmlNode = Licencje;
            System.Xml.XmlNodeList xmlTitles = xmlNode.SelectNodes("Table");
            foreach (System.Xml.XmlNode xmlTitle in xmlTitles)
            {
                System.Xml.XmlNodeList licencjaName = xmlTitle.SelectNodes("Nazwa");
                string nazwa = licencjaName[0].InnerText;

                System.Xml.XmlNodeList licencjaURL = xmlTitle.SelectNodes("SvnUrl");
                string url = licencjaURL[0].InnerText;

                Licencja lic = new Licencja(Licencja.WartoscZwracanaPrzezToString.Nazwa);
                lic.Nazwa = nazwa;
                lic.AdresSVN = url;
                if (nazwa != "PrzygotujInstalacje")
                {
                    listBoxWybor.Items.Add(lic);
                } 
            }
            // licencjaWybrana indexes the list as built, after skipping. For example, Tables A,
            // PrzygotujInstalacje, B and C give the list A, B, C, so index 1 removes B.
            listBoxWybor.Items.RemoveAt(licencjaWybrana);
        }

        private void NowaWersja_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A revision must be selected before Ok. Its SelectedItem is unboxed to long, which throws
        /// when nothing is selected. Setting DialogResult closes the modal dialog.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            wybranaPozycja = (Instalator.Licencja)listBoxWybor.SelectedItem;
            nazwaWersji = textBoxNazwaWersji.Text;
            // The unboxing to long matches the SvnLogEventArgs.Revision values that
            // listBoxWybor_SelectedIndexChanged adds.
            wybranaRewizja = (long)listBoxControlRewizje.SelectedItem;
            this.DialogResult = DialogResult.OK;
        }




        /// <summary>
        /// Closing with Cancel leaves the public result fields as they were.
        /// </summary>
        private void buttonAnuluj_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// On each change of the revision selection, this queries repository info for the selected
        /// licence's URL with the same credentials.
        /// </summary>
        private void listBoxControlRewizje_SelectedIndexChanged(object sender, EventArgs e)
        {
            using (SvnClient client = new SvnClient())
            {
                
                client.Authentication.Clear();
                client.Authentication.DefaultCredentials = PrzygotujInstalacje.KontoSvn("SvnHaslo");

                SvnInfoEventArgs info;
                client.GetInfo(((Instalator.Licencja)listBoxWybor.SelectedItem).AdresSVN, out info);
                
            } 
        }

        /// <summary>
        /// Refills the revision list for the newly selected licence. The list is cleared first so
        /// that revisions of the previous licence never remain.
        /// </summary>
        private void listBoxWybor_SelectedIndexChanged(object sender, EventArgs e)
        {
            //Czyscimy zawartość listwy wszystkich rewizji
            listBoxControlRewizje.Items.Clear();

            using (SvnClient client = new SvnClient())
            {
                client.Authentication.Clear();
                client.Authentication.DefaultCredentials = PrzygotujInstalacje.KontoSvn("SvnHaslo");

                SvnInfoEventArgs info;
                client.GetInfo(((Instalator.Licencja)listBoxWybor.SelectedItem).AdresSVN, out info);
                Uri uri = new Uri(((Instalator.Licencja)listBoxWybor.SelectedItem).AdresSVN);

                // Default log arguments are used for the URL, and each returned entry's Revision
                // is added in the order GetLog yields them.
                SvnLogArgs logArg = new SvnLogArgs();

                Collection<SvnLogEventArgs> logsCollection;
                client.GetLog(uri, logArg ,out logsCollection);

                
                foreach (SvnLogEventArgs logaSVN in logsCollection)
                {
                    listBoxControlRewizje.Items.Add(logaSVN.Revision);
                }

            } 
        }
    }
}
