using System;
using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB
{
    /// <summary>
    /// Element Modelu Produkcji reprezentujący kartę gwarancyjną.
    /// </summary>
    public class KartaGwarancyjna : ObiektTrwaly
    {
        /// <summary>
        /// Numer karty gwarancyjnej.
        /// </summary>
        public string Numer { get; set; }

        /// <summary>
        /// Uwagi dopisane do karty gwarancyjnej w produkcji.
        /// </summary>
        public string Uwagi { get; set; }

        /// <summary>
        /// Data i czas wprowadzenia karty gwarancyjnej.
        /// </summary>
        public DateTime DataWprowadzenia { get; set; }

        /// <summary>
        /// Identyfikaotr operatora wprowadzającego kartę gwarancyjną.
        /// </summary>
        public string OsobaWprowadzajaca { get; set; }

        /// <summary>
        /// Zamówienie w produkcji dla którego wydrukowano kartę
        /// </summary>
        public ZamowienieWProdukcji ZamowienieWProdukcji { get; set; }

        /// <summary>
        /// Utrwalany konstruktor używany przez NHibernate.
        /// </summary>
        public KartaGwarancyjna()
        {
        }
    }
}
