/*
 * Language list response that starts unsuccessful with an empty Jezyki list.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace com.qualelix.Api.DTO
{
    public class ListaJezykowDto: BazaKonteneraListDto
    {
        public List<System7.LB.Jezyk> Jezyki { get; set; }

        public ListaJezykowDto()
            : base()
        {
            this.OK = false;

            // Creating the list here keeps Jezyki non-null until someone assigns null.
            Jezyki = new List<System7.LB.Jezyk>();
        }
    }
}
