/*
 * Keeps one instance of each editor used by the [Interakcja] and [Tworzenie] blocks. All of them
 * are built together from a single System7 object and exposed as public fields.
 */
using System.Windows.Forms;
using com.qualelix.tools.MSSqlHelper;
using com.qualelix.System7.IntegratorUslug;
using com.qualelix.System7.IntegratorUslug.Funkcje;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using com.qualelix.System7.IntegratorSystemu;
using com.qualelix.KUpdate.PasekPostepuSVN;

namespace com.qualelix.KUpdate.System7Plugin
{
    /// <summary>
    /// Edytory i procedury bloków [Interakcja] i [Tworzenie]. 
    /// </summary>
    public class Edytory
    {
        public WyborRodzajuInstalacjiBazyDanych WyborRodzajuInstalacjiBazyDanych;
        public WyborRodzajuInstalacjiBazyDanychWTrybieZaawansowanym WyborRodzajuInstalacjiBazyDanychWTrybieZaawansowanym;
        public WyborInstancjiSerwera WyborInstancjiSerwera;
        public DefinicjaHaslaSA DefinicjaHaslaSA;
        public ZakonczenieInstalacji ZakonczenieInstalacji;

        /// <summary>
        /// Creates every editor at once. Only the two installation-type choosers receive system7.
        /// The server-instance chooser starts with three empty strings, and the remaining two take
        /// no arguments.
        /// </summary>
        public Edytory(System7 system7)
        {
            WyborRodzajuInstalacjiBazyDanych = new WyborRodzajuInstalacjiBazyDanych(system7);

            WyborRodzajuInstalacjiBazyDanychWTrybieZaawansowanym = new WyborRodzajuInstalacjiBazyDanychWTrybieZaawansowanym(system7);

            WyborInstancjiSerwera = new WyborInstancjiSerwera("", "", "");

            DefinicjaHaslaSA = new DefinicjaHaslaSA();

            ZakonczenieInstalacji = new ZakonczenieInstalacji();
        }
    }
}
