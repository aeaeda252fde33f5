/*
 * Windows Forms window that lists products from an XML node, maps the chosen product to a folder
 * beside the executable, checks it out from Subversion when that folder is missing, and shows the
 * working copy's entries with their local status. The address box cbxAddress holds the current
 * folder. Most actions read it: commit, update, add, delete, paste, drag-and-drop, new folder and
 * rename. Each action then calls DajPliki to reload lvwExplorer from a fresh status scan. A
 * product must be picked in listBoxWyborLicencji first, because that handler sets cbxAddress,
 * appPath and _Licencja. Every Subversion action opens its own short-lived SvnClient with the
 * account from KontoSvn.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using System.Net;
using System.Xml;
using Instalator;
using System.Collections.ObjectModel;
using SharpSvn;
using System.Windows;
using System.Drawing;
using System.ComponentModel;
using DevExpress.XtraEditors;


namespace fileManager
{
    /// <summary>
    /// The form owns all state shown below. Its handlers run on the UI thread, so each Subversion
    /// call blocks the window until it returns.
    /// </summary>
    public class PrzygotujInstalacje : System.Windows.Forms.Form
    {
        /// <summary>
        /// Product folder path ending in a backslash, built from the executable's folder and the
        /// product name. For example, "C:\App" and "ProdA" give "C:\App\ProdA\". It is set by the
        /// list selection handler and by buttonWrzuc_Click.
        /// </summary>
        private string appPath;

        /// <summary>
        /// The repository account, from SvnLogin and the password under kluczHasla in the
        /// program's settings.
        /// </summary>
        internal static NetworkCredential KontoSvn(string kluczHasla)
        {
            // Every call in this form passes "SvnHasloInstalacji" as the key, so all clients share
            // one login and password.
            return new NetworkCredential(System.Configuration.ConfigurationManager.AppSettings["SvnLogin"], System.Configuration.ConfigurationManager.AppSettings[kluczHasla]);
        }
        private ListView lvwExplorer;
        private TreeView tvwDirs;
        private ImageList imageList1;
        private ImageList imageList2;
        private ContextMenuStrip contextMenuStrip1;
        private ComboBox cbxAddress;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem closeToolStripMenuItem;
        private PictureBox btnFolderUp;
        private PictureBox btnHome;
        private PictureBox btnGo;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem pasteToolStripMenuItem;
        private ToolStripMenuItem cutToolStripMenuItem;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem createFolderToolStripMenuItem;
        private Button button1;
        private FolderBrowserDialog folderBrowserDialog1;
        private ListBoxControl listBoxWyborLicencji;
        private Button buttonCheckOut;
        private Button buttonPobierz;
        private Button buttonWrzuc;
        private Button buttonDodajPlik;
        private Button buttonUsunPlik;
        private Label label1;
        private ListView listViewTest;
        private Button buttonTest;
        private ColumnHeader Nazwa;
        private ColumnHeader Status;
        private ColumnHeader N;
        private ColumnHeader S;
        /// <summary>
        /// XML node whose "Table" children describe the products. It is kept so the WyborProduktu
        /// and NowaWersja dialogs receive the same data the list was built from.
        /// </summary>
        XmlNode _licencje = null;
        /// <summary>
        /// Product last picked in the list. It stays null until a selection with an index of 0 or
        /// more occurs, and keeps the previous product if the selection is later cleared.
        /// </summary>
        Licencja _Licencja = null;
        private Button button2;
        IContainer components = null;

        /// <summary>
        /// Builds no controls, because InitializeComponent is not called here, so every control
        /// field stays null.
        /// </summary>
        public PrzygotujInstalacje() { }


        /// <summary>
        /// Builds the controls first, because the loop below adds items to listBoxWyborLicencji.
        /// </summary>
        public PrzygotujInstalacje(XmlNode Licencje)
        {
            InitializeComponent();
            this._licencje = Licencje;
            // Each "Table" child yields one product from the first "Nazwa" and first "SvnUrl"
            // child. XmlNodeList returns null for a missing index, so a table lacking either
            // element throws NullReferenceException on InnerText.
            XmlNodeList tabele = _licencje.SelectNodes("Table");
            foreach (XmlNode tabela in tabele)
            {
                XmlNodeList nazwy = tabela.SelectNodes("Nazwa");
                String nazwa = nazwy[0].InnerText;
                XmlNodeList svnUlric = tabela.SelectNodes("SvnUrl");
                String svnUrl = svnUlric[0].InnerText;
                // The Licencja object itself becomes the list item, which is why the handlers cast
                // Items and SelectedItem back to Licencja.
                Licencja Licencja = new Licencja(Licencja.WartoscZwracanaPrzezToString.Nazwa);

                Licencja.Nazwa = nazwa;
                Licencja.AdresSVN = svnUrl;
                // The entry whose name equals "PrzygotujInstalacje" is never offered in the list.
                if (nazwa != "PrzygotujInstalacje")
                {
                    listBoxWyborLicencji.Items.Add(Licencja);
                }

                
            }
        }

       

        /// <summary>
        /// Seeds tvwDirs with one root node per logical drive, such as "C:\". The tree is created
        /// with Visible set to false.
        /// </summary>
        void Form1_Load(object sender, EventArgs e)
        {
            string[] drives = Directory.GetLogicalDrives();
            foreach (string drive in drives)
                tvwDirs.Nodes.Add(drive);
        }

        /// <summary>
        /// Adds one row per path, using the last backslash-separated segment as the name and the
        /// literal "S" in the status column. These rows get no Tag, unlike the rows built by
        /// DajPliki.
        /// </summary>
        private void assignIcons(String[] files)
        {
            foreach (String strFile in files)
            {
                String path = strFile;
                char slash = '\\';
                // Splits the path twice and takes the last part. "C:\a\b.txt" gives "b.txt", and a
                // path ending in a backslash gives an empty name.
                String eval = path.Split(slash)[path.Split(slash).Length - 1];
                ListViewItem item = new ListViewItem(eval);
                item.SubItems.Add("S");
                lvwExplorer.Items.Add(item);

            }
        }

        /// <summary>
        /// Lists the folders under the selected tree node's text, which must be a real path. The
        /// file list is read but only folders become rows. Any I/O error, such as access denied, is
        /// shown in a message box.
        /// </summary>
        private void showDriveDirects()
        {
            try
            {
                lvwExplorer.Items.Clear();
                String[] dirs = Directory.GetDirectories(tvwDirs.SelectedNode.Text);
                String[] files = Directory.GetFiles(tvwDirs.SelectedNode.Text);
                foreach (String strDir in dirs)
                {
                    String path = strDir;
                    char slash = '\\';
                    String eval = path.Split(slash)[path.Split(slash).Length - 1];
                    ListViewItem item = new ListViewItem(eval);
                    item.SubItems.Add("S");
                    lvwExplorer.Items.Add(item);

                    // Child nodes carry the full folder path as their text, so selecting one later
                    // passes a valid path to Directory.GetDirectories.
                    tvwDirs.SelectedNode.Nodes.Add(strDir);
                }
                cbxAddress.Text = tvwDirs.SelectedNode.Text;
            }
            catch (Exception err)
            {
                MessageBox.Show("Blad - " + err.Message);
            }
        }

        /// <summary>
        /// Lists the folders under the typed address and remembers that address in the dropdown. A
        /// bad path ends in the error message and leaves the list empty.
        /// </summary>
        private void GoToDirectory()
        {
            try
            {
                lvwExplorer.Items.Clear();
                String[] dirs = Directory.GetDirectories(cbxAddress.Text);
                String[] files = Directory.GetFiles(cbxAddress.Text);
                foreach (String strDir in dirs)
                {
                    String path = strDir;
                    char slash = '\\';
                    String eval = path.Split(slash)[path.Split(slash).Length - 1];
                    ListViewItem item = new ListViewItem(eval);
                    item.SubItems.Add("S");
                    lvwExplorer.Items.Add(item);
                }
                // The Contains check keeps each address in the dropdown only once.
                if (!cbxAddress.Items.Contains(cbxAddress.Text))
                    cbxAddress.Items.Add(cbxAddress.Text);
            }
            catch (Exception err)
            {
                MessageBox.Show("Blad - " + err.Message);
            }
        }


        private void largeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lvwExplorer.View = View.LargeIcon;
        }

        private void smallToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lvwExplorer.View = View.SmallIcon;
        }

        private void listToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lvwExplorer.View = View.List;
        }
  
        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void lvwExplorer_DoubleClick(object sender, EventArgs e)
        {
            String path = lvwExplorer.SelectedItems[0].Tag.ToString();
            
        }

        /// <summary>
        /// Pressing Enter in the address box navigates to the typed folder.
        /// </summary>
        private void cbxAddress_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {

                GoToDirectory();
            }
        }

        private void tvwDirs_AfterSelect(object sender, TreeViewEventArgs e)
        {
            showDriveDirects();
        }

        /// <summary>
        /// Goes one folder up from cbxAddress. For "C:\a\b" the split gives three parts, "b" is
        /// removed to give "C:\a\", and the trailing backslash is cut to give "C:\a". For "C:\a"
        /// there are two parts, so the result keeps its backslash as "C:\", a valid root.
        /// </summary>
        private void btnFolderUp_Click(object sender, EventArgs e)
        {
            String directory = cbxAddress.Text;
            String[] address = directory.Split(new char[] { '\\' });
            if (address.Length > 1)
            {
                
                    try
                    {
                        // usuwa ostatni folder z adresu

                        string dest = address[address.Length - 1];
                        // Replace with null removes every occurrence of the last segment's text
                        // from the whole address, not just the final one.
                        String Newdirectory = directory.Replace(dest, null);

                        //w przypadku katalogu root wywali blad, zapobiega temu znak '\\' na koncu
                        string DelEndDir = Newdirectory.Remove(Newdirectory.Length - 1);
                        // With only two parts the parent is a drive root, which needs its trailing
                        // backslash, so the untrimmed string is used.
                        if (address.Length > 2)
                            cbxAddress.Text = DelEndDir;
                        else
                            cbxAddress.Text = Newdirectory;

                        //pokazuje zawartosc nowego folderu
                        try
                        {
                            lvwExplorer.Items.Clear();
                            String[] dirs = Directory.GetDirectories(cbxAddress.Text);
                            String[] files = Directory.GetFiles(cbxAddress.Text);
                            foreach (String strDir in dirs)
                            {
                                // Folders here are added by full path with image index 0, while
                                // the other listings show only the last segment.
                                lvwExplorer.Items.Add(strDir, 0);
                            }
                            assignIcons(files);
                            if (!cbxAddress.Items.Contains(cbxAddress.Text))
                                cbxAddress.Items.Add(cbxAddress.Text);
                        }
                        catch (Exception err)
                        {
                            MessageBox.Show("Blad - " + err.Message);
                        }
                    }
                    catch (Exception e4)
                    { }
                
            }
            // A single-part address has no parent, for example "Root" set by btnHome_Click or a
            // bare "C:".
            if (address.Length == 1)
            {
                    MessageBox.Show("Nie mozna isc do poziomu wyzej");
                
            }
        }

        /// <summary>
        /// Resets both the tree and the list to drive roots, using image index 8 from the image
        /// lists. The address is set to "Root", which is not a real path, so Go or Enter there
        /// shows an error.
        /// </summary>
        private void btnHome_Click(object sender, EventArgs e)
        {
            lvwExplorer.Items.Clear();
            tvwDirs.Nodes.Clear();
            String[] drives = Directory.GetLogicalDrives();
            foreach (String drive in drives)
            {
                tvwDirs.Nodes.Add(drive);
                lvwExplorer.Items.Add(drive, 8);
            }
            cbxAddress.Text = "Root";
        }

        /// <summary>
        /// Like GoToDirectory, but also lists files through assignIcons.
        /// </summary>
        private void btnGo_Click(object sender, EventArgs e)
        {
            try
            {
                lvwExplorer.Items.Clear();
                String[] dirs = Directory.GetDirectories(cbxAddress.Text);
                String[] files = Directory.GetFiles(cbxAddress.Text);
                foreach (String strDir in dirs)
                {
                    String path = strDir;
                    char slash = '\\';
                    String eval = path.Split(slash)[path.Split(slash).Length - 1];
                    ListViewItem item = new ListViewItem(eval);
                    item.SubItems.Add("S");
                    lvwExplorer.Items.Add(item);

                }
                assignIcons(files);
                if (!cbxAddress.Items.Contains(cbxAddress.Text))
                    cbxAddress.Items.Add(cbxAddress.Text);
            }
            catch (Exception err)
            {
                MessageBox.Show("Blad - " + err.Message);
            }
        }

        /// <summary>
        /// Refreshes lvwExplorer from a status scan of cbxAddress.Text, and is called after nearly
        /// every change in this form. RetrieveAllEntries makes unchanged versioned items appear
        /// too, not only modified or unversioned ones. Only SvnException is caught. An empty status
        /// collection makes RemoveAt(0) throw ArgumentOutOfRangeException out of this method.
        /// </summary>
        private void DajPliki()
        {
            using (SvnClient client = new SvnClient())
            {
                client.Authentication.DefaultCredentials = KontoSvn("SvnHasloInstalacji");
                // Recursive retrieval of all status entries
                // to find all items in all working copy
                // sub directories as well.
                listViewTest.Items.Clear();
                lvwExplorer.Items.Clear();
                try
                {
                    Collection<SvnStatusEventArgs> statusCollection;
                    SvnStatusArgs statusArgs = new SvnStatusArgs();
                    statusArgs.RetrieveAllEntries = true;
                    client.GetStatus(cbxAddress.Text, statusArgs, out statusCollection);

                    // We remove the first element because that element is the working copy root 
                    // directory itself.
                    statusCollection.RemoveAt(0);

                    foreach (SvnStatusEventArgs file in statusCollection)
                    {
                        String path = file.Path;
                        char slash = '\\';
                        String eval = path.Split(slash)[path.Split(slash).Length - 1];

                        ListViewItem itemTest = new ListViewItem(eval);
                        // The full path goes into Tag. The delete and copy handlers act on Tag,
                        // while the visible text is only the last segment.
                        itemTest.Tag = path;
                        // The status column shows the enum name of the local content state, for
                        // example Normal, Modified, Added, Deleted or NotVersioned.
                        itemTest.SubItems.Add(file.LocalContentStatus.ToString());
                        lvwExplorer.Items.Add(itemTest);
                    }


                }
                catch (SvnException e)
                {
                    // The window title names proplist, but the call that failed is GetStatus.
                    MessageBox.Show(e.Message + Environment.NewLine
                             + "Error:" + e.SvnErrorCode,
                             "svn proplist error",
                             MessageBoxButtons.OK,
                             MessageBoxIcon.Error);
                }

            }
        }

        /// <summary>
        /// Puts the full paths from each selected row's Tag on the clipboard under the custom
        /// format name "ArrayList", which pasteToolStripMenuItem_Click reads back. SelectedItems[0]
        /// throws ArgumentOutOfRangeException when nothing is selected.
        /// </summary>
        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lvwExplorer.SelectedItems[0].Text != "")
            {
                ArrayList files = new ArrayList();
                foreach (ListViewItem item in lvwExplorer.SelectedItems)
                {
                    files.Add(item.Tag);
                }

                Clipboard.SetData("ArrayList", files);

            }
            else
                MessageBox.Show("Mozesz kopiowac tylko jeden element w tym samym czasie.", "Nie mozna skopiowac", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Copies each path from the clipboard into the current folder under its own last segment,
        /// then refreshes. When the clipboard holds no such data, GetData gives null and the
        /// foreach throws, which ends in the error message.
        /// </summary>
        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ArrayList files = (ArrayList)Clipboard.GetData("ArrayList");
                foreach (string _path in files)
                {

                    String path = _path;
                    char slash = '\\';
                    String eval = path.Split(slash)[path.Split(slash).Length - 1];

                    // The source "C:\x\a.txt" with the address "C:\App\ProdA\" gives
                    // "C:\App\ProdA\\a.txt", because appPath already ends in a backslash.
                    String _target = cbxAddress.Text + "\\" + eval;
                    // CopyFiles uses File.Copy, so a folder path fails inside it and is silently
                    // skipped. Only dropped folders go through CopyAll.
                    CopyFiles(_path, _target);
                    DajPliki();

                }
            }
            catch (Exception err)
            {
                MessageBox.Show("Blad - " + err.Message);
            }
        }

        /// <summary>
        /// Handles the menu entry labelled "Usun" (delete). It asks once for the whole selection.
        /// For each selected row it schedules an svn delete of the Tag path, then deletes the path
        /// on disk, then refreshes.
        /// </summary>
        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (lvwExplorer.SelectedItems[0].Text != "")
                {
                    // One confirmation covers every selected row.
                    if (MessageBox.Show("Czy na pewno chcesz usunać", "Usuwanie", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {

                        foreach (ListViewItem item in lvwExplorer.SelectedItems)
                        {
                            try
                            {
                                using (SvnClient client = new SvnClient())
                                {

                                    // Clearing first drops any cached or prompting providers, so
                                    // only the account from KontoSvn is offered.
                                    client.Authentication.Clear();
                                    client.Authentication.DefaultCredentials = KontoSvn("SvnHasloInstalacji");
                                   

                                    SvnCommitArgs svnCommitArgs = new SvnCommitArgs();
                                    string logMessage = appPath;
                                    svnCommitArgs.LogMessage = "Delete";
                                    SvnDeleteArgs a = new SvnDeleteArgs();
                                    a.Force = true;
                                    // Force lets the delete go ahead even for modified or
                                    // unversioned items. The deletion only reaches the repository
                                    // at the next commit from buttonCheckOut_Click.
                                    client.Delete(item.Tag.ToString(), a);
                                    System.Windows.Forms.MessageBox.Show("Plik został usuniety z repozytorium");

                                }
                            }
                            catch (Exception ex)
                            {
                                System.Windows.Forms.MessageBox.Show(ex.Message);
                            }
                            // This runs even when the svn delete failed, since it sits outside the
                            // inner try. On a folder path File.Delete throws, which leads to the
                            // outer catch.
                            File.Delete(item.Tag.ToString());
                            DajPliki();
                        }
                    }
                }
                else
                    System.Windows.Forms.MessageBox.Show("Mozesz usunac tylko jeden plik w tym samym czasie.");
            }
            catch (Exception e1)
            {
                // Reached, for example, when nothing is selected (SelectedItems[0] throws) or when
                // File.Delete fails. The folder is then removed recursively by its Tag path. Rows
                // without a Tag throw here and nothing is removed.
                try
                {
                    Directory.Delete(lvwExplorer.SelectedItems[0].Tag.ToString(), true);
                }
                catch (Exception e2)
                {
                    MessageBox.Show("Blad - " + e1.Message, "Blad", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                DajPliki();
            }
        }

        /// <summary>
        /// Creates "NewFolder" in the current folder and schedules it for adding. CreateDirectory
        /// does not fail when the folder exists, and Force lets Add pass over an item already under
        /// version control. There is no try here, so an SvnException escapes the handler.
        /// </summary>
        private void createFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Directory.CreateDirectory(cbxAddress.Text + "\\NewFolder");
            using (SvnClient client = new SvnClient())
            {
               
                client.Authentication.Clear();
                client.Authentication.DefaultCredentials = KontoSvn("SvnHasloInstalacji");

                SvnCommitArgs svnCommitArgs = new SvnCommitArgs();
                string logMessage = appPath;
                svnCommitArgs.LogMessage = "Add";
                SvnAddArgs a = new SvnAddArgs();
                a.Depth = SvnDepth.Infinity;
                a.Force = true;
                // With infinite depth, any content already placed in the folder is scheduled as
                // well.
                client.Add(cbxAddress.Text + "\\NewFolder", a);
                System.Windows.Forms.MessageBox.Show("Folder został dodany");
                DajPliki();
            }
            
            
            }


        private void viewToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Checks out a fixed repository URL into a folder picked in the browser dialog. The button
        /// is created with Visible set to false. Any failure, including a cancelled dialog path,
        /// ends silently.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                using (SvnClient sc = new SvnClient())
                {
                    sc.Authentication.Clear();
                    sc.Authentication.DefaultCredentials = KontoSvn("SvnHasloInstalacji");
                    if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                    {
                        String _path = folderBrowserDialog1.SelectedPath;
                        sc.CheckOut(new Uri("http://svn.example/UPDATE"), _path);
                    }

                }
            }
            catch (Exception e1)
            {
            }
        }

        /// <summary>
        /// Copies the first selected row's name as text. SelectedItems[0] is evaluated before the
        /// Count test, so an empty selection throws before that test runs.
        /// </summary>
        private void zmienNazweToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lvwExplorer.SelectedItems[0].Text != "" && lvwExplorer.SelectedItems.Count == 1)
            {
                Clipboard.SetText(lvwExplorer.SelectedItems[0].Text);
            }
            else
                MessageBox.Show("Mozesz kopiowac tylko jeden element w tym samym czasie.", "Nie mozna skopiowac", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        

        /// <summary>
        /// Main entry when a product is picked. It sets the product folder and the address. If the
        /// folder is missing, it offers a checkout of the product's SvnUrl, and otherwise it just
        /// refreshes. If the first selection ever raised has index -1, _Licencja is still null and
        /// building the path throws NullReferenceException.
        /// </summary>
        private void listBoxWyborLicencji_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBoxWyborLicencji.SelectedIndex >= 0)
            {
                _Licencja = ((Licencja)listBoxWyborLicencji.Items[listBoxWyborLicencji.SelectedIndex]);
                
                
            }

            // For an executable in "C:\App" and a product named "ProdA", the address becomes
            // "C:\App\ProdA\".
            appPath = Path.GetDirectoryName(Application.ExecutablePath);
            appPath = appPath + "\\" + _Licencja.Nazwa + "\\";
            cbxAddress.Text = appPath;

           

            //////////POBIERANIE PRODUKTU///////////////

            String propmt = "Czy pobrać produkt?";
            String prodT = "Pobieranie produktu";
            MessageBoxButtons button = MessageBoxButtons.YesNo;
            // Only the folder's existence decides whether to check out. A folder that exists but
            // is not a working copy makes DajPliki show an SvnException.
            if (!Directory.Exists(cbxAddress.Text))
            {
                DialogResult r = MessageBox.Show(this, propmt, prodT, button, MessageBoxIcon.Question);
                if (r == DialogResult.Yes)
                {
                    try
                    {
                        using (SvnClient svnClient = new SvnClient())
                        {
                            svnClient.Authentication.Clear();
                            svnClient.Authentication.DefaultCredentials = KontoSvn("SvnHasloInstalacji");
                            // Checks out HEAD of the product's repository URL into the product
                            // folder. Errors are dropped by the empty catch.
                            svnClient.CheckOut(new Uri(_Licencja.AdresSVN), cbxAddress .Text);

                        }
                    }

                    catch (Exception exc)
                    {

                    }
                    // This runs whether or not the checkout succeeded.
                    DajPliki();
                }
                else
                {
                    // Declining leaves the list empty and creates no folder, so the question
                    // returns on the next selection.
                    lvwExplorer.Items.Clear();

                }
            }
            else
            {
                DajPliki();
            }

        }

        /// <summary>
        /// Handles the button labelled "Zatwierdz". It commits the whole working copy at the
        /// current address with the log message "Comit". That includes every add and delete
        /// scheduled by the other handlers.
        /// </summary>
        private void buttonCheckOut_Click(object sender, EventArgs e)
        {
            try
            {
                
                using (SvnClient svnClient = new SvnClient())
                {
                    svnClient.Authentication.Clear();
                    svnClient.Authentication.DefaultCredentials = KontoSvn("SvnHasloInstalacji");
                    SvnCommitArgs svnCommitArgs = new SvnCommitArgs();
                    String logMessage = appPath;
                    svnCommitArgs.LogMessage = "Comit";

                    // Commit works recursively from the given path, so a subfolder address commits
                    // only that part.
                    svnClient.Commit(cbxAddress.Text, svnCommitArgs);
                    System.Windows.Forms.MessageBox.Show("Commit wykonany poprawnie");
                    DajPliki();
                }
            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// Updates the working copy to HEAD. A failure is shown, and the success message appears
        /// only when Update returns.
        /// </summary>
        private void buttonPobierz_Click(object sender, EventArgs e)
        {
            try
            {
                using (SvnClient svnClient = new SvnClient())
                {
                    svnClient.Authentication.Clear();
                    svnClient.Authentication.DefaultCredentials = KontoSvn("SvnHasloInstalacji");
                    // Update takes the working copy to HEAD, merging repository changes into local
                    // edits.
                    svnClient.Update(cbxAddress.Text);
                    System.Windows.Forms.MessageBox.Show("Update wykonany poprawnie");
                    DajPliki();
                }
            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// Takes a target product from the WyborProduktu dialog and switches the form to it. It
        /// overwrites the target folder with the target's repository HEAD, then with the current
        /// product's working copy, then schedules every reported item for adding. Nothing is
        /// committed here, which is left to buttonCheckOut_Click.
        /// </summary>
        private void buttonWrzuc_Click(object sender, EventArgs e)
        {
            try
            {
                
                // The dialog gets the product XML and the current list index, and its chosen
                // Licencja is read from wybranaPozycja.
                WyborProduktu WyborProduktu = new WyborProduktu(_licencje, listBoxWyborLicencji.SelectedIndex);
                if (WyborProduktu.ShowDialog() == DialogResult.OK)
                {
                    Licencja Licencja = WyborProduktu.wybranaPozycja;

                    // The source folder is captured before cbxAddress is pointed at the target.
                    String sSource = cbxAddress.Text;

                    // When the index changes, setting SelectedIndex raises the list's selection
                    // handler, which may check out or refresh the target folder before the exports
                    // below. If the name is not found the index becomes -1, and SelectedItem below
                    // is null, giving an error in the message box.
                    listBoxWyborLicencji.SelectedIndex = listBoxWyborLicencji.FindStringExact(Licencja.Nazwa);
                    
                    appPath = Path.GetDirectoryName(Application.ExecutablePath);
                    appPath = appPath + "\\" + Licencja.Nazwa + "\\";
                    cbxAddress.Text = appPath;
                    
                    
                    String sTarget = cbxAddress.Text;
                    using (SvnClient client = new SvnClient())
                    {

                        client.Authentication.Clear();
                        client.Authentication.DefaultCredentials = KontoSvn("SvnHasloInstalacji");
                        // The export URL comes from the list selection, so it depends on the
                        // FindStringExact match above.
                        String ExportAdress = ((Licencja)(listBoxWyborLicencji.SelectedItem)).AdresSVN;

                       


                        //// COPIOWANIE Z REPOZYTORIUM NA DYSK LOKALNY

                        SvnUriTarget svnin = new SvnUriTarget(ExportAdress);
                        SvnExportArgs svnExArgs = new SvnExportArgs();
                        svnExArgs.Overwrite = true;
                        // Overwrite lets the export write into the existing target folder and
                        // replace files there.
                        client.Export(new Uri(ExportAdress), sTarget, svnExArgs);


                        //// COPIOWANIE Z DYSKU LOCALOWEGO DO REPOZYTORIUM

                        // The source product's working copy, with its local changes, is exported
                        // over the chosen product's folder.
                        client.Export(sSource, sTarget, svnExArgs);
                        Collection<SvnStatusEventArgs> statusCollection;
                        SvnStatusArgs statusArgs = new SvnStatusArgs();
                        // Without RetrieveAllEntries, the scan reports only changed and
                        // unversioned items, so Add is called just for those. Force lets
                        // already-versioned ones pass without error.
                        client.GetStatus(sTarget,statusArgs, out statusCollection);
                        foreach (SvnStatusEventArgs file in statusCollection)
                        {
                            /////////////////////////////////////////////// Parsowanie nazwy
                            char slash = '\\';
                            String path1 = sSource;
                            
                            String Name = path1.Split(slash)[path1.Split(slash).Length - 1];
                            

                            SvnCommitArgs svnCommitArgs = new SvnCommitArgs();
                            String path = file.Path;
                            svnCommitArgs.LogMessage = "Add";
                            SvnAddArgs a = new SvnAddArgs();
                            a.Depth = SvnDepth.Infinity;
                            a.Force = true;
                            client.Add(file.Path, a);
                        }

                    }
                }
            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show(exc.Message);
            }
        }

        private void lvwExplorer_DragDrop(object sender, DragEventArgs e)
        {

        }

        private void buttonDodajPlik_Click(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Schedules the first selected row for adding. Its infinite depth also covers a folder's
        /// contents. The path passed is the row's Text, which DajPliki sets to the bare last
        /// segment.
        /// </summary>
        private void dodajPlikToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                using (SvnClient client = new SvnClient())
                {

                    client.Authentication.Clear();
                    client.Authentication.DefaultCredentials = KontoSvn("SvnHasloInstalacji");
                    SvnCommitArgs svnCommitArgs = new SvnCommitArgs();
                    String logMessage = appPath;
                    svnCommitArgs.LogMessage = "Add";
                    SvnAddArgs a = new SvnAddArgs();
                    a.Depth = SvnDepth.Infinity;
                    a.Force = true;
                    client.Add(lvwExplorer.SelectedItems[0].Text, a);
                    System.Windows.Forms.MessageBox.Show("Plik został dodany do repozytorium");
                    DajPliki();
                }
            }
            catch (Exception e1)
            {
                System.Windows.Forms.MessageBox.Show(e1.Message);
            }
        }

        /// <summary>
        /// Schedules an svn delete of the first selected row by its Text, the bare name shown in
        /// the list. Force allows modified items, and the change needs a commit to reach the
        /// repository.
        /// </summary>
        private void usunZSvnToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                using (SvnClient client = new SvnClient())
                {

                    client.Authentication.Clear();
                    client.Authentication.DefaultCredentials = KontoSvn("SvnHasloInstalacji");
                    SvnCommitArgs svnCommitArgs = new SvnCommitArgs();
                    String logMessage = appPath;
                    svnCommitArgs.LogMessage = "Delete";
                    SvnDeleteArgs a = new SvnDeleteArgs();
                    a.Force = true;
                    client.Delete(lvwExplorer.SelectedItems[0].Text, a);
                    System.Windows.Forms.MessageBox.Show("Plik został usuniety z repozytorium");
                    DajPliki();
                }
            }
            catch (Exception e1)
            {
                System.Windows.Forms.MessageBox.Show(e1.Message);
            }
        }

        /// <summary>
        /// Handles drops of files or folders from Explorer, and is wired to DragDrop alongside the
        /// empty lvwExplorer_DragDrop. Existing files go through CopyFiles and anything else
        /// through CopyAll, with a refresh after each item. The try is per item, so one failed item
        /// does not stop the rest.
        /// </summary>
        private void lvwExplorer_DropFiles(object sender, DragEventArgs e)
        {
            String[] formats = e.Data.GetFormats(true);
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                String[] files = (String[])e.Data.GetData(DataFormats.FileDrop);


                foreach (string _path in files)
                {

                    String path = _path;
                    char slash = '\\';
                    String eval = path.Split(slash)[path.Split(slash).Length - 1];

                    String _target = cbxAddress.Text + "\\" + eval;

                    try
                    {
                        // Any dropped path that is not an existing file is treated as a folder.
                        if (File.Exists(_path))
                        {
                            CopyFiles(_path, _target);
                        }
                        else
                        {
                            DirectoryInfo df1 = new DirectoryInfo(_path);
                            DirectoryInfo df2 = new DirectoryInfo(_target);

                            CopyAll(df1, df2);
                        }
                        DajPliki();


                    }
                    catch (Exception e1)
                    {
                        MessageBox.Show("Blad - " + e1.Message);

                    }
                }


            }
        }

        /// <summary>
        /// Copies one file into the working copy and schedules it for adding, then shows a message
        /// and refreshes. Every exception is swallowed, so a failed copy gives no message.
        /// </summary>
        private void CopyFiles(string _path, string _target)
        {
            try
            {
                string targetPath = _path;

                string destFile = _target;

                // Overwrite is false, so a file already at the target throws, and the file is then
                // neither copied nor added.
                File.Copy(targetPath, destFile, false);

                using (SvnClient client = new SvnClient())
                {

                    client.Authentication.Clear();
                    client.Authentication.DefaultCredentials = KontoSvn("SvnHasloInstalacji");

                    SvnCommitArgs svnCommitArgs = new SvnCommitArgs();
                    String logMessage = appPath;
                    svnCommitArgs.LogMessage = "Add";
                    SvnAddArgs a = new SvnAddArgs();
                    a.Depth = SvnDepth.Infinity;
                    a.Force = true;
                    // Force makes Add succeed when the file is already under version control.
                    client.Add(_target, a);

                    /////WYSWIETLANIE WIADOMOSCI
                    System.Windows.Forms.MessageBox.Show("Plik został dodany do repozytorium");
                    DajPliki();

                }
            }
            catch (Exception e1)
            {
            }

        }

        /// <summary>
        /// Copies a folder tree with CopyAll, then calls Add with Force for each item that a
        /// default status scan of the target reports. Errors are swallowed.
        /// </summary>
        private void CopyDirectorySVN(string _path, string _target, DirectoryInfo df1, DirectoryInfo df2)
        {
            try
            {
                string targetPath = _path;

                string destFile = _target;

                CopyAll(df1, df2);

                using (SvnClient client = new SvnClient())
                {

                    client.Authentication.Clear();
                    client.Authentication.DefaultCredentials = KontoSvn("SvnHasloInstalacji");

                    Collection<SvnStatusEventArgs> statusCollection;
                    SvnStatusArgs statusArgs = new SvnStatusArgs();
                    // Without RetrieveAllEntries, only changed and unversioned entries come back,
                    // which are the ones still needing an Add.
                    client.GetStatus(_target, statusArgs, out statusCollection);
                    foreach (SvnStatusEventArgs file in statusCollection)
                    {
                        SvnCommitArgs svnCommitArgs = new SvnCommitArgs();
                        svnCommitArgs.LogMessage = "Add";
                        SvnAddArgs a = new SvnAddArgs();
                        a.Depth = SvnDepth.Infinity;
                        a.Force = true;
                        client.Add(file.Path, a);
                    }


                    /////WYSWIETLANIE WIADOMOSCI
                    System.Windows.Forms.MessageBox.Show("Plik został dodany do repozytorium");
                }

            }
            catch (Exception e1)
            {
            }

        }


        /// <summary>
        /// Recursively copies source into target and schedules the new items for adding. It creates
        /// target and adds it when missing, copies each file with overwrite, then recurses into
        /// each subfolder. Failures for single files or subfolders are swallowed, so the copy goes
        /// on with the rest.
        /// </summary>
        public static void CopyAll(DirectoryInfo source, DirectoryInfo target)
        {
            // Check if the target directory exists, if not, create it.
            if (Directory.Exists(target.FullName) == false)
            {
                // A newly created folder is added right away. Files copied into it afterwards are
                // picked up by the Add calls in the file loop.
                Directory.CreateDirectory(target.FullName);
                using (SvnClient client = new SvnClient())
                {

                    client.Authentication.Clear();
                    client.Authentication.DefaultCredentials = KontoSvn("SvnHasloInstalacji");
                    SvnCommitArgs svnCommitArgs = new SvnCommitArgs();
                    
                    svnCommitArgs.LogMessage = "Add";
                    SvnAddArgs a = new SvnAddArgs();
                    a.Depth = SvnDepth.Infinity;
                    a.Force = true;
                    client.Add(target.FullName, a);
                }
            }

            // Copy each file into it’s new directory.
            foreach (FileInfo fi in source.GetFiles())
            {
                try
                {
                    // Copying with overwrite true replaces files of the same name in the target.
                    fi.CopyTo(Path.Combine(target.ToString(), fi.Name), true);
                    using (SvnClient client = new SvnClient())
                    {
                        client.Authentication.Clear();
                        client.Authentication.DefaultCredentials = KontoSvn("SvnHasloInstalacji");
                        SvnCommitArgs svnCommitArgs = new SvnCommitArgs();
                        svnCommitArgs.LogMessage = "Add";
                        SvnAddArgs a = new SvnAddArgs();
                        a.Depth = SvnDepth.Infinity;
                        a.Force = true;
                        // Add is called on the folder, not the file. With infinite depth and Force
                        // it schedules any unversioned items inside, including the file just
                        // copied.
                        client.Add(target.FullName, a);
                    }
                }
                catch (Exception Ex)
                {
                    
                }
            }

            // Copy each subdirectory using recursion.
            foreach (DirectoryInfo diSourceSubDir in source.GetDirectories())
            {
                try
                {
                    // CreateSubdirectory makes the folder before the recursive call. The existence
                    // check there is therefore false, and that call's own Add comes only from its
                    // file loop.
                    DirectoryInfo nextTargetSubDir =
                    target.CreateSubdirectory(diSourceSubDir.Name);
                    CopyAll(diSourceSubDir, nextTargetSubDir);
                }
                catch (Exception e1)
                { }
            }
            



        }

        /// <summary>
        /// Only file-drop data gets the Copy effect. Other data gets None, so no drop is raised for
        /// it.
        /// </summary>
        private void lvwExplorer_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Renames the edited row's file or folder on disk inside the current folder, then
        /// refreshes. When the edit is cancelled, e.Label is null and ToString throws, which is
        /// swallowed. This is a plain file-system move, so Subversion then reports the old path as
        /// missing and the new one as unversioned.
        /// </summary>
        private void lvwExplorer_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            try
            {
                // FocusedItem.Text still holds the old name here, because AfterLabelEdit runs
                // before the new label is applied.
                string source = Path.GetFileName(lvwExplorer.FocusedItem.Text);
                if (File.Exists(lvwExplorer.FocusedItem.Text))
                {
                    File.Move(Path.Combine(cbxAddress.Text, lvwExplorer.FocusedItem.Text), Path.Combine(cbxAddress.Text, e.Label.ToString()));

                }
                else
                {
                    Directory.Move(Path.Combine(cbxAddress.Text, lvwExplorer.FocusedItem.Text), Path.Combine(cbxAddress.Text, e.Label.ToString()));

                }
                DajPliki();
            }
            catch (Exception e1)
            {

            }
        }

        private void cbxAddress_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Handles a button that is created with Visible set to false. It fills listViewTest with
        /// the full path and local status of every entry under the current address. It works the
        /// same way as DajPliki, but keeps paths whole and sets no Tag.
        /// </summary>
        private void buttonTest_Click(object sender, EventArgs e)
        {
            using (SvnClient client = new SvnClient())
            {
                client.Authentication.DefaultCredentials = KontoSvn("SvnHasloInstalacji");
                // Recursive retrieval of all status entries
                // to find all items in all working copy
                // sub directories as well.
                try
                {
                    Collection<SvnStatusEventArgs> statusCollection;
                    SvnStatusArgs statusArgs = new SvnStatusArgs();
                    statusArgs.RetrieveAllEntries = true;
                    client.GetStatus(cbxAddress.Text, statusArgs, out statusCollection);

                    // We remove the first element because that element is the working copy root 
                    // directory itself.
                    statusCollection.RemoveAt(0);

                    foreach (SvnStatusEventArgs file in statusCollection)
                    {
                        ListViewItem itemTest = new ListViewItem(file.Path);
                        itemTest.SubItems.Add(file.LocalContentStatus.ToString());
                        listViewTest.Items.Add(itemTest);
                    }


                }
                catch (SvnException e1)
                {
                    MessageBox.Show(e1.Message + Environment.NewLine
                             + "Error:" + e1.SvnErrorCode,
                             "svn proplist error",
                             MessageBoxButtons.OK,
                             MessageBoxIcon.Error);
                }

            }
        }

        /// <summary>
        /// Takes a product, a revision and a version name from the NowaWersja dialog. It checks out
        /// that product's repository at that revision into the "PI" folder beside the executable,
        /// in a subfolder named after the version. Any failure is swallowed.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            try
            {
                NowaWersja NowaWersja = new NowaWersja(_licencje, listBoxWyborLicencji.SelectedIndex);
                if (NowaWersja.ShowDialog() == DialogResult.OK)
                {
                    Licencja Licencja = NowaWersja.wybranaPozycja;

                    // Selecting the product by name can raise the list's selection handler, which
                    // updates the address and may offer a checkout.
                    listBoxWyborLicencji.SelectedIndex = listBoxWyborLicencji.FindStringExact(Licencja.Nazwa);

                    SvnRevision wybranaRewizja = new SvnRevision(NowaWersja.wybranaRewizja);

                    /////////////////Pobranie wybranej wersji do katalogu PI        

                    /////////////////przygotowanie odpowiedniego katalogu
                    DirectoryInfo df2 = new DirectoryInfo(Path.GetDirectoryName(Application.ExecutablePath) + "\\PI");
                    // The "PI" folder is created the first time a version is fetched.
                    if (!df2.Exists)
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(Application.ExecutablePath) + "\\PI");

                    }

                    ///////////////// przygotowanie katalogu docelowego
                    String destDir = Path.GetDirectoryName(Application.ExecutablePath) + "\\PI\\" + NowaWersja.nazwaWersji;



                    using (SvnClient svnClient = new SvnClient())
                    {
                        svnClient.Authentication.Clear();
                        svnClient.Authentication.DefaultCredentials = KontoSvn("SvnHasloInstalacji");
                        String changes = ((Licencja)(listBoxWyborLicencji.SelectedItem)).AdresSVN;

                        SvnUriTarget svnin = new SvnUriTarget(changes);

                        SvnCheckOutArgs svnoutArgs = new SvnCheckOutArgs();
                        svnoutArgs.Revision = wybranaRewizja;

                        // The checkout creates destDir itself. The checkout fails with an
                        // SvnException, swallowed by the empty catch, if that folder already holds
                        // a working copy of another URL.
                        svnClient.CheckOut(new Uri(changes), destDir, svnoutArgs);


                        System.Windows.Forms.MessageBox.Show("Dodano nowa wersje");
                    }
                }
            }
            catch (Exception e1)
            {

            }
            // This runs after a cancel or a failure too, and refreshes the current product folder
            // rather than the new version folder.
            DajPliki();
        }

        /// <summary>
        /// The components container owns the image lists and the context menu created with it, so
        /// disposing it frees them along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrzygotujInstalacje));
            this.lvwExplorer = new System.Windows.Forms.ListView();
            this.N = new System.Windows.Forms.ColumnHeader();
            this.S = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.tvwDirs = new System.Windows.Forms.TreeView();
            this.cbxAddress = new System.Windows.Forms.ComboBox();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.listBoxWyborLicencji = new DevExpress.XtraEditors.ListBoxControl();
            this.buttonCheckOut = new System.Windows.Forms.Button();
            this.buttonPobierz = new System.Windows.Forms.Button();
            this.buttonWrzuc = new System.Windows.Forms.Button();
            this.buttonDodajPlik = new System.Windows.Forms.Button();
            this.buttonUsunPlik = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.listViewTest = new System.Windows.Forms.ListView();
            this.Nazwa = new System.Windows.Forms.ColumnHeader();
            this.Status = new System.Windows.Forms.ColumnHeader();
            this.buttonTest = new System.Windows.Forms.Button();
            this.btnHome = new System.Windows.Forms.PictureBox();
            this.btnGo = new System.Windows.Forms.PictureBox();
            this.btnFolderUp = new System.Windows.Forms.PictureBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxWyborLicencji)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnHome)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnGo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFolderUp)).BeginInit();
            this.SuspendLayout();
            // 
            // lvwExplorer
            // 
            this.lvwExplorer.AllowDrop = true;
            this.lvwExplorer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvwExplorer.BackColor = System.Drawing.Color.White;
            this.lvwExplorer.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.N,
            this.S});
            this.lvwExplorer.ContextMenuStrip = this.contextMenuStrip1;
            this.lvwExplorer.ForeColor = System.Drawing.Color.Black;
            this.lvwExplorer.LabelEdit = true;
            this.lvwExplorer.LargeImageList = this.imageList1;
            this.lvwExplorer.Location = new System.Drawing.Point(219, 22);
            this.lvwExplorer.Name = "lvwExplorer";
            this.lvwExplorer.Size = new System.Drawing.Size(653, 394);
            this.lvwExplorer.SmallImageList = this.imageList2;
            this.lvwExplorer.TabIndex = 0;
            this.lvwExplorer.UseCompatibleStateImageBehavior = false;
            this.lvwExplorer.View = System.Windows.Forms.View.Details;
            this.lvwExplorer.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.lvwExplorer_AfterLabelEdit);
            this.lvwExplorer.DoubleClick += new System.EventHandler(this.lvwExplorer_DoubleClick);
            this.lvwExplorer.DragDrop += new System.Windows.Forms.DragEventHandler(this.lvwExplorer_DragDrop);
            this.lvwExplorer.DragEnter += new System.Windows.Forms.DragEventHandler(this.lvwExplorer_DragEnter);
            this.lvwExplorer.DragDrop += new System.Windows.Forms.DragEventHandler(this.lvwExplorer_DropFiles);
            // 
            // N
            // 
            this.N.Text = "Nazwa";
            this.N.Width = 402;
            // 
            // S
            // 
            this.S.Text = "Status";
            this.S.Width = 283;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2,
            this.pasteToolStripMenuItem,
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.createFolderToolStripMenuItem,
            this.toolStripMenuItem1,
            this.closeToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(151, 126);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(147, 6);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.pasteToolStripMenuItem.Text = "Wklej";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.cutToolStripMenuItem.Text = "Usun";
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.copyToolStripMenuItem.Text = "Kopiuj";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // createFolderToolStripMenuItem
            // 
            this.createFolderToolStripMenuItem.Name = "createFolderToolStripMenuItem";
            this.createFolderToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.createFolderToolStripMenuItem.Text = "Utworz folder";
            this.createFolderToolStripMenuItem.Click += new System.EventHandler(this.createFolderToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(147, 6);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.closeToolStripMenuItem.Text = "Zamknij";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "windows ordner.png");
            this.imageList1.Images.SetKeyName(1, "New Icon.PNG");
            this.imageList1.Images.SetKeyName(2, "image_icon.jpg");
            this.imageList1.Images.SetKeyName(3, "video_icon.png");
            this.imageList1.Images.SetKeyName(4, "text_icon.png");
            this.imageList1.Images.SetKeyName(5, "word_icon.png");
            this.imageList1.Images.SetKeyName(6, "exe_icon.gif");
            this.imageList1.Images.SetKeyName(7, "icon-installer_windows.png");
            this.imageList1.Images.SetKeyName(8, "drive_icon_new.png");
            this.imageList1.Images.SetKeyName(9, "dll_icon.png");
            this.imageList1.Images.SetKeyName(10, "System-Shortcut-icon.png");
            this.imageList1.Images.SetKeyName(11, "add.JPG");
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "windows ordner.png");
            this.imageList2.Images.SetKeyName(1, "New Icon.PNG");
            this.imageList2.Images.SetKeyName(2, "image_icon.jpg");
            this.imageList2.Images.SetKeyName(3, "video_icon.png");
            this.imageList2.Images.SetKeyName(4, "text_icon.png");
            this.imageList2.Images.SetKeyName(5, "word_icon.png");
            this.imageList2.Images.SetKeyName(6, "exe_icon.gif");
            this.imageList2.Images.SetKeyName(7, "icon-installer_windows.png");
            this.imageList2.Images.SetKeyName(8, "drive_icon_new.png");
            this.imageList2.Images.SetKeyName(9, "dll_icon.png");
            this.imageList2.Images.SetKeyName(10, "System-Shortcut-icon.png");
            this.imageList2.Images.SetKeyName(11, "add.JPG");
            // 
            // tvwDirs
            // 
            this.tvwDirs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.tvwDirs.BackColor = System.Drawing.Color.White;
            this.tvwDirs.ForeColor = System.Drawing.Color.Black;
            this.tvwDirs.Location = new System.Drawing.Point(878, 310);
            this.tvwDirs.Name = "tvwDirs";
            this.tvwDirs.Size = new System.Drawing.Size(114, 56);
            this.tvwDirs.TabIndex = 1;
            this.tvwDirs.Visible = false;
            this.tvwDirs.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwDirs_AfterSelect);
            // 
            // cbxAddress
            // 
            this.cbxAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxAddress.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cbxAddress.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbxAddress.BackColor = System.Drawing.Color.White;
            this.cbxAddress.ForeColor = System.Drawing.Color.Black;
            this.cbxAddress.FormattingEnabled = true;
            this.cbxAddress.Location = new System.Drawing.Point(240, 368);
            this.cbxAddress.Name = "cbxAddress";
            this.cbxAddress.Size = new System.Drawing.Size(481, 21);
            this.cbxAddress.TabIndex = 3;
            this.cbxAddress.Visible = false;
            this.cbxAddress.SelectedIndexChanged += new System.EventHandler(this.cbxAddress_SelectedIndexChanged);
            this.cbxAddress.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbxAddress_KeyDown);
            // 
            // listBoxWyborLicencji
            // 
            this.listBoxWyborLicencji.Location = new System.Drawing.Point(21, 44);
            this.listBoxWyborLicencji.Name = "listBoxWyborLicencji";
            this.listBoxWyborLicencji.Size = new System.Drawing.Size(165, 372);
            this.listBoxWyborLicencji.TabIndex = 45;
            this.listBoxWyborLicencji.SelectedIndexChanged += new System.EventHandler(this.listBoxWyborLicencji_SelectedIndexChanged);
            // 
            // buttonCheckOut
            // 
            this.buttonCheckOut.Location = new System.Drawing.Point(882, 55);
            this.buttonCheckOut.Name = "buttonCheckOut";
            this.buttonCheckOut.Size = new System.Drawing.Size(115, 26);
            this.buttonCheckOut.TabIndex = 48;
            this.buttonCheckOut.Text = "Zatwierdz";
            this.buttonCheckOut.UseVisualStyleBackColor = true;
            this.buttonCheckOut.Click += new System.EventHandler(this.buttonCheckOut_Click);
            // 
            // buttonPobierz
            // 
            this.buttonPobierz.Location = new System.Drawing.Point(882, 22);
            this.buttonPobierz.Name = "buttonPobierz";
            this.buttonPobierz.Size = new System.Drawing.Size(116, 24);
            this.buttonPobierz.TabIndex = 47;
            this.buttonPobierz.Text = "Odsiwez / Pobierz";
            this.buttonPobierz.UseVisualStyleBackColor = true;
            this.buttonPobierz.Click += new System.EventHandler(this.buttonPobierz_Click);
            // 
            // buttonWrzuc
            // 
            this.buttonWrzuc.Location = new System.Drawing.Point(882, 87);
            this.buttonWrzuc.Name = "buttonWrzuc";
            this.buttonWrzuc.Size = new System.Drawing.Size(116, 46);
            this.buttonWrzuc.TabIndex = 46;
            this.buttonWrzuc.Text = "Wrzuc do pdrodukcyjnej";
            this.buttonWrzuc.UseVisualStyleBackColor = true;
            this.buttonWrzuc.Click += new System.EventHandler(this.buttonWrzuc_Click);
            // 
            // buttonDodajPlik
            // 
            this.buttonDodajPlik.Location = new System.Drawing.Point(877, 230);
            this.buttonDodajPlik.Name = "buttonDodajPlik";
            this.buttonDodajPlik.Size = new System.Drawing.Size(115, 26);
            this.buttonDodajPlik.TabIndex = 49;
            this.buttonDodajPlik.Text = "Dodaj plik";
            this.buttonDodajPlik.UseVisualStyleBackColor = true;
            this.buttonDodajPlik.Visible = false;
            this.buttonDodajPlik.Click += new System.EventHandler(this.buttonDodajPlik_Click);
            // 
            // buttonUsunPlik
            // 
            this.buttonUsunPlik.Location = new System.Drawing.Point(877, 262);
            this.buttonUsunPlik.Name = "buttonUsunPlik";
            this.buttonUsunPlik.Size = new System.Drawing.Size(115, 26);
            this.buttonUsunPlik.TabIndex = 50;
            this.buttonUsunPlik.Text = "Usun plik";
            this.buttonUsunPlik.UseVisualStyleBackColor = true;
            this.buttonUsunPlik.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 13);
            this.label1.TabIndex = 51;
            this.label1.Text = "Produkty";
            // 
            // listViewTest
            // 
            this.listViewTest.AllowDrop = true;
            this.listViewTest.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewTest.BackColor = System.Drawing.Color.White;
            this.listViewTest.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Nazwa,
            this.Status});
            this.listViewTest.ContextMenuStrip = this.contextMenuStrip1;
            this.listViewTest.ForeColor = System.Drawing.Color.Black;
            this.listViewTest.LabelEdit = true;
            this.listViewTest.LargeImageList = this.imageList2;
            this.listViewTest.Location = new System.Drawing.Point(213, 429);
            this.listViewTest.Name = "listViewTest";
            this.listViewTest.Size = new System.Drawing.Size(653, 22);
            this.listViewTest.SmallImageList = this.imageList2;
            this.listViewTest.TabIndex = 52;
            this.listViewTest.UseCompatibleStateImageBehavior = false;
            this.listViewTest.View = System.Windows.Forms.View.Details;
            this.listViewTest.Visible = false;
            // 
            // Nazwa
            // 
            this.Nazwa.Text = "Nazwa";
            this.Nazwa.Width = 259;
            // 
            // Status
            // 
            this.Status.Text = "Status";
            this.Status.Width = 368;
            // 
            // buttonTest
            // 
            this.buttonTest.Location = new System.Drawing.Point(878, 467);
            this.buttonTest.Name = "buttonTest";
            this.buttonTest.Size = new System.Drawing.Size(115, 26);
            this.buttonTest.TabIndex = 53;
            this.buttonTest.Text = "Usun plik";
            this.buttonTest.UseVisualStyleBackColor = true;
            this.buttonTest.Visible = false;
            this.buttonTest.Click += new System.EventHandler(this.buttonTest_Click);
            // 
            // btnHome
            // 
            this.btnHome.Image = ((System.Drawing.Image)(resources.GetObject("btnHome.Image")));
            this.btnHome.Location = new System.Drawing.Point(131, 368);
            this.btnHome.Name = "btnHome";
            this.btnHome.Size = new System.Drawing.Size(35, 34);
            this.btnHome.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btnHome.TabIndex = 8;
            this.btnHome.TabStop = false;
            this.btnHome.Visible = false;
            this.btnHome.Click += new System.EventHandler(this.btnHome_Click);
            // 
            // btnGo
            // 
            this.btnGo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGo.Image = ((System.Drawing.Image)(resources.GetObject("btnGo.Image")));
            this.btnGo.Location = new System.Drawing.Point(739, 368);
            this.btnGo.Name = "btnGo";
            this.btnGo.Size = new System.Drawing.Size(32, 21);
            this.btnGo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btnGo.TabIndex = 9;
            this.btnGo.TabStop = false;
            this.btnGo.Visible = false;
            this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
            // 
            // btnFolderUp
            // 
            this.btnFolderUp.Image = ((System.Drawing.Image)(resources.GetObject("btnFolderUp.Image")));
            this.btnFolderUp.Location = new System.Drawing.Point(184, 369);
            this.btnFolderUp.Name = "btnFolderUp";
            this.btnFolderUp.Size = new System.Drawing.Size(38, 34);
            this.btnFolderUp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btnFolderUp.TabIndex = 7;
            this.btnFolderUp.TabStop = false;
            this.btnFolderUp.Visible = false;
            this.btnFolderUp.Click += new System.EventHandler(this.btnFolderUp_Click);
            // 
            // button1
            // 
            this.button1.Image = global::SVNManager.Properties.Resources.svnCheckout;
            this.button1.Location = new System.Drawing.Point(796, 365);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(115, 27);
            this.button1.TabIndex = 10;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(52, 429);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(92, 23);
            this.button2.TabIndex = 54;
            this.button2.Text = "Nowa Wersja";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // PrzygotujInstalacje
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(1025, 498);
            this.Controls.Add(this.buttonTest);
            this.Controls.Add(this.listViewTest);
            this.Controls.Add(this.buttonUsunPlik);
            this.Controls.Add(this.lvwExplorer);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonDodajPlik);
            this.Controls.Add(this.listBoxWyborLicencji);
            this.Controls.Add(this.cbxAddress);
            this.Controls.Add(this.buttonCheckOut);
            this.Controls.Add(this.btnHome);
            this.Controls.Add(this.buttonPobierz);
            this.Controls.Add(this.tvwDirs);
            this.Controls.Add(this.btnGo);
            this.Controls.Add(this.btnFolderUp);
            this.Controls.Add(this.buttonWrzuc);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PrzygotujInstalacje";
            this.Text = "Przygotuj Instalacje";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listBoxWyborLicencji)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnHome)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnGo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFolderUp)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
