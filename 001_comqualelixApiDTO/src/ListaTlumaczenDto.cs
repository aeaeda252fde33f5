/*
 * Translation DTOs: TlumaczenieDto is one coded text with source, translation and approval flag,
 * and ListaTlumaczenDto lists them for a source and target language uid. TekstPrzetlumaczonyDto
 * pairs a translated text with its KodyTekstow and LiczbaPowtorzen. ZakresListyTlumaczen pairs two
 * language uids with a ZakresTekstowTlumaczonych.
 */
using System;
using System.Collections.Generic;
using com.qualelix.System7.LB;

namespace com.qualelix.Api.DTO
{
    public class TlumaczenieDto
    {
        public string Kod { get; set; }
        public string TekstZrodlowy { get; set; }
        public string TekstPrzetlumaczony { get; set; }
        public bool Zatwierdzone { get; set; }
    }

    public class ListaTlumaczenDto: BazaKonteneraListDto
    {
        public Int64 UidJezykaDocelowego { get; set; }

        public Int64 UidJezykaZrodlowego { get; set; }

        public List<TlumaczenieDto> ListaTlumaczen { get; set; }

        /// <summary>
        /// Without an explicit base() call, the base constructor still runs first, leaving
        /// StatusOperacji at PustaOdpowiedz.
        /// </summary>
        public ListaTlumaczenDto()
        {
            OK = false;
            IleWszystkich = 0;
            IleZwroconych = 0;
            ListaTlumaczen = new List<TlumaczenieDto>();
        }
    }

    public class TekstPrzetlumaczonyDto
    {
        private string tekstZrodlowy;
        /// <summary>
        /// The private setter means outside code sets TekstZrodlowy only through
        /// UstawTekstZrodlowy.
        /// </summary>
        public string TekstZrodlowy { get { return tekstZrodlowy; } private set { tekstZrodlowy = value; } }
        public string TekstPrzetlumaczony { get; set; }
        public Int64 UidJezykaDocelowego { get; set; }
        public Int64 UidJezykaZrodlowego { get; set; }
        public List<String> KodyTekstow { get; set; }
        public int LiczbaPowtorzen { get; set; }
        public bool Zatwierdzony { get; set; }

        public void UstawTekstZrodlowy(string tekst)
        {
            this.TekstZrodlowy = tekst;
        }
    }

    public class ZakresListyTlumaczen
    {
        public Int64 UidJezykaZrodlowego { get; set; }
        public Int64 UidJezykaDocelowego { get; set; }
        public ZakresTekstowTlumaczonych Zakres { get; set; }
    }
}
