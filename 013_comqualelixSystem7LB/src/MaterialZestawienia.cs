/*
 * Two flat persistent records describe material lines of a bill of materials. MaterialZestawienia
 * holds index, name, unit, quantity, waste, net price and net value. MaterialZestawieniaPorownanie
 * sets the same line beside its WycenaOnline counterparts. Both are plain auto-properties with no
 * checks.
 */
#region Using

using System;using System.Collections.Generic;using System.Linq;using System.Text;
using com.qualelix.System7.Obiekt;using com.qualelix.System7.Interfejsy;

#endregion //Using 
namespace com.qualelix.System7.LB
{
    /// <summary>
    /// Klasa materiału zestawienia - przygotowanie materiałów dla Erpiksa
    /// </summary>
    public class MaterialZestawienia : ObiektTrwaly
    {
        public string Indeks
        { get; set; }

        public string Nazwa
        { get; set; }

        public string Jm
        { get; set; }

        public decimal Ilosc
        { get; set; }

        public decimal IloscOdpadu
        { get; set; }

        public decimal IloscRazemZOdpadem
        { 
            // Computed on each read and never stored: Ilosc 10 and IloscOdpadu 1.5 give 11.5.
            // WartoscNetto is not derived this way; it is set independently of CenaNetto and the
            // quantities.
            get { return Ilosc + IloscOdpadu; } 
        }

        public decimal CenaNetto
        { get; set; }

        public decimal WartoscNetto
        { get; set; }

        public MaterialZestawienia()
        {
        }
    }
    /// <summary>
    /// Klasa materiału zestawienia - przygotowanie materiałów dla Erpiksa - porównanie Zeta z WO
    /// </summary>
    public class MaterialZestawieniaPorownanie : ObiektTrwaly
    {
        public string Indeks
        { get; set; }

        public string Nazwa
        { get; set; }

        public string Jm
        { get; set; }

        public decimal Ilosc
        { get; set; }

        public decimal IloscOdpadu
        { get; set; }

        public decimal CenaNetto
        { get; set; }

        public decimal WartoscNetto
        { get; set; }

        /// <summary>
        /// The comparison class has no combined quantity, and waste is held only on the first side,
        /// with no WycenaOnline counterpart.
        /// </summary>
        public string WycenaOnlineIndeks
        { get; set; }

        public string WycenaOnlineJm
        { get; set; }

        public decimal WycenaOnlineIlosc
        { get; set; }


        public decimal WycenaOnlineCenaNetto
        { get; set; }

        public decimal WycenaOnlineWartoscNetto
        { get; set; }

        public MaterialZestawieniaPorownanie()
        {
        }
    }
}
