/*
 * Shared status for API responses: OK, Blad and StatusOperacji start as unsuccessful
 * PustaOdpowiedz until Sukces sets them all.
 */
using System.ComponentModel.DataAnnotations;

namespace com.qualelix.Api.DTO
{
    public class OdpowiedzApi: IOdpowiedzApi, IStatusZadaniaApi
    {
        public bool OK
        {
            get;
            set;
        }

        public string Blad
        {
            get;
            set;
        }

        public StatusOperacji StatusOperacji
        {
            get;
            set;
        }

        /// <summary>
        /// Blad isn't set here, so it stays null until Sukces or a caller assigns it.
        /// </summary>
        public OdpowiedzApi()
        {
            this.OK = false;
            this.StatusOperacji = StatusOperacji.PustaOdpowiedz;
        }

        public void Sukces()
        {
            this.OK = true;
            this.StatusOperacji = StatusOperacji.OK;
            this.Blad = string.Empty;
        }
    }
}
