/*
 * Product list response: ListaProduktowDto carries short product definitions with id, name, type,
 * version and active flag. Its constructor resets the status and starts with an empty Produkty
 * list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace com.qualelix.Api.DTO
{
    public class DefinicjaProduktuKrotkaDto
    {
        public Int64 Uid { get; set; }
        public string Nazwa { get; set; }

        public string NumerZK { get; set; }
        public string Dystrybucja { get; set; }

        public TypProduktu TypProduktu { get; set; }
        public WersjaProduktu WersjaProduktu { get; set; }

        public Boolean Aktywny { get; set; }
    }

    public class ListaProduktowDto: BazaKonteneraListDto
    {
        public List<DefinicjaProduktuKrotkaDto> Produkty { get; set; }

        public ListaProduktowDto() : base()
        {
            // Repeats the base defaults, so a changed base default won't change this class.
            this.OK = false;
            this.StatusOperacji = StatusOperacji.PustaOdpowiedz;
            Produkty = new List<DefinicjaProduktuKrotkaDto>();
        }
    }
}
