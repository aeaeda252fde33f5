/*
 * Drives a Windows Forms installer and launcher. It gets a license list either by logging in to a
 * web service or by decoding a local license file. It keeps product entries in an XML file,
 * fetches product revisions from Subversion into per-revision folders, and starts the product
 * executables. Kontroler holds the shared state that most methods read and that
 * ZapiszListeLicencji and ZapiszProdukty write back to disk: Login, Haslo, _DataLogowania,
 * Licencje and Produkty. The constructor must run before anything that uses Tlumacz or
 * DostawcaDanychWeb, WczytajLicencje must fill Licencje before products are launched, installed or
 * created, and Widok must be set before any method that refreshes the form. Long operations run
 * inside progress dialogs and exchange inputs and results with their worker through the dialog's
 * SlownikDanych dictionary, under string keys such as "Blad" and "Anuluj".
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using com.qualelix.KUpdate.PasekPostepuSVN;
using com.qualelix.KUpdate.Plugin;
using com.qualelix.KUpdate.System7Plugin;
using com.qualelix.KUpdate.Designer69Plugin;
using com.qualelix.System7.DostawcaDanychWeb;
using com.qualelix.System7.IntegratorUslug.Funkcje;
using ICSharpCode.SharpZipLib.Zip;
using IWshRuntimeLibrary;
using SharpSvn;
using com.qualelix.Api.DTO;

namespace Instalator
{
    /// <summary>
    /// Licencje and Produkty are mutated in place by many methods. After most product changes the
    /// whole list is written back with ZapiszProdukty, and the form in Widok is refreshed from the
    /// same list objects.
    /// </summary>
    public class Kontroler
    {
        private static log4net.ILog _Logger = log4net.LogManager.GetLogger(typeof(Kontroler));

        /// <summary>
        /// The constructor leaves this null. It must be assigned before calling methods that
        /// refresh the view, such as InstalujLicencje, UtworzNowyProdukt, UsunProdukt,
        /// UstawProduktJakoDomyslny or OdswiezListeLicencji.
        /// </summary>
        public ZaawansowaneForm Widok { get; set; }
        public Konfiguracja Konfiguracja { get; private set; }
        /// <summary>
        /// Web-service credentials, taken from the license file attributes or from a successful
        /// login via ZapiszListeLicencji. They are passed to System7.DajDaneSVN to obtain the
        /// Subversion address and credentials for each product.
        /// </summary>
        public string Login { get; private set; }
        public string Haslo { get; private set; }
        public List<Produkt> Produkty { get; private set; }
        public List<Licencja> Licencje { get; private set; }
        public bool UzytkownikJestAdministratoremWindows { get; private set; }
        /// <summary>
        /// Comes from the trailing bytes of the running executable (see DajAdresSerweraCRZPlikuExe)
        /// and is fixed for the lifetime of the instance. It is also the host that
        /// SprawdzDostepnoscInternetu pings.
        /// </summary>
        public string AdresSerweraCR { get; private set; }
        /// <summary>
        /// When this file exists in a product revision folder,
        /// IstniejePlikZnacznikaBleduPobieraniaDanychZSVN reports that the download is incomplete.
        /// PobierzProduktZSVN deletes it after a download that finished without error.
        /// </summary>
        private string _PlikZnacznikaBleduPobieraniaZSVN = "svn.error";
        /// <summary>
        /// Date of the last successful web login. It is stored in the license file as an OLE
        /// Automation date and always written from DateTime.Today, so it carries no time part.
        /// </summary>
        private DateTime _DataLogowania;
        /// <summary>
        /// Grace period in days. With a login on day D, a login becomes mandatory once today is
        /// later than D+14 (see SprawdzCzyWymaganeLogowanie).
        /// </summary>
        private int _LiczbaDniPracyBezLogowania = 14;
        /// <summary>
        /// Last days of the grace period in which a failed automatic login shows a countdown. With
        /// 14 and 5, the reminder starts once today is later than D+9.
        /// </summary>
        private int _LiczbaDniDoWymaganegoLogowania = 5;
        /// <summary>
        /// One shared instance that is returned by DajKonfiguratorProduktu for D69 products and
        /// also used to read server and database from the registry.
        /// </summary>
        private Designer69 _Designer69 = new Designer69();
        public static readonly string PodfolderProduktuDEV = "DEV";
        public static readonly string PodfolderProduktuTST = "TST";
        public static readonly string PodfolderProduktuPRD = "PRD";
        /// <summary>
        /// Machine-wide path in the common application-data folder, encoded with Kodek. It shares
        /// its folder with the product list, so creating the directory once in the constructor
        /// covers both files.
        /// </summary>
        private static string _PlikLicencji = $@"{Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)}\QUALELIX\ZentaRo\KUpdate.lic";
        /// <summary>
        /// Machine-wide XML list of products, written by ZapiszProdukty with XmlSerializer over
        /// List&lt;Produkt&gt;.
        /// </summary>
        private static string _PlikProduktow = $@"{Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)}\QUALELIX\ZentaRo\produkty.xml";
        /// <summary>
        /// Translation files sit next to the executable. Their *.txt names double as language codes
        /// in WybierzJezykAplikacji.
        /// </summary>
        private string _KatalogPlikowTlumaczen = $@"{Application.StartupPath}\Tlumaczenia";
        private string _PlikKonfiguracjiTlumaczen = $@"{Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)}\Qualelix\ZentaRo\Tlumacz.cfg";

        /// <summary>
        /// Target of PobierzInstalatorZentaRo. A failed attempt deletes any partial file at this
        /// path.
        /// </summary>
        public static readonly string SciezkDoPlikuInstalatoraZentaRo = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "zentaro.exe");

        /// <summary>
        /// The order of steps matters: the server address must be known before
        /// DostawcaDanychWeb.TworzInstancje, and the translator must exist before any
        /// Tlumacz.DajTekst call made later by this class.
        /// </summary>
        public Kontroler()
        {
            Licencje = new List<Licencja>();
            Konfiguracja = new Konfiguracja();
            Login = "";
            Haslo = "";
            // Read first because the web data provider created below is initialised with it.
            AdresSerweraCR = DajAdresSerweraCRZPlikuExe();

            string katalogDanychLicencji = Path.GetDirectoryName(_PlikLicencji);
            // Directory.CreateDirectory does nothing when the folder exists. Creating it up front
            // keeps the later File.WriteAllBytes of the license file and the XmlTextWriter of the
            // product list from failing on a missing directory.
            Directory.CreateDirectory(katalogDanychLicencji);

            // Replaces the default Konfiguracja assigned above, which only serves until this load.
            Konfiguracja = Konfiguracja.Wczytaj();

            DostawcaDanychTlumacza dostawcaDanychTlumacza = new DostawcaDanychTlumacza(_KatalogPlikowTlumaczen, _PlikKonfiguracjiTlumaczen, null);

            Tlumacz.UtworzInstancje(dostawcaDanychTlumacza);

            // An empty list is returned when the product file does not exist yet.
            Produkty = WczytajProdukty();

            // Evaluated once. UtworzNowyProdukt uses it to leave UzytkownikWindows null for
            // administrators and store the account name otherwise.
            UzytkownikJestAdministratoremWindows = SprawdzCzyUzytkownikJestAdministratoremWindows();

            DostawcaDanychWeb.TworzInstancje(AdresSerweraCR);

            // Registers a callback so that the System7 singleton can ask whether a server/database
            // pair is already used by a product with another IdProduktu in this controller's
            // Produkty list.
            System7.Instancja.SprawdzCzyBazaJestPodlaczonaDoInnegoProduktu = SprawdzCzyBazaJestPodlaczonaDoInnegoProduktu;
        }

        /// <summary>
        /// Reads the last 50 bytes of the running executable as ASCII and trims them. Because Trim
        /// removes only whitespace, the address must be padded with spaces, or fill all 50 bytes,
        /// to pass the URI check. Any result that is not a well-formed absolute URI is replaced by
        /// a fixed default address.
        /// </summary>
        private string DajAdresSerweraCRZPlikuExe()
        {
            byte[] result = new byte[50];

            using (BinaryReader binaryReader = new BinaryReader(new FileStream(Application.ExecutablePath, FileMode.Open, FileAccess.Read)))
            {
                binaryReader.BaseStream.Seek(-50, SeekOrigin.End);
                binaryReader.Read(result, 0, 50);
            }

            string adresSerweraCR = Encoding.ASCII.GetString(result).Trim();
            if (Uri.IsWellFormedUriString(adresSerweraCR, UriKind.Absolute) == false)
            {
                adresSerweraCR = "http://prd.s7.example/CR";
            }
            return adresSerweraCR;
        }

        #region Licencje

        /// <summary>
        /// Two paths fill Licencje. Without a license file, a login dialog is shown and the
        /// downloaded list is saved. With a file, it is decoded, an automatic login is attempted,
        /// and a dialog is forced only when the grace period has run out. Whatever list is obtained
        /// is then parsed, the server revisions are queried, old product entries are migrated, and
        /// folders and products without a license are cleaned up.
        /// </summary>
        public void WczytajLicencje()
        {
            // Cleared first so that repeated calls do not append duplicates.
            Licencje.Clear();
            XmlNode licencjeXmlNode = null;
            // Destructive cleanup further down runs only when this is true, that is, only when the
            // list came from the server during this call and not just from the file.
            bool pobranoIZapisanoListeLicencji = false;
            if (!File.Exists(_PlikLicencji))
            {
                EdytorForm edf = new EdytorForm(new Edytory.LogowanieDoWebSerwisu(AdresSerweraCR));
                edf.UstawAkceptacjePrzezEnter();
                if (edf.ShowDialog() == DialogResult.OK)
                {
                    licencjeXmlNode = ((Edytory.LogowanieDoWebSerwisu)edf.Edytor).Licencje;
                    XmlNodeList tableXMLNodes = licencjeXmlNode.SelectNodes("Table");
                    // A server answer without any Table rows is treated like a cancelled login:
                    // nothing is saved and Licencje stays empty.
                    if (tableXMLNodes.Count == 0)
                    {
                        licencjeXmlNode = null;
                    }
                    else
                    {
                        ZapiszListeLicencji(((Edytory.LogowanieDoWebSerwisu)edf.Edytor).Licencje, ((Edytory.LogowanieDoWebSerwisu)edf.Edytor).Login, ((Edytory.LogowanieDoWebSerwisu)edf.Edytor).Haslo);
                        pobranoIZapisanoListeLicencji = true;
                    }
                }
            }
            else
            {
                licencjeXmlNode = DajLicencjeZPlikuJakoXmlNode();
                // The attributes sit on the root element, which ZapiszListeLicencji extends.
                // DataLogowania is parsed with the current culture, the same culture in which
                // ZapiszListeLicencji formats it.
                Login = licencjeXmlNode.OwnerDocument.FirstChild.Attributes["Login"].Value;
                Haslo = licencjeXmlNode.OwnerDocument.FirstChild.Attributes["Haslo"].Value;
                _DataLogowania = DateTime.FromOADate(double.Parse(licencjeXmlNode.OwnerDocument.FirstChild.Attributes["DataLogowania"].Value));

                // On success this replaces licencjeXmlNode with the fresh list and resets
                // _DataLogowania to today, which makes the check below false.
                LogujAutomatycznie(ref licencjeXmlNode, ref pobranoIZapisanoListeLicencji);

                // Reached with an expired grace period only when the automatic login failed or was
                // skipped because the ping did not answer.
                if (SprawdzCzyWymaganeLogowanie())
                {
                    MessageBox.Show(Tlumacz.DajTekst(Teksty.K_UplynalLimitCzasuPracyBezLogowania), Tlumacz.DajTekst(Teksty.Uwaga), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    EdytorForm edf = new EdytorForm(new Edytory.LogowanieDoWebSerwisu(AdresSerweraCR, Login, Haslo, true));
                    edf.UstawAkceptacjePrzezEnter();
                    // Reset before the dialog, so cancelling it leaves Licencje empty even though
                    // the file held licenses.
                    licencjeXmlNode = null;
                    if (edf.ShowDialog() == DialogResult.OK)
                    {
                        licencjeXmlNode = ((Edytory.LogowanieDoWebSerwisu)edf.Edytor).Licencje;
                        ZapiszListeLicencji(((Edytory.LogowanieDoWebSerwisu)edf.Edytor).Licencje, ((Edytory.LogowanieDoWebSerwisu)edf.Edytor).Login, ((Edytory.LogowanieDoWebSerwisu)edf.Edytor).Haslo);
                        pobranoIZapisanoListeLicencji = true;
                    }
                }
            }

            if (licencjeXmlNode != null)
            {
                Licencje.AddRange(DajLicencjeZXmlNode(licencjeXmlNode));
                // The snapshot of RewizjaNaSerwerze is taken before the progress dialog overwrites
                // the values, so they can be put back if the dialog reports a cancel.
                Dictionary<long, long> rewizjeNaSerwerze = DajRewizjeNaSerwerzeZapisaneWLicencjach();
                UstawWLicencjachRewizjeNaSerwerze(rewizjeNaSerwerze);
                try
                {
                    // Migration runs when any product was saved with IdProduktu 0. Its errors are
                    // logged and rethrown, unlike the cleanup below.
                    bool bylaWykonanaMigracjaDoNowejWersji = SprawdzCzyWykonacMigracjeDoNowejWersji();
                    if (bylaWykonanaMigracjaDoNowejWersji)
                    {
                        WykonajMigracjeDoNowejWersji();
                    }
                }
                catch (Exception e)
                {
                    _Logger.Error(e.ToString());
                    throw;
                }

                try
                {
                    if (pobranoIZapisanoListeLicencji)
                    {
                        // Deletes numeric product folders whose id has no license and drops
                        // matching products from Produkty. The list is written only when at least
                        // one product was removed. Errors here are logged and otherwise ignored.
                        List<string> folderyKataloguDoUsuniecia = DajNadrzedneFolderyProduktowDoKtorychNieMaLicencji();
                        UsunNadrzedneFolderyProduktow(folderyKataloguDoUsuniecia);
                        int liczbaUsunietychProduktow = UsunProduktyDoKtorychNieMaLicencji(Licencje, Produkty);
                        if (liczbaUsunietychProduktow > 0)
                        {
                            ZapiszProdukty(Produkty);
                        }
                    }
                }
                catch (Exception e)
                {
                    _Logger.Error(e.ToString());
                }
            }
        }
        /// <summary>
        /// If the server host does not answer a ping, the method returns without touching the
        /// arguments, so the caller keeps the list read from the file. Otherwise it logs in with
        /// the stored credentials and saves the fresh list.
        /// </summary>
        private void LogujAutomatycznie(ref XmlNode licencjeXmlNode, ref bool pobranoIZapisanoListeLicencji)
        {
            if (!SprawdzDostepnoscInternetu())
            {
                _Logger.Error("Brak dostępu do internetu.");
                return;
            }
            // Example: with _DataLogowania on day 1, the reminder start is day 10. Because the
            // comparison is strict, the reminder first appears on day 11.
            var dataPoczatekKaraPrzypomnienia = _DataLogowania.AddDays(_LiczbaDniPracyBezLogowania - _LiczbaDniDoWymaganegoLogowania);
            bool karaPrzypomnienia = DateTime.Compare(DateTime.Today, dataPoczatekKaraPrzypomnienia)>0;
            var edf = new Edytory.LogowanieDoWebSerwisu(AdresSerweraCR, Login, Haslo, true);
            try
            {
                edf.Wykonaj();
                licencjeXmlNode = edf.Licencje;
                ZapiszListeLicencji(edf.Licencje, edf.Login, edf.Haslo);
                pobranoIZapisanoListeLicencji = true;
            }
            catch (Exception e)
            {
                _Logger.Error(e.ToString());
                if (karaPrzypomnienia)
                {
                    var dataKoniecLogowania = _DataLogowania.AddDays(_LiczbaDniPracyBezLogowania);
                    // Days left until the forced login, clamped at zero. Example: login on day 1
                    // gives an end on day 15, so on day 12 the message shows 3, and on day 17 it
                    // shows 0.
                    int liczbaDniDoKoncaLogowaniaAutomatycznego = (dataKoniecLogowania.Date - DateTime.Today.Date).Days >= 0 ? (dataKoniecLogowania.Date - DateTime.Today.Date).Days : 0;
                    MessageBox.Show(Tlumacz.DajTekst(Teksty.K_ProgramPrzestanieDzialac).Replace("{days}", liczbaDniDoKoncaLogowaniaAutomatycznego.ToString()), Tlumacz.DajTekst(Teksty.Uwaga), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Walks the list backwards, so removing an item never shifts an unvisited one. A product
        /// is kept when any license has the same IdProduktu. The returned count lets the caller
        /// skip writing the file when nothing changed.
        /// </summary>
        public static int UsunProduktyDoKtorychNieMaLicencji(List<Licencja> licencje, List<Produkt> produkty)
        {
            int liczbaUsunietychProduktow = 0;
            for (int i = produkty.Count - 1; i >= 0; i--)
            {
                Produkt p = produkty[i];
                if (!licencje.Exists(x => x.IdProduktu == p.IdProduktu))
                {
                    produkty.Remove(p);
                    liczbaUsunietychProduktow++;
                }
            }
            return liczbaUsunietychProduktow;
        }

        /// <summary>
        /// Same decoding as the file branch of WczytajLicencje, but it neither logs in nor queries
        /// server revisions, nor runs cleanup. OdswiezListeLicencji calls it right after saving a
        /// fresh list.
        /// </summary>
        public void WczytajLicencjeZPliku()
        {
            Licencje.Clear();
            XmlNode licencjeXmlNode = DajLicencjeZPlikuJakoXmlNode();
            Login = licencjeXmlNode.OwnerDocument.FirstChild.Attributes["Login"].Value;
            Haslo = licencjeXmlNode.OwnerDocument.FirstChild.Attributes["Haslo"].Value;
            _DataLogowania = DateTime.FromOADate(double.Parse(licencjeXmlNode.OwnerDocument.FirstChild.Attributes["DataLogowania"].Value));
            if (licencjeXmlNode != null)
            {
                Licencje.AddRange(DajLicencjeZXmlNode(licencjeXmlNode));
            }
        }

        /// <summary>
        /// Strictly later than login date plus 14 days. A login on day 1 is still accepted on day
        /// 15 and required from day 16.
        /// </summary>
        public bool SprawdzCzyWymaganeLogowanie()
        {
            var dataKoniecLogowania = _DataLogowania.AddDays(_LiczbaDniPracyBezLogowania);
            bool czasLogowaniaMinal = DateTime.Compare(DateTime.Today, dataKoniecLogowania) > 0;
            return czasLogowaniaMinal;
        }

        /// <summary>
        /// Compares dates only, so a license stays valid through its expiry day and counts as
        /// expired from the next day.
        /// </summary>
        public bool SprawdzCzyPrzekroczonaDataWaznosci(Licencja licencja)
        {
            var dataWaznisci = licencja.DataWaznosci.Date;
            return dataWaznisci < DateTime.Today.Date;
        }

        /// <summary>
        /// Decodes the raw file bytes with Kodek into XML text. The root is the document's first
        /// child, and it is the same node whose attributes carry Login, Haslo and DataLogowania.
        /// </summary>
        private XmlNode DajLicencjeZPlikuJakoXmlNode()
        {
            byte[] kodowyString = File.ReadAllBytes(_PlikLicencji);
            Kodek kodek = new Kodek();
            string licencjeXmlString = kodek.Dekoduj(kodowyString); 

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(licencjeXmlString);

            XmlNode licencjeXmlNode = doc.FirstChild;

            return licencjeXmlNode;
        }

        /// <summary>
        /// Each Table child becomes one Licencja. The XML names differ from the property names in
        /// two places: TworzenieBazyDanych and AktualizacjaBazyDanych feed the Tworz/Aktualizuj
        /// flags, and Kod feeds NumerZK. Any missing element, unparsable long or bool, or bad date
        /// is rethrown with the offending row's XML attached.
        /// </summary>
        private List<Licencja> DajLicencjeZXmlNode(XmlNode licencjeXmlNode)
        {
            List<Licencja> licencje = new List<Licencja>();

            XmlNodeList tableXMLNodes = licencjeXmlNode.SelectNodes("Table");

            if(tableXMLNodes == null)
            {
                throw new InvalidOperationException("Lista elementów Table w XML licencji ma wartość null.");
            }

            foreach (XmlNode licXMLNode in tableXMLNodes)
            {
                if (licXMLNode == null)
                {
                    throw new InvalidOperationException("Nod XML licencji ma wartość null.");
                }

                try
                {
                    Licencja l = new Licencja();
                    l.Nazwa = DajWartoscNoda(licXMLNode, "Nazwa");
                    l.IdProduktu = long.Parse(DajWartoscNoda(licXMLNode, "IdProduktu"));
                    l.TypBazyDanych = DajWartoscNoda(licXMLNode, "TypBazyDanych");
                    l.NumerBazy = DajWartoscNoda(licXMLNode, "NumerBazy");
                    l.TworzBazeDanych = bool.Parse(DajWartoscNoda(licXMLNode, "TworzenieBazyDanych"));
                    l.AktualizujBazeDanych = bool.Parse(DajWartoscNoda(licXMLNode, "AktualizacjaBazyDanych"));
                    l.KodLicencji = DajWartoscNoda(licXMLNode, "KodLicencji");
                    l.NumerZK = DajWartoscNoda(licXMLNode, "Kod");
                    // XmlDateTimeSerializationMode.Local converts the parsed value to local time
                    // before the date-only comparison in SprawdzCzyPrzekroczonaDataWaznosci.
                    l.DataWaznosci = XmlConvert.ToDateTime(DajWartoscNoda(licXMLNode, "DataWaznosci"), XmlDateTimeSerializationMode.Local);
                    // The local revision is the first number returned for this product's revision
                    // folders. An empty list means the product is not installed, and Rewizja then
                    // keeps its default value.
                    List<long> rewizjeLokalne = PoleceniePobierzPlikiZSVN.DajNumeryRewizji(l.IdProduktu);
                    if (rewizjeLokalne.Count > 0)
                    {
                        long rewizjaLokalna = rewizjeLokalne[0];
                        l.Rewizja = rewizjaLokalna;
                    }

                    l.ProduktZainstalowany = rewizjeLokalne.Count > 0;
                    licencje.Add(l);
                }
                catch (Exception e)
                {
                    throw new InvalidOperationException("Błąd przetwarzania XML licencji:\n" + licXMLNode.OuterXml, e);
                }
            }
            return licencje;
        }


        /// <summary>
        /// Returns the inner text of the first child element with the given name, so an element
        /// that is present but empty yields "". A missing element throws an exception naming it,
        /// which the caller wraps again with the whole row.
        /// </summary>
        private string DajWartoscNoda(XmlNode nodNadrzedny, string nazwaNoda)
        {
            try
            {
                XmlNodeList nodListWynikWyszukania = nodNadrzedny.SelectNodes(nazwaNoda);

                if (nodListWynikWyszukania == null)
                {
                    throw new InvalidOperationException("Wyszukanie zwraca null");
                }

                if (nodListWynikWyszukania.Count == 0)
                {
                    throw new InvalidOperationException("Wyszukanie nie zwraca nodów");
                }
                return nodListWynikWyszukania[0].InnerText;
            }
            catch (Exception e)
            {
                throw new InvalidOperationException("Błąd przetwarzania noda: " + nazwaNoda, e);
            }
        }

        /// <summary>
        /// Runs UstawWLicencjachRewizjeNaSerwerzeWPaskuPostepu in the progress dialog, which hands
        /// over the license list through SlownikDanych. Licenses whose query failed end up with -1.
        /// </summary>
        private void UstawWLicencjachRewizjeNaSerwerze(Dictionary<long, long> rewizjeNaSerwerze)
        {
            bool okno = true;
            PasekPostepuForm ppf = new PasekPostepuForm(Tlumacz.DajTekst(Teksty.PobieranieDanychZRepozytoriumSVN), true, okno);

            ppf.SlownikDanych["licencje"] = Licencje;
            ppf.OnUruchonienieWatku += UstawWLicencjachRewizjeNaSerwerzeWPaskuPostepu;
            ppf.ShowDialog();
            // The variable tests only for the "Anuluj" key. When it is present, the values
            // captured in the snapshot are put back for every license whose IdProduktu is in it,
            // overwriting anything the worker had set.
            bool czyBylyBledy = ppf.SlownikDanych.ContainsKey("Anuluj");
            if (czyBylyBledy)
            {
                foreach (Licencja l in Licencje)
                {
                    if (rewizjeNaSerwerze.ContainsKey(l.IdProduktu))
                    {
                        l.RewizjaNaSerwerze = rewizjeNaSerwerze[l.IdProduktu];
                    }
                }
            }
        }

        /// <summary>
        /// Keyed by IdProduktu. If two licenses share a product id, the later one's value wins.
        /// </summary>
        private Dictionary<long, long> DajRewizjeNaSerwerzeZapisaneWLicencjach()
        {
            Dictionary<long, long> rewizjeNaSerwerze = new Dictionary<long, long>();
            foreach (Licencja l in Licencje)
            {
                rewizjeNaSerwerze[l.IdProduktu] = l.RewizjaNaSerwerze;
            }
            return rewizjeNaSerwerze;
        }

        /// <summary>
        /// Invoked by PasekPostepuForm when its worker starts. The license list arrives under the
        /// "licencje" key, not through the instance field.
        /// </summary>
        private void UstawWLicencjachRewizjeNaSerwerzeWPaskuPostepu(PasekPostepuForm ppf)
        {
            List<Licencja> licencje = (List<Licencja>)ppf.SlownikDanych["licencje"];
            foreach (Licencja l in licencje)
            {
                UstawWLicencjiRewizjeNaSerwerze(l);
            }
        }

        /// <summary>
        /// Asks the web service for the product's Subversion address and credentials, then reads
        /// the head revision from the server. On any failure the value is -1 and false is returned.
        /// DajListeProduktowDoAktualizacjiJakoString then never lists the license, because a local
        /// revision of zero or more is not below -1.
        /// </summary>
        public bool UstawWLicencjiRewizjeNaSerwerze(Licencja licencja)
        {
            try
            {
                string adresSvn, hasloSvn, loginSvn;
                System7.DajDaneSVN(AdresSerweraCR, Login, Haslo, licencja.IdProduktu, RodzajDostepu.OdczytZapis, out adresSvn, out loginSvn, out hasloSvn);
                licencja.RewizjaNaSerwerze = PoleceniePobierzPlikiZSVN.DajNumerRewizjiNaSerwerze(loginSvn, hasloSvn, adresSvn);
                return true;
            }
            catch (Exception e)
            {
                licencja.RewizjaNaSerwerze = -1;
                _Logger.Error(e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Installs the server revision of a license. It first refuses while an executable from the
        /// highest local version folder is running. If the current revision folder holds the
        /// download-error marker, it offers to delete that folder, keeping USR files first for DEV
        /// licenses. It then downloads and rescans the local revisions.
        /// </summary>
        public bool InstalujLicencje(Licencja licencja)
        {
            string katalogProduktuONajwyzszejWersji = PoleceniePobierzPlikiZSVN.DajKatalogProduktuONajwyzszejWersji(licencja.IdProduktu);
            if (!string.IsNullOrEmpty(katalogProduktuONajwyzszejWersji))
            {
                string nazwaProcesu;
                bool produktUruchomiony = CzyFolderProduktuZawieraUruchomionyPlikEXE(katalogProduktuONajwyzszejWersji, out nazwaProcesu);
                if (produktUruchomiony)
                {
                    MessageBox.Show(Tlumacz.DajTekst(Teksty.K_ZakonczProces).Replace("{file}", nazwaProcesu).Replace("{dir}", katalogProduktuONajwyzszejWersji), Tlumacz.DajTekst(Teksty.Uwaga), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

            if (IstniejePlikZnacznikaBleduPobieraniaDanychZSVN(licencja, licencja.Rewizja))
            {
                // Answering No does not stop the install: the download below still runs into the
                // existing folder.
                if (MessageBox.Show(Tlumacz.DajTekst(Teksty.K_CzyUsunacDotychczasPobranePliki), Tlumacz.DajTekst(Teksty.Uwaga), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    try
                    {
                        // For DEV-coded licenses the USR files of that revision are saved before
                        // the folder is deleted.
                        if (licencja.KodLicencji == KontrolerPlikowUSR.KodLicencjiDEV)
                        {
                            KontrolerPlikowUSR kpu = new KontrolerPlikowUSR();
                            kpu.ZachowajPlikiUSRProduktuDEV(licencja.IdProduktu, licencja.Rewizja);
                        }

                        UsunFolderLicencji(licencja, licencja.Rewizja);
                    }
                    catch (UnauthorizedAccessException ue)
                    {
                        _Logger.Error(ue.ToString());
                        MessageBox.Show(Tlumacz.DajTekst(Teksty.BrakUprawnienUruchomJakoAdministrator) + "\n\n" + ue.Message, Tlumacz.DajTekst(Teksty.Blad), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    catch (Exception e)
                    {
                        _Logger.Error(e.ToString());
                        MessageBox.Show(e.ToString(), Tlumacz.DajTekst(Teksty.Blad), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
            }

            // Downloads the revision recorded in RewizjaNaSerwerze by
            // UstawWLicencjiRewizjeNaSerwerze.
            if (!PobierzProduktZSVN(licencja, licencja.RewizjaNaSerwerze))
            {
                return false;
            }

            Widok.OdswiezKontrolkiLicencji();

            // After the download the local revision is taken again from the first folder number
            // returned, so Rewizja reflects what is now on disk.
            List<long> rewizjeLokalne = PoleceniePobierzPlikiZSVN.DajNumeryRewizji(licencja.IdProduktu);
            if (rewizjeLokalne.Count > 0)
            {
                long rewizjaLokalna = rewizjeLokalne[0];
                licencja.Rewizja = rewizjaLokalna;
            }

            licencja.ProduktZainstalowany = rewizjeLokalne.Count > 0;

            return true;
        }

        /// <summary>
        /// Collects all licenses with the product's IdProduktu. With several, the one whose
        /// NumerBazy matches the product wins, otherwise the first one is used. Example: licenses
        /// for id 7 with NumerBazy "A" and "B" give "B" for a product with NumerBazy "B", and "A"
        /// for a product with "C". Returns null when none match.
        /// </summary>
        public Licencja DajLicencjeDlaProduktu(Produkt produkt)
        {
            List<Licencja> licencje = new List<Licencja>();
            foreach (Licencja licencja in Licencje)
            {
                if (produkt.IdProduktu == licencja.IdProduktu)
                {
                    licencje.Add(licencja);
                }
            }

            if (licencje.Count > 0)
            {
                if (licencje.Count > 1)
                {
                    foreach (Licencja licencja in licencje)
                    {
                        if (produkt.NumerBazy == licencja.NumerBazy)
                        {
                            return licencja;
                        }
                    }
                }
                return licencje[0];
            }
            return null;
        }

        #endregion Licencje

        /// <summary>
        /// A missing license throws, while an expired one only shows a warning. The configurator
        /// type comes from the product configuration in the highest local version folder and
        /// selects the Designer69 or System7 launch path.
        /// </summary>
        public void Uruchom(Produkt produkt, string login, string haslo, bool pytajCzyAktualizowacProdukt)
        {
            Licencja licencja = DajLicencjeDlaProduktu(produkt);

            if (licencja == null)
            {
                throw new Exception("Brak licencji dla produktu o identyfikatorze: " + produkt.IdProduktu);
            }

            if (SprawdzCzyPrzekroczonaDataWaznosci(licencja))
            {
                MessageBox.Show(Tlumacz.DajTekst(Teksty.LicencjaNaProduktWygasla), Tlumacz.DajTekst(Teksty.Uwaga), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            IKonfiguratorProduktu kontrolerProduktu = DajKonfiguratorProduktu(licencja);

            if (kontrolerProduktu is System7)
            {
                UruchomSystem7(produkt, login, haslo, pytajCzyAktualizowacProdukt, licencja, (System7)kontrolerProduktu);
            }

            if (kontrolerProduktu is Designer69)
            {
                UruchomDesigner69(produkt, login, haslo, pytajCzyAktualizowacProdukt, licencja, (Designer69)kontrolerProduktu);
            }
        }

        /// <summary>
        /// When the product's revision differs from the license's, it either upgrades the files
        /// (preinstall scripts, system-folder copy, postinstall scripts) and deletes the old
        /// revision folder, or it keeps the old revision and offers to download its folder if
        /// missing. It then syncs server and database from the registry and starts the executable.
        /// </summary>
        public void UruchomDesigner69(Produkt produkt, string login, string haslo, bool pytajCzyAktualizowacProdukt, Licencja licencja, Designer69 konfigurator)
        {
            if (produkt.Rewizja != licencja.Rewizja)
            {
                bool aktualizujProductDoNowejWersji = true;
                if (pytajCzyAktualizowacProdukt)
                {
                    aktualizujProductDoNowejWersji = (MessageBox.Show(Tlumacz.DajTekst(Teksty.K_CzyZaktualizowacAplikacjeDoWersji).Replace("{version}", licencja.Rewizja.ToString()), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes);
                }

                if (aktualizujProductDoNowejWersji)
                {
                    var poprzedniaRewizjaProduktu = produkt.Rewizja;
                    var katalogProduktu = PoleceniePobierzPlikiZSVN.DajKatalogProduktu(licencja.IdProduktu, licencja.Rewizja);
                    // Set before WykonajPlikiBat, which passes this configurator to
                    // PrzetworzZawartoscPlikuBat for every script.
                    konfigurator.SciezkaDoPlikuBazyDanych = produkt.Baza;
                    konfigurator.FolderAplikacji = produkt.FolderAplikacji;
                    WykonajPlikiBat("preinstall", katalogProduktu, konfigurator);
                    KopiujPlikiDoFolderuSystemowego(katalogProduktu);
                    WykonajPlikiBat("postinstall", katalogProduktu, konfigurator);
                    // The new revision is stored before the old folder is deleted, because
                    // UsunFolderProduktu keeps a folder while any product with the same id still
                    // has that revision. This product no longer counts, so only other products can
                    // keep the folder alive.
                    produkt.Rewizja = licencja.Rewizja;
                    ZapiszProdukty(Produkty);

                    UsunFolderProduktu(licencja, poprzedniaRewizjaProduktu);
                }
                else
                {
                    if (!Directory.Exists(PoleceniePobierzPlikiZSVN.DajKatalogProduktu(licencja.IdProduktu, produkt.Rewizja)))
                    {
                        DialogResult result = MessageBox.Show(Tlumacz.DajTekst(Teksty.K_NieIstniejFolderAplikacjiCzyPobrac).Replace("{version}", produkt.Rewizja.ToString()), Tlumacz.DajTekst(Teksty.Uwaga), MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                        if (result == DialogResult.No)
                        {
                            return;
                        }

                        PobierzProduktZSVN(licencja, produkt.Rewizja);
                        Widok.OdswiezKontrolkiProduktow();
                    }
                }

            }
            // The product list is rewritten and redisplayed only when the registry values differ
            // from the stored ones.
            if (UstawSerwerIBazeWProdukcieD69(produkt, licencja))
            {
                ZapiszProdukty(Produkty);
                Widok.OdswiezListBoxProdukty(Produkty);
            }
            Uruchom(PoleceniePobierzPlikiZSVN.DajKatalogProduktu(licencja.IdProduktu, produkt.Rewizja), produkt.FolderAplikacji, login, haslo, produkt.Serwer, produkt.Baza);
        }

        /// <summary>
        /// Finds the executable like Uruchom does: the configured PlikExe from the license revision
        /// folder if set, otherwise the first *.exe in the application folder. It then reads server
        /// and database for it from the registry. Returns true only when at least one of the two
        /// changed and was copied into the product.
        /// </summary>
        public bool UstawSerwerIBazeWProdukcieD69(Produkt produkt, Licencja licencja)
        {
            if (Directory.Exists(produkt.FolderAplikacji))
            {
                string[] plikiExe = Directory.GetFiles(produkt.FolderAplikacji, "*.exe");
                if (plikiExe.Length > 0)
                {
                    string plikExe = plikiExe[0];
                    string katalogProduktu = PoleceniePobierzPlikiZSVN.DajKatalogProduktu(licencja.IdProduktu, licencja.Rewizja);
                    KonfiguracjaProduktu konfiguracjaProduktu = KonfiguracjaProduktu.DajKonfiguracjeProduktu(katalogProduktu);
                    if (!string.IsNullOrEmpty(konfiguracjaProduktu.PlikExe))
                    {
                        plikExe = string.Format("{0}\\{1}", produkt.FolderAplikacji, konfiguracjaProduktu.PlikExe);
                    }
                    string serwer, baza;
                    if (_Designer69.DajSerwerIBazeD69ZRejestru(plikExe, out serwer, out baza))
                    {
                        if (serwer != produkt.Serwer || baza != produkt.Baza)
                        {
                            produkt.Serwer = serwer;
                            produkt.Baza = baza;
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Checks the database before launching. A failed SQL connection shows a message and stops.
        /// A database type that differs from the license type stops as well. The stored revision is
        /// replaced by the one in the database, an incomplete download blocks the launch, and an
        /// upgrade or download may run first. Any other exception is shown and logged.
        /// </summary>
        public void UruchomSystem7(Produkt produkt, string login, string haslo, bool pytajCzyAktualizowacProdukt, Licencja licencja, System7 konfigurator)
        {
            try
            {
                TypBazyDanychEnum typBazyDanychZBazyODanychNumber = TypBazyDanychEnum.BazaNieZainicjowana;
                string bazaDanychZBazyDanychString;
                try
                {
                    System7.DajTypINumerBazy(produkt.Serwer, produkt.Baza, out typBazyDanychZBazyODanychNumber, out bazaDanychZBazyDanychString);
                }
                catch (System.Data.SqlClient.SqlException e)
                {
                    MessageBox.Show(Tlumacz.DajTekst(Teksty.K_NieMoznaPolaczycSieZBazaDanych), Tlumacz.DajTekst(Teksty.Uwaga), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    _Logger.Error(e.ToString());
                    return; 
                }
                // The license keeps the type as text. It is parsed as an integer and cast, so a
                // non-numeric value throws and lands in the outer catch.
                TypBazyDanychEnum typBazyDanychZLicencjiNumber = (TypBazyDanychEnum)int.Parse(licencja.TypBazyDanych);
                if (typBazyDanychZBazyODanychNumber != typBazyDanychZLicencjiNumber)
                {
                    MessageBox.Show(Tlumacz.DajTekst(Teksty.K_TypBazyNiezgodnyZTypemLicencji).Replace("{dbType}", TypBazyDanych.DajTypBazyJakoString(typBazyDanychZBazyODanychNumber)).Replace("{licType}", TypBazyDanych.DajTypBazyJakoString(typBazyDanychZLicencjiNumber)), Tlumacz.DajTekst(Teksty.Uwaga), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Runs before the marker check so that the check and the later launch use the
                // revision recorded in the database.
                AktualizujRewizjeWProdukcieRewizjaZBazy(produkt);
                if (IstniejePlikZnacznikaBleduPobieraniaDanychZSVN(licencja, produkt.Rewizja))
                {
                    MessageBox.Show(Tlumacz.DajTekst(Teksty.K_WymaganePonownePobranieDanychZSVN), Tlumacz.DajTekst(Teksty.Uwaga), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (AktualizujProduktPrzedUruchomieniem(produkt, licencja, konfigurator, pytajCzyAktualizowacProdukt) == false) return;
                Uruchom(PoleceniePobierzPlikiZSVN.DajKatalogProduktu(licencja.IdProduktu, produkt.Rewizja), produkt.FolderAplikacji, login, haslo, produkt.Serwer, produkt.Baza);
            }
            catch (Exception e)
            {
                MessageBox.Show("Błąd uruchamiania produktu: " + e.Message, Tlumacz.DajTekst(Teksty.Blad), MessageBoxButtons.OK, MessageBoxIcon.Error);
                _Logger.Error(e.ToString());
            }
        }

        /// <summary>
        /// A database that cannot be read throws. A revision of 0 from the database is ignored, so
        /// the stored value is kept. Only a real change is saved and redisplayed.
        /// </summary>
        private void AktualizujRewizjeWProdukcieRewizjaZBazy(Produkt produkt)
        {
            long rewizja;
            int typProduktuIdentyfikator;
            
            if(System7.DajRewizjeITypProduktuZBazyDanych(produkt.Serwer, produkt.Baza, out rewizja, out typProduktuIdentyfikator)==false)
            {
                throw new Exception("Nie można pobrać numeru rewizji produktu z bazy danych.");
            }

            if(rewizja!=0 && produkt.Rewizja!=rewizja)
            { 
                produkt.Rewizja = rewizja;
                ZapiszProdukty(Produkty);
                Widok.OdswiezListBoxProdukty(Produkty);
            }
        }

        /// <summary>
        /// Returns true when revisions match. Example: product 120 and license 130 with
        /// AktualizujBazeDanych set leads to an upgrade, confirmed by the user if asked. Product
        /// 140 and license 130 is never upgraded; it only makes sure the folder for 140 exists,
        /// offering a download.
        /// </summary>
        private bool AktualizujProduktPrzedUruchomieniem(Produkt produkt, Licencja licencja, System7 konfigurator, bool pytajCzyAktualizowacProdukt)
        {
            if (produkt.Rewizja != licencja.Rewizja)
            {
                bool aktualizujProductDoNowejWersji = SprawdzCzyAktualizowacProdukt(produkt, licencja, pytajCzyAktualizowacProdukt);
                if (aktualizujProductDoNowejWersji)
                {
                    return AktualizujProduktDoNowejWersji(produkt, licencja, konfigurator);
                }
                return PobierzProduktZSVNZPotwierdzeniemUzytkownika(produkt, licencja);
            }
            return true;
        }

        /// <summary>
        /// An upgrade is proposed only when the license allows database updates and the product is
        /// behind the license. A higher product revision is never upgraded.
        /// </summary>
        private bool SprawdzCzyAktualizowacProdukt(Produkt produkt, Licencja licencja, bool pytajCzyAktualizowacProdukt)
        {
            bool aktualizujProductDoNowejWersji = false;
            if (licencja.AktualizujBazeDanych && produkt.Rewizja < licencja.Rewizja)
            {
                aktualizujProductDoNowejWersji = true;
                if (pytajCzyAktualizowacProdukt == true)
                {
                    aktualizujProductDoNowejWersji = MessageBox.Show(Tlumacz.DajTekst(Teksty.K_CzyZaktualizowacBazeDanychDoWersji).Replace("{version}", licencja.Rewizja.ToString()), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
                }
            }

            return aktualizujProductDoNowejWersji;
        }

        /// <summary>
        /// Upgrades the product's database to the license revision, restoring from the backup on
        /// failure. The product revision is changed only after a successful update, so a failure
        /// leaves the old value in place and nothing is saved.
        /// </summary>
        private bool AktualizujProduktDoNowejWersji(Produkt produkt, Licencja licencja, System7 konfigurator)
        {
            var poprzedniaRewizjaProduktu = produkt.Rewizja;
            // Temporarily switched because WykonajBackupBazyDanych places the backup in the folder
            // of produkt.Rewizja. The switch puts the backup into the new revision's folder, and
            // the value is put back right after.
            produkt.Rewizja = licencja.Rewizja;

            //  Wykonaj backup 
            System7.HasloSaDlaBackupu = null;
            bool pytajOZgodeNaBackup = !Konfiguracja.AutomatycznyBackup;
            WykonajBackupBazyDanych(licencja, produkt, pytajOZgodeNaBackup);

            produkt.Rewizja = poprzedniaRewizjaProduktu;

            string katalogProduktu = PoleceniePobierzPlikiZSVN.DajKatalogProduktu(licencja.IdProduktu, licencja.Rewizja);

            WykonajPlikiBat("preinstall", katalogProduktu, konfigurator);
            KopiujPlikiDoFolderuSystemowego(katalogProduktu);

            // Carries the license data to the configurator. The two null arguments are passed as
            // they stand.
            LicencjaInfo licencjaInfo = new LicencjaInfo(licencja.TypBazyDanych, licencja.NumerBazy, licencja.TworzBazeDanych, licencja.AktualizujBazeDanych, null, null, DostawcaDanychWeb.DajInstancje().AdresSerweraCR, licencja.IdProduktu, licencja.NumerZK);
            string wynik = string.Empty;
            if (!konfigurator.AktualizujBazeDanych(katalogProduktu, produkt.Serwer, produkt.Baza, System7.HasloSaDlaBackupu, Login, Haslo, licencjaInfo, ref wynik))
            {
                MessageBox.Show(Tlumacz.DajTekst(Teksty.K_AplikacjaNieZostalaZaktualizowana) + Environment.NewLine + wynik, Tlumacz.DajTekst(Teksty.Uwaga), MessageBoxButtons.OK, MessageBoxIcon.Information);
                if (System7.HasloSaDlaBackupu != null)
                {
                    System7.OdtworzBazeDanychZBackupu(produkt.Serwer, produkt.Baza, katalogProduktu, System7.HasloSaDlaBackupu, false, false);
                }
                return false;
            }
            // Unlike the Designer69 path, postinstall scripts here depend on the configuration
            // flag.
            if (Konfiguracja.WykonujSkrptyZKataloguPostinstall)
            {
                WykonajPlikiBat("postinstall", katalogProduktu, konfigurator);
            }

            produkt.Rewizja = licencja.Rewizja;
            ZapiszProdukty(Produkty);

            // Runs after saving, so only other products still on the previous revision can keep
            // its folder.
            UsunFolderProduktu(licencja, poprzedniaRewizjaProduktu);
            return true;
        }

        /// <summary>
        /// Returns true at once when the folder for the product's revision exists, and false when
        /// the user declines the download. A download that ran is followed by true even if it
        /// failed. If it succeeded and the product revision is newer than the license's, the
        /// license revision is raised to match.
        /// </summary>
        public bool PobierzProduktZSVNZPotwierdzeniemUzytkownika(Produkt produkt, Licencja licencja, bool pozwalajAktualizowacKatalogProduktuONawyzszejWersji = true)
        {
            if (!Directory.Exists(PoleceniePobierzPlikiZSVN.DajKatalogProduktu(licencja.IdProduktu, produkt.Rewizja)))
            {
                DialogResult result = MessageBox.Show(Tlumacz.DajTekst(Teksty.K_NieIstniejFolderAplikacjiCzyPobrac).Replace("{version}", produkt.Rewizja.ToString()), Tlumacz.DajTekst(Teksty.Uwaga), MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (result == DialogResult.No)
                {
                    return false;
                }

                if (PobierzProduktZSVN(licencja, produkt.Rewizja, pozwalajAktualizowacKatalogProduktuONawyzszejWersji) == true && produkt.Rewizja > licencja.Rewizja)
                {
                    licencja.Rewizja = produkt.Rewizja;
                    Widok.OdswiezZaznaczonaLicecncjeWListBox();
                }
                Widok.OdswiezKontrolkiProduktow();
            }

            return true;
        }

        /// <summary>
        /// False when the revision folder does not exist at all, so a missing folder is not
        /// reported as a broken download.
        /// </summary>
        private bool IstniejePlikZnacznikaBleduPobieraniaDanychZSVN(Licencja licencja, long rewizja)
        {
            bool istniejePlikZnacznikaBleduPobieraniaZSVN = false;
            string katalogProduktu = PoleceniePobierzPlikiZSVN.DajKatalogProduktu(licencja.IdProduktu, rewizja);
            if (Directory.Exists(katalogProduktu))
            {
                string plikZnacznikaBleduPobieraniaZSVN = Path.Combine(katalogProduktu, _PlikZnacznikaBleduPobieraniaZSVN);
                istniejePlikZnacznikaBleduPobieraniaZSVN = File.Exists(plikZnacznikaBleduPobieraniaZSVN);
            }
            return istniejePlikZnacznikaBleduPobieraniaZSVN;
        }

        /// <summary>
        /// Deletes the previous revision folder only when no product with the license's id still
        /// uses that revision. While an executable from the folder is running, the user is asked
        /// repeatedly: OK re-checks, Cancel gives up and leaves the folder in place.
        /// </summary>
        private void UsunFolderProduktu(Licencja licencja, long poprzedniaRewizjaProduktu)
        {
            bool nadalIstniejeProduktOTejSamejRewizji = false;
            foreach (Produkt p in Produkty)
            {
                if (p.IdProduktu == licencja.IdProduktu && p.Rewizja == poprzedniaRewizjaProduktu)
                {
                    nadalIstniejeProduktOTejSamejRewizji = true;
                    break;
                }
            }
            if (!nadalIstniejeProduktOTejSamejRewizji)
            {
                    string katalogProduktu = PoleceniePobierzPlikiZSVN.DajKatalogProduktu(licencja.IdProduktu, poprzedniaRewizjaProduktu);

                    string nazwaProcesu;
                    bool produktUruchomiony = CzyFolderProduktuZawieraUruchomionyPlikEXE(katalogProduktu, out nazwaProcesu);
                if (produktUruchomiony)
                {
                    DialogResult result;
                    do
                    { 
                        result = MessageBox.Show(Tlumacz.DajTekst(Teksty.K_NieMoznaUsunacFolderuZakonczProces).Replace("{file}", nazwaProcesu).Replace("{dir}", katalogProduktu), Tlumacz.DajTekst(Teksty.Uwaga), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                        produktUruchomiony = CzyFolderProduktuZawieraUruchomionyPlikEXE(katalogProduktu, out nazwaProcesu);
                    }
                    while (produktUruchomiony && result != DialogResult.Cancel);
                }
                if (!produktUruchomiony && Directory.Exists(katalogProduktu))
                {
                    // The .svn subfolders are removed through DeleteSubFolders before the
                    // recursive Directory.Delete of the whole revision folder.
                    PoleceniePobierzPlikiZSVN.DeleteSubFolders(katalogProduktu, ".svn", true);
                    Directory.Delete(katalogProduktu, true);
                }
            }
        }

        /// <summary>
        /// Gets the Subversion address and credentials from the web service and shows a connection
        /// message if that fails. The download then runs in PasekPostepuSVNForm with all parameters
        /// placed in its dictionary. On an error it checks the connection and offers a retry, which
        /// calls this method again with a fresh dialog. After success it deletes the download-error
        /// marker.
        /// </summary>
        public bool PobierzProduktZSVN(Licencja licencja, long rewizja, bool pozwalajAktualizowacKatalogProduktuONawyzszejWersji = true)
        {
            string loginSVN;
            string hasloSVN;
            string adresSVN;
            try
            {
                System7.DajDaneSVN(AdresSerweraCR, Login, Haslo, licencja.IdProduktu, RodzajDostepu.OdczytZapis, out adresSVN, out loginSVN, out hasloSVN);
            }
            catch
            {
                MessageBox.Show(Tlumacz.DajTekst(Teksty.K_NieMoznaPolaczycSieZSerweremCR), Tlumacz.DajTekst(Teksty.Uwaga), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            PasekPostepuSVNForm ppsvnf = new PasekPostepuSVNForm();
            ppsvnf.SlownikDanych["rewizja"] = rewizja;
            ppsvnf.SlownikDanych["loginSVN"] = loginSVN;
            ppsvnf.SlownikDanych["hasloSVN"] = hasloSVN;
            ppsvnf.SlownikDanych["adresSVN"] = adresSVN;
            ppsvnf.SlownikDanych["kodSerweraCR"] = DostawcaDanychWeb.DajInstancje().AdresSerweraCR;
            // Starts as null in the dictionary handed to PoleceniePobierzPlikiZSVN.Wykonaj.
            ppsvnf.SlownikDanych["katalogProduktu"] = null;
            ppsvnf.SlownikDanych["idProduktu"] = licencja.IdProduktu;
            ppsvnf.SlownikDanych["kodLicencji"] = licencja.KodLicencji;
            ppsvnf.SlownikDanych["pozwalajAktualizowacKatalogProduktuONawyzszejWersji"] = pozwalajAktualizowacKatalogProduktuONawyzszejWersji;
            ppsvnf.MetodaWykonywanaWWatku = new MetodaWykonywanaWWatkuDelegate(PobierzProduktZSVNWWatku);

            string katalogProduktu = PoleceniePobierzPlikiZSVN.DajKatalogProduktu(licencja.IdProduktu, rewizja);
            // Built before the dialog from the same id and revision, so it points into the folder
            // the download fills.
            string plikZnacznikaBleduPobieraniaZSVN = katalogProduktu + @"\" + _PlikZnacznikaBleduPobieraniaZSVN;

            ppsvnf.ShowDialog();

            bool czyByloBlad = ppsvnf.SlownikDanych.ContainsKey("bladWykonywaniaWPaskuPostepu");
            if (czyByloBlad)
            {
                // With a reachable server the user may retry, and a refusal falls through to
                // false. With an unreachable server only an error is shown.
                if (PoleceniePobierzPlikiZSVN.SprawdzPolaczenieZSVN(loginSVN, hasloSVN, adresSVN))
                {
                    if (MessageBox.Show(Tlumacz.DajTekst(Teksty.K_CzyWykonacPonownie), Tlumacz.DajTekst(Teksty.Uwaga), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        ppsvnf.SlownikDanych.Remove("bladWykonywaniaWPaskuPostepu");
                        return PobierzProduktZSVN(licencja, rewizja, pozwalajAktualizowacKatalogProduktuONawyzszejWersji);
                    }
                }
                else
                {
                    MessageBox.Show(Tlumacz.DajTekst(Teksty.K_NieMoznaPolaczycSieZSerweremSVN), Tlumacz.DajTekst(Teksty.Uwaga), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                return false;
            }
            if (File.Exists(plikZnacznikaBleduPobieraniaZSVN))
            {
                File.Delete(plikZnacznikaBleduPobieraniaZSVN);
            }
            return true;
        }

        /// <summary>
        /// Worker entry for PasekPostepuSVNForm. It passes the form's dictionary and its progress
        /// event to the download routine.
        /// </summary>
        public static void PobierzProduktZSVNWWatku(PasekPostepuSVNForm pasekPostepuSVN)
        {
            PoleceniePobierzPlikiZSVN.Wykonaj(pasekPostepuSVN.SlownikDanych, pasekPostepuSVN.ZdarzeniePobierzPlikZSVN);
        }

        /// <summary>
        /// An empty application folder falls back to the product folder. The executable is the
        /// configured PlikExe if set, otherwise the first *.exe listed. Arguments are passed only
        /// when login, server and database are all non-empty, with the password possibly empty.
        /// Example: "user" "" "PC\SQL" "Db".
        /// </summary>
        public void Uruchom(string katalogProduktu, string folderAplikacji, string login, string haslo, string serwer, string baza)
        {
            if (string.IsNullOrEmpty(folderAplikacji))
            {
                folderAplikacji = katalogProduktu;
            }

            if (Directory.Exists(folderAplikacji))
            {
                string[] plikiExe = Directory.GetFiles(folderAplikacji, "*.exe");
                if (plikiExe.Length > 0)
                {
                    // StartInfo.WorkingDirectory is left empty, so the new process starts in the
                    // application folder. The controller's own current directory is set back to
                    // the startup path after Start.
                    Directory.SetCurrentDirectory(folderAplikacji);
                    string plikExe = plikiExe[0];
                    KonfiguracjaProduktu konfiguracjaProduktu = KonfiguracjaProduktu.DajKonfiguracjeProduktu(katalogProduktu);
                    if (!string.IsNullOrEmpty(konfiguracjaProduktu.PlikExe))
                    {
                        plikExe = string.Format("{0}\\{1}", folderAplikacji, konfiguracjaProduktu.PlikExe);
                    }
                    Process proc = new Process();
                    proc.StartInfo.FileName = plikExe;
                    if (!string.IsNullOrEmpty(login) && !string.IsNullOrEmpty(serwer) && !string.IsNullOrEmpty(baza))
                    {
                        proc.StartInfo.Arguments = string.Format("\"{0}\" \"{1}\" \"{2}\" \"{3}\"", login, haslo, serwer, baza);
                    }
                    proc.Start();
                    Directory.SetCurrentDirectory(Application.StartupPath);
                    return;
                }
                MessageBox.Show(Tlumacz.DajTekst(Teksty.K_WFolderzeAplikacjiBrakPlikuWykonywalnego).Replace("{dir}", folderAplikacji), Tlumacz.DajTekst(Teksty.Uwaga), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            MessageBox.Show(Tlumacz.DajTekst(Teksty.K_NieIstniejeFolderAplikacji).Replace("{dir}", folderAplikacji), Tlumacz.DajTekst(Teksty.Uwaga), MessageBoxButtons.OK, MessageBoxIcon.Warning);

        }

        /// <summary>
        /// The configuration is read from the highest local version folder, not from the license's
        /// current revision. TypProduktu D69 maps to the shared Designer69 instance, and anything
        /// else maps to the System7 singleton.
        /// </summary>
        private IKonfiguratorProduktu DajKonfiguratorProduktu(Licencja licencja)
        {
            string katalogNajwyzszejWersjiProduktu = PoleceniePobierzPlikiZSVN.DajKatalogProduktuONajwyzszejWersji(licencja.IdProduktu);
            KonfiguracjaProduktu konfiguracjaProduktu = KonfiguracjaProduktu.DajKonfiguracjeProduktu(katalogNajwyzszejWersjiProduktu);
            IKonfiguratorProduktu kontrolerProduktu = (konfiguracjaProduktu.TypProduktu == TypProduktuEnum.D69 ? _Designer69 : (IKonfiguratorProduktu)System7.Instancja);
            return kontrolerProduktu;
        }

        /// <summary>
        /// Stops early on a broken download or an unreadable product configuration. It runs
        /// preinstall scripts and copies system files, lets the configurator set up a database, and
        /// then appends a new product. If the product's revision folder is missing, it offers a
        /// download and repeats the preinstall steps there before any postinstall scripts.
        /// </summary>
        public void UtworzNowyProdukt(Licencja licencja)
        {
            if (IstniejePlikZnacznikaBleduPobieraniaDanychZSVN(licencja, licencja.Rewizja))
            {
                MessageBox.Show(Tlumacz.DajTekst(Teksty.K_WymaganePonownePobranieDanychZSVN), Tlumacz.DajTekst(Teksty.Uwaga), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            IKonfiguratorProduktu kontrolerProduktu = null;
            try
            {
                kontrolerProduktu = DajKonfiguratorProduktu(licencja);
            }
            catch(Exception e)
            {
                MessageBox.Show(Tlumacz.DajTekst(Teksty.K_BladPodczasPobieraniaKonfiguracjiAplikacji).Replace("{msg}", e.ToString()), Tlumacz.DajTekst(Teksty.Uwaga), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            string login = string.Empty;
            string haslo = string.Empty;
            string katalogProduktu = PoleceniePobierzPlikiZSVN.DajKatalogProduktu(licencja.IdProduktu, licencja.Rewizja);
            string wynikOperacj = string.Empty;
            WykonajPlikiBat("preinstall", katalogProduktu, kontrolerProduktu);
            KopiujPlikiDoFolderuSystemowego(katalogProduktu);
            try
            {
                // Writes the unchanged list, so an IO or permission failure on the product file
                // ends the method before OkreslBazeDanych touches any database.
                ZapiszProdukty(Produkty);
            }
            catch (IOException ie)
            {
                _Logger.Error(ie.ToString());
                MessageBox.Show(Tlumacz.DajTekst(Teksty.BrakUprawnienUruchomJakoAdministrator) + "\n\n" + ie.Message, Tlumacz.DajTekst(Teksty.Blad), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            catch (UnauthorizedAccessException ue)
            {
                _Logger.Error(ue.ToString());
                MessageBox.Show(Tlumacz.DajTekst(Teksty.BrakUprawnienUruchomJakoAdministrator) + "\n\n" + ue.Message, Tlumacz.DajTekst(Teksty.Blad), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            LicencjaInfo licencjaInfo = new LicencjaInfo(licencja.TypBazyDanych, licencja.NumerBazy, licencja.TworzBazeDanych, licencja.AktualizujBazeDanych, null, null, DostawcaDanychWeb.DajInstancje().AdresSerweraCR, licencja.IdProduktu, licencja.NumerZK);
            if (kontrolerProduktu.OkreslBazeDanych(katalogProduktu, Login, Haslo, licencjaInfo, out login, out haslo, out wynikOperacj))
            {
                // The new ID is the largest existing ID plus one. Example: IDs 3 and 5 give 6, and
                // an empty list gives 1.
                long maxId = 0;
                foreach (Produkt p in Produkty)
                {
                    if (p.ID > maxId)
                    {
                        maxId = p.ID;
                    }
                }
                // A System7 configurator may report a revision already present in the chosen
                // database. A non-zero value replaces the license revision for the new product.
                var rewizjaProduktu = licencja.Rewizja;
                var konfiguratorS7 = kontrolerProduktu as System7;
                if (konfiguratorS7 != null && konfiguratorS7.RewizjaProduktuWBazie != 0L)
                {
                    rewizjaProduktu = konfiguratorS7.RewizjaProduktuWBazie;
                }
                Produkt nowyProdukt = new Produkt(licencja.Nazwa, rewizjaProduktu, login, haslo, wynikOperacj, maxId + 1, licencja.NumerBazy, licencja.IdProduktu);
                nowyProdukt.UzytkownikWindows = (UzytkownikJestAdministratoremWindows ? null : WindowsIdentity.GetCurrent().Name);
                Produkt domyslnyProdukt = DajProduktDomyslny(licencja);
                // The first product created for a license becomes its default. Later ones do not.
                nowyProdukt.Domyslny = (domyslnyProdukt == null ? true : false);
                Produkty.Add(nowyProdukt);
                ZapiszProdukty(Produkty);
                Widok.OdswiezListBoxProdukty(Produkty);
                Widok.OdswiezKontrolkiProduktow();

                // Recomputed because the product revision can differ from the license revision
                // used for the preinstall steps above. The postinstall scripts below also run in
                // this folder.
                katalogProduktu = PoleceniePobierzPlikiZSVN.DajKatalogProduktu(licencja.IdProduktu, nowyProdukt.Rewizja);
                if (!Directory.Exists(katalogProduktu))
                {
                    DialogResult result = MessageBox.Show(Tlumacz.DajTekst(Teksty.K_NieIstniejFolderAplikacjiCzyPobrac).Replace("{version}", nowyProdukt.Rewizja.ToString()), Tlumacz.DajTekst(Teksty.Uwaga), MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                    if (result == DialogResult.No)
                    {
                        return;
                    }

                    PobierzProduktZSVN(licencja, nowyProdukt.Rewizja);
                    WykonajPlikiBat("preinstall", katalogProduktu, kontrolerProduktu);
                    KopiujPlikiDoFolderuSystemowego(katalogProduktu);
                }
                // Designer69 products always get postinstall scripts. System7 products get them
                // only with the configuration flag set.
                if (kontrolerProduktu is Designer69 || (kontrolerProduktu is System7 && Konfiguracja.WykonujSkrptyZKataloguPostinstall))
                {
                    WykonajPlikiBat("postinstall", katalogProduktu, kontrolerProduktu);
                }
            }
        }

        /// <summary>
        /// Copies the top-level files of the product's SystemFolder into the Windows system
        /// directory. A file that already exists there is skipped, so an older copy is never
        /// replaced. Subfolders are not copied.
        /// </summary>
        private void KopiujPlikiDoFolderuSystemowego(string katalogProduktu)
        {
            string katalogSrc = $@"{katalogProduktu}\SystemFolder";
            string katalogDst = Environment.SystemDirectory;
            if (Directory.Exists(katalogSrc))
            {
                string[] filesPaths = Directory.GetFiles(katalogSrc);
                foreach (string filePath in filesPaths)
                {
                    string fileDst = $@"{katalogDst}\{Path.GetFileName(filePath)}";
                    if (!File.Exists(fileDst))
                    {
                        File.Copy(filePath, fileDst);
                    }
                }
            }
        }
        
        /// <summary>
        /// The product entry is removed only when UsunFolderProduktu succeeded or had nothing to
        /// delete.
        /// </summary>
        public void UsunProdukt(Produkt produkt)
        {
            if (UsunFolderProduktu(produkt))
            {
                Produkty.Remove(produkt);
                ZapiszProdukty(Produkty);
                Widok.OdswiezListBoxProdukty(Produkty);
                Widok.OdswiezKontrolkiProduktow();
            }
        }

        /// <summary>
        /// Clears the flag on every product with the same IdProduktu before setting it, so at most
        /// one product per product id is marked default by this method.
        /// </summary>
        public void UstawProduktJakoDomyslny(Produkt produkt)
        {
            foreach (Produkt prod in Produkty)
            {
                if (prod.IdProduktu == produkt.IdProduktu)
                {
                    prod.Domyslny = false;
                }
            }
            produkt.Domyslny = true;
            ZapiszProdukty(Produkty);
            Widok.OdswiezListBoxProdukty(Produkty);
            Widok.OdswiezKontrolkiProduktow();
        }

        /// <summary>
        /// Deletes the product's revision folder only when it differs from the license's current
        /// revision, so the folder that new products use is kept. Returns false when an executable
        /// from that folder is running. It returns true when there was nothing to delete.
        /// </summary>
        public bool UsunFolderProduktu(Produkt produkt)
        {
            Licencja licencja = DajLicencjeDlaProduktu(produkt);
            if (licencja != null && produkt.Rewizja != licencja.Rewizja)
            {
                string katalogProduktu = PoleceniePobierzPlikiZSVN.DajKatalogProduktu(licencja.IdProduktu, produkt.Rewizja);
                if (Directory.Exists(katalogProduktu))
                {
                    string nazwaProcesu;
                    bool produktUruchomiony = CzyFolderProduktuZawieraUruchomionyPlikEXE(katalogProduktu, out nazwaProcesu);
                    if (produktUruchomiony)
                    {
                        MessageBox.Show(Tlumacz.DajTekst(Teksty.K_NieMoznaUsunacFolderuZakonczProces).Replace("{file}", nazwaProcesu).Replace("{dir}", katalogProduktu), Tlumacz.DajTekst(Teksty.Uwaga), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    PoleceniePobierzPlikiZSVN.DeleteSubFolders(katalogProduktu, ".svn", true);
                    Directory.Delete(katalogProduktu, true);
                }
            }
            return true;
        }

        /// <summary>
        /// Unlike UsunFolderProduktu, the given revision is deleted even when it is the license's
        /// current one. A running executable from the folder blocks the deletion and returns false.
        /// </summary>
        public bool UsunFolderLicencji(Licencja licencja, long rewizja)
        {
            string katalogProduktu = PoleceniePobierzPlikiZSVN.DajKatalogProduktu(licencja.IdProduktu, rewizja);
            if (Directory.Exists(katalogProduktu))
            {
                string nazwaProcesu;
                bool produktUruchomiony = CzyFolderProduktuZawieraUruchomionyPlikEXE(katalogProduktu, out nazwaProcesu);
                if (produktUruchomiony)
                {
                    MessageBox.Show(Tlumacz.DajTekst(Teksty.K_NieMoznaUsunacFolderuZakonczProces).Replace("{file}", nazwaProcesu).Replace("{dir}", katalogProduktu), Tlumacz.DajTekst(Teksty.Uwaga), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                PoleceniePobierzPlikiZSVN.DeleteSubFolders(katalogProduktu, ".svn", true);
                Directory.Delete(katalogProduktu, true);
            }
            return true;
        }

        /// <summary>
        /// The server revisions are captured before the login dialog so they can be put back if the
        /// revision query is cancelled. After a successful login the list is saved, reloaded from
        /// the file and re-queried, and the form is refreshed. Unlicensed product folders are
        /// deleted, but product entries are not removed here.
        /// </summary>
        public void OdswiezListeLicencji()
        {
            Dictionary<long, long> rewizjeNaSerwerze = DajRewizjeNaSerwerzeZapisaneWLicencjach();

            EdytorForm edf = new EdytorForm(new Edytory.LogowanieDoWebSerwisu(AdresSerweraCR, Login, Haslo, true));
            edf.UstawAkceptacjePrzezEnter();
            if (edf.ShowDialog() == DialogResult.OK)
            {
                ZapiszListeLicencji(((Edytory.LogowanieDoWebSerwisu)edf.Edytor).Licencje, ((Edytory.LogowanieDoWebSerwisu)edf.Edytor).Login, ((Edytory.LogowanieDoWebSerwisu)edf.Edytor).Haslo);
                WczytajLicencjeZPliku();
                UstawWLicencjachRewizjeNaSerwerze(rewizjeNaSerwerze);
                bool bylaWykonanaMigracjaDoNowejWersji = SprawdzCzyWykonacMigracjeDoNowejWersji();
                if (bylaWykonanaMigracjaDoNowejWersji)
                {
                    WykonajMigracjeDoNowejWersji();
                }
                Widok.OdswiezListBoxLicencje(Licencje);
                Widok.OdswiezListBoxProdukty(Produkty);
                Widok.OdswiezKontrolkiLicencji();
                Widok.OdswiezKontrolkiProduktow();

                try
                {
                    List<string> folderyKataloguDoUsuniecia = DajNadrzedneFolderyProduktowDoKtorychNieMaLicencji();
                    UsunNadrzedneFolderyProduktow(folderyKataloguDoUsuniecia);
                }
                catch (Exception e)
                {
                    _Logger.Error(e.ToString());
                }
            }
        }

        /// <summary>
        /// Copies the server list into a new document and adds Login, Haslo and today's OLE
        /// Automation date (current-culture text) to its root. XmlAttributeCollection.Append
        /// replaces an attribute of the same name, so re-saving a list read from the file does not
        /// duplicate them. The matching properties and _DataLogowania are updated, and the
        /// Kodek-encoded bytes overwrite the file.
        /// </summary>
        private void ZapiszListeLicencji(XmlNode licencje, string login, string haslo)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(licencje.OuterXml);
            XmlAttribute loginAttribute = xmlDoc.CreateAttribute("Login");
            loginAttribute.Value = login;
            Login = login;
            xmlDoc.FirstChild.Attributes.Append(loginAttribute);
            XmlAttribute hasloAttribute = xmlDoc.CreateAttribute("Haslo");
            hasloAttribute.Value = haslo;
            Haslo = haslo;
            xmlDoc.FirstChild.Attributes.Append(hasloAttribute);
            XmlAttribute dataLogowaniaAttribute = xmlDoc.CreateAttribute("DataLogowania");
            dataLogowaniaAttribute.Value = DateTime.Today.ToOADate().ToString();
            xmlDoc.FirstChild.Attributes.Append(dataLogowaniaAttribute);
            // Parsed back from the written text rather than taken from DateTime.Today, so the
            // in-memory value equals what the file will yield.
            _DataLogowania = DateTime.FromOADate(double.Parse(dataLogowaniaAttribute.Value));
            Kodek kodek = new Kodek();
            byte[] licencjeXmlEncoded = kodek.Koduj(xmlDoc.OuterXml);
            File.WriteAllBytes(_PlikLicencji, licencjeXmlEncoded);
        }

        #region Produkty

        /// <summary>
        /// FileShare.None opens the file exclusively, so a concurrent reader or writer makes this
        /// throw IOException. A missing file yields an empty list.
        /// </summary>
        public static List<Produkt> WczytajProdukty()
        {
            if (File.Exists(_PlikProduktow))
            {
                XmlSerializer xs = new XmlSerializer(typeof(List<Produkt>));
                using (Stream fs = new FileStream(_PlikProduktow, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    List<Produkt> produkty = (List<Produkt>)xs.Deserialize(fs);
                    return produkty;
                }
            }

            return new List<Produkt>();
        }

        /// <summary>
        /// Rewrites the whole file as indented UTF-8. XmlTextWriter truncates the existing file, so
        /// the list passed in fully replaces what was stored.
        /// </summary>
        public static void ZapiszProdukty(List<Produkt> produkty)
        {
            XmlSerializer xs = new XmlSerializer(typeof(List<Produkt>));
            using (XmlTextWriter tw = new XmlTextWriter(_PlikProduktow, Encoding.UTF8))
            {
                tw.Formatting = Formatting.Indented;
                xs.Serialize(tw, produkty);
            }
        }

        #endregion Produkty

        /// <summary>
        /// Runs every *.bat of the given subfolder in sorted order with the default string
        /// comparer. Example: "01_a.bat" runs before "02_b.bat", and "10.bat" before "2.bat". Each
        /// script is rewritten by the configurator, saved to a temporary .bat, started through the
        /// shell and awaited before the next one. The current directory is the product folder while
        /// they run.
        /// </summary>
        private void WykonajPlikiBat(string podkatalogSkryptow, string katalogProduktu, IKonfiguratorProduktu kontrolerProduktu)
        {
            string katalogPlikowBat = katalogProduktu + @"\" + podkatalogSkryptow;
            if (Directory.Exists(katalogPlikowBat))
            {
                string[] plikiBat = Directory.GetFiles(katalogPlikowBat, "*.bat");
                List<string> plikiBatList = new List<string>();
                plikiBatList.AddRange(plikiBat);
                plikiBatList.Sort();
                Directory.SetCurrentDirectory(katalogProduktu);
                foreach (string plik in plikiBatList)
                {
                    var zawartosc = File.ReadAllText(plik);
                    zawartosc = kontrolerProduktu.PrzetworzZawartoscPlikuBat(zawartosc, katalogProduktu);
                    var plikTmpBat = Path.GetTempFileName() + Path.GetExtension(plik);
                    File.WriteAllText(plikTmpBat, zawartosc);
                    // The full processed script text is logged at Info level before it runs.
                    _Logger.Info("Zawartość pliku bat: " + zawartosc);
                    Process proc = new Process();
                    proc.StartInfo.UseShellExecute = true;
                    proc.StartInfo.FileName = plikTmpBat;
                    proc.Start();
                    proc.WaitForExit();
                    File.Delete(plikTmpBat);
                }
                Directory.SetCurrentDirectory(Application.StartupPath);
            }
        }

        /// <summary>
        /// Language codes are the upper-cased names of the *.txt files in the translations folder,
        /// so "pl.txt" offers "PL". The choice is only stored; the message says it takes effect
        /// after a restart.
        /// </summary>
        public void WybierzJezykAplikacji()
        {
            string[] plikiTlumaczen = Directory.GetFiles(_KatalogPlikowTlumaczen, "*.txt");
            List<string> kodyJezykowDostepnych = new List<string>();
            foreach (string pt in plikiTlumaczen)
            {
                kodyJezykowDostepnych.Add(Path.GetFileNameWithoutExtension(pt).ToUpper());
            }

            EdytorForm edf = new EdytorForm(new Edytory.WyborJezykaAplikacji(kodyJezykowDostepnych, Tlumacz.Instancja.Jezyk.Kod));
            if (edf.ShowDialog() == DialogResult.OK)
            {
                Edytory.WyborJezykaAplikacji wybor = (Edytory.WyborJezykaAplikacji)edf.Edytor;
                Tlumacz.Instancja.ZapiszKodJezykaDlaBufora(wybor.Jezyk);
                MessageBox.Show(Tlumacz.DajTekst(Teksty.K_JezykDostepnyPoPonownymUruchomieniu), Tlumacz.DajTekst(Teksty.Uwaga));
            }
        }

        #region Aktualizacja produktów
        /// <summary>
        /// Checks each top-level *.exe of the folder against running processes of the same name.
        /// Only the first such process is inspected, and it counts when its main module path starts
        /// with the folder path. nazwaProcesu holds the last name checked, even when the result is
        /// false.
        /// </summary>
        public static bool CzyFolderProduktuZawieraUruchomionyPlikEXE(string katalogProduktu, out string nazwaProcesu)
        {
            nazwaProcesu = null;
            if (Directory.Exists(katalogProduktu))
            {
                string[] katalogProduktuPlikiExe = Directory.GetFiles(katalogProduktu, "*.exe");
                foreach (string plikExe in katalogProduktuPlikiExe)
                {
                    nazwaProcesu = Path.GetFileNameWithoutExtension(plikExe);
                    Process[] procesy = Process.GetProcessesByName(nazwaProcesu);
                    if (procesy.Length > 0)
                    {
                        Process proces = procesy[0];

                        if (proces.MainModule.FileName.StartsWith(katalogProduktu))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        #endregion

        /// <summary>
        /// The form receives DajInformacjeOZmianach as a callback and fetches the change log
        /// through it on demand.
        /// </summary>
        public void WyswietlInformacjeOZmianach(Licencja licencja)
        {
            using (InformacjeOZmianachForm iozf = new InformacjeOZmianachForm(licencja, DajInformacjeOZmianach, false))
            {
                iozf.ShowDialog();
            }
        }

        /// <summary>
        /// Runs the log query in a progress dialog. A stored "Blad" text is rethrown first, then a
        /// cancel is reported as an exception with message "Anuluj". Otherwise the collection under
        /// "informacjeOZmianach" is returned.
        /// </summary>
        public Collection<SvnLogEventArgs> DajInformacjeOZmianach(Licencja licencja, int liczbaRewizji)
        {
            bool okno = true;
            using (PasekPostepuForm ppf = new PasekPostepuForm(Tlumacz.DajTekst(Teksty.PobieranieInformacjiOZmianach), true, okno))
            {
                ppf.SlownikDanych["licencja"] = licencja;
                ppf.SlownikDanych["liczbaRewizji"] = liczbaRewizji;
                ppf.OnUruchonienieWatku += DajInformacjeOZmianachWPaskuPostepu;
                ppf.ShowDialog();
                if (ppf.SlownikDanych.ContainsKey("Blad"))
                {
                    throw new InvalidOperationException((string)ppf.SlownikDanych["Blad"]);
                }
                if (ppf.SlownikDanych.ContainsKey("Anuluj"))
                {
                    throw new InvalidOperationException("Anuluj");
                }

                Collection<SvnLogEventArgs> informacjeOZmianach = (Collection<SvnLogEventArgs>)ppf.SlownikDanych["informacjeOZmianach"];
                return informacjeOZmianach;
            }
        }

        /// <summary>
        /// ThreadAbortException is rethrown so an aborted worker is not recorded under "Blad". Any
        /// other failure is stored as text for DajInformacjeOZmianach to rethrow.
        /// </summary>
        private void DajInformacjeOZmianachWPaskuPostepu(PasekPostepuForm ppf)
        {
            try
            {
                Licencja licencja = (Licencja)ppf.SlownikDanych["licencja"];
                int liczbaRewizji = (int)ppf.SlownikDanych["liczbaRewizji"];

                string adresSVN, hasloSVN, loginSVN;
                System7.DajDaneSVN(AdresSerweraCR, Login, Haslo, licencja.IdProduktu, RodzajDostepu.OdczytZapis, out adresSVN, out loginSVN, out hasloSVN);
                Collection<SvnLogEventArgs> informacjeOZmianach = PoleceniePobierzPlikiZSVN.DajInformacjeOZmianach(loginSVN, hasloSVN, adresSVN, liczbaRewizji);
                ppf.SlownikDanych.Add("informacjeOZmianach", informacjeOZmianach);
            }
            catch (ThreadAbortException)
            {
                throw;
            }
            catch (Exception e)
            {
                ppf.SlownikDanych.Add("Blad", e.ToString());
            }
        }

        /// <summary>
        /// First asks WindowsPrincipal for the built-in Administrator role. If that fails, it looks
        /// for a claim whose value equals the fixed group SID string. Any exception is shown to the
        /// user and counts as not an administrator.
        /// </summary>
        private static bool SprawdzCzyUzytkownikJestAdministratoremWindows()
        {
            try
            {
                WindowsIdentity wi = WindowsIdentity.GetCurrent();
                WindowsPrincipal wp = new WindowsPrincipal(wi);

                if (wp.IsInRole(WindowsBuiltInRole.Administrator))
                {
                    return true;
                }

                List<System.Security.Claims.Claim> uczestnictwa = new List<System.Security.Claims.Claim>(wp.Claims);
                System.Security.Claims.Claim adminClaim = uczestnictwa.Find(p => p.Value.Equals("S-1-5-32-544"));
                if (adminClaim != null)
                {
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return false;
            }
        }

        public void UtworzSkrotDoProduktu(Produkt produkt)
        {
            try
            {
                // The shortcut name is "Nazwa - ID" with each character from the list below
                // replaced by a space. Example: "A/B - 3" becomes "A B - 3".
                string nazwaSkrotu = string.Format("{0} - {1}", produkt.Nazwa, produkt.ID);
                string[] znakiNiedozwolone = { "/", @"\", ":", "*", "\"", "<", ">", "|" };
                foreach (string z in znakiNiedozwolone)
                {
                    if (nazwaSkrotu.Contains(z))
                    {
                        nazwaSkrotu = nazwaSkrotu.Replace(z, " ");
                    }
                }

                string katalogDesktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                string linkDoProgramu = katalogDesktop + @"\" + nazwaSkrotu + string.Format(".lnk");

                // An existing shortcut with the same name is deleted first, so the new one fully
                // replaces it.
                if (File.Exists(linkDoProgramu))
                {
                    File.Delete(linkDoProgramu);
                }

                WshShellClass wshShell = new WshShellClass();
                IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)wshShell.CreateShortcut(linkDoProgramu);
                shortcut.TargetPath = Application.ExecutablePath;
                // The shortcut starts this launcher with the product ID and the current Login as
                // two space-separated arguments.
                shortcut.Arguments = string.Format("{0} {1}", produkt.ID, Login);

                Licencja licencja = DajLicencjeDlaProduktu(produkt);
                string sciezkaDoIkonyObrazkaTypuProduktu = licencja.DajSciezkeDoIkonyObrazkaTypuProduktu(licencja.IdObrazkaTypuProduktu);
                if (sciezkaDoIkonyObrazkaTypuProduktu != null)
                {
                    shortcut.IconLocation = sciezkaDoIkonyObrazkaTypuProduktu;
                }

                shortcut.Save();
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.ToString(), Tlumacz.DajTekst(Teksty.Blad), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                _Logger.Error(ee.ToString());
            }
        }

        /// <summary>
        /// The server address is returned even when the check fails. A failed ping returns false
        /// after only a log entry, while any later error also shows a message. The server version
        /// must have exactly four dot-separated parts.
        /// </summary>
        public bool SprawdzCzyJestNowszaWersjaKUpdateNaSerwerze(out string wersjaNaSerwerze, out string adresSerweraCR)
        {
            wersjaNaSerwerze = null;
            adresSerweraCR = DostawcaDanychWeb.DajInstancje().AdresSerweraCR;

            if (!SprawdzDostepnoscInternetu())
            {
                _Logger.Error("Brak dostępu do internetu.");
                return false;
            }

            try
            {
                WebService wss = new WebService();
                wss.Url = DostawcaDanychWeb.DajAdresWebSerwisu(DostawcaDanychWeb.DajInstancje().AdresSerweraCR);
                wersjaNaSerwerze = wss.DajNumerWersjiKUpdate2();
                if (wersjaNaSerwerze.Split('.').Length != 4)
                {
                    throw new Exception("Niepoprawny fromat numeru wersji na serwerze CR: " + wersjaNaSerwerze);
                }
                string wersjaLokalna = System.Reflection.Assembly.GetEntryAssembly().GetName().Version.ToString();

                bool wiekszaWersja = SprawdzCzyWiekszaWersja(wersjaNaSerwerze, wersjaLokalna);
                return wiekszaWersja;
            }
            catch (Exception e)
            {
                MessageBox.Show(Tlumacz.DajTekst(Teksty.K_NieMoznaPobracNumeruWersjiAplikacjiZSerwera), Tlumacz.DajTekst(Teksty.Uwaga), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                _Logger.Error(e.ToString());
                return false;
            }
        }

        private static bool SprawdzCzyWiekszaWersja(string wersja1, string wersja2)
        {
            string[] arr1 = wersja1.Split('.');
            string[] arr2 = wersja2.Split('.');
            int rewizja1 = int.Parse(arr1[3]);
            int rewizja2 = int.Parse(arr2[3]);
            return rewizja1 > rewizja2;
        }

        /// <summary>
        /// Returns the first product with the license's IdProduktu and the Domyslny flag, or null
        /// when none is flagged.
        /// </summary>
        public Produkt DajProduktDomyslny(Licencja licencja)
        {
            Produkt produktWynikowy = null;
            foreach (Produkt prod in Produkty)
            {
                if (prod.IdProduktu == licencja.IdProduktu && prod.Domyslny)
                {
                    produktWynikowy = prod;
                    break;
                }
            }
            return produktWynikowy;
        }

        public List<Produkt> DajProduktyDlaLicencji(Licencja licencja)
        {
            List<Produkt> produkty = new List<Produkt>();
            foreach (Produkt prod in Produkty)
            {
                if (prod.IdProduktu == licencja.IdProduktu)
                {
                    produkty.Add(prod);
                }
            }
            return produkty;
        }

        /// <summary>
        /// Without consent or when consent is not needed, the backup is written into the folder of
        /// the product's current revision, which is the value AktualizujProduktDoNowejWersji
        /// switches temporarily before calling this.
        /// </summary>
        public void WykonajBackupBazyDanych(Licencja licencja, Produkt produkt, bool pytajOZgode)
        {
            if (!pytajOZgode || MessageBox.Show(Tlumacz.DajTekst(Teksty.K_CzyWykonacBackup), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                string haslo = "<backup-password>";
                string katalogProduktu = PoleceniePobierzPlikiZSVN.DajKatalogProduktu(licencja.IdProduktu, produkt.Rewizja);
                System7.WykonajBackupBazyDanych(produkt.Serwer, produkt.Baza, katalogProduktu, haslo, true);
            }
        }

        /// <summary>
        /// Restores from backups in the folder of the product's current revision. Errors are logged
        /// and shown, not rethrown.
        /// </summary>
        public void OdtworzBazeDanychZBackupu(Licencja licencja, Produkt produkt)
        {
            try
            {
                string haslo = "<backup-password>";
                string katalogProduktu = PoleceniePobierzPlikiZSVN.DajKatalogProduktu(licencja.IdProduktu, produkt.Rewizja);
                System7.OdtworzBazeDanychZBackupu(produkt.Serwer, produkt.Baza, katalogProduktu, haslo, true, true);
            }
            catch (Exception e)
            {
                _Logger.Error(e.ToString());
                MessageBox.Show(e.ToString(), Tlumacz.DajTekst(Teksty.Blad), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs only for a local server, judged by the host part before the first backslash. It
        /// finds the newest backup for this server and database in the revision folder and offers a
        /// new backup when that one is more than seven days old. Without any backup, it uses the
        /// folder's creation date instead.
        /// </summary>
        public void ProponujWykonanieBacupuBazyDanych(Licencja licencja, Produkt produkt)
        {
            if (System7.CzyNazwaLubNumerIPKomputeraJestLokalny(produkt.Serwer.Split('\\')[0]))
            {
                string katalogProduktu = PoleceniePobierzPlikiZSVN.DajKatalogProduktu(licencja.IdProduktu, produkt.Rewizja);
                string[] bakupyZnalezioneWKatalogu = System7.DajListeBackupow(katalogProduktu);
                if (bakupyZnalezioneWKatalogu.Length > 0)
                {
                    // Backup names are expected to start with the server (backslashes turned into
                    // dashes), a dot and the database. Example: server "PC\SQL" and database "Db"
                    // give the prefix "PC-SQL.Db". The match is case-sensitive.
                    string wzorcaNazwyBakupu = string.Format("{0}.{1}", produkt.Serwer.Replace('\\', '-'), produkt.Baza);
                    long ostniaDataBackupu = 0;
                    foreach (string nazwaBackupu in bakupyZnalezioneWKatalogu)
                    {
                        string tmpNazwaBackupu = nazwaBackupu;
                        if (tmpNazwaBackupu.StartsWith(wzorcaNazwyBakupu))
                        {
                            string[] tmpNazwaBackupuSplited = tmpNazwaBackupu.Split('.');
                            // The second-to-last dot-separated part is read as a number whose
                            // first eight digits are taken below as year, month and day.
                            long dataBackupuNumeryczna = long.Parse(tmpNazwaBackupuSplited[tmpNazwaBackupuSplited.Length - 2]);
                            if (dataBackupuNumeryczna >= ostniaDataBackupu)
                            {
                                ostniaDataBackupu = dataBackupuNumeryczna;
                            }
                        }
                    }
                    if (ostniaDataBackupu > 0)
                    {
                        string wartosc = ostniaDataBackupu.ToString();
                        int rok = int.Parse(wartosc.Substring(0, 4));
                        int miesiac = int.Parse(wartosc.Substring(4, 2));
                        int dzien = int.Parse(wartosc.Substring(6, 2));
                        DateTime dataOstniegoBackupu = new DateTime(rok, miesiac, dzien);
                        var roznicaDatOstniegoBackupuIDzisiaj = DateTime.Today - dataOstniegoBackupu;
                        // Strictly more than seven whole days. A backup from exactly seven days
                        // ago does not trigger the question, and one from eight days ago does.
                        if (roznicaDatOstniegoBackupuIDzisiaj.TotalDays > 7)
                        {
                            string pytanie = Tlumacz.DajTekst(Teksty.K_OdOstaniegoBackupuMineloDniCzyWykonacBackup).Replace("{days}", ((int)roznicaDatOstniegoBackupuIDzisiaj.TotalDays).ToString());
                            if (MessageBox.Show(pytanie, "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                WykonajBackupBazyDanych(licencja, produkt, false);
                            }
                        }
                    }
                }
                else
                {
                    var dataUtworzeniaKataloguProduktu = File.GetCreationTime(katalogProduktu);
                    var dataUtworzenia = new DateTime(dataUtworzeniaKataloguProduktu.Year, dataUtworzeniaKataloguProduktu.Month, dataUtworzeniaKataloguProduktu.Day);
                    var roznicaDatOstniegoBackupuIDzisiaj = DateTime.Today - dataUtworzenia;
                    if (roznicaDatOstniegoBackupuIDzisiaj.TotalDays > 7)
                    {
                        // With no backup found, the folder creation date stands in for the last
                        // backup. WykonajBackupBazyDanych then asks for consent itself.
                        WykonajBackupBazyDanych(licencja, produkt, true);
                    }
                }
            }
        }

        /// <summary>
        /// Runs the gbak tool from the product's Aktualizator\fbbin folder and waits for it. The
        /// backup goes next to the database file as "&lt;database
        /// path&gt;.&lt;yyyyMMddHHmm&gt;.fbk". A missing tool or database file throws. Every error
        /// is shown and then rethrown to the caller.
        /// </summary>
        public void WykonajBackupBazyDanychD6(Licencja licencja, Produkt produkt, bool pytajOZgode)
        {
            try
            {
                if (!pytajOZgode || MessageBox.Show(Tlumacz.DajTekst(Teksty.K_CzyWykonacBackup), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    Process proc = new Process();
                    string katalogProduktu = PoleceniePobierzPlikiZSVN.DajKatalogProduktu(licencja.IdProduktu, produkt.Rewizja);
                    proc.StartInfo.FileName = string.Format(@"{0}\Aktualizator\fbbin\gbak.exe", katalogProduktu);
                    if (!File.Exists(proc.StartInfo.FileName))
                    {
                        throw new Exception(string.Format("File: {0} does not exist.", proc.StartInfo.FileName));
                    }
                    if (!File.Exists(produkt.Baza))
                    {
                        throw new Exception(string.Format("File: {0} does not exist.", produkt.Baza));
                    }
                    string nazwaPlikuBackupu = string.Format(@"{0}.{1}.fbk", produkt.Baza, DateTime.Now.ToString("yyyyMMddHHmm"));
                    proc.StartInfo.Arguments = string.Format(@"-v -t -user SYSDBA -password masterkey ""{0}"" ""{1}""", produkt.Baza, nazwaPlikuBackupu);
                    proc.Start();
                    proc.WaitForExit();
                }
            }
            catch(Exception e)
            {
                MessageBox.Show("Błąd wykonania backupu: " + e.Message, Tlumacz.DajTekst(Teksty.Blad), MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
        }

        public void ImportujFolderAplikacjiZPliku(Licencja licencja)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.CheckPathExists = true;
            ofd.CheckFileExists = true;
            string podkatalogZSVN = PoleceniePobierzPlikiZSVN.DajPodkatalogZSVN(licencja.IdProduktu);
            // The filter offers only zip files whose names start with the product's Subversion
            // subfolder name.
            ofd.Filter = Tlumacz.DajTekst(Teksty.K_Pliki) + $@" ({podkatalogZSVN}*.zip)|{podkatalogZSVN}*zip";

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                string nazwaPliku = Path.GetFileName(ofd.FileName);
                string[] splitedNazwaPliku = nazwaPliku.Split('.');
                // Example: "Prod.120.zip" splits into Prod, 120 and zip, so the revision is "120".
                // The folder name drops the revision plus five characters (the dot before it and
                // ".zip"): length 12 − 3 − 5 = 4, giving "Prod".
                string rewizja = splitedNazwaPliku[splitedNazwaPliku.Length - 2];
                string nazwaFolderuAplikacji = nazwaPliku.Substring(0, nazwaPliku.Length - splitedNazwaPliku[splitedNazwaPliku.Length - 2].Length - 5);
                string folderAplikacjiPelnaSciezka = string.Format(@"{0}\QUALELIX\ZentaRo\{1}", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), nazwaFolderuAplikacji);

                if (!Directory.Exists(folderAplikacjiPelnaSciezka))
                {
                    Directory.CreateDirectory(folderAplikacjiPelnaSciezka);
                }
                string katalogZRewizja = string.Format(@"{0}\{1}", folderAplikacjiPelnaSciezka, rewizja);
                // An existing revision folder is never overwritten; the user gets a message
                // instead.
                if (!Directory.Exists(katalogZRewizja))
                {
                    PasekPostepuForm zaimportujFolderAplikacjiZPlikuPostepForm = new PasekPostepuForm(Tlumacz.DajTekst(Teksty.K_KopiowanieDanych), true, false);
                    zaimportujFolderAplikacjiZPlikuPostepForm.SlownikDanych["fileName"] = ofd.FileName;
                    zaimportujFolderAplikacjiZPlikuPostepForm.SlownikDanych["folderAplikacjiPelnaSciezka"] = folderAplikacjiPelnaSciezka;
                    zaimportujFolderAplikacjiZPlikuPostepForm.OnUruchonienieWatku += ImportujFolderAplikacjiZPlikuWPaskuPostepu;
                    // The archive is extracted into the product's parent folder, not into the
                    // revision folder. It must therefore contain the revision folder at its top
                    // level for the rescan below to find it.
                    zaimportujFolderAplikacjiZPlikuPostepForm.ShowDialog();
                    
                    List<long> rewizjeLokalne = PoleceniePobierzPlikiZSVN.DajNumeryRewizji(licencja.IdProduktu);
                    if (rewizjeLokalne.Count > 0)
                    {
                        long rewizjaLokalna = rewizjeLokalne[0];
                        licencja.Rewizja = rewizjaLokalna;
                    }
                    licencja.ProduktZainstalowany = rewizjeLokalne.Count > 0;

                    Widok.OdswiezKontrolkiLicencji();
                }
                else
                {
                    MessageBox.Show(Tlumacz.DajTekst(Teksty.K_NieMoznaZaimportowacFolderuAplikacjiZPliku).Replace("{dir}", katalogZRewizja), Tlumacz.DajTekst(Teksty.Uwaga));
                }
            }
        }
        /// <summary>
        /// Worker for the import dialog. It extracts the whole archive with FastZip, using an empty
        /// file filter, into the folder given under "folderAplikacjiPelnaSciezka".
        /// </summary>
        public void ImportujFolderAplikacjiZPlikuWPaskuPostepu(PasekPostepuForm ppf)
        {
            string fileName = (string)ppf.SlownikDanych["fileName"];
            string folderAplikacjiPelnaSciezka = (string)ppf.SlownikDanych["folderAplikacjiPelnaSciezka"];
            FastZip fastZip = new FastZip();
            fastZip.ExtractZip(fileName, folderAplikacjiPelnaSciezka, "");
        }

        /// <summary>
        /// Collects each distinct server/database pair of all products on local servers, lists them
        /// in one confirmation message, and deletes them all on Yes. Server keys are compared
        /// case-sensitively, so "pc\sql" and "PC\SQL" form separate entries.
        /// </summary>
        public void UsunBazyDanych()
        {
            Dictionary<string, List<string>> bazyDoUsuwania = new Dictionary<string, List<string>>();
            foreach (Produkt p in Produkty)
            {
                if (System7.CzyNazwaLubNumerIPKomputeraJestLokalny(p.Serwer.Split('\\')[0]))
                {
                    if (!bazyDoUsuwania.ContainsKey(p.Serwer))
                    {
                        bazyDoUsuwania[p.Serwer] = new List<string>();
                    }
                    if (!bazyDoUsuwania[p.Serwer].Contains(p.Baza))
                    {
                        bazyDoUsuwania[p.Serwer].Add(p.Baza);
                    }
                }
            }

            StringBuilder wiadomosc = new StringBuilder();
            wiadomosc.AppendLine(Tlumacz.DajTekst(Teksty.K_CzyNaPewnoUsunacBazyDanych));
            foreach (string s in bazyDoUsuwania.Keys)
            {
                foreach (string b in bazyDoUsuwania[s])
                {
                    wiadomosc.AppendLine($@"{s} -> {b}");
                }
            }
            if (MessageBox.Show(wiadomosc.ToString(), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                System7.UsunBazyDanych(bazyDoUsuwania);
            }
        }

        /// <summary>
        /// Zwraca null jeżeli nie ma produktów do aktualizacji.
        /// </summary>
        /// <returns></returns>
        public string DajListeProduktowDoAktualizacjiJakoString()
        {
            // One line per license whose local revision is below the server revision, showing name
            // and server revision. Licenses whose server query failed (-1) are not listed.
            StringBuilder listaProduktow = new StringBuilder();
            foreach (Licencja licencja in Licencje)
            {
                if (licencja.Rewizja < licencja.RewizjaNaSerwerze)
                {
                    listaProduktow.AppendLine(string.Format("{0}, {1}: {2}", licencja.Nazwa, Tlumacz.DajTekst(Teksty.Wersja), licencja.RewizjaNaSerwerze));
                }
            }
            string wynik = listaProduktow.ToString();
            if (!string.IsNullOrEmpty(wynik))
            {
                return wynik;
            }
            return null;
        }

        public string DajAdresSVNLicencjiDocelowejDlaZrodlowej(string adresSVNLicencjiZrodlowej, string podfolderProduktuDocelowego, string kodLicencjiDocelowej)
        {
            // Replaces the last path segment of the source address with the target subfolder.
            // Example: ".../prod/DEV" with "TST" gives ".../prod/TST". A trailing slash makes the
            // cut happen there, so ".../prod/" gives ".../prod/TST".
            string adresSVNLicencjiDocelowej = adresSVNLicencjiZrodlowej.Remove(adresSVNLicencjiZrodlowej.LastIndexOf('/')) + "/" + podfolderProduktuDocelowego;
            List<Licencja> wynik = new List<Licencja>();
            List<Licencja> licencjeDoSprawdzenia = Licencje.Where(licencja => licencja.KodLicencji == kodLicencjiDocelowej).ToList();
            // One web-service call per license with the target license code. Exactly one license
            // must have the computed address; zero or several throw with a translated message
            // naming it.
            foreach (var licencja in licencjeDoSprawdzenia)
            {
                string adresSvn, hasloSvn, loginSvn;
                System7.DajDaneSVN(AdresSerweraCR, Login, Haslo, licencja.IdProduktu, RodzajDostepu.OdczytZapis, out adresSvn, out loginSvn, out hasloSvn);
                if (adresSvn == adresSVNLicencjiDocelowej)
                {
                    wynik.Add(licencja);
                }
            }
            if (wynik.Count == 1)
            {
                return adresSVNLicencjiDocelowej;
            }
            throw new InvalidOperationException(
                wynik.Count == 0 ? Tlumacz.DajTekst(Teksty.BrakLicencjiDlaProduktuOAdresie).Replace("{address}", adresSVNLicencjiDocelowej) : Tlumacz.DajTekst(Teksty.WiecejNizJednaLicencjaDlaProduktuOAdresie).Replace("{address}", adresSVNLicencjiDocelowej));
        }

        #region Specyficzna zmiana v2.0.1.650
        /// <summary>
        /// Sprawdza czy istnieją produkty zapisane bez identyfikatora produktu.
        /// </summary>
        /// <returns>Jeżeli jest true to trzeba wykonać pewne korekty, jeżeli false to nie ma potrzeby.</returns>
        private bool SprawdzCzyWykonacMigracjeDoNowejWersji()
        {
            // Products stored without IdProduktu carry 0, which is the sign that migration is
            // needed.
            foreach (Produkt p in Produkty)
            {
                if (p.IdProduktu == 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Poprawia lokalizacje produktu i uzupełnia jego identyfikator.
        /// </summary>
        private void WykonajMigracjeDoNowejWersji()
        {
            // Requests the Subversion address of every license, even when only some products need
            // migration. A product with IdProduktu 0 and the same AdresSVN takes the license's id.
            // The list is saved once at the end if any product changed.
            bool zapiszProdukty = false;
            foreach (Licencja licencja in Licencje)
            {
                string adresSvn, hasloSvn, loginSvn;
                System7.DajDaneSVN(AdresSerweraCR, Login, Haslo, licencja.IdProduktu, RodzajDostepu.OdczytZapis, out adresSvn, out loginSvn, out hasloSvn);
                foreach (Produkt produkt in Produkty)
                {
                    if (produkt.IdProduktu == 0)
                    {
                        if (produkt.AdresSVN == adresSvn)
                        {
                            produkt.IdProduktu = licencja.IdProduktu;
                            zapiszProdukty = true;
                            string katalogProduktuBardzoStaraWersja = PoleceniePobierzPlikiZSVN.DajKatalogNadrzednyProduktuBardzoStaraWersja(adresSvn);
                            string katalogProduktuStaraWersja = PoleceniePobierzPlikiZSVN.DajKatalogNadrzednyProduktuStaraWersja(adresSvn);
                            string katalogProduktuNowaWersja = PoleceniePobierzPlikiZSVN.DajKatalogNadrzednyProduktu(produkt.IdProduktu);

                            try
                            {
                                // Folders move in two steps, from the oldest layout to the older
                                // one and then to the current one. Each move happens only when its
                                // target does not exist yet, so an existing newer folder is left
                                // alone.
                                if (Directory.Exists(katalogProduktuBardzoStaraWersja) && !Directory.Exists(katalogProduktuStaraWersja))
                                {
                                    Directory.Move(katalogProduktuBardzoStaraWersja, katalogProduktuStaraWersja);
                                }
                                if (Directory.Exists(katalogProduktuStaraWersja) && !Directory.Exists(katalogProduktuNowaWersja))
                                {
                                    Directory.Move(katalogProduktuStaraWersja, katalogProduktuNowaWersja);
                                }
                            }
                            catch (UnauthorizedAccessException ue)
                            {
                                // A permission error while moving is rethrown with the translated
                                // run-as-administrator text. WczytajLicencje logs it and rethrows
                                // again.
                                throw new InvalidOperationException(Tlumacz.DajTekst(Teksty.BrakUprawnienUruchomJakoAdministrator), ue);
                            }
                            // The product folders may have just moved, so the license's local
                            // revision is rescanned.
                            List<long> rewizjeLokalne = PoleceniePobierzPlikiZSVN.DajNumeryRewizji(licencja.IdProduktu);
                            if (rewizjeLokalne.Count > 0)
                            {
                                long rewizjaLokalna = rewizjeLokalne[0];
                                licencja.Rewizja = rewizjaLokalna;
                            }

                            licencja.ProduktZainstalowany = rewizjeLokalne.Count > 0;
                        }
                    }
                }
            }
            if (zapiszProdukty)
            {
                ZapiszProdukty(Produkty);
            }
        }

        /// <summary>
        /// Returns the numeric subfolders of the shared products folder whose number matches no
        /// license's IdProduktu, as full paths ready for deletion.
        /// </summary>
        private List<string> DajNadrzedneFolderyProduktowDoKtorychNieMaLicencji()
        {
            List<string> foldery = new List<string>();
            string katalogWszystkichProduktow = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                                                    @"\QUALELIX\ZentaRo";
            List<long> katalogiNumeryczne = DajFolderyNumeryczne(katalogWszystkichProduktow);
            foreach (long idProduktu in katalogiNumeryczne)
            {
                bool licencjaNieIstnieje = true;
                foreach (Licencja licencja in Licencje)
                {
                    if (idProduktu == licencja.IdProduktu)
                    {
                        licencjaNieIstnieje = false;
                        break;
                    }
                }
                if (licencjaNieIstnieje)
                {
                    string folderProduktu = Path.Combine(katalogWszystkichProduktow, idProduktu.ToString());
                    foldery.Add(folderProduktu);
                }
            }
            return foldery;
        }

        /// <summary>
        /// Deletes the folders in a progress dialog and converts a stored "Blad" text into an
        /// exception. Both callers catch and log it.
        /// </summary>
        private void UsunNadrzedneFolderyProduktow(List<string> folderyDoUsuniecia)
        {
            PasekPostepuForm ppf = new PasekPostepuForm(Tlumacz.DajTekst(Teksty.PorzadkowanieFolderowProduktow), true, false);
            ppf.SlownikDanych["folderyDoUsuniecia"] = folderyDoUsuniecia;
            ppf.OnUruchonienieWatku += UsunNadrzedneFolderyProduktowWPaskuPostepu;
            ppf.ShowDialog();
            if (ppf.SlownikDanych.ContainsKey("Blad"))
            {
                throw new InvalidOperationException((string)ppf.SlownikDanych["Blad"]);
            }
        }

        /// <summary>
        /// Stops at the first failure and records it under "Blad". Folders processed before it stay
        /// deleted.
        /// </summary>
        private void UsunNadrzedneFolderyProduktowWPaskuPostepu(PasekPostepuForm ppf)
        {
            try
            {
                List<string> folderyDoUsuniecia = (List<string>)ppf.SlownikDanych["folderyDoUsuniecia"];
                foreach (string folder in folderyDoUsuniecia)
                {
                    PoleceniePobierzPlikiZSVN.DeleteSubFolders(folder, ".svn", true);
                    Directory.Delete(folder, true);
                }
            }
            catch (Exception e)
            {
                ppf.SlownikDanych.Add("Blad", e.ToString());
            }
        }

        /// <summary>
        /// Folder names are parsed as long. Non-numeric names parse to 0 and are skipped, just like
        /// a folder named "0". Example: "123" gives 123, while "abc" is ignored.
        /// </summary>
        private static List<long> DajFolderyNumeryczne(string folderNadrzedny)
        {
            List<long> katalogiNumeryczne = new List<long>();
            DirectoryInfo foldery = new DirectoryInfo(folderNadrzedny);
            if (!foldery.Exists)
            {
                return katalogiNumeryczne;
            }
            DirectoryInfo[] katalogiProduktow = foldery.GetDirectories();
            foreach (DirectoryInfo folderProduktu in katalogiProduktow)
            {
                long.TryParse(folderProduktu.Name, out long idProduktu);
                if (idProduktu != 0)
                {
                    katalogiNumeryczne.Add(idProduktu);
                }
            }
            return katalogiNumeryczne;
        }
        #endregion

        /// <summary>
        /// Looks for a product of a different IdProduktu with the same server and database,
        /// ignoring case, and returns the first such product's id. Products of the same id never
        /// count as a conflict.
        /// </summary>
        private bool SprawdzCzyBazaJestPodlaczonaDoInnegoProduktu(string instancjaSewera, string bazaDanych, long idProduktu, out long idInnegoProduktu)
        {
            idInnegoProduktu = 0;
            foreach (var produkt in Produkty)
            {
                if (produkt.IdProduktu != idProduktu && produkt.Serwer.Equals(instancjaSewera, StringComparison.OrdinalIgnoreCase) && produkt.Baza.Equals(bazaDanych, StringComparison.OrdinalIgnoreCase))
                {
                    idInnegoProduktu = produkt.IdProduktu;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True when any license has both the given code and the given ZK number, compared as exact
        /// strings.
        /// </summary>
        public bool SprawdzCzyIstniejeLicencja(string kodLicencji, string numerZK)
        {
            var licencja = Licencje.Where(lic => lic.KodLicencji == kodLicencji && lic.NumerZK == numerZK).ToList();
            var czyIstniejeLicencja = licencja.Count > 0;
            return czyIstniejeLicencja;
        }

        

        #region SVN
        /// <summary>
        /// Returns the status entries that SharpSvn reports for the working copy with default
        /// status arguments. Errors are logged and rethrown.
        /// </summary>
        public Collection<SvnStatusEventArgs> DajPlikiDlaCommitSVN(string loginSVN, string hasloSVN, string folderProduktu)
        {
            Collection<SvnStatusEventArgs> wynik = new Collection<SvnStatusEventArgs>();
            try
            {
                using (SvnClient client = new SvnClient())
                {
                    client.Authentication.Clear();
                    client.Authentication.DefaultCredentials = new NetworkCredential(loginSVN, hasloSVN);
                    client.GetStatus(folderProduktu, out wynik);
                }
                return wynik;
            }
            catch (Exception e)
            {
                _Logger.Error(e.ToString());
                throw;
            }
        }

        /// <summary>
        /// The commit list is taken from the status entries before any change. Missing items are
        /// scheduled for deletion, keeping the local file when it exists on disk, and unversioned
        /// items are added. All listed paths are then committed with the given message, throwing on
        /// error or cancel.
        /// </summary>
        public void WykonajCommitSVN(Collection<SvnStatusEventArgs> zmienionePliki, string loginSVN, string hasloSVN, string opisZmian)
        {
            try
            {
                using (SvnClient client = new SvnClient())
                {
                    client.Authentication.Clear();
                    client.Authentication.DefaultCredentials = new NetworkCredential(loginSVN, hasloSVN);
                    List<string> pelneSciezkiPlikowDoWyslania = zmienionePliki.Select(zmienionyPlik => zmienionyPlik.FullPath).ToList();
                    foreach (SvnStatusEventArgs ssea in zmienionePliki)
                    {
                        if (ssea.LocalContentStatus == SvnStatus.Missing)
                        {
                            if (File.Exists(ssea.Path))
                            {
                                SvnDeleteArgs svnDeleteArgs = new SvnDeleteArgs();
                                svnDeleteArgs.KeepLocal = true;
                                client.Delete(ssea.Path, svnDeleteArgs);
                            }
                            else
                            {
                                client.Delete(ssea.Path);
                            }
                        }
                        if (ssea.LocalContentStatus == SvnStatus.NotVersioned)
                        {
                            client.Add(ssea.Path);
                        }
                    }
                    SvnCommitArgs ca = new SvnCommitArgs { LogMessage = opisZmian, ThrowOnError = true, ThrowOnCancel = true };
                    client.Commit(pelneSciezkiPlikowDoWyslania, ca);
                }
                
            }
            catch (Exception e)
            {
                _Logger.Error(e.ToString());
                throw;
            }
        }
        #endregion

        /// <summary>
        /// Makes up to three download attempts with default Windows credentials. After a failed
        /// attempt any partial file is deleted and the method waits one second. The third failure
        /// rethrows the exception.
        /// </summary>
        public void PobierzInstalatorZentaRo()
        {
            string plik = $@"{AdresSerweraCR}/zentaro.exe";
            for (int nrProby = 0; nrProby < 3; nrProby++)
            {
                try
                {
                    using (var wc = new System.Net.WebClient())
                    {
                        wc.UseDefaultCredentials = true;
                        wc.DownloadFile(plik, SciezkDoPlikuInstalatoraZentaRo);
                    }
                    break;
                }
                catch 
                {
                    if (File.Exists(SciezkDoPlikuInstalatoraZentaRo))
                    {
                        File.Delete(SciezkDoPlikuInstalatoraZentaRo);
                    }
                    System.Threading.Thread.Sleep(1000);
                    if (nrProby == 2)
                    {
                        throw;
                    }
                    continue;
                }
            }
        }

        /// <summary>
        /// Worker for a progress dialog. Unlike the other workers, it stores the exception object
        /// itself under "Blad", not its text, so readers of the key must cast to Exception.
        /// </summary>
        public void PobierzInstalatorZentaRoWPaskuPostepu(PasekPostepuForm ppf)
        {
            try
            {
                PobierzInstalatorZentaRo();
            }
            catch (Exception e)
            {
                ppf.SlownikDanych.Add("Blad", e);
            }
        }

        /// <summary>
        /// Opens Windows Explorer at the folder of the license's current revision. Failures are
        /// logged and shown.
        /// </summary>
        public void OtworzFolderProduktu(Licencja licencja)
        {
            try
            {
                var folderProduktu = PoleceniePobierzPlikiZSVN.DajKatalogProduktu(licencja.IdProduktu, licencja.Rewizja);
                var startInfo = new System.Diagnostics.ProcessStartInfo() { Arguments = folderProduktu, FileName = "explorer.exe"};
                System.Diagnostics.Process.Start(startInfo);
            }
            catch(Exception e)
            {
                _Logger.Error(e.ToString());
                MessageBox.Show(e.ToString(), Tlumacz.DajTekst(Teksty.Blad), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }


        #region sprawdzenie dostępności internetu
        /// <summary>
        /// Pings the host of AdresSerweraCR once with a 32-byte buffer and a one-second timeout.
        /// Any status other than Success, or any exception, counts as no internet, so a host that
        /// ignores ping is reported as unreachable.
        /// </summary>
        private bool SprawdzDostepnoscInternetu()
        {
            try
            {
                Ping pingSender = new Ping();

                var uri = new Uri(AdresSerweraCR);
                string host = uri.Host;

                byte[] buffer = new byte[32];
                int timeout = 1000;
                PingOptions pingOptions = new PingOptions();

                PingReply reply = pingSender.Send(host, timeout, buffer, pingOptions);
                return (reply.Status == IPStatus.Success);
            }
            catch (Exception e)
            {
                _Logger.Error(e.ToString());
                return false;
            }
        }
        #endregion sprawdzenie dostępności internetu
    }
}
