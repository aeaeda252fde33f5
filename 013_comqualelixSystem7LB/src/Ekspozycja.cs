/*
 * Adds to KontrahentAbst an active flag and four text fields as auto-properties, with no defaults
 * or validation.
 */
namespace com.qualelix.System7.LB
{
    public class Ekspozycja : KontrahentAbst
    {
        public virtual bool Aktywny { get; set; }
        public virtual string NumerEkspozycji { get; set; }
        public virtual string KodUmowyPH { get; set; }

        public virtual string Kod { get; set; }
        public virtual string Opis { get; set; }
    }
}
