/*
 * Role flags returned as an API response; because it derives from PosiadaneRoleDto, it declares
 * its own OK, Blad and StatusOperacji instead of inheriting OdpowiedzApi.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace com.qualelix.Api.DTO
{
    public class PosiadaneRoleDtoApi: PosiadaneRoleDto, IOdpowiedzApi, IStatusZadaniaApi
    {
        public bool OK { get; set; }
        public string Blad { get; set; }
        public StatusOperacji StatusOperacji { get; set; }

        public PosiadaneRoleDtoApi()
            : base()
        {
            this.OK = false;
            this.Blad = String.Empty;
            // Starts as BladSerwera, not PustaOdpowiedz, until Sukces runs.
            this.StatusOperacji = StatusOperacji.BladSerwera;
        }

        public void Sukces()
        {
            this.OK = true;
            this.StatusOperacji = StatusOperacji.OK;
            this.Blad = String.Empty;
        }
    }
}
