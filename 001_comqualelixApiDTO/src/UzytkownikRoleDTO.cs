/*
 * Role DTOs: RolaDto holds a Numer and RolaDealeraDto adds a Zaklad, while RolaPracownikaDto and
 * RolaEkspozycjiDto stand alone. PosiadaneRoleDto is a set of eight independent Boolean flags.
 */
using System.ComponentModel.DataAnnotations;

namespace com.qualelix.Api.DTO
{
    public class RolaDto
    {
        public string Numer { get; set; }
    }

    public class RolaDealeraDto: RolaDto
    {
        public string Zaklad { get; set; }
    }

    public class RolaPracownikaDto
    {
        public string Zaklad { get; set; }
    }

    public class RolaEkspozycjiDto
    {
        public string Dealer { get; set; }
        public string GodzinyOtwarcia { get; set; }
        public string SzerokoscGeograficzna { get; set; }
        public string DlugoscGeograficzna { get; set; }

    }

    /// <summary>
    /// Each flag is separate, so any combination, including none, can be sent; all start false.
    /// </summary>
    public class PosiadaneRoleDto
    {
        public bool AS { get; set; }
        public bool Zaklad { get; set; }
        public bool Pracownik { get; set; }
        public bool Dealer { get; set; }
        public bool Ekspozycja { get; set; }
        public bool Projektant { get; set; }
        public bool Wykonawca { get; set; }
        public bool Przedstawiciel { get; set; }
    }
}
