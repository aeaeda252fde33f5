/*
 * Represents one product licence as shown in the installer. The licence code decides the product
 * type and which icon to show, and the two revision numbers decide a translated status appended to
 * the name. IdObrazkaTypuProduktu yields an index that DajSciezkeDoIkonyObrazkaTypuProduktu turns
 * into an icon path under the application folder. ToString returns either the bare name or the
 * name with the revision status, depending on which constructor created the object, and
 * NazwaZOpisem exposes the same text.
 */
using com.qualelix.System7.IntegratorUslug.Funkcje;
using System;
using System.IO;
using System.Linq;
using com.qualelix.KUpdate.Plugin;

namespace Instalator
{
    public class Licencja
    {
        /// <summary>
        /// Co zwraca ToString: Nazwa - samą nazwę (listy produktów SVNManagera); domyślnie nazwę ze
        /// stanem wersji.
        /// </summary>
        public enum WartoscZwracanaPrzezToString { Nazwa }

        /// <summary>
        /// Null when the parameterless constructor is used, which makes ToString append the
        /// revision status; only the second constructor sets it.
        /// </summary>
        private readonly WartoscZwracanaPrzezToString? _WartoscZwracanaPrzezToString;

        public Int64 IdProduktu { get; set; }
        public string NumerZK { get; set; }
        public string KodLicencji { get; set; }
        public DateTime DataWaznosci { get; set; }
        public TypProduktuEnum TypProduktu
        {
            get
            {
                string typ = KodLicencji;
                // The checks run in this order and the first marker found wins, so a code
                // containing both /S7 and /ED7 counts as System7. A code with none of the four
                // markers throws.
                if (typ.Contains("/S7"))
                    return TypProduktuEnum.System7;
                else if (typ.Contains("/ED7"))
                    return TypProduktuEnum.EdytorBazyDanychD6;
                else if (typ.Contains("/D69"))
                    return TypProduktuEnum.D69;
                else if (typ.Contains("/PI"))
                    return TypProduktuEnum.PrzygotujInstalacje;
                else
                    throw new InvalidOperationException("Nie można określić typu produktu dla: " + typ);
            }
        }
        public int IdObrazkaTypuProduktu
        {
            get
            {
                var typ = KodLicencji;
                // The returned number is an index into the icon array in
                // DajSciezkeDoIkonyObrazkaTypuProduktu, so the two must stay in step. For example
                // KodLicencjiDEV ("/S7/DEV") has /S7 but neither /PRD nor /TST, so only the DEV
                // comparison matches and it gets 4, the S7 test icon. Any code that matches none
                // of the tests gets -1.
                if (typ.Contains("/S7") && typ.Contains("/PRD"))
                    return 0;
                else if (typ.Contains("/ED7"))
                    return 1;
                else if (typ.Contains("/D69") && typ.Contains("/PRD"))
                    return 2;
                else if (typ.Contains("/PI"))
                    return 3;
                else if (typ.Contains("/S7") && typ.Contains("/TST"))
                    return 4;
                else if (typ.Contains("/D69") && typ.Contains("/TST"))
                    return 5;
                else if (KodLicencji == KontrolerPlikowUSR.KodLicencjiDEV)
                    return 4;
                else
                    return -1;
            }
        }

        public string DajSciezkeDoIkonyObrazkaTypuProduktu(int idObrazkaTypuProduktu)
        {
            var sciezki = new string[]
            {
                "DO_S7_PRD_NEW.ico", 
                "DO_EdytorPRD.ico",
                "DO_D6.9_PRD_NEW.ico",
	            "DO_PI_PRD.ico",
	            "DO_S7_TST_NEW.ico",
	            "DO_D6.9_TST_NEW.ico"
            };
            // An index of -1, or any index beyond the six icons, gives null rather than an
            // exception.
            if (idObrazkaTypuProduktu >= 0 && idObrazkaTypuProduktu < sciezki.Length)
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IkonyProduktow", sciezki[idObrazkaTypuProduktu]);
            else
                return null;
        }

        public string NazwaZOpisem
        {
            get
            {
                return this.ToString();
            }
        }
        

        public string Nazwa { get; set; }

        /// <summary>
        /// Adres SVN produktu (licencje SVNManagera, z elementu SvnUrl).
        /// </summary>
        public string AdresSVN { get; set; }

        public string NumerBazy { get; set; }
        public string TypBazyDanych { get; set; }

        /// <summary>
        /// Rewizja kodu - główna rewizja procesu systemu 7.
        /// </summary>
        public Int64 Rewizja { get; set; }
        /// <summary>
        /// Like Rewizja, this starts at -1, and ToString reads a negative value as unknown.
        /// </summary>
        public Int64 RewizjaNaSerwerze { get; set; }

        public bool TworzBazeDanych { get; set; }
        public bool AktualizujBazeDanych { get; set; }

        public bool ProduktZainstalowany { get; set; }
        public override string ToString()
        {
            if (_WartoscZwracanaPrzezToString == WartoscZwracanaPrzezToString.Nazwa)
            {
                return Nazwa;
            }
            string stringRewizji = null;
            // The checks run in order: unknown local revision first, then unknown server revision,
            // then the comparison. For example Rewizja 10 with RewizjaNaSerwerze 12 gives the
            // out-of-date text, and 12 with 12 gives up-to-date. Rewizja -1 gives the
            // needs-download text whatever the server value is.
            if (Rewizja < 0)
            {
                stringRewizji = Tlumacz.DajTekst(Teksty.StanLicencjiWymagaPobrania);
            }
            else if (RewizjaNaSerwerze < 0)
            {
                stringRewizji = Tlumacz.DajTekst(Teksty.StanLicencjiNiedostepna);
            }
            else if (Rewizja < RewizjaNaSerwerze)
            {
                stringRewizji = Tlumacz.DajTekst(Teksty.StanLicencjiNieaktualna);
            }
            else
            {
                stringRewizji = Tlumacz.DajTekst(Teksty.StanLicencjiAktualna);
            }
            return String.Format("{0} ({1})", Nazwa, stringRewizji);
        }

        public Licencja()
        {
            // -1 marks both revisions as not yet known. Database creation and update are allowed
            // by default.
            Rewizja = RewizjaNaSerwerze = -1;
            TworzBazeDanych = AktualizujBazeDanych = true;
        }

        public Licencja(WartoscZwracanaPrzezToString wartoscZwracanaPrzezToString) : this()
        {
            _WartoscZwracanaPrzezToString = wartoscZwracanaPrzezToString;
        }
    }
}
