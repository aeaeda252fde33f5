/*
 * Plain holder for one advance payment: its amount, VAT rate and the date it was received. It does
 * not derive from ObiektTrwaly and checks none of its values.
 */
#region Using

using System;using System.Collections.Generic;using System.Linq;using System.Text;
using System.Diagnostics;using System.Globalization;
using com.qualelix.System7.Interfejsy;

#endregion //Using 

namespace com.qualelix.System7.LB
{    
    public class Zaliczka
    {
        #region Deklaracje pól
        private decimal _Wartosc = 0M;
        private decimal _StawkaVAT = 0M;
        /// <summary>
        /// Left at default(DateTime), which is DateTime.MinValue, until the setter runs; amount and
        /// rate start at zero.
        /// </summary>
        private DateTime _DataOtrzymania;
      
        #endregion //Deklaracje pól

        #region Właściwości
        /// <summary>
        /// Wartość zaliczki
        /// </summary>
        public decimal Wartosc
        {
            get { return _Wartosc; }
            set { _Wartosc = value; }
        }

        /// <summary>
        /// Data otrzymania
        /// </summary>
        public DateTime DataOtrzymania
        {
            get { return _DataOtrzymania; }
            set { _DataOtrzymania = value; }
        }

        /// <summary>
        /// Stawka VAT
        /// </summary>
        public decimal StawkaVAT
        {
            get { return _StawkaVAT; }
            set { _StawkaVAT = value; }
        }
        #endregion //Właściwości
    }
}
