/*
 * Wraps a text with a code that can be assigned only once; an implicit conversion lets plain
 * strings stand in wherever a KString is expected, and translated forms come from Tlumacz.
 */
namespace com.qualelix.System7.IntegratorUslug.Funkcje
{
    public class KString
    {
        public readonly string Tekst;
        private string kod;

        public KString(string tekst)
        {
            Tekst = tekst;
        }

        public static implicit operator KString(string tekst)
        {
            return new KString(tekst);
        }

        public string Kod {
            get
            {
                return kod;
            }

            set
            {
                // CompareExchange stores the value only while kod is still null, so concurrent
                // first assignments are atomic; repeating the same value is accepted, a different
                // one throws.
                string zapisany = System.Threading.Interlocked.CompareExchange(ref kod, value, null);
                if (zapisany != null && value != zapisany)
                    throw new System.InvalidOperationException("Kod został już wcześniej zainicjalizowany inną wartością.");
            }
        }

        public string TekstTlumaczony
        {
            get
            {
                return Tlumacz.DajTekst(this);
            }
        }

        public string Tlumaczony(params string[] parametry)
        {
            return Tlumacz.Instancja.Przetlumacz(this, parametry);
        }
    }
}
