using com.qualelix.tools.MSSqlHelper.Definicje;

namespace S7DBBHelper
{
    /// <summary>
    /// Dane serwera (tSerwer) i jego baz (tBazy); klasy tabel generuje xsd z Dane.xsd.
    /// </summary>
    public partial class Dane
    {
        /// <summary>
        /// Parametry połączenia, z którymi odczytano te dane.
        /// </summary>
        public ParametryPolaczenia Polaczenie { get; set; }
    }
}
