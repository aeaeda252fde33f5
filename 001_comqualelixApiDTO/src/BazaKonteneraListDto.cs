/*
 * Base for list responses: adds an Identyfikator and two counts to the OdpowiedzApi status fields.
 */
using System.ComponentModel.DataAnnotations;

namespace com.qualelix.Api.DTO
{
    public class BazaKonteneraListDto : OdpowiedzApi
    {
        public string Identyfikator { get; set; }
        public int IleWszystkich { get; set; }
        public int IleZwroconych { get; set; }
    }
}
