/*
 * Reads a product's launch settings from kupdate-cfg.xml in its folder. When that file is absent,
 * it falls back to defaults and takes the product type from a marker file 0.tp to 3.tp. The
 * product's revision is read from the folder's SVN working copy only outside a web request.
 */
using System;
using System.IO;
using System.Xml;
using com.qualelix.System7.IntegratorUslug.Funkcje;
using SharpSvn;
using Instalator;

namespace com.qualelix.KUpdate.Plugin
{
    public class KonfiguracjaProduktu {
        public TypProduktuEnum TypProduktu { get; set; }
        public bool SnapshotGenerujDane { get; set; }
        public string PlikExe { get; set; }
        public bool UstawUprawnieniaUzytkownikaAdmin { get; set; }
        public long RewizjaProduktu { get; set; }

        public static KonfiguracjaProduktu DajKonfiguracjeProduktu(string katalogProduktu) {
            KonfiguracjaProduktu konfiguracjaProduktu = new KonfiguracjaProduktu();
            // Inside a web request (HttpContext present) the working copy is not queried and the
            // revision is 0.
            konfiguracjaProduktu.RewizjaProduktu = System.Web.HttpContext.Current == null ? DajNumerRewizjiKataloguProduktu(katalogProduktu) : 0;
            string plikKonfiguracyjny = katalogProduktu + "\\kupdate-cfg.xml";
            if (File.Exists(plikKonfiguracyjny)) {
                XmlDocument dok = new XmlDocument();
                // With a null resolver the XML loader does not fetch external resources such as
                // DTDs.
                dok.XmlResolver = null;
                dok.Load(plikKonfiguracyjny);
                XmlNodeList tematy = dok.GetElementsByTagName("Konfiguracja");
                // Only the first Konfiguracja element is read. If there is none, temat is null and
                // reading its attributes throws.
                XmlNode temat = tematy.Item(0);

                //odczytaj dane z pliku konfiguratora produktu
                konfiguracjaProduktu.SnapshotGenerujDane = bool.Parse(temat.Attributes["SnapshotGenerujDane"].Value);
                // The int is cast without checking, so a number outside 0 to 3 becomes an enum
                // value with no name.
                konfiguracjaProduktu.TypProduktu = (TypProduktuEnum)int.Parse(temat.Attributes["TypProduktu"].Value);
                konfiguracjaProduktu.PlikExe = temat.Attributes["PlikExe"].Value;
                try {
                    // Optional attribute: if it is missing or not a valid bool, the catch sets
                    // true.
                    konfiguracjaProduktu.UstawUprawnieniaUzytkownikaAdmin = bool.Parse(temat.Attributes["UstawUprawnieniaUzytkownikaAdmin"].Value);
                }catch(Exception) {
                    konfiguracjaProduktu.UstawUprawnieniaUzytkownikaAdmin = true;
                }
            }else{
                //w przypadku nie znalezienia pliku konfiguratora domyślnie ustaw folder aplikacji generujący dane, UAC i nie generuj plik exe za produkt
                konfiguracjaProduktu.UstawUprawnieniaUzytkownikaAdmin = true;
                konfiguracjaProduktu.SnapshotGenerujDane = true;
                konfiguracjaProduktu.PlikExe = null;
                //typ produktu rozpoznawany jest po pliku tp (0-3) w katalogu produktu
                if (File.Exists(katalogProduktu + "\\0.tp")) {
                    konfiguracjaProduktu.TypProduktu = TypProduktuEnum.System7;
                }else if (File.Exists(katalogProduktu + "\\1.tp")) {
                    konfiguracjaProduktu.TypProduktu = TypProduktuEnum.EdytorBazyDanychD6;
                }else if (File.Exists(katalogProduktu + "\\2.tp")) {
                    konfiguracjaProduktu.TypProduktu = TypProduktuEnum.D69;
                }else if (File.Exists(katalogProduktu + "\\3.tp")) {
                    konfiguracjaProduktu.TypProduktu = TypProduktuEnum.PrzygotujInstalacje;                    
                } else {
                    // With no configuration file and no marker file the folder is rejected with
                    // the translated message.
                    throw new Exception(Tlumacz.DajTekst(Teksty.FolderAplikacjiNieZawieraPlikuIdentyfikujacegoTyp).Replace("{dir}", katalogProduktu));
                }
            }
            return konfiguracjaProduktu;
        }

        private static long DajNumerRewizjiKataloguProduktu(string katalogProduktu) {
            using(SvnClient client = new SvnClient()) {
                SvnInfoEventArgs infoProduktu;
                // GetInfo throws when the folder is not a working copy; the error is not caught
                // here.
                client.GetInfo(katalogProduktu, out infoProduktu);
                return infoProduktu.Revision;
            }
        }

    }

    public enum TypProduktuEnum { System7 = 0, EdytorBazyDanychD6 = 1, D69 = 2, PrzygotujInstalacje = 3 }
}
