/*
 * Login result: adds an accessGranted flag, a Jezyk and an Informacja text to the shared status.
 */
using System.ComponentModel.DataAnnotations;

namespace com.qualelix.Api.DTO
{
    public class WynikLogowania : OdpowiedzApi
    {
        public bool accessGranted { get; set; }
        public string Jezyk { get; set; }
        public string Informacja { get; set; }

        public WynikLogowania()
            : base()
        {
            this.StatusOperacji = StatusOperacji.PustaOdpowiedz;
            // Access starts denied until set.
            this.accessGranted = false;
            this.OK = false;
        }
    }
}
