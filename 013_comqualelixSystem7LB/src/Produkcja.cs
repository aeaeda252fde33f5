/*
 * Stores a persistent record numbered by a running counter and a creation date, with the display
 * number built from both in the constructor.
 */
using System;
using com.qualelix.System7.Obiekt;
using com.qualelix.System7.LB;

namespace com.qualelix.System7.LB
{
#pragma warning disable 1591
    /// <summary>
    /// Opis.
    /// </summary>
    public class Produkcja : ObiektTrwaly
    {

        private string _Numer;
        private DateTime _DataUtworzenia;
        private int _NumerKolejny;
        
        public string Numer
        {
            get { return _Numer; }
            set { _Numer = value; }
        }

        public DateTime DataUtworzenia
        {
            get { return _DataUtworzenia; }
            set { _DataUtworzenia = value; }
        }

        public int NumerKolejny
        {
            get { return _NumerKolejny; }
            set { _NumerKolejny = value; }
        }
  
        public Produkcja()
        {
        }
        /// <summary>
        /// Numer is formatted once as counter/year remainder, without zero padding: counter 7 with
        /// a year ending in 05 gives "7/5". Later changes to NumerKolejny or DataUtworzenia do not
        /// rebuild it.
        /// </summary>
        public Produkcja(int kolejnyNumer, DateTime dataUtworzenia)
        {
            _NumerKolejny = kolejnyNumer;
            _DataUtworzenia = dataUtworzenia;
            _Numer = String.Format("{0}/{1}", kolejnyNumer, dataUtworzenia.Year % 100); 
        }
        
        public override string ToString()
        {
            return _Numer;
        }
    }
#pragma warning restore 1591
}
