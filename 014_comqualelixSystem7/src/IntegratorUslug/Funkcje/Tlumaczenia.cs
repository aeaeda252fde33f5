/*
 * Loads translated texts from a binary cache file in local application data and answers lookups
 * from it, falling back to the KString's own text or a supplied English text. It can also write
 * that cache back from a Tlumacz and persist the language code. The constructor reads the
 * configured language and the cache once, so an existing instance does not see later changes to
 * either. The file also declares the contracts for a translation data provider and a translator.
 */
using com.qualelix.krk;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection.Emit;
using System.Text;

namespace com.qualelix.System7.IntegratorUslug.Funkcje
{
    public class TlumaczLogowania
    {
        private const string ZnacznikPliku = "TlumaczeniaLogowania";

        private readonly Dictionary<string, string> teksty;
        private readonly bool useDefaultText;

        public TlumaczLogowania()
        {
            string jezyk = null;
            string sciezkaKonfiguracji = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Tlumaczenia.cfg");
            if (File.Exists(sciezkaKonfiguracji))
            {
                using (TextReader tresc = new StreamReader(sciezkaKonfiguracji))
                {
                    jezyk = tresc.ReadLine();
                }
            }

            bool czyJezykSystemuToPolski = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "pl";
            teksty = DeserializeTeksty();
            // True only when the system culture is Polish and either no language is configured or
            // PL is configured with an empty cache. For example, culture pl with no
            // Tlumaczenia.cfg gives true, while culture en always gives false.
            useDefaultText = ((string.IsNullOrEmpty(jezyk) || (jezyk == "PL" && teksty.Count == 0)) && czyJezykSystemuToPolski);
        }

        private static Dictionary<string, string> DeserializeTeksty()
        {
            Dictionary<string, string> teksty = null;
            string sciezkaDoPlikuTlumaczenia = DajPlikTlumczenia();
            if (File.Exists(sciezkaDoPlikuTlumaczenia))
            {
                try
                {
                    using (Stream stream = new FileStream(sciezkaDoPlikuTlumaczenia, FileMode.Open, FileAccess.Read, FileShare.None))
                    using (BinaryReader reader = new BinaryReader(stream, Encoding.UTF8))
                    {
                        // The file layout mirrors ZapiszTlumaczeniaWPliku: a marker string, an
                        // entry count, then for each entry a key, a presence flag, and the value
                        // only when the flag is set. A wrong marker leaves teksty null.
                        if (reader.ReadString() == ZnacznikPliku)
                        {
                            int liczba = reader.ReadInt32();
                            teksty = new Dictionary<string, string>();
                            for (int i = 0; i < liczba; i++)
                            {
                                string klucz = reader.ReadString();
                                // A later duplicate key overwrites an earlier one. A cleared flag
                                // stores null, which DajTekstZBufora then returns as a found
                                // value.
                                teksty[klucz] = reader.ReadBoolean() ? reader.ReadString() : null;
                            }
                        }
                    }
                }
                catch
                {
                    // Any read failure, such as a truncated file or the file being open elsewhere
                    // under FileShare.None, discards partial results and yields an empty
                    // dictionary.
                    teksty = null;
                }
            }

            return (teksty ?? new Dictionary<string, string>());
        }

        public static void ZapiszKonfiguracje(Tlumacz tlumacz)
        {
            try
            {
                ZapiszTlumaczeniaWPliku(tlumacz);
                tlumacz.ZapiszKodJezykaDlaBufora();
            }
            catch (Exception ex)
            {
                // Failures from either step are rethrown with the original as the inner exception.
                // If the file write fails, the language code is not saved.
                throw new InvalidOperationException("Błąd zapisu konfiguracji: " + ex.Message, ex);
            }
        }

        private static void ZapiszTlumaczeniaWPliku(Tlumacz tlumacz)
        {
            // Only keys under this namespace prefix, compared ordinally, are cached.
            var tlumaczeniaProgramu = tlumacz.DrzewoTekstow.Where(kvp => kvp.Key.StartsWith("com.qualelix.System7.Klient.Teksty", StringComparison.Ordinal)).ToDictionary();
            Directory.CreateDirectory(DajKatalogPlikuTlumaczenia());
            // FileMode.Create replaces any previous file entirely.
            using (Stream stream = new FileStream(DajPlikTlumczenia(), FileMode.Create, FileAccess.Write, FileShare.None))
            using (BinaryWriter writer = new BinaryWriter(stream, Encoding.UTF8))
            {
                writer.Write(ZnacznikPliku);
                writer.Write(tlumaczeniaProgramu.Count);
                foreach (var kvp in tlumaczeniaProgramu)
                {
                    writer.Write(kvp.Key);
                    writer.Write(kvp.Value != null);
                    if (kvp.Value != null)
                        writer.Write(kvp.Value);
                }
            }
        }

        public string DajTekstZBufora(KString kstring, string tekstAngielski, Type klasaTekstow)
        {
            // When Kod is still unset, the text class is initialised through Tlumacz before the
            // lookup.
            if (kstring.Kod == null)
                Tlumacz.InicjujKlaseTekstow(klasaTekstow);
            
            string tekst;
            if (teksty.TryGetValue(kstring.Kod, out tekst))
                return tekst;
            // A key present in the cache wins even when its value is null; otherwise
            // useDefaultText chooses the fallback.
            return useDefaultText ? kstring.Tekst : tekstAngielski;

        }

        private static string DajKatalogPlikuTlumaczenia()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"QUALELIX\System7");
        }

        private static string DajPlikTlumczenia()
        {
            return Path.Combine(DajKatalogPlikuTlumaczenia(), "Tlumaczenia_v2.dat");
        }
    }

    public interface IDostawcaDanychTlumacza
    {
        System.Collections.Generic.List<com.qualelix.System7.LB.Jezyk> DajJezyki();
        string DajKodJezykaZParametrowBazy();
        string DajKodJezykaZBufora();
        void ZapiszKodJezykaDlaBufora(string kodJezyka);
        System.Collections.Generic.List<com.qualelix.System7.LB.TlumaczenieTekstu> DajTlumaczeniaTekstowDlaJezyka(com.qualelix.System7.LB.Jezyk jezyk);
        void SynchronizujTlumaczeniaWBazieZTlumaczeniamiWKlasach(com.qualelix.System7.LB.Jezyk jezykPolski, System.Collections.Generic.Dictionary<string, string> tlumaczeniaWKlasach, ref int liczbaDodanychTekstow);
    }

    public interface ITlumacz
    {
        string Przetlumacz(KString kstring);
        string Przetlumacz(KString kstring, params string[] parametry);
        bool TryTranslateKodTekstu(string kodTekstu, out string translation);
    }
}
