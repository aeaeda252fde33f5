/*
 * Carries a user's account, address, contact and role data with DataAnnotations rules, and can
 * fill itself from a System7.LB.Kontakt through KopiujZKontaktu. That copy takes the first
 * address, sorts e-mail entries into Skype and Email by their name, keeps the last phone and then
 * clears most role fields. Role data therefore has to be set after the copy. Login changes only
 * through UstawLogin, which the copy leaves alone.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace com.qualelix.Api.DTO
{
    public class UzytkownikDto
    {
        public Int32 Uid { get; set; }
        [Required]
        public Boolean Aktywny { get; set; }
        public string Imie { get; set; }
        [Required]
        [StringLength(50, MinimumLength = 3)]
        public string Nazwa { get; set; }

        public string NazwaFirmy { get; set; }
        public string Nip { get; set; }

        [Required]
        public Int64 UidJezyka { get; set; }

        public Int32 UidAdresu { get; set; }
        public string Wojewodztwo { get; set; }
        [Required]
        [StringLength(50, MinimumLength = 3)]
        public string Miasto { get; set; }
        public string Ulica { get; set; }

        public string KodPocztowy { get; set; }
        public string Skype { get; set; }
        public Int32 UidAdresuSkype { get; set; }
        public Int32 UidAdresuEmail { get; set; }
        [Required]
        [RegularExpression(@"^[\w-\.]+@([\w-]+\.)+[\w-]{2,4}$", ErrorMessage = "Invalid email address.")]
        public string Email { get; set; }
        /// <summary>
        /// The private setter means outside code sets Login only through UstawLogin.
        /// </summary>
        public string Login { get; private set; }
        public string Telefon { get; set; }
        public Int32 UidTelefonu { get; set; }
        public string Fax { get; set; }
        public Int32 UidFaxu { get; set; }
        public string TelefonKomorkowy { get; set; }
        public Int32 UidTelefonuKomorkowego { get; set; }
        public Boolean RolaAS { get; set; }
        public Boolean RolaAJ { get; set; }
        public Int64? UidAdministrowanegoJezyka { get; set; }
        public Boolean RolaZK { get; set; }
        public string NumerZK { get; set; }
        public Boolean RolaDST { get; set; }
        public string DomenaDostawcy { get; set; }
        public Boolean RolaPK { get; set; }
        public Boolean RolaAD { get; set; }
        public string NumerAD { get; set; }
        /// <summary>
        /// Inclusive range: 99 passes, 100 fails.
        /// </summary>
        [Range(0,99)]
        public int RabatAD { get; set; }
        public Boolean KoordynatorAD { get; set; }
        public Boolean RolaEX { get; set; }
        public string Szerokosc { get; set; }
        public string Dlugosc { get; set; }
        [MaxLength(50, ErrorMessage= "Podany ciąg znaków jest za długi.")]
        public string GodzinyOtwarcia { get; set; }
        public Boolean RolaPR { get; set; }
        public string NumerPR { get; set; }
        public Boolean AutoEdycja { get; set; }

        public virtual void KopiujZKontaktu(System7.LB.Kontakt kontakt)
        {
            // Convert.ToInt32 throws OverflowException for an id outside the Int32 range, here and
            // for the address, e-mail and phone ids.
            this.Uid = Convert.ToInt32(kontakt.Uid);
            this.Aktywny = kontakt.Aktywny;
            this.Imie = kontakt.Imie;
            this.Nazwa = kontakt.Nazwa;
            this.NazwaFirmy = kontakt.NazwaFirmy;
            this.Nip = kontakt.Nip;
            this.Aktywny = kontakt.Aktywny;

            // Without a Jezyk, UidJezyka keeps its previous value, 0 on a new object.
            if (kontakt.Jezyk != null)
            {
                this.UidJezyka = kontakt.Jezyk.Uid;
            }
            if (kontakt.Adresy.Count > 0)
            {
                foreach (var elem in kontakt.Adresy)
                {
                    // The break after one pass means only the first address is copied.
                    this.UidAdresu = Convert.ToInt32(elem.Uid);
                    this.Wojewodztwo = elem.Region;
                    this.KodPocztowy = elem.KodPocztowy;
                    this.Miasto = elem.Miasto;
                    this.Ulica = elem.Ulica;
                    // A missing coordinate becomes an empty string, not null.
                    this.Szerokosc = (elem.SzerokoscGeograficzna != null) ? elem.SzerokoscGeograficzna.ToString() : "";
                    this.Dlugosc = (elem.DlugoscGeograficzna != null) ? elem.DlugoscGeograficzna.ToString() : "";
                    break;
                }
            }
            else
            {
                this.UidAdresu = 0;
                this.Wojewodztwo = "";
                this.KodPocztowy = "";
                this.Miasto = "";
                this.Ulica = "";
                this.Szerokosc = "";
                this.Dlugosc = "";
            }
            // Cleared first so a contact with no e-mail entries ends with empty Skype and Email
            // and zero ids.
            this.UidAdresuSkype = 0;
            this.Skype = "";
            this.UidAdresuEmail = 0;
            this.Email = "";
            if (kontakt.AdresyEmail.Count > 0)
            {
                foreach (var elem in kontakt.AdresyEmail)
                {
                    // The name comparison is exact and case-sensitive; with several Skype entries
                    // each overwrites the previous, so the last one wins.
                    if (elem.Nazwa == "Skype")
                    {
                        this.UidAdresuSkype = Convert.ToInt32(elem.Uid);
                        this.Skype = elem.Email;
                    }
                    else
                    {
                        // The id and the address both come from the first email entry.
                        if (this.Email == "")
                        {
                            this.UidAdresuEmail = Convert.ToInt32(elem.Uid);
                            this.Email = elem.Email;
                        }
                    }
                }
            }
            this.UidTelefonu = 0;
            this.Telefon = String.Empty;
            if (kontakt.Telefony.Count > 0)
            {
                // No break here: with two phones, the second one is kept.
                foreach (var elem in kontakt.Telefony)
                {
                    this.UidTelefonu = Convert.ToInt32(elem.Uid);
                    this.Telefon = elem.Numer;
                }
            }

            //role
            this.KoordynatorAD = false;
            // RolaAS, RolaAJ, RolaPK, UidAdministrowanegoJezyka, GodzinyOtwarcia and AutoEdycja
            // aren't reset and keep whatever they held before the copy.
            this.RabatAD = 0;
            this.RolaAD = false;
            this.NumerAD = String.Empty;
            this.RolaZK = false;
            this.NumerZK = String.Empty;
            this.RolaEX = false;
            this.RolaPR = false;
            this.NumerPR = String.Empty;
            this.RolaDST = false;
            this.DomenaDostawcy = String.Empty;
        }

        public void UstawLogin(string login)
        {
            this.Login = login;
        }
    }
}
