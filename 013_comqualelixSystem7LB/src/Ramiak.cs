/*
 * ProduktOperacji subtype with lock position, index and name, and two cut angles that start at 90
 * and are range-checked on every set.
 */
using System;

namespace com.qualelix.System7.LB
{
    /// <summary>
    /// Ramiak
    /// </summary>
    public class Ramiak : ProduktOperacji
    {
        #region Constructor

        public Ramiak()
            : base()
        {
        }
        #endregion Constructor

        #region Property

        private int _PolozenieZamka;
        public int PolozenieZamka
        {
            get { return _PolozenieZamka; }
            set { _PolozenieZamka = value; }
        }

        /// <summary>
        /// Both lock strings start empty, but their setters accept null.
        /// </summary>
        private string _IndeksZamka = string.Empty;
        public string IndeksZamka
        {
            get { return _IndeksZamka; }
            set { _IndeksZamka = value; }
        }

        private string _NazwaZamka = string.Empty;
        public string NazwaZamka
        {
            get { return _NazwaZamka; }
            set { _NazwaZamka = value; }
        }

        private int _KatCiecia1 = 90;
        public int KatCiecia1
        {
            get
            {
                return _KatCiecia1;
            }
            set
            {
                // WezelProduktu.SprawdzZakresKataCiecia decides the allowed range. A rejected
                // value throws ArgumentOutOfRangeException before the field changes, so the
                // previous angle stays. The initial 90 never passes through this check.
                if (!WezelProduktu.SprawdzZakresKataCiecia(value))
                    throw new ArgumentOutOfRangeException();
                _KatCiecia1 = value;
            }
        }

        private int _KatCiecia2 = 90;
        public int KatCiecia2
        {
            get
            {
                return _KatCiecia2;
            }
            set
            {
                if (!WezelProduktu.SprawdzZakresKataCiecia(value))
                    throw new ArgumentOutOfRangeException();
                _KatCiecia2 = value;
            }
        }
        #endregion Property
    }
}
