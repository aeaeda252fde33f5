/*
 * Holds user interface and backup settings, stored as XML in a fixed file under the current user's
 * application data folder. Wczytaj returns the saved settings, or a new default instance when the
 * file is missing or cannot be deserialized. Zapisz overwrites the file with all public
 * properties. XmlSerializer creates instances through the parameterless constructor, so its
 * defaults also apply to elements that an older file lacks.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace com.qualelix.KUpdate.Plugin
{
    public class Konfiguracja
    {
        /// <summary>
        /// Wczytaj and Zapisz share this path, which is resolved once per process from the roaming
        /// application data folder.
        /// </summary>
        static string Plik = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Qualelix\ZentaRo\ZentaRo.cfg.xml";

        public bool UruchomWTrybieZaawansowanym { get; set; }
        public int SzerokoscOknaGlownego { get; set; }
        public int WysokoscOknaGlownego { get; set; }
        public int SzerokoscOknaZaawansowane { get; set; }
        public int WysokoscOknaZaawansowane { get; set; }
        public bool WykonujSkrptyZKataloguPostinstall { get; set; }
        public bool UruchamiajPrzyStarcieSystemuOperacyjnego { get; set; }
        public bool UruchamiajWSystemTray { get; set; }
        public bool PowiadamiajOAktualizacjachProduktow { get; set; }
        public string InstancjaSerwera { get; set; }
        public string FolderBackupu { get; set; }
        public bool AutomatycznyBackup { get; set; }
        public bool PozwalajNaWyborWersjiProduktu { get; set; }
        public int MaksymalnaLiczbaBackupowDlaBazy { get; set; }

        /// <summary>
        /// Only these two flags default to true; all other settings start at false, zero or null.
        /// </summary>
        public Konfiguracja()
        {
            WykonujSkrptyZKataloguPostinstall = true;
            AutomatycznyBackup = true;
        }

        public static Konfiguracja Wczytaj()
        {
            if (File.Exists(Plik))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Konfiguracja));
                Konfiguracja konfigJson = null;
                // FileShare.None makes the open throw while another handle on the file is open,
                // and only deserialization errors are caught below.
                using (Stream konfigStream = new FileStream(Plik, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    try
                    {
                        konfigJson = (Konfiguracja)serializer.Deserialize(konfigStream);
                    }
                    catch (Exception)
                    {
                        // A corrupt or incompatible file yields defaults instead of an error, and
                        // the file itself is left unchanged.
                        return new Konfiguracja();
                    }
                }
                return konfigJson;
            }
            return new Konfiguracja();
        }

        public static void Zapisz(Konfiguracja konfiguracja)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(Konfiguracja));
            // Written as UTF-16.
            Directory.CreateDirectory(Path.GetDirectoryName(Plik));
            // XmlTextWriter replaces any existing file.
            using (XmlTextWriter writer = new XmlTextWriter(Plik, Encoding.Unicode))
            {
                serializer.Serialize(writer, konfiguracja);
            }
        }
    }
}
