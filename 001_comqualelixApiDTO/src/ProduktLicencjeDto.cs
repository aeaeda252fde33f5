/*
 * License list response: each Licencja holds product name, type, version and id, database flags
 * and numbers, a DataWaznosci and a Hasp string. They are collected in KontenerListyLicencjiDto,
 * which starts unsuccessful with an empty list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace com.qualelix.Api.DTO
{
    public class Licencja
    {
        public string NazwaProduktu { get; set; }
        public TypProduktu TypProduktu { get; set; }
        public WersjaProduktu WersjaProduktu { get; set; }
        public Int64 IdentyfikatorProduktu { get; set; }
        public Boolean TworzenieBazy { get; set; }
        public Boolean AktualizacjaBazy { get; set; }
        public string NumerBazy { get; set; }
        public string NumerZakladuKompletacji { get; set; }
        /// <summary>
        /// TypBazyDanych is a plain int, not an enum, so no range is enforced here.
        /// </summary>
        public int TypBazyDanych { get; set; }
        public DateTime DataWaznosci { get; set; }
        public string Hasp { get; set; }
    }

    public class KontenerListyLicencjiDto: BazaKonteneraListDto
    {
        public List<Licencja> Licencje { get; set; }

        public KontenerListyLicencjiDto()
            : base()
        {
            this.OK = false;
            this.StatusOperacji = StatusOperacji.PustaOdpowiedz;
            Licencje = new List<Licencja>();
        }
    }
}
