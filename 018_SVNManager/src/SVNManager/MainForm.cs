/*
 * Main window offering four actions: merge, add-and-commit and update between a local folder
 * chosen in a dialog and SVN, plus opening the installation manager on an XML licence list. Each
 * SVN handler creates its own SvnClient, clears its authentication and sets credentials from
 * PrzygotujInstalacje.KontoSvn. It acts only when the folder dialog returns OK. Every handler
 * catches any exception and shows its message in a message box, so a failed SVN or XML operation
 * never propagates out of the click event.
 */
using System;
using System.Windows.Forms;
using System.Security.Principal;
using fileManager;
using SharpSvn;

namespace SVNManager
{
    public partial class MainForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Controls are created and wired to their handlers in InitializeComponent.
        /// folderBrowserDialog1 is shared by the three SVN handlers, so the folder chosen last
        /// stays in SelectedPath for the next dialog.
        /// </summary>
        private Button buttonWrzuc;
        private Button buttonPobierz;
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;
        private FolderBrowserDialog folderBrowserDialog1;
        private Button buttonCheckOut;
        private Label labelAdresSVN;
        private DevExpress.XtraEditors.TextEdit textEditAdresSVN;
        private Button buttonPrzygotujInstalacje;

        public MainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Merges into the chosen working copy the changes made at the URL in the address box over
        /// revisions 0 through that URL's last change revision. For example, a last change at 57
        /// gives the range 0–57.
        /// </summary>
        private void buttonWrzuc_Click(object sender, EventArgs e)
        {
            try
            {
                using (SvnClient client = new SvnClient())
                {
                    // Clearing comes before assigning DefaultCredentials, so the client
                    // authenticates with the account from KontoSvn rather than anything registered
                    // earlier.
                    client.Authentication.Clear();
                    client.Authentication.DefaultCredentials = PrzygotujInstalacje.KontoSvn("SvnHaslo");
                    if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                    {
                        SvnUriTarget targetSVN = new SvnUriTarget(textEditAdresSVN.Text);

                        SvnInfoEventArgs infoa;
                        // GetInfo contacts the repository before the merge; an unreachable URL
                        // throws here and is reported by the catch.
                        client.GetInfo(textEditAdresSVN.Text, out infoa);
                        long rev = infoa.LastChangeRevision;

                        SvnRevisionRange rangea = new SvnRevisionRange(0, rev);

                        SvnMergeArgs mergeArg = new SvnMergeArgs();
                        // Infinity depth applies the merge to the whole tree below the selected
                        // path.
                        mergeArg.Depth = SvnDepth.Infinity;
                        mergeArg.Force = true;

                        bool result = client.Merge(folderBrowserDialog1.SelectedPath, targetSVN, rangea, mergeArg);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }


        /// <summary>
        /// Schedules every item under the chosen folder for addition, then commits that folder with
        /// the fixed log message "Comit".
        /// </summary>
        private void buttonCheckOut_Click(object sender, EventArgs e)
        {
            try
            {
                using (SvnClient client = new SvnClient())
                {
                    client.Authentication.Clear();
                    client.Authentication.DefaultCredentials = PrzygotujInstalacje.KontoSvn("SvnHaslo");
                    if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                    {
                        SvnCommitArgs scArgs2 = new SvnCommitArgs();

                        string adres = folderBrowserDialog1.SelectedPath;
                        scArgs2.LogMessage = "Comit";

                        SvnAddArgs addA = new SvnAddArgs();
                        addA.Depth = SvnDepth.Infinity;
                        // Force makes Add descend into folders that are already versioned instead
                        // of failing on them, so new files nested inside existing folders are
                        // picked up.
                        addA.Force = true;
                        client.Add(adres, addA);
                        // Commit must follow Add so the newly scheduled items go into the same
                        // revision.
                        client.Commit(adres, scArgs2);
                    }
                }
            }
            catch (Exception ex)
            {
                // Report the error to the user.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Updates the working copy at the chosen folder; the address box is not used by this
        /// action.
        /// </summary>
        private void buttonPobierz_Click(object sender, EventArgs e)
        {
            try
            {
                using (SvnClient client = new SvnClient())
                {
                    client.Authentication.Clear();
                    client.Authentication.DefaultCredentials = PrzygotujInstalacje.KontoSvn("SvnHaslo");
                    if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                    {
                        client.Update(folderBrowserDialog1.SelectedPath);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Opens the installation manager for a licence list chosen as an XML file: a root with one
        /// Table per product holding its Nazwa and SvnUrl.
        /// </summary>
        private void buttonPrzygotujInstalacje_Click(object sender, EventArgs e)
        {
            try
            {
                // The filter is set on every click, limiting the dialog to .xml files.
                openFileDialog1.Filter = "XML (*.xml)|*.xml";
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    System.Xml.XmlDocument licencje = new System.Xml.XmlDocument();
                    // Load throws on a missing file or malformed XML, which the catch reports.
                    licencje.Load(openFileDialog1.FileName);
                    // The root element is passed as the licence list. The using block disposes the
                    // dialog after it closes, because a form shown with ShowDialog is not disposed
                    // automatically.
                    using (PrzygotujInstalacje przygotujInstalacje = new PrzygotujInstalacje(licencje.DocumentElement))
                    {
                        przygotujInstalacje.ShowDialog(this);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
        }
    }
}
