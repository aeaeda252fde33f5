/*
 * Holds the SMTP and POP3 connection settings, credentials and address lists used by the mail
 * transfer code, and converts them to and from XML text with XmlSerializer, which writes the
 * public fields.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace com.qualelix.System7.DostawcaDanychMail
{
    public class KonfiguracjaMail
    {
        public string SmtpAdresSerwera = "mail1.example";
        public int SmtpPortSerwera = 587;
        public bool SmtpUzywajSSL = true;
        public string Pop3AdresSerwera = "mail1.example";
        public int Pop3PortSerwera = 995;
        public bool Pop3UzywajSSL = true;
        public string Pop3SkrzynkaPocztowa;
        public string Pop3Haslo;
        public string SmtpAdresEmail;

        public List<string> Odbiorcy = new List<string>();
        /// <summary>
        /// Allowed senders for received attachments; when the list is empty, messages from any
        /// address are processed.
        /// </summary>
        public List<string> Nadawcy = new List<string>();

        [OptionalField]
        public bool PytajOPotwierdzenieAktualizacji;

        [OptionalField]
        public bool NiePrzyjmujZamowienZInnejWersjiProduktu;

        /// <summary>
        /// A null or empty string yields a new instance with the defaults above. Otherwise fields
        /// missing from the XML keep their initializer values, because the serializer fills a
        /// freshly constructed object, and malformed XML makes Deserialize throw.
        /// </summary>
        public static KonfiguracjaMail WczytajZXMLString(string xml)
        {
            if (!string.IsNullOrEmpty(xml))
            {
                using (var stringReader = new StringReader(xml))
                {
                    var xmlSerializer = new XmlSerializer(typeof(KonfiguracjaMail));
                    var konfiguracja = xmlSerializer.Deserialize(stringReader) as KonfiguracjaMail;
                    return konfiguracja;
                }
            }

            return new KonfiguracjaMail();
        }

        public string DajJakoXMLString()
        {
            using (var stringWriter = new StringWriter())
            {
                var xmlSerializer = new XmlSerializer(GetType());
                xmlSerializer.Serialize(stringWriter, this);
                return stringWriter.ToString();
            }
        }
    }
}
