/*
 * Holds one record of mapping data between D6 and S7 as plain get/set properties with no logic, so
 * values change only when a caller assigns them. Texts start empty except Jm, numbers start at
 * zero and Wycofany starts false, so an unfilled record reads as blank values rather than null,
 * apart from Jm. The two S7 identifiers and JmId are longs, while IdElem is an int.
 */
using System.Xml.Serialization;

namespace com.qualelix.System7.LB
{
	/// <summary>
	/// Obiekt Artykul D6
	/// </summary>
	public class D6MapowanieMgElem : com.qualelix.System7.Obiekt.ObiektTrwaly
	{
		#region Obiekt Properties

        private string _Nazwa = "";
        private string _Indeks = "";

        /// <summary>
		/// W systemie D6
		/// </summary>
		public string Nazwa
        {
			get { return _Nazwa; }
			set { _Nazwa = value; }
		}
        /// <summary>
		/// W systemie D6
		/// </summary>
		public string Indeks
        {
			get { return _Indeks; }
			set { _Indeks = value; }
		}

        /// <summary>
        /// JmId and the Jm text are stored separately and nothing here keeps them consistent, so a
        /// caller that changes one must set the other itself.
        /// </summary>
        private long _JmId;
		/// <summary>
		/// W systemie D6
		/// </summary>
        public long JmId
        {
            get
            {
                return _JmId;
            }
            set { _JmId = value; }
        }

        /// <summary>
        /// Unlike the other texts, _Jm has no initializer and stays null until assigned, so code
        /// reading Jm must allow for null.
        /// </summary>
        private string _Jm;
        public string Jm
        {
            get
            {
                return _Jm;
            }
            set { _Jm = value; }
        }


        private string _IndeksElementu = "";
        public string IndeksElementu
        {
            get
            {
                return _IndeksElementu;
            }
            set { _IndeksElementu = value; }
        }
        private string _IndeksSurowca = "";
        public string IndeksSurowca
        {
            get
            {
                return _IndeksSurowca;
            }
            set { _IndeksSurowca = value; }
        }

        private decimal _Waga = 0;
        public decimal Waga
        {
            get
            {
                return _Waga;
            }
            set { _Waga = value; }
        }

        private decimal _CenaMontazu = 0;
        public decimal CenaMontazu
        {
            get
            {
                return _CenaMontazu;
            }
            set { _CenaMontazu = value; }
        }

        /// <summary>
        /// Szerokosc, Wysokosc and Glebokosc are whole numbers starting at 0; any unit or scale is
        /// decided by whoever fills them.
        /// </summary>
        private int _Szerokosc = 0;
        public int Szerokosc
        {
            get
            {
                return _Szerokosc;
            }
            set { _Szerokosc = value; }
        }

        private int _Wysokosc = 0;
        public int Wysokosc
        {
            get
            {
                return _Wysokosc;
            }
            set { _Wysokosc = value; }
        }

        private int _Glebokosc = 0;
        public int Glebokosc
        {
            get
            {
                return _Glebokosc;
            }
            set { _Glebokosc = value; }
        }

        /// <summary>
        /// Both S7 identifiers default to 0, so a record whose identifiers were never assigned
        /// reads 0 here and cannot be told apart from one explicitly set to 0.
        /// </summary>
        private long _UidElementuS7 = 0;
        public long UidElementuS7
        {
            get
            {
                return _UidElementuS7;
            }
            set { _UidElementuS7 = value; }
        }

        private long _UidSurowcaS7 = 0;
        public long UidSurowcaS7
        {
            get
            {
                return _UidSurowcaS7;
            }
            set { _UidSurowcaS7 = value; }
        }
        private int _IdElem = 0;
        public int IdElem
        {
            get
            {
                return _IdElem;
            }
            set { _IdElem = value; }
        }
        private bool _Wycofany = false;
        public bool Wycofany
        {
            get
            {
                return _Wycofany;
            }
            set { _Wycofany = value; }
        }

		#endregion
	}
}
