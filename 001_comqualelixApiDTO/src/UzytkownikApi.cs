/*
 * Response wrapping a UzytkownikDto, which stays null until a caller assigns it.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace com.qualelix.Api.DTO
{
    public class UzytkownikApi: OdpowiedzApi
    {
        public UzytkownikDto Uzytkownik { get; set; }
        public UzytkownikApi() : base()
        {
            this.OK = false;
            this.Blad = String.Empty;
            // Starts as BladSieciowy rather than PustaOdpowiedz.
            this.StatusOperacji = StatusOperacji.BladSieciowy;
            this.Uzytkownik = null;
        }
    }
}
