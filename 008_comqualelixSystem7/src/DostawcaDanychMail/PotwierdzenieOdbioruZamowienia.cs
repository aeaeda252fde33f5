using System.IO;
using System.Xml.Serialization;

namespace com.qualelix.System7.DostawcaDanychMail
{
    /// <summary>
    /// XML round-trip form of an order receipt confirmation, produced by ZapiszDoXML and read back
    /// by WczytajZXML.
    /// </summary>
    public class PotwierdzenieOdbioruZamowienia
    {
        /// <summary>
        /// Numer zamówienia, jakie system przypisał po odebraniu wiadomości e-mail.
        /// </summary>
        public long Numer;

        /// <summary>
        /// Rok zamówienia, w którym system zarejestrował zamówienie.
        /// </summary>
        public long Rok;

        public long NumerBazy;

        /// <summary>
        /// Stan komunikacji załącznika ze zdalnym serwisem Qualelix.
        /// </summary>
        public string StanKomunikacji;

        /// <summary>
        /// An empty string rather than null means the element is still written when serialized.
        /// </summary>
        public string InformacjeDodatkowe = string.Empty;
        public bool Zaimportowane;

        public string ZapiszDoXML()
        {
            using (var stringWriter = new StringWriter())
            {
                var xmlSerializer = new XmlSerializer(GetType());
                xmlSerializer.Serialize(stringWriter, this);
                return stringWriter.ToString();
            }
        }

        /// <summary>
        /// The root element must match this type, or Deserialize throws InvalidOperationException.
        /// </summary>
        public static PotwierdzenieOdbioruZamowienia WczytajZXML(string xmlText)
        {
            using (var stringReader = new StringReader(xmlText))
            {
                var serializer = new XmlSerializer(typeof(PotwierdzenieOdbioruZamowienia));
                return serializer.Deserialize(stringReader) as PotwierdzenieOdbioruZamowienia;
            }
        }
    }
}
