/*
 * Shows the files of an SVN download while it runs. Showing the window starts a background thread
 * that calls the assigned method with the window itself, so the method can subscribe
 * ZdarzeniePobierzPlikZSVN to SVN notifications and have each path appended to the list. Every
 * update of the window goes back to the UI thread through BeginInvoke. When the method ends, by
 * return or by exception, the thread posts Close.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using com.qualelix.System7.IntegratorUslug.Funkcje;
using SharpSvn;

namespace com.qualelix.KUpdate.PasekPostepuSVN
{
    public delegate void MetodaWykonywanaWWatkuDelegate(PasekPostepuSVNForm pasekPostepuSVN);

    /// <summary>
    /// Okno pobierania z SVN: po wyświetleniu wykonuje MetodaWykonywanaWWatku w osobnym wątku,
    /// pokazuje pliki zgłaszane przez SVN i zamyka się po zakończeniu. Wyjątek metody trafia do
    /// SlownikDanych pod kluczem "bladWykonywaniaWPaskuPostepu".
    /// </summary>
    public class PasekPostepuSVNForm : DevExpress.XtraEditors.XtraForm
    {
        private readonly Dictionary<string, object> _SlownikDanych = new Dictionary<string, object>();
        private readonly ListBox listBoxPliki = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };

        public PasekPostepuSVNForm()
        {
            Text = Tlumacz.DajTekst(Instalator.Teksty.PobieranieDanychZRepozytoriumSVN);
            ClientSize = new System.Drawing.Size(500, 200);
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(listBoxPliki);
            // Starting on Shown rather than in the constructor means the window handle exists
            // before BeginInvoke is used; IsBackground lets the process exit even if the method is
            // still running.
            Shown += (s, e) => new Thread(WykonajWWatku) { IsBackground = true }.Start();
        }

        public Dictionary<string, object> SlownikDanych
        {
            get { return _SlownikDanych; }
        }

        /// <summary>
        /// Must be set before the window is shown; if it stays null, the window just closes.
        /// </summary>
        public MetodaWykonywanaWWatkuDelegate MetodaWykonywanaWWatku { get; set; }

        public void ZdarzeniePobierzPlikZSVN(object sender, SvnNotifyEventArgs e)
        {
            BeginInvoke((Action)(() =>
            {
                listBoxPliki.Items.Add(e.Path);
                // Scrolling to the last item keeps the newest path in view.
                listBoxPliki.TopIndex = listBoxPliki.Items.Count - 1;
            }));
        }

        private void WykonajWWatku()
        {
            try
            {
                if (MetodaWykonywanaWWatku != null)
                {
                    MetodaWykonywanaWWatku(this);
                }
            }
            catch (Exception e)
            {
                _SlownikDanych["bladWykonywaniaWPaskuPostepu"] = e;
            }
            // Close is posted even after a failure, so ShowDialog always returns to the caller.
            BeginInvoke((Action)Close);
        }
    }
}
