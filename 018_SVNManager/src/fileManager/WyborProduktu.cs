using System;
using System.Windows.Forms;
using System.Xml;
using Instalator;

namespace fileManager
{
    /// <summary>
    /// Wybór produktu docelowego eksportu: produkty z licencji (wiersze Table z Nazwa i SvnUrl) bez
    /// PrzygotujInstalacje i bez produktu na pozycji wybrana, który jest źródłem.
    /// </summary>
    public class WyborProduktu : DevExpress.XtraEditors.XtraForm
    {
        private readonly DevExpress.XtraEditors.ListBoxControl listBoxWybor = new DevExpress.XtraEditors.ListBoxControl { Dock = DockStyle.Fill };

        /// <summary>
        /// Ustawiane przez OK; czytane po ShowDialog równym OK.
        /// </summary>
        public Licencja wybranaPozycja;

        public WyborProduktu(XmlNode licencje, int wybrana)
        {
            Text = "Wybierz produkt";
            ClientSize = new System.Drawing.Size(300, 240);
            StartPosition = FormStartPosition.CenterParent;
            foreach (XmlNode tabela in licencje.SelectNodes("Table"))
            {
                var licencja = new Licencja(Licencja.WartoscZwracanaPrzezToString.Nazwa);
                licencja.Nazwa = tabela.SelectNodes("Nazwa")[0].InnerText;
                licencja.AdresSVN = tabela.SelectNodes("SvnUrl")[0].InnerText;
                if (licencja.Nazwa != "PrzygotujInstalacje")
                {
                    listBoxWybor.Items.Add(licencja);
                }
            }
            listBoxWybor.Items.RemoveAt(wybrana);

            var buttonOk = new Button { Text = "OK", Dock = DockStyle.Bottom };
            buttonOk.Click += (s, e) =>
            {
                wybranaPozycja = (Licencja)listBoxWybor.SelectedItem;
                if (wybranaPozycja != null)
                {
                    DialogResult = DialogResult.OK;
                }
            };
            Controls.Add(listBoxWybor);
            Controls.Add(buttonOk);
            AcceptButton = buttonOk;
        }
    }
}
