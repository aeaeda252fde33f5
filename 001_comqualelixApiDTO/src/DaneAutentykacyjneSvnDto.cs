/*
 * Holds SVN access data and moves it in encrypted form. ZaszyfrowaneDaneAutentykacyjneSvnDto takes
 * an already serialized DaneAutentykacyjneSvn and encrypts it with SzyfrowanieCiagow under a
 * phrase built from a Guid, its product id and an access kind. It decrypts the text back only with
 * those same three inputs, so IdentyfikatorProduktu must be set before either call.
 */
using System;
using System.ComponentModel.DataAnnotations;
using com.qualelix.Api.Narzedzia;

namespace com.qualelix.Api.DTO
{
    public class DaneAutentykacyjneSvn: OdpowiedzApi
    {
        public Int64 Uid { get; set; }
        public string Url { get; set; }
        public string Login { get; set; }
        public string Haslo { get; set; }
        public RodzajDostepu RodzajUprawnienia { get; set; } 


        public DaneAutentykacyjneSvn() : base()
        {
            this.OK = false;
            this.StatusOperacji = StatusOperacji.PustaOdpowiedz;
        }
    }

    public class ZaszyfrowaneDaneAutentykacyjneSvnDto
    {
        public Int64 IdentyfikatorProduktu { get; set; }
        public string DaneAutentykacyjne { get; set; }

        /// <summary>
        /// Szyfruje zserializowany obiekt
        /// </summary>
        /// <param name="zserializowanyObiekt">Zserializowana wersja obiektu DaneAutentykacyjneSvn</param>
        public void ZaszyfrujZserializowanyObiekt(string zserializowanyObiekt, Guid guid, RodzajDostepu znacznik)
        {
            // An id of 0 or less, or a null or empty input, throws ArgumentException before any
            // encryption.
            if (this.IdentyfikatorProduktu <= 0 || string.IsNullOrEmpty(zserializowanyObiekt))
            {
                throw new ArgumentException("Identyfikator produktu, GUID, znacznik czasu lub zserializowany obiekt nie zostały ustawione");
            }
            var tajnyCiag = DajFrazeMieszajaca(guid, znacznik);
            var zaszyfrowanyObiekt = Api.Narzedzia.SzyfrowanieCiagow.Szyfruj(zserializowanyObiekt, tajnyCiag);
            this.DaneAutentykacyjne = zaszyfrowanyObiekt;
        }

        /// <summary>
        /// Decryption needs the same Guid, product id and access kind as encryption, because all
        /// three go into the phrase.
        /// </summary>
        public string DajZserializowanyObiekt(Guid guid, RodzajDostepu rodzaj)
        {
            if (this.IdentyfikatorProduktu <= 0)
            {
                throw new ArgumentException("Identyfikator produktu nie został ustawiony");
            }
            string zserializowanyObiekt = Api.Narzedzia.SzyfrowanieCiagow.Deszyfruj(DaneAutentykacyjne, DajFrazeMieszajaca(guid, rodzaj));
            return zserializowanyObiekt;
        }

        /// <summary>
        /// The Guid appears as its default hyphenated text and the RodzajDostepu as its member
        /// name. Renaming that member, editing the template or changing the product id gives a
        /// phrase different from the one used to encrypt.
        /// </summary>
        private string DajFrazeMieszajaca(Guid guid, RodzajDostepu rodzaj)
        {
            string mieszalnikFrazy = $"Ciąg{guid}mieszający{IdentyfikatorProduktu}hasła{rodzaj}SVN";
            return mieszalnikFrazy;
        }
    }
}
