/*
 * Describes a price list (D6MGCennik) and the single price entries recorded against it (D6MGCena),
 * both deriving from ObiektTrwaly. Each class keeps a plain Nazwa next to a TekstTlumaczony
 * holding translations, and exposes that object as XML text through NazwaTrStr. Reading NazwaTr
 * copies Nazwa in as base text while the translation object is still empty. A price refers to its
 * list only through the KodCennika string.
 */
using System.Xml.Serialization;

using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB.EdytorBazyDanychD6
{
	public class D6MGCennik : ObiektTrwaly, ID6Cennik
	{
		#region "Własności"
		private string _Kod;

		public virtual string Kod
		{
			get { return _Kod; }
			set { _Kod = value; }
		}

		private string _KodBiblioteki;

		public virtual string KodBiblioteki
		{
			get { return _KodBiblioteki; }
			set { _KodBiblioteki = value; }
		}

        private string _Nazwa;

        public virtual string Nazwa
        {
            get { return _Nazwa; }
            set { _Nazwa = value; }
        }

        #region "NazwaTr"
		// Internacjonalizacja, tłumaczenie
        protected TekstTlumaczony _NazwaTr = new TekstTlumaczony();
        /// <summary>
        /// Overwritten from _NazwaTr on every get of NazwaTrStr, so it only holds the last XML read
        /// or written.
        /// </summary>
        protected string _NazwaTrStr = string.Empty;

        public TekstTlumaczony NazwaTr
        {
            get
            {
                // Seeding runs on read, and only while there is neither base text nor any
                // translation. Once set, later changes to Nazwa are not carried over. Example:
                // with Nazwa "A", the first read sets base text "A"; setting Nazwa to "B"
                // afterwards leaves it "A".
                if (string.IsNullOrEmpty(_NazwaTr.TekstBazowy)
                    && _NazwaTr.Tlumaczenia.Count == 0)
                {
                    _NazwaTr.TekstBazowy = Nazwa;
                }

                return _NazwaTr;
            }
            set { _NazwaTr = value; }
        }

        public virtual string NazwaTrStr
        {
            get
            {
                // Reads the field, not the NazwaTr property, so it does not trigger the seeding
                // from Nazwa.
                _NazwaTrStr = _NazwaTr.DefinicjaXml;
                return _NazwaTrStr;
            }
            set
            {
                // A null value is ignored and leaves everything unchanged. Other text goes through
                // the NazwaTr getter, which may seed base text from Nazwa before DefinicjaXml is
                // assigned.
                if (value != null)
                {
                    _NazwaTrStr = value;
                    this.NazwaTr.DefinicjaXml = _NazwaTrStr;
                }
            }
        }
        #endregion

        private string _KodWaluty;

        public virtual string KodWaluty
        {
            get { return _KodWaluty; }
            set { _KodWaluty = value; }
        }
        #endregion

		#region "Metody"
		public override string ToString()
		{
			// A null Kod or Nazwa joins as empty text: Kod "C1" with Nazwa null gives "C1, ".
			return _Kod + ", " + _Nazwa;
		}

		/// <summary>
		/// Skopiowanie wartości z parametrów ob
		/// </summary>
		/// <param name="ob">Obiekt źródłowy parametrów</param>
		public void KopiujZ(D6MGCennik ob)
		{
            // Nazwa is copied before NazwaTrStr because that setter goes through the NazwaTr
            // getter, which seeds the new empty TekstTlumaczony from Nazwa. A null ob throws
            // NullReferenceException here, and nothing inherited from ObiektTrwaly is copied.
            Kod = ob.Kod;
            Nazwa = ob.Nazwa;
			KodWaluty = ob.KodWaluty;
			KodBiblioteki = ob.KodBiblioteki;
            // Gives this object its own new TekstTlumaczony before the translation XML from ob is
            // loaded into it.
            NazwaTr = new TekstTlumaczony();
            NazwaTrStr = ob.NazwaTrStr;
		}
		#endregion
	}

	public class D6MGCena : ObiektTrwaly
	{
		#region "Zmienne"
		private string _KodCennika;

        private string _Hash = string.Empty;
        private string _Indeks = string.Empty;
        private string _Nazwa = string.Empty;
        // Internacjonalizacja, tłumaczenie
        protected TekstTlumaczony _NazwaTr = new TekstTlumaczony();
        protected string _NazwaTrStr = string.Empty;

        private string _KodMat1;
		private string _KodMat2;
		private string _KodMat3;
		private string _KodMat4;
		private string _KodMat5;
		private string _Jm = string.Empty;
		private decimal _Cena;
        private bool _Wycofany;
		#endregion

		#region "Konstruktory"
		public D6MGCena()
		{
		}

		/// <summary>
		/// Sets nine fields from the arguments. Hash and Jm stay empty, Wycofany stays false, and
		/// NazwaTr is seeded only when first read.
		/// </summary>
		public D6MGCena(
			string kodCennika,
            string indeks,
            string nazwa,
            string kodMat1,
			string kodMat2,
			string kodMat3,
			string kodMat4,
			string kodMat5,
			decimal cena
		)
		{
			_KodCennika = kodCennika;
            _Indeks = indeks;
            _Nazwa = nazwa;
            _KodMat1 = kodMat1;
			_KodMat2 = kodMat2;
			_KodMat3 = kodMat3;
			_KodMat4 = kodMat4;
			_KodMat5 = kodMat5;
			_Cena = cena;
		}
		#endregion

		#region "Właściwości"
		public virtual string Hash
		{
			get { return _Hash; }
			set { _Hash = value; }
		}

		public virtual string Indeks
		{
			get { return _Indeks; }
			set { _Indeks = value; }
		}

        public virtual string Nazwa
        {
            get { return _Nazwa; }
            set { _Nazwa = value; }
        }

        #region "NazwaTr"

        public TekstTlumaczony NazwaTr
        {
            get
            {
                if (string.IsNullOrEmpty(_NazwaTr.TekstBazowy)
                    && _NazwaTr.Tlumaczenia.Count == 0)
                {
                    _NazwaTr.TekstBazowy = Nazwa;
                }

                return _NazwaTr;
            }
            set { _NazwaTr = value; }
        }

        public virtual string NazwaTrStr
        {
            get
            {
                _NazwaTrStr = _NazwaTr.DefinicjaXml;
                return _NazwaTrStr;
            }
            set
            {
                if (value != null)
                {
                    _NazwaTrStr = value;
                    this.NazwaTr.DefinicjaXml = _NazwaTrStr;
                }
            }
        }
        #endregion

        public virtual string KodCennika
		{
			get { return _KodCennika; }
			set { _KodCennika = value; }
		}

		public virtual string KodMat1
		{
			get { return _KodMat1; }
			set { _KodMat1 = value; }
        }

		public virtual string KodMat2
		{
			get { return _KodMat2; }
			set { _KodMat2 = value; }
        }

		public virtual string KodMat3
		{
			get { return _KodMat3; }
			set { _KodMat3 = value; }
        }

		public virtual string KodMat4
		{
			get { return _KodMat4; }
			set { _KodMat4 = value; }
		}

		public virtual string KodMat5
		{
			get { return _KodMat5; }
			set { _KodMat5 = value; }
        }

		public virtual decimal Cena
		{
			get { return _Cena; }
            set { _Cena = value; }
        }

		public string Jm
		{
			get { return _Jm; }
			set { _Jm = value; }
        }

        public virtual bool Wycofany
        {
            get { return _Wycofany; }
            set { _Wycofany = value; }
        }
        #endregion
    }
}
