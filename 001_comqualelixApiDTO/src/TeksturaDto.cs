/*
 * Texture transfer object that extends Tekstura with a TypObrazka and can copy an existing
 * Tekstura through KopiujZ.
 */
using System;
using System.ComponentModel.DataAnnotations;
using com.qualelix.System7.LB;
using com.qualelix.System7.Obiekt;

namespace com.qualelix.Api.DTO
{
    public class TeksturaDto : Tekstura
    {
        public TypObrazka TypObrazka { get; set; }

        public TeksturaDto()
        {
        }
        public TeksturaDto(Tekstura t)
        {
            // A null source throws ArgumentException instead of leaving an empty copy.
            if (t != null)
            {
                this.KopiujZ(t);
            }
            else
            {
                throw new ArgumentException("Tekstura nie może być pusta");
            }
        }
    }
}
