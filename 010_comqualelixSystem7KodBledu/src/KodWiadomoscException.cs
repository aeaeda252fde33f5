/*
 * Wraps an error code and its short and long message texts in an exception, taking the texts
 * either from KodyBledow lookups on the code or from a caller-supplied Wiadomosc. Message renders
 * the three values as text, and ToWiadomosc packs the two texts back into a Wiadomosc so a caught
 * error can be passed on as code plus message.
 */
using System;
using System.Runtime.Serialization;
using System.Text;

using com.qualelix.krk.Contracts;

namespace com.qualelix.System7.KodBledu {

    [Serializable()]
    public class KodWiadomoscException : Exception {
        /// <summary>
        /// Both texts are looked up from the code alone, and this path runs no argument checks.
        /// </summary>
        public KodWiadomoscException(string kodBledu) {
            KodBledu = kodBledu;
            WiadomoscKrotka = KodyBledow.PobierzPLOpisKodu(kodBledu);
            WiadomoscDluga = KodyBledow.PobierzPLOpisKoduZKodem(kodBledu);
        }
        public KodWiadomoscException(string kodBledu, Wiadomosc wiadomosc)
            : this(kodBledu, wiadomosc, null) {
        }

        protected KodWiadomoscException(SerializationInfo info, StreamingContext context) : base(info, context) {

        }

        public KodWiadomoscException(string kodBledu, Wiadomosc wiadomosc, Exception inner)
            : base(null, inner) {
            Throw.If.ArgumentIsNull(kodBledu, "kodBledu");
            Throw.If.ArgumentIsNull(wiadomosc, "wiadomosc");
            KodBledu = kodBledu;
            WiadomoscDluga = wiadomosc.Dluga;
            WiadomoscKrotka = wiadomosc.Krotka;
        }

        public string KodBledu { get; private set; }

        /// <summary>
        /// Writes one line per non-blank value, in the fixed order short, long, code, and returns
        /// an empty string when all three are blank. For example, short "X", long null and code
        /// "E1" give two lines, "Wiadomość Krótka: X" and "Kod błędu: E1".
        /// </summary>
        public override string Message {
            get {
                var sb = new StringBuilder();
                if (!string.IsNullOrWhiteSpace(WiadomoscKrotka)) { sb.Append("Wiadomość Krótka: ").AppendLine(WiadomoscKrotka); }
                if (!string.IsNullOrWhiteSpace(WiadomoscDluga)) { sb.Append("Wiadomość Długa: ").AppendLine(WiadomoscDluga); }
                if (!string.IsNullOrWhiteSpace(KodBledu)) { sb.Append("Kod błędu: ").AppendLine(KodBledu); }
                return sb.ToString();
            }
        }

        public string WiadomoscKrotka { get; private set; }
        public string WiadomoscDluga { get; private set; }

        public Wiadomosc ToWiadomosc() {
            return new Wiadomosc(WiadomoscKrotka, WiadomoscDluga);
        }

    }
}
