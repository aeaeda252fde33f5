/*
 * Supplies the translator with languages and texts from plain files. Each *.txt file in one
 * directory is a language whose code is its upper-cased file name, and it holds KEY=text lines. A
 * separate configuration file remembers the chosen language code on its first line. DajJezyki
 * builds and caches the language list on its first call, and DajKodJezykaZBufora relies on that
 * list to check the remembered code, falling back to EN and then PL. ZapiszKodJezykaDlaBufora
 * writes the code that DajKodJezykaZBufora reads back.
 */
using com.qualelix.System7.IntegratorUslug.Funkcje;
using com.qualelix.System7.LB;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace com.qualelix.KUpdate.Plugin
{
    public class DostawcaDanychTlumacza : IDostawcaDanychTlumacza
    {
        string _KatalogPlikowTlumaczen;
        string _PlikKonfiguracjiTlumaczen;
        string _KodJezykaZBufora;
        /// <summary>
        /// Filled on the first DajJezyki call and never rebuilt, so files added later are not seen
        /// by this instance.
        /// </summary>
        private List<Jezyk> _Jezyki;

        public DostawcaDanychTlumacza(string katalogPlikowTlumaczen, string plikKonfiguracjiTlumaczen, string kodJezykaZBufora = null)
        {
            _KatalogPlikowTlumaczen = katalogPlikowTlumaczen;
            // A null directory means the current working directory.
            if (_KatalogPlikowTlumaczen == null)
                _KatalogPlikowTlumaczen = ".";
            _PlikKonfiguracjiTlumaczen = plikKonfiguracjiTlumaczen;
            _KodJezykaZBufora = null;
            if (kodJezykaZBufora != null)
            {
                // Upper-cased to match the codes that DajJezyki derives from file names.
                _KodJezykaZBufora = kodJezykaZBufora.ToUpper();
            }
        }

        public List<Jezyk> DajJezyki()
        {
            if (_Jezyki == null)
            {
                _Jezyki = new List<Jezyk>();
                bool czyNieMaPolskiego = true;
                if (Directory.Exists(_KatalogPlikowTlumaczen))
                {
                    Jezyk jezyk;
                    foreach (var plikTlumaczenia in Directory.GetFiles(_KatalogPlikowTlumaczen, "*.txt"))
                    {
                        jezyk = new Jezyk();
                        jezyk.Kod = Path.GetFileNameWithoutExtension(plikTlumaczenia).ToUpper();
                        _Jezyki.Add(jezyk);
                        // Becomes false once a file named pl.txt, in any letter case, has been
                        // seen, so PL is not added twice.
                        czyNieMaPolskiego &= (jezyk.Kod != "PL");
                    }
                }
                // PL is always on the list, even when the directory is missing or has no files.
                // For example en.txt and de.txt give EN, DE, PL.
                if (czyNieMaPolskiego)
                {
                    Jezyk jezyk = new Jezyk();
                    jezyk.Kod = "PL";
                    _Jezyki.Add(jezyk);
                }
            }
            return _Jezyki;
        }

        public string DajKodJezykaZParametrowBazy()
        {
            return null;
        }

        public string DajKodJezykaZBufora()
        {
            string idJezyka = _KodJezykaZBufora;
            // A code saved in the configuration file takes precedence over the one passed to the
            // constructor. An empty file makes ReadLine return null, which matches no language.
            if (File.Exists(_PlikKonfiguracjiTlumaczen))
            {
                using (TextReader reader = new StreamReader(_PlikKonfiguracjiTlumaczen))
                    idJezyka = reader.ReadLine();
            }

            // Ensures _Jezyki is filled before FindIndex uses it.
            DajJezyki();
            // This is an exact, case-sensitive comparison against the upper-cased codes.
            if (_Jezyki.FindIndex(j => j.Kod == idJezyka) != -1)
                return idJezyka;

            if (_Jezyki.FindIndex(j => j.Kod == "EN") != -1)
                return "EN";

            // This is the last resort, and PL is always in the list that DajJezyki builds.
            return "PL";
        }

        public List<TlumaczenieTekstu> DajTlumaczeniaTekstowDlaJezyka(Jezyk jezyk)
        {
            List<TlumaczenieTekstu> tlumaczenia = new List<TlumaczenieTekstu>();
            string plikTlumaczenia = Path.Combine(_KatalogPlikowTlumaczen, jezyk.Kod + ".txt");
            if (File.Exists(plikTlumaczenia))
            {
                var tlumaczeniaZPlikow = File.ReadAllLines(plikTlumaczenia, Encoding.UTF8);
                int indexSeparator;
                TlumaczenieTekstu tlumaczenie;
                foreach (string tlumaczenieZPliku in tlumaczeniaZPlikow)
                {
                    indexSeparator = tlumaczenieZPliku.IndexOf('=');
                    // Lines are split at the first '=', so the text may itself contain '='. Lines
                    // without '=', or starting with it, are skipped. For example OK=Tak\nNie,
                    // written with a literal backslash-n, gives key OK and a two-line text.
                    if (indexSeparator > 0)
                    {
                        tlumaczenie = new TlumaczenieTekstu();
                        tlumaczenie.KodTekstu = tlumaczenieZPliku.Substring(0, indexSeparator);
                        tlumaczenie.Tekst = tlumaczenieZPliku.Substring(indexSeparator + 1).Replace("\\n", "\n");
                        tlumaczenia.Add(tlumaczenie);
                    }
                }
            }
            return tlumaczenia;
        }

        public void SynchronizujTlumaczeniaWBazieZTlumaczeniamiWKlasach(Jezyk jezykPolski, Dictionary<string, string> tlumaczeniaWKlasach, ref int liczbaDodanychTekstow)
        {
        }

        public void ZapiszKodJezykaDlaBufora(string kodJezyka)
        {
            // Creates the configuration file's directory if needed, then overwrites the file with
            // the single code line.
            Directory.CreateDirectory(Path.GetDirectoryName(_PlikKonfiguracjiTlumaczen));
            using (TextWriter writer = new StreamWriter(_PlikKonfiguracjiTlumaczen))
            {
                writer.WriteLine(kodJezyka);
            }
        }

        public string DajKatalogPlikuTlumaczenia()
        {
            return _KatalogPlikowTlumaczen;
        }

        public string DajPlikTlumczenia()
        {
            // Tlumaczenia.dat sits beside the *.txt language files.
            return Path.Combine(DajKatalogPlikuTlumaczenia(), "Tlumaczenia.dat");
        }
    }
}
