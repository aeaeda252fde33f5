/*
 * Holds a Tekstura: a translatable name kept in a TekstTlumaczony, X and Y rounded to two
 * decimals, image bytes, orientation, code, local path, addressing mode, alpha flag, an optional
 * colour and a group. Klonuj creates a fresh object and fills it through KopiujZ, which copies the
 * image into a new array so the two objects don't share bytes. Dispose only drops the image
 * reference.
 */
using System;
using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB
{
    public   class Tekstura:ObiektTrwaly,IDisposable
	{
		#region parametry		
		protected TekstTlumaczony _NazwaTr=new TekstTlumaczony();

        #region NazwaTr

		public virtual string Nazwa
		{
			get { return _NazwaTr.TekstBiezacegoJezyka; }
			set { _NazwaTr.TekstBiezacegoJezyka = value; }
		}

		/// <summary>
		/// Exposes the DefinicjaXml form of the same TekstTlumaczony that Nazwa reads, so both
		/// accessors act on one shared object.
		/// </summary>
		protected virtual string NazwaTrHbm
		{
			get { return _NazwaTr.DefinicjaXml; }
			set { NazwaTr.DefinicjaXml = value; }
		}
        public TekstTlumaczony NazwaTr
        {
            get { return _NazwaTr; }
        }

		#endregion NazwaTr
		
		protected decimal _X;
		public virtual decimal X
		{
			get { return _X; }
			// Math.Round on a decimal uses banker's rounding by default, so 1.005 becomes 1.00
			// while 1.015 becomes 1.02.
			set { _X = Math.Round(value, 2); }
		}
		
		protected decimal _Y;
		public virtual decimal Y
		{
			get { return _Y; }
			set { _Y = Math.Round(value, 2); }
		}

		protected byte[] _Obrazek;
		public virtual byte[] Obrazek
		{
			get { return _Obrazek; }
			set { _Obrazek = value; }
		}

		protected int _Orientacja;
		public virtual int Orientacja
		{
			get { return _Orientacja; }
			set { _Orientacja = value; }
		}

		protected string _Kod = string.Empty;
		public virtual string Kod
		{
			get { return _Kod; }
			set { _Kod = value; }
		}

        private string _LocalPath = string.Empty;
        public virtual string LocalPath
        {
            get { return _LocalPath; }
            set { _LocalPath = value; }
        }

        protected TrybAdresowaniaTeksturyEnum _TrybAdresowaniaTekstury;
        public virtual TrybAdresowaniaTeksturyEnum TrybAdresowaniaTekstury
        {
            get { return _TrybAdresowaniaTekstury; }
            set { _TrybAdresowaniaTekstury = value; }
        }

        protected bool _TestAlfa;
        public virtual bool TestAlfa
        {
            get { return _TestAlfa; }
            set { _TestAlfa = value; }
        }

        protected int? _Kolor = null;
        public int? Kolor
        {
            get { return _Kolor; }
            set { _Kolor = value; }

        }
        protected string _Grupa = string.Empty;
        public string Grupa
        {
            get { return _Grupa; }
            set { _Grupa = value; }
        }
		#endregion parametry

		#region constructors & methods
		public Tekstura() { }

        public Tekstura Klonuj()
        {
            Tekstura tekstura = new Tekstura();
            tekstura.KopiujZ(this);
            return tekstura;
        }

       

        public bool KopiujZ(Tekstura _t)
        {
            // A null source leaves this object unchanged and returns false.
            if (_t != null)
            {
                _Kod = _t.Kod;
                // Fields are written directly, bypassing the virtual setters, and the source
                // values were already rounded when they were set. Kolor, Grupa and Uid are not
                // copied, so they keep this object's values.
                _X = _t._X;
                _Y = _t.Y;
                _Orientacja = _t._Orientacja;
                _Obrazek = null;
                _LocalPath = _t._LocalPath;
                _TrybAdresowaniaTekstury = _t._TrybAdresowaniaTekstury;
                _TestAlfa = _t._TestAlfa;
                // Clone on a byte array copies every byte into a new array, so later edits to
                // either image do not affect the other.
                if (_t.Obrazek != null)
                    _Obrazek = (byte[])_t.Obrazek.Clone();
                _NazwaTr.KopiujZ(_t.NazwaTr);
                return true;
            }
            return false;
        }

        
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool dispose)
        {
            if (dispose)
            {
                // Goes through the virtual Obrazek setter, so a derived class that overrides it
                // sees the release.
                Obrazek = null;
            }
        }
        #endregion
    }
}
