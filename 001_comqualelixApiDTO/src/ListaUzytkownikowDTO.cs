/*
 * User list response: UzytkownikKrotkiDto holds login, names, active flag and a PosiadaneRoleDto.
 * ListaUzytkownikowDto starts unsuccessful with zero counts and an empty Uzytkownicy list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace com.qualelix.Api.DTO
{
    public class UzytkownikKrotkiDto
    {
        public Int64 Uid { get; set; }
        public string Login { get; set; }
        public string Imie { get; set; }
        public string Nazwa { get; set; }
        public Boolean Aktywny { get; set; }
        /// <summary>
        /// Role is null unless assigned; nothing here creates it.
        /// </summary>
        public PosiadaneRoleDto Role { get; set; }
    }

    public class ListaUzytkownikowDto : BazaKonteneraListDto
    {
        public List<UzytkownikKrotkiDto> Uzytkownicy { get; set; }

        public ListaUzytkownikowDto()
        {
            OK = false;
            IleWszystkich = 0;
            IleZwroconych = 0;
            Uzytkownicy = new List<UzytkownikKrotkiDto>();
        }
    }
}
