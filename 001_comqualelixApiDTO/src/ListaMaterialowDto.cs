/*
 * Material DTOs: MaterialKrotkiDto holds id, code and two names, and MaterialDto adds texture and
 * colour fields marked for DataAnnotations validation. KontenerListyMaterialowKrotkichDto returns
 * short entries with the shared list counts.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace com.qualelix.Api.DTO
{
    public class MaterialKrotkiDto
    {
        public long Uid { get; set; }

        /// <summary>
        /// A Kod that is null, empty or only whitespace fails validation with this fixed English
        /// message.
        /// </summary>
        [Required(ErrorMessage = "The Code is required.")]
        public string Kod { get; set; }

        public string NazwaEn { get; set; }

        public string NazwaOjczysta { get; set; }
    }

    public class MaterialDto : MaterialKrotkiDto
    {
        public string KodTekstury { get; set; }

        [Required]
        public string KolorRGB { get; set; }

        [Required]
        public int Kolor { get; set; }

        [Required]
        public string KolorFiltraRGB { get; set; }

        [Required]
        public int KolorFiltra { get; set; }

        [Required]
        public decimal Odbicie { get; set; }

        [Required]
        public decimal Mieszanie { get; set; }

        [Required]
        public int Refleksy { get; set; }

        [Required]
        public string KodTekstuNazwa { get; set; }

        [Required]
        public string KodTeksturyKoloru { get; set; }
    }

    public class KontenerListyMaterialowKrotkichDto : BazaKonteneraListDto
    {
        /// <summary>
        /// No constructor sets this, so Dane stays null until assigned, unlike Jezyki or Produkty.
        /// </summary>
        public List<MaterialKrotkiDto> Dane { get; set; }
    }
}
