/*
 * Records one history entry: when it was created, which raw-material uid it concerns, a decimal
 * quantity and the material index. The class is marked serializable, and all its fields take part.
 * Until set, DataUtworzenia is DateTime.MinValue, the numbers are 0 and Indeks is null.
 */
using System;
using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB
{
    [Serializable()]
    public class MagazynNPWHistoria : ObiektTrwaly
    {

        public DateTime DataUtworzenia
        {
            get { return _DataUtworzenia; }
            set { _DataUtworzenia = value; }
        }

        public Int64 UidSurowcaPW
        {
            get { return _UidSurowcaPW; }
            set { _UidSurowcaPW = value; }
        }

        public decimal Ilosc
        {
            get { return _Ilosc; }
            set { _Ilosc = value; }
        }

        /// <summary>
        /// Indeks materialu
        /// </summary>
        public string Indeks
        {
            get { return _Indeks; }
            set { _Indeks = value; }
        }


        #region ATRYBUTY PRYWATNE

        private DateTime _DataUtworzenia;

        private Int64 _UidSurowcaPW;

        private decimal _Ilosc;

        private string _Indeks;

        #endregion

    }
}
