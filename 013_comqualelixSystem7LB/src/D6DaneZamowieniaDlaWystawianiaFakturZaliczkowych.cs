#region Using

using System;using System.Collections.Generic;using System.Linq;using System.Text;
using System.Diagnostics;using System.Globalization;
using com.qualelix.System7.Interfejsy;

#endregion //Using 

namespace com.qualelix.System7.LB
{    
    /// <summary>
    /// Dane zamówienia potrzebne do wystawiania faktur zaliczkowych
    /// </summary>
    public class D6DaneZamowieniaDlaWystawianiaFakturZaliczkowych : D6DaneZamowienia
    {
        #region Deklaracje pól
        /// <summary>
        /// These three fields start as null and 0, unlike the empty-string defaults in the base
        /// class.
        /// </summary>
        private string _Grupa;
        private int _IdTypuKontrahenta;
        private string _TypKontrahenta;
        #endregion //Deklaracje pól

        #region Konstruktory

        public D6DaneZamowieniaDlaWystawianiaFakturZaliczkowych() : base() { }        
        public D6DaneZamowieniaDlaWystawianiaFakturZaliczkowych(int _dokNr, int _rok, int _dokTyp, int _oddzialNr) : 
            base(_dokNr, _rok, _dokTyp, _oddzialNr)
        { }
        #endregion //Konstruktory

        #region Właściwości

        /// <summary>
        /// Grupa zamówienia z podangymi zaliczkami
        /// </summary>
        public string Grupa
        {
            get { return _Grupa; }
            set { _Grupa = value; }
        }

        /// <summary>
        /// ID typu kontrahenta noiezbędne do logiki do wystawienia faktur zaliczkowych
        /// </summary>
        public int IdTypuKontrahenta
        {
            get { return _IdTypuKontrahenta; }
            set { _IdTypuKontrahenta = value; }
        }

        /// <summary>
        /// Porstypisanie kontrahenta w zamówieniu
        /// </summary>
        public string TypKontrahenta
        {
            get { return _TypKontrahenta; }
            set { _TypKontrahenta = value; }
        }
        #endregion // Właściwości
    }
}
