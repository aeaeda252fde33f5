/*
 * Recipe list response: each DaneReceptury holds name, Did, version, Metryka flag, price and
 * Dystrybucja strings. Both classes create their lists in constructors, so the lists start empty
 * rather than null.
 */
using System;
using System.Collections.Generic;

namespace com.qualelix.Api.DTO
{
    public class DaneReceptury
    {
        public String Nazwa { get; set; }
        public String Did { get; set; }
        public Int32 Wersja { get; set; }
        public Boolean Metryka { get; set; }
        public Decimal Cena { get; set; }

        public List<String> Dystrybucja { get; set; }

        public DaneReceptury()
        {
            Dystrybucja = new List<string>();
        }
    }

    public class ListaRecepturDto: BazaKonteneraListDto
    {
        public ListaRecepturDto() : base()
        {
            // Only OK is set again; StatusOperacji keeps the base PustaOdpowiedz.
            OK = false;
            Receptury = new List<DaneReceptury>();
        }

        public List<DaneReceptury> Receptury { get; set; }
    }
}
