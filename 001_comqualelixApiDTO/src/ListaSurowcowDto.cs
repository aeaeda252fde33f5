/*
 * Surowiec list response: short entries with id, name, Indeks, Jm and Biblioteka, plus a Sukces
 * that marks success and fills both counts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace com.qualelix.Api.DTO
{
    public class SurowiecKrotkiDto
    {
        public Int64 Uid { get; set; }

        public String Nazwa { get; set; }

        public String Indeks { get; set; }

        public String Jm { get; set; }

        public String Biblioteka { get; set; }
    }
    
    public class ListaSurowcowDto: BazaKonteneraListDto
    {
        public ListaSurowcowDto() : base()
        {
            this.OK = false;
            Surowce = new List<SurowiecKrotkiDto>();
        }

        public List<SurowiecKrotkiDto> Surowce { get; set; }

        /// <summary>
        /// Hides the non-virtual base Sukces, so it runs only through a ListaSurowcowDto-typed
        /// reference. For example, with 3 Surowce both IleZwroconych and IleWszystkich become 3.
        /// </summary>
        public void Sukces()
        {
            this.OK = true;
            this.StatusOperacji = StatusOperacji.OK;
            this.Blad = string.Empty;
            this.IleZwroconych = Surowce.Count;
            this.IleWszystkich = this.IleZwroconych;
        }
    }
}
